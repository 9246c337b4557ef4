/*
 * Shows the local point types (left list) and the central point types (right list) side by side,
 * and lets the user copy the selected type from one list to the other. A copy is refused if a type
 * with the same name, ignoring case, already sits on the target side. Each accepted copy is added
 * to the target list at once and also appended as a name-tab-id line to a pending buffer for its
 * direction. Save replays both buffers into the lists of the forms reached through the parinte
 * chain, rewrites the matching text file under image, and then empties the buffers. At
 * construction, captions are translated from config files, and selecting a row shows that type's
 * GIF under its list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
namespace SELNODEX
{
	public class Import_Export_TipuriPuncte : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		internal System.Windows.Forms.PictureBox imagine_ext;
		internal System.Windows.Forms.ListView puncteexistente_ext;
		internal System.Windows.Forms.PictureBox imagine_int;
		internal System.Windows.Forms.ListView puncteexistente_int;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private Joaqs.UI.XpButton xpButton1;
		private Joaqs.UI.XpButton xpButton2;
		/// <summary>
		/// Holds the language name read by setlanguage; "romana" means captions stay as designed.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Column index of the current language in limbaje.txt; it stays 0 when no match is found,
		/// and then no translation is applied.
		/// </summary>
		internal int index_limbaj=0;
		internal Tipuri_puncte_centrale parinte=null;
		private Joaqs.UI.XpButton xpButton3;
		private Joaqs.UI.XpButton xpButton4;
		private Joaqs.UI.InputTextBox inputTextBox1;
		private Joaqs.UI.InputTextBox inputTextBox2;
		/// <summary>
		/// Pending copies, one name-tab-id line each; both start as a single "\n", so a Length
		/// greater than 1 means something was queued.
		/// </summary>
		internal string interne_noi="\n",externe_noi="\n";
		private System.ComponentModel.Container components = null;

		public Import_Export_TipuriPuncte(Tipuri_puncte_centrale parinte)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Tip 0 translates from the language in the settings file; this runs before parinte is
			// assigned, and setlanguage does not use parinte.
			setlanguage(0,"","");
			this.parinte=parinte;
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
			this.imagine_ext = new System.Windows.Forms.PictureBox();
			this.puncteexistente_ext = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.imagine_int = new System.Windows.Forms.PictureBox();
			this.puncteexistente_int = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.xpButton2 = new Joaqs.UI.XpButton();
			this.xpButton3 = new Joaqs.UI.XpButton();
			this.xpButton4 = new Joaqs.UI.XpButton();
			this.inputTextBox1 = new Joaqs.UI.InputTextBox();
			this.inputTextBox2 = new Joaqs.UI.InputTextBox();
			this.SuspendLayout();
			// 
			// imagine_ext
			// 
			this.imagine_ext.BackColor = System.Drawing.Color.White;
			this.imagine_ext.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.imagine_ext.Location = new System.Drawing.Point(330, 292);
			this.imagine_ext.Name = "imagine_ext";
			this.imagine_ext.Size = new System.Drawing.Size(100, 100);
			this.imagine_ext.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imagine_ext.TabIndex = 5;
			this.imagine_ext.TabStop = false;
			// 
			// puncteexistente_ext
			// 
			this.puncteexistente_ext.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(229)));
			this.puncteexistente_ext.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								   this.columnHeader1,
																								   this.columnHeader2});
			this.puncteexistente_ext.FullRowSelect = true;
			this.puncteexistente_ext.GridLines = true;
			this.puncteexistente_ext.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.puncteexistente_ext.Location = new System.Drawing.Point(264, 24);
			this.puncteexistente_ext.MultiSelect = false;
			this.puncteexistente_ext.Name = "puncteexistente_ext";
			this.puncteexistente_ext.Size = new System.Drawing.Size(232, 264);
			this.puncteexistente_ext.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.puncteexistente_ext.TabIndex = 4;
			this.puncteexistente_ext.View = System.Windows.Forms.View.Details;
			this.puncteexistente_ext.SelectedIndexChanged += new System.EventHandler(this.puncteexistente_ext_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Denumire";
			this.columnHeader1.Width = 200;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Id";
			this.columnHeader2.Width = 0;
			// 
			// imagine_int
			// 
			this.imagine_int.BackColor = System.Drawing.Color.White;
			this.imagine_int.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.imagine_int.Location = new System.Drawing.Point(66, 292);
			this.imagine_int.Name = "imagine_int";
			this.imagine_int.Size = new System.Drawing.Size(100, 100);
			this.imagine_int.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imagine_int.TabIndex = 7;
			this.imagine_int.TabStop = false;
			// 
			// puncteexistente_int
			// 
			this.puncteexistente_int.BackColor = System.Drawing.Color.PapayaWhip;
			this.puncteexistente_int.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								   this.columnHeader3,
																								   this.columnHeader4});
			this.puncteexistente_int.FullRowSelect = true;
			this.puncteexistente_int.GridLines = true;
			this.puncteexistente_int.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.puncteexistente_int.Location = new System.Drawing.Point(0, 24);
			this.puncteexistente_int.MultiSelect = false;
			this.puncteexistente_int.Name = "puncteexistente_int";
			this.puncteexistente_int.Size = new System.Drawing.Size(232, 264);
			this.puncteexistente_int.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.puncteexistente_int.TabIndex = 6;
			this.puncteexistente_int.View = System.Windows.Forms.View.Details;
			this.puncteexistente_int.SelectedIndexChanged += new System.EventHandler(this.puncteexistente_int_SelectedIndexChanged);
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Denumire";
			this.columnHeader3.Width = 200;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Id";
			this.columnHeader4.Width = 0;
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(208, 336);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(80, 24);
			this.xpButton1.TabIndex = 8;
			this.xpButton1.Text = "SAVE";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// xpButton2
			// 
			this.xpButton2.Location = new System.Drawing.Point(208, 368);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(80, 24);
			this.xpButton2.TabIndex = 8;
			this.xpButton2.Text = "Exit";
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			// 
			// xpButton3
			// 
			this.xpButton3.Location = new System.Drawing.Point(232, 24);
			this.xpButton3.Name = "xpButton3";
			this.xpButton3.Size = new System.Drawing.Size(32, 24);
			this.xpButton3.TabIndex = 9;
			this.xpButton3.Text = ">";
			this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
			// 
			// xpButton4
			// 
			this.xpButton4.Location = new System.Drawing.Point(232, 264);
			this.xpButton4.Name = "xpButton4";
			this.xpButton4.Size = new System.Drawing.Size(32, 24);
			this.xpButton4.TabIndex = 9;
			this.xpButton4.Text = "<";
			this.xpButton4.Click += new System.EventHandler(this.xpButton4_Click);
			// 
			// inputTextBox1
			// 
			this.inputTextBox1.Location = new System.Drawing.Point(32, 2);
			this.inputTextBox1.Name = "inputTextBox1";
			this.inputTextBox1.ReadOnly = true;
			this.inputTextBox1.Size = new System.Drawing.Size(168, 20);
			this.inputTextBox1.TabIndex = 10;
			this.inputTextBox1.Text = "Tipuri de puncte locale";
			this.inputTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// inputTextBox2
			// 
			this.inputTextBox2.Location = new System.Drawing.Point(296, 2);
			this.inputTextBox2.Name = "inputTextBox2";
			this.inputTextBox2.ReadOnly = true;
			this.inputTextBox2.Size = new System.Drawing.Size(168, 20);
			this.inputTextBox2.TabIndex = 10;
			this.inputTextBox2.Text = "Tipuri de puncte centrale";
			this.inputTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// Import_Export_TipuriPuncte
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(496, 393);
			this.Controls.Add(this.inputTextBox1);
			this.Controls.Add(this.xpButton3);
			this.Controls.Add(this.xpButton1);
			this.Controls.Add(this.imagine_int);
			this.Controls.Add(this.puncteexistente_int);
			this.Controls.Add(this.imagine_ext);
			this.Controls.Add(this.puncteexistente_ext);
			this.Controls.Add(this.xpButton2);
			this.Controls.Add(this.xpButton4);
			this.Controls.Add(this.inputTextBox2);
			this.Name = "Import_Export_TipuriPuncte";
			this.Text = "Import_Export_TipuriPuncte";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Recursively replaces every text equal to oldt with newt on ctrl, on all of its
		/// descendants, on menu strip items and on list view column headers.
		/// </summary>
		public void ProcessControls(Control ctrl,string oldt,string newt)
		{
		if(ctrl.Text==oldt)
			ctrl.Text=newt;
		foreach (Control c in ctrl.Controls)
		{
			if(c.Text==oldt)
				c.Text=newt;
			// Menu strips and list views are recognised by the lower-cased type name, so derived
			// types whose names contain these words also match.
			if(c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
				SetToolStripItems(((MenuStrip)c).Items,oldt,newt);
			if(c.GetType().ToString().ToLower().IndexOf("listview")>=0)
				foreach(ColumnHeader ch in ((ListView)c).Columns)
					if(ch.Text==oldt)
						ch.Text=newt;
			ProcessControls(c,oldt,newt);
		}
		}
		/// <summary>
		/// Walks menu items depth-first into their drop-downs; any exception is reported in a
		/// message box instead of propagating.
		/// </summary>
		private void SetToolStripItems(System.Windows.Forms.ToolStripItemCollection dropDownItems,string oldt,string newt)
		{
		try
		{
		foreach (object item in dropDownItems)
		{
			ToolStripMenuItem menuItem = item as ToolStripMenuItem;
			if (menuItem != null)
			{
				if(menuItem.Text==oldt)
					menuItem.Text=newt;
				if (menuItem.HasDropDownItems)
					SetToolStripItems(menuItem.DropDownItems,oldt,newt);
			}
		}
		}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Tip 0 reads the language from setari_curente.txt; any other tip translates captions from
		/// oldL to newL, and does nothing when the two are equal.
		/// </summary>
		internal void setlanguage(int tip,string oldL,string newL)
		{
			if(tip==0)
			{
				if(File.Exists(Directory.GetCurrentDirectory()+@"\config\setari_curente.txt"))
				{
					StreamReader SR=File.OpenText(Directory.GetCurrentDirectory()+@"\config\setari_curente.txt");
					string	lines;
					while ((lines=SR.ReadLine())!=null)
					{
						// The line must begin with the 7-character "Limbaj:" and have more than 8
						// characters; the rest, trimmed of spaces and tabs, is the language name.
						if(lines.IndexOf("Limbaj:")==0 && lines.Length>8)
						{
							limbaj=lines.Substring(7).Trim().Trim('\t');
							if(limbaj != "romana")
							{
								if(File.Exists(Directory.GetCurrentDirectory()+@"\config\limbaje.txt"))
								{
									StreamReader SR1=File.OpenText(Directory.GetCurrentDirectory()+@"\config\limbaje.txt");
									string	lines1;
									string[] items;
									while ((lines1=SR1.ReadLine())!=null)
									{
										// limbaje.txt lines are index, tab, name; the first line
										// whose name matches supplies the index.
										items=lines1.Split('\t');
										if(items.Length>1 && items[1]==limbaj)
										{
											index_limbaj=int.Parse(items[0]);
											break;
										}
									}
									SR1.Close();
								}
								if(index_limbaj>0 && File.Exists(Directory.GetCurrentDirectory()+@"\config\meniu.txt"))
								{
									StreamReader SR1=File.OpenText(Directory.GetCurrentDirectory()+@"\config\meniu.txt");
									string	lines1;
									string[] items;
									while ((lines1=SR1.ReadLine())!=null)
									{
										items=lines1.Split('\t');
										// meniu.txt column 3 holds the designed caption and column
										// index+3 its translation, so index 2 replaces items[3]
										// with items[5] and needs at least 6 fields.
										if(items.Length>index_limbaj+3)
											ProcessControls(this,items[3],items[index_limbaj+3]);
									}
									SR1.Close();
								}
							}
						}
					}
					SR.Close();
				}
			}
			else if(oldL!=newL)
			{
				if(File.Exists(Directory.GetCurrentDirectory()+@"\config\limbaje.txt"))
				{
					StreamReader SR1=File.OpenText(Directory.GetCurrentDirectory()+@"\config\limbaje.txt");
					string	lines1;
					string[] items;
					// -1 marks a language not found; the captions are translated only if both are
					// found.
					int old=-1,newl=-1;
					while ((lines1=SR1.ReadLine())!=null)
					{
						items=lines1.Split('\t');
						if(items.Length>1 && items[1]==oldL)
						{
							old=int.Parse(items[0]);
						}
						else if(items.Length>1 && items[1]==newL)
						{
							newl=int.Parse(items[0]);
						}
					}
					SR1.Close();
					if(old>=0 && newl>=0 && File.Exists(Directory.GetCurrentDirectory()+@"\config\meniu.txt"))
					{
						StreamReader SR=File.OpenText(Directory.GetCurrentDirectory()+@"\config\meniu.txt");
						string	lines;
						string[] items1;
						while ((lines=SR.ReadLine())!=null)
						{
							items1=lines.Split('\t');
							// For old=1 and newl=2, a line needs more than 5 fields, and items1[4]
							// is replaced by items1[5].
							if(items1.Length>Math.Max(old,newl)+3)
								ProcessControls(this,items1[old+3],items1[newl+3]);
						}
						SR.Close();
					}
				}
			}
		}

		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void puncteexistente_int_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SubItems[1] is the zero-width Id column, which names the icon file
			// image/GIF/<id>.gif (the picture library takes no backslashes under Mono).
			if(puncteexistente_int.SelectedItems.Count>0)
				this.imagine_int.Image=Image.FromFile(Path.Combine(Directory.GetCurrentDirectory(),"image","GIF")+Path.DirectorySeparatorChar+puncteexistente_int.Items[puncteexistente_int.SelectedIndices[0]].SubItems[1].Text+".gif");
		}

		/// <summary>
		/// Same lookup as the local list: the hidden Id column names the GIF under image/GIF.
		/// </summary>
		private void puncteexistente_ext_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(puncteexistente_ext.SelectedItems.Count>0)
				this.imagine_ext.Image=Image.FromFile(Path.Combine(Directory.GetCurrentDirectory(),"image","GIF")+Path.DirectorySeparatorChar+puncteexistente_ext.Items[puncteexistente_ext.SelectedIndices[0]].SubItems[1].Text+".gif");
		}

		/// <summary>
		/// "&gt;" copies the selected local type into the central list and queues it for Save.
		/// </summary>
		private void xpButton3_Click(object sender, System.EventArgs e)
		{
			if(puncteexistente_int.SelectedItems.Count>0)
			{
				// Duplicate check compares only the names in column 0, lower-cased.
				for(int i=0;i<puncteexistente_ext.Items.Count;i++)
					if(puncteexistente_ext.Items[i].SubItems[0].Text.ToLower()==puncteexistente_int.SelectedItems[0].SubItems[0].Text.ToLower())
					{
						MessageBox.Show("Acest tip de punct exista deja printre cele centrale!");
						return;
					}
				this.puncteexistente_ext.Items.Add(new ListViewItem(new string[] {puncteexistente_int.SelectedItems[0].SubItems[0].Text,puncteexistente_int.SelectedItems[0].SubItems[1].Text}));
				externe_noi+=puncteexistente_int.SelectedItems[0].SubItems[0].Text+"\t"+puncteexistente_int.SelectedItems[0].SubItems[1].Text+"\n";
			}
			else
			{
				MessageBox.Show("Nu ati selectat nici un tip de punct local pentru a fi facut central");
			}
		}

		/// <summary>
		/// "&lt;" does the reverse: it copies the selected central type into the local list and
		/// queues it for Save.
		/// </summary>
		private void xpButton4_Click(object sender, System.EventArgs e)
		{
			if(puncteexistente_ext.SelectedItems.Count>0)
			{
				for(int i=0;i<puncteexistente_int.Items.Count;i++)
					if(puncteexistente_int.Items[i].SubItems[0].Text.ToLower()==puncteexistente_ext.SelectedItems[0].SubItems[0].Text.ToLower())
					{
						MessageBox.Show("Acest tip de punct exista deja printre cele locale!");
						return;
					}
				this.puncteexistente_int.Items.Add(new ListViewItem(new string[] {puncteexistente_ext.SelectedItems[0].SubItems[0].Text,puncteexistente_ext.SelectedItems[0].SubItems[1].Text}));
				interne_noi+=puncteexistente_ext.SelectedItems[0].SubItems[0].Text+"\t"+puncteexistente_ext.SelectedItems[0].SubItems[1].Text+"\n";
			}
			else
			{
				MessageBox.Show("Nu ati selectat nici un tip de punct central pentru a fi facut local");
			}
		}

		/// <summary>
		/// Save applies the queued copies to the owning forms and the definition files; nothing
		/// happens for an empty buffer.
		/// </summary>
		private void xpButton1_Click(object sender, System.EventArgs e)
		{
		if(interne_noi.Length>1)
		{
			// Trimming removes the leading "\n" sentinel and the final newline; a record without
			// exactly one tab is skipped.
			string[] item=interne_noi.Trim('\n').Split('\n');
			for(int i=0;i<item.Length;i++)
			{
				string[] descr=item[i].Split('\t');
				if(descr.Length==2)
				{
					// Local types are added both to the tippunct list and to PointTypeList on the
					// form three parinte levels up.
					parinte.parinte.parinte.tippunct.Items.Add(descr[0]);
					parinte.parinte.parinte.PointTypeList.Items.Add(new ListViewItem(new string[] {descr[0],descr[1]}));
				}
			}
			// CreateText truncates the file, which is then rewritten from the whole PointTypeList list
			// rather than only the new entries.
			using(StreamWriter SaveFile=File.CreateText(Directory.GetCurrentDirectory()+@"\image\puncte_definite.txt"))
			{
				for(int j=0;j<parinte.parinte.parinte.PointTypeList.Items.Count;j++)
				{
					SaveFile.Write(parinte.parinte.parinte.PointTypeList.Items[j].SubItems[0].Text+"\t"+parinte.parinte.parinte.PointTypeList.Items[j].SubItems[1].Text+"\r\n");
					SaveFile.Flush();
				}
			}

		}
		// Central types are added to the parent's puncteexistente, to tippunct and PointTypeList
		// two levels up, and are passed to addtip.
		if(externe_noi.Length>1)
		{
			string[] item=externe_noi.Trim('\n').Split('\n');
			for(int i=0;i<item.Length;i++)
			{
				string[] descr=item[i].Split('\t');
				if(descr.Length==2)
				{
					parinte.puncteexistente.Items.Add(new ListViewItem(new string[] {descr[0],descr[1]}));
					parinte.parinte.tippunct.Items.Add(descr[0]);
					parinte.parinte.PointTypeList.Items.Add(new ListViewItem(new string[] {descr[0],descr[1]}));
					parinte.parinte.addtip(descr[0],descr[1]);
				}
			}
			// Each line written is name, tab, id, CRLF, taken from every row of the central
			// PointTypeList.
			using(StreamWriter SaveFile=File.CreateText(Directory.GetCurrentDirectory()+@"\image\puncte_definite_centrale.txt"))
			{
				for(int j=0;j<parinte.parinte.PointTypeList.Items.Count;j++)
				{
					SaveFile.Write(parinte.parinte.PointTypeList.Items[j].SubItems[0].Text+"\t"+parinte.parinte.PointTypeList.Items[j].SubItems[1].Text+"\r\n");
					SaveFile.Flush();
				}
			}

		}
		// Resetting the buffers keeps a second Save from adding the same types again.
		interne_noi="\n";
		externe_noi="\n";
		}
	}
}
