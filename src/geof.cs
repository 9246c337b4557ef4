/*
 * Shows the geofencing window. The constructor fills the map list from harti.txt and zone.txt, the
 * car list from masini.txt joined with geocar.txt, and the dispatcher list from geodisp.txt, all
 * in the working directory. When the form loads, it merges the dispatchers reported by the main
 * server into that list by name and keeps their server and id in two zero-width columns. Choosing
 * a map lists its geofence files, and choosing a dispatcher fetches its cars from that
 * dispatcher's own server into the lower list. Double-clicks open GeoCar or DetlsCar dialogs, and
 * setlanguage swaps captions through the meniu.txt table.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace SELNODEX
{
	// fereastra de geofencing: hartile, geofence-urile hartii alese, masinile si dispecerii cu
	// geofence-urile lor (geofencing\geocar.txt, geofencing\geodisp.txt)
	public class geof : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		internal System.Windows.Forms.ComboBox cbx_harta;
		internal System.Windows.Forms.ComboBox cbx_geof;
		internal System.Windows.Forms.ListView lst_ourcars;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		internal System.Windows.Forms.ListView lstdisp;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		internal System.Windows.Forms.ListView lst_overcars;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		/// <summary>
		/// setlanguage treats "romana" as the language the on-screen captions start in, and
		/// replaces this value with the one read from the settings file.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Set by setlanguage on its first call to the language's index in limbaje.txt. It stays 0
		/// when the language is romana and becomes -1 when the language is missing from
		/// limbaje.txt.
		/// </summary>
		internal int index_limbaj=0;
		// serverul si utilizatorul ferestrei principale, cu care se cer dispecerii si masinile lor
		internal string server="";
		/// <summary>
		/// user and pass are sent URL-escaped to edisp.php in geof_Load. They must be set before
		/// the form is first shown, because Load runs at that moment.
		/// </summary>
		internal string user="";
		internal string pass="";
		private System.Windows.Forms.Button adauga;
		private System.Windows.Forms.Button redenumeste;
		private System.Windows.Forms.Button sterge;
		private System.Windows.Forms.Button google;
		private System.ComponentModel.Container components = null;

		public geof()
		{
			// Runs after InitializeComponent so that the captions it rewrites already exist.
			InitializeComponent();
			setlanguage(0,"","");
			// The geocar.txt and geodisp.txt files and the per-map geofence folders all live
			// inside this folder.
			if (!Directory.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing"))
				Directory.CreateDirectory(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing");
			cbx_harta.Items.Clear();
			// harti.txt entries come first, then zone.txt, one combo item per line. A missing file
			// only raises a message, and the other file is still read.
			foreach (string fisier in new string[]{"harti.txt","zone.txt"})
			{
				if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+fisier))
				{
					StreamReader sr=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+fisier);
					string harta;
					while ((harta=sr.ReadLine())!=null)
						cbx_harta.Items.Add(harta);
					sr.Close();
				}
				else
				{
					MessageBox.Show("The "+fisier+" file was moved, removed or renamed unauthorised!");
				}
			}
			// Masinile din masini.txt, fiecare cu lista ei de geofence-uri ("zona/harta;...") din geocar.txt.
			string geocar=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing"+Path.DirectorySeparatorChar+"geocar.txt";
			if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"masini.txt"))
			{
				StreamReader sr=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"masini.txt");
				string masina;
				while ((masina=sr.ReadLine())!=null)
					lst_ourcars.Items.Add(new ListViewItem(new string[]{masina,""}));
				sr.Close();
			}
			else
			{
				MessageBox.Show("The masini.txt file was moved, removed or renamed unauthorised!");
			}
			if (File.Exists(geocar))
			{
				StreamReader sr=File.OpenText(geocar);
				string linie;
				while ((linie=sr.ReadLine())!=null)
				{
					// Each line is car<TAB>list. Every car row with that exact name gets the list,
					// so a later line for the same car replaces an earlier one, and lines for cars
					// absent from masini.txt are dropped.
					string[] p=linie.Split('\t');
					if (p.Length<2) continue;
					for (int i=0;i<lst_ourcars.Items.Count;i++)
						if (lst_ourcars.Items[i].SubItems[0].Text==p[0]) lst_ourcars.Items[i].SubItems[1].Text=p[1];
				}
				sr.Close();
			}
			// Dispecerii cu geofence-urile lor: geodisp.txt are numele si lista (coloanele 0 si 3).
			string geodisp=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing"+Path.DirectorySeparatorChar+"geodisp.txt";
			if (File.Exists(geodisp))
			{
				StreamReader sr=File.OpenText(geodisp);
				string linie;
				while ((linie=sr.ReadLine())!=null)
				{
					string[] p=linie.Split('\t');
					// Columns 1 and 2 (server and id, zero width) stay empty until geof_Load fills
					// them. Lines with an empty name are skipped, and a line without a tab gives
					// an empty geofence list.
					if (p[0].Length>0) lstdisp.Items.Add(new ListViewItem(new string[]{p[0],"","",p.Length>1?p[1]:""}));
				}
				sr.Close();
			}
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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cbx_harta = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cbx_geof = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lst_ourcars = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.label4 = new System.Windows.Forms.Label();
			this.lstdisp = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.label5 = new System.Windows.Forms.Label();
			this.lst_overcars = new System.Windows.Forms.ListView();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.adauga = new System.Windows.Forms.Button();
			this.redenumeste = new System.Windows.Forms.Button();
			this.sterge = new System.Windows.Forms.Button();
			this.google = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 16);
			this.label1.Text = "Map";
			// 
			// cbx_harta
			// 
			this.cbx_harta.Location = new System.Drawing.Point(70, 8);
			this.cbx_harta.Name = "cbx_harta";
			this.cbx_harta.Size = new System.Drawing.Size(160, 21);
			this.cbx_harta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbx_harta.SelectedIndexChanged += new System.EventHandler(this.cbx_harta_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 36);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 16);
			this.label2.Text = "Geofence";
			// 
			// cbx_geof
			// 
			this.cbx_geof.Location = new System.Drawing.Point(70, 34);
			this.cbx_geof.Name = "cbx_geof";
			this.cbx_geof.Size = new System.Drawing.Size(160, 21);
			this.cbx_geof.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// adauga
			// 
			this.adauga.Location = new System.Drawing.Point(70, 60);
			this.adauga.Name = "adauga";
			this.adauga.Size = new System.Drawing.Size(30, 23);
			this.adauga.Text = "+";
			this.adauga.Click += new System.EventHandler(this.adauga_Click);
			// 
			// redenumeste
			// 
			this.redenumeste.Location = new System.Drawing.Point(104, 60);
			this.redenumeste.Name = "redenumeste";
			this.redenumeste.Size = new System.Drawing.Size(30, 23);
			this.redenumeste.Text = "R";
			this.redenumeste.Click += new System.EventHandler(this.redenumeste_Click);
			// 
			// sterge
			// 
			this.sterge.Location = new System.Drawing.Point(138, 60);
			this.sterge.Name = "sterge";
			this.sterge.Size = new System.Drawing.Size(60, 23);
			this.sterge.Text = "Delete";
			this.sterge.Click += new System.EventHandler(this.sterge_Click);
			// 
			// google
			// 
			this.google.Location = new System.Drawing.Point(70, 88);
			this.google.Name = "google";
			this.google.Size = new System.Drawing.Size(160, 23);
			this.google.Text = "Google";
			this.google.Click += new System.EventHandler(this.google_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(240, 10);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(200, 16);
			this.label3.Text = "Cars";
			// 
			// lst_ourcars
			// 
			this.lst_ourcars.Location = new System.Drawing.Point(240, 28);
			this.lst_ourcars.Name = "lst_ourcars";
			this.lst_ourcars.Size = new System.Drawing.Size(260, 230);
			this.lst_ourcars.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
			this.lst_ourcars.FullRowSelect = true;
			this.lst_ourcars.GridLines = true;
			this.lst_ourcars.HideSelection = false;
			this.lst_ourcars.MultiSelect = false;
			this.lst_ourcars.View = System.Windows.Forms.View.Details;
			this.lst_ourcars.DoubleClick += new System.EventHandler(this.lst_ourcars_DoubleClick);
			this.columnHeader1.Text = "Car";
			this.columnHeader1.Width = 90;
			this.columnHeader2.Text = "Geofences";
			this.columnHeader2.Width = 160;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(508, 10);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(200, 16);
			this.label4.Text = "Dispatch";
			// 
			// lstdisp
			// 
			this.lstdisp.Location = new System.Drawing.Point(508, 28);
			this.lstdisp.Name = "lstdisp";
			this.lstdisp.Size = new System.Drawing.Size(260, 230);
			this.lstdisp.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader3, this.columnHeader4, this.columnHeader5, this.columnHeader6 });
			this.lstdisp.FullRowSelect = true;
			this.lstdisp.GridLines = true;
			this.lstdisp.HideSelection = false;
			this.lstdisp.MultiSelect = false;
			this.lstdisp.View = System.Windows.Forms.View.Details;
			this.lstdisp.SelectedIndexChanged += new System.EventHandler(this.lstdisp_SelectedIndexChanged);
			this.lstdisp.DoubleClick += new System.EventHandler(this.lstdisp_DoubleClick);
			this.columnHeader3.Text = "Dispatch";
			this.columnHeader3.Width = 90;
			this.columnHeader4.Text = "";
			this.columnHeader4.Width = 0;
			this.columnHeader5.Text = "";
			this.columnHeader5.Width = 0;
			this.columnHeader6.Text = "Geofences";
			this.columnHeader6.Width = 160;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(240, 266);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(200, 16);
			this.label5.Text = "Cars at dispatch";
			// 
			// lst_overcars
			// 
			this.lst_overcars.Location = new System.Drawing.Point(240, 284);
			this.lst_overcars.Name = "lst_overcars";
			this.lst_overcars.Size = new System.Drawing.Size(528, 120);
			this.lst_overcars.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader7, this.columnHeader8, this.columnHeader9 });
			this.lst_overcars.FullRowSelect = true;
			this.lst_overcars.GridLines = true;
			this.lst_overcars.HideSelection = false;
			this.lst_overcars.MultiSelect = false;
			this.lst_overcars.View = System.Windows.Forms.View.Details;
			this.lst_overcars.DoubleClick += new System.EventHandler(this.lst_overcars_DoubleClick);
			this.columnHeader7.Text = "Car";
			this.columnHeader7.Width = 90;
			this.columnHeader8.Text = "server";
			this.columnHeader8.Width = 0;
			this.columnHeader9.Text = "Details";
			this.columnHeader9.Width = 400;
			// 
			// geof
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(776, 412);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cbx_harta);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbx_geof);
			this.Controls.Add(this.adauga);
			this.Controls.Add(this.redenumeste);
			this.Controls.Add(this.sterge);
			this.Controls.Add(this.google);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lst_ourcars);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lstdisp);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.lst_overcars);
			this.Name = "geof";
			this.Text = "Geofencing";
			this.Load += new System.EventHandler(this.geof_Load);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Walks the control tree depth first and replaces any text exactly equal to oldt with
		/// newt, including MenuStrip items and ListView column headers. Partial matches are left as
		/// they are, so each caption must appear whole in meniu.txt.
		/// </summary>
		public void ProcessControls(Control ctrl,string oldt, string newt)
		{
			if (ctrl.Text==oldt) ctrl.Text=newt;
			foreach(Control c in ctrl.Controls)
			{
				if (c.Text==oldt) c.Text=newt;
				// The kind of control is recognised by the lower-cased text of its type name and
				// then cast.
				if (c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
					SetToolStripItems(((MenuStrip)c).Items,oldt,newt);
				if (c.GetType().ToString().ToLower().IndexOf("listview")>=0)
					foreach(ColumnHeader h in ((ListView)c).Columns)
						if (h.Text==oldt) h.Text=newt;

				ProcessControls(c,oldt,newt);
			}
		}

		/// <summary>
		/// Recurses only into ToolStripMenuItem entries, so separators and other item kinds are
		/// passed over. Any exception is reported in a message box rather than thrown.
		/// </summary>
		private void SetToolStripItems(System.Windows.Forms.ToolStripItemCollection dropDownItems,string oldt, string newt)
		{
			try 
			{
				foreach (object o in dropDownItems)
				{
					ToolStripMenuItem tsm = o as ToolStripMenuItem;
					if (tsm != null)
					{
						if (tsm.Text==oldt) tsm.Text=newt;
						if (tsm.HasDropDownItems == true)
						{
							SetToolStripItems(tsm.DropDownItems,oldt,newt);
						} 
					}
				}
			} 
			catch (Exception ex) 
			{
				MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		internal void setlanguage(int tip, string oldL, string newL)
		{
			//tip==0 => limba curenta din setari_curente.txt; altfel schimbare oldL -> newL
			if (tip==0)
			{
				if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt"))
				{
					StreamReader sr=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
					string s;
					while((s=sr.ReadLine())!=null)
						if (s.IndexOf("Limbaj:")==0 && s.Length>8) limbaj=s.Substring(7).Trim().Trim('\t');
					sr.Close();
				}
				if (limbaj=="romana") return;
				newL=limbaj;
				oldL="romana";
			}
			// Nothing to do when both names match. A missing limbaje.txt also leaves the captions
			// unchanged.
			if (oldL==newL) return;
			if (!File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt")) return;
			int iold=-1, inew=-1;
			StreamReader sl=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
			string l;
			while((l=sl.ReadLine())!=null)
			{
				string[] t=l.Split('\t');
				// limbaje.txt lines are index<TAB>name, and the index picks a column in meniu.txt.
				// int.Parse throws on a non-numeric index.
				if (t.Length>1 && t[1]==oldL) iold=int.Parse(t[0]);
				else if (t.Length>1 && t[1]==newL) inew=int.Parse(t[0]);
			}
			sl.Close();
			// On the first call the source column is fixed at 0 wherever romana sits in
			// limbaje.txt, and the found target index is kept in index_limbaj.
			if (tip==0) { iold=0; index_limbaj=inew; }
			if (iold<0 || inew<0 || !File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt")) return;
			StreamReader sm=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
			while((l=sm.ReadLine())!=null)
			{
				string[] t=l.Split('\t');
				// Texts for language k sit in column k+3. Example: with iold 0 and inew 2, t[3] is
				// replaced by t[5], and only lines with at least six fields are used.
				if (t.Length>Math.Max(iold,inew)+3) ProcessControls(this,t[iold+3],t[inew+3]);
			}
			sm.Close();
		}

		private void cbx_harta_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Geofence-urile unei harti sunt fisierele geofencing\<harta>\<nume>.txt.
			cbx_geof.Items.Clear();
			cbx_geof.Text="";
			if (cbx_harta.Text.Length<1) return;
			// The map folder is created if missing. Geofence names are the .txt file names without
			// their four-character extension, so a file x.txt lists as x.
			string dir=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing"+Path.DirectorySeparatorChar+cbx_harta.Text;
			if (!Directory.Exists(dir))
				Directory.CreateDirectory(dir);
			foreach (FileInfo fi in new DirectoryInfo(dir).GetFiles("*.txt"))
				cbx_geof.Items.Add(fi.Name.Substring(0,fi.Name.Length-4));
		}

		private void adauga_Click(object sender, System.EventArgs e)
		{
			new newgeof(this).ShowDialog();
		}

		private void redenumeste_Click(object sender, System.EventArgs e)
		{
			rengeof f=new rengeof(this);
			// The rename dialog starts with the currently chosen geofence name, which may be
			// empty.
			f.oldnume.Text=cbx_geof.Text;
			f.ShowDialog();
		}

		private void sterge_Click(object sender, System.EventArgs e)
		{
			if(cbx_harta.Text.Length<1)
			{
				MessageBox.Show("No map selected!");
				return;
			}
			if(cbx_geof.Text.Length<1)
			{
				MessageBox.Show("No geofence selected!");
				return;
			}
			string zona=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing"+Path.DirectorySeparatorChar+cbx_harta.Text+Path.DirectorySeparatorChar+cbx_geof.Text;
			// Only the .txt file proves the geofence exists. The other three extensions are
			// removed alongside it, and File.Delete does not fail when one of them is absent.
			if(!File.Exists(zona+".txt"))
			{
				MessageBox.Show("There is no saved geofence with this name on this map!");
				return;
			}
			foreach (string ext in new string[]{".txt",".mas",".tif",".lnl"})
				File.Delete(zona+ext);
			cbx_geof.Visible=false;
			// Removes the chosen entry and clears the selection, so the deleted name no longer
			// shows.
			cbx_geof.Items.Remove(cbx_geof.SelectedItem);
			cbx_geof.SelectedIndex=-1;
			cbx_geof.Visible=true;
		}

		// geofence-urile desenate pe harta google: goog\geof\<nume>.txt (arie) sau .lnl (linie)
		private void google_Click(object sender, System.EventArgs e)
		{
			googlezone f=new googlezone(this);
			f.webView21.Source=new Uri("http://www.demo-maps.example/demo/europa.html");
			string dir=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof";
			if (!Directory.Exists(dir))
				Directory.CreateDirectory(dir);
			foreach (FileInfo fi in new DirectoryInfo(dir).GetFiles())
				if (fi.Extension==".txt" || fi.Extension==".lnl") f.cbx_geof.Items.Add(Path.GetFileNameWithoutExtension(fi.Name));
			foreach (ListViewItem masina in lst_ourcars.Items)
				f.cbx_masina.Items.Add(masina.SubItems[0].Text);
			// Opened modeless, unlike the other dialogs here, so this window stays usable while it
			// is open.
			f.Show();
		}

		private void lst_ourcars_DoubleClick(object sender, System.EventArgs e)
		{
			if (lst_ourcars.SelectedItems.Count>0)
				geofencele("Car: "+lst_ourcars.SelectedItems[0].SubItems[0].Text,lst_ourcars.SelectedItems[0].SubItems[1].Text);
		}

		private void lstdisp_DoubleClick(object sender, System.EventArgs e)
		{
			if (lstdisp.SelectedItems.Count>0)
				geofencele("Dispatch: "+lstdisp.SelectedItems[0].SubItems[0].Text,lstdisp.SelectedItems[0].SubItems[3].Text);
		}

		// GeoCar pentru randul ales; titlul spune a cui e lista de geofence-uri ("zona/harta;...")
		private void geofencele(string titlu,string lista)
		{
			GeoCar f=new GeoCar(this);
			f.Text=titlu;
			// Empty pieces, such as the one after a trailing semicolon, are not added.
			foreach (string g in lista.Split(';'))
				if (g.Length>0) f.lst_geof.Items.Add(g);
			f.ShowDialog();
		}

		private void lst_overcars_DoubleClick(object sender, System.EventArgs e)
		{
			if (lst_overcars.SelectedItems.Count<1) return;
			DetlsCar detls=new DetlsCar(this);
			// The selected row carries car, dispatcher server and details, in that order.
			detls.arata(lst_overcars.SelectedItems[0]);
			detls.ShowDialog();
		}

		// Corpul raspunsului paginii, sau null dupa ce i s-a aratat eroarea utilizatorului
		private string pagina(string adresa)
		{
			try
			{
				string r=new WebClient().DownloadString(adresa);
				// Keeps what follows the first <body> tag (6 characters) and drops the closing
				// tags. With no <body> at all, IndexOf returns -1 and the cut starts at index 5.
				// Only WebException is caught, and callers treat null as nothing to show.
				return r.Substring(r.IndexOf("<body>")+6).Replace("</body></html>","");
			}
			catch (WebException gh)
			{
				MessageBox.Show("Server sau pagina indisponibila\n  Eroare:\r\n\r\n"+gh.Message);
				return null;
			}
		}

		// Dispecerii firmei (edisp.php: nume,server,iddisp,isme;... sau NU), fiecare cu geofence-urile
		// lui din geodisp.txt; raman si randurile din geodisp.txt ale altor dispeceri.
		private void geof_Load(object sender, System.EventArgs e)
		{
			// Without a server, only the dispatchers from geodisp.txt are listed.
			if (server.Length<1) return;
			string ra=pagina("http://"+server+"/gps/edisp.php?user="+Uri.EscapeDataString(user)+"&pass="+Uri.EscapeDataString(pass));
			// A reply starting with NU means there are no dispatchers. A reply containing Eroare
			// is shown as it is.
			if (ra==null || ra.StartsWith("NU")) return;
			if (ra.IndexOf("Eroare")>=0)
			{
				MessageBox.Show(ra);
				return;
			}
			foreach (string rand in ra.Split(';'))
			{
				// If a row already has this name (the last one when names repeat), it gets the
				// server and id; otherwise a new row with an empty geofence list is appended.
				// Dispatchers known only from geodisp.txt stay listed without a server.
				string[] udt=rand.Split(',');
				ListViewItem disp=null;
				foreach (ListViewItem d in lstdisp.Items)
					if (d.SubItems[0].Text==udt[0]) disp=d;
				if (disp==null) disp=lstdisp.Items.Add(new ListViewItem(new string[]{udt[0],"","",""}));
				disp.SubItems[1].Text=udt[1];
				disp.SubItems[2].Text=udt[2];
			}
		}

		// Masinile dispecerului ales, de pe serverul lui (damoncar.php: masina<>detalii<br>...).
		private void lstdisp_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Cleared first, so that a deselection also empties the list.
			lst_overcars.Items.Clear();
			// Dispatchers without a server get no car request.
			if (lstdisp.SelectedItems.Count<1 || lstdisp.SelectedItems[0].SubItems[1].Text.Length<1) return;
			string srv=lstdisp.SelectedItems[0].SubItems[1].Text;
			string temp=pagina("http://"+srv+"/gps/damoncar.php?idd="+lstdisp.SelectedItems[0].SubItems[2].Text);
			if (temp==null) return;
			// <br> separates rows and <> separates the car from its details. Rows that do not
			// split into exactly two parts, such as the empty one after a final <br>, are skipped.
			foreach (string rand in temp.Replace("<br>","\n").Replace("<>","\t").Split('\n'))
			{
				string[] vch=rand.Split('\t');
				if (vch.Length==2)
					lst_overcars.Items.Add(new ListViewItem(new string[]{vch[0],srv,vch[1]}));
			}
		}
	}
}
