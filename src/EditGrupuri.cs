/*
 * Provides a small dialog for renaming an existing group and assigning it to a company picked from
 * a drop-down, working through the EditGroup form passed to its constructor. After the controls
 * are built, their captions are translated using tab-separated files in the config folder under
 * the current directory. Translation walks the whole control tree and swaps any caption that
 * exactly matches one language's text for another's. On Save, the inputs are checked through the
 * parent and the company name is mapped to its id. A name already used in the same company is
 * refused, the change is sent to the server selected in the parent, and the parent's selected row
 * is updated only after an exact OK reply.
 */
namespace SELNODEX
{
	using System;
	using System.IO;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Net;
	using Joaqs.UI;

	public class EditGrupuri : System.Windows.Forms.Form
	{		
		private System.ComponentModel.Container components = null;
		private Joaqs.UI.XpButton xpButton2;
		private System.Windows.Forms.Label label1;
		private Joaqs.UI.XpButton SaveButton;
		/// <summary>
		/// Parent form that supplies the group and company lists, the server list, the user name
		/// and the text box used to read the server reply.
		/// </summary>
		private EditGroup parinte;
		internal Joaqs.UI.XpTextBox GrupText;
		internal System.Windows.Forms.ComboBox ComboFirme;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Language name read from setari_curente.txt; "romana" means the designer captions stay as
		/// they are.
		/// </summary>
		internal string limbaj = "romana";
		/// <summary>
		/// Column index of limbaj in limbaje.txt; 0 leaves the default captions in place.
		/// </summary>
		internal int index_limbaj = 0;

		public EditGrupuri(EditGroup parinte)
		{			
			this.parinte = parinte;
			InitializeComponent();
			// Must run after InitializeComponent, because translation only reaches controls
			// already added to this.Controls.
			setlanguage(0,"","");
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}		

		private void InitializeComponent()
		{
			this.SaveButton = new Joaqs.UI.XpButton();
			this.xpButton2 = new Joaqs.UI.XpButton();
			this.GrupText = new Joaqs.UI.XpTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ComboFirme = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// SaveButton
			// 
			this.SaveButton.BackColor = System.Drawing.Color.White;
			this.SaveButton.ForeColor = System.Drawing.Color.Black;
			this.SaveButton.Location = new System.Drawing.Point(41, 84);
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.Size = new System.Drawing.Size(100, 23);
			this.SaveButton.TabIndex = 0;
			this.SaveButton.Text = "Save";
			this.SaveButton.UseVisualStyleBackColor = false;
			this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
			// 
			// xpButton2
			// 
			this.xpButton2.ForeColor = System.Drawing.Color.Black;
			this.xpButton2.Location = new System.Drawing.Point(151, 84);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(100, 23);
			this.xpButton2.TabIndex = 0;
			this.xpButton2.Text = "Exit";
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			// 
			// GrupText
			// 
			this.GrupText.BackColor = System.Drawing.Color.PapayaWhip;
			this.GrupText.ForeColor = System.Drawing.Color.Black;
			this.GrupText.Location = new System.Drawing.Point(74, 12);
			this.GrupText.Name = "GrupText";
			this.GrupText.Size = new System.Drawing.Size(214, 20);
			this.GrupText.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(-2, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 14);
			this.label1.TabIndex = 2;
			this.label1.Text = "Group";
			// 
			// ComboFirme
			// 
			this.ComboFirme.BackColor = System.Drawing.Color.PapayaWhip;
			this.ComboFirme.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ComboFirme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboFirme.ForeColor = System.Drawing.Color.Black;
			this.ComboFirme.Location = new System.Drawing.Point(74, 50);
			this.ComboFirme.Name = "ComboFirme";
			this.ComboFirme.Size = new System.Drawing.Size(216, 21);
			this.ComboFirme.Sorted = true;
			this.ComboFirme.TabIndex = 5;
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(-2, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(82, 14);
			this.label2.TabIndex = 4;
			this.label2.Text = "Enterprise";
			// 
			// EditGrupuri
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(292, 113);
			this.Controls.Add(this.ComboFirme);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.GrupText);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.SaveButton);
			this.Controls.Add(this.xpButton2);
			this.Name = "EditGrupuri";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Edit Groups";
			this.ResumeLayout(false);
			this.PerformLayout();

		}			

