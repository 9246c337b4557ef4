/*
 * Shows a small dialog for renaming a central geofence. On construction it lays out the controls
 * and translates their captions using tab-separated config files read from the working directory.
 * Save trims and checks the new name locally, then asks the parent form's verificaregeof and
 * renamegeof, branching on whether each reply contains "R:DA" or "R:NU". After a successful rename
 * it rebuilds the parent's cbx_geof list with the new name and moves the old name's local files.
 * The parent form is shared state: its cbx_geof is rewritten and its cbx_harta text picks the
 * folder for the files.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Joaqs.UI;
using System.IO;
using System.Web;
//
// Geofencing
//
namespace SELNODEX
{
	public class rengeof_central : System.Windows.Forms.Form
	{
		private Joaqs.UI.InputTextBox inputTextBox2;
		private Joaqs.UI.XpButton xpButton1;
		private Joaqs.UI.XpButton xpButton2;
		private Joaqs.UI.InputTextBox inputTextBox1;
		/// <summary>
		/// Nothing in this class writes oldnume's text. Whatever it holds when Save is clicked is
		/// sent as the old name and used to build the file names to move.
		/// </summary>
		internal Joaqs.UI.InputTextBox oldnume;
		internal Joaqs.UI.InputTextBox newnume;

		/// <summary>
		/// The default "romana" means no translation. index_limbaj stays 0 unless limbaje.txt maps
		/// the configured language to a number.
		/// </summary>
		internal string limbaj="romana";
		internal int index_limbaj=0;
		internal geof_centrale parinte=null;

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		public rengeof_central(geof_centrale parinte)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			setlanguage(0,"","");

			// This is assigned after setlanguage, which never reads it; only the Save handler uses
			// it.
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
            this.oldnume = new Joaqs.UI.InputTextBox();
            this.inputTextBox2 = new Joaqs.UI.InputTextBox();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.xpButton2 = new Joaqs.UI.XpButton();
            this.inputTextBox1 = new Joaqs.UI.InputTextBox();
            this.newnume = new Joaqs.UI.InputTextBox();
            this.SuspendLayout();
            // 
            // oldnume
            // 
            this.oldnume.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.oldnume.Location = new System.Drawing.Point(125, 4);
            this.oldnume.Name = "oldnume";
            this.oldnume.ReadOnly = true;
            this.oldnume.Size = new System.Drawing.Size(226, 20);
            this.oldnume.TabIndex = 0;
            // 
            // inputTextBox2
            // 
            this.inputTextBox2.Location = new System.Drawing.Point(2, 4);
            this.inputTextBox2.Name = "inputTextBox2";
            this.inputTextBox2.ReadOnly = true;
            this.inputTextBox2.Size = new System.Drawing.Size(120, 20);
            this.inputTextBox2.TabIndex = 1;
            this.inputTextBox2.Text = "Old name";
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new System.Drawing.Point(177, 52);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(92, 24);
            this.xpButton1.TabIndex = 2;
            this.xpButton1.Text = "Cancel";
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // xpButton2
            // 
            this.xpButton2.Location = new System.Drawing.Point(83, 52);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(92, 24);
            this.xpButton2.TabIndex = 2;
            this.xpButton2.Text = "Save";
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // inputTextBox1
            // 
            this.inputTextBox1.Location = new System.Drawing.Point(2, 28);
            this.inputTextBox1.Name = "inputTextBox1";
            this.inputTextBox1.ReadOnly = true;
            this.inputTextBox1.Size = new System.Drawing.Size(120, 20);
            this.inputTextBox1.TabIndex = 1;
            this.inputTextBox1.Text = "New name";
            // 
            // newnume
            // 
            this.newnume.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.newnume.Location = new System.Drawing.Point(125, 28);
            this.newnume.Name = "newnume";
            this.newnume.Size = new System.Drawing.Size(226, 20);
            this.newnume.TabIndex = 0;
            // 
            // rengeof_central
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(353, 79);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.inputTextBox2);
            this.Controls.Add(this.oldnume);
            this.Controls.Add(this.xpButton2);
            this.Controls.Add(this.inputTextBox1);
            this.Controls.Add(this.newnume);
            this.Name = "rengeof_central";
            this.Text = "Rename a central geofence";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	
		/// <summary>
		/// Works depth-first and replaces only exact, case-sensitive matches. Because every
		/// meniu.txt row is applied in file order, text changed by one row can be changed again by
		/// a later row whose source equals it.
		/// </summary>
		public void ProcessControls(Control ctrl, string oldt, string newt)
		{
			if(ctrl.Text==oldt)
			{
				ctrl.Text = newt;
			}
			foreach(Control c in ctrl.Controls)
			{
				if(c.Text==oldt)
				{
					c.Text = newt;
				}
				// Menu strips and list views are found by the lowercased type name, so their menu
				// items and column headers, which are not child controls, are reached too.
				if(c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
				{
					SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
				}
				if(c.GetType().ToString().ToLower().IndexOf("listview")>=0)
				{
					foreach(ColumnHeader ch in ((ListView)(c)).Columns)
					{
						if(ch.Text==oldt)
						{
							ch.Text = newt;
						}
					}
				}
				ProcessControls(c, oldt, newt);
			}
		}

		/// <summary>
		/// Only ToolStripMenuItem entries are renamed; other item types are passed over, and their
		/// sub-items are never visited. An exception is shown in a message box instead of reaching
		/// the caller.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
		{
			try
			{
				foreach (object item in dropDownItems)
				{
					ToolStripMenuItem tmi = item as ToolStripMenuItem;
					if (tmi != null)
					{
						if (tmi.Text == oldt)
						{
							tmi.Text = newt;
						}
						if (tmi.HasDropDownItems)
						{
							SetToolStripItems(tmi.DropDownItems, oldt, newt);
						}
					}
				}

			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// With tip 0 it applies the language from setari_curente.txt. Any other tip translates
		/// from oldL to newL and does nothing when the two are equal.
		/// </summary>
		internal void setlanguage(int tip, string oldL, string newL)
		{
			if(tip==0)
			{ //setare initiala
				if(System.IO.File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt"))
				{
					StreamReader sr = System.IO.File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
					string input= null;

					while ((input=sr.ReadLine())!=null)
					{
						// The line must begin with "Limbaj:" and be longer than 8 characters.
						// "Limbaj:\tenglish" gives "english" after the trims.
						if(input.IndexOf("Limbaj:")==0 && input.Length>8)
						{
							limbaj=input.Substring(7).Trim().Trim('\t');
							if(limbaj!="romana")
							{
								if(System.IO.File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt"))
								{
									StreamReader sr1 = System.IO.File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
									string input1= null;
									string[] output= null;


									while ((input1=sr1.ReadLine())!=null)
									{
										output=input1.Split(new char[] {'\t'});
										// In limbaje.txt, column 0 holds the numeric index and
										// column 1 the language name. If no row matches,
										// index_limbaj stays 0 and the meniu.txt step below is
										// skipped.
										if(output.Length>1 && output[1]==limbaj)
										{
											index_limbaj=int.Parse(output[0]);
											break;
										}
									}
									sr1.Close();
								}
								if(index_limbaj>0 && System.IO.File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt"))
								{
									StreamReader srm = System.IO.File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
									string input1= null;
									string[] output= null;

									while ((input1=srm.ReadLine())!=null)
									{
										output=input1.Split(new char[] {'\t'});
										// Each line of meniu.txt has translations starting at
										// column 3. Column 3 is the Romanian text the designer
										// strings are matched against, and column index_limbaj+3 is
										// the target language. For example, index 2 reads column 5.
										// A line with fewer columns is skipped.
										if (output.Length > index_limbaj + 3) ProcessControls(this, output[3], output[index_limbaj+3]);
									}
									srm.Close();
								}
							}
						}
					}
					sr.Close();
				}
			}
			else
			{
				if(oldL!=newL)
				{
					if(System.IO.File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt"))
					{
						StreamReader sr = System.IO.File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
						string input= null;
						string[] output= null;
						int oldindex=-1;
						int newindex=-1;

						while ((input=sr.ReadLine())!=null)
						{
							output=input.Split(new char[] {'\t'});
							// Because of the else-if, a row naming oldL is never also checked
							// against newL. When several rows match, the last one read wins.
							if(output.Length>1 && output[1]==oldL)
							{
								oldindex=int.Parse(output[0]);
							}
							else
								if(output.Length>1 && output[1]==newL)
							{
								newindex=int.Parse(output[0]);
							}
						}
						sr.Close();
						// Unlike the initial path, index 0 is accepted here, so switching back to
						// the column-3 language works.
						if(oldindex>=0 && newindex>=0 && System.IO.File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt"))
						{
							StreamReader srm = System.IO.File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
							string input1= null;
							string[] output1= null;

							while ((input1=srm.ReadLine())!=null)
							{
								output1=input1.Split(new char[] {'\t'});
								// With oldindex 0 and newindex 2, a row needs at least 6 columns,
								// and its column 3 text is replaced by its column 5 text.
								if (output1.Length > Math.Max(oldindex, newindex) + 3) ProcessControls(this, output1[oldindex+3], output1[newindex+3]);
							}
							srm.Close();
						}
					}
				}
			}

		}
		/// <summary>
		/// Closes without contacting the parent or touching any files.
		/// </summary>
		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			string s;
			int i;
			// The trimmed name is written back, so the checks, the server request, the list entry
			// and the file names all use the same text.
			newnume.Text=newnume.Text.Trim();
			if(newnume.Text.Length<1)
			{
				MessageBox.Show("Nu ati introdus nimic la noul nume noului geofence");
				return;
			}
			// The name later becomes part of file names, so characters that are invalid there are
			// rejected first.
			if(newnume.Text.IndexOfAny(Path.GetInvalidFileNameChars())>=0)
			{
				MessageBox.Show("Noul nume contine caractere nepermise");
				return;
			}
			// This local duplicate check compares exact, case-sensitive strings against every
			// entry in the parent's list.
			for(i=0; i<parinte.cbx_geof.Items.Count; i++)
			{
				if(parinte.cbx_geof.Items[i].ToString()==newnume.Text)
				{
					MessageBox.Show("Exista deja un geofence cu acest nume");
					return;
				}
			}
            s = parinte.verificaregeof(newnume.Text);
            // "R:DA" is tested before "R:NU". A reply containing neither shows nothing and leaves
            // the dialog open.
            if (s.IndexOf("R:DA") >= 0)
            {
                MessageBox.Show("Exista deja un geofence central cu acest nume");
            }
            else if (s.IndexOf("R:NU") >= 0)
            {
                s = parinte.renamegeof(oldnume.Text, newnume.Text);
                // The server rename must succeed before anything local changes. On failure, the
                // list and files are left as they were.
                if (s.IndexOf("R:DA") >= 0)
                {
                    // The list is hidden while it is rebuilt. All entries are copied into an
                    // array, the one at the parent's SelectedIndex is taken as the renamed one,
                    // and the list is refilled in the same order.
                    parinte.cbx_geof.Visible = false;
                    string[] mas = new string[parinte.cbx_geof.Items.Count];
                    int i1;
                    for (i1 = 0; i1 < mas.Length; i1++) mas[i1] = parinte.cbx_geof.Items[i1].ToString();
                    mas[parinte.cbx_geof.SelectedIndex] = newnume.Text;
                    parinte.cbx_geof.Items.Clear();
                    for (i1 = 0; i1 < mas.Length; i1++) parinte.cbx_geof.Items.Add(mas[i1]);
                    parinte.cbx_geof.Text = newnume.Text;
                    parinte.cbx_geof.Visible = true;

                    // Four files named after the geofence (.txt, .tif, .mas, .lnl) live under
                    // geofencing_centrale in the folder named by cbx_harta. Each one is moved only
                    // if it exists, so a missing file is skipped.
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + oldnume.Text + ".txt"))
                        File.Move(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + oldnume.Text + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + newnume.Text + ".txt");
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + oldnume.Text + ".tif"))
                        File.Move(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + oldnume.Text + ".tif", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + newnume.Text + ".tif");
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + oldnume.Text + ".mas"))
                        File.Move(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + oldnume.Text + ".mas", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + newnume.Text + ".mas");
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + oldnume.Text + ".lnl"))
                        File.Move(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + oldnume.Text + ".lnl", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing_centrale" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + newnume.Text + ".lnl");

                    // The dialog closes only after a successful rename. Every rejection path
                    // returns and keeps it open for another try.
                    Close();
                }
                else
                {
                    MessageBox.Show("Eroare de comunicare cu serverele centrale!");
                }
            }
        }
	}
}
