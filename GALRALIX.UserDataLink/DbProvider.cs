/*
 * Describes a data provider and hands out connections for it. A provider comes either from a row
 * of the registered-factories table, which is resolved through DbProviderFactories by invariant
 * name, or from an explicit type. That type is either a DbProviderFactory subclass, whose public
 * static Instance field is read by reflection, or an IDbConnection type created directly.
 * GetConnection picks between these paths, and TestConnection opens and closes one connection to
 * report success or the exception text.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Reflection;

namespace GALRALIX.UserDataLink
{
    internal class DbProvider
    {
        private String _InvariantName = "";
        private String _Description = "";
        private Type _ProviderType;
        private Boolean _IsFactory;
        private Boolean _IsGAC;

        public String InvariantName
        {
            get { return _InvariantName; }
            set { _InvariantName = value; }
        }

        public String Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        private Type ProviderType
        {
            get { return _ProviderType; }
            set { _ProviderType = value; }
        }

        private Boolean IsFactory
        {
            get {return _IsFactory; }
            set {_IsFactory = value; }
        }

        private Boolean IsGAC
        {
            get { return _IsGAC; }
            set { _IsGAC = value; }
        }

        /// <summary>
        /// The row must have InvariantName and Description columns; ProviderType stays null here,
        /// which is fine because IsGAC true keeps GetFactory from reaching the reflection path that
        /// reads it.
        /// </summary>
        internal DbProvider(DataRow providerRow)
        {
            this.InvariantName = providerRow["InvariantName"].ToString();
            this.Description = providerRow["Description"].ToString();
            this.IsFactory = true;
            this.IsGAC = true;
        }

        /// <summary>
        /// The description defaults to the invariant name, so ToString shows that name.
        /// </summary>
        public DbProvider(String invariantName, Type providerType)
            : this(invariantName, invariantName, providerType) { }

        public DbProvider(String invariantName, String description, Type providerType)
        {
            // IsSubclassOf rejects DbProviderFactory itself; a type passing both checks is treated
            // as a factory, because GetConnection tests IsFactory first.
            Boolean isFactory = providerType.IsSubclassOf(typeof(DbProviderFactory));
            Boolean isConnection = typeof(IDbConnection).IsAssignableFrom(providerType);

            if (!isFactory && !isConnection)
            {
                throw new ArgumentException("providerType must be of Type DbProviderFactory or IDbConnection");
            }
            this.InvariantName = invariantName;
            this.Description = description;
            this.ProviderType = providerType;
            this.IsFactory = isFactory;
            this.IsGAC = false;
        }

        public IDbConnection GetConnection()
        {
            if (!this.IsFactory)
            {
                // Activator needs a public parameterless constructor on ProviderType and throws if
                // there is none.
                return Activator.CreateInstance(ProviderType) as IDbConnection;
            }
            DbProviderFactory factory = GetFactory();
            if (factory != null)
            {
                return factory.CreateConnection();
            }
            return null;
        }

        /// <summary>
        /// Gets the DbProviderFactory of this provider, if any.
        /// </summary>
        public DbProviderFactory GetFactory()
        {
            if (IsFactory)
            {
                if (IsGAC)
                {
                    try
                    {
                        // An unregistered invariant name raises ConfigurationException, which is
                        // turned into a null result.
                        return DbProviderFactories.GetFactory(InvariantName);
                    }
                    catch (ConfigurationException)
                    {
                        return null;
                    }
                }
                // DeclaredOnly means an inherited Instance field is not found; the field's type
                // must also be a strict subclass of DbProviderFactory.
                FieldInfo instanceField = ProviderType.GetField("Instance", BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (instanceField != null && instanceField.FieldType.IsSubclassOf(typeof(DbProviderFactory)))
                {
                    object value = instanceField.GetValue(null);
                    if (value != null)
                        return value as DbProviderFactory;
                }
            }
            return null;
        }

        public Boolean TestConnection(String connString, out String msg)
        {
            try
            {
                // If GetConnection returns null, setting ConnectionString throws, and the catch
                // reports that exception's message as a failure.
                using (IDbConnection connection = this.GetConnection())
                {
                    connection.ConnectionString = connString;
                    connection.Open();
                    connection.Close();
                }
                msg = "连接成功";
                return true;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
        }
        public override string ToString()
        {
            return this.Description;
        }
    }
}
