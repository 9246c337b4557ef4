/*
 * Shows a two-column list view of cars and ages that other code fills through listView1, and the
 * OK button closes it. On construction, setlanguage translates the form's visible texts using
 * tab-separated files in the config folder. setari_curente.txt names the current language, and
 * limbaje.txt maps language names to numeric indices. In meniu.txt, column 3 of each row holds the
 * base text and column index+3 holds its translation. ProcessControls applies each replacement
 * across the control tree.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Joaqs.UI;

namespace SELNODEX
{
	/// <summary>
	/// Summary description for latecars.
	/// </summary>
	public class latecars : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private Joaqs.UI.XpButton OK;

		/// <summary>
		/// The form starts with "romana" and index 0, and index 0 means no translation is applied.
		/// </summary>
		internal string limbaj="romana";
		internal int index_limbaj=0;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public latecars()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// tip 0 reads the current language from disk, and the two strings are ignored on this
			// path.
			setlanguage(0,"","");

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.OK = new Joaqs.UI.XpButton();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader2});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(292, 244);
			this.listView1.TabIndex = 0;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Car";
			this.columnHeader1.Width = 100;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Older(s)";
			this.columnHeader2.Width = 120;
			// 
			// OK
			// 
			this.OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OK.Location = new System.Drawing.Point(101, 250);
			this.OK.Name = "OK";
			this.OK.Size = new System.Drawing.Size(91, 22);
			this.OK.TabIndex = 10;
			this.OK.Text = "OK";
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// latecars
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.ControlBox = false;
			this.Controls.Add(this.OK);
			this.Controls.Add(this.listView1);
			this.Name = "latecars";
			this.Text = "Older than one hour cars";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Recursively replaces every text equal to oldt, including list view column headers and
		/// menu strip items. Matches must be exact, so partial or differently cased texts are left
		/// unchanged.
		/// </summary>
		public void ProcessControls(System.Windows.Forms.Control ctrl, string oldt, string newt) 
		{ 
			if (ctrl.Text == oldt) ctrl.Text = newt;
			foreach (System.Windows.Forms.Control c in ctrl.Controls)
			{
				if (c.Text == oldt) c.Text = newt;
				// The type is detected by its name containing "menustrip" or "listview", and the
				// control is then cast to that class.
				if (c.GetType().ToString().ToLower().IndexOf("menustrip")>-1) SetToolStripItems(((System.Windows.Forms.MenuStrip)c).Items, oldt, newt);
				if (c.GetType().ToString().ToLower().IndexOf("listview")>-1)
				foreach (System.Windows.Forms.ColumnHeader column_header in ((System.Windows.Forms.ListView)c).Columns)
					if (column_header.Text == oldt) column_header.Text = newt;
				
				ProcessControls(c, oldt, newt);
			} 

		}

		/// <summary>
		/// Walks menu items and their drop-downs recursively and skips entries that are not
		/// ToolStripMenuItem. An exception is shown in a message box and is not rethrown.
		/// </summary>
		private void SetToolStripItems(System.Windows.Forms.ToolStripItemCollection dropDownItems, string oldt, string newt)
		{
			try
			{
				foreach (object menuItem in dropDownItems)
				{
					System.Windows.Forms.ToolStripMenuItem tsmenuItem = menuItem as System.Windows.Forms.ToolStripMenuItem;
					if (tsmenuItem != null)
					{
						if (tsmenuItem.Text == oldt) tsmenuItem.Text = newt;
						if (tsmenuItem.HasDropDownItems)
						{
							SetToolStripItems(tsmenuItem.DropDownItems, oldt, newt);
						}
					}
				}
			} catch (Exception e) {MessageBox.Show(e.Message,"SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Error);}
		}


		



		internal void setlanguage(int tip, string oldL, string newL)
		{
			char separator=System.IO.Path.DirectorySeparatorChar;
			// tip 0 atunci la initiere, altfel atunci cand se schimba limba curenta
			if (tip==0)
			{
				if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+separator+"config"+separator+"setari_curente.txt"))
				{
					System.IO.StreamReader thefile = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+separator+"config"+separator+"setari_curente.txt");
					string aline=null;
					while ((aline = thefile.ReadLine()) !=null) 
					{
						// A line such as "Limbaj: xyz" gives limbaj "xyz" once spaces and tabs are
						// trimmed. Lines of 8 characters or fewer are ignored.
						if (aline.IndexOf("Limbaj:")==0 && aline.Length>8)
						{
							limbaj=aline.Substring(7).Trim().Trim(new char[1]{'\t'});
							if (limbaj!="romana")
							{
								if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+separator+"config"+separator+"limbaje.txt"))
								{
									System.IO.StreamReader file = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+separator+"config"+separator+"limbaje.txt");
									string linie=null;
									string[] sir=null;
									while ((linie = file.ReadLine()) !=null) 
									{
										// Each limbaje.txt line is split as index, tab, then name,
										// and the first matching name stops the search. A
										// non-numeric index makes int.Parse throw.
										sir=linie.Split(new char[1]{'\t'});
										if (sir.Length>1 && sir[1]==limbaj)
									    {
										    index_limbaj=int.Parse(sir[0]);
										    break;
									    }
									}
									file.Close();
								}
								if (index_limbaj>0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+separator+"config"+separator+"meniu.txt"))
								{
									System.IO.StreamReader thefile1 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+separator+"config"+separator+"meniu.txt");
									string aline1=null;
									string[] sir1=null;
									while ((aline1 = thefile1.ReadLine()) !=null) 
									{
										sir1=aline1.Split(new char[1]{'\t'});   
										// With index_limbaj 2, sir1[3] is replaced by sir1[5], so
										// the row needs at least 6 columns.
										if (sir1.Length>index_limbaj+3)
											ProcessControls(this, sir1[3], sir1[index_limbaj+3]);
									}
									thefile1.Close();
								}
							}
						}
					}				
					thefile.Close();
				}
				
			}
			else
				if (oldL != newL)
				{
					if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+separator+"config"+separator+"limbaje.txt"))
					{
						System.IO.StreamReader thefile = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+separator+"config"+separator+"limbaje.txt");
						string aline=null;
						string[] cuvinte=null;
						int oldvalue=-1, newvalue=-1;
						
						while ((aline = thefile.ReadLine()) !=null) 
						{
							cuvinte=aline.Split(new char[1]{'\t'}); 
							if (cuvinte.Length>1 && cuvinte[1]==oldL)oldvalue=int.Parse(cuvinte[0]);
							else if (cuvinte.Length>1 && cuvinte[1]==newL) newvalue=int.Parse(cuvinte[0]);	
						}				
						thefile.Close();

						if (oldvalue>=0 && newvalue>=0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+separator+"config"+separator+"meniu.txt"))
						{
							System.IO.StreamReader thefile1 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+separator+"config"+separator+"meniu.txt");
							string aline1=null;
							string[] words1=null;
							while ((aline1 = thefile1.ReadLine()) !=null) 
							{
								words1=aline1.Split(new char[1]{'\t'});   
								// With oldvalue 0 and newvalue 1, column 3 text is replaced by
								// column 4 text, so the row needs more than 4 columns.
								if (words1.Length>Math.Max(oldvalue,newvalue)+3)
									ProcessControls(this, words1[oldvalue+3], words1[newvalue+3]);
							}				
							thefile1.Close();
						}
				
					}
				}

		}

		private void OK_Click(object sender, System.EventArgs e)
		{
			Close();
		}



	}
}