		/// <summary>
		/// Replaces only whole-text matches, recursing into every child control, menu strip items
		/// and list view column headers.
		/// </summary>
		public void ProcessControls(Control ctrl, string oldt, string newt)
		{
			if(ctrl.Text == oldt){ctrl.Text = newt;}
			foreach (Control c in ctrl.Controls)
			{
				if(c.Text == oldt){c.Text = newt;}
				if(c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
				{
					SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
				}
				if(c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
				{
					foreach(ColumnHeader ch in ((ListView)c).Columns)
					{
						if(ch.Text == oldt){ch.Text = newt;}
					}
				}
				ProcessControls(c, oldt, newt);
			}
		}

		/// <summary>
		/// Items that are not ToolStripMenuItem, such as separators, are skipped; an exception
		/// shows a message box and stops the remaining items.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt) 
		{
			try
			{
				foreach (var item in dropDownItems) 
				{
					var menuItem = item as ToolStripMenuItem;
					if (menuItem != null) 
					{
						if (menuItem.Text == oldt) 
						{
							menuItem.Text = newt;
						}
						if (menuItem.HasDropDownItems) 
						{
							this.SetToolStripItems(menuItem.DropDownItems, oldt, newt);
						}
					}
				}
			}
			catch(Exception ex){MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Hand);}
		}
		/// <summary>
		/// tip=0 are semnificatia limba initiala la incarcarea aplicatiei
		/// tip=1 schimb limba oldL -> newL
		/// </summary>
		internal void setlanguage(int tip, string oldL, string newL)
		{						
			// -1 marks a language name not found in limbaje.txt.
			int index_oldLimba = -1, index_newLimba = -1;
			if(tip == 0)
			{
				if(File.Exists(Directory.GetCurrentDirectory()+@"\config\setari_curente.txt"))
				{
					StreamReader reader = File.OpenText(Directory.GetCurrentDirectory()+@"\config\setari_curente.txt");
					string input=null;
					while ((input=reader.ReadLine())!=null) 
					{
						// "Limbaj:" is 7 characters, so Length > 8 requires at least two
						// characters after it; "Limbaj:\tenglish" yields "english" once the tab is
						// trimmed.
						if (input.IndexOf("Limbaj:")==0 && input.Length > 8)
						{
							limbaj=input.Substring(7).Trim().Trim('\t');
							if(limbaj != "romana")
							{
								if(File.Exists(Directory.GetCurrentDirectory()+@"\config\limbaje.txt"))
								{
									string line = null;
									StreamReader reader1 = File.OpenText(Directory.GetCurrentDirectory()+@"\config\limbaje.txt");
									string[] elems = null;
									while ((line=reader1.ReadLine())!=null) 
									{
										elems = line.Split('\t');
										// Each limbaje.txt line is the index, a tab and then the
										// name; the first matching name wins.
										if(elems.Length > 1 && elems[1] == limbaj)
										{
											index_limbaj = int.Parse(elems[0]);
											break;
										}
									}
									reader1.Close();
								}
								if(index_limbaj > 0 && File.Exists(Directory.GetCurrentDirectory()+@"\config\meniu.txt"))
								{
									string line = null;
									StreamReader reader1 = File.OpenText(Directory.GetCurrentDirectory()+@"\config\meniu.txt");
									string[] elems = null;
									while ((line=reader1.ReadLine())!=null) 
									{
										elems = line.Split('\t');
										// Each meniu.txt line is tab-separated; column 3 holds the
										// default text and column index_limbaj + 3 holds the same
										// text in the chosen language; a line with too few
										// columns is skipped.
										if(elems.Length > index_limbaj + 3)
											this.ProcessControls(this, elems[3], elems[index_limbaj + 3]);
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
				// Switches from language oldL to language newL, so both names must be found in
				// limbaje.txt.
				if(oldL != newL)
				{
					if(File.Exists(Directory.GetCurrentDirectory()+@"\config\limbaje.txt"))
					{
						string line = null;
						StreamReader reader1 = File.OpenText(Directory.GetCurrentDirectory()+@"\config\limbaje.txt");
						string[] elems = null;
						while ((line=reader1.ReadLine())!=null) 
						{
							elems = line.Split('\t');
							// No break here, so if a name appears more than once, its last line
							// wins.
							if(elems.Length > 1 && elems[1] == oldL)
							{
								index_oldLimba = int.Parse(elems[0]);
							}
							else if(elems.Length > 1 && elems[1] == newL)
							{
								index_newLimba = int.Parse(elems[0]);
							}
						}
						reader1.Close();
						// Unlike the startup path, index 0 is accepted here, which allows
						// switching back to the default text.
						if(index_oldLimba >= 0 && index_newLimba >= 0 &&
							File.Exists(Directory.GetCurrentDirectory()+@"\config\meniu.txt"))
						{
							line = null;
							reader1 = File.OpenText(Directory.GetCurrentDirectory()+@"\config\meniu.txt");
							elems = null;
							while ((line=reader1.ReadLine())!=null) 
							{
								elems = line.Split('\t');
								// With old index 0 and new index 2, a line needs at least 6
								// columns, and column 3 text is replaced by column 5 text.
								if(elems.Length > Math.Max(index_oldLimba, index_newLimba) + 3)
									this.ProcessControls(this, elems[index_oldLimba + 3], elems[index_newLimba + 3]);
							}									
							reader1.Close();
						}
					}
				}
			}			
		}

		/// <summary>
		/// Salveaza
		/// </summary>
		private void SaveButton_Click(object sender, System.EventArgs e)
		{
			// The parent's check is called with 1; a false result aborts without further messages
			// here.
			if(parinte.VerificareCaractere(GrupText.Text,1)){}else{return;}

			if(parinte.VerificareCaractere(ComboFirme.Text,1)){}else{return;}

			if(parinte.lst_grupuri.SelectedItems.Count <= 0){MessageBox.Show("You have no selected group!!!");return;}

			string grupid = parinte.lst_grupuri.SelectedItems[0].SubItems[0].Text;

			string id_sub = "0";

			// In the parent's company list, column 1 holds the name and column 0 holds the id; "0"
			// stays as the not-found marker.
			for(int i=0;i<parinte.firme.Items.Count;i++)
			{
				if(ComboFirme.Text == parinte.firme.Items[i].SubItems[1].Text)
				{
					id_sub = parinte.firme.Items[i].SubItems[0].Text;
					break;
				}
			}
			if(id_sub == "0"){MessageBox.Show("Eroare de indice firma. Restartati programul");return;}

			// Each row is checked, including the one being edited, so saving an unchanged name
			// with the same company is refused.
			for(int j=0;j<parinte.lst_grupuri.Items.Count;j++)
			{
				if(GrupText.Text == parinte.lst_grupuri.Items[j].SubItems[1].Text && id_sub == parinte.lst_grupuri.Items[j].SubItems[2].Text)
				{
					MessageBox.Show("You already have a group with this name in the same company!");
					return;
				}
			}

			// servere is a tab-separated host list, indexed by the server control selected in the
			// parent.
			string[] elems= parinte.servere.Split('\t');
			WebClient client = new WebClient();
			client.DownloadFile("http://"+elems[((ListControl)parinte.server).SelectedIndex]+"/gps/update_g_sg.php?usss="+Uri.EscapeDataString(parinte.user.Text)+"&tip=upg&id_grup="+Uri.EscapeDataString(grupid)+"&grup="+Uri.EscapeDataString(GrupText.Text)+"&idf="+Uri.EscapeDataString(id_sub), Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"updates.txt");
			parinte.container.LoadFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"updates.txt",RichTextBoxStreamType.PlainText);				
			string val = parinte.container.Text;

			// Only this exact reply counts as success; any other reply is shown with the html and
			// body tags stripped.
			if(parinte.container.Text != "<html><body>OK</body></html>")
			{
				MessageBox.Show(val.Replace("<html><body>","").Replace("</body></html>",""));
				return;
			}

			// Updates the parent's row in place so the list matches the server without reloading.
			parinte.lst_grupuri.SelectedItems[0].SubItems[1].Text = GrupText.Text;	
			parinte.lst_grupuri.SelectedItems[0].SubItems[2].Text = id_sub;

		}

		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
