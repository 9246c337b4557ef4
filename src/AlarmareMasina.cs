/*
 * Builds a small dialog that collects cars from several servers and lets the user view one or send
 * an alarm request for it. The constructor reads the parent's connection details, downloads a
 * semicolon-separated server list, then fetches each server's car list into the list view. Every
 * HTTP reply is saved under the temp folder, read back through the hidden RichTextBox, and cut
 * down to the text after "<body>". Labels are translated through the config text files by matching
 * each control's current text exactly.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net;

namespace SELNODEX
{
	///   <summary>
	///   Summary description for AlarmareMasina.
	///   </summary>
	public class AlarmareMasina : Form
	{
		internal ListView lst_overcars;
		private ColumnHeader columnHeader1;
		/// <summary>
		/// Its width is set to 0 in the designer, so the server column is hidden; Edit_car_Click
		/// reads it back to know which host to call.
		/// </summary>
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader6;
		private Joaqs.UI.XpButton View_car;
		private Joaqs.UI.XpButton Edit_car;
		private Joaqs.UI.XpButton xpButton1;
		/// <summary>
		/// Must be set before any button is clicked, because both the constructor and
		/// Edit_car_Click read connection data through it.
		/// </summary>
		internal disper parinte=null;
        /// <summary>
        /// Stays "0" until the constructor copies the dispatcher id from whichever parent is
        /// active.
        /// </summary>
        internal string iddisp="0";
        internal string limbaj="romana";
		/// <summary>
		/// Stays 0 when the chosen language is not found in limbaje.txt, and 0 means no translation
		/// is applied.
		/// </summary>
		internal int index_limbaj=0;
		/// <summary>
		/// Hidden and used only to load downloaded reply files as plain text.
		/// </summary>
		private RichTextBox container;
		///   <summary>
		///   Required designer variable.
		///   </summary>
		private System.ComponentModel.Container components = null;

		public AlarmareMasina(disper parinte)
		{
			//
			//   Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent because translation walks the controls it creates.
			setlanguage(0,"","");
			this.parinte=parinte;
			WebClient cod;
			string[] detalii=null;
			string server="";
			cod=new WebClient();
			// A cineeparinte of 1 selects parinte1; any other value uses parinte2.
			if(this.parinte.cineeparinte==1)
			{
				iddisp=this.parinte.parinte1.iddisp;
				detalii=this.parinte.parinte1.upslog.Split('\t');
				server=this.parinte.parinte1.server;
			}
			else
			{
				iddisp=this.parinte.parinte2.iddisp;
				detalii=this.parinte.parinte2.upslog.Split('\t');
				server=this.parinte.parinte2.adresa.Substring(7);
				server=server.Substring(0,server.IndexOf("/"));
			}

			// An upslog with no tab gives a single field, which is treated as having no
			// connection, and the list stays empty.
			if(detalii.Length < 2)
			{
				MessageBox.Show("Nu aveti conexiune cu serverul\r\nUnei alarme i se poate schimba dispecerul activ doar daca aveti conexiune.");
				return;
			}

			string[] servdisp;
			string[] carr;
			try
			{
				cod.DownloadFile("http://"+server+"/gps/daserv.php",Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"temp"+Path.DirectorySeparatorChar.ToString()+"serv.txt");		
			}
			catch(Exception er)
			{
				MessageBox.Show("Server sau pagina indisponibila\n  Eroare:\r\n\r\n"+er.ToString());
				return;
			}
			container.LoadFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"temp"+Path.DirectorySeparatorChar.ToString()+"serv.txt",RichTextBoxStreamType.PlainText);
			// If "<body>" is missing, IndexOf returns -1 and the text is kept from index 5 onward.
			string rasp=container.Text.Substring(container.Text.IndexOf("<body>")+6).Replace("</body></html>","");
			if(rasp.IndexOf("Eroare")>-1)
			{
				MessageBox.Show(rasp);
				return;
			}
			// Each entry names a host that is queried for its own cars.
			servdisp=rasp.Split(';');
			string dirTemp=Path.GetFullPath(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"temp"+Path.DirectorySeparatorChar.ToString());
			for(int aux=0;aux<servdisp.Length;aux++)
			{
				try
				{
					string fisierServ=Path.GetFullPath(dirTemp+servdisp[aux]+".txt");
					// The host name becomes a file name, so any name whose full path falls outside
					// the temp folder is skipped.
					if(!fisierServ.StartsWith(dirTemp,StringComparison.OrdinalIgnoreCase))
						continue;
					cod.DownloadFile("http://"+servdisp[aux]+"/gps/damoncar.php?idd="+iddisp,fisierServ);
					container.LoadFile(fisierServ,RichTextBoxStreamType.PlainText);
					// "<br>" separates rows and "<>" separates fields, so "CJ01<>parked<br>" gives
					// the row "CJ01" with the details "parked".
					string temp=container.Text.Substring(container.Text.IndexOf("<body>")+6).Replace("</body></html>","").Replace("<br>","\n").Replace("<>","\t");
					carr=temp.Split('\n');
					for(int i=0;i<carr.Length;i++)
					{
						string[] vch=carr[i].Split('\t');
						// Only rows with exactly two fields are kept; column 1 is filled with the
						// host so the alarm call can reach it later.
						if(vch.Length == 2)
							lst_overcars.Items.Add(new ListViewItem(new string[] {vch[0],servdisp[aux],vch[1]}));
					}
				}
				catch
				{
					// A host that fails to download or parse is skipped, so the dialog still shows
					// the cars from the other hosts.
					continue;
				}
			}
		}

		///   <summary>
		///   Clean up any resources being used.
		///   </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region    Windows Form Designer generated code
		///   <summary>
		///   Required method for Designer support - do not modify
		///   the contents of this method with the code editor.
		///   </summary>
		private void InitializeComponent()
		{
			this.lst_overcars = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.View_car = new Joaqs.UI.XpButton();
			this.Edit_car = new Joaqs.UI.XpButton();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.container = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// lst_overcars
			// 
			this.lst_overcars.BackColor = System.Drawing.Color.PapayaWhip;
			this.lst_overcars.CheckBoxes = true;
			this.lst_overcars.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.columnHeader1,
																							this.columnHeader2,
																							this.columnHeader6});
			this.lst_overcars.FullRowSelect = true;
			this.lst_overcars.GridLines = true;
			this.lst_overcars.Location = new System.Drawing.Point(0, 0);
			this.lst_overcars.MultiSelect = false;
			this.lst_overcars.Name = "lst_overcars";
			this.lst_overcars.Size = new System.Drawing.Size(296, 240);
			this.lst_overcars.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lst_overcars.TabIndex = 9;
			this.lst_overcars.UseCompatibleStateImageBehavior = false;
			this.lst_overcars.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Car";
			this.columnHeader1.Width = 80;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "server";
			this.columnHeader2.Width = 0;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Details";
			this.columnHeader6.Width = 190;
			// 
			// View_car
			// 
			this.View_car.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.View_car.Location = new System.Drawing.Point(36, 246);
			this.View_car.Name = "View_car";
			this.View_car.Size = new System.Drawing.Size(75, 24);
			this.View_car.TabIndex = 8;
			this.View_car.Text = "View";
			this.View_car.Click += new System.EventHandler(this.View_car_Click);
			// 
			// Edit_car
			// 
			this.Edit_car.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Edit_car.Location = new System.Drawing.Point(111, 246);
			this.Edit_car.Name = "Edit_car";
			this.Edit_car.Size = new System.Drawing.Size(75, 24);
			this.Edit_car.TabIndex = 7;
			this.Edit_car.Text = "Alarm";
			this.Edit_car.Click += new System.EventHandler(this.Edit_car_Click);
			// 
			// xpButton1
			// 
			this.xpButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.xpButton1.Location = new System.Drawing.Point(186, 246);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(75, 24);
			this.xpButton1.TabIndex = 7;
			this.xpButton1.Text = "Cancel";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// container
			// 
			this.container.Location = new System.Drawing.Point(270, 254);
			this.container.Name = "container";
			this.container.Size = new System.Drawing.Size(26, 16);
			this.container.TabIndex = 26;
			this.container.Text = "";
			this.container.Visible = false;
			// 
			// AlarmareMasina
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(296, 273);
			this.Controls.Add(this.container);
			this.Controls.Add(this.lst_overcars);
			this.Controls.Add(this.View_car);
			this.Controls.Add(this.Edit_car);
			this.Controls.Add(this.xpButton1);
			this.Name = "AlarmareMasina";
			this.Text = "Car alarm";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Walks the control tree recursively and replaces every text that equals oldt exactly,
		/// including ListView column headers and MenuStrip items. Types are detected by a lowercase
		/// type-name substring, so subclasses whose names contain "menustrip" or "listview" are
		/// matched as well.
		/// </summary>
		public void ProcessControls(Control ctrl,string oldt,string newt)
		{
			if(ctrl.Text == oldt)
				ctrl.Text = newt;
			foreach(Control i in ctrl.Controls)
			{
				if(i.Text == oldt )
					i.Text = newt;
				if(i.GetType().ToString().ToLower().IndexOf("menustrip") > -1)
					this.SetToolStripItems(((MenuStrip)i).Items,oldt,newt);
				if(i.GetType().ToString().ToLower().IndexOf("listview") > -1)
				{
					foreach(ColumnHeader ch in ((ListView)i).Columns)
						if(ch.Text == oldt )
							ch.Text = newt;
				}
				ProcessControls(i,oldt,newt);
			}
		}

		/// <summary>
		/// Recurses through drop-down items; entries that are not ToolStripMenuItem, such as
		/// separators, are skipped, and any exception is shown in a message box instead of being
		/// thrown.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems,string oldt,string newt)
		{
			try
			{
				foreach(Object item in dropDownItems)
				{
					ToolStripMenuItem mitem = item as ToolStripMenuItem;
					if (mitem != null)	//   If this isn't null, then text should be set
					{
						if(mitem.Text == oldt)
							mitem.Text = newt;
						if(mitem.HasDropDownItems)
							this.SetToolStripItems(mitem.DropDownItems,oldt,newt);
					}
				}
			}
			catch(Exception er)
			{
				MessageBox.Show(er.Message,"SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// With tip 0, reads the saved language from setari_curente.txt and applies it. With any
		/// other tip, it swaps the labels from oldL to newL.
		/// </summary>
		internal void setlanguage(int tip,string oldL,string newL) //tip=0 initial; tip=1 schimbare
		{
			if(tip==0) //initializare limbaj
			{
				if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"setari_curente.txt"))
				{
					StreamReader sr=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"setari_curente.txt");
					string aux=null;
					while((aux=sr.ReadLine()) != null)
					{
						// Requires more than eight characters so that at least one character
						// follows "Limbaj:"; Substring(7) takes the value after the colon.
						if(aux.IndexOf("Limbaj:")==0 && aux.Length>8)
						{
							limbaj=aux.Substring(7).Trim().Trim('\t');
							if(limbaj != "romana")
							{
								if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt"))
								{
									StreamReader sr1=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt");
									string aux1=null;
									string[] limbi=null;
									while((aux1=sr1.ReadLine()) != null)
									{
										limbi=aux1.Split('\t');
										// Column 0 of limbaje.txt holds the numeric index and
										// column 1 holds the language name; Int32.Parse throws if
										// the matched index is not numeric.
										if(limbi.Length > 1 && limbi[1] == limbaj)
										{
											index_limbaj=Int32.Parse(limbi[0]);
											break;
										}
									}
									sr1.Close(); //s-a identificat indexul la limba aleasa 
								}
								if(index_limbaj>0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt"))
								{
									StreamReader sr2=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt");
									string aux2=null;
									string[] mm=null;
									while((aux2=sr2.ReadLine()) != null)
									{
										mm=aux2.Split('\t');
										// In meniu.txt, column 3 holds the base text and column
										// index+3 holds its translation; with index 2, mm[3] is
										// replaced by mm[5], which requires more than five fields.
										if (mm.Length > index_limbaj + 3) this.ProcessControls(this,mm[3],mm[index_limbaj+3]);
									}
									sr2.Close();

								}
							}
						}
					}
					sr.Close();
				}
			}
			else  //schimbare limba>>> din <oldL> in  <newL>
			{
				// Equal names would map each text to itself, so nothing is done.
				if(oldL != newL)
				{
					if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt"))
					{
						StreamReader sr=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt");
						string aux1=null;
						string[] limbi=null;
						int ol=-1,nl=-1;
						while((aux1=sr.ReadLine()) != null)
						{
							limbi=aux1.Split('\t');
							// Because of the else, a line that matches oldL is never checked
							// against newL; with distinct names this makes no difference.
							if(limbi.Length > 1 && limbi[1] == oldL)
							{
								ol=Int32.Parse(limbi[0]);
							}
							else
							if(limbi.Length > 1 && limbi[1] == newL)
							{
								nl=Int32.Parse(limbi[0]);
							}
							
						}
						sr.Close(); //s-au identificat indexurile la limbi

						// Both languages must be found, since a missing one leaves its index at
						// -1.
						if(ol>=0 && nl>=0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt"))
						{
							StreamReader sr1=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt");
							string aux2=null;
							string[] mm=null;
							while((aux2=sr1.ReadLine()) != null)
							{
								mm=aux2.Split('\t');
								// Swaps the text in the old language's column for the text in the
								// new language's column, and skips lines too short to hold either
								// one.
								if (mm.Length > Math.Max(ol, nl) + 3) this.ProcessControls(this,mm[ol+3],mm[nl+3]);
							}
							sr1.Close();
						}
					}
				}
			}
		}

		private void xpButton1_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void View_car_Click(object sender, EventArgs e)
		{
			// MultiSelect is off, so this only rejects the case where nothing is selected.
			if(lst_overcars.SelectedItems.Count!=1)
			{
				MessageBox.Show("Select a car!!");
				return;
			}
 			DetlsCar detls=new DetlsCar(null);
			detls.arata(lst_overcars.Items[lst_overcars.SelectedIndices[0]]);
			// Hides the save button so the details open read-only.
			detls.save.Visible=false;
			detls.ShowDialog();
		}

		private void Edit_car_Click(object sender, EventArgs e)
		{
			if(this.lst_overcars.SelectedItems.Count!=1)
			{
				MessageBox.Show("Select a car!!");
				return;
			}
			WebClient cod=new WebClient();
			try
			{
				// Calls the car's own host, taken from the hidden column, with the car name from
				// column 0, and writes the reply to temp/alacar.txt.
				cod.DownloadFile("http://"+lst_overcars.Items[lst_overcars.SelectedIndices[0]].SubItems[1].Text+"/gps/alacar.php?car="+lst_overcars.Items[lst_overcars.SelectedIndices[0]].SubItems[0].Text,Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"temp"+Path.DirectorySeparatorChar.ToString()+"alacar.txt");
				// The dispatcher action is sent through the active parent with its stored
				// credentials, before the alarm reply is read; the millisecond value changes the
				// query from one request to the next.
				if(this.parinte.cineeparinte == 1)
				this.parinte.parinte1.getPage("http://"+this.parinte.parinte1.server+"/gps/actiune_dispecerat.php","user="+this.parinte.parinte1.user+"&pass="+this.parinte.parinte1.pass+"&idd="+this.parinte.parinte1.iddisp+"&tip=8&car="+lst_overcars.Items[lst_overcars.SelectedIndices[0]].SubItems[0].Text+"&random="+DateTime.Now.Millisecond+"&altedetalii=");
				else
					this.parinte.parinte2.getPage("http://"+this.parinte.parinte2.server+"/gps/actiune_dispecerat.php","user="+this.parinte.parinte2.user+"&pass="+this.parinte.parinte2.pass+"&idd="+this.parinte.parinte2.iddisp+"&tip=8&car="+lst_overcars.Items[lst_overcars.SelectedIndices[0]].SubItems[0].Text+"&random="+DateTime.Now.Millisecond+"&altedetalii=");
				container.LoadFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"temp"+Path.DirectorySeparatorChar.ToString()+"alacar.txt",RichTextBoxStreamType.PlainText);
				string rasp=container.Text.Substring(container.Text.IndexOf("<body>")+6).Replace("</body></html>","");
				// Any reply containing "Eroare" is shown as it is; otherwise success is reported,
				// and an exception from any step is reported as server unavailable.
				if(rasp.IndexOf("Eroare")>-1)
					MessageBox.Show(rasp);
				else MessageBox.Show("Masina a fost alarmata");
			}
			catch(Exception er){MessageBox.Show("Server sau pagina indisponibila\n  Eroare:\r\n\r\n"+er.Message);}
		}
	}
}
