/*
 * Dialog that adds a group, made of a name and an enterprise, to the lists of its parent EditGroup
 * window. When it is built, it translates its own captions from the config folder. It reads the
 * current language from setari_curente.txt, turns it into a column index through limbaje.txt, and
 * applies each row of meniu.txt through the recursive ProcessControls. On Save it validates input
 * through the parent, finds the enterprise id and rejects duplicate names. It then calls
 * update_g_sg.php on the selected server and, on an OK reply, appends the new group to
 * parinte.lst_grupuri.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Net;
using Joaqs.UI;

namespace SELNODEX
{
	/// <summary>
	/// Summary description for AddGrupuri.
	/// </summary>
	public class AddGrupuri : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private XpButton SaveGrup;
		private XpButton ExitGrup;

		/// <summary>
		/// Parent window that supplies validation, the firme and lst_grupuri lists, the servere
		/// string, the server and user controls and the container text box. Save dereferences it
		/// without a null check.
		/// </summary>
		private EditGroup parinte;
		/// <summary>
		/// Nothing in this form fills it; Save compares its text with the second column of
		/// parinte.firme.
		/// </summary>
		public ComboBox ComboFirme;

		private XpTextBox DenumireText;
		private Label label2;
		/// <summary>
		/// While this stays "romana", startup translation is skipped entirely.
		/// </summary>
		internal string limbaj = "romana";
		/// <summary>
		/// Column index from limbaje.txt; 0 means no match was found and also skips translation.
		/// </summary>
		internal int index_limbaj = 0;

		private System.ComponentModel.Container components = null;

		public AddGrupuri(EditGroup parinte)
		{
			this.parinte = parinte;

			InitializeComponent();
			// Runs after InitializeComponent because translation rewrites the texts of controls
			// that must already exist.
			setlanguage(0, "", "");
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.SaveGrup = new Joaqs.UI.XpButton();
			this.ExitGrup = new Joaqs.UI.XpButton();
			this.DenumireText = new Joaqs.UI.XpTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ComboFirme = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// SaveGrup
			// 
			this.SaveGrup.BackColor = System.Drawing.Color.White;
			this.SaveGrup.ForeColor = System.Drawing.Color.Black;
			this.SaveGrup.Location = new System.Drawing.Point(46, 82);
			this.SaveGrup.Name = "SaveGrup";
			this.SaveGrup.Size = new System.Drawing.Size(90, 23);
			this.SaveGrup.TabIndex = 0;
			this.SaveGrup.Text = "Save";
			this.SaveGrup.UseVisualStyleBackColor = false;
			this.SaveGrup.Click += new System.EventHandler(this.SaveGrup_Click);
			// 
			// ExitGrup
			// 
			this.ExitGrup.ForeColor = System.Drawing.Color.Black;
			this.ExitGrup.Location = new System.Drawing.Point(156, 82);
			this.ExitGrup.Name = "ExitGrup";
			this.ExitGrup.Size = new System.Drawing.Size(90, 23);
			this.ExitGrup.TabIndex = 0;
			this.ExitGrup.Text = "Exit";
			this.ExitGrup.Click += new System.EventHandler(this.ExitGrup_Click);
			// 
			// DenumireText
			// 
			this.DenumireText.BackColor = System.Drawing.Color.PapayaWhip;
			this.DenumireText.ForeColor = System.Drawing.Color.Black;
			this.DenumireText.Location = new System.Drawing.Point(82, 10);
			this.DenumireText.Name = "DenumireText";
			this.DenumireText.Size = new System.Drawing.Size(210, 20);
			this.DenumireText.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(0, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 14);
			this.label1.TabIndex = 2;
			this.label1.Text = "Group";
			// 
			// ComboFirme
			// 
			this.ComboFirme.BackColor = System.Drawing.Color.PapayaWhip;
			this.ComboFirme.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ComboFirme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboFirme.ForeColor = System.Drawing.Color.Black;
			this.ComboFirme.Location = new System.Drawing.Point(82, 44);
			this.ComboFirme.Name = "ComboFirme";
			this.ComboFirme.Size = new System.Drawing.Size(210, 21);
			this.ComboFirme.Sorted = true;
			this.ComboFirme.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(0, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(82, 14);
			this.label2.TabIndex = 2;
			this.label2.Text = "Enterprise";
			// 
			// AddGrupuri
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(292, 113);
			this.Controls.Add(this.ComboFirme);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.DenumireText);
			this.Controls.Add(this.SaveGrup);
			this.Controls.Add(this.ExitGrup);
			this.Controls.Add(this.label2);
			this.Name = "AddGrupuri";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Add Group";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/**
		 * 
		 * <summary>Metoda parcurgere input pentru preluare obiecte data intrare&nbsp;
		 * limba curenta.</summary>
		 */
		public void ProcessControls(Control ctrl, string oldt, string newt)
		{
			// Only exact matches are replaced, so a caption already translated or edited is left
			// alone.
			if(ctrl.Text==oldt)
			{
				ctrl.Text = newt;
			}

			foreach (Control c in ctrl.Controls)
			{
				if(c.Text==oldt)
				{
					c.Text = newt;
				}

				// The type is detected by a substring of its full name, so subclasses whose names
				// contain "menustrip" are also cast.
				if(c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
				{
					SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
				}

				if(c.GetType().ToString().ToLower().IndexOf("listview")>=0)
				{
					foreach(ColumnHeader ch in ((ListView)c).Columns)
					{
						if(ch.Text==oldt)
						{
							ch.Text = newt;
						}
					}
				}

				// Recursing into every child reaches controls nested in panels or group boxes.
				ProcessControls(c, oldt, newt);
			}
		}

		/**
		 * 
		 * <summary>Metoda parcurgere control obiecte de tip ToolStripItems 
		 * pentru modificarile de limbaj.</summary>
		 */
		private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
		{
			try
			{
				// Only ToolStripMenuItem entries are handled; separators and other item types are
				// skipped.
				foreach(object var in dropDownItems)
				{
					ToolStripMenuItem tsmi = (var as ToolStripMenuItem);

					if(tsmi!=null)
					{
						if(tsmi.Text==oldt)
						{
							tsmi.Text = newt;
						}

						if(tsmi.HasDropDownItems)
						{
							SetToolStripItems(tsmi.DropDownItems, oldt, newt);
						}
					}
				}
			}
			catch(Exception ex)
			{
				// Errors are shown in a message box instead of being thrown to the caller.
				MessageBox.Show(ex.Message,"SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/**
		 * 
		 * <summary>Metoda setlanguage actualiza lista de controale ale ferestrei 
		 * datele selectate.</summary>
		 */
		internal void setlanguage(int tip, string oldL, string newL)
		{
			string backfile = "";
			if(tip == 0)
			{
				backfile = Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt";
				 
				if(File.Exists(backfile))
				{
					backfile = Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt";
					 
					StreamReader sr = File.OpenText(backfile);
					string s = null;
					while ((s = sr.ReadLine()) != null)
					{
						// The line must start with "Limbaj:" and be longer than 8 characters;
						// "Limbaj: english" yields "english" after Substring(7) and trimming.
						if(s.IndexOf("Limbaj:")==0 && s.Length>8)
						{
							limbaj = s.Substring(7).Trim().Trim('\t');
							if(limbaj != "romana")
							{

								backfile = Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt";							
								if(File.Exists(backfile))
								{
									backfile = Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt";							

									StreamReader srl = File.OpenText(backfile);
									string szt = null;
									string[] strarr = null;
									while ((szt = srl.ReadLine()) != null)
									{
										strarr = szt.Split('\t');
										
										// Rows have the form index<TAB>name; the first match wins,
										// and a non-numeric index makes int.Parse throw.
										if(strarr.Length>1 && strarr[1]==limbaj)
										{
											index_limbaj = int.Parse(strarr[0]);
											break;
										}
									}
									srl.Close();									

								}

								if((index_limbaj>0) && (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt")))
								{
									StreamReader sw = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
									string sm = null;
									string[] mes = null;
									while ((sm = sw.ReadLine()) != null)
									{
										mes = sm.Split('\t');
										// Column 3 of meniu.txt holds the base text and language n
										// sits in column n+3; with index_limbaj 2, column 3 is
										// replaced by column 5, and shorter rows are skipped.
										if(mes.Length > index_limbaj+3)
											ProcessControls(this, mes[3], mes[index_limbaj+3]);
									}
									sw.Close();
								}
							}
						}
					}

					sr.Close();								
				}
			}
			else
			{
				// mutare din limba curenta in limba noua
				if(oldL!=newL)
				{
					// avem ambele limbi?
					backfile = Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt";							
					// With tip not 0, captions move from language oldL to newL, and both indices
					// are found in a single pass over limbaje.txt.
					if(File.Exists(backfile))
					{
						backfile = Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt";							

						StreamReader srl = File.OpenText(backfile);
						string szt = null;
						string[] strarr = null;
						int old_index = -1;
						int new_index = -1;
						while ((szt = srl.ReadLine()) != null)
						{
							strarr = szt.Split('\t');
										
							if(strarr.Length>1 && strarr[1]==oldL)
							{
								old_index = int.Parse(strarr[0]);
							}
							else if(strarr.Length>1 && strarr[1]==newL)
							{
								new_index = int.Parse(strarr[0]);
							}
						}
						srl.Close();

						// Unlike startup, index 0 is accepted here, which maps to the base column
						// 3.
						if((old_index>=0 && new_index>=0) && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt"))
						{
							StreamReader sw = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
							string sm = null;
							string[] mes = null;
							while ((sm = sw.ReadLine()) != null)
							{
								mes = sm.Split('\t');
								if(mes.Length > Math.Max(old_index, new_index)+3)
									ProcessControls(this, mes[old_index+3], mes[new_index+3]);
							}
							sw.Close();
						}
					}
				}
			}
		}

		/////////////////////////////////////////////////////
		///adaugare grupuri
		private void SaveGrup_Click(object sender, System.EventArgs e)
		{
			// If either the name or the enterprise text fails parinte.VerificareCaractere with
			// mode 1, the click ends without saving.
			if(!parinte.VerificareCaractere(DenumireText.Text, 1))
			{}
			else if(!parinte.VerificareCaractere(ComboFirme.Text, 1))
			{}
			else
			{
				// "0" marks that no enterprise row matched ComboFirme.Text.
				string idf = "0";
				
				for (int i=0;i<parinte.firme.Items.Count;i++)			
				{		
					//incarca in combo firme numele lor
					if(ComboFirme.Text == parinte.firme.Items[i].SubItems[1].Text)
					{idf=parinte.firme.Items[i].SubItems[0].Text;break;}
				}
				if(idf == "0")
				{
					MessageBox.Show("Error. Restart the program");		
				}
				else
				{	
					//verificare existenta grup cu acelasi nume la firma curenta
					for (int jh=0;jh < parinte.lst_grupuri.Items.Count;jh++)			
					{
						// A name counts as a duplicate only within the same enterprise; column 1
						// is the name and column 2 the enterprise id.
						if(DenumireText.Text == parinte.lst_grupuri.Items[jh].SubItems[1].Text && idf == parinte.lst_grupuri.Items[jh].SubItems[2].Text)
						{MessageBox.Show("There is another group whith the same name at this company!");return;}
					}
					// servere is a tab-separated host list indexed by the selected item of
					// parinte.server.
					string[] servak=parinte.servere.Split('\t');
					WebClient wb = new WebClient();

					try
					{
						// Every query value is URL-escaped, and the reply overwrites
						// temp/updates.txt.
						wb.DownloadFile("http://"+servak[parinte.server.SelectedIndex] +"/gps/update_g_sg.php?usss="+Uri.EscapeDataString(parinte.user.Text)+"&tip=adg&grup="+Uri.EscapeDataString(DenumireText.Text)+"&idf="+Uri.EscapeDataString(idf),Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"updates.txt");
					}
					catch(WebException ex)
					{
						MessageBox.Show(ex.Message);
						return;
					}
					parinte.container.LoadFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"updates.txt",RichTextBoxStreamType.PlainText);
					string rsps=parinte.container.Text;

					// Ordinal prefix check; a reply of "<html><body>OK17</body></html>" is
					// stripped to "17", the new group id.
					if(!parinte.container.Text.StartsWith("<html><body>OK", StringComparison.Ordinal))
					{MessageBox.Show(rsps.Replace("<html><body>","").Replace("</body></html>",""));}
					else
					{
						rsps=rsps.Replace("<html><body>OK","").Replace("</body></html>","");
						// Column order id, name, enterprise id matches the columns read by the
						// duplicate check above.
						parinte.lst_grupuri.Items.Add(new ListViewItem(new string[] {rsps,DenumireText.Text,idf},-1));
					}
				}
			}
		}

		private void ExitGrup_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
