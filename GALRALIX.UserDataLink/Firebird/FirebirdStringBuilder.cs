namespace GALRALIX.UserDataLink.Firebird
{
    /// <summary>
    /// string builder for firebirdsql driver
    /// </summary>
    internal class FirebirdStringBuilder : UDLStringBuilder
    {
        /// <summary>
        /// These defaults repeat the field initializers and the DefaultValue attributes below. Keep
        /// all three in step when a default changes.
        /// </summary>
        public FirebirdStringBuilder()
        {
            //default values
            Dialect = 3;
            Port = 3050;
            Charset = "NONE";
            PacketSize = 8192;
            // _ConnectionLifetime and _MinPoolSize have no initializer and start at the language
            // default of 0. This matches their DefaultValue(0).
            ConnectionLifetime = 0;
            ConnectionTimeout = 15;
            MinPoolSize = 0;
            MaxPoolSize = 100;
            Pooling = true;
            FetchSize = 200;
            // ServerType is a plain int with no range check here, so any value is stored as given.
            ServerType = 0;
            RecordsAffected = true;
            // "Server" is registered as another name for "Data Source", the DisplayName given to
            // DataSource. A property with a DisplayName is listed under that spaced name, and one
            // without is listed under its property name.
            RegisterAlias("Server", "Data Source");
        }

        /// <summary>
        /// Gets or sets the database.
        /// </summary>
        /// <value>The database.</value>
        #region Public Properties

        public string Database
        {
            get { return _Database; }
            set { _Database = value; }
        }
        /// <summary>
        /// String settings start as "" rather than null, so readers can use them without a null
        /// check.
        /// </summary>
        private string _Database = "";

        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        /// <value>The user.</value>

        public string User
        {
            get { return _User; }
            set { _User = value; }
        }
        private string _User = "";

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }
        private string _Password = "";

        /// <summary>
        /// Gets or sets the dialect.
        /// </summary>
        /// <value>The dialect.</value>
        [System.ComponentModel.DefaultValue(3)]
        public int Dialect
        {
            get { return _Dialect; }
            set { _Dialect = value; }
        }
        private int _Dialect = 3;

        /// <summary>
        /// Gets or sets the data source.
        /// </summary>
        /// <value>The data source.</value>
        [System.ComponentModel.DisplayName("Data Source")]
        public string DataSource
        {
            // Setters only store the value and never validate it, for example a negative port or a
            // pool minimum above the maximum.
            get { return _DataSource; }
            set { _DataSource = value; }
        }
        private string _DataSource = "";

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        /// <value>The port.</value>
        [System.ComponentModel.DefaultValue(3050)]
        public int Port
        {
            get { return _Port; }
            set { _Port = value; }
        }
        private int _Port = 3050;

        /// <summary>
        /// Gets or sets the charset.
        /// </summary>
        /// <value>The charset.</value>
        [System.ComponentModel.DefaultValue("NONE")]
        public string Charset
        {
            get { return _Charset; }
            set { _Charset = value; }
        }
        private string _Charset = "NONE";

        /// <summary>
        /// Gets or sets the role.
        /// </summary>
        /// <value>The role.</value>
        public string Role
        {
            get { return _Role; }
            set { _Role = value; }
        }
        private string _Role = "";

        /// <summary>
        /// Gets or sets the size of the packet.
        /// </summary>
        /// <value>The size of the packet.</value>
        [System.ComponentModel.DisplayName("Packet Size")]
        [System.ComponentModel.DefaultValue(8192)]
        public int PacketSize
        {
            get { return _PacketSize; }
            set { _PacketSize = value; }
        }
        private int _PacketSize = 8192;

        /// <summary>
        /// Gets or sets the connection lifetime.
        /// </summary>
        /// <value>The connection lifetime.</value>
        [System.ComponentModel.DisplayName("Connection Lifetime")]
        [System.ComponentModel.DefaultValue(0)]
        public int ConnectionLifetime
        {
            get { return _ConnectionLifetime; }
            set { _ConnectionLifetime = value; }
        }
        private int _ConnectionLifetime;

        /// <summary>
        /// Gets or sets the connection timeout.
        /// </summary>
        /// <value>The connection timeout.</value>
        [System.ComponentModel.DefaultValue(15)]
        [System.ComponentModel.DisplayName("Connection Timeout")]
        public int ConnectionTimeout
        {
            get { return _ConnectionTimeout; }
            set { _ConnectionTimeout = value; }
        }
        private int _ConnectionTimeout = 15;

        /// <summary>
        /// Gets or sets the size of the min pool.
        /// </summary>
        /// <value>The size of the min pool.</value>
        [System.ComponentModel.DefaultValue(0)]
        public int MinPoolSize
        {
            get { return _MinPoolSize; }
            set { _MinPoolSize = value; }
        }
        private int _MinPoolSize;

        /// <summary>
        /// Gets or sets the size of the max pool.
        /// </summary>
        /// <value>The size of the max pool.</value>
        [System.ComponentModel.DefaultValue(100)]
        public int MaxPoolSize
        {
            get { return _MaxPoolSize; }
            set { _MaxPoolSize = value; }
        }
        private int _MaxPoolSize = 100;

        /// <summary>
        /// Gets or sets a value indicating whether pooling.
        /// </summary>
        /// <value><c>true</c> if pooling; otherwise, <c>false</c>.</value>
        [System.ComponentModel.DefaultValue(true)]
        public bool Pooling
        {
            get { return _Pooling; }
            set { _Pooling = value; }
        }
        private bool _Pooling = true;

        /// <summary>
        /// Gets or sets the size of the fetch.
        /// </summary>
        /// <value>The size of the fetch.</value>
        [System.ComponentModel.DefaultValue(200)]
        [System.ComponentModel.DisplayName("Fetch Size")]
        public int FetchSize
        {
            get { return _FetchSize; }
            set { _FetchSize = value; }
        }
        private int _FetchSize = 200;

        /// <summary>
        /// Gets or sets the type of the server.
        /// </summary>
        /// <value>The type of the server.</value>
        [System.ComponentModel.DefaultValue(0)]
        public int ServerType
        {
            get { return _ServerType; }
            set { _ServerType = value; }
        }
        private int _ServerType = 0;

        /// <summary>
        /// Gets or sets a value indicating whether [records affected].
        /// </summary>
        /// <value><c>true</c> if [records affected]; otherwise, <c>false</c>.</value>
        [System.ComponentModel.DisplayName("Records Affected")]
        [System.ComponentModel.DefaultValue(true)]
        public bool RecordsAffected
        {
            get { return _RecordsAffected; }
            set { _RecordsAffected = value; }
        }
        private bool _RecordsAffected = true;

        /// <summary>
        /// Gets or sets a value indicating whether [context connection].
        /// </summary>
        /// <value><c>true</c> if [context connection]; otherwise, <c>false</c>.</value>
        [System.ComponentModel.DisplayName("Context Connection")]
        public bool ContextConnection
        {
            // ContextConnection has no DefaultValue attribute and is not set in the constructor.
            // It starts false only because of its field initializer.
            get { return _ContextConnection; }
            set { _ContextConnection = value; }
        }
        private bool _ContextConnection = false;
        #endregion
    }
}
