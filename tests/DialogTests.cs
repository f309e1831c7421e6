/*
 * Exercises frmDialog and ConnectionStringDialog end to end against Mono's SQLite provider, with a
 * new temporary database path for each test. Buttons are pressed through PerformClick; where a
 * modal loop blocks the test, an Application.Idle handler finds the open form and clicks OK from
 * inside that loop. Several tests change static state (the provider and editor registries, the
 * filters, the Idle event) and restore the parts that would reach later tests in finally blocks.
 * UDLStringBuilderTests checks how the MySQL and PostgreSQL builders write and read strings.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GALRALIX.UserDataLink;
using GALRALIX.UserDataLink.Editors;
using GALRALIX.UserDataLink.MySQL;
using GALRALIX.UserDataLink.Postgre;
using Xunit;

namespace GALRALIX.Tests
{
	public class DialogTests
	{
		private static string NewDatabaseFile()
		{
			// The "N" format gives 32 hex digits without hyphens; the file is only named here, not
			// created.
			return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
		}

		private static ConnectionStringDialog Dialog(string provider, string connectionString)
		{
			ConnectionStringDialog dialog = new ConnectionStringDialog();
			dialog.Provider = provider;
			dialog.ConnectionString = connectionString;
			return dialog;
		}

		[Fact]
		public void TheFormHostsTheEditorOfTheChosenProviderOrTheGenericOne()
		{
			using (frmDialog form = new frmDialog(Dialog("System.Data.SqlClient", "Data Source=srv;Integrated Security=True")))
			{
				// SqlClient gets its own editor, and its server field shows the Data Source parsed
				// from the string.
				SqlClientEditor editor = (SqlClientEditor)form.Controls.Find("pnlEditor", true)[0].Controls[0];
				Assert.Equal("srv", editor.Controls.Find("txServer", true)[0].Text);
			}
			using (frmDialog form = new frmDialog(Dialog("Mono.Data.Sqlite", "Data Source=a.db")))
			{
				GenericEditor editor = (GenericEditor)form.Controls.Find("pnlEditor", true)[0].Controls[0];
				// This provider name is expected to get the generic editor; the final true makes
				// the comparison ignore case, so only the content is checked and not the key
				// casing.
				Assert.Equal("Data Source=a.db", editor.ConnectionString, true);
			}
		}

		[Fact]
		public void OkTestsTheConnectionAndReturnsProviderAndConnectionString()
		{
			string file = NewDatabaseFile();
			ConnectionStringDialog dialog = Dialog("Mono.Data.Sqlite", "Data Source=" + file);
			using (frmDialog form = new frmDialog(dialog))
			{
				// PerformClick raises Click only when the button can be selected, which needs a
				// visible form, so the form is shown first.
				form.Show();
				((Button)form.Controls.Find("cmdOK", true)[0]).PerformClick();

				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			// The values reach the caller's dialog only through Accept; the test takes the new
			// database file as evidence that OK opened a connection on it.
			Assert.Equal("Mono.Data.Sqlite", dialog.Provider);
			Assert.Equal("Data Source=" + file, dialog.ConnectionString, true);
			Assert.True(File.Exists(file));
		}

		[Fact]
		public void ShowDialogReturnsOkAndDisposesItsForm()
		{
			string file = NewDatabaseFile();
			Form shown = null;
			EventHandler clickOk = delegate(object sender, EventArgs e)
			{
				// ShowDialog blocks in its modal loop, where Idle fires repeatedly; the shown
				// check makes sure OK is clicked only once.
				frmDialog form = Application.OpenForms.OfType<frmDialog>().FirstOrDefault();
				if (shown == null && form != null)
				{
					shown = form;
					((Button)form.Controls.Find("cmdOK", true)[0]).PerformClick();
				}
			};
			Application.Idle += clickOk;
			try
			{
				Assert.Equal(DialogResult.OK, Dialog("Mono.Data.Sqlite", "Data Source=" + file).ShowDialog());
			}
			finally
			{
				// Idle is a static event, so the handler is removed even when the assertion fails,
				// keeping it out of later tests.
				Application.Idle -= clickOk;
			}
			// ShowDialog is expected to have disposed the frmDialog it created by the time it
			// returns.
			Assert.True(shown.IsDisposed);
		}

		[Fact]
		public void AdvancedPropertiesEditTheBuilderOfTheEditor()
		{
			MySQLEditor editor = new MySQLEditor();
			// Follows the same steps as frmDialog.ShowAdvancedProperties, without the grid form.
			ObjectWrapper wrapper = new ObjectWrapper(editor.GetAdvancedPropertiesObject());
			wrapper.HiddenProperties.Add("ConnectionString");
			PropertyDescriptorCollection properties = wrapper.GetProperties();

			Assert.Null(properties["ConnectionString"]);
			// GetPropertyOwner yields the object that actually holds Port, so SetValue reaches the
			// editor's builder; RefreshData then copies the value into txPort and into the string.
			properties["Port"].SetValue(wrapper.GetPropertyOwner(properties["Port"]), 3310);
			editor.RefreshData();
			Assert.Equal("3310", editor.Controls.Find("txPort", true)[0].Text);
			Assert.Contains(";Port=3310;", editor.ConnectionString);

			// the grid shows the user in clear
			PropertyDescriptor user = new ObjectWrapper(new PostgreEditor().GetAdvancedPropertiesObject()).GetProperties()["UserID"];
			// PostgreSQL's UserID is not marked as a password, so the grid does not mask it.
			Assert.False(((PasswordPropertyTextAttribute)user.Attributes[typeof(PasswordPropertyTextAttribute)]).Password);
		}

		[Fact]
		public void TestConnectionSaysWhetherTheConnectionOpened()
		{
			DbProvider provider = ConnectionStringDialog.Providers["Mono.Data.Sqlite"];
			string msg;

			// A new file path succeeds with the fixed success message; a path in a missing folder
			// fails with some other, non-empty message.
			Assert.True(provider.TestConnection("Data Source=" + NewDatabaseFile(), out msg));
			Assert.Equal("连接成功", msg);

			Assert.False(provider.TestConnection("Data Source=/no/such/folder/x.db", out msg));
			Assert.NotEqual("连接成功", msg);
			Assert.NotEmpty(msg);

			// A DbProvider built straight from a connection type: the exception from Open becomes
			// the message, and the connection is disposed exactly once.
			DbProvider failing = new DbProvider("Tests.Failing", typeof(FailingConnection));
			Assert.False(failing.TestConnection("Data Source=x", out msg));
			Assert.Equal("no server", msg);
			Assert.Equal(1, FailingConnection.Disposals);
		}

		// a connection whose Open fails, counting its disposals
		public class FailingConnection : DbConnection
		{
			/// <summary>
			/// Static so the count outlives the connection instance; this test expects exactly one
			/// disposal.
			/// </summary>
			public static int Disposals;
			public override string ConnectionString { get; set; }
			public override string Database { get { return ""; } }
			public override string DataSource { get { return ""; } }
			public override string ServerVersion { get { return ""; } }
			public override ConnectionState State { get { return ConnectionState.Closed; } }
			public override void ChangeDatabase(string databaseName) { }
			public override void Close() { }
			public override void Open() { throw new InvalidOperationException("no server"); }
			protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { throw new NotSupportedException(); }
			protected override DbCommand CreateDbCommand() { throw new NotSupportedException(); }
			protected override void Dispose(bool disposing) { if (disposing) Disposals++; base.Dispose(disposing); }
		}

		[Fact]
		public void GetConnectionAndGetFactoryFollowTheChosenProvider()
		{
			ConnectionStringDialog dialog = Dialog("Mono.Data.Sqlite", "Data Source=" + NewDatabaseFile());
			IDbConnection connection = dialog.GetConnection();
			connection.Open();

			Assert.Equal(ConnectionState.Open, connection.State);
			// The dialog returns the very factory instance the framework registry holds for that
			// name.
			Assert.Same(DbProviderFactories.GetFactory("Mono.Data.Sqlite"), dialog.GetFactory());
			connection.Close();

			// An unknown invariant name makes both methods return null instead of throwing.
			dialog.Provider = "No.Such.Provider";
			Assert.Null(dialog.GetConnection());
			Assert.Null(dialog.GetFactory());
		}

		[Fact]
		public void RegisterProviderAndRegisterEditorTakeOnlyTheirTypes()
		{
			Type factoryType = DbProviderFactories.GetFactory("Mono.Data.Sqlite").GetType();
			// Registered under a test-only name so the real Mono.Data.Sqlite entry is untouched;
			// the factory type still resolves to the same instance as the framework's.
			ConnectionStringDialog.RegisterProvider(factoryType, "Tests.Sqlite", "SQLite (tests)");
			ConnectionStringDialog.RegisterEditor(typeof(MySQLEditor), "Tests.Sqlite");

			ConnectionStringDialog dialog = Dialog("Tests.Sqlite", "");
			Assert.Same(DbProviderFactories.GetFactory("Mono.Data.Sqlite"), dialog.GetFactory());
			Assert.IsType<MySQLEditor>(ConnectionStringDialog.Editors["Tests.Sqlite"]);

			// A type that is not a provider factory is refused with ArgumentException, and so are
			// editor types that are not editors, TextBox included even though it is a Control.
			Assert.Throws<ArgumentException>(() => ConnectionStringDialog.RegisterProvider(typeof(string), "Tests.Wrong", "wrong"));
			Assert.Throws<ArgumentException>(() => ConnectionStringDialog.RegisterEditor(typeof(TextBox), "Tests.Wrong"));
			Assert.Throws<ArgumentException>(() => ConnectionStringDialog.RegisterEditor(typeof(string), "Tests.Wrong"));
		}

		[Fact]
		public void FiltersIncludeOrExcludeTheProvidersListed()
		{
			try
			{
				// Include lists only the filtered names; Exclude lists everything except them.
				ConnectionStringDialog.Filters.Add("Mono.Data.Sqlite");
				ConnectionStringDialog.FilterMode = FilterMode.Include;
				Assert.Equal(new[] { "Mono.Data.Sqlite" }, ConnectionStringDialog.Providers.AvailableProviders.Select(p => p.InvariantName));

				ConnectionStringDialog.FilterMode = FilterMode.Exclude;
				string[] names = ConnectionStringDialog.Providers.AvailableProviders.Select(p => p.InvariantName).ToArray();
				Assert.DoesNotContain("Mono.Data.Sqlite", names);
				Assert.Contains("System.Data.SqlClient", names);
			}
			finally
			{
				// Filters and FilterMode are static, so they are reset even when an assertion
				// fails, and the changes made here do not carry into other tests.
				ConnectionStringDialog.Filters.Clear();
				ConnectionStringDialog.FilterMode = FilterMode.Include;
			}
		}
	}

	public class UDLStringBuilderTests
	{
		[Fact]
		public void TheConnectionStringLeavesOutDefaultsAndEmptyValuesAndUsesDisplayNames()
		{
			MySQLStringBuilder builder = new MySQLStringBuilder();
			// A fresh builder already writes Data Source and Initial Catalog; Port, UserID and
			// Pooling are absent until they are set.
			Assert.Equal("Data Source=localhost;Initial Catalog=mysql", builder.ConnectionString);

			builder.Port = 3307;
			builder.UserID = "root";
			builder.Pooling = false;
			// Keys come out in the builder's own order, with Port before Initial Catalog whatever
			// order they were set in, and Pooling is written as False.
			Assert.Equal("Data Source=localhost;Port=3307;Initial Catalog=mysql;User Id=root;Pooling=False", builder.ConnectionString);
		}

		[Fact]
		public void SettingTheConnectionStringMapsAliasesAndConvertsValues()
		{
			MySQLStringBuilder mysql = new MySQLStringBuilder();
			// Aliases such as SERVER, Uid and Pwd map onto properties regardless of case, Port and
			// Pooling text is converted to their types, and the unknown key is ignored without an
			// error.
			mysql.ConnectionString = "SERVER=db;Database=shop;Uid=u;Pwd=p;Port=3307;Pooling=false;Unknown=x";
			Assert.Equal("db", mysql.DataSource);
			Assert.Equal("shop", mysql.InitialCatalog);
			Assert.Equal("u", mysql.UserID);
			Assert.Equal("p", mysql.Password);
			Assert.Equal(3307, mysql.Port);
			Assert.False(mysql.Pooling);

			PostgreStringBuilder postgre = new PostgreStringBuilder();
			// The PostgreSQL builder maps Data Source and Location onto Server and Database, and
			// converts Timeout to a number.
			postgre.ConnectionString = "Data Source=pg;Location=app;User ID=u;Timeout=30";
			Assert.Equal("pg", postgre.Server);
			Assert.Equal("app", postgre.Database);
			Assert.Equal("u", postgre.UserID);
			Assert.Equal(30, postgre.Timeout);
		}
	}
}
