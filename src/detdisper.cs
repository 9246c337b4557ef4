/*
 * Shows one tracked entry as a fixed-size row (label, code button, date and allocation boxes,
 * action button) inside a parent disper list. On construction it reads the chosen language from
 * config files and rewrites captions by exact text match. The two click handlers split the
 * '#'-separated rest_date and the '/'-separated car label to fill a setev, Actiuni or ViewDetCar
 * form. The branch taken depends on the part of the control's Name before the first underscore
 * ("masina" or "alarma"). Some paths also read proprietati.txt and clienti.txt from the working
 * directory, and call back into parinte.parinte1 or parinte.parinte2 depending on
 * parinte.cineeparinte.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace SELNODEX
{
	public class detdisper : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Both displayed and parsed: in alarma rows the Text is split on '/' and part 1 must be
		/// "car" or "point", so the text needs at least one '/'.
		/// </summary>
		internal System.Windows.Forms.Label car;
		internal Joaqs.UI.InputTextBox last_date;
		/// <summary>
		/// Holds "-" when there is no allocation; otherwise cod_Click splits it on '/' into at
		/// least three parts (to, from, distance).
		/// </summary>
		internal Joaqs.UI.InputTextBox alocate;
		internal System.Windows.Forms.Button cod;
		internal System.Windows.Forms.Label nrc;
		internal Joaqs.UI.XpButton actiuni;
		private Joaqs.UI.InputTextBox object_cod;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// Set by setlanguage(0, ...); index_limbaj stays 0 for "romana" or for a name not found in
		/// limbaje.txt, and 0 skips menu translation.
		/// </summary>
		internal string limbaj="romana";
		internal int index_limbaj=0;

		/// <summary>
		/// Assigned only after setlanguage has run in the constructor, so the language code must
		/// not use parinte.
		/// </summary>
		internal disper parinte=null;
		/// <summary>
		/// '#'-separated record; p[0] and p[1] are parsed as doubles and passed as a coordinate
		/// pair to the distance and geofence calls, so they must parse.
		/// </summary>
		internal string rest_date="";
		/// <summary>
		/// Three slots read by actiuni_Click: [0] prefills the email box, [1] and [2] are parsed as
		/// decimals; empty slots leave the form defaults.
		/// </summary>
		internal string[] setev=new string[]{"","",""};
		internal string[] last_tipmiscare=new string[]{"",""};
		internal string[] last_tipmotor=new string[]{"",""};
		internal DateTime last_email_momi=new DateTime(2020, 1, 1, 0, 0, 0);
		internal double last_viteza=0;
		internal int[] imotor=null;
		/// <summary>
		/// Taken when the row is created and later shown as arrived_at through
		/// DateTimeToStringMySQL.
		/// </summary>
		internal DateTime moment_creare=DateTime.Now;
		internal string moment_alocare="";
		internal string geofencing="-";
		/// <summary>
		/// Column offsets read from proprietati.txt; 0 means not yet found. As fields they keep
		/// their values between clicks, so an offset read once stays set.
		/// </summary>
		internal int idal=0;internal int idcod=0;internal int idtel=0;internal int idcnt=0;internal int idpss=0;internal int idcal=0;
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Order matters: the designer controls must exist before setlanguage rewrites their Text.
        /// </summary>
        public detdisper(disper parinte)
        {
            InitializeComponent();
			setlanguage(0,"","");
			this.parinte=parinte;
        }

		/// <summary>
		/// Disposes the designer container only on explicit disposal, then lets the base class
		/// release the control.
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

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.car = new System.Windows.Forms.Label();
			this.last_date = new Joaqs.UI.InputTextBox();
			this.alocate = new Joaqs.UI.InputTextBox();
			this.actiuni = new Joaqs.UI.XpButton();
			this.cod = new System.Windows.Forms.Button();
			this.nrc = new System.Windows.Forms.Label();
			this.object_cod = new Joaqs.UI.InputTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// car
			// 
			this.car.BackColor = System.Drawing.Color.White;
			this.car.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.car.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.car.ForeColor = System.Drawing.Color.Black;
			this.car.Location = new System.Drawing.Point(0, 0);
			this.car.Name = "car";
			this.car.Size = new System.Drawing.Size(78, 28);
			this.car.TabIndex = 4;
			this.car.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// last_date
			// 
			this.last_date.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.last_date.Location = new System.Drawing.Point(148, 4);
			this.last_date.Multiline = true;
			this.last_date.Name = "last_date";
			this.last_date.Size = new System.Drawing.Size(94, 20);
			this.last_date.TabIndex = 5;
			this.last_date.Text = "";
			// 
			// alocate
			// 
			this.alocate.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.alocate.Location = new System.Drawing.Point(242, 4);
			this.alocate.Multiline = true;
			this.alocate.Name = "alocate";
			this.alocate.Size = new System.Drawing.Size(174, 20);
			this.alocate.TabIndex = 3;
			this.alocate.Text = "";
			// 
			// actiuni
			// 
			this.actiuni.Location = new System.Drawing.Point(415, 3);
			this.actiuni.Name = "actiuni";
			this.actiuni.Size = new System.Drawing.Size(36, 22);
			this.actiuni.TabIndex = 6;
			this.actiuni.Text = "A";
			this.actiuni.Click += new System.EventHandler(this.actiuni_Click);
			// 
			// cod
			// 
			this.cod.BackColor = System.Drawing.Color.Gainsboro;
			this.cod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.cod.ForeColor = System.Drawing.Color.DeepPink;
			this.cod.Location = new System.Drawing.Point(116, 4);
			this.cod.Name = "cod";
			this.cod.Size = new System.Drawing.Size(32, 20);
			this.cod.TabIndex = 7;
			this.cod.TabStop = false;
			this.cod.Text = "199";
			this.cod.Click += new System.EventHandler(this.cod_Click);
			// 
			// nrc
			// 
			this.nrc.Location = new System.Drawing.Point(446, 16);
			this.nrc.Name = "nrc";
			this.nrc.Size = new System.Drawing.Size(1, 1);
			this.nrc.TabIndex = 8;
			this.nrc.Text = "label1";
			this.nrc.Visible = false;
			// 
			// object_cod
			// 
			this.object_cod.BackColor = System.Drawing.Color.White;
			this.object_cod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.object_cod.ForeColor = System.Drawing.Color.Black;
			this.object_cod.Location = new System.Drawing.Point(78, 4);
			this.object_cod.Multiline = true;
			this.object_cod.Name = "object_cod";
			this.object_cod.Size = new System.Drawing.Size(38, 20);
			this.object_cod.TabIndex = 9;
			this.object_cod.Text = "";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(452, 28);
			this.label1.TabIndex = 10;
			this.label1.Text = "label1";
			// 
			// detdisper
			// 
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Controls.Add(this.car);
			this.Controls.Add(this.cod);
			this.Controls.Add(this.object_cod);
			this.Controls.Add(this.nrc);
			this.Controls.Add(this.actiuni);
			this.Controls.Add(this.last_date);
			this.Controls.Add(this.alocate);
			this.Controls.Add(this.label1);
			this.Name = "detdisper";
			this.Size = new System.Drawing.Size(452, 28);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Walks the whole control tree depth-first, replacing any Text exactly equal to oldt. Menu
		/// strips and list views are found by type-name substring, so their items and column
		/// headers, which are not in Controls, are also renamed.
		/// </summary>
		public void ProcessControls(Control ctrl,string oldt,string newt)
		{
			if(ctrl.Text==oldt){ctrl.Text=newt;}
			foreach (Control c in ctrl.Controls)
			{
				if(c.Text==oldt){c.Text=newt;}
				if(c.GetType().ToString().ToLower().IndexOf("menustrip")>=0){SetToolStripItems(((MenuStrip)c).Items,oldt,newt);}
				if(c.GetType().ToString().ToLower().IndexOf("listview")>=0){foreach(ColumnHeader ch in ((ListView)c).Columns){if(ch.Text==oldt){ch.Text=newt;}}}
				ProcessControls(c,oldt,newt);
			}
		}
		/// <summary>
		/// Only ToolStripMenuItem entries are renamed, recursing into their drop-downs; other item
		/// types are skipped. Any exception is shown in a message box instead of propagating.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems,string oldt,string newt)
		{
			try
			{
				foreach (ToolStripItem tsi in dropDownItems)
				{
					ToolStripMenuItem toolStripMenuItem = tsi as ToolStripMenuItem;
					if (toolStripMenuItem != null)
					{
						if(toolStripMenuItem.Text==oldt){toolStripMenuItem.Text=newt;}
						if (toolStripMenuItem.HasDropDownItems)
						{
							SetToolStripItems(toolStripMenuItem.DropDownItems,oldt,newt);
						}
					}
				}
			}catch(Exception err){MessageBox.Show(err.Message,"SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);}
		}
		/// <summary>
		/// tip 0 applies the saved language at start-up from setari_curente.txt; any other tip
		/// switches captions from oldL to newL and does nothing when both names are equal.
		/// </summary>
		internal void setlanguage(int tip,string oldL,string newL)
		{
			if(tip==0)
			{
				if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt"))
				{
					StreamReader F = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
					String a;
					while ((a = F.ReadLine())!= null)
					{
						// The line must start with "Limbaj:" and be longer than 8 characters;
						// Substring(7) drops the prefix, e.g. "Limbaj:\tenglish" gives "english"
						// after trimming.
						if(a.IndexOf("Limbaj:")==0 && a.Length>8)
						{
							limbaj = a.Substring(7).Trim().Trim(new Char[] { '\t' });
							if(limbaj!="romana")
							{
								if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt"))
								{
									StreamReader T = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
									String b;
									String[] bara;
									while ((b = T.ReadLine())!= null)
									{
										bara = b.Split(new Char[] { '\t' });
										// limbaje.txt rows are "index<TAB>name"; the first row
										// whose name matches sets index_limbaj and stops the scan.
										if(bara.Length > 1 && bara[1]==limbaj){index_limbaj = int.Parse(bara[0]);break;}
									}
									T.Close();
								}
								if(index_limbaj>0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt"))
								{
									StreamReader S = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
									String b;
									String[] bara;
									while ((b = S.ReadLine())!= null)
									{
										bara = b.Split(new Char[] { '\t' });
										// In meniu.txt column 3 holds the caption to look for and
										// column index+3 its translation; with index_limbaj 2,
										// bara[3] is replaced by bara[5]. Rows too short for that
										// column are skipped.
										if (bara.Length > index_limbaj + 3) ProcessControls(this,bara[3],bara[index_limbaj+3]);
									}
									S.Close();
								}
							}
						}
					}
					F.Close();
				}
			}
			else
			{
				if(oldL!=newL)
				{
					if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt"))
					{
						StreamReader T = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
						String b;
						String[] bara;
						// -1 marks a language not found; both must be found before any caption is
						// touched.
						int oldIndex=-1;
						int newIndex=-1;
						while ((b = T.ReadLine())!= null)
						{
							bara = b.Split(new Char[] { '\t' });
							// Because of the else-if, a row matching oldL is not also tested
							// against newL; with oldL different from newL each row can match at
							// most one.
							if(bara.Length > 1 && bara[1]==oldL){oldIndex = int.Parse(bara[0]);}
							else if(bara.Length > 1 && bara[1]==newL){newIndex = int.Parse(bara[0]);}
						}
						T.Close();
						if(oldIndex>=0 && newIndex>=0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt"))
						{
							StreamReader S = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
							while ((b = S.ReadLine())!= null)
							{
								bara = b.Split(new Char[] { '\t' });
								// Maps from the old language's column to the new one, e.g.
								// oldIndex 1 and newIndex 2 replace bara[4] with bara[5]. Captions
								// must currently be in oldL for any match to occur.
								if (bara.Length > Math.Max(oldIndex, newIndex) + 3) ProcessControls(this,bara[oldIndex+3],bara[newIndex+3]);
							}
							S.Close();
						}
					}
				}
			}
		}
		/// <summary>
		/// Builds "yyyy-MM-dd HH:mm:ss" by hand, zero-padding each part below 10; 9:05:07 becomes
		/// "09:05:07".
		/// </summary>
		internal string DateTimeToStringMySQL(DateTime date)
		{
			return date.Year.ToString()+"-"+(date.Month<10?"0":"")+date.Month.ToString()+"-"+(date.Day<10?"0":"")+date.Day.ToString()+" "+(date.Hour<10?"0":"")+date.Hour.ToString()+":"+(date.Minute<10?"0":"")+date.Minute.ToString()+":"+(date.Second<10?"0":"")+date.Second.ToString();
		}

		/// <summary>
		/// When cineeparinte is not 1, two Flash variables on parinte2 are set before anything
		/// else.
		/// </summary>
		private void actiuni_Click(object sender, System.EventArgs e)
		{
			if(this.parinte.cineeparinte==1){}
			else
			{
				parinte.parinte2.axShockwaveFlash1.SetVariable("_root.temp2","stopsound");
				parinte.parinte2.axShockwaveFlash1.SetVariable("_root.evente","gata");
			}
			// Name must contain an underscore, since IndexOf("_") feeds Substring; the prefix
			// chooses the masina or alarma branch, and a name with another prefix opens nothing.
			if(this.Name.Substring(0,this.Name.IndexOf("_"))=="masina")
			{
                // Prefills the setev form from the setev array; decimal.Parse failures are
                // swallowed so the numeric boxes keep their defaults.
                setev f=new setev(this);
				f.mobil.Text=this.car.Text;
				if(this.setev.Length > 0 && this.setev[0].Length > 0)
				{
					f.email.Text=this.setev[0];
				}
				if(this.setev.Length > 1 && this.setev[1].Length > 0)
				{
					try
					{
						f.vmax.Value=decimal.Parse(this.setev[1]);
					}
					catch{}
				}
				if(this.setev.Length > 2 && this.setev[2].Length > 0)
				{
					try
					{
						f.mpmo.Value=decimal.Parse(this.setev[2]);
					}
					catch{}
				}
				f.Show();
			}
			// Builds an Actiuni dialog with one list row per car in parinte.masini, each showing
			// the rounded distance from this entry.
			if(this.Name.Substring(0,this.Name.IndexOf("_"))=="alarma")
			{
				Actiuni form = new Actiuni(this);
				form.listView1.Items.Clear();
				form.informatii.Text=this.car.Text;
				form.detal.Text=this.rest_date;
				String[] p = this.rest_date.Split(new Char[] { '#' });
				// The distance function comes from parinte1 or parinte2 per cineeparinte; both
				// take this entry's p[0], p[1] and the other car's t[0], t[1].
				for(int i=0;i<this.parinte.carCount;i++)
				{
					String[] t = this.parinte.masini[i].rest_date.Split(new Char[] { '#' });
					String dist="0";
					if(this.parinte.cineeparinte==1)
					{
						double dda = this.parinte.parinte1.dis_2p(double.Parse(p[0]), double.Parse(p[1]), double.Parse(t[0]), double.Parse(t[1]));
						dist=Math.Round(dda,0).ToString();
					}
					else
					{
						double dda = this.parinte.parinte2.DistanceBetweenPoints(double.Parse(p[0]), double.Parse(p[1]), double.Parse(t[0]), double.Parse(t[1]));
						dist=Math.Round(dda,0).ToString();
					}
					form.listView1.Items.Add(new ListViewItem(new string[] {this.parinte.masini[i].car.Text,"-",dist,this.parinte.masini[i].last_date.Text,this.parinte.masini[i].alocate.Text}));
				}
				// geof is a tab-separated list of names; when non-empty, geocar.txt is loaded
				// joined by newlines into form.geocar and the names are listed with nothing
				// selected.
				string[] place_geo;
				string geof="";
				if(this.parinte.cineeparinte==1)
				{
					geof = this.parinte.parinte1.ingeof(double.Parse(p[0]), double.Parse(p[1]));
				}
				else
				{
					geof = this.parinte.parinte2.ingeof(double.Parse(p[0]), double.Parse(p[1]));
				}
				if(geof.Length>0)
				{
					string geo="";
					 StreamReader SS = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing"+Path.DirectorySeparatorChar+"geocar.txt");
					String aa;
					while ((aa = SS.ReadLine())!= null)
					{geo+=(geo.Length>0?"\n":"")+aa;}
					SS.Close();
					form.geocar=geo;
					place_geo = geof.Split(new Char[] { '\t' });
					for (int j = 0; j < place_geo.Length; j++)
					{
						form.geofs.Items.Add((Object)place_geo[j]);
					}
					form.geofs.SelectedIndex=-1;
				}
				string[] s = this.car.Text.Split(new Char[] { '/' });
				// For a car, p[4] must split on '~' into exactly 8 fields to fill the detail
				// boxes; any other count fills them all with "-".
				if(s[1]=="car")
				{
					form.nume.Text=s[0];
					string[] dci = p[4].Split(new Char[] { '~' });
					if(dci.Length==8)
					{
						form.cod.Text=dci[0];
						form.adresa.Text=dci[1];
						form.contact.Text=dci[2];
						form.parola.Text=dci[3];
						form.tippunct.Text=dci[4];
						form.telefon.Text=dci[5];
						form.codalarma.Text=dci[6];
						form.echipaj.Text=dci[7];
					}
					else
					{
						form.cod.Text="-";
						form.adresa.Text="-";
						form.contact.Text="-";
						form.parola.Text="-";
						form.tippunct.Text="-";
						form.telefon.Text="-";
						form.codalarma.Text="-";
						form.echipaj.Text="-";
					}
					form.harta.Text="-";
				}
				// For a point, s[0] holds "name~code", p[5] the phone and p[4] the harta value;
				// the remaining details come from clienti.txt.
				if(s[1]=="point")
				{
					form.telefon.Text=p[5];
					form.harta.Text=p[4];
					string[] dcj = s[0].Split(new Char[] { '~' });
					form.nume.Text=dcj[0];
					form.cod.Text=dcj[1];
					// proprietati.txt rows need at least three tab fields; column 0 minus its
					// first character is parsed as an offset and column 1 names the property. A
					// parse failure shows a message and returns, except for "supravegheat", which
					// only shows the message.
					if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"proprietati.txt"))
					{
						StreamReader FS = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"proprietati.txt");
						String szFS;
						while ((szFS = FS.ReadLine())!= null)
						{
							string[] proprietatil=szFS.Split(new Char[] { '\t' });
							if(proprietatil.Length>2){
								if(proprietatil[1].ToLower()=="supravegheat")
								{
									try{idal=int.Parse(proprietatil[0].Substring(1));}catch{MessageBox.Show("S-a umblat neautorizat la program. Verificati fisierul proprietati.txt din radacina programului");}
								}
								if(proprietatil[1].ToLower()=="cod")
								{
									try{idcod=int.Parse(proprietatil[0].Substring(1));}catch{MessageBox.Show("S-a umblat neautorizat la program. Verificati fisierul proprietati.txt din radacina programului");return;}
								}
								if(proprietatil[1].ToLower()=="telefon")
								{
									try{idtel=int.Parse(proprietatil[0].Substring(1));}catch{MessageBox.Show("S-a umblat neautorizat la program. Verificati fisierul proprietati.txt din radacina programului");return;}
								}
								if(proprietatil[1].ToLower()=="contact")
								{
									try{idcnt=int.Parse(proprietatil[0].Substring(1));}catch{MessageBox.Show("S-a umblat neautorizat la program. Verificati fisierul proprietati.txt din radacina programului");return;}
								}
								if(proprietatil[1].ToLower()=="parola")
								{
									try{idpss=int.Parse(proprietatil[0].Substring(1));}catch{MessageBox.Show("S-a umblat neautorizat la program. Verificati fisierul proprietati.txt din radacina programului");return;}
								}
								if(proprietatil[1].ToLower()=="codalarma")
								{
									try{idcal=int.Parse(proprietatil[0].Substring(1));}catch{MessageBox.Show("S-a umblat neautorizat la program. Verificati fisierul proprietati.txt din radacina programului");return;}
								}
							}
						}
						FS.Close();
					}
					// All six offsets must be positive before clienti.txt is read; otherwise a
					// message is shown and the dialog is never opened.
					if(!(idal>0 && idcod>0 && idtel>0 && idcnt>0 && idpss>0 && idcal>0)){MessageBox.Show("S-a umblat neautorizat la program. Verificati fisierul proprietati.txt din radacina programului");return;}
					if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti.txt"))
					{
						StreamReader F = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti.txt");
						String a;
						while ((a = F.ReadLine())!= null)
						{
							string[] dck=a.Split(new Char[] { '\t' });
							// First clienti.txt row whose column 0 equals the point name and whose
							// column 10+idal is "1" fills the boxes; with idcnt 3 the contact
							// comes from column 13.
							if(dck[0]==dcj[0] && dck[10+idal]=="1")
							{
								form.adresa.Text=dck[2];
								form.tippunct.Text=dck[8];
								form.contact.Text=dck[10+idcnt];
								form.parola.Text=dck[10+idpss];
								form.codalarma.Text=dck[10+idcal];
								break;
							}
						}
						F.Close();
					}
				}
				// Notifies the server with tip=3 and this row's car text; the random parameter is
				// the current millisecond.
				if(this.parinte.cineeparinte==1)
				{
					this.parinte.parinte1.getPage("http://"+this.parinte.parinte1.server+"/gps/actiune_dispecerat.php", "user="+this.parinte.parinte1.user+"&pass="+this.parinte.parinte1.pass+"&idd="+this.parinte.parinte1.iddisp+"&tip=3&nume="+this.car.Text+"&random="+DateTime.Now.Millisecond.ToString()+"&altedetalii=");
				}
				else
				{
					this.parinte.parinte2.getPage("http://"+this.parinte.parinte2.server+"/gps/actiune_dispecerat.php", "user="+this.parinte.parinte2.user+"&pass="+this.parinte.parinte2.pass+"&idd="+this.parinte.parinte2.iddisp+"&tip=3&nume="+this.car.Text+"&random="+DateTime.Now.Millisecond.ToString()+"&altedetalii=");
				}
				// With gmap 1, an allocation is added to dgmap only if no existing cecuce entry
				// has s[0] as its second ';' field. The last payload value is p[5] for a car and
				// p[7] for a point.
				if(this.parinte.gmap==1)
				{
					bool dalocare=true;
					for(int i=0;i<this.parinte.dgmap.nralocari;i++)
					{
						if(this.parinte.dgmap.cecuce[i].Split(new Char[] { ';' })[1]==s[0]){dalocare=false;break;}
					}
					if(dalocare){this.parinte.dgmap.falocare(";"+s[0],";"+s[1]+","+p[0]+","+p[1]+","+p[2]+","+(s[1]=="car"?p[5]:p[7]));}
				}
				form.ShowDialog();
			}
		}

		/// <summary>
		/// Opens a ViewDetCar dialog whose fields depend on the Name prefix; with neither prefix it
		/// is shown with its default contents.
		/// </summary>
		private void cod_Click(object sender, System.EventArgs e)
		{
			if(this.parinte.cineeparinte==1){}
			else
			{
				parinte.parinte2.axShockwaveFlash1.SetVariable("_root.temp2","stopsound");
				parinte.parinte2.axShockwaveFlash1.SetVariable("_root.evente","gata");
			}
			ViewDetCar Form = new ViewDetCar();
			if(this.Name.Substring(0,this.Name.IndexOf("_"))=="masina")
			{
				// Masina layout of rest_date: p[2] speed, p[3] the '~' detail block, p[4] last
				// information, p[5] allocation time.
				String[] p = rest_date.Split(new Char[] { '#' });
				Form.older.Text=last_date.Text;
				Form.viteza.Text=p[2];
				Form.geofencing.Text=this.geofencing;
				if(this.alocate.Text!="-")
				{
					Form.alocate_at.Text=p[5];
					// alocate.Text is expected as "to/from/distance".
					String[] aloc=this.alocate.Text.Split(new Char[] { '/' });
					Form.allocate_to.Text=aloc[0];
					Form.allocate_from.Text=aloc[1];
					Form.distanta.Text=aloc[2];
				}
				else
				{
					Form.alocate_at.Text="-";
					Form.allocate_from.Text="-";
					Form.allocate_to.Text="-";
					Form.distanta.Text="-";
				}
				Form.label_car.Text="Car";
				Form.label_cod.Text="Car code";
				Form.label_tip.Text="Car type";
				Form.last_inf.Text=p[4];
				Form.car.Text=car.Text;
				string[] carinfo = p[3].Split(new Char[] { '~' });
				if(carinfo.Length==8)
				{
					Form.cod.Text=carinfo[0];
					Form.adresa.Text=carinfo[1];
					Form.contact.Text=carinfo[2];
					Form.parola.Text=carinfo[3];
					Form.tipmasina.Text=carinfo[4];
					Form.telefon.Text=carinfo[5];
					Form.codalarma.Text=carinfo[6];
					Form.echipaj.Text=carinfo[7];
				}
				else
				{
					Form.cod.Text="-";
					Form.adresa.Text="-";
					Form.contact.Text="-";
					Form.parola.Text="-";
					Form.tipmasina.Text="-";
					Form.telefon.Text="-";
					Form.codalarma.Text="-";
					Form.echipaj.Text="-";
				}
				Form.harta.Text="-";
			}
			if(this.Name.Substring(0,this.Name.IndexOf("_"))=="alarma")
			{
				// Alarma rows use a different layout: p[4] is the detail block, and the allocation
				// time is p[6] for cars and p[8] for points.
				String[] p = this.rest_date.Split(new Char[] { '#' });
				string[] s = this.car.Text.Split(new Char[] { '/' });
				Form.older.Text=last_date.Text;
				Form.viteza.Text=p[2];
				Form.geofencing.Text=this.geofencing;
				Form.arrived_at.Text=this.DateTimeToStringMySQL(this.moment_creare);
				
				if(this.alocate.Text!="-")
				{
					// Here the kind is compared lower-cased, while the branches below compare
					// dcl[1] exactly.
					if(s[1].ToLower()=="car"){Form.alocate_at.Text=p[6];}
					if(s[1].ToLower()=="point"){Form.alocate_at.Text=p[8];}
					String[] aloc=this.alocate.Text.Split(new Char[] { '/' });
					Form.allocate_to.Text=aloc[0];
					Form.allocate_from.Text=aloc[1];
					Form.distanta.Text=aloc[2];
				}
				else
				{
					Form.alocate_at.Text="-";
					Form.allocate_from.Text="-";
					Form.allocate_to.Text="-";
					Form.distanta.Text="-";
				}
				string[] dcl = this.car.Text.Split(new Char[] { '/' });
				if(dcl[1]=="car")
				{
					Form.label_car.Text="Car";
					Form.label_cod.Text="Car code";
					Form.label_tip.Text="Car type";
					Form.last_inf.Text=p[5];
					Form.car.Text=dcl[0];
					string[] dcm = p[4].Split(new Char[] { '~' });
					if(dcm.Length==8)
					{
						Form.cod.Text=dcm[0];
						Form.adresa.Text=dcm[1];
						Form.contact.Text=dcm[2];
						Form.parola.Text=dcm[3];
						Form.tipmasina.Text=dcm[4];
						Form.telefon.Text=dcm[5];
						Form.codalarma.Text=dcm[6];
						Form.echipaj.Text=dcm[7];
					}
					else
					{
						Form.cod.Text="-";
						Form.adresa.Text="-";
						Form.contact.Text="-";
						Form.parola.Text="-";
						Form.tipmasina.Text="-";
						Form.telefon.Text="-";
						Form.codalarma.Text="-";
						Form.echipaj.Text="-";
					}
					Form.harta.Text="-";
				}
				if(dcl[1]=="point")
				{
					// Point layout: p[7] last information, p[5] phone, p[4] harta; dcl[0] holds
					// "name~code".
					Form.last_inf.Text=p[7];
					Form.label_car.Text="Point";
					Form.label_cod.Text="Point code";
					Form.label_tip.Text="Point type";
					Form.telefon.Text=p[5];
					Form.harta.Text=p[4];
					string[] dcn = dcl[0].Split(new Char[] { '~' });
					Form.car.Text=dcn[0];
					Form.cod.Text=dcn[1];
                    // Same property scan as in actiuni_Click; it writes the same offset fields, so
                    // either handler can fill them for the other.
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "proprietati.txt"))
                    {
                        StreamReader FS = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "proprietati.txt");
                        String szFS;
                        while ((szFS = FS.ReadLine()) != null)
                        {
                            string[] proprietatil = szFS.Split(new Char[] { '\t' });
                            if (proprietatil.Length > 2)
                            {
                                if (proprietatil[1].ToLower() == "supravegheat")
                                {
                                    try { idal = int.Parse(proprietatil[0].Substring(1)); } catch { MessageBox.Show("S-a umblat neautorizat la program. Verificati fisierul proprietati.txt din radacina programului"); }
                                }
                                if (proprietatil[1].ToLower() == "cod")
                                {
                                    try { idcod = int.Parse(proprietatil[0].Substring(1)); } catch { MessageBox.Show("S-a umblat neautorizat la program. Verificati fisierul proprietati.txt din radacina programului"); return; }
                                }
                                if (proprietatil[1].ToLower() == "telefon")
                                {
                                    try { idtel = int.Parse(proprietatil[0].Substring(1)); } catch { MessageBox.Show("S-a umblat neautorizat la program. Verificati fisierul proprietati.txt din radacina programului"); return; }
                                }
                                if (proprietatil[1].ToLower() == "contact")
                                {
                                    try { idcnt = int.Parse(proprietatil[0].Substring(1)); } catch { MessageBox.Show("S-a umblat neautorizat la program. Verificati fisierul proprietati.txt din radacina programului"); return; }
                                }
                                if (proprietatil[1].ToLower() == "parola")
                                {
                                    try { idpss = int.Parse(proprietatil[0].Substring(1)); } catch { MessageBox.Show("S-a umblat neautorizat la program. Verificati fisierul proprietati.txt din radacina programului"); return; }
                                }
                                if (proprietatil[1].ToLower() == "codalarma")
                                {
                                    try { idcal = int.Parse(proprietatil[0].Substring(1)); } catch { MessageBox.Show("S-a umblat neautorizat la program. Verificati fisierul proprietati.txt din radacina programului"); return; }
                                }
                            }
                        }
                        FS.Close();
                    }
                    // A missing offset aborts before the dialog is shown, so no ViewDetCar form
                    // appears in that case.
                    if (!(idal > 0 && idcod > 0 && idtel > 0 && idcnt > 0 && idpss > 0 && idcal > 0)) { MessageBox.Show("S-a umblat neautorizat la program. Verificati fisierul proprietati.txt din radacina programului"); return; }
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "clienti.txt"))
                    {
                        StreamReader F = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "clienti.txt");
                        String abd;
                        while ((abd = F.ReadLine()) != null)
                        {
                            string[] dco = abd.Split(new Char[] { '\t' });
                            // Same first-match rule as in actiuni_Click: name in column 0 and "1"
                            // in column 10+idal; tipmasina receives the point type from column 8.
                            if (dco[0] == dcn[0] && dco[10 + idal] == "1")
                            {
                                Form.adresa.Text = dco[2];
                                Form.tipmasina.Text = dco[8];
                                Form.contact.Text = dco[10 + idcnt];
                                Form.parola.Text = dco[10 + idpss];
                                Form.codalarma.Text = dco[10 + idcal];
                                break;
                            }
                        }
                        F.Close();
                    }
				}
			}
			Form.ShowDialog();
		}
	}
}
