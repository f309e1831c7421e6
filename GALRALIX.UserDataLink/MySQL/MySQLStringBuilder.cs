/*
 * Holds MySQL connection settings as typed properties for display in a property grid, grouped by
 * Category into Connection, Security, Advanced and Pooling, labelled by DisplayName and compared
 * against DefaultValue. The class derives from UDLStringBuilder, and each RegisterAlias call pairs
 * an alternate key with a name that matches one property's DisplayName. Construction assigns the
 * starting values first and then registers the aliases. Every property is a plain field wrapper
 * with no validation, so any string or integer, including an empty or negative one, is stored as
 * given.
 */
using System;
using System.ComponentModel;

namespace GALRALIX.UserDataLink.MySQL
{
	internal class MySQLStringBuilder : UDLStringBuilder
	{
		/// <summary>
		/// These fields have no initializer, so they start at false or 0, which is what the
		/// DefaultValue(false) and DefaultValue(0) attributes on their properties declare.
		/// </summary>
		private bool _PersistSecurityInfo;
		private bool _Logging;
		private bool _Encrypt;
		private bool _AllowZeroDatetime;
		private bool _ConvertZeroDatetime;
		private bool _OldSyntax;
		private int _ConnectionLifetime;
		private int _MinPoolSize;
		private bool _CacheServerConfiguration;
		/// <summary>
		/// The empty initializer is replaced in the constructor, which sets DataSource to
		/// localhost; InitialCatalog likewise goes from empty to mysql.
		/// </summary>
		private string _DataSource = "";
		private int _Port = 3306;
		private string _InitialCatalog = "";
		private string _UserID = "";
		private string _Password = "";
		private int _ConnectionTimeout = 15;
		private bool _IgnorePrepare = true;
		private string _Protocol = "socket";
		private string _CharacterSet = "";
		private bool _AllowBatch = true;
		private string _SharedMemoryName = "MYSQL";
		private string _PipeName = "mysql";
		private int _ProcedureCache = 25;
		private bool _UseProcedureBodies = true;
		private int _MaxPoolSize = 100;
		private bool _Pooling = true;
		private bool _ResetPooledConnections = true;

		/// <summary>
		/// Field initializers run before this body, so the values assigned here are the ones a new
		/// instance starts with; only DataSource and InitialCatalog differ from their initializers,
		/// and the other assignments repeat them.
		/// </summary>
		public MySQLStringBuilder()
		{
			// Let's set the defaults
			DataSource = "localhost";
				Port = 3306;
				InitialCatalog = "mysql";
				ConnectionTimeout = 15;
				IgnorePrepare = true;
				Protocol = "socket";
				AllowBatch = true;
				SharedMemoryName = "MYSQL";
				PipeName = "mysql";
				ProcedureCache = 25;
				UseProcedureBodies = true;
				MaxPoolSize = 100;
				Pooling = true;
				ResetPooledConnections = true;

				// Without this call none of the alternate key names below are registered with the
				// base class.
				RegisterAliases();
			}

		/// <summary>
		/// Several aliases can share one target: six names lead to Data Source, three to User Id,
		/// and two each to Reset Pooled Connections and Cache Server Configuration.
		/// </summary>
		private void RegisterAliases()
		{
			RegisterAlias("Datasource", "Data Source");
			RegisterAlias("Host", "Data Source");
			RegisterAlias("Server", "Data Source");
			RegisterAlias("Address", "Data Source");
			RegisterAlias("Addr", "Data Source");
			RegisterAlias("Network Address", "Data Source");
			RegisterAlias("Database", "Initial Catalog");
			RegisterAlias("Username", "User Id");
			RegisterAlias("User Name", "User Id");
			RegisterAlias("Uid", "User Id");
			RegisterAlias("Pwd", "Password");
			RegisterAlias("Oldsyntax", "Old Syntax");
			RegisterAlias("Pipe", "Pipe Name");
			RegisterAlias("ResetConnections", "Reset Pooled Connections");
			RegisterAlias("ResetPooledConnections", "Reset Pooled Connections");
			RegisterAlias("CacheServerConfiguration", "Cache Server Configuration");
			RegisterAlias("CacheServerConfig", "Cache Server Configuration");
		}

		/// <summary>
		/// DataSource and InitialCatalog carry no DefaultValue attribute, unlike most properties
		/// here, so there is no declared default for a grid to compare or reset to.
		/// </summary>
		[Category("Connection"),
		DisplayName("Data Source")]
		public string DataSource 
		{
			get { return this._DataSource; }
			set { this._DataSource = value; }
		}

		/// <summary>
		/// DefaultValue(3306) equals both the initializer and the constructor value; if the
		/// starting port changes, this attribute has to change with it, or a grid will treat the
		/// new starting value as modified.
		/// </summary>
		[Category("Connection"),
		DisplayName("Port"),
		DefaultValue(3306)]
		public int Port
		{
			get { return this._Port; }
			set { this._Port = value; }
		}

		[Category("Connection"),
		DisplayName("Initial Catalog")]
		public string InitialCatalog
		{
			get { return this._InitialCatalog; }
			set { this._InitialCatalog = value; }
		}
		
		[Category("Security"),
		DisplayName("User Id")]
		public string UserID
		{
			get { return this._UserID; }
			set { this._UserID = value; }
		}

		/// <summary>
		/// PasswordPropertyText(true) makes a property grid mask the value on screen; the string
		/// itself is still held as plain text in _Password.
		/// </summary>
		[Category("Security"),
		DisplayName("Password"),
		PasswordPropertyText(true)]
		public string Password
		{
			get { return this._Password; }
			set { this._Password = value; }
		}

