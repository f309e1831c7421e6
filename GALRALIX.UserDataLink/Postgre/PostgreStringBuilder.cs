namespace GALRALIX.UserDataLink.Postgre
{
    /// <summary>
    /// String builder for postgre driver
    /// </summary>
    internal class PostgreStringBuilder : UDLStringBuilder
    {
        /// <summary>
        /// Only Server ("localhost") and Database ("postgres") differ from their field
        /// initializers. SearchPath, Compatibility, IntegratedSecurity, UserID and Password keep
        /// their initial empty or false values.
        /// </summary>
        public PostgreStringBuilder()
        {
            //default values
            Server = "localhost";
            Port = 5432;
            Database = "postgres";
            Protocol = "automatic";
            Pooling = true;
            MinPoolSize = 1;
            MaxPoolSize = 20;
            // Timeout and CommandTimeout are separate settings: 15 seconds to connect and 20 for a
            // command.
            Timeout = 15;
            CommandTimeout = 20;
            SSL = false;
            // "Disable" matches the SSL = false set just above; the two are stored independently.
            Sslmode = "Disable";
            ConnectionLifetime = 15;
            SyncNotification = false;
            PreloadReader = false;
            // Alias targets are the name a property is shown under. Server has no DisplayName, so
            // its property name is the target.
            RegisterAlias("Data Source", "Server");
            RegisterAlias("Location", "Database");
        }

        /// <summary>
        /// The host name of the computer that Npgsql is to connect to.
        /// </summary>
        /// <value>The server.</value>
        #region Public properties

        [System.ComponentModel.Category("Connection")]
        public string Server
        {
            // The initializer leaves this empty; the constructor's "localhost" is the effective
            // default, and there is no DefaultValue attribute to mark it.
            get { return _Server; }
            set { _Server = value; }
        }
        private string _Server = "";

        /// <summary>
        /// The port number that Npgsql is to connect to on the server computer.
        /// </summary>
        /// <value>The port.</value>
        [System.ComponentModel.DefaultValue(5432)]
        [System.ComponentModel.Category("Connection")]
        public int Port
        {
            get { return _Port; }
            set { _Port = value; }
        }
        /// <summary>
        /// This initializer must match DefaultValue(5432) and the constructor's value, because the
        /// attribute alone sets nothing.
        /// </summary>
        private int _Port = 5432;

        /// <summary>
        /// The communication protocol that will be used for connections. Can be Version2 or Version3
        /// </summary>
        /// <value>The protocol.</value>
        [System.ComponentModel.Category("Advanced")]
        [System.ComponentModel.DefaultValue("automatic")]
        public string Protocol
        {
            get { return _Protocol; }
            set { _Protocol = value; }
        }
        private string _Protocol = "automatic";

        /// <summary>
        /// The database to connect to.
        /// </summary>
        /// <value>The database.</value>
        [System.ComponentModel.Category("Connection")]
        public string Database
        {
            // Like Server, this starts as "postgres" from the constructor, with no DefaultValue
            // attribute.
            get { return _Database; }
            set { _Database = value; }
        }
        private string _Database = "";

        /// <summary>
        /// The user to connect as.
        /// </summary>
        /// <value>The user ID.</value>
        [System.ComponentModel.PasswordPropertyText(false)]
        [System.ComponentModel.DisplayName("User ID")]
        [System.ComponentModel.Category("Security")]
        public string UserID
        {
            // UserID is shown in clear text; PasswordPropertyText(false) behaves the same as
            // leaving the attribute off.
            get { return _UserID; }
            set { _UserID = value; }
        }
        private string _UserID = "";

        /// <summary>
        /// The password for the user name specified in the User ID property.
        /// </summary>
        /// <value>The password.</value>
        [System.ComponentModel.PasswordPropertyText]
        [System.ComponentModel.Category("Security")]
        public string Password
        {
            // The parameterless PasswordPropertyText means true, so a property grid masks this
            // value.
            get { return _Password; }
            set { _Password = value; }
        }
        private string _Password = "";

        /// <summary>
        /// Whether integrated security is to be used.
        /// </summary>
        /// <value><c>true</c> if [integrated security]; otherwise, <c>false</c>.</value>
        [System.ComponentModel.DisplayName("Integrated Security")]
        [System.ComponentModel.Category("Security")]
        [System.ComponentModel.DefaultValue(false)]
        public bool IntegratedSecurity
        {
            // Not assigned in the constructor; false comes from the initializer and matches
            // DefaultValue(false).
            get { return _IntegratedSecurity; }
            set { _IntegratedSecurity = value; }
        }
        private bool _IntegratedSecurity = false;

        /// <summary>
        /// Whether SSL is to be used. A synonym for SslMode.
        /// </summary>
        /// <value><c>true</c> if SSL; otherwise, <c>false</c>.</value>
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Category("Security")]
        public bool SSL
        {
            // SSL and Sslmode are stored separately, and setting one never changes the other, so
            // both must be set to agree.
            get { return _SSL; }
            set { _SSL = value; }
        }
        private bool _SSL = false;

        /// <summary>
        /// Whether connection pooling must be used, if available.
        /// </summary>
        /// <value><c>true</c> if pooling; otherwise, <c>false</c>.</value>
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Category("Advanced")]
        public bool Pooling
        {
            get { return _Pooling; }
            set { _Pooling = value; }
        }
        private bool _Pooling = true;

        /// <summary>
        /// The minimum connection pool size. The default is 1.
        /// </summary>
        /// <value>The size of the min pool.</value>
        [System.ComponentModel.Category("Advanced")]
        [System.ComponentModel.DefaultValue(1)]
        public int MinPoolSize
        {
            // Setters accept any int, so a negative MinPoolSize, or one above MaxPoolSize, is
            // stored as given.
            get { return _MinPoolSize; }
            set { _MinPoolSize = value; }
        }
        private int _MinPoolSize = 1;

        /// <summary>
        /// The maximum connection pool size. The default is 20.
        /// </summary>
        /// <value>The size of the max pool.</value>
        [System.ComponentModel.Category("Advanced")]
        [System.ComponentModel.DefaultValue(20)]
        public int MaxPoolSize
        {
            get { return _MaxPoolSize; }
            set { _MaxPoolSize = value; }
        }
        private int _MaxPoolSize = 20;

        /// <summary>
        /// Connection timeout, in seconds.
        /// </summary>
        /// <value>The timeout.</value>
        [System.ComponentModel.Category("Advanced")]
        [System.ComponentModel.DefaultValue(15)]
        public int Timeout
        {
            get
            {
                return _Timeout;
            }
            set
            {
                _Timeout = value;
            }
        }
        private int _Timeout = 15;

        /// <summary>
        /// Command execution timeout, in seconds.
        /// </summary>
        /// <value>The command timeout.</value>
        [System.ComponentModel.Category("Advanced")]
        [System.ComponentModel.DefaultValue(20)]
        public int CommandTimeout
        {
            get { return _CommandTimeout; }
            set { _CommandTimeout = value; }
        }
        private int _CommandTimeout = 20;

        /// <summary>
        /// Controls whether SSL is required or disabled. Default is Disable.
        /// </summary>
        /// <value>The sslmode.</value>
        [System.ComponentModel.Category("Advanced")]
        [System.ComponentModel.DefaultValue("Disable")]
        public string Sslmode
        {
            get { return _Sslmode; }
            set { _Sslmode = value; }
        }
        private string _Sslmode = "Disable";

        /// <summary>
        /// The time, in seconds, in which the connection will actually be closed after it has been returned to the pool. Default is 15.
        /// </summary>
        /// <value>The connection lifetime.</value>
        [System.ComponentModel.DefaultValue(15)]
        [System.ComponentModel.Category("Advanced")]
        public int ConnectionLifetime
        {
            // Defaults to 15 here, unlike MySQLStringBuilder, whose ConnectionLifetime defaults to
            // 0.
            get { return _ConnectionLifetime; }
            set { _ConnectionLifetime = value; }
        }
        private int _ConnectionLifetime = 15;

        /// <summary>
        /// Controls whether notifications are synchronous (the execution of queries will wait for notifications to arrive and be processed). 
        /// The default is false which means notifications will be sent and processed in the background.
        /// </summary>
        /// <value><c>true</c> if [synchronize notification]; otherwise, <c>false</c>.</value>
        [System.ComponentModel.Category("Advanced")]
        [System.ComponentModel.DefaultValue(false)]
        public bool SyncNotification
        {
            get { return _SyncNotification; }
            set { _SyncNotification = value; }
        }
        private bool _SyncNotification = false;

        /// <summary>
        /// Search path to be used when resolving unqualified table, function, and operator names. This is a comma-separated list of schema names.
        /// </summary>
        /// <value>The search path.</value>
        [System.ComponentModel.Category("Advanced")]
        public string SearchPath
        {
            // There is no DefaultValue attribute or constructor assignment; the empty initializer
            // is the only default. For example, "public,audit" names two schemas.
            get { return _SearchPath; }
            set { _SearchPath = value; }
        }
        private string _SearchPath = "";

        /// <summary>
        /// Whether data readers are preloaded by default or not. false by default.
        /// </summary>
        /// <value><c>true</c> if [preload reader]; otherwise, <c>false</c>.</value>
        [System.ComponentModel.Category("Advanced")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("Preload Reader")]
        public bool PreloadReader
        {
            get { return _PreloadReader; }
            set { _PreloadReader = value; }
        }
        private bool _PreloadReader = false;

        /// <summary>
        /// Specifies compatibility options (workarounds) for Npgsql when dealing with older versions of the database type system.
        /// </summary>
        /// <value>The compatibility.</value>
        [System.ComponentModel.Category("Advanced")]
        public string Compatibility
        {
            get { return _Compatibility; }
            set { _Compatibility = value; }
        }
        private string _Compatibility = "";
        #endregion
    }
}
