namespace GALRALIX.UserDataLink
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Common;

    /// <summary>
    /// Base of the connection string builders whose settings are properties:
    /// each property is the key named by its DisplayName (or else its name).
    /// </summary>
    internal class UDLStringBuilder
    {
        /// <summary>
        /// Maps a name that a connection string may use to the DisplayName of a property, ignoring
        /// case: "SERVER" and "server" find the same entry.
        /// </summary>
        private Dictionary<string, string> _Aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Lets a connection string name the key <paramref name="key"/> as <paramref name="alias"/>.
        /// </summary>
        protected void RegisterAlias(string alias, string key)
        {
            // Registering an alias again points it at the new key.
            this._Aliases[alias] = key;
        }

        /// <summary>
        /// Gets or sets the connection string: the properties whose values are not their default values nor empty.
        /// </summary>
        [Browsable(false)]
        public string ConnectionString
        {
            get
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                // Only browsable properties are read, which leaves out ConnectionString itself and
                // so avoids reading it from its own getter.
                foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this, new Attribute[] { BrowsableAttribute.Yes }))
                {
                    object value = property.GetValue(this);
                    DefaultValueAttribute defaultValue = (DefaultValueAttribute)property.Attributes[typeof(DefaultValueAttribute)];

                    // Empty strings and values equal to their DefaultValue are left out. For
                    // example, a MySQL builder with only Port = 3307 changed gives "Data
                    // Source=localhost;Port=3307;Initial Catalog=mysql".
                    if (!"".Equals(value) && (defaultValue == null || !Object.Equals(value, defaultValue.Value)))
                    {
                        builder[property.DisplayName] = value;
                    }
                }
                return builder.ConnectionString;
            }
            set
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                builder.ConnectionString = value;

                // Only properties named in the string are set. Properties not named keep their
                // current values, and keys matching no property, such as "Unknown=x", are dropped.
                foreach (string key in builder.Keys)
                {
                    string name = this._Aliases.ContainsKey(key) ? this._Aliases[key] : key;

                    foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this, new Attribute[] { BrowsableAttribute.Yes }))
                    {
                        if (String.Equals(property.DisplayName, name, StringComparison.OrdinalIgnoreCase))
                        {
                            // The property's converter turns the text into its type, so "false"
                            // becomes a bool and "3307" an int. An unconvertible value throws
                            // after the earlier keys are already applied.
                            property.SetValue(this, property.Converter.ConvertFromInvariantString(builder[key].ToString()));
                        }
                    }
                }
            }
        }
    }
}
