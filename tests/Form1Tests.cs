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
		const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

		// Fills the DSN and table boxes, presses Create C# Project and returns the message boxes
		// shown, each as caption and text; a timer closes each one.
		static List<string[]> Create(string dsn, string table)
		{
			var shown = new List<string[]>();
			using (var form = new Form1())
			using (var timer = new Timer { Interval = 50 })
			{
				form.Show();
				((TextBox)typeof(Form1).GetField("textBox1", Private).GetValue(form)).Text = dsn;
				((TextBox)typeof(Form1).GetField("textBox2", Private).GetValue(form)).Text = table;
				timer.Tick += (s, e) =>
				{
					foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
					{
						shown.Add(new[] { box.Text, (string)box.GetType().GetField("msgbox_text", Private).GetValue(box) });
						box.Close();
					}
				};
				timer.Start();
				try
				{
					((Button)typeof(Form1).GetField("button4", Private).GetValue(form)).PerformClick();
				}
				catch (Win32Exception)
				{
					// Mono cannot hand the .csproj or its folder to a Windows shell.
				}
			}
			return shown;
		}

		static string Folder(string dsn, string table)
		{
			return "c:\\odbc2app\\" + dsn + "\\" + table + "\\";
		}

		static string[] Written()
		{
			return Directory.GetFileSystemEntries(".", "c:*");
		}

		static void RemoveWritten()
		{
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
				Assert.Empty(Create("SHOP", "item"));
				string folder = Folder("SHOP", "ITEM");
				Assert.True(File.Exists(folder + "ITEM.csproj"));

				var options = new CompilerParameters(new[] { "System.dll", "System.Data.dll", "System.Drawing.dll", "System.Windows.Forms.dll" }) { GenerateInMemory = true };
				CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromFile(options, folder + "SHOP.ITEM.cs", folder + "Form1.cs");
				Assert.Empty(results.Errors.Cast<CompilerError>().Where(e => !e.IsWarning).Select(e => e.ToString()));

				dynamic item = Activator.CreateInstance(results.CompiledAssembly.GetType("SHOP.ITEM"));
				item.OpenDB();
				try
				{
					item.Query = "select * from item order by code";
					Assert.True(item.ReadSet());
					Assert.True(item.ReadNext());
					Assert.Equal(12.5, (double)item.price);
					Assert.Equal("2025-01-02", (string)item.added);
					Assert.Equal("Blue widget", (string)item.name);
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
			File.WriteAllText(ini, "[SHOP]\nDriver=PostgreSQL Unicode\n[SHOP]\nDriver=PostgreSQL Unicode\n");
			Environment.SetEnvironmentVariable("ODBCINI", ini);
			try
			{
				Assert.Equal("SHOP (PostgreSQL Unicode)", new DSN().DSNs["SHOP"]);
			}
			finally
			{
				Environment.SetEnvironmentVariable("ODBCINI", null);
				File.Delete(ini);
			}
		}

		[Fact]
		public void OdbcDbOpensByDriverAndReadsHeader()
		{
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
			Assert.Equal(new[] { new[] { "Entry Error", "No DSN Entered Yet!" } }, Create("", "item"));
			Assert.Equal(new[] { new[] { "Entry Error", "No Table Entered Yet!" } }, Create("SHOP", ""));
			Assert.Empty(Written());
		}

		[Fact]
		public void ConnectionErrorsWriteNothing()
		{
			RemoveWritten();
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
				Assert.Equal("Trial Mode Limit Exceeded", Assert.Single(Create("SHOP", "wide"))[0]);
				string cls = File.ReadAllText(Folder("SHOP", "WIDE") + "SHOP.WIDE.cs");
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
				string update = Regex.Replace(form.Substring(start, form.IndexOf("\"\";", start) + 2 - start), "\"\\s*\\+\\s*\"", "");
				Assert.Equal("\"UPDATE item SET name = ?,price = ?,qty = ?,added = ? WHERE  (code = ?) \"", update);
				Assert.Contains("this.textBox1.Enabled = false;", form);
				Assert.Single(Regex.Matches(form, "textBox\\d+\\.Enabled = false;"));
			}
			finally
			{
				RemoveWritten();
			}
		}
	}
}
