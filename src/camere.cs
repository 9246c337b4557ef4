/*
 * Shows a checkable list whose hidden second column holds a target for each row, and passes each
 * checked row's target to Process.Start when the button is clicked. After the designer builds the
 * controls, setlanguage reads config files from the current directory and relabels the form by
 * exact-text replacement through ProcessControls. ProcessControls recurses into child controls,
 * menu strips and list-view column headers. Relabeling has to run after InitializeComponent,
 * because it matches against the designer's texts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Timers;

using System.Security.Cryptography;
using SELNODEX;
using Joaqs.UI;
using System.Xml.Serialization;

namespace SELNODEX
{
	public class camere : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private Joaqs.UI.XpButton xpButton1;

		/// <summary>
		/// Language name read from the Limbaj: line of setari_curente.txt. It stays "romana" when
		/// that file or line is absent, and then no relabeling happens.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Numeric column offset for limbaj, taken from limbaje.txt. It stays 0 when no line
		/// matches, and tip 0 then skips meniu.txt.
		/// </summary>
		internal int  index_limbaj=0;
		private System.ComponentModel.IContainer components = null;

		public camere()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent so the designer texts exist to be matched. With tip 0
			// the saved language is read and the two string arguments are not used.
			setlanguage(0,"","");
		}
	
		#region label controls---------------------------------------------------
		/// <summary>
		/// Replaces text equal to oldt on ctrl, then on each child, recursing depth-first so nested
		/// containers are covered. Matching is exact and case-sensitive, and partial matches are
		/// left alone. Menu items and column headers are not in Controls, so they are checked only
		/// through a control whose runtime type name contains menustrip or listview.
		/// </summary>
		public void ProcessControls(Control ctrl,string oldt,string newt)
		{
			if(ctrl.Text==oldt)
			{
				ctrl.Text=newt;
			}
			foreach (Control c in ctrl.Controls)
			{
				if(c.Text==oldt)
				{
					c.Text=newt;
				}
				if(c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
				{
					SetToolStripItems(((MenuStrip)c).Items,oldt,newt);
				}
				if(c.GetType().ToString().ToLower().IndexOf("listview")>=0)
					foreach(ColumnHeader ch in (c as ListView).Columns)
					{
						if(ch.Text==oldt)
						{
							ch.Text=newt;
						}
					}
				ProcessControls(c,oldt,newt);
			}
		}
		/// <summary>
		/// Walks only ToolStripMenuItem entries and recurses into their drop-downs, skipping other
		/// item kinds such as separators. An exception is reported in a message box and stops the
		/// rest of this collection.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems,string oldt,string newt)
		{
			try
			{
				foreach (object obj in dropDownItems)
				{
					ToolStripMenuItem tsmi = obj as ToolStripMenuItem;
					if(tsmi!=null)
					{
						if(tsmi.Text==oldt)
						{
							tsmi.Text=newt;
						}
						if (tsmi.HasDropDownItems)
							SetToolStripItems(tsmi.DropDownItems,oldt,newt);
					}
				}
			}catch(Exception ee)
			{
				MessageBox.Show(ee.Message,"SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// tip 0 applies the saved language by mapping meniu.txt column 3 to that language's
		/// column. Any other tip looks up indices j for oldL and i for newL in limbaje.txt, then
		/// maps column j+3 to column i+3 on every meniu.txt row. Nothing happens when oldL equals
		/// newL or either name is not found.
		/// </summary>
		internal void setlanguage(int tip,string oldL,string newL)
		{        
			if(tip==0)
			{
				if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"setari_curente.txt"))
				{
					StreamReader sr = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"setari_curente.txt");
					string si=null;
					while ((si=sr.ReadLine())!=null)
					{
						// The Length>8 check requires at least two characters after the
						// seven-character prefix. For example, "Limbaj: xy" becomes "xy" after
						// Substring(7) and trimming.
						if(si.IndexOf("Limbaj:")==0 && si.Length>8)
						{
							limbaj=si.Substring(7).Trim().Trim('\t');
							if(limbaj!="romana")
							{
								if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt"))
								{
									StreamReader srl = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt");
									string sl=null;
									string[] v=null;
									while ((sl=srl.ReadLine())!=null)
									{
										v=sl.Split('\t');
										// Column 0 holds the index and column 1 the name. The
										// first match wins, and a non-numeric index makes
										// int.Parse throw.
										if(v.Length>1 && v[1]==limbaj)
										{
											this.index_limbaj=int.Parse(v[0]);
											break;
										}
									}
									srl.Close();
								}
								// Only a positive index triggers relabeling, since index 0 would
								// map column 3 onto itself.
								if(this.index_limbaj>0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt"))
								{
									StreamReader srl = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt");
									string sl=null;
									string[] v=null;
									while ((sl=srl.ReadLine())!=null)
									{
										v=sl.Split('\t');
										// meniu.txt column 3 holds the Romanian text and language n
										// sits at column 3+n, so a line with fewer columns is
										// skipped.
										if (v.Length > this.index_limbaj + 3) ProcessControls(this,v[3],v[3+this.index_limbaj]);
									}
									srl.Close();
								}
							}
						}
					}		
					sr.Close();
				}
			}
			else
			{
				if (oldL!=newL)
				{
					if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt"))
					{
						StreamReader srl = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt");
						string sl=null;
						string[] v=null;
						int j=-1;
						int i=-1;
						// Reads the whole file, so a later line with the same name overwrites an
						// earlier index. Because of the else, one line sets at most one of j and
						// i.
						while ((sl=srl.ReadLine())!=null)
						{
							v=sl.Split('\t');
							if(v.Length>1 && v[1]==oldL)
							{
								j=int.Parse(v[0]);
							}
							else if(v.Length>1 && v[1]==newL)
							{
								i=int.Parse(v[0]);
							}
						}
						srl.Close();
						if(j>=0 && i>=0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt"))
						{
							StreamReader srls = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt");
							string sls=null;
							string[] vs=null;
							while ((sls=srls.ReadLine())!=null)
							{
								vs=sls.Split('\t');
								// Example: with j=0 and i=2, a row needs at least six columns, and
								// text vs[3] is replaced with vs[5]. Shorter rows are skipped.
								if (vs.Length > Math.Max(j, i) + 3) ProcessControls(this,vs[j+3],vs[i+3]);
							}
							srls.Close();
						}
					}
				}
			}
		}
		#endregion

		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			// Column 1 is the zero-width Adresa column, so each checked row's hidden text is
			// passed to Process.Start in list order.
			for(int i=0;i<listView1.CheckedItems.Count;i++)
			{
				System.Diagnostics.Process.Start(listView1.CheckedItems[i].SubItems[1].Text);
			}
		}
	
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

		/// <summary>
		/// The texts Denumire, Adresa and SHOW are what meniu.txt column 3 must match exactly for
		/// translation to take effect.
		/// </summary>
		private void InitializeComponent()
		{
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.CheckBoxes = true;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader2});
			this.listView1.Dock = System.Windows.Forms.DockStyle.Top;
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(284, 234);
			this.listView1.TabIndex = 0;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Denumire";
			this.columnHeader1.Width = 280;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Adresa";
			this.columnHeader2.Width = 0;
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(78, 235);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(129, 23);
			this.xpButton1.TabIndex = 1;
			this.xpButton1.Text = "SHOW";
			this.xpButton1.UseVisualStyleBackColor = true;
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// camere
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.Controls.Add(this.xpButton1);
			this.Controls.Add(this.listView1);
			this.Name = "camere";
			this.Text = "camere";
			this.ResumeLayout(false);

		}
	}

}
