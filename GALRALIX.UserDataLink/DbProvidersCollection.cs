namespace GALRALIX.UserDataLink
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data;

    /// <summary>
    /// This class keeps a list of all known avaliable database drivers, it uses .NET default driver list with some modification
    /// </summary>
    internal class DbProvidersCollection
    {
        private Dictionary<string, DbProvider> _providers;

        /// <summary>
        /// Initializes a new instance of the <see cref="DbProvidersCollection"/> class.
        /// </summary>
        public DbProvidersCollection()
        {
            _providers = new Dictionary<string, DbProvider>();
            DataTable table = DbProviderFactories.GetFactoryClasses();

            DbProvider provider;

            // Create the provider list from registered data providers.
            foreach (DataRow row in table.Rows)
            {
                provider = new DbProvider(row);

                // The factory table can list the same invariant name more than once, and
                // Dictionary.Add throws on a duplicate key, so only the first row for a name is
                // kept.
                if (!_providers.ContainsKey(provider.InvariantName))
                {
                    _providers.Add(provider.InvariantName, provider);
                }
            }
        }


        /// <summary>
        /// Gets the <see cref="DbProvider"/> with the specified invariant name.
        /// </summary>
        /// <value></value>
        public DbProvider this[string invariantName]
        {
            get
            {
                // An unknown name returns null instead of throwing, so callers must check for
                // null. A null name still throws, because Dictionary rejects null keys.
                if (_providers.ContainsKey(invariantName))
                {
                    return _providers[invariantName];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Adds the specified provider.
        /// </summary>
        /// <param name="provider">The provider.</param>
        public void Add(DbProvider provider)
        {
            // A provider whose invariant name is already present is ignored and does not replace
            // the existing entry.
            if (!_providers.ContainsKey(provider.InvariantName))
            {
                _providers.Add(provider.InvariantName, provider);
            }

        }

        /// <summary>
        /// Clears this collection.
        /// </summary>
        public void Clear()
        {
            this._providers.Clear();
        }

        /// <summary>
        /// Gets the
        /// filtered available database providers.
        /// </summary>
        /// <value>The available providers.</value>
        public DbProvider[] AvailableProviders
        {
            get
            {
                // The filters live on ConnectionStringDialog and are read again on every get. An
                // empty list means no filtering, whatever FilterMode is set to.
                bool filterEnabled = ConnectionStringDialog.Filters.Count > 0;

                List<DbProvider> result = new List<DbProvider>();

                foreach (DbProvider provider in _providers.Values)
                {
                    if (filterEnabled)
                    {
                        // Exclude keeps providers that are not in the list. Any other mode keeps
                        // only the providers that are listed.
                        if (ConnectionStringDialog.FilterMode == FilterMode.Exclude)
                        {
                            if (!ConnectionStringDialog.Filters.Contains(provider.InvariantName))
                            {
                                result.Add(provider);
                            }
                        }
                        else
                        {
                            if (ConnectionStringDialog.Filters.Contains(provider.InvariantName))
                            {
                                result.Add(provider);
                            }
                        }
                    }
                    else
                    {
                        result.Add(provider);
                    }
                }

                // Each read builds a new array, so changes to it do not reach the collection.
                return result.ToArray();
            }
        }
    }
}
