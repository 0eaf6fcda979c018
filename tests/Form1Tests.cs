/*
 * Tests drive the odbc2app main form by reading its private controls through reflection, pressing
 * its buttons and collecting any message boxes with a timer. Generated C# sources are compiled in
 * memory with CodeDOM and run against an ODBC source named SHOP. Generated output is written under
 * a "c:\odbc2app\..." path. On a system where backslash is not a separator, that path becomes
 * entries in the working directory whose names begin with "c:", which is what Written and
 * RemoveWritten look for. Tests share these files and the ODBCINI environment variable, so the
 * assembly attribute below runs them one at a time.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.CSharp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace odbc2app.Tests
{
	public class Form1Tests
	{
		/// <summary>
		/// Reaches private instance fields, both the forms' designer controls and the msgbox_text
		/// field of open message box forms.
		/// </summary>
		const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

		// Runs the action and returns the message boxes it shows, each as caption and text; a
		// timer closes each one.
		static List<string[]> Boxes(Action action)
		{
			var shown = new List<string[]>();
			// This Windows Forms timer ticks on the UI thread, which keeps pumping messages while
			// a modal box is open, so a box is read and closed within about 50 ms and the action
			// can return.
			using (var timer = new Timer { Interval = 50 })
			{
				timer.Tick += (s, e) =>
				{
					// ToList copies the matching forms first, because closing a box changes
					// Application.OpenForms during the loop.
					foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
					{
						shown.Add(new[] { box.Text, (string)box.GetType().GetField("msgbox_text", Private).GetValue(box) });
						box.Close();
					}
				};
				timer.Start();
				action();
			}
			return shown;
		}

		static Control Field(Form form, string name)
		{
			// An unknown name makes GetField return null, so the call fails with
			// NullReferenceException.
			return (Control)form.GetType().GetField(name, Private).GetValue(form);
		}

		// Fills the DSN and table boxes, presses Create C# Project and returns the message boxes
		// shown.
		static List<string[]> Create(string dsn, string table)
		{
			using (var form = new Form1())
			{
				form.Show();
				Field(form, "textBox1").Text = dsn;
				Field(form, "textBox2").Text = table;
				return Boxes(() =>
				{
					try
					{
						((Button)Field(form, "button4")).PerformClick();
					}
					catch (Win32Exception)
					{
						// Mono cannot hand the .csproj or its folder to a Windows shell.
					}
				});
			}
		}

		static string Folder(string dsn, string table)
		{
			// Folder("SHOP", "ITEM") gives c:\odbc2app\SHOP\ITEM\. Callers pass the table in
			// capitals even when Create was given "item", because the generated files live in the
			// capitalized folder.
			return "c:\\odbc2app\\" + dsn + "\\" + table + "\\";
		}

		// Compiles the generated form with the data class, given as text so that a test can
		// change it.
		static Assembly Compile(string folder, string cls)
		{
			// GenerateInMemory keeps the compiled assembly off disk. The four references are all
			// the generated sources get.
			var options = new CompilerParameters(new[] { "System.dll", "System.Data.dll", "System.Drawing.dll", "System.Windows.Forms.dll" }) { GenerateInMemory = true };
			CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(options, cls, File.ReadAllText(folder + "Form1.cs"));
			// Only errors fail the test, and their text shows up in the assertion message.
			Assert.Empty(results.Errors.Cast<CompilerError>().Where(e => !e.IsWarning).Select(e => e.ToString()));
			return results.CompiledAssembly;
		}

		// Shows the generated form for SHOP/item and waits until the window manager makes it
		// the active form, which its Execute needs.
		static Form ShowGenerated(Func<string, string> changeClass)
		{
			Create("SHOP", "item");
			string folder = Folder("SHOP", "ITEM");
			// The generated form's namespace is the table name, so SHOP/item yields ITEM.Form1.
			var form = (Form)Activator.CreateInstance(Compile(folder, changeClass(File.ReadAllText(folder + "SHOP.ITEM.cs"))).GetType("ITEM.Form1"));
			form.Show();
			form.Activate();
			// Polls for up to 250 × 20 ms, about five seconds, letting DoEvents handle activation
			// messages. If activation never comes, the test continues and the form's own checks
			// decide.
			for (int i = 0; i < 250 && Form.ActiveForm != form; i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			Field(form, "textBoxSQL").Text = "select * from item order by code";
			return form;
		}

		static List<string[]> Click(Form form, string button)
		{
			return Boxes(() => ((Button)Field(form, button)).PerformClick());
		}

		static string[] Written()
		{
			return Directory.GetFileSystemEntries(".", "c:*");
		}

		static void RemoveWritten()
		{
			// Files are deleted first because Directory.Delete without recursion needs an empty
			// directory. The second listing then holds only directories.
			foreach (string path in Written())
				if (File.Exists(path)) File.Delete(path);
			foreach (string path in Written())
				Directory.Delete(path);
		}

		[Fact]
		public void StartShowsTrialModeTitle()
		{
			using (var form = new Form1())
			{
				form.Show();
				Assert.True(form.Visible);
				Assert.Equal("odbc2csharp Trial Mode 1.0.1", form.Text);
			}
		}

		[Fact]
		public void CreateProjectWritesCompilableClassAndForm()
		{
			RemoveWritten();
			try
			{
				// A successful run shows no message box at all.
				Assert.Empty(Create("SHOP", "item"));
				string folder = Folder("SHOP", "ITEM");
				Assert.True(File.Exists(folder + "ITEM.csproj"));

				dynamic item = Activator.CreateInstance(Compile(folder, File.ReadAllText(folder + "SHOP.ITEM.cs")).GetType("SHOP.ITEM"));
				item.OpenDB();
				try
				{
					item.Query = "select * from item order by code";
					// ReadSet runs the query and ReadNext moves to the first row. Ordering by code
					// makes "Blue widget" that first row.
					Assert.True(item.ReadSet());
					Assert.True(item.ReadNext());
					Assert.Equal(12.5, (double)item.price);
					Assert.Equal("2025-01-02", (string)item.added);
					Assert.Equal("Blue widget", (string)item.name);
					// The query runs again so the CSV calls see a fresh result set.
					Assert.True(item.ReadSet());
					string header = item.GetQueryCSVheader();
					string row = item.GetQueryCSVrow();
					Assert.Equal("code,name,price,qty,added", header);
					Assert.Equal(header.Split(',').Length, row.Split(',').Length);
				}
				finally
				{
					item.CloseDB();
				}
			}
			finally
			{
				RemoveWritten();
			}
		}

		[Fact]
		public void DsnListingHoldsSampleSource()
		{
			Assert.Equal("SHOP (PostgreSQL Unicode)", new DSN().DSNs["SHOP"]);

			// unixODBC returns a name twice when the user's odbc.ini defines it twice.
			string ini = Path.GetTempFileName();
			// Defines SHOP twice; the listing must still hold a single SHOP entry with the same
			// value.
			File.WriteAllText(ini, "[SHOP]\nDriver=PostgreSQL Unicode\n[SHOP]\nDriver=PostgreSQL Unicode\n");
			Environment.SetEnvironmentVariable("ODBCINI", ini);
			try
			{
				Assert.Equal("SHOP (PostgreSQL Unicode)", new DSN().DSNs["SHOP"]);
			}
			finally
			{
				// Clears ODBCINI so later tests read the default configuration.
				Environment.SetEnvironmentVariable("ODBCINI", null);
				File.Delete(ini);
			}
		}

		[Fact]
		public void OdbcDbOpensByDriverAndReadsHeader()
		{
			// Builds a connection from a driver name and server details rather than from a DSN.
			var db = new Form1.odbcDB("PostgreSQL Unicode", "localhost", "shop", "shop", "shop");
			db.connection.Open();
			try
			{
				db.query = "select * from item";
				Assert.True(db.ReadSet());
				Assert.Equal("code,name,price,qty,added", db.GetQueryCSVheader());
			}
			finally
			{
				db.connection.Close();
			}
		}

		[Fact]
		public void EntryErrorsWriteNothing()
		{
			RemoveWritten();
			// Each missing entry gives exactly one box with this caption and text.
			Assert.Equal(new[] { new[] { "Entry Error", "No DSN Entered Yet!" } }, Create("", "item"));
			Assert.Equal(new[] { new[] { "Entry Error", "No Table Entered Yet!" } }, Create("SHOP", ""));
			Assert.Empty(Written());
		}

		[Fact]
		public void ConnectionErrorsWriteNothing()
		{
			RemoveWritten();
			// Only the caption is compared, since the box text is not fixed here.
			Assert.Equal("Database Error", Assert.Single(Create("NOSUCHDSN", "item"))[0]);
			Assert.Equal("Table Error", Assert.Single(Create("SHOP", "nosuchtable"))[0]);
			Assert.Empty(Written());
		}

		[Fact]
		public void TrialModeKeepsFirst25Columns()
		{
			RemoveWritten();
			try
			{
				// The wide table still produces a class, along with a single limit warning.
				Assert.Equal("Trial Mode Limit Exceeded", Assert.Single(Create("SHOP", "wide"))[0]);
				string cls = File.ReadAllText(Folder("SHOP", "WIDE") + "SHOP.WIDE.cs");
				// Captures the third constructor argument of each generated column, its ordinal.
				// Range(0, 25) requires ordinals 0 through 24 in order, with none beyond.
				var ordinals = Regex.Matches(cls, "public column _\\w+ = new column\\(\"\\w+\",\"\",(\\d+),")
					.Cast<Match>().Select(m => int.Parse(m.Groups[1].Value));
				Assert.Equal(Enumerable.Range(0, 25), ordinals);
			}
			finally
			{
				RemoveWritten();
			}
		}

		[Fact]
		public void GeneratedFormUpdatesByKey()
		{
			RemoveWritten();
			try
			{
				Create("SHOP", "item");
				string form = File.ReadAllText(Folder("SHOP", "ITEM") + "Form1.cs");
				int start = form.IndexOf("\"UPDATE ");
				// Cuts the UPDATE literal up to its closing `"";` and strips the `" + "` joins,
				// leaving one string to compare.
				string update = Regex.Replace(form.Substring(start, form.IndexOf("\"\";", start) + 2 - start), "\"\\s*\\+\\s*\"", "");
				// The key column code goes only in WHERE and the other four columns in SET, with
				// the double space exactly as generated.
				Assert.Equal("\"UPDATE item SET name = ?,price = ?,qty = ?,added = ? WHERE  (code = ?) \"", update);
				Assert.Contains("this.textBox1.Enabled = false;", form);
				// The key's box is the only one disabled, so the key cannot be edited.
				Assert.Single(Regex.Matches(form, "textBox\\d+\\.Enabled = false;"));
			}
			finally
			{
				RemoveWritten();
			}
		}

		[Fact]
		public void GeneratedFormBrowsesAndUpdates()
		{
			RemoveWritten();
			try
			{
				using (Form form = ShowGenerated(cls => cls))
				{
					// button5 executes the query, button3 moves to the next row and button1
					// updates the current row.
					Assert.Empty(Click(form, "button5"));
					Assert.Equal("Blue widget", Field(form, "textBox2").Text);
					Assert.Empty(Click(form, "button3"));
					Assert.Equal("Red gadget", Field(form, "textBox2").Text);
					Assert.Empty(Click(form, "button5"));

					Field(form, "textBox2").Text = "Green widget";
					Assert.Equal(new[] { new[] { "", "Update Complete!" } }, Click(form, "button1"));
					try
					{
						// The update closed the query's rows, so Next waits for Execute.
						Assert.False(Field(form, "button3").Enabled);
						Assert.Empty(Click(form, "button5"));
						Assert.Equal("Green widget", Field(form, "textBox2").Text);
					}
					finally
					{
						// Puts the original name back so other tests still find "Blue widget"
						// first.
						Field(form, "textBox2").Text = "Blue widget";
						Click(form, "button1");
					}
				}
			}
			finally
			{
				RemoveWritten();
			}
		}

		[Fact]
		public void GeneratedFormExecuteReportsUnreachableDatabase()
		{
			RemoveWritten();
			try
			{
				// Points the class's connection string at an absent DSN so that Execute fails. The
				// form must report the error and stay usable.
				using (Form form = ShowGenerated(cls => cls.Replace("DSN=SHOP", "DSN=NOSUCHDSN")))
				{
					Assert.Equal("Database Error", Assert.Single(Click(form, "button5"))[0]);
					Assert.True(form.Enabled);
				}
			}
			finally
			{
				RemoveWritten();
			}
		}
	}
}
