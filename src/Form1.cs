/*
 * Builds a small C# Windows Forms project for one ODBC table. The user enters a DSN and a table
 * name. The button handler opens the DSN through the nested odbcDB helper and reads the table's
 * schema with key information. From each column's schema row it builds the text of a data class,
 * keeps that text in several section strings, and writes the sections out in a fixed order. It
 * then writes a form file, with one label and text box per column and Execute, Next, Update and
 * Print handlers, plus a project file listing both sources, into a folder named from the DSN and
 * table.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.Odbc;

namespace odbc2app
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// When true, columns at or beyond MaxTrialColumns are skipped while generating and the
		/// window title shows trial mode. Nothing in this class assigns it after initialization.
		/// </summary>
		private bool TrialMode = true;
		/// <summary>
		/// How many columns trial mode processes: zero-based ColumnOrdinal 0 to MaxTrialColumns-1.
		/// </summary>
		private int MaxTrialColumns = 25;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on an explicit Dispose call, not on the finalizer path
			// where disposing is false; the base class always gets the call.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.button4 = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(8, 136);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(248, 32);
			this.button4.TabIndex = 7;
			this.button4.Text = "Create C# Project";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.textBox1);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(248, 56);
			this.groupBox1.TabIndex = 14;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Database (DSN)";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(16, 24);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(216, 20);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.textBox2);
			this.groupBox2.Location = new System.Drawing.Point(8, 72);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(248, 56);
			this.groupBox2.TabIndex = 15;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Table";
			this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(16, 24);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(216, 20);
			this.textBox2.TabIndex = 0;
			this.textBox2.Text = "";
			this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem2});
			this.menuItem1.Text = "Help";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 0;
			this.menuItem2.Text = "Online Support";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(264, 173);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.button4);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Text = "odbc2csharp";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop with a single Form1 until it closes; the STAThread attribute
			// gives Windows Forms the single-threaded apartment it requires.
			Application.Run(new Form1());
		}

		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void listBox2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Does all the generation in one pass: it validates both inputs, reads column metadata
		/// over ODBC, and writes three files. Every failure path shows a message box and returns
		/// before any file is written.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			// Both inputs are upper-cased before use, so 'sales' and 'orders' become namespace
			// SALES and class ORDERS in the generated code, and SALES.ORDERS.cs on disk.
			string dsn = textBox1.Text.ToUpper();
			// Only a zero-length entry is rejected here; text made only of spaces passes and
			// reaches the database call.
			if (dsn.Length==0)
			{
				System.Windows.Forms.MessageBox.Show("No DSN Entered Yet!","Entry Error");
				textBox1.Focus();
			}
			else
			{
				string tableName = textBox2.Text.ToUpper();
				if (tableName.Length==0)
				{
					System.Windows.Forms.MessageBox.Show("No Table Entered Yet!","Entry Error");
					textBox2.Focus();
				}
				else
				{
					// Each string holds one section of the generated data class. They are written
					// at the end in this order: header and helpers, column field initializers,
					// fields, constructor and query methods, LoadRecordColumns body and reader
					// helpers, properties, then closing braces.
					string cls_Name = "";
					string cls_Constructor_Decl = "";
					string cls_Fields = "";
					string cls_Methods = "";
					string cls_loadCols = "";
					string cls_properties = "";
					string cls_end ="";

					// Month/day/year with no zero padding, stamped into the headers of both
					// generated source files.
					string currentDate = System.DateTime.Today.Month+"/"+System.DateTime.Today.Day+"/"+System.DateTime.Today.Year;

					cls_Name+="//  --------------------------------------------------------------- \n";
					cls_Name+="// Generated By odbc2app \n";
					cls_Name+="//  \n";
					cls_Name+="//  Database : "+dsn+"\n";
					cls_Name+="//  Table    : "+tableName+"\n";
					cls_Name+="//  Date     : "+currentDate+"\n";
					cls_Name+="//  \n";
					cls_Name+="//  --------------------------------------------------------------- \n";
					cls_Name+="\n";
					cls_Name+="using System;\n";
					cls_Name+="using System.Data;\n";
					cls_Name+="using System.Data.Odbc;\n";
					cls_Name+="\n";
					// The namespace is the DSN and the class is the table name; the class brace
					// opened here is closed only by cls_end, so every section written in between
					// lands inside the class.
					cls_Name+="namespace "+dsn+"\n";
					cls_Name+="{\n";
					cls_Name+="\tpublic class "+tableName+"\n";
					cls_Name+="\t\n";
					cls_Name+="\t{\n";
					cls_Name+="\n";
					// Nested type with one instance per table column: the schema facts passed to
					// its constructor plus _Value, which holds the current row's value as text.
					cls_Name+="\t\t\tpublic class column\n";
					cls_Name+="\t\t\t{\n";
					cls_Name+="\t\t\t\tpublic string _Name;\n";
					cls_Name+="\t\t\t\tpublic string _Value;\n";
					cls_Name+="\t\t\t\tpublic int _Index;\n";
					cls_Name+="\t\t\t\tpublic string _Type;\n";
					cls_Name+="\t\t\t\tpublic int _Length;\n";
					cls_Name+="\t\t\t\tpublic int _NumericPrecision;\n";
					cls_Name+="\t\t\t\tpublic int _NumericScale;\n";
					cls_Name+="\t\t\t\tpublic string _Label;\n";
					cls_Name+="\t\t\t\tpublic string _Description;\n";
					cls_Name+="\t\t\t\tpublic int ColCount=0;\n";
					cls_Name+="\n";
					cls_Name+="\t\t\t\tpublic column(string Name,string Value,int Index,string Type,int Length,int NumericPrecision,int NumericScale,string Label,string Description)\n";
					cls_Name+="\t\t\t\t{\n";
					cls_Name+="\t\t\t\t\t_Name=Name;\n";
					cls_Name+="\t\t\t\t\t_Value=Value;\n";
					cls_Name+="\t\t\t\t\t_Index=Index;\n";
					cls_Name+="\t\t\t\t\t_Type=Type;\n";
					cls_Name+="\t\t\t\t\t_Length=Length;\n";
					cls_Name+="\t\t\t\t\t_NumericPrecision=NumericPrecision;\n";
					cls_Name+="\t\t\t\t\t_NumericScale=NumericScale;\n";
					cls_Name+="\t\t\t\t\t_Label=Label;\n";
					cls_Name+="\t\t\t\t\t_Description=Description;\n";
					cls_Name+="\t\t\t\t\tColCount++;\n";
					cls_Name+="\t\t\t\t}\n";
					cls_Name+="\n";
					cls_Name+="\t\t\t}\n";
					cls_Name+="\n";
					// Keeps at most leftdigits integer digits (the rightmost ones) and at most
					// rightdigits fraction digits, then parses the result. For example,
					// "12345.678" with 3 and 2 gives "345" and "67", which parse to 345.67.
					cls_Name+="\t\t\tpublic double DoubleFormat(string thisstring,int leftdigits,int rightdigits)\n";
					cls_Name+="\t\t\t{\n";
					cls_Name+="\t\t\t\tint start;\n";
					cls_Name+="\t\t\t\tint end;\n";
					cls_Name+="\t\t\t\tstring wrkstringLeft;\n";
					cls_Name+="\n";
					cls_Name+="\t\t\t\tif (thisstring.IndexOf(\".\")!=-1)\n";
					cls_Name+="\t\t\t\t{\n";
					cls_Name+="\t\t\t\t\twrkstringLeft = thisstring.Substring(0,thisstring.IndexOf(\".\"));\n";
					// start skips the excess leading digits, and end is used as a length, not an
					// end index. For "12345" and 3, start is 2 and the length is 3.
					cls_Name+="\t\t\t\t\tstart = (wrkstringLeft.Length>leftdigits) ? ((wrkstringLeft.Length-leftdigits)) : 0;\n";
					cls_Name+="\t\t\t\t\tend = (wrkstringLeft.Length-(start));\n";
					cls_Name+="\t\t\t\t}\n";
					cls_Name+="\t\t\t\telse\n";
					cls_Name+="\t\t\t\t{\n";
					cls_Name+="\t\t\t\t\twrkstringLeft =thisstring;\n";
					cls_Name+="\t\t\t\t\tstart = (wrkstringLeft.Length>leftdigits) ? ((wrkstringLeft.Length-leftdigits)) : 0;\n";
					cls_Name+="\t\t\t\t\tend = (wrkstringLeft.Length-(start));\n";
					cls_Name+="\t\t\t\t}\n";
					cls_Name+="\t\t\t\twrkstringLeft = wrkstringLeft.Substring(start,end);\n";
					cls_Name+="\n";
					cls_Name+="\t\t\t\tstring wrkstringRight;\n";
					cls_Name+="\t\t\t\tif (thisstring.IndexOf(\".\")!=-1)\n";
					cls_Name+="\t\t\t\t\twrkstringRight = thisstring.Substring(thisstring.IndexOf(\".\")+1,thisstring.Length-thisstring.IndexOf(\".\")-1);\n";
					cls_Name+="\t\t\t\telse\n";
					cls_Name+="\t\t\t\t\twrkstringRight = \"\";\n";
					// The fraction is cut to rightdigits characters. When there is no '.', it
					// stays empty and the parsed text becomes the integer part followed by a bare
					// '.'.
					cls_Name+="\t\t\t\twrkstringRight = wrkstringRight.Substring(0,(wrkstringRight.Length>=rightdigits) ? rightdigits : wrkstringRight.Length);\n";
					cls_Name+="\n";
					cls_Name+="\t\t\t\tdouble wrkdouble = Convert.ToDouble(wrkstringLeft+\".\"+wrkstringRight);\n";
					cls_Name+="\t\t\t\treturn wrkdouble;\n";
					cls_Name+="\t\t\t}\n";
					cls_Name+="\n";

					// _Connection and _odbcCommand are static, so all instances of the generated
					// class share one connection. OpenDB replaces it, and the generated form's
					// update command reaches it through the class name.
					cls_Fields +="\tpublic static OdbcConnection _Connection;\n";
					cls_Fields +="\tprivate string _Query;\n";
					cls_Fields +="\tprivate static OdbcCommand _odbcCommand;\n";
					cls_Fields +="\tpublic OdbcDataReader _odbcReader;\n";
					cls_Fields +="\tpublic string lasterror = \"\";\n";
					cls_Fields +="\t\n";

					// Opens the generated constructor. Its body fills the columns array and is
					// appended after the schema loop, once FieldCount is known.
					cls_Methods+="\tpublic "+tableName+"()\n";
					cls_Methods+="\t{\n";
					cls_Methods+="\t\n";

					// Uses the DSN-only constructor, so the connection string is just 'DSN='
					// followed by the upper-cased name. The connection is created closed and
					// opened just below.
					odbcDB Test = new odbcDB(dsn);
					try 
					{
						// Only OdbcException is caught. Any other exception type thrown by Open
						// leaves this handler uncaught.
						Test.connection.Open();
					}
					catch (OdbcException Ex)
					{
						System.Windows.Forms.MessageBox.Show("Failed To Connect to Database! \nError:"+Ex,"Database Error");
						textBox1.Focus();
						return;
					}
					// Covers an Open call that returned without throwing but did not leave the
					// connection open.
					if (Test.connection.State!=ConnectionState.Open)
					{
						System.Windows.Forms.MessageBox.Show("Failed To Open DSN!","Database Error");
						textBox1.Focus();
					}
					else
					{
						// The query is run only for its column metadata. Rows are never read from
						// this reader.
						Test.query="select * from "+tableName+"";
						try 
						{
							// KeyInfo makes the schema table report IsKey for key columns. That
							// flag decides which generated text boxes are disabled and which
							// columns go into the generated UPDATE's WHERE clause.
							Test.ReadSetKey();
						}
						catch (OdbcException Ex)
						{
							System.Windows.Forms.MessageBox.Show("Failed To Connect to Table! \nError:"+Ex,"Table Error");
							Test.connection.Close();
							textBox2.Focus();
							return;
						}
						// Each row describes one result column; ColumnOrdinal, ColumnName,
						// DataType, IsKey, ColumnSize, NumericPrecision and NumericScale are read
						// from it below.
						DataTable th_schemaTable  = Test.reader.GetSchemaTable();
						// Captured while the reader is still open. It drives every per-column loop
						// in the generated form and the size of the generated columns array.
						int FieldCount=Test.reader.FieldCount;
						// These arrays are indexed by ColumnOrdinal plus one, so slot 0 is never
						// written and column numbers match the 1-based label and textBox controls
						// in the generated form.
						string[] th_fields=new string[1024];//DataRow Label
						string[] th_fields_noblanks=new string[1024];//col name
						bool[] th_fields_key=new bool[1024];// is key
						string[] th_fields_type=new string[1024];
						// Keeps the trial-limit message to one showing per click, however many
						// columns are skipped.
						bool trial_mode_max_column_popup = false;
						foreach (DataRow th_row in th_schemaTable.Rows)
						{
							// ColumnOrdinal counts from zero. With the limit at 25, ordinals 0
							// through 24 are processed and higher ones are skipped.
							if (TrialMode && Convert.ToInt16(th_row["ColumnOrdinal"])>=MaxTrialColumns)
							{
								if (trial_mode_max_column_popup==false)
								{
									System.Windows.Forms.MessageBox.Show("The Table you have selected has more than the "+Convert.ToString(MaxTrialColumns)+" Columns Allowed in Trial Mode\n\nThe generated class and project will not be complete\n\nPlease Purchase the Registered Version to Process this Table","Trial Mode Limit Exceeded");
									trial_mode_max_column_popup = true;
								}
							}
							else
							{
								string wrkdatatype;
								// DataType holds a Type whose ToString is its full name, such as
								// System.Decimal. If reading it throws, the column is treated as
								// System.String from here on.
								try {wrkdatatype=th_row["DataType"].ToString();}
								catch {wrkdatatype="System.String";}

								// Both arrays take the raw column name. The generated code
								// prefixes it with an underscore to form the column field name and
								// uses it bare as the property name, so the name must be a valid
								// C# identifier.
								th_fields[Convert.ToInt16(th_row["ColumnOrdinal"])+1]=th_row["ColumnName"].ToString();
								th_fields_noblanks[Convert.ToInt16(th_row["ColumnOrdinal"])+1]=th_row["ColumnName"].ToString();
								// IsKey is compared as text; a DBNull value gives an empty string
								// and the column counts as not a key.
								if (th_row["IsKey"].ToString()=="True")
									th_fields_key[Convert.ToInt16(th_row["ColumnOrdinal"])+1]=true;
								else
									th_fields_key[Convert.ToInt16(th_row["ColumnOrdinal"])+1]=false;

								// Adds one line to the body of the generated LoadRecordColumns,
								// which copies the current reader value as text. A column NAME
								// yields _NAME._Value=_odbcReader["NAME"].ToString();.
								cls_loadCols+="\t\t_"+th_row["ColumnName"].ToString()+"._Value=_odbcReader[\""+th_row["ColumnName"].ToString()+"\"].ToString();\n";
					
								// For date columns the loaded text is rewritten as year, two-digit
								// month and two-digit day joined by dashes, so month 3 day 5 ends
								// in "-03-05". If parsing fails, it becomes an empty string. This
								// test reads DataType directly rather than the fallback in
								// wrkdatatype.
								if (th_row["DataType"].ToString()=="System.DateTime")
								{
									cls_loadCols+="\t\ttry\n";
									cls_loadCols+="\t\t{\n";
									cls_loadCols+="\t\t\t_"+th_row["ColumnName"].ToString()+"._Value=DateTime.Parse(_"+th_row["ColumnName"].ToString()+"._Value).Year+\"-\"+DateTime.Parse(_"+th_row["ColumnName"].ToString()+"._Value).Month.ToString(\"00\")+\"-\"+DateTime.Parse(_"+th_row["ColumnName"].ToString()+"._Value).Day.ToString(\"00\");\n";
									cls_loadCols+="\t\t}\n";
									cls_loadCols+="\t\tcatch\n";
									cls_loadCols+="\t\t{\n";
									cls_loadCols+="\t\t\t_"+th_row["ColumnName"].ToString()+"._Value=\"\";\n";
									cls_loadCols+="\t\t}\n";
								}

								if (wrkdatatype=="System.String") th_fields_type[Convert.ToInt16(th_row["ColumnOrdinal"])+1]="char";
								else if (wrkdatatype=="System.Decimal") 
									if (th_row["NumericScale"].ToString()=="0")
										th_fields_type[Convert.ToInt16(th_row["ColumnOrdinal"])+1]="numeric";
									else
										th_fields_type[Convert.ToInt16(th_row["ColumnOrdinal"])+1]="numeric";
								else if (wrkdatatype=="System.DateTime") th_fields_type[Convert.ToInt16(th_row["ColumnOrdinal"])+1]="datetime";
								else th_fields_type[Convert.ToInt16(th_row["ColumnOrdinal"])+1]="unknown";

								// Emits a field initializer such as public column _NAME = new
								// column("NAME","",0,... in which the zero-based ordinal becomes
								// _Index and the value starts empty.
								cls_Constructor_Decl+="\t\tpublic column _"+th_row["ColumnName"]+" = new column(\""+th_row["ColumnName"]+"\",\"\","+th_row["ColumnOrdinal"]+",";

								// Only String, Decimal and DateTime get their own type text; every
								// other type is recorded as "char".
								if (wrkdatatype=="System.String") cls_Constructor_Decl+="\"char\",";
								else if (wrkdatatype=="System.Decimal") cls_Constructor_Decl+="\"numeric\",";
								else if (wrkdatatype=="System.DateTime") cls_Constructor_Decl+="\"DateTime\",";
								else cls_Constructor_Decl+="\"char\",";

								// Appends ColumnSize, NumericPrecision and NumericScale as literal
								// constructor arguments, then the column name twice, once as the
								// label and once as the description.
								cls_Constructor_Decl+=""+th_row["ColumnSize"]+","+th_row["NumericPrecision"]+","+th_row["NumericScale"]+",\""+th_row["ColumnName"]+"\",\""+th_row["ColumnName"]+"\");\n";

								// Decimal columns get a double property. The getter runs _Value
								// through DoubleFormat with the precision as the integer-digit
								// limit and the scale as the fraction-digit limit. The setter
								// formats the incoming number the same way and stores it back as
								// text.
								if (wrkdatatype=="System.Decimal")
								{
									cls_properties+="\t\tpublic double "+th_row["ColumnName"]+"\n";
									cls_properties+="\t\t{\n";
									cls_properties+="\t\t\tget \n";
									cls_properties+="\t\t\t{\n";
									cls_properties+="\t\t\treturn DoubleFormat(_"+th_row["ColumnName"]+"._Value,"+th_row["NumericPrecision"]+","+th_row["NumericScale"]+");\n";
									cls_properties+="\t\t\t}\n";

									cls_properties+="\t\t\tset \n";
									cls_properties+="\t\t\t{ \n";
									cls_properties+="\t\t\t_"+th_row["ColumnName"]+"._Value=Convert.ToString(DoubleFormat(Convert.ToString(value),"+th_row["NumericPrecision"]+","+th_row["NumericScale"]+"));\n";
									cls_properties+="\t\t\t}\n";
								}
								else if (wrkdatatype=="System.DateTime")
								{
									// Date columns get a string property that reparses the stored
									// text on each get and set and returns or stores it as
									// year-MM-dd. Text that does not parse throws from the
									// property.
									cls_properties+="\t\tpublic String "+th_row["ColumnName"]+"\n";
									cls_properties+="\t\t{\n";
									cls_properties+="\t\t\tget\n";
									cls_properties+="\t\t\t{\n";
									cls_properties+="\t\t\t\treturn DateTime.Parse(_"+th_row["ColumnName"]+"._Value).Year+\"-\"+DateTime.Parse(_"+th_row["ColumnName"]+"._Value).Month.ToString(\"00\")+\"-\"+DateTime.Parse(_"+th_row["ColumnName"]+"._Value).Day.ToString(\"00\");\n";
									cls_properties+="\t\t\t}\n";
									cls_properties+="\t\t\tset\n";
									cls_properties+="\t\t\t{\n";
									cls_properties+="\t\t\t      _"+th_row["ColumnName"]+"._Value=DateTime.Parse(value).Year+\"-\"+DateTime.Parse(value).Month.ToString(\"00\")+\"-\"+DateTime.Parse(value).Day.ToString(\"00\");\n";
									cls_properties+="\t\t\t}\n";
								}
								else
								{
									// Every other type gets a string property clipped to
									// _NumericPrecision characters on both get and set. With a
									// precision of 10, a 14-character value comes back as its
									// first 10 characters.
									cls_properties+="\t\tpublic String "+th_row["ColumnName"]+"\n";
									cls_properties+="\t\t{\n";
									cls_properties+="\t\t\tget {return _"+th_row["ColumnName"]+"._Value.Substring(0,(_"+th_row["ColumnName"]+"._Value.Length>_"+th_row["ColumnName"]+"._NumericPrecision) ? _"+th_row["ColumnName"]+"._NumericPrecision : _"+th_row["ColumnName"]+"._Value.Length);}\n";
									cls_properties+="\t\t\tset { _"+th_row["ColumnName"]+"._Value=value.Substring(0,(value.Length>_"+th_row["ColumnName"]+"._NumericPrecision) ? _"+th_row["ColumnName"]+"._NumericPrecision : value.Length);}\n";
								}
								cls_properties+="\t\t}\n";
							}
						}

						// The schema has already been copied into the strings and arrays, so the
						// reader and connection are closed before any file is written.
						Test.reader.Close();
						Test.connection.Close();

						// The output goes to a fixed root with one subfolder per DSN and one per
						// table, such as c:\odbc2app\SALES\ORDERS\. CreateDirectory also makes any
						// missing parent folders.
						string folder = "c:\\odbc2app\\"+dsn+"\\"+tableName+"\\";

						if(!Directory.Exists(folder))
							Directory.CreateDirectory(folder);
					
						// The generated columns array gets one slot per reader field. The
						// constructor loop below puts the column with ordinal i into slot i,
						// taking its name from array slot i+1.
						cls_Fields+="public column[] columns = new column["+Convert.ToString(FieldCount)+"];\n";
						for (int i=0;i<FieldCount;i++) 
						{
							cls_Methods+="\t\tcolumns["+Convert.ToString(i)+"]=_"+th_fields_noblanks[i+1]+";\n";
						}
						// Closes the generated constructor opened before the schema loop.
						cls_Methods+="\t}\n";
						cls_Methods+="\t\n";

						cls_Methods+="\tpublic String Query\n";
						cls_Methods+="\t{\n";
						cls_Methods+="\t\tget { return _Query; }\n";
						cls_Methods+="\t\tset { _Query = value; }\n";
						cls_Methods+="\t}\n";
						// The generated ReadSet runs _Query on the shared static connection, so
						// OpenDB must run first. It returns false with the exception text in
						// lasterror instead of throwing.
						cls_Methods+="\tpublic bool ReadSet()\n";
						cls_Methods+="\t{\n";
						cls_Methods+="\t\t_odbcCommand = null;\n";
						cls_Methods+="\t\t_odbcCommand = new OdbcCommand(_Query,_Connection);\n";
						cls_Methods+="\t\t_odbcReader = null;\n";
						cls_Methods+="\t\ttry\n";
						cls_Methods+="\t\t{\n";
						cls_Methods+="\t\t\t_odbcReader = _odbcCommand.ExecuteReader();\n";
						cls_Methods+="\t\t}\n";
						cls_Methods+="\t\tcatch (Exception Ex)\n";
						cls_Methods+="\t\t{\n";
						cls_Methods+="\t\t\tlasterror=Ex.ToString();\n";
						cls_Methods+="\t\t\treturn false;\n";
						cls_Methods+="\t\t}\n";
						cls_Methods+="\t\n";
						cls_Methods+="\t\treturn true;\n";
						cls_Methods+="\t}\n";
						// Only the header of LoadRecordColumns is emitted here. Its body is the
						// per-column lines already in cls_loadCols, so cls_Methods must be written
						// immediately before cls_loadCols.
						cls_Methods+="\tpublic bool LoadRecordColumns()\n";
						cls_Methods+="\t{\n";

						// Closes LoadRecordColumns after the per-column copy lines appended in the
						// schema loop.
						cls_loadCols+="\t\treturn true;\n";
						cls_loadCols+="\t}\n";
						// The generated ReadNext advances the reader and reloads every column
						// object. At the end of the data it returns false and leaves the values
						// from the last row in place.
						cls_loadCols+="\tpublic bool ReadNext()\n";
						cls_loadCols+="\t{\n";
						cls_loadCols+="\t\t// next record\n";
						cls_loadCols+="\t\tif (_odbcReader.Read())\n";
						cls_loadCols+="\t\t{\n";
						cls_loadCols+="\t\t\tLoadRecordColumns();\n";
						cls_loadCols+="\t\t\treturn true;\n";
						cls_loadCols+="\t\t}\n";
						cls_loadCols+="\t\telse\n";
						cls_loadCols+="\t\t{\n";
						cls_loadCols+="\t\t\treturn false;\n";
						cls_loadCols+="\t\t}\n";
						cls_loadCols+="\t}\n";
						// The generated header helper joins the field names with commas, giving
						// "A,B,C" for three fields. lasterror is preset to a message and cleared
						// inside the loop, so it stays set only when the reader has no fields.
						cls_loadCols+="\tpublic string GetQueryCSVheader()\n";
						cls_loadCols+="\t{\n";
						cls_loadCols+="\t\tstring aworkstr = \"\";\n";
						cls_loadCols+="\t\tlasterror=\"no columns found\";\n";
						cls_loadCols+="\t\tfor (int i=0;i<_odbcReader.FieldCount;i++)\n";
						cls_loadCols+="\t\t{\n";
						cls_loadCols+="\t\t\taworkstr+=_odbcReader.GetName(i);\n";
						cls_loadCols+="\t\t\tif ((i+1)<_odbcReader.FieldCount)\n";
						cls_loadCols+="\t\t\taworkstr+=\",\";\n";
						cls_loadCols+="\t\t\tlasterror=\"\";\n";
						cls_loadCols+="\t\t}\n";
						cls_loadCols+="\t\treturn aworkstr;\n";
						cls_loadCols+="\t}\n";
						// As in the header, values are separated by commas with none after the
						// last one. Values are not quoted. Each call consumes one row from the
						// reader.
						cls_loadCols+="\tpublic string GetQueryCSVrow()\n";
						cls_loadCols+="\t{\n";
						cls_loadCols+="\t\tstring aworkstr = \"\";\n";
						// lasterror stays at the end-of-data message unless Read succeeds, so an
						// empty return paired with that message means no row was left.
						cls_loadCols+="\t\tlasterror=\"no more rows\";\n";
						cls_loadCols+="\t\tif (_odbcReader.Read()) \n";
						cls_loadCols+="\t\t{\n";
						cls_loadCols+="\t\t\tfor (int i=0;i<_odbcReader.FieldCount;i++)\n";
						cls_loadCols+="\t\t\t{\n";
						cls_loadCols+="\t\t\t\taworkstr += _odbcReader.GetValue(i).ToString() + (((i+1)<_odbcReader.FieldCount) ? \",\" : \"\");\n";
						cls_loadCols+="\t\t\t}\n";
						cls_loadCols+="\t\t\tlasterror=\"\";\n";
						cls_loadCols+="\t\t}\n";
						cls_loadCols+="\t\treturn aworkstr;\n";
						cls_loadCols+="\t}\n";
						cls_loadCols+="\t\n";

						// The generated OpenDB has the DSN written into it as a literal, which
						// ties the generated class to the DSN chosen at generation time.
						cls_loadCols+="\tpublic void OpenDB()\n";
						cls_loadCols+="\t{\n";
						// The connection opened before is closed, and with it its open reader.
						cls_loadCols+="\t\tif (_Connection!=null) _Connection.Close();\n";
						// For a DSN entered as sales this emits new OdbcConnection("DSN=SALES").
						cls_loadCols+="\t\t_Connection = new OdbcConnection(\"DSN="+dsn+"\");\n";
						cls_loadCols+="\t\t_Connection.Open();\n";
						cls_loadCols+="\t}\n";
						cls_loadCols+="\t\n";

						// The generated CloseDB closes the shared static connection, so it also
						// affects any other instance using it.
						cls_loadCols+="\tpublic void CloseDB()\n";
						cls_loadCols+="\t{\n";
						cls_loadCols+="\t\t_Connection.Close();\n";
						cls_loadCols+="\t}\n";

						cls_end+="\t}\n";
						cls_end+="}\n";

						// The data class file is named DSN.TABLE.cs. Each section is written with
						// WriteLine, which adds one extra newline after each one.
						StreamWriter file = new StreamWriter(folder+dsn+"."+tableName+".cs");
						file.WriteLine(cls_Name);
						file.WriteLine(cls_Constructor_Decl);
						file.WriteLine(cls_Fields);
						file.WriteLine(cls_Methods);
						file.WriteLine(cls_loadCols);
						file.WriteLine(cls_properties);
						file.WriteLine(cls_end);
						file.Flush();
						file.Close();

						// The second file is the generated form, built line by line. Its
						// per-column parts loop over 1 to FieldCount and read names from the
						// 1-based arrays.
						StreamWriter file2 = new StreamWriter(folder+"Form1.cs");
			
						file2.WriteLine("//  --------------------------------------------------------------- ");
						file2.WriteLine("// Generated By odbc2app ");
						file2.WriteLine("//  ");
						file2.WriteLine("//  C# Application to use : ");
						file2.WriteLine("//  Database : "+dsn);
						file2.WriteLine("//  Table    : "+tableName);
						file2.WriteLine("//  ");
						file2.WriteLine("//  Date     : "+currentDate);
						file2.WriteLine("//  ");
						file2.WriteLine("//  --------------------------------------------------------------- ");
						file2.WriteLine("");
						file2.WriteLine("using System;");
						file2.WriteLine("using System.Drawing;");
						file2.WriteLine("using System.Collections;");
						file2.WriteLine("using System.ComponentModel;");
						file2.WriteLine("using System.Windows.Forms;");
						file2.WriteLine("using System.IO;");
						file2.WriteLine("using System.Data;");
						file2.WriteLine("using System.Data.OleDb;");
						file2.WriteLine("using System.Data.SqlClient;");
						file2.WriteLine("using Microsoft.Win32;");
						file2.WriteLine("using System.Runtime.InteropServices;");
						file2.WriteLine("using System.Text;");
						file2.WriteLine("using System.Drawing.Printing; ");
						file2.WriteLine("");
						// The form lives in a namespace named after the table and refers to the
						// data class by its full DSN.TABLE name.
						file2.WriteLine("namespace "+tableName);
						file2.WriteLine("");
						file2.WriteLine("{");
						file2.WriteLine("	/// <summary>");
						file2.WriteLine("	/// Summary description for Form1.");
						file2.WriteLine("	/// </summary>");
						file2.WriteLine("");
						file2.WriteLine("	public class Form1 : System.Windows.Forms.Form");
						file2.WriteLine("	{");
						// Declares label1 through labelN and then textBox1 through textBoxN, where
						// N is FieldCount, numbered like the 1-based arrays.
						for (int i=1;i<=FieldCount;i++)
							file2.WriteLine("		private System.Windows.Forms.Label label"+Convert.ToString(i)+";");
						for (int i=1;i<=FieldCount;i++)
							file2.WriteLine("		private System.Windows.Forms.TextBox textBox"+Convert.ToString(i)+";");
						file2.WriteLine("		private System.Windows.Forms.TabControl tabControl1;");
						// Declares FieldCount/20 + 1 tab pages: 25 fields give 2 pages, 19 give 1,
						// and exactly 20 also give 2, with the second page holding no controls.
						for (int i=0;i<=FieldCount/20;i++)
							file2.WriteLine("		private System.Windows.Forms.TabPage tabPage"+Convert.ToString(i+1)+";");
						file2.WriteLine("		private System.Windows.Forms.Button button3;");
						file2.WriteLine("		private System.Windows.Forms.Button button5;");
						file2.WriteLine("		private System.Windows.Forms.TextBox textBoxSQL;");
						file2.WriteLine("		private System.Windows.Forms.Label labelSQL;");
						file2.WriteLine("		private System.Windows.Forms.Button button1;");
						file2.WriteLine("		private System.Windows.Forms.Button button2;");
						file2.WriteLine("		/// <summary>");
						file2.WriteLine("		/// Required designer variable.");
						file2.WriteLine("		/// </summary>");
						file2.WriteLine("		private System.ComponentModel.Container components = null;");
						file2.WriteLine("");
						file2.WriteLine("		public Form1()");
						file2.WriteLine("		{");
						file2.WriteLine("			//");
						file2.WriteLine("         // Required for Windows Form Designer support");
						file2.WriteLine("			//");
						file2.WriteLine("			InitializeComponent();");
						file2.WriteLine("");
						file2.WriteLine("			//");
						file2.WriteLine("			// TODO: Add any constructor code after InitializeComponent call");
						file2.WriteLine("			//");
						file2.WriteLine("		}");
						file2.WriteLine("");
						file2.WriteLine("		/// <summary>");
						file2.WriteLine("		/// Clean up any resources being used.");
						file2.WriteLine("		/// </summary>");
						file2.WriteLine("");
						file2.WriteLine("		protected override void Dispose( bool disposing )");
						file2.WriteLine("		{");
						file2.WriteLine("			if( disposing )");
						file2.WriteLine("			{");
						file2.WriteLine("				if (components != null) ");
						file2.WriteLine("				{");
						file2.WriteLine("					components.Dispose();");
						file2.WriteLine("				}");
						file2.WriteLine("			}");
						file2.WriteLine("			base.Dispose( disposing );");
						file2.WriteLine("		}");
						file2.WriteLine("");
						file2.WriteLine("			#region Windows Form Designer generated code");
						file2.WriteLine("		/// <summary>");
						file2.WriteLine("		/// Required method for Designer support - do not modify");
						file2.WriteLine("		/// the contents of this method with the code editor.");
						file2.WriteLine("		/// </summary>");
						file2.WriteLine("");
						file2.WriteLine("		private void InitializeComponent()");
						file2.WriteLine("		{");
						file2.WriteLine("			this.components = new System.ComponentModel.Container();");
						file2.WriteLine("			this.Size = new System.Drawing.Size(600,400);");
						for (int i=1;i<=FieldCount;i++)
							file2.WriteLine("			this.label"+Convert.ToString(i)+" = new System.Windows.Forms.Label();");
						for (int i=1;i<=FieldCount;i++)
							file2.WriteLine("			this.textBox"+Convert.ToString(i)+" = new System.Windows.Forms.TextBox();");
						file2.WriteLine("			this.tabControl1 = new System.Windows.Forms.TabControl();");
						for (int i=0;i<=FieldCount/20;i++)
							file2.WriteLine("			this.tabPage"+Convert.ToString(i+1)+" = new System.Windows.Forms.TabPage();");
						file2.WriteLine("			this.button1 = new System.Windows.Forms.Button();");
						file2.WriteLine("			this.button2 = new System.Windows.Forms.Button();");
						file2.WriteLine("			this.button3 = new System.Windows.Forms.Button();");
						file2.WriteLine("			this.button5 = new System.Windows.Forms.Button();");
						file2.WriteLine("			this.textBoxSQL = new System.Windows.Forms.TextBox();");
						file2.WriteLine("			this.labelSQL = new System.Windows.Forms.Label();");
						file2.WriteLine("			this.tabControl1.SuspendLayout();");
						// tabPage1 always exists because the page loops run at least once (for i =
						// 0), so this call and its matching ResumeLayout always compile.
						file2.WriteLine("			this.tabPage1.SuspendLayout();");
						file2.WriteLine("			this.SuspendLayout();");

						// Labels are placed on a grid of ten rows 32 pixels apart and two columns
						// per page. label1 sits at (10,16) and label10 at (10,304). label11 moves
						// to (310,16), and label21 starts again at (10,16) on the next page.
						int ctLablesX=10;
						int ctLablesY=16;
						for (int i=1;i<=FieldCount;i++)
						{
							file2.WriteLine("			// ");
							file2.WriteLine("			// label"+Convert.ToString(i));
							file2.WriteLine("			// ");

							file2.WriteLine("			this.label"+Convert.ToString(i)+".Location = new System.Drawing.Point("+Convert.ToString(ctLablesX)+", "+Convert.ToString(ctLablesY)+");");
							file2.WriteLine("			this.label"+Convert.ToString(i)+".Name = \"label"+Convert.ToString(i)+"\";");
							file2.WriteLine("			this.label"+Convert.ToString(i)+".Size = new System.Drawing.Size(128, 24);");
							file2.WriteLine("			this.label"+Convert.ToString(i)+".TabIndex = 0;");
							file2.WriteLine("			this.label"+Convert.ToString(i)+".Text = \""+th_fields[i]+"\";");
							file2.WriteLine("			this.label"+Convert.ToString(i)+".TextAlign = System.Drawing.ContentAlignment.TopRight;");

							int wrkpage = i/20;
		

							// After a multiple of 20 the position resets, because the next control
							// goes on a new tab page; after the tenth on a page it moves 300
							// pixels right to the second column.
							if (i==wrkpage*20)
							{
								ctLablesX=10;
								ctLablesY=16;
							}
							else if (i==(wrkpage*20)+10)
							{
								ctLablesY=16;
								ctLablesX+=300;
							}
							else
							{
								ctLablesY+=32;
							}

						}
			
						// Text boxes follow the same grid as the labels, shifted right to X 144 or
						// 444, just past the 128-pixel-wide labels.
						int ctTextBoxesX=(144);
						int ctTextBoxesY=16;
						for (int i=1;i<=FieldCount;i++)
						{
							file2.WriteLine("			// ");
							file2.WriteLine("			// textBox"+Convert.ToString(i));
							file2.WriteLine("			// ");
							// Key columns get disabled text boxes, so they cannot be edited and
							// stay fit to identify the row in the generated UPDATE.
							if (th_fields_key[i])
								file2.WriteLine("			this.textBox"+Convert.ToString(i)+".Enabled = false;");
							file2.WriteLine("			this.textBox"+Convert.ToString(i)+".Location = new System.Drawing.Point("+Convert.ToString(ctTextBoxesX)+", "+Convert.ToString(ctTextBoxesY)+");");
							file2.WriteLine("			this.textBox"+Convert.ToString(i)+".Name = \"textBox"+Convert.ToString(i)+"\";");
							file2.WriteLine("			this.textBox"+Convert.ToString(i)+".Size = new System.Drawing.Size(120, 20);");
							file2.WriteLine("			this.textBox"+Convert.ToString(i)+".TabIndex = 1;");
							file2.WriteLine("			this.textBox"+Convert.ToString(i)+".Text = \"\";");
							// Each box is wired to its own numbered handler, which is generated
							// further down.
							file2.WriteLine("			this.textBox"+Convert.ToString(i)+".TextChanged += new System.EventHandler(this.textBox"+Convert.ToString(i)+"_TextChanged);");
		
							int wrkpage = i/20;

							if (i==wrkpage*20)
							{
								ctTextBoxesX=144;
								ctTextBoxesY=16;
							}
							else if (i==(wrkpage*20)+10)
							{
								ctTextBoxesY=16;
								ctTextBoxesX+=300;
							}
							else
							{
								ctTextBoxesY+=32;
							}
						}
						file2.WriteLine("			// ");
						file2.WriteLine("			// tabControl1");
						file2.WriteLine("			// ");
						// Adds the same count of pages that was declared, each one under
						// tabControl1.
						for (int i=0;i<=FieldCount/20;i++)
							file2.WriteLine("			this.tabControl1.Controls.Add(this.tabPage"+Convert.ToString(i+1)+");");
						file2.WriteLine("			this.tabControl1.Location = new System.Drawing.Point(8, 40);");
						file2.WriteLine("			this.tabControl1.Name = \"tabControl1\";");
						file2.WriteLine("			this.tabControl1.SelectedIndex = 0;");
						file2.WriteLine("			this.tabControl1.Size = new System.Drawing.Size(572, 360);");
						file2.WriteLine("			this.tabControl1.TabIndex = 2;");

						for (int i=0;i<=FieldCount/20;i++)
						{
							file2.WriteLine("			// ");
							file2.WriteLine("			// tabPage"+Convert.ToString(i+1));
							file2.WriteLine("			// ");
							// Page i+1 gets controls i*20+1 through (i+1)*20, stopping at
							// FieldCount: page 1 holds 1 to 20 and page 2 holds 21 to 40. The
							// conditional yields 1 for the first page, which equals i*20+1 there.
							for (int j= (i*20)>0 ? ((i*20)+1):1 ;((j<=FieldCount) && (j<=((i+1)*20)));j++)
							{
								file2.WriteLine("			this.tabPage"+Convert.ToString(i+1)+".Controls.Add(this.label"+Convert.ToString(j)+");");
								file2.WriteLine("			this.tabPage"+Convert.ToString(i+1)+".Controls.Add(this.textBox"+Convert.ToString(j)+");");
						
							}
							file2.WriteLine("			this.tabPage"+Convert.ToString(i+1)+".Location = new System.Drawing.Point(4, 22);");
							file2.WriteLine("			this.tabPage"+Convert.ToString(i+1)+".Name = \"tabPage"+Convert.ToString(i+1)+"\";");
							file2.WriteLine("			this.tabPage"+Convert.ToString(i+1)+".Size = new System.Drawing.Size(564, 334);");
							file2.WriteLine("			this.tabPage"+Convert.ToString(i+1)+".TabIndex = "+Convert.ToString(i)+";");
							file2.WriteLine("			this.tabPage"+Convert.ToString(i+1)+".Text = \"Page "+Convert.ToString(i+1)+"\";");
						}

						file2.WriteLine("			// ");
						file2.WriteLine("			// button1");
						file2.WriteLine("			// ");
						// Update and Next start disabled; the generated Execute handler enables
						// them once a query returns rows.
						file2.WriteLine("			this.button1.Enabled = false;");
						file2.WriteLine("			this.button1.Location = new System.Drawing.Point(262, 408);");
						file2.WriteLine("			this.button1.Name = \"button1\";");
						file2.WriteLine("			this.button1.Size = new System.Drawing.Size(56, 24);");
						file2.WriteLine("			this.button1.TabIndex = 9;");
						file2.WriteLine("			this.button1.Text = \"Update\";");
						file2.WriteLine("			this.button1.Click += new System.EventHandler(this.button1_Click);");
						file2.WriteLine("			// ");
						file2.WriteLine("			// button2");
						file2.WriteLine("			// ");
						file2.WriteLine("			this.button2.Location = new System.Drawing.Point(528, 408);");
						file2.WriteLine("			this.button2.Name = \"button2\";");
						file2.WriteLine("			this.button2.Size = new System.Drawing.Size(48, 24);");
						file2.WriteLine("			this.button2.TabIndex = 10;");
						file2.WriteLine("			this.button2.Text = \"Print\";");
						file2.WriteLine("			this.button2.Click += new System.EventHandler(this.button2_Click);");
						file2.WriteLine("			// ");
						file2.WriteLine("			// button3");
						file2.WriteLine("			// ");
						file2.WriteLine("			this.button3.Enabled = false;");
						file2.WriteLine("			this.button3.Location = new System.Drawing.Point(504, 8);");
						file2.WriteLine("			this.button3.Name = \"button3\";");
						file2.WriteLine("			this.button3.Size = new System.Drawing.Size(72, 24);");
						file2.WriteLine("			this.button3.TabIndex = 4;");
						file2.WriteLine("			this.button3.Text = \"Next >>>\";");
						file2.WriteLine("			this.button3.Click += new System.EventHandler(this.button3_Click);");
						file2.WriteLine("			// ");
						file2.WriteLine("			// button5");
						file2.WriteLine("			// ");
						file2.WriteLine("			this.button5.Location = new System.Drawing.Point(392, 8);");
						file2.WriteLine("			this.button5.Name = \"button5\";");
						file2.WriteLine("			this.button5.Size = new System.Drawing.Size(104, 24);");
						file2.WriteLine("			this.button5.TabIndex = 6;");
						file2.WriteLine("			this.button5.Text = \">>> Execute >>>\";");
						file2.WriteLine("			this.button5.Click += new System.EventHandler(this.button5_Click);");
						file2.WriteLine("			// ");
						file2.WriteLine("			// textBoxSQL");
						file2.WriteLine("			// ");
						file2.WriteLine("			this.textBoxSQL.Location = new System.Drawing.Point(48, 8);");
						file2.WriteLine("			this.textBoxSQL.Name = \"textBoxSQL\";");
						file2.WriteLine("			this.textBoxSQL.Size = new System.Drawing.Size(336, 20);");
						file2.WriteLine("			this.textBoxSQL.TabIndex = 7;");
						// The SQL box starts with a query for the whole table, and its text is
						// what Execute runs.
						file2.WriteLine("			this.textBoxSQL.Text = \"select * from "+tableName+"\";");
						file2.WriteLine("			this.textBoxSQL.TextChanged += new System.EventHandler(this.textBoxSQL_TextChanged);");
						file2.WriteLine("			// ");
						file2.WriteLine("			// labelSQL");
						file2.WriteLine("			// ");
						file2.WriteLine("			this.labelSQL.Location = new System.Drawing.Point(8, 8);");
						file2.WriteLine("			this.labelSQL.Name = \"labelSQL\";");
						file2.WriteLine("			this.labelSQL.Size = new System.Drawing.Size(32, 23);");
						file2.WriteLine("			this.labelSQL.TabIndex = 8;");
						file2.WriteLine("			this.labelSQL.Text = \"SQL:\";");
						file2.WriteLine("			this.labelSQL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;");
						file2.WriteLine("			// ");
						file2.WriteLine("			// Form1");
						file2.WriteLine("			// ");
						file2.WriteLine("			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);");
						file2.WriteLine("			this.ClientSize = new System.Drawing.Size(580, 437);");
						file2.WriteLine("			this.Name = \"Form1\";");
						file2.WriteLine("			this.Text = \""+tableName+"\";");
						file2.WriteLine("			this.Controls.Add(this.tabControl1);");
						file2.WriteLine("			this.Controls.Add(this.button1);");
						file2.WriteLine("			this.Controls.Add(this.button2);");
						file2.WriteLine("			this.Controls.Add(this.button3);");
						file2.WriteLine("			this.Controls.Add(this.button5);");
						file2.WriteLine("			this.Controls.Add(this.labelSQL);");
						file2.WriteLine("			this.Controls.Add(this.textBoxSQL);");
						file2.WriteLine("			this.tabControl1.ResumeLayout(false);");
						file2.WriteLine("			this.tabPage1.ResumeLayout(false);");
						file2.WriteLine("			this.ResumeLayout(false);");
						file2.WriteLine("		}");
						file2.WriteLine("			#endregion");
						file2.WriteLine("");
						file2.WriteLine("		/// <summary>");
						file2.WriteLine("		/// The main entry point for the application.");
						file2.WriteLine("		/// </summary>");
						file2.WriteLine("		[STAThread]");
						file2.WriteLine("		static void Main() ");
						file2.WriteLine("		{");
						file2.WriteLine("			Application.Run(new Form1());");
						file2.WriteLine("		}");
						file2.WriteLine("");
						// Each handler writes edits back into the matching column's _Value.
						// Setting Text from DisplayRecordColumns also fires these handlers, which
						// write the same value back.
						for (int i=1;i<=FieldCount;i++)
						{
							file2.WriteLine("			private void textBox"+Convert.ToString(i)+"_TextChanged(object sender, System.EventArgs e)");
							file2.WriteLine("			{");
							file2.WriteLine("				// Column "+Convert.ToString(i)+" : "+th_fields_noblanks[i]+" Changed");
							file2.WriteLine("				"+tableName.ToLower()+"._"+th_fields_noblanks[i]+"._Value=textBox"+Convert.ToString(i)+".Text;");
							file2.WriteLine("			}");
					
						}

						file2.WriteLine("");
						// The form holds one data object, named after the table in lower case,
						// that every generated handler shares.
						file2.WriteLine("		"+dsn+"."+tableName.ToUpper()+" "+tableName.ToLower()+" = new "+dsn+"."+tableName.ToUpper()+"();");
						// The generated Next handler reads one more row and shows it, or reports
						// that no more records remain.
						file2.WriteLine("		private void button3_Click(object sender, System.EventArgs e)");
						file2.WriteLine("		{");
						file2.WriteLine("		     // next record");
						file2.WriteLine("		if ("+tableName.ToLower()+".ReadNext())");
						file2.WriteLine("			DisplayRecordColumns();");
						file2.WriteLine("		else");
						file2.WriteLine("			MessageBox.Show(\"No More Records\");");
						file2.WriteLine("		}");
						file2.WriteLine("");
						file2.WriteLine("		private void DisplayRecordColumns()");
						file2.WriteLine("		{");
						for (int i=1;i<=FieldCount;i++)
						{
							file2.WriteLine("			textBox"+Convert.ToString(i)+".Text="+tableName.ToLower()+"._"+th_fields_noblanks[i]+"._Value;");
						}
						file2.WriteLine("		}");
						file2.WriteLine("");
						file2.WriteLine("		private void ClearRecordDisplay()");
						file2.WriteLine("		{");
						for (int i=1;i<=FieldCount;i++)
						{
							file2.WriteLine("			textBox"+Convert.ToString(i)+".Text=\"\";");
						}
						file2.WriteLine("		}");
						file2.WriteLine("");
						// The generated Execute handler clears the boxes and disables the form
						// while it connects and queries. Every exit path below enables the form
						// again.
						file2.WriteLine("		private void button5_Click(object sender, System.EventArgs e)");
						file2.WriteLine("		{");
						file2.WriteLine("			// connect and Execute		");
						file2.WriteLine("			ClearRecordDisplay();");
						file2.WriteLine("			Form1.ActiveForm.Enabled=false;");
						// Each Execute opens a new connection into the shared static _Connection,
						// which the update command also uses. When it cannot be opened, the form is
						// enabled again before the error is shown.
						file2.WriteLine("			try");
						file2.WriteLine("			{");
						file2.WriteLine("				"+tableName.ToLower()+".OpenDB();");
						file2.WriteLine("			}");
						file2.WriteLine("			catch (Exception Ex)");
						file2.WriteLine("			{");
						file2.WriteLine("				"+tableName.ToLower()+".lasterror=Ex.ToString();");
						file2.WriteLine("				button3.Enabled=false;");
						file2.WriteLine("				button1.Enabled=false;");
						file2.WriteLine("				Form1.ActiveForm.Enabled=true;");
						file2.WriteLine("				MessageBox.Show(\"Error : \"+"+tableName.ToLower()+".lasterror,\"Database Error\");");
						file2.WriteLine("				return;");
						file2.WriteLine("			}");
						// The query comes from the SQL box at the moment of the click, not from
						// the default text.
						file2.WriteLine("			"+tableName.ToLower()+".Query=textBoxSQL.Text; ");
						file2.WriteLine("			if ("+tableName.ToLower()+".ReadSet())");
						file2.WriteLine("			{");
						// HasRows is checked before any Read, so an empty result disables Next and
						// Update and returns without trying to display a row.
						file2.WriteLine("				if	("+tableName.ToLower()+"._odbcReader.HasRows==true)");
						file2.WriteLine("				{");
						file2.WriteLine("					button3.Enabled=true;");
						file2.WriteLine("					button1.Enabled=true;");
						file2.WriteLine("				}");
						file2.WriteLine("				else");
						file2.WriteLine("				{");
						file2.WriteLine("					button3.Enabled=false;");
						file2.WriteLine("					button1.Enabled=false;");
						file2.WriteLine("					MessageBox.Show(\"No Records Found!\",\"Database Read Error\");");
						file2.WriteLine("				    Form1.ActiveForm.Enabled=true;");
						file2.WriteLine("				    return;");
						file2.WriteLine("				}");
						file2.WriteLine("			}");
						file2.WriteLine("			else");
						file2.WriteLine("			{");
						file2.WriteLine("				button3.Enabled=false;");
						file2.WriteLine("				button1.Enabled=false;");
						file2.WriteLine("				MessageBox.Show(\"Error : \"+"+tableName.ToLower()+".lasterror,\"Database Error\");");
						file2.WriteLine("				Form1.ActiveForm.Enabled=true;");
						file2.WriteLine("				return;");
						file2.WriteLine("			}");

						// The first row is shown straight away, so after a successful Execute the
						// boxes already hold the first record.
						file2.WriteLine("			if ("+tableName.ToLower()+".ReadNext())");
						file2.WriteLine("				DisplayRecordColumns();");
						file2.WriteLine("			else");
						file2.WriteLine("				MessageBox.Show(\"No More Records\");");
						file2.WriteLine("			Form1.ActiveForm.Enabled=true;");

						file2.WriteLine("		}");
						file2.WriteLine("");
						// The generated Update handler closes the open query reader before running
						// the update command on the same shared connection.
						file2.WriteLine("		private void button1_Click(object sender, System.EventArgs e)");
						file2.WriteLine("		{");
						file2.WriteLine("			// Update this record");
						file2.WriteLine("			"+tableName.ToLower()+"._odbcReader.Close();");

						// The UPDATE text is fixed at generation time and uses ? markers. For
						// columns ID (key), NAME and CITY it reads UPDATE t SET NAME = ?,CITY = ?
						// WHERE  (ID = ?) .
						file2.WriteLine("			"+tableName.ToLower()+".Query=\"UPDATE "+tableName.ToLower()+"\"+");
						file2.WriteLine("			\" SET \"+");

						// wrkwroteit puts a comma in front of every SET entry after the first;
						// further down, it puts AND in front of every key condition after the
						// first.
						bool wrkwroteit=false;
						for (int i=1;i<=FieldCount;i++)
						{
							if (th_fields_key[i]==false)
							{
								if (wrkwroteit)
									file2.WriteLine("			\","+th_fields_noblanks[i]+" = ?\"+");		
								else
									file2.WriteLine("			\""+th_fields_noblanks[i]+" = ?\"+");
								wrkwroteit=true;
							}

						}

						file2.WriteLine("			\" WHERE \"+");

						wrkwroteit=false;
						for (int i=1;i<=FieldCount;i++)
						{
							if (th_fields_key[i])
							{
								if (wrkwroteit)
									file2.WriteLine("			\" AND ("+th_fields_noblanks[i]+" = ?) \"+");
								else
									file2.WriteLine("			\" ("+th_fields_noblanks[i]+" = ?) \"+");
								wrkwroteit=true;
							}
						}

						file2.WriteLine("			\"\";");

						// The command runs on the static _Connection, reached through the class
						// name, which is the one OpenDB opened during Execute.
						file2.WriteLine("			System.Data.Odbc.OdbcCommand updateCommand = new System.Data.Odbc.OdbcCommand("+tableName.ToLower()+".Query,"+dsn+"."+tableName.ToUpper()+"._Connection);");
						// ODBC binds ? markers by position, so parameters are added in the same
						// order as the markers: non-key values first, then key values. The @p
						// names are only labels.
						int wrkparam=0;
						for (int i=1;i<=FieldCount;i++)
						{
							if (th_fields_key[i]==false)
							{
								wrkparam++;
								file2.WriteLine("			updateCommand.Parameters.Add(new System.Data.Odbc.OdbcParameter(\"@p"+Convert.ToString(wrkparam)+"\","+tableName.ToLower()+"._"+th_fields_noblanks[i]+"._Value));");
							}
						}
						for (int i=1;i<=FieldCount;i++)
						{
							if (th_fields_key[i])
							{
								wrkparam++;
								// Key values are read through the generated property rather than
								// _Value. That means decimal keys pass through DoubleFormat and
								// other keys through the precision clipping.
								file2.WriteLine("			updateCommand.Parameters.Add(new System.Data.Odbc.OdbcParameter(\"@p"+Convert.ToString(wrkparam)+"\","+tableName.ToLower()+"."+th_fields_noblanks[i]+"));");
							}
						}

						// The query's reader was closed above, so Next stays off until Execute
						// runs the query again.
						file2.WriteLine("			"+tableName.ToLower()+"._odbcReader = null;");
						file2.WriteLine("			button3.Enabled=false;");
						file2.WriteLine("			try");
						file2.WriteLine("			{");
						file2.WriteLine("				"+tableName.ToLower()+"._odbcReader = updateCommand.ExecuteReader();");
						file2.WriteLine("				MessageBox.Show(\"Update Complete!\");");
						file2.WriteLine("			}");
						file2.WriteLine("			catch (Exception Ex)");
						file2.WriteLine("			{");
						file2.WriteLine("				"+tableName.ToLower()+".lasterror=Ex.ToString();");
						file2.WriteLine("				MessageBox.Show(\"Error : \"+"+tableName.ToLower()+".lasterror,\"Database Error\");");
						file2.WriteLine("			}");
						file2.WriteLine("		}");
			
			
			
						// Editing the SQL copies it into Query and disables Next and Update, so
						// Execute must run again before rows can be browsed or updated.
						file2.WriteLine("		private void textBoxSQL_TextChanged(object sender, System.EventArgs e)");
						file2.WriteLine("		{");
						file2.WriteLine("			// SQL statement changed");
						file2.WriteLine("			"+tableName.ToLower()+".Query=textBoxSQL.Text; ");
						file2.WriteLine("			button3.Enabled=false;");
						file2.WriteLine("			button1.Enabled=false;");
						file2.WriteLine("		}");
			
						file2.WriteLine("		#region Print The Screen");
						file2.WriteLine("		");
						// onLine and onColumn are form fields, so each PrintPage call continues
						// where the last page stopped; button2_Click resets both before
						// previewing.
						file2.WriteLine("		int onLine = 0;");
						file2.WriteLine("		int onColumn = 0;");
						file2.WriteLine("		private void button2_Click(object sender, System.EventArgs e)");
						file2.WriteLine("		{");
						file2.WriteLine("			onLine = 0;");
						file2.WriteLine("			onColumn = 0;");
						file2.WriteLine("			PrintDocument PrintDocument1 = new PrintDocument();");
						file2.WriteLine("			PrintDocument1.PrintPage += new PrintPageEventHandler(PrintDocument1_PrintPage);");
						file2.WriteLine("			PrintPreviewDialog dialog = new PrintPreviewDialog();");
						file2.WriteLine("			dialog.Document = PrintDocument1;");
						file2.WriteLine("			dialog.ShowDialog(); ");
						file2.WriteLine("		}	");
						file2.WriteLine("		");
						file2.WriteLine("		void PrintDocument1_PrintPage(object sender, PrintPageEventArgs e) ");
						file2.WriteLine("		{");
						file2.WriteLine("			Graphics g = e.Graphics;");
						file2.WriteLine("			Font drawFont = new Font(\"Arial\", 16);");
						file2.WriteLine("			SolidBrush drawBrush = new SolidBrush(Color.Black);");
						file2.WriteLine("			float y =  50.0F;");
						file2.WriteLine("			StringFormat drawFormat = new StringFormat();");
						file2.WriteLine("			drawFormat.FormatFlags = StringFormatFlags.FitBlackBox;");
						file2.WriteLine("			");
						file2.WriteLine("			g.DrawString(\"Database : "+dsn.ToUpper()+"\", drawFont, drawBrush, 100.0F, y, drawFormat);");
						file2.WriteLine("			y +=  drawFont.GetHeight();");
						file2.WriteLine("			g.DrawString(\"Table : "+tableName.ToUpper()+"\", drawFont, drawBrush, 100.0F, y, drawFormat);");
						file2.WriteLine("			y +=  drawFont.GetHeight();");
						file2.WriteLine("			y +=  drawFont.GetHeight();");
						file2.WriteLine("			");
						// Each column takes two lines, its label and then its value, so the
						// 30-line check fits 15 columns on a page. With 40 columns the pages hold
						// 15, 15 and 10.
						file2.WriteLine("			do ");
						file2.WriteLine("			{");
						file2.WriteLine("				g.DrawString(onColumn.ToString(), drawFont, drawBrush, 50.0F, y, drawFormat);");
						file2.WriteLine("				g.DrawString("+tableName.ToLower()+".columns[onColumn]._Label, drawFont, drawBrush, 100.0F, y, drawFormat);");
						file2.WriteLine("				y +=  drawFont.GetHeight();");
						file2.WriteLine("				onLine++;");
						file2.WriteLine("				g.DrawString("+tableName.ToLower()+".columns[onColumn]._Value, drawFont, drawBrush, 150.0F, y, drawFormat);");
						file2.WriteLine("				y +=  drawFont.GetHeight();");
						file2.WriteLine("				onColumn++;");
						file2.WriteLine("				onLine++;");
			
						// FieldCount is written into the generated loop as a constant when the
						// form is generated.
						file2.WriteLine("			} while (onLine<30 && onColumn<"+Convert.ToString(FieldCount)+");");
			
						file2.WriteLine("			if (onLine>=30)");
						file2.WriteLine("			{");
						file2.WriteLine("				e.HasMorePages = true;");
						file2.WriteLine("				onLine=0;");
						file2.WriteLine("			}");
						file2.WriteLine("			else");
						file2.WriteLine("				e.HasMorePages = false;");
						// Printing ends once every column is done, even when the page filled
						// exactly. With 30 columns, the second page finishes with onLine at 30 and
						// onColumn at 30, which is past 29, so there is no third page.
						file2.WriteLine("			if (onColumn>"+Convert.ToString(FieldCount-1)+")");
						file2.WriteLine("				e.HasMorePages = false;");
						file2.WriteLine("		}");
						file2.WriteLine("		");
						file2.WriteLine("		#endregion");
						file2.WriteLine("		");
						file2.WriteLine("");
						file2.WriteLine("	}");
						file2.WriteLine("}");
						file2.WriteLine("");
						file2.Flush();
						file2.Close();

						///////////////////////////// CS PROJ

						StreamWriter file3 = new StreamWriter(folder+tableName+".csproj");
						// The project file uses the older XML project format. It names the
						// assembly and root namespace after the table and includes Form1.cs and
						// the DSN.TABLE.cs data class.
						file3.WriteLine("<VisualStudioProject>");
						file3.WriteLine("    <CSHARP");
						file3.WriteLine("        ProjectType = \"Local\"");
						file3.WriteLine("        ProductVersion = \"7.10.3077\"");
						file3.WriteLine("        SchemaVersion = \"2.0\"");
						file3.WriteLine("        ProjectGuid = \"{DCC37F5D-7965-4E16-A5B1-60CC825E3BF1}\"");
						file3.WriteLine("    >");
						file3.WriteLine("        <Build>");
						file3.WriteLine("            <Settings");
						file3.WriteLine("                ApplicationIcon = \"\"");
						file3.WriteLine("                AssemblyKeyContainerName = \"\"");
						file3.WriteLine("                AssemblyName = \""+tableName+"\"");
						file3.WriteLine("                AssemblyOriginatorKeyFile = \"\"");
						file3.WriteLine("                DefaultClientScript = \"JScript\"");
						file3.WriteLine("                DefaultHTMLPageLayout = \"Grid\"");
						file3.WriteLine("                DefaultTargetSchema = \"IE50\"");
						file3.WriteLine("                DelaySign = \"false\"");
						file3.WriteLine("                OutputType = \"WinExe\"");
						file3.WriteLine("                PreBuildEvent = \"\"");
						file3.WriteLine("                PostBuildEvent = \"\"");
						file3.WriteLine("                RootNamespace = \""+tableName+"\"");
						file3.WriteLine("                RunPostBuildEvent = \"OnBuildSuccess\"");
						file3.WriteLine("                StartupObject = \"\"");
						file3.WriteLine("            >");
						file3.WriteLine("                <Config");
						file3.WriteLine("                    Name = \"Debug\"");
						file3.WriteLine("                    AllowUnsafeBlocks = \"false\"");
						file3.WriteLine("                    BaseAddress = \"285212672\"");
						file3.WriteLine("                    CheckForOverflowUnderflow = \"false\"");
						file3.WriteLine("                    ConfigurationOverrideFile = \"\"");
						file3.WriteLine("                    DefineConstants = \"DEBUG;TRACE\"");
						file3.WriteLine("                    DocumentationFile = \"\"");
						file3.WriteLine("                    DebugSymbols = \"true\"");
						file3.WriteLine("                    FileAlignment = \"4096\"");
						file3.WriteLine("                    IncrementalBuild = \"false\"");
						file3.WriteLine("                    NoStdLib = \"false\"");
						file3.WriteLine("                    NoWarn = \"\"");
						file3.WriteLine("                    Optimize = \"false\"");
						file3.WriteLine("                    OutputPath = \"bin\\Debug\\\"");
						file3.WriteLine("                    RegisterForComInterop = \"false\"");
						file3.WriteLine("                    RemoveIntegerChecks = \"false\"");
						file3.WriteLine("                    TreatWarningsAsErrors = \"false\"");
						file3.WriteLine("");
						file3.WriteLine("                    WarningLevel = \"4\"");
						file3.WriteLine("                />");
						file3.WriteLine("                <Config");
						file3.WriteLine("                    Name = \"Release\"");
						file3.WriteLine("                    AllowUnsafeBlocks = \"false\"");
						file3.WriteLine("                    BaseAddress = \"285212672\"");
						file3.WriteLine("                    CheckForOverflowUnderflow = \"false\"");
						file3.WriteLine("                    ConfigurationOverrideFile = \"\"");
						file3.WriteLine("                    DefineConstants = \"TRACE\"");
						file3.WriteLine("                    DocumentationFile = \"\"");
						file3.WriteLine("                    DebugSymbols = \"false\"");
						file3.WriteLine("                    FileAlignment = \"4096\"");
						file3.WriteLine("                    IncrementalBuild = \"false\"");
						file3.WriteLine("                    NoStdLib = \"false\"");
						file3.WriteLine("                    NoWarn = \"\"");
						file3.WriteLine("                    Optimize = \"true\"");
						file3.WriteLine("                    OutputPath = \"bin\\Release\\\"");
						file3.WriteLine("                    RegisterForComInterop = \"false\"");
						file3.WriteLine("                    RemoveIntegerChecks = \"false\"");
						file3.WriteLine("                    TreatWarningsAsErrors = \"false\"");
						file3.WriteLine("                    WarningLevel = \"4\"");
						file3.WriteLine("                />");
						file3.WriteLine("            </Settings>");
						file3.WriteLine("            <References>");
						file3.WriteLine("                <Reference");
						file3.WriteLine("                    Name = \"System\"");
						file3.WriteLine("                    AssemblyName = \"System\"");
						file3.WriteLine("                    HintPath = \"..\\..\\..\\..\\WINNT\\Microsoft.NET\\Framework\\v1.1.4322\\System.dll\"");
						file3.WriteLine("                />");
						file3.WriteLine("                <Reference");
						file3.WriteLine("                    Name = \"System.Data\"");
						file3.WriteLine("                    AssemblyName = \"System.Data\"");
						file3.WriteLine("                    HintPath = \"..\\..\\..\\..\\WINNT\\Microsoft.NET\\Framework\\v1.1.4322\\System.Data.dll\"");
						file3.WriteLine("                />");
						file3.WriteLine("                <Reference");
						file3.WriteLine("                    Name = \"System.Drawing\"");
						file3.WriteLine("                    AssemblyName = \"System.Drawing\"");
						file3.WriteLine("                    HintPath = \"..\\..\\..\\..\\WINNT\\Microsoft.NET\\Framework\\v1.1.4322\\System.Drawing.dll\"");
						file3.WriteLine("                />");
						file3.WriteLine("                <Reference");
						file3.WriteLine("                    Name = \"System.Windows.Forms\"");
						file3.WriteLine("                    AssemblyName = \"System.Windows.Forms\"");
						file3.WriteLine("                    HintPath = \"..\\..\\..\\..\\WINNT\\Microsoft.NET\\Framework\\v1.1.4322\\System.Windows.Forms.dll\"");
						file3.WriteLine("                />");
						file3.WriteLine("                <Reference");
						file3.WriteLine("                    Name = \"System.XML\"");
						file3.WriteLine("                    AssemblyName = \"System.XML\"");
						file3.WriteLine("                    HintPath = \"..\\..\\..\\..\\WINNT\\Microsoft.NET\\Framework\\v1.1.4322\\System.XML.dll\"");
						file3.WriteLine("                />");
						file3.WriteLine("            </References>");
						file3.WriteLine("        </Build>");
						file3.WriteLine("        <Files>");
						file3.WriteLine("            <Include>");
						file3.WriteLine("                <File");
						file3.WriteLine("                    RelPath = \"Form1.cs\"");
						file3.WriteLine("                    SubType = \"Form\"");
						file3.WriteLine("                    BuildAction = \"Compile\"");
						file3.WriteLine("                />");
						file3.WriteLine("                <File");
						file3.WriteLine("                    RelPath = \""+dsn+"."+tableName+".cs\"");
						file3.WriteLine("                    SubType = \"Code\"");
						file3.WriteLine("                    BuildAction = \"Compile\"");
						file3.WriteLine("                />");
						file3.WriteLine("            </Include>");
						file3.WriteLine("        </Files>");
						file3.WriteLine("    </CSHARP>");
						file3.WriteLine("</VisualStudioProject>");
						file3.WriteLine("");
						file3.Flush();
						file3.Close();
						// Opens the project through the shell's file association; if that throws,
						// it opens the output folder instead.
						try
						{
							System.Diagnostics.Process.Start(folder+tableName+".csproj");
						}
						catch
						{
							System.Diagnostics.Process.Start(folder);
						}
						// Shown after either of the two opening attempts, once all three files
						// have been written and closed.
						System.Windows.Forms.MessageBox.Show("Your C# Project Has Been Created!","Process Finished");
					}
				}
			}
		}

		private void groupBox2_Enter(object sender, System.EventArgs e)
		{
		}

		private void textBox2_TextChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The window title reflects TrialMode; nothing else on the form depends on this handler.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			if (TrialMode)
				this.Text="odbc2csharp Trial Mode 1.0.1";
			else
				this.Text="odbc2csharp Registered 1.0.1";
		
		}

		/// <summary>
		/// Opens the support page through the shell, which hands the address to the default
		/// browser.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://support.example/odbc2csharp.html"); 
		}

		/// <summary>
		/// Summary description for odbcDB.
		/// </summary>
		public class odbcDB
		{
			/// <summary>
			/// Holds one connection plus the command and reader of the last query run through it;
			/// each call to ReadSet or ReadSetKey replaces both.
			/// </summary>
			string Name;
			OdbcConnection Connection;
			string Query;
			OdbcCommand odbcCommand;
			OdbcDataReader odbcReader;

			/// <summary>
			/// Builds a DSN-only connection string and creates the connection without opening it.
			/// The caller opens it through the connection property.
			/// </summary>
			public odbcDB(string thisDB)
			{
				Connection=new OdbcConnection("DSN="+thisDB);
				Name=thisDB;
			}

			/// <summary>
			/// Builds a full driver connection string from the parts; each value is placed between
			/// its keyword and the following semicolon exactly as given. Name records only the
			/// database part.
			/// </summary>
			public odbcDB(string thisdriver,string thisserver,string thisDB,string thisuser,string thispassword)
			{
				string driver;

				driver=@"DRIVER={"+thisdriver+@"};"+
					@"SERVER="+thisserver+@";"+
					@"DATABASE="+thisDB+@";"+
					@"UID="+thisuser+@";"+
					@"PWD="+thispassword+@";";

				Connection=new OdbcConnection(driver);
				Name=thisDB;
			}

			public string name 
			{
				get	{ return Name; }
			}
	
			public OdbcConnection connection
			{
				get	{ return Connection; }
			}

			/// <summary>
			/// Write-only; it must be set before ReadSet or ReadSetKey, which build their command
			/// from it.
			/// </summary>
			public string query
			{
				set	{ Query = value; }
			}

			/// <summary>
			/// Needs the connection already open. Exceptions from ExecuteReader propagate, so true
			/// is the only value it ever returns, and the new reader replaces the old one.
			/// </summary>
			public bool ReadSet()
			{
				odbcCommand = null;
				odbcCommand = new OdbcCommand(Query,connection);
				odbcReader = null;

				odbcReader = odbcCommand.ExecuteReader();

				return true;
			}

			/// <summary>
			/// Same as ReadSet, but the KeyInfo behavior makes GetSchemaTable include key
			/// information such as IsKey.
			/// </summary>
			public bool ReadSetKey()
			{
				odbcCommand = null;
				odbcCommand = new OdbcCommand(Query,connection);
				odbcReader = null;

				odbcReader = odbcCommand.ExecuteReader(System.Data.CommandBehavior.KeyInfo);

				return true;
			}

			public OdbcDataReader reader
			{
				get { return odbcReader; }
			}

			/// <summary>
			/// Joins the current reader's field names with commas and no trailing comma, giving
			/// "A,B,C" for three fields. A query must have run first so that the reader is set.
			/// </summary>
			public string GetQueryCSVheader()
			{
				string workstr="";

				for (int i=0;i<reader.FieldCount;i++)
				{
					workstr+=reader.GetName(i);
					if ((i+1)<reader.FieldCount) workstr+=",";
				}

				return workstr;
			}
		}
	}
}
