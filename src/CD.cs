/*
 * A WinForms dialog that hands a car alarm over to another dispatcher. The constructor translates
 * the form, reads login data from one of two ancestor windows (chosen by cineeparinte), downloads
 * the dispatcher list into a temp file and loads it through a hidden RichTextBox. It then fills
 * the checkable list with every dispatcher except the active one. If the alarm's position lies
 * inside geofences, their names fill a combo box, and picking one ranks the dispatchers tied to
 * it. Assign asks the server to move the alarm, logs the action through the ancestor window,
 * removes the alarm row from the ancestor's alarm panel and closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.IO;
using Joaqs.UI;

namespace SELNODEX
{
	public class CD : System.Windows.Forms.Form
	{internal  System.Windows.Forms.ListView lstdisp;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		internal  System.Windows.Forms.Label car;
		private Joaqs.UI.XpButton aloca;
		private Joaqs.UI.XpButton cancel;
		private System.Windows.Forms.RichTextBox container;
		/// <summary>
		/// Owning Actiuni window; the chain parinte.parinte.parinte reaches the window holding
		/// cineeparinte, parinte1/parinte2 and the alarm panel.
		/// </summary>
		internal  Actiuni parinte=null;
		/// <summary>
		/// Set to the id of the record whose fourth field is "1"; that dispatcher is kept out of
		/// the list.
		/// </summary>
		internal string iddisp="";
		internal string limbaj="romana";
		/// <summary>
		/// Language number from limbaje.txt; the translation for it sits in meniu.txt column
		/// index_limbaj+3. It stays 0 for the default language.
		/// </summary>
		internal int index_limbaj=0;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		/// <summary>
		/// Whole text of geodisp.txt, lines joined with "\n"; each line is a dispatcher name, a
		/// tab, then semicolon-separated geofence names.
		/// </summary>
		internal string geocar="";
		/// <summary>
		/// '#'-separated data; fields 0 and 1 are parsed as doubles and passed to ingeofd.
		/// </summary>
		internal string rest_date="";
		internal System.Windows.Forms.ComboBox geofs;
		private System.ComponentModel.Container components = null;
		public CD(Actiuni parinte,string rest_date)
		{
			InitializeComponent();
			// Must run after InitializeComponent, because translation rewrites the texts of
			// controls that already exist.
			setlanguage(0,"","");
			this.parinte=parinte;
			this.rest_date=rest_date;
			string[] logdate=null;
			string saddr="";
			if (this.parinte.parinte.parinte.cineeparinte==1) {
				logdate=this.parinte.parinte.parinte.parinte1.upslog.Split('\t');
				saddr=this.parinte.parinte.parinte.parinte1.server;
			} else {
				logdate=this.parinte.parinte.parinte.parinte2.upslog.Split('\t');
				saddr=this.parinte.parinte.parinte.parinte2.adresa.Substring(7);
				saddr=saddr.Substring(0,saddr.IndexOf("/"));
			}
			// upslog holds user and password separated by a tab; with fewer than two fields the
			// dialog stays open with an empty list.
			if (logdate.Length<2) {
				MessageBox.Show("Nu aveti conexiune cu serverul\r\nUnei alarme i se poate schimba dispecerul activ doar daca aveti conexiune.");
				return;
			}
			WebClient wc=new WebClient();
			// The reply is saved under temp in the current directory, so that folder must exist or
			// the download fails into the catch.
			try {   wc.DownloadFile("http://"+saddr+"/gps/edisp.php?user="+logdate[0]+"&pass="+logdate[1],System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"temp"+System.IO.Path.DirectorySeparatorChar.ToString()+"edisp.txt");
			} catch (Exception gh) {
				MessageBox.Show("Server sau pagina indisponibila\n  Eroare:\r\n\r\n"+gh.ToString());
				return;
			}
			container.LoadFile(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"temp"+System.IO.Path.DirectorySeparatorChar.ToString()+"edisp.txt",RichTextBoxStreamType.PlainText);
			// Keeps the text after "<body>"; if the tag is missing, IndexOf gives -1 and the text
			// is cut from character 5.
			string ra=container.Text.Substring(container.Text.IndexOf("<body>")+6);
			if (ra.IndexOf("Eroare")>=0) {
				MessageBox.Show(ra.Replace("</body></html>",""));
				return;
			}
			// A reply starting "NU" means there are no dispatchers to show; Substring(0,2) throws
			// if fewer than two characters remain.
			if (ra.Replace("</body></html>","").Substring(0,2)=="NU") {
				return;
			}
			ra=ra.Substring(0,ra.IndexOf("</body>"));
			// Records are separated by ';' and fields by ','. The fields are name, server, id and
			// an active flag. Example "A,s1,7,0;B,s1,9,1" lists A with id 7 and sets iddisp to
			// "9". A record with fewer than four fields throws at udt[3].
			string[] rb=ra.Split(';');
			string[] rc=this.rest_date.Split('#');
			for (int yy=0;yy<rb.Length;yy++) {
				string[] udt=rb[yy].Split(',');
				if (udt[3]=="1") {
					iddisp=udt[2];
				} else {
					// The fourth column (Geo) starts empty and is filled by
					// geofs_SelectedIndexChanged.
					lstdisp.Items.Add(new ListViewItem(new string[4]{udt[0],udt[1],udt[2],""}));
				}
			}
			// ingeofd returns tab-separated geofence names for the position in rc[0], rc[1], or an
			// empty string when there are none.
			string geo="";
			if (this.parinte.parinte.parinte.cineeparinte==1) {
				geo=this.parinte.parinte.parinte.parinte1.ingeofd(double.Parse(rc[0]),double.Parse(rc[1]));
			} else {
				geo=this.parinte.parinte.parinte.parinte2.ingeofd(double.Parse(rc[0]),double.Parse(rc[1]));
			}
			if (geo.Length>0) {
				string res="";
				StreamReader ti=File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"geofencing"+System.IO.Path.DirectorySeparatorChar.ToString()+"geodisp.txt");
				string linie;
				while ((linie=ti.ReadLine())!=null) {
					res=res+(res.Length>0?"\n":"")+linie;
				}
				ti.Close();
				geocar=res;
				string[] rds=geo.Split('\t');
				for (int fg=0;fg<rds.Length;fg++) {
					geofs.Items.Add(rds[fg]);
				}
				// Leaves nothing selected, so the ranking handler runs only on the user's choice.
				geofs.SelectedIndex=-1;
			}
		}
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The server and Id columns have width 0, so they are hidden but still readable by
		/// aloca_Click.
		/// </summary>
		private void InitializeComponent()
		{
			this.lstdisp = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.car = new System.Windows.Forms.Label();
			this.aloca = new Joaqs.UI.XpButton();
			this.cancel = new Joaqs.UI.XpButton();
			this.container = new System.Windows.Forms.RichTextBox();
			this.geofs = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// lstdisp
			// 
			this.lstdisp.BackColor = System.Drawing.Color.PapayaWhip;
			this.lstdisp.CheckBoxes = true;
			this.lstdisp.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.columnHeader3,
									this.columnHeader4,
									this.columnHeader5,
									this.columnHeader1});
			this.lstdisp.FullRowSelect = true;
			this.lstdisp.GridLines = true;
			this.lstdisp.Location = new System.Drawing.Point(8, 24);
			this.lstdisp.MultiSelect = false;
			this.lstdisp.Name = "lstdisp";
			this.lstdisp.Size = new System.Drawing.Size(208, 240);
			this.lstdisp.TabIndex = 7;
			this.lstdisp.UseCompatibleStateImageBehavior = false;
			this.lstdisp.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Dispatch";
			this.columnHeader3.Width = 80;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "server";
			this.columnHeader4.Width = 0;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Id";
			this.columnHeader5.Width = 0;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Geo";
			// 
			// car
			// 
			this.car.BackColor = System.Drawing.Color.PapayaWhip;
			this.car.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.car.Location = new System.Drawing.Point(8, 6);
			this.car.Name = "car";
			this.car.Size = new System.Drawing.Size(208, 16);
			this.car.TabIndex = 8;
			// 
			// aloca
			// 
			this.aloca.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.aloca.Location = new System.Drawing.Point(216, 28);
			this.aloca.Name = "aloca";
			this.aloca.Size = new System.Drawing.Size(88, 22);
			this.aloca.TabIndex = 9;
			this.aloca.Text = "Assign to";
			this.aloca.Click += new System.EventHandler(this.aloca_Click);
			// 
			// cancel
			// 
			this.cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cancel.Location = new System.Drawing.Point(216, 56);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(88, 22);
			this.cancel.TabIndex = 9;
			this.cancel.Text = "Cancel";
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
			// 
			// container
			// 
			this.container.Location = new System.Drawing.Point(258, 246);
			this.container.Name = "container";
			this.container.Size = new System.Drawing.Size(26, 16);
			this.container.TabIndex = 26;
			this.container.Text = "";
			this.container.Visible = false;
			// 
			// geofs
			// 
			this.geofs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.geofs.DropDownWidth = 152;
			this.geofs.Location = new System.Drawing.Point(90, 266);
			this.geofs.Name = "geofs";
			this.geofs.Size = new System.Drawing.Size(78, 21);
			this.geofs.TabIndex = 27;
			this.geofs.SelectedIndexChanged += new System.EventHandler(this.geofs_SelectedIndexChanged);
			// 
			// CD
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(306, 285);
			this.Controls.Add(this.geofs);
			this.Controls.Add(this.container);
			this.Controls.Add(this.aloca);
			this.Controls.Add(this.car);
			this.Controls.Add(this.lstdisp);
			this.Controls.Add(this.cancel);
			this.Name = "CD";
			this.Text = "Change dispatch";
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Recursively replaces every text exactly equal to oldt with newt. It covers the control
		/// itself, its children, menu strip items (through SetToolStripItems) and list view column
		/// headers. Types are recognised by name text rather than by a type check.
		/// </summary>
		public void ProcessControls(Control ctrl,string oldt,string newt)
			{
				if (ctrl.Text==oldt) {
					ctrl.Text=newt;
				}
				foreach (Control  c in ctrl.Controls)
				{
					if (c.Text==oldt)
						c.Text=newt;
					if (c.GetType().ToString().ToLower().IndexOf("menustrip")>=0) {
						
						this.SetToolStripItems(((System.Windows.Forms.MenuStrip)c).Items,oldt,newt);
					}
					if (c.GetType().ToString().ToLower().IndexOf("listview")>=0) {
						foreach (System.Windows.Forms.ColumnHeader item in ((System.Windows.Forms.ListView)c).Columns)
						{
							if (item.Text==oldt)
								item.Text=newt;
						}
					}
					
					ProcessControls(c,oldt,newt);

				}

		    }
        /// <summary>
        /// Walks menu items and their drop-downs recursively, renaming exact matches of oldt. Items
        /// that are not ToolStripMenuItem are skipped. Any exception is shown in a message box
        /// instead of being thrown.
        /// </summary>
        private void SetToolStripItems( System.Windows.Forms.ToolStripItemCollection dropDownItems,string oldt,string newt)
        {
            try
            {
                foreach (object o in dropDownItems)
                {
                    System.Windows.Forms.ToolStripMenuItem item = o as System.Windows.Forms.ToolStripMenuItem;
                    if (item != null)
                    {

                        if (item.Text==oldt)
                            item.Text=newt;

                        if (item.HasDropDownItems == true)
                        {
                            this.SetToolStripItems(item.DropDownItems,oldt,newt);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "SetToolStripItems", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// With tip 0 it reads the language from the "Limbaj:" line of setari_curente.txt and
        /// applies it once. Any other tip translates from oldL to newL without updating limbaj or
        /// index_limbaj.
        /// </summary>
        internal void setlanguage(int tip,string oldL,string newL)
        {
			if (tip==0) {
				if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"config"+System.IO.Path.DirectorySeparatorChar.ToString()+"setari_curente.txt")) {
					System.IO.StreamReader f=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"config"+System.IO.Path.DirectorySeparatorChar.ToString()+"setari_curente.txt");
					string ln;
					while ((ln=f.ReadLine())!=null) {
						// The length check needs at least two characters after "Limbaj:";
						// Substring(7) skips that prefix.
						if (ln.IndexOf("Limbaj:")==0 && ln.Length>8) {
							this.limbaj=ln.Substring(7).Trim().Trim('\t');
							if (this.limbaj!="romana") {
								if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"config"+System.IO.Path.DirectorySeparatorChar.ToString()+"limbaje.txt")) {
									System.IO.StreamReader h=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"config"+System.IO.Path.DirectorySeparatorChar.ToString()+"limbaje.txt");
									string lh;
									string[] vh=null;
									while ((lh=h.ReadLine())!=null) {
										vh=lh.Split('\t');
										// limbaje.txt lines are "number<TAB>language name"; the
										// first match wins.
										if(vh.Length>1 && vh[1]==this.limbaj) {
											this.index_limbaj=int.Parse(vh[0]);
											break;
										}
									}
									h.Close();
								}
								if (this.index_limbaj>0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"config"+System.IO.Path.DirectorySeparatorChar.ToString()+"meniu.txt")) {
									System.IO.StreamReader h=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"config"+System.IO.Path.DirectorySeparatorChar.ToString()+"meniu.txt");
									string lh;
									string[] vh=null;
									while ((lh=h.ReadLine())!=null) {
										vh=lh.Split('\t');
											// Column 3 holds the text the designer set, and column
											// index+3 holds its translation; with index 2 the
											// row's column 5 replaces column 3.
											if (vh.Length > this.index_limbaj + 3) ProcessControls(this,vh[3],vh[this.index_limbaj+3]);
									}

									h.Close();

								}
							}
							
							
						}
					}
					f.Close();
				}
				
			} else {
				if (oldL!=newL) {
					if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"config"+System.IO.Path.DirectorySeparatorChar.ToString()+"limbaje.txt")) {
						System.IO.StreamReader h=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"config"+System.IO.Path.DirectorySeparatorChar.ToString()+"limbaje.txt");
						string lh;
						string[] vh=null;
						int inc1=-1;
						int inc2=-1;
						while ((lh=h.ReadLine())!=null) {
							vh=lh.Split('\t');
							if (vh.Length>1 && vh[1]==oldL) {
								inc1=int.Parse(vh[0]);
							} else if (vh.Length>1 && vh[1]==newL) {
								inc2=int.Parse(vh[0]);
							}
							
						}
						h.Close();
						if (inc1>=0 && inc2>=0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"config"+System.IO.Path.DirectorySeparatorChar.ToString()+"meniu.txt")) {
									System.IO.StreamReader hm=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"config"+System.IO.Path.DirectorySeparatorChar.ToString()+"meniu.txt");
									string lm;
									string[] vm=null;
									while ((lm=hm.ReadLine())!=null) {
										vm=lm.Split('\t');
										// The indices were found in limbaje.txt, so both columns
										// exist in every row that passes the length check; index 0
										// maps to column 3 itself.
										if (vm.Length > Math.Max(inc1, inc2) + 3) ProcessControls(this,vm[inc1+3],vm[inc2+3]);
									}

									hm.Close();

						}
					}
				}
			}
		}
		private void cancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void aloca_Click(object sender, System.EventArgs e)
		{
			// car.Text has the form "carId/type"; the type is everything after the first "/".
			string tipalarma=this.car.Text.Substring(this.car.Text.IndexOf("/")+1);
			if (tipalarma!="car"){
				MessageBox.Show("Deocamdata pot fi pasate doar alarme de tip masina! (Aceasta alarma e de tip: `"+tipalarma+"`)");
				return;
			}
			if (this.lstdisp.CheckedItems.Count!=1) {
				MessageBox.Show("Pentru alocarea alarmei altui dispecer trebuie sa bifati un singur dispecer!");
				return;
			}
			WebClient wc=new WebClient();
			string[] rad=parinte.parinte.rest_date.Split('#');
			string[] logdate=null;
			string saddr="";
			if (tipalarma=="car") {
				// For car alarms the target server is field 3 of the owner's '#'-separated
				// rest_date.
				saddr=rad[3];
			} else {
				if (this.parinte.parinte.parinte.cineeparinte==1) {
					logdate=this.parinte.parinte.parinte.parinte1.upslog.Split('\t');
					saddr=this.parinte.parinte.parinte.parinte1.server;
					MessageBox.Show(this.parinte.parinte.parinte.parinte1.upslog+";"+saddr);
				} else {
					logdate=this.parinte.parinte.parinte.parinte2.upslog.Split('\t');
					saddr=this.parinte.parinte.parinte.parinte2.adresa.Substring(7);
					saddr=saddr.Substring(0,saddr.IndexOf("/"));
				}
				if (logdate.Length<2) {
					MessageBox.Show("Nu aveti conexiune cu serverul\r\nUnei alarme i se poate schimba dispecerul activ doar daca aveti conexiune.");
					return;
				}
			}
			// Sends the type, the car id (text before "/") and the checked dispatcher's id from
			// the hidden column 2. The reply goes to temp/alp.txt.
			try {   wc.DownloadFile("http://"+saddr+"/gps/cd.php?tip="+tipalarma+"&car="+this.car.Text.Substring(0,this.car.Text.IndexOf("/"))+"&idd="+this.lstdisp.Items[this.lstdisp.CheckedIndices[0]].SubItems[2].Text,System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"temp"+System.IO.Path.DirectorySeparatorChar.ToString()+"alp.txt");
			} catch (Exception gh) {
				MessageBox.Show("Server or address unavailable \n  Error:\r\n\r\n"+gh.ToString());
				return;
			}
			container.LoadFile(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"temp"+System.IO.Path.DirectorySeparatorChar.ToString()+"alp.txt",RichTextBoxStreamType.PlainText);
			string ta=container.Text.Replace("<html><body>","").Replace("</body></html>","");
			if (ta.IndexOf("Eroare")>=0) {
				MessageBox.Show("Conexiunea cu serverul nu functioneaza corect\r\n"+ta);
				return;
			}
			// Only a reply starting "OK" logs and removes the alarm; any other reply without
			// "Eroare" just closes the dialog.
			if (ta.Substring(0,2)=="OK") {
				if (parinte.parinte.parinte.cineeparinte==1) {
					// Logs action type 7 with "cod~nume" and "PasataLa" plus the dispatcher name;
					// the millisecond value only varies the request.
					parinte.parinte.parinte.parinte1.getPage("http://"+parinte.parinte.parinte.parinte1.server+"/gps/actiune_dispecerat.php","user="+parinte.parinte.parinte.parinte1.user+"&pass="+parinte.parinte.parinte.parinte1.pass+"&idd="+parinte.parinte.parinte.parinte1.iddisp+"&tip=7&nume="+this.parinte.cod.Text+"~"+this.parinte.nume.Text+"&random="+System.DateTime.Now.Millisecond.ToString()+"&altedetalii=PasataLa"+lstdisp.CheckedItems[0].SubItems[0].Text);
				} else {
					parinte.parinte.parinte.parinte2.axShockwaveFlash1.SetVariable("_root.temp",this.car.Text.Substring(0,this.car.Text.IndexOf("/")));
					parinte.parinte.parinte.parinte2.axShockwaveFlash1.SetVariable("_root.temp2","cd");
					parinte.parinte.parinte.parinte2.axShockwaveFlash1.SetVariable("_root.evente","gata");
					parinte.parinte.parinte.parinte2.getPage("http://"+parinte.parinte.parinte.parinte2.server+"/gps/actiune_dispecerat.php","user="+parinte.parinte.parinte.parinte2.user+"&pass="+parinte.parinte.parinte.parinte2.pass+"&idd="+parinte.parinte.parinte.parinte2.iddisp+"&tip=7&nume="+this.parinte.cod.Text+"~"+this.parinte.nume.Text+"&random="+System.DateTime.Now.Millisecond.ToString()+"&altedetalii=PasataLa"+lstdisp.CheckedItems[0].SubItems[0].Text);



				}

				// The for body is only the following if, so the message box below runs once after
				// the scan. Scanning from the end lets each removal shift later rows without
				// skipping any. Example: with nral 3 and a match at 0, rows 1 and 2 move to slots
				// 0 and 1, each 25 px higher with nrc reduced by one. Slot 2 becomes null and nral
				// becomes 2.
				for (int i=parinte.parinte.parinte.nral-1;i>=0;i--)
					if (this.parinte.parinte.parinte.alarme[i].car.Text==this.car.Text) {
						parinte.parinte.parinte.alarms.SuspendLayout();
						parinte.parinte.parinte.alarms.Controls.Remove(parinte.parinte.parinte.alarme[i]);
						for (int j=i;j<parinte.parinte.parinte.nral-1;j++) {
							parinte.parinte.parinte.alarme[j]=parinte.parinte.parinte.alarme[j+1];

							parinte.parinte.parinte.alarme[j].Location=new System.Drawing.Point(parinte.parinte.parinte.alarme[j].Location.X,parinte.parinte.parinte.alarme[j].Location.Y-25);
							parinte.parinte.parinte.alarme[j].nrc.Text=(int.Parse(parinte.parinte.parinte.alarme[j].nrc.Text)-1).ToString();
						}
						parinte.parinte.parinte.alarme[parinte.parinte.parinte.nral-1]=null;
						parinte.parinte.parinte.nral--;
						parinte.parinte.parinte.alarms.ResumeLayout();
					}
					MessageBox.Show("Alarma a fost pasata dispecerului "+this.lstdisp.Items[this.lstdisp.CheckedIndices[0]].SubItems[0].Text);

			}
			// Reached on success and on non-error replies alike, but not after the early returns.
			Close();
		}

		/// <summary>
		/// For each geodisp line listing the chosen geofence, writes its 1-based position into that
		/// dispatcher's Geo column. Example: line "B\tz1;z2" with z2 selected gives B the value
		/// "2". Values written for earlier selections are not cleared, and a line without a tab
		/// throws at tj[1].
		/// </summary>
		private void geofs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.geofs.Text.Length>0) {
				if (this.geocar.Length>0) {
					string[] tc=this.geocar.Split('\n');
					for (int fj=0;fj<tc.Length;fj++) {
						string[] tj=tc[fj].Split('\t');
						string[] tm=tj[1].Split(';');
						for (int fm=0;fm<tm.Length;fm++)
							if (tm[fm]==this.geofs.Text) {
								for (int ng=0;ng<this.lstdisp.Items.Count;ng++) {
									if (this.lstdisp.Items[ng].SubItems[0].Text==tj[0]) {
										this.lstdisp.Items[ng].SubItems[3].Text=(fm+1).ToString();
										break;
									}
									
								}
								
							}
					}
				}
				
			}
		}
		
	}
}
