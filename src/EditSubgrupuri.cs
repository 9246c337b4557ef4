/*
 * A small dialog that edits the name and details of the subgroup selected in the parent EditGroup
 * form's subgroup list. When it is built, it relabels its own controls from tab-separated files in
 * the working directory's config folder, using the language saved in setari_curente.txt. Calling
 * setlanguage with a nonzero tip instead swaps labels between two named languages. Save checks
 * both text boxes through the parent and sends them, with the selected row's first-column id, to
 * the server picked in the parent's server list. The reply is saved to temp/updates.txt and loaded
 * into the parent's container control, and an exact OK reply updates the row's second column.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace SELNODEX
{
	public class EditSubgrupuri : Form
	{
		private Joaqs.UI.XpButton xpButton2;
		private Label label1;
		private Joaqs.UI.XpButton SaveButton;
		/// <summary>
		/// Save reads this form's subgroup list, server list, user box and container, so it must be
		/// non-null.
		/// </summary>
		private EditGroup parinte;
		internal Joaqs.UI.XpTextBox SubgrupText;
		internal Joaqs.UI.XpTextBox Descriere;
		private Label label2;
		/// <summary>
		/// Stays "romana" when no Limbaj line is found, and in that case no relabelling happens.
		/// </summary>
		internal string limbaj = "romana";
		/// <summary>
		/// Column number of limbaj in limbaje.txt; it stays 0 unless a match is found, and 0 skips
		/// the meniu.txt pass.
		/// </summary>
		internal int index_limbaj = 0;
		private System.ComponentModel.Container components = null;
		
		public EditSubgrupuri(EditGroup parinte)
		{
			this.parinte = parinte;
			InitializeComponent();
			// tip 0 reads the saved language and translates from the default labels.
			setlanguage(0,"","");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components!=null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
            this.SaveButton = new Joaqs.UI.XpButton();
            this.xpButton2 = new Joaqs.UI.XpButton();
            this.SubgrupText = new Joaqs.UI.XpTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Descriere = new Joaqs.UI.XpTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // SaveButton
            // 
            this.SaveButton.BackColor = System.Drawing.Color.White;
            this.SaveButton.ForeColor = System.Drawing.Color.Black;
            this.SaveButton.Location = new System.Drawing.Point(73, 86);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(97, 23);
            this.SaveButton.TabIndex = 0;
            this.SaveButton.Text = "Save";
            this.SaveButton.UseVisualStyleBackColor = false;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // xpButton2
            // 
            this.xpButton2.ForeColor = System.Drawing.Color.Black;
            this.xpButton2.Location = new System.Drawing.Point(183, 86);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(97, 23);
            this.xpButton2.TabIndex = 0;
            this.xpButton2.Text = "Exit";
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // SubgrupText
            // 
            this.SubgrupText.BackColor = System.Drawing.Color.PapayaWhip;
            this.SubgrupText.ForeColor = System.Drawing.Color.Black;
            this.SubgrupText.Location = new System.Drawing.Point(121, 12);
            this.SubgrupText.Name = "SubgrupText";
            this.SubgrupText.Size = new System.Drawing.Size(230, 20);
            this.SubgrupText.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(4, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "Subgroup";
            // 
            // Descriere
            // 
            this.Descriere.BackColor = System.Drawing.Color.PapayaWhip;
            this.Descriere.ForeColor = System.Drawing.Color.Black;
            this.Descriere.Location = new System.Drawing.Point(121, 44);
            this.Descriere.Name = "Descriere";
            this.Descriere.Size = new System.Drawing.Size(230, 20);
            this.Descriere.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(4, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 14);
            this.label2.TabIndex = 6;
            this.label2.Text = "Details";
            // 
            // EditSubgrupuri
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(353, 115);
            this.Controls.Add(this.Descriere);
            this.Controls.Add(this.SubgrupText);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.xpButton2);
            this.Name = "EditSubgrupuri";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Subgroups";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		
		//--------Language
		public void ProcessControls(Control ctrl, string oldt, string newt)
		{
			// Matching compares the whole text exactly, so a control is relabelled only when its
			// text equals oldt.
			if (ctrl.Text==oldt) 
			{
				ctrl.Text=newt;
			}
			foreach (Control item in ctrl.Controls)
			{
				if (item.Text == oldt) 
				{
					item.Text = newt;
				}
			
				// Menu strip items and list view column headers are not in Controls, so they are
				// walked separately here.
				if (item.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
				{
					SetToolStripItems(((MenuStrip)item).Items, oldt, newt);
				}
			
				if (item.GetType().ToString().ToLower().IndexOf("listview")>=0)
				{
					foreach (ColumnHeader item2 in ((ListView)item).Columns)
					{
						if (item2.Text == oldt) 
						{
							item2.Text = newt;
						}
					}
				}
				// Recursion reaches nested containers; it rechecks item itself, which changes
				// nothing after a replacement unless oldt equals newt.
				ProcessControls(item, oldt, newt);
			}	
		}
		private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
		{
			// Any exception ends the walk of this collection and is shown in a message box.
			try
			{
				foreach (object item in dropDownItems)
				{
					// Items that are not ToolStripMenuItem, such as separators, are skipped.
					ToolStripMenuItem menuItem = item as ToolStripMenuItem;
					if (menuItem != null)
					{
						if (menuItem.Text==oldt) 
						{
							menuItem.Text=newt;
						}
						if (menuItem.HasDropDownItems)
						{
							SetToolStripItems(menuItem.DropDownItems, oldt, newt);
						}
					}	
				}
			}
			catch(Exception e1)
			{
				MessageBox.Show(e1.Message,"SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		
		internal void setlanguage(int tip, string oldL, string newL)
		{
			if (tip==0)
			{

				if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"setari_curente.txt"))
				{
					System.IO.StreamReader reader=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"setari_curente.txt");
					string line=null;
					while ((line=reader.ReadLine())!=null)
					{
						// The value after the 7-character prefix is trimmed, so "Limbaj:\tenglish"
						// gives "english".
						if ( line.IndexOf("Limbaj:")==0 && line.Length>8)
						{
							limbaj=line.Substring(7).Trim().Trim('\t');
							if (limbaj!="romana")
							{
								if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt"))
								{
									System.IO.StreamReader reader1=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt");
									string line1=null;
									string[] temp1 = null;
									while ((line1=reader1.ReadLine())!=null)
									{
										// limbaje.txt lines are number, tab, name, and the first
										// line whose name matches wins.
										temp1=line1.Split('\t');
										if (temp1.Length>1 && temp1[1]==limbaj)
										{
											index_limbaj=int.Parse(temp1[0]);
											break;
										}
									}
									reader1.Close();    		
								}
							
								if (index_limbaj>0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt"))
								{
									System.IO.StreamReader reader1=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt");
									string line1=null;
									string[] temp1 = null;
									while ((line1=reader1.ReadLine())!=null)
									{
										temp1=line1.Split('\t');
										
										// meniu.txt rows keep the default label in column 3 and
										// language n's label in column n+3; with index_limbaj 2, a
										// row needs at least 6 columns and column 3 maps to column
										// 5.
										if (temp1.Length>index_limbaj+3)
										{
											if (temp1.Length > index_limbaj + 3) ProcessControls(this,temp1[3],temp1[index_limbaj+3]);
										}
									}
									reader1.Close();    		
								}
							}
						}
					}
					reader.Close();
				}
			}
			else
			{
				// A nonzero tip translates straight from oldL to newL, and equal names do nothing.
				if (oldL!=newL && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt"))
				{
					System.IO.StreamReader reader1=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt");
					string line1=null;
					string[] temp1 = null;
					int old2=-1;
					int new2=-1;
					while ((line1=reader1.ReadLine())!=null)
					{
						temp1=line1.Split('\t');
						// Because of the else, a line that matches oldL is never tested against
						// newL; later matching lines overwrite earlier ones.
						if (temp1.Length>1 && temp1[1]==oldL)
						{
							old2=int.Parse(temp1[0]);
						}
						else
						{
							if (temp1.Length>1 && temp1[1]==newL)
							{
								new2=int.Parse(temp1[0]);
								
							}
						}
					}
					reader1.Close();    		
				
					// Both languages must be found; with old2 1 and new2 2, text equal to column 4
					// becomes column 5.
					if (old2>=0 && new2>=0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt"))
					{
						System.IO.StreamReader reader2=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt");
						string line2=null;
						string[] temp2 = null;
						while ((line2=reader2.ReadLine())!=null)
						{
							temp2=line2.Split('\t');
							
							if (temp2.Length>old2+3 && temp2.Length>new2+3)
							{
								if (temp2.Length > Math.Max(old2, new2) + 3) ProcessControls(this,temp2[old2+3],temp2[new2+3]);
							}
						}
						reader2.Close();    		
					}
				}
			}				
		}
		private void SaveButton_Click(object sender, EventArgs e)
		{
			// A false result from the parent's check ends the save with no message from this
			// method.
			if (!parinte.VerificareCaractere(SubgrupText.Text,1))
			{
				return;
			}
			if (!parinte.VerificareCaractere(Descriere.Text,1))
			{
				return;
			}

			if (parinte.lst_subgrupuri.SelectedItems.Count==0)
			{
				MessageBox.Show("You have no selected subgroup!!!");
				return;
			}

			// The selected row's first column is sent as id_subgrup.
			string index = parinte.lst_subgrupuri.SelectedItems[0].SubItems[0].Text;

			// servere holds tab-separated hosts, indexed by the server list's selected index.
			string[] temp = parinte.servere.Split('\t');
			System.Net.WebClient a = new System.Net.WebClient();
			try
			{
				// Every query value is escaped with Uri.EscapeDataString, and the reply overwrites
				// temp/updates.txt.
				a.DownloadFile("http://"+temp[parinte.server.SelectedIndex] + "/gps/update_g_sg.php?usss="+Uri.EscapeDataString(parinte.user.Text)+"&tip=upsg&id_subgrup="+Uri.EscapeDataString(index)+"&subgrup="+Uri.EscapeDataString(SubgrupText.Text)+"&descriere="+Uri.EscapeDataString(Descriere.Text),System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"temp"+System.IO.Path.DirectorySeparatorChar+"updates.txt");
			}
			catch(System.Net.WebException e1)
			{
				// Only WebException is caught here; on failure the parent's list is left
				// unchanged.
				MessageBox.Show(e1.Message,"SaveButton_Click",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			parinte.container.LoadFile(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"temp"+System.IO.Path.DirectorySeparatorChar+"updates.txt",RichTextBoxStreamType.PlainText);

			string strContent=parinte.container.Text;
			// Success needs this exact reply; any other reply is shown with the html and body
			// wrappers stripped.
			if (parinte.container.Text!="<html><body>OK</body></html>")
			{
				MessageBox.Show(strContent.Replace("<html><body>","").Replace("</body></html>",""));	
			}
			else
			{
				// Only the second column is refreshed; the details text is not written to the row.
				parinte.lst_subgrupuri.SelectedItems[0].SubItems[1].Text=SubgrupText.Text;	
			}
		}

		private void xpButton2_Click(object sender, EventArgs e)
		{
			// Closes without saving anything.
			Close();
		}
	}
}