		/// <summary>
		/// Starts false because _PersistSecurityInfo has no initializer and the constructor does
		/// not assign it.
		/// </summary>
		[Category("Security"),
		DisplayName("Persist Security Info"),
		DefaultValue(false)]
		public bool PersistSecurityInfo
		{
			get { return this._PersistSecurityInfo; }
			set { this._PersistSecurityInfo = value; }
		}

		[Category("Advanced"),
		DisplayName("Connection Timeout"),
		DefaultValue(15)]
		public int ConnectionTimeout
		{
			get { return this._ConnectionTimeout; }
			set { this._ConnectionTimeout = value; }
		}

		[Category("Advanced"),
		DisplayName("Ignore Prepare"),
		DefaultValue(true)]
		public bool IgnorePrepare
		{
			get { return this._IgnorePrepare; }
			set { this._IgnorePrepare = value; }
		}

		[Category("Connection"),
		DisplayName("Protocol"),
		DefaultValue("socket")]
		public string Protocol
		{
			get { return this._Protocol; }
			set { this._Protocol = value; }
		}

		/// <summary>
		/// CharacterSet is the only string property declaring an empty DefaultValue, which matches
		/// its empty initializer; the constructor leaves it untouched.
		/// </summary>
		[Category("Advanced"),
		DisplayName("Character Set"),
		DefaultValue("")]
		public string CharacterSet
		{
			get { return this._CharacterSet; }
			set { this._CharacterSet = value; }
		}

		[Category("Advanced"),
		DisplayName("Logging"),
		DefaultValue(false)]
		public bool Logging
		{
			get { return this._Logging; }
			set { this._Logging = value; }
		}

		[Category("Advanced"),
		DisplayName("Allow Batch"),
		DefaultValue(true)]
		public bool AllowBatch
		{
			get { return this._AllowBatch; }
			set { this._AllowBatch = value; }
		}

		[Category("Advanced"),
		DisplayName("Encrypt"),
		DefaultValue(false)]
		public bool Encrypt
		{
			get { return this._Encrypt; }
			set { this._Encrypt = value; }
		}

		[Category("Advanced"),
		DisplayName("Shared Memory Name"),
		DefaultValue("MYSQL")]
		public string SharedMemoryName
		{
			get { return this._SharedMemoryName; }
			set { this._SharedMemoryName = value; }
		}

		[Category("Advanced"),
		DisplayName("Allow Zero Datetime"),
		DefaultValue(false)]
		public bool AllowZeroDatetime
		{
			get { return this._AllowZeroDatetime; }
			set { this._AllowZeroDatetime = value; }
		}

		[Category("Advanced"),
		DisplayName("Convert Zero Datetime"),
		DefaultValue(false)]
		public bool ConvertZeroDatetime
		{
			get { return this._ConvertZeroDatetime; }
			set { this._ConvertZeroDatetime = value; }
		}

		[Category("Advanced"),
		DisplayName("Old Syntax"),
		DefaultValue(false)]
		public bool OldSyntax
		{
			get { return this._OldSyntax; }
			set { this._OldSyntax = value; }
		}

		[Category("Advanced"),
		DisplayName("Pipe Name"),
		DefaultValue("mysql")]
		public string PipeName
		{
			get { return this._PipeName; }
			set { this._PipeName = value; }
		}

		[Category("Advanced"),
		DisplayName("Procedure Cache"),
		DefaultValue(25)]
		public int ProcedureCache
		{
			get { return this._ProcedureCache; }
			set { this._ProcedureCache = value; }
		}

		[Category("Advanced"),
		DisplayName("Use Procedure Bodies"),
		DefaultValue(true)]
		public bool UseProcedureBodies
		{
			get { return this._UseProcedureBodies; }
			set { this._UseProcedureBodies = value; }
		}

		/// <summary>
		/// ConnectionLifetime and MinPoolSize are not set by the constructor, so a new instance has
		/// both at 0 while MaxPoolSize starts at 100.
		/// </summary>
		[Category("Pooling"),
		DisplayName("Connection Lifetime"),
		DefaultValue(0)]
		public int ConnectionLifetime
		{
			get { return this._ConnectionLifetime; }
			set { this._ConnectionLifetime = value; }
		}

		[Category("Pooling"),
		DisplayName("Max Pool Size"),
		DefaultValue(100)]
		public int MaxPoolSize
		{
			get { return this._MaxPoolSize; }
			set { this._MaxPoolSize = value; }
		}

		[Category("Pooling"),
		DisplayName("Min Pool Size"),
		DefaultValue(0)]
		public int MinPoolSize
		{
			get { return this._MinPoolSize; }
			set { this._MinPoolSize = value; }
		}

		[Category("Pooling"),
		DisplayName("Pooling"),
		DefaultValue(true)]
		public bool Pooling
		{
			get { return this._Pooling; }
			set { this._Pooling = value; }
		}

		[Category("Pooling"),
		DisplayName("Reset Pooled Connections"),
		DefaultValue(true)]
		public bool ResetPooledConnections
		{
			get { return this._ResetPooledConnections; }
			set { this._ResetPooledConnections = value; }
		}

		/// <summary>
		/// Both the CacheServerConfiguration and CacheServerConfig aliases resolve to this
		/// property's display name.
		/// </summary>
		[Category("Pooling"),
		DisplayName("Cache Server Configuration"),
		DefaultValue(false)]
		public bool CacheServerConfiguration
		{
			get { return this._CacheServerConfiguration; }
			set { this._CacheServerConfiguration = value; }
		}
	}
}
