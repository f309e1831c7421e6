/*
 * Tests each connection-string editor control on its own, without showing a form: loading a string
 * must fill the named fields, and editing a field must rebuild the string. Fields are located by
 * control name through a recursive search, so the fields of an editor hosted inside another editor
 * are found as well. Edits are simulated by setting Text and raising Validated, the event raised
 * when the user leaves a field. File dialogs opened by buttons are cancelled from an
 * Application.Idle handler that runs inside their modal loop. Many comparisons ignore case, so
 * only the content is checked and not the key casing.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GALRALIX.UserDataLink;
using GALRALIX.UserDataLink.Editors;
using GALRALIX.UserDataLink.Firebird;
using GALRALIX.UserDataLink.MySQL;
using GALRALIX.UserDataLink.Postgre;
using GALRALIX.UserDataLink.SQLite;
using Xunit;

namespace GALRALIX.Tests
{
	public class EditorTests
	{
		private static Control Field(Control editor, string name)
		{
			// Find with searchAllChildren true descends into nested panels; indexing [0] throws if
			// no control has that name, which fails the test.
			return editor.Controls.Find(name, true)[0];
		}

		// what the user does: types into the field, then leaves it
		private static void Type(Control editor, string name, string text)
		{
			Control field = Field(editor, name);
			field.Text = text;
			// OnValidated is protected, so it is invoked by reflection; it raises Validated as if
			// focus had left the field, which cannot happen on a form that is never shown.
			typeof(Control).GetMethod("OnValidated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(field, new object[] { EventArgs.Empty });
		}

		// clicks the button and cancels the file dialog that it opens; true when that dialog was disposed
		private static bool FileDialogDisposed(Control editor, string button)
		{
			bool disposed = false;
			EventHandler cancel = delegate(object sender, EventArgs e)
			{
				// Only a visible DialogForm is taken, so forms that are already closed are
				// ignored.
				Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm");
				if (form != null)
				{
					// Mono's form of a CommonDialog keeps the dialog in its field owner
					Component dialog = (Component)form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
					// The handler is attached before closing so that a disposal during the click
					// is seen; closing cancels the dialog and hands control back to the editor.
					dialog.Disposed += delegate(object s, EventArgs args) { disposed = true; };
					form.Close();
				}
			};
			Application.Idle += cancel;
			try
			{
				((Button)Field(editor, button)).PerformClick();
			}
			finally
			{
				Application.Idle -= cancel;
			}
			// True only if the editor disposed the dialog before PerformClick returned.
			return disposed;
		}

		[Fact]
		public void FindFileButtonsDisposeTheirFileDialog()
		{
			// Both SQLite's file button and SqlClient's file-database button must dispose their
			// dialog after a cancel.
			Assert.True(FileDialogDisposed(new SQLiteEditor(), "cmdFindFile"));

			SqlClientEditor sql = new SqlClientEditor();
			((RadioButton)Field(sql, "ckUseFileDatabase")).Checked = true;
			// The file-database radio is checked first, putting the editor in the mode whose
			// button is clicked.
			Assert.True(FileDialogDisposed(sql, "cmdFindFileDatabase"));
		}

		[Fact]
		public void GenericEditorEditsTheWholeString()
		{
			GenericEditor editor = new GenericEditor();
			editor.ConnectionString = "Data Source=a;Mode=x";
			// The generic editor shows the whole string in one box and takes back whatever is
			// typed.
			Assert.Equal("Data Source=a;Mode=x", Field(editor, "txConnectionString").Text, true);

			Type(editor, "txConnectionString", "Host=b");
			Assert.Equal("Host=b", editor.ConnectionString, true);
		}

		[Fact]
		public void SqlClientEditorShowsAndBuildsTheConnectionString()
		{
			SqlClientEditor editor = new SqlClientEditor();
			editor.ConnectionString = "Data Source=srv;Initial Catalog=shop;User ID=u;Password=p";
			Assert.Equal("srv", Field(editor, "txServer").Text);
			Assert.Equal("shop", Field(editor, "txServerDatabase").Text);
			Assert.Equal("u", Field(editor, "txUserName").Text);
			// A User ID in the string selects name-and-password mode.
			Assert.True(((RadioButton)Field(editor, "ckUseNameAndPassword")).Checked);

			Type(editor, "txServer", "srv2");
			Type(editor, "txPassword", "q");
			// The rebuilt string writes Integrated Security=False explicitly and keeps the loaded
			// catalog and user.
			Assert.Equal("Data Source=srv2;Initial Catalog=shop;Integrated Security=False;User ID=u;Password=q", editor.ConnectionString);
		}

		[Fact]
		public void SqlClientEditorKeepsTheLoadedValuesWhenTheStringSwitchesServerAndFile()
		{
			SqlClientEditor editor = new SqlClientEditor();
			editor.ConnectionString = "Data Source=(localdb)\\v11.0;AttachDbFilename=/data/a.mdf;Integrated Security=True";
			// AttachDbFilename selects file mode, and the loaded string comes back unchanged.
			Assert.True(((RadioButton)Field(editor, "ckUseFileDatabase")).Checked);
			Assert.Equal("Data Source=(localdb)\\v11.0;AttachDbFilename=/data/a.mdf;Integrated Security=True", editor.ConnectionString);

			// Loading a server string into the same editor switches the mode back and leaves no
			// file key behind.
			editor.ConnectionString = "Data Source=srv;Initial Catalog=shop;Integrated Security=True";
			Assert.True(((RadioButton)Field(editor, "ckUseServerDatabase")).Checked);
			Assert.Equal("srv", Field(editor, "txServer").Text);
			Assert.Equal("Data Source=srv;Initial Catalog=shop;Integrated Security=True", editor.ConnectionString);
		}

		[Fact]
		public void OracleEditorShowsAndBuildsTheConnectionString()
		{
			OracleEditor editor = new OracleEditor();
			editor.ConnectionString = "Data Source=orcl;User ID=scott;Password=tiger";
			Assert.Equal("orcl", Field(editor, "txDataSource").Text);
			Assert.Equal("scott", Field(editor, "txUserID").Text);

			Type(editor, "txDataSource", "xe");
			// Mono's OracleConnectionStringBuilder never writes the password into its string
			Assert.StartsWith("Data Source=xe;Integrated Security=False;User ID=scott", editor.ConnectionString);
		}

		[Fact]
		public void IntegratedSecurityClearsUserAndPassword()
		{
			SqlClientEditor sql = new SqlClientEditor();
			sql.ConnectionString = "Data Source=srv;User ID=u;Password=p";
			((RadioButton)Field(sql, "ckUseIntegratedSecurity")).Checked = true;
			// Checking the integrated-security radio rebuilds the string at once without user or
			// password; the user box is cleared and the password box disabled.
			Assert.Equal("Data Source=srv;Integrated Security=True", sql.ConnectionString);
			Assert.Equal("", Field(sql, "txUserName").Text);
			Assert.False(Field(sql, "txPassword").Enabled);

			OracleEditor oracle = new OracleEditor();
			oracle.ConnectionString = "Data Source=orcl;User ID=scott;Password=tiger";
			((RadioButton)Field(oracle, "ckUseIntegratedSecurity")).Checked = true;
			// Oracle drops both from its string as well and clears the password box.
			Assert.DoesNotContain("scott", oracle.ConnectionString);
			Assert.DoesNotContain("tiger", oracle.ConnectionString);
			Assert.Equal("", Field(oracle, "txPassword").Text);
		}

		[Fact]
		public void SqlClientAndOracleEditorsWriteTheOleDbForm()
		{
			SqlClientEditor sql = new SqlClientEditor();
			// SetOleProviderID switches to OLE DB syntax: a Provider key first, "; " separators,
			// Integrated Security=SSPI, and uid/pwd for the login.
			sql.SetOleProviderID("SQLOLEDB");
			sql.ConnectionString = "Data Source=srv;Integrated Security=True";
			Assert.Equal("Provider=SQLOLEDB; Data Source=srv; Integrated Security=SSPI", sql.ConnectionString, true);
			// A string that already carries the Provider key loads the same way.
			sql.ConnectionString = "Provider=SQLOLEDB;Data Source=srv;User ID=u;Password=p";
			Assert.Equal("Provider=SQLOLEDB; Data Source=srv; uid=u; pwd=p", sql.ConnectionString, true);

			OracleEditor oracle = new OracleEditor();
			oracle.SetOleProviderID("MSDAORA");
			Type(oracle, "txDataSource", "orcl");
			// A fresh Oracle editor writes Integrated Security=SSPI after only the data source is
			// typed; ToLower is used because the casing of the data source key is not checked.
			Assert.StartsWith("Provider=MSDAORA; ", oracle.ConnectionString);
			Assert.Contains("data source=orcl", oracle.ConnectionString.ToLower());
			Assert.Contains("Integrated Security=SSPI", oracle.ConnectionString);
		}

		[Fact]
		public void OdbcEditorShowsAndBuildsTheConnectionString()
		{
			OdbcEditor editor = new OdbcEditor();
			editor.ConnectionString = "Dsn=sales;Uid=u;Pwd=p";
			// ODBC puts the Dsn into the server field and hides the row that holds the port.
			Assert.Equal("sales", Field(editor, "txServer").Text);
			Assert.Equal("u", Field(editor, "txUserID").Text);
			Assert.False(Field(editor, "txPort").Parent.Visible);

			Type(editor, "txServer", "hr");
			Type(editor, "txPassword", "");
			// An emptied password is left out of the string.
			Assert.Equal("Dsn=hr;Uid=u", editor.ConnectionString, true);
		}

		[Fact]
		public void OleDbEditorHostsTheEditorOfTheProviderInTheString()
		{
			OleDbEditor editor = new OleDbEditor();
			editor.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=a.mdb;User ID=admin";
			// The Provider key decides which editor is hosted in pnlEditor; txFile is found inside
			// that hosted editor.
			Assert.Equal("a.mdb", Field(editor, "txFile").Text);
			Assert.IsType<OleDbAccessEditor>(Field(editor, "pnlEditor").Controls[0]);

			Type(editor, "txFile", "b.mdb");
			// An edit in the hosted editor flows into the OleDb editor's string, with Provider
			// first.
			Assert.Equal("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=b.mdb;User ID=admin", editor.ConnectionString, true);

			editor.ConnectionString = "Provider=SQLOLEDB;Data Source=srv;Integrated Security=SSPI";
			// SQLOLEDB is handled by SqlClientEditor, whose output is in OLE DB syntax; MSDASQL
			// below goes to OdbcEditor.
			Assert.IsType<SqlClientEditor>(Field(editor, "pnlEditor").Controls[0]);
			Assert.Equal("Provider=SQLOLEDB; Data Source=srv; Integrated Security=SSPI", editor.ConnectionString, true);

			editor.ConnectionString = "Provider=MSDASQL;Dsn=sales";
			Assert.IsType<OdbcEditor>(Field(editor, "pnlEditor").Controls[0]);
			Assert.Equal("sales", Field(editor, "txServer").Text);
		}

		[Fact]
		public void OleDbEditorPutsTheProviderFirstForEditorsThatDoNotKnowIt()
		{
			OleDbEditor editor = new OleDbEditor();
			editor.ConnectionString = "Provider=MySqlProv;Server=db";

			// MySqlProv is hosted in MySQLEditor; the Provider key comes first, then the builder's
			// keys, with Server written as Data Source and the catalog at its builder value.
			Assert.IsType<MySQLEditor>(Field(editor, "pnlEditor").Controls[0]);
			Assert.Equal("Provider=MySqlProv;Data Source=db;Initial Catalog=mysql", editor.ConnectionString);
		}

		[Fact]
		public void OleDbAccessEditorWritesTheProviderItIsGiven()
		{
			OleDbAccessEditor editor = new OleDbAccessEditor();
			editor.SetOleProviderID("Microsoft.ACE.OLEDB.12.0");
			Type(editor, "txFile", "/data/a.accdb");
			Type(editor, "txUserID", "admin");
			Type(editor, "txPassword", "pw");

			// The provider passed in is written verbatim, followed by file, user and password.
			Assert.Equal("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=/data/a.accdb;User ID=admin;Password=pw", editor.ConnectionString);
		}

		[Fact]
		public void SqlCompactEditorShowsAndBuildsTheConnectionString()
		{
			SqlCompactEditor editor = new SqlCompactEditor();
			editor.ConnectionString = "Data Source=a.sdf;Password=p";
			Assert.Equal("a.sdf", Field(editor, "txFile").Text);
			Assert.Equal("p", Field(editor, "txPassword").Text);
			// SQL Server Compact has no user row, and the password is kept when the file changes.
			Assert.False(Field(editor, "txUserID").Parent.Visible);

			Type(editor, "txFile", "b.sdf");
			Assert.Equal("Data Source=b.sdf;Password=p", editor.ConnectionString, true);
		}

		[Fact]
		public void SQLiteEditorShowsAndBuildsTheConnectionString()
		{
			SQLiteEditor editor = new SQLiteEditor();
			editor.ConnectionString = "Data Source=a.db";
			Assert.Equal("a.db", Field(editor, "txFile").Text);

			Type(editor, "txFile", "/tmp/b.db");
			Type(editor, "txPassword", "secret");
			// Both the typed path and the typed password appear in the string.
			Assert.Equal("Data Source=/tmp/b.db;Password=secret", editor.ConnectionString, true);
		}

		[Fact]
		public void MySQLEditorShowsAndBuildsTheConnectionString()
		{
			MySQLEditor editor = new MySQLEditor();
			editor.ConnectionString = "Server=db;Port=3307;Uid=u;Pwd=p;Database=shop";
			Assert.Equal("db", Field(editor, "txServer").Text);
			Assert.Equal("3307", Field(editor, "txPort").Text);
			Assert.Equal("shop", Field(editor, "txDatabase").Text);

			Type(editor, "txServer", "db2");
			Type(editor, "txPort", "3306");
			// Port 3306 does not appear in the rebuilt string, unlike the 3307 loaded above.
			Assert.Equal("Data Source=db2;Initial Catalog=shop;User Id=u;Password=p", editor.ConnectionString);

			Type(editor, "txPort", "not a port");
			// A non-numeric port is rejected and the field goes back to the last valid value.
			Assert.Equal("3306", Field(editor, "txPort").Text);
		}

		[Fact]
		public void PostgreEditorShowsAndBuildsTheConnectionString()
		{
			PostgreEditor editor = new PostgreEditor();
			editor.ConnectionString = "Server=pg;Port=5433;User ID=u;Password=p;Database=app";
			Assert.Equal("pg", Field(editor, "txServer").Text);
			Assert.Equal("5433", Field(editor, "txPort").Text);
			Assert.Equal("app", Field(editor, "txDatabase").Text);

			Type(editor, "txDatabase", "shop");
			// PostgreSQL keeps its own key names, Server and Database, and writes port 5433.
			Assert.Equal("Server=pg;Port=5433;Database=shop;User ID=u;Password=p", editor.ConnectionString);
		}

		[Fact]
		public void FirebirdEditorShowsAndBuildsTheConnectionString()
		{
			FirebirdEditor editor = new FirebirdEditor();
			editor.ConnectionString = "Server=fb;Database=/data/a.fdb;User=SYSDBA;Password=masterkey";
			Assert.Equal("fb", Field(editor, "txServer").Text);
			Assert.Equal("/data/a.fdb", Field(editor, "txFile").Text);
			Assert.Equal("SYSDBA", Field(editor, "txUserID").Text);

			Type(editor, "txFile", "/data/b.fdb");
			// Firebird writes Database first, Data Source after the login, and adds Context
			// Connection=False.
			Assert.Equal("Database=/data/b.fdb;User=SYSDBA;Password=masterkey;Data Source=fb;Context Connection=False", editor.ConnectionString);
		}
	}
}
