/*
 * Handles the main form's controls for geofences, point groups, report windows and the draggable
 * pze panel. Filters come from argumente_vizualizare, an '&'-separated list of key=value pairs
 * read by show_geozone and show_grup. show_geozone fills the shared fields georeze, georezehdet
 * and georezehlin through ProcessDirectory and lists entries in lst_geof. xpButton13_Click later
 * picks pieces of georezehdet and georezehlin by the indexes of the checked rows, so
 * show_geozone(2) has to run first. show_grup turns a tab-separated points file into an XML
 * document, saves it as temp/puncte.xml and loads it into container, while the report handlers
 * fill a new alte_rapoarte or FP window from text files in the working directory and open it on a
 * chosen tab.
 */
using System;
using Joaqs.UI;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
namespace SELNODEX
{
   public partial class Form1 : Form
	{
		/// <summary>
		/// tip picks the mode: 2 lists every geofence file of the city in lst_geof, and any other
		/// value gathers geofences for the car named in the arguments. With tip 0, a missing or
		/// one-character car number shows a message; any other value except 2 returns silently in
		/// that case.
		/// </summary>
		private void show_geozone(int tip)
		{
			string[] parola_vect;
			// Each '&'-separated piece must contain '=', because the key is taken up to its index;
			// for example 'nr_masina=B12&oras=Zona' gives nr_m 'B12' and orasul 'Zona'.
			parola_vect = argumente_vizualizare.Split('&');
			
			// orasul starts from the zonazoster field and names the subdirectory under geofencing
			// that is searched.
			string orasul =zonazoster;
			string nr_m="";
			if(argumente_vizualizare.Length>1)
			{
				for(int i=0;i<parola_vect.Length;i++)
				{
                    if(parola_vect[i].Substring(0,parola_vect[i].IndexOf("="))=="nr_masina") nr_m=parola_vect[i].Substring(parola_vect[i].IndexOf("=")+1);
					if(parola_vect[i].Substring(0,parola_vect[i].IndexOf("="))=="oras")      orasul=parola_vect[i].Substring(parola_vect[i].IndexOf("=")+1);
				}
			}
			// un user normal nu primeste cu geofence-ul orasului decat daca e pus si numele masinii

			if(nr_m.Length<2 && tip!=2) 
			{
				// Reached only when nr_m has fewer than two characters and tip is not 2; only tip
				// 0 tells the user why nothing is shown.
				if(tip==0) 
				{
					MessageBox.Show("If you are not dispatcher and you want to see the geofences\nthen you must choose a single car!"); 
				}
			}
			else
			{
				// All three fields are emptied on every accepted call, so if the geofencing
				// directory for orasul does not exist they stay empty instead of keeping an
				// earlier car's or city's values.
				georeze="";
				georezehdet="";
				georezehlin="";

				if(Directory.Exists(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar+"geofencing"+Path.DirectorySeparatorChar+orasul))
				{
                    if(tip==2) // se vor vedea toate geofencing-urile
					{
						lst_geof.Items.Clear();
						// Called with extension 'txt' and no car number; the results are read back
						// from georeze, split on ';', and from georezehdet and georezehlin.
						ProcessDirectory(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar+"geofencing"+Path.DirectorySeparatorChar+orasul,"txt","");
						// A leading '~' is stripped from both georezehdet and georezehlin so that
						// splitting them on '~' in xpButton13_Click gives no empty first piece,
						// which would shift every index by one against the rows of lst_geof.
						if(georezehdet.Length>1 && georezehdet.Substring(0,1)=="~")
						{
							georezehdet=georezehdet.Substring(1);
							georezehlin=georezehlin.Substring(1);
						}

						string[] georvec;
						georvec=georeze.Split(';');

						for(int i=0;i<georvec.Length;i++)
						{
							// Entries of 3 characters or fewer are skipped. The visible column is
							// the text after the last separator, and the second column keeps the
							// full path.
							if(georvec[i].Length>3) lst_geof.Items.Add (new ListViewItem(new string[] {georvec[i].Substring(georvec[i].LastIndexOf(Path.DirectorySeparatorChar)+1), georvec[i]}));
						}
						// New rows start unchecked, so xpButton13_Click only picks up rows the
						// user ticks.
						for(int i=0;i<lst_geof.Items.Count;i++) lst_geof.Items[i].Checked = false;
						lst_geof.Visible=true;
						xpButton13.Visible=true;
						// This text is what xpButton9_Click tests to decide whether its next click
						// hides the list.
						xpButton9.Text="Hide";
					}
					else // areageofencing-ul pentru masina asta
					{
						// Passes extension 'mas' and the car number instead; this branch fills the
						// fields but leaves lst_geof untouched.
						ProcessDirectory(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar+"geofencing"+Path.DirectorySeparatorChar+orasul,"mas",nr_m);
						if(georezehdet.Length>1 && georezehdet.Substring(0,1)=="~")
						{
							georezehdet=georezehdet.Substring(1);
							georezehlin=georezehlin.Substring(1);
						}
					}
				}
			}
		 
		
		}

		private void xpButton9_Click(object sender, System.EventArgs e)// manage geofence
		{
			// The button text doubles as the toggle state. For a dispatcher (disp 1) the text
			// changes inside show_geozone, and only when the city's geofencing directory exists;
			// for a normal user it always becomes 'Hide', so the next click hides even if nothing
			// was loaded.
			if(xpButton9.Text=="Hide")
			{
				lst_geof.Visible=false;
				xpButton13.Visible=false;
				xpButton9.Text="View";
			}
			else
			{
				if(disp==1)// este dispecer
				{
					show_geozone(2);
				}
				else //userul obisnuit
				{
					show_geozone(0);
					xpButton9.Text="Hide";
				}
			}
		}

		private void xpButton10_Click(object sender, System.EventArgs e)
		{

		}

		private void xpButton11_Click(object sender, System.EventArgs e)
		{
            
			Form_ie F_i_e = new Form_ie(this);
			// The host name is built from the erp field; the window is shown non-modally, so this
			// handler returns at once and several such windows can be open.
			F_i_e.webView21.Source = new Uri("http://"+erp +".business-suite.example/index.php?class=users_login&method=index&lang=2&tr=0&cc=0");
			
			F_i_e.inputTextBox1.Visible=false;	// ascunde casuta de user
			F_i_e.inputTextBox2.Visible=false;	// ascunde casuta de parola
			F_i_e.nms.Visible=false;	// ascunde casua asta mica de server
			F_i_e.button1.Visible=false;	// ascunde noul buton start adica
			F_i_e.Show();

		}

		private void xpButton12_Click(object sender, System.EventArgs e)// Alte rapoarte
		{
            // A new reports window is built on every click and is shown modally at the end.
            alte_rapoarte Alte_rapoarte = new alte_rapoarte(this);
			// initializez datele din formul unde sunt masinile
			Alte_rapoarte.points_car.Items.Clear();
			Alte_rapoarte.points_car2.Items.Clear();
            Alte_rapoarte.points_car_s.Items.Clear();
            Alte_rapoarte.loco_cars.Items.Clear();

			Alte_rapoarte.etalon.Items.Clear();
			// 'None' is added first so that SelectedIndex 0 below is valid even when masini.txt is
			// missing or empty.
			Alte_rapoarte.etalon.Items.Add("None");
			if(File.Exists(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar+"masini.txt"))
			{

				StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar+"masini.txt");

				string line;
				while ((line=sr.ReadLine()) != null)
				{
					// Each car line goes to seven list views with a second column for matching,
					// with dashes removed and lower-cased, so 'AB-12-CD' becomes 'ab12cd'; the raw
					// line also goes to car_actiune and etalon.
					Alte_rapoarte.points_car.Items.Add (new ListViewItem(new string[] {line, line.Replace("-","").ToLower()}));
					Alte_rapoarte.points_car2.Items.Add (new ListViewItem(new string[] {line, line.Replace("-","").ToLower()}));
                    Alte_rapoarte.points_car3.Items.Add(new ListViewItem(new string[] { line, line.Replace("-", "").ToLower() }));
                    Alte_rapoarte.geof_cars.Items.Add(new ListViewItem(new string[] { line, line.Replace("-", "").ToLower() }));
                    Alte_rapoarte.points_car_s.Items.Add(new ListViewItem(new string[] { line, line.Replace("-", "").ToLower() }));
                    Alte_rapoarte.loco_cars.Items.Add(new ListViewItem(new string[] { line, line.Replace("-", "").ToLower() }));
                    Alte_rapoarte.regim_cars.Items.Add(new ListViewItem(new string[] { line, line.Replace("-", "").ToLower() }));
                    Alte_rapoarte.car_actiune.Items.Add(line);
					Alte_rapoarte.etalon.Items.Add(line);
				}
				sr.Close();
			}
			Alte_rapoarte.etalon.SelectedIndex=0;
			Alte_rapoarte.tipcomparatie.Text="Both Acceleration";
			Alte_rapoarte.interval.Text="IN";
			Alte_rapoarte.interval_s.Text="IN";
			// setez ce imi va trebui
			if(File.Exists(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar+"actiuni.txt"))
			{

				StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar+"actiuni.txt");

				string line;
				while ((line=sr.ReadLine()) != null)
				{
					string[] row;
					row=line.Split('\t');
					// Only lines with exactly four tab-separated fields are kept; shorter or
					// longer lines are dropped without notice.
					if(row.Length==4) Alte_rapoarte.lista_actiuni.Items.Add (new ListViewItem(new string[] {row[0],row[1],row[2],row[3]}));
				}
				sr.Close();
			}

			if(Directory.Exists(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar+"points"))
			{
				DirectoryInfo dirInfo=new DirectoryInfo(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar+"points");
				foreach(FileInfo fileInfo in dirInfo.GetFiles("*.txt"))
				{
					// The extension is cut at the last dot, so 'north.v2.txt' is listed as
					// 'north.v2'.
					Alte_rapoarte.points_group3.Items.Add(fileInfo.Name.Substring(0,fileInfo.Name.LastIndexOf("."))	);
				}
			}
			else
			{
				MessageBox.Show("Directorul points a fost mutat din directorul aplicatiei sau a fost redenumit.\nPana la remedierea acestui fapt nu puteti face multimi de puncte");
				// Close() acts on this main form, not on the reports window.
				Close();
			}

			// The same handler serves many menu items, and the sender picks the page by its Name.
			// Each loop runs from the last page down, so if two pages shared a name the lower
			// index would end up selected; a sender matched by no branch leaves the window's
			// default tab. tabPageLOC is reached from four items, and the temperature and probe
			// pages from two items each.
			if(sender.Equals(raportDeLucruToolStripMenuItem))
			{
				for(int i=Alte_rapoarte.tabControl1.TabPages.Count-1;i>=0;i--)
				{
					if(Alte_rapoarte.tabControl1.TabPages[i].Name=="tabPageRL")// deschid tab-ul de raport
					{
						Alte_rapoarte.tabControl1.SelectedTab =  Alte_rapoarte.tabControl1.TabPages[i];
					}
				}
			}
			else if(sender.Equals(foiDeParcursToolStripMenuItem))
			{
				for(int i=Alte_rapoarte.tabControl1.TabPages.Count-1;i>=0;i--)
				{
					if(Alte_rapoarte.tabControl1.TabPages[i].Name=="tabPageFP")// deschid tab-ul de raport
					{
						Alte_rapoarte.tabControl1.SelectedTab =  Alte_rapoarte.tabControl1.TabPages[i];
					}
				}
			}
			else if (sender.Equals(digitaliToolStripMenuItem))
			{
				for (int i = Alte_rapoarte.tabControl1.TabPages.Count - 1; i >= 0; i--)
				{
					if (Alte_rapoarte.tabControl1.TabPages[i].Name == "tabPageSENZ")// deschid tab-ul de raport
					{
						Alte_rapoarte.tabControl1.SelectedTab = Alte_rapoarte.tabControl1.TabPages[i];
					}
				}

			}
			else if(sender.Equals(vizitareLocalitatiToolStripMenuItem))
			{
				for(int i=Alte_rapoarte.tabControl1.TabPages.Count-1;i>=0;i--)
				{
					if(Alte_rapoarte.tabControl1.TabPages[i].Name=="tabPageLOC")// deschid tab-ul de raport
					{
						Alte_rapoarte.tabControl1.SelectedTab =  Alte_rapoarte.tabControl1.TabPages[i];
					}
				}
			}
			else if(sender.Equals(regimDeMersToolStripMenuItem))
			{
				for(int i=Alte_rapoarte.tabControl1.TabPages.Count-1;i>=0;i--)
				{
					if(Alte_rapoarte.tabControl1.TabPages[i].Name=="tabPageRM")// deschid tab-ul de raport
					{
						Alte_rapoarte.tabControl1.SelectedTab =  Alte_rapoarte.tabControl1.TabPages[i];
					}
				}
			}
			else if(sender.Equals(traseeToolStripMenuItem))
			{
				for(int i=Alte_rapoarte.tabControl1.TabPages.Count-1;i>=0;i--)
				{
					if(Alte_rapoarte.tabControl1.TabPages[i].Name=="tabPagePT")// deschid tab-ul de raport
					{
						Alte_rapoarte.tabControl1.SelectedTab =  Alte_rapoarte.tabControl1.TabPages[i];
					}
				}
			}
			else if(sender.Equals(activitatePeZoneToolStripMenuItem))
			{
				for(int i=Alte_rapoarte.tabControl1.TabPages.Count-1;i>=0;i--)
				{
					if(Alte_rapoarte.tabControl1.TabPages[i].Name=="tabPageCV")// deschid tab-ul de raport
					{
						Alte_rapoarte.tabControl1.SelectedTab =  Alte_rapoarte.tabControl1.TabPages[i];
					}
				}
			}
			else if(sender.Equals(sintezeToolStripMenuItem))
			{
				for(int i=Alte_rapoarte.tabControl1.TabPages.Count-1;i>=0;i--)
				{
					if(Alte_rapoarte.tabControl1.TabPages[i].Name=="tabPageSINT")// deschid tab-ul de raport
					{
						Alte_rapoarte.tabControl1.SelectedTab =  Alte_rapoarte.tabControl1.TabPages[i];
					}
				}
			}
			else if(sender.Equals(dispeceratToolStripMenuItem))
			{
				for(int i=Alte_rapoarte.tabControl1.TabPages.Count-1;i>=0;i--)
				{
					if(Alte_rapoarte.tabControl1.TabPages[i].Name=="tabPageRD")// deschid tab-ul de raport
					{
						Alte_rapoarte.tabControl1.SelectedTab =  Alte_rapoarte.tabControl1.TabPages[i];
					}
				}
			}
			else if(sender.Equals(automateToolStripMenuItem))
			{
				for(int i=Alte_rapoarte.tabControl1.TabPages.Count-1;i>=0;i--)
				{
					if(Alte_rapoarte.tabControl1.TabPages[i].Name=="tabPageDIV")// deschid tab-ul de raport
					{
						Alte_rapoarte.tabControl1.SelectedTab =  Alte_rapoarte.tabControl1.TabPages[i];
					}
				}
			}
			else if(sender.Equals(temperaturaToolStripMenuItem) || sender.Equals(temperaturaToolStripMenuItem1))
			{
				for(int i=Alte_rapoarte.tabControl1.TabPages.Count-1;i>=0;i--)
				{
					if(Alte_rapoarte.tabControl1.TabPages[i].Name=="tabPageTEMP")// deschid tab-ul de raport
					{
						Alte_rapoarte.tabControl1.SelectedTab =  Alte_rapoarte.tabControl1.TabPages[i];
					}
				}
			}
			else if(sender.Equals(sondaCombustibilToolStripMenuItem) || sender.Equals(sondaToolStripMenuItem))
			{
				for(int i=Alte_rapoarte.tabControl1.TabPages.Count-1;i>=0;i--)
				{
					if(Alte_rapoarte.tabControl1.TabPages[i].Name=="tabPageSOND")// deschid tab-ul de raport
					{
						Alte_rapoarte.tabControl1.SelectedTab =  Alte_rapoarte.tabControl1.TabPages[i];
					}
				}
			}
			else if(sender.Equals(contoareToolStripMenuItem))
			{
				for(int i=Alte_rapoarte.tabControl1.TabPages.Count-1;i>=0;i--)
				{
					if(Alte_rapoarte.tabControl1.TabPages[i].Name=="tabPageSL")// deschid tab-ul de raport
					{
						Alte_rapoarte.tabControl1.SelectedTab =  Alte_rapoarte.tabControl1.TabPages[i];
					}
				}
			}
			else if(sender.Equals(mobilEyeToolStripMenuItem))
			{
				for(int i=Alte_rapoarte.tabControl1.TabPages.Count-1;i>=0;i--)
				{
					if(Alte_rapoarte.tabControl1.TabPages[i].Name=="tabPageMEYE")// deschid tab-ul de raport
					{
						Alte_rapoarte.tabControl1.SelectedTab =  Alte_rapoarte.tabControl1.TabPages[i];
					}
				}
			}
			else if(sender.Equals(analogiciToolStripMenuItem))
			{
				for(int i=Alte_rapoarte.tabControl1.TabPages.Count-1;i>=0;i--)
				{
					if(Alte_rapoarte.tabControl1.TabPages[i].Name=="tabPageSA")// deschid tab-ul de raport
					{
						Alte_rapoarte.tabControl1.SelectedTab =  Alte_rapoarte.tabControl1.TabPages[i];
					}
				}
			}
			else if(sender.Equals(ziuaAnterioaraToolStripMenuItem))
			{
				for(int i=Alte_rapoarte.tabControl1.TabPages.Count-1;i>=0;i--)
				{
					if(Alte_rapoarte.tabControl1.TabPages[i].Name=="tabPageLOC")// deschid tab-ul de raport
					{
						Alte_rapoarte.tabControl1.SelectedTab =  Alte_rapoarte.tabControl1.TabPages[i];
						Alte_rapoarte.checkBox6.Checked=true;
						// From and To cover the whole previous day, 00:00:00 to 23:59:59, by
						// formatting yesterday with DateToStringMySQL, appending the time and
						// parsing the result back with StringMySQLToDateTime.
						Alte_rapoarte.loco_from.Value=StringMySQLToDateTime(DateToStringMySQL(DateTime.Now.AddDays(-1))+ " 00:00:00");
						Alte_rapoarte.loco_to.Value=StringMySQLToDateTime(DateToStringMySQL(DateTime.Now.AddDays(-1))+" 23:59:59");
						// The limit, the checkbox and the dates are all set before depasiri() is
						// called, so it sees these values.
						Alte_rapoarte.limurb.Value=60;
						Alte_rapoarte.depasiri();
					}
				}

			}
			else if(sender.Equals(ziuaCurentaToolStripMenuItem))
			{
				for(int i=Alte_rapoarte.tabControl1.TabPages.Count-1;i>=0;i--)
				{
					if(Alte_rapoarte.tabControl1.TabPages[i].Name=="tabPageLOC")// deschid tab-ul de raport
					{
						Alte_rapoarte.tabControl1.SelectedTab =  Alte_rapoarte.tabControl1.TabPages[i];
						Alte_rapoarte.checkBox6.Checked=true;
						Alte_rapoarte.limurb.Value=60;
						// Unlike the previous-day item, no dates are set here; depasiri_azi() is
						// called with only checkBox6 and the limit of 60 set.
						Alte_rapoarte.depasiri_azi();
					}
				}
			}
			else if(sender.Equals(generaleToolStripMenuItem))
			{
				for(int i=Alte_rapoarte.tabControl1.TabPages.Count-1;i>=0;i--)
				{
					if(Alte_rapoarte.tabControl1.TabPages[i].Name=="tabPageLOC")// deschid tab-ul de raport
					{
						Alte_rapoarte.tabControl1.SelectedTab =  Alte_rapoarte.tabControl1.TabPages[i];
					}
				}
			}
			// ShowDialog blocks, so this handler returns only after the user closes the reports
			// window.
			Alte_rapoarte.ShowDialog();
			
		}

		private void gmap_Click(object sender, System.EventArgs e)
		{
            string hlp;
			hlp="http://www.demo-maps.example/demo/europa.html";
			// Opens a help window on a fixed map page with its two buttons hidden, shown
			// non-modally.
			help help = new help(this,null);
			help.webView21.Source = new Uri(hlp);

			help.xpButton1 .Visible=false;	// ascunde butonu de inapoi
			help.xpButton2 .Visible=false;		

			help.Show();

		}

		private void xpButton13_Click(object sender, System.EventArgs e)// settare geofencing
		{
			string gres="";
			string grezh="";
			string[] georezehdet_vect;
			string[] georezehlin_vect;

			// The pieces at the index of each checked row are joined with '~'; with rows 0 and 2
			// checked and georezehdet 'a~b~c', gres becomes 'a~c'. This relies on the pieces
			// lining up one-to-one with the rows that show_geozone(2) filled.
			georezehdet_vect=georezehdet.Split('~');
			georezehlin_vect=georezehlin.Split('~');

			for(int i=0;i<lst_geof.CheckedItems.Count;i++)
			{
				gres=gres+(gres.Length>0?"~":"")+georezehdet_vect[lst_geof.CheckedIndices[i]];
				grezh=grezh+(grezh.Length>0?"~":"")+georezehlin_vect[lst_geof.CheckedIndices[i]];
			}
		 
		}

		private void xpButton14_Click(object sender, System.EventArgs e)// container geofencing
		{
			// The button text holds the toggle state of pze between clicks.
			if(xpButton14.Text=="View")
			{
				pze.Visible=true;
				xpButton14.Text="Hide";
			}
			else
			{
				pze.Visible=false;
				xpButton14.Text="View";
			}
		}


		private void pze_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button ==MouseButtons.Left)
			{
				// moused is a string flag, '1' while the left button is held; the press point is
				// kept in panel coordinates.
				moused="1";
				PanelMouseDownLocation.X = e.X;
				PanelMouseDownLocation.Y = e.Y;
			}
		}

		private void pze_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(moused=="1")
			{
 				// The mouse position is relative to the panel, which moves with it: pressed at
 				// (10,10) and moved to (15,12), the panel shifts 5 right and 2 down, and the
 				// pointer is again at (10,10) relative to the panel, so each move adds only the
 				// new offset.
 				pze.Left += e.X -PanelMouseDownLocation.X;
				pze.Top += e.Y - PanelMouseDownLocation.Y;
			}
		}

		private void pze_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button ==MouseButtons.Left)
			{
				// Only a left-button release ends the drag, matching the left-only press.
				moused="0";
			}
		}

		private void xpButton16_Click(object sender, System.EventArgs e)// managementul grupurilor
		{	
			// On hide, show_grup gets a fixed name; if no points file has that name, the rebuilt
			// temp/puncte.xml holds an empty Puncte element.
			if(xpButton16.Text=="View")
			{
				lst_gr.Visible=true;
				xpButton15.Visible=true;
				xpButton16.Text="Hide";
			}
			else
			{
				lst_gr.Visible=false;
				xpButton15.Visible=false;
				xpButton16.Text="View";
				show_grup("xy__gfrd__juih");
			}
		}

		private void xpButton18_Click(object sender, System.EventArgs e)// managementul programelor
		{	
			if(xpButton18.Text=="View")
			{
				lst_pr.Visible=true;
				xpButton17.Visible=true;
				xpButton18.Text="Hide";
			}
			else
			{
				lst_pr.Visible=false;
				xpButton17.Visible=false;
				xpButton18.Text="View";
				// Same toggle for lst_pr and xpButton17; show_prog gets the same fixed name when
				// hiding.
				show_prog("xy__gfrd__juih");
			}
		}

		/// <summary>
		/// Converts points/&lt;nume&gt;.txt into XML points for the current zone, saves it as
		/// temp/puncte.xml and loads that text into container. It reuses the form fields xmldoc,
		/// date, puncte, punct, elemente and xmltext, replacing the document on each call.
		/// </summary>
		private void show_grup(string nume)
		{
			string[] parola_vect;
			// pentru eventualele filtre
			parola_vect = argumente_vizualizare.Split('&');
			DateTime FRom=new DateTime();
			DateTime TO=new DateTime();
			double lat_min=0;
			double lat_max=0;
			double long_min=0;
			double long_max=0;
			string nr_m="";
			string idu="";
			string idg="";
			string idsg="";
			// A local copy of the zone that an 'oras' argument replaces; points whose own zone
			// equals it keep their coordinates, and the others are converted into it.
			string zonazoster=this.zonazoster;
			if(argumente_vizualizare.Length>1)
			{
				for(int i=0;i<parola_vect.Length;i++)
				{
					// Date values encode a space as '~' and ':' as '_', so a value ending
					// '~08_30_00' ends ' 08:30:00' before DateTime.Parse; a parse error in this
					// loop is not caught here.
					if(parola_vect[i].Substring(0,parola_vect[i].IndexOf("="))=="dela") FRom=DateTime.Parse(parola_vect[i].Substring(parola_vect[i].IndexOf("=")+1).Replace("~"," ").Replace("_",":"));
					if(parola_vect[i].Substring(0,parola_vect[i].IndexOf("="))=="panala") TO=DateTime.Parse(parola_vect[i].Substring(parola_vect[i].IndexOf("=")+1).Replace("~"," ").Replace("_",":"));
					if(parola_vect[i].Substring(0,parola_vect[i].IndexOf("="))=="lat_min") lat_min=int.Parse(parola_vect[i].Substring(parola_vect[i].IndexOf("=")+1));
					if(parola_vect[i].Substring(0,parola_vect[i].IndexOf("="))=="lat_max") lat_max=int.Parse(parola_vect[i].Substring(parola_vect[i].IndexOf("=")+1));
					if(parola_vect[i].Substring(0,parola_vect[i].IndexOf("="))=="long_min") long_min=int.Parse(parola_vect[i].Substring(parola_vect[i].IndexOf("=")+1));
					if(parola_vect[i].Substring(0,parola_vect[i].IndexOf("="))=="long_max") long_max=int.Parse(parola_vect[i].Substring(parola_vect[i].IndexOf("=")+1));
					if(parola_vect[i].Substring(0,parola_vect[i].IndexOf("="))=="Id_user") idu=parola_vect[i].Substring(parola_vect[i].IndexOf("=")+1);
					if(parola_vect[i].Substring(0,parola_vect[i].IndexOf("="))=="Id_grup") idg=parola_vect[i].Substring(parola_vect[i].IndexOf("=")+1);
					if(parola_vect[i].Substring(0,parola_vect[i].IndexOf("="))=="Id_subgrup") idsg=parola_vect[i].Substring(parola_vect[i].IndexOf("=")+1);
					if(parola_vect[i].Substring(0,parola_vect[i].IndexOf("="))=="nr_masina") nr_m=parola_vect[i].Substring(parola_vect[i].IndexOf("=")+1);
					if(parola_vect[i].Substring(0,parola_vect[i].IndexOf("="))=="oras") zonazoster=parola_vect[i].Substring(parola_vect[i].IndexOf("=")+1);
				}
			}

			// A new document is built on each call: a declaration, the root Data and one Puncte
			// element that every kept point is appended to.
			xmldoc = new XmlDocument();
			xmlnode = xmldoc.CreateNode(XmlNodeType.XmlDeclaration,"","");
			xmldoc.AppendChild(xmlnode);

			date=xmldoc.CreateElement("","Data","");
			xmldoc.AppendChild(date);

			puncte=xmldoc.CreateElement("","Puncte","");
			date.AppendChild(puncte);

			if(File.Exists(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar+"points"+Path.DirectorySeparatorChar+nume+".txt"))
			{

				StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar+"points"+Path.DirectorySeparatorChar+nume+".txt");

				string line;
				int nr_l=0;
				while ((line=sr.ReadLine()) != null)
				{
					nr_l++;
					string[] row;
					row=line.Split('\t');
					// A row needs at least nine tab-separated columns: 0 name, 1 zone, 2 address,
					// 3 and 4 x and y, 5 and 6 telephone parts, 7 details, 8 type; columns 9 and
					// 10 optionally hold the position given to xy_from_latlon. A short row shows
					// one message naming its line number and is skipped while reading goes on.
					if(row.Length<9)
					{
						MessageBox.Show("Linia "+nr_l.ToString()+" din fisierul "+nume+".txt este prost formatata. Pana la remedierea acestui fapt nu pot fi vizualizati grupul. Daca nu puteti remedia acest fapt apelati la furnizorul soft-ului");
					}
					else
					{
						bool adaugapct=false;
						string x;
						string y;
						x="";
						y="";
						try
						{
							// Same zone: x and y are copied as text, neither converted nor checked
							// against any range.
							if(row[1] == zonazoster)
							{
								adaugapct=true;
								x=row[3];
								y=row[4];
							}
							else
							{
								// pun ambele sisteme sa sparga
								double[] posms;
								posms=new double[2];
								posms[0]=0;
								posms[1]=0;
								// mai intai trimit la latlon
								if(row.Length>10 && row[9].Length>0 && row[10].Length>0)
								{
									// Columns 9 and 10 are preferred when both are present;
									// otherwise x and y are converted from the point's own zone,
									// except for a zone named 'europa' in any letter case. If
									// neither applies, posms stays (0,0) and is still converted
									// below.
									posms=new double[2]{double.Parse(row[9]),double.Parse(row[10])};
								}
								else if(row[3].Length>0 && row[4].Length>0 && row[1].ToLower() !="europa")
								{
									posms=latlon_from_xy(double.Parse(row[3]),double.Parse(row[4]),row[1]);
								}

								// acum trimit la masura
								double[] xxy;
								xxy=xy_from_latlon(zonazoster,posms[0],posms[1]);
								// The converted point is kept only inside ±76800 on both axes and
								// is rounded; (1234.6, -500.2) is written as '1235' and '-500',
								// while an x of 80000 drops the point.
								if(xxy[0]>=-76800 && xxy[0]<=76800 && xxy[1]>=-76800 && xxy[1]<=76800)
								{
									x=Math.Round(xxy[0]).ToString();
									y=Math.Round(xxy[1]).ToString();
									adaugapct=true;
								}
							}
						}
						catch
						{
						}
						// A parse or conversion error goes to the empty catch with adaugapct still
						// false, so the point is silently left out.
						if(adaugapct)
						{
							string cod_tip="001";
							// The type code defaults to '001' and is replaced by the second column
							// of the first lst_tip row whose first column equals the row's type;
							// with a type mapped to '007' the element is named Punct007.
							for(int i=0;i<lst_tip.Items.Count;i++)
							{
								if(lst_tip.Items[i].SubItems[0].Text==row[8])
								{
									cod_tip=lst_tip.Items[i].SubItems[1].Text;
									break;
								}
							}
							punct=xmldoc.CreateElement("","Punct"+cod_tip,"");
							puncte.AppendChild(punct);

							elemente=xmldoc.CreateElement("","X","");
							xmltext=xmldoc.CreateTextNode(x);
							elemente.AppendChild(xmltext);
							punct.AppendChild(elemente);

							elemente=xmldoc.CreateElement("","Y","");
							xmltext=xmldoc.CreateTextNode(y);
							elemente.AppendChild(xmltext);
							punct.AppendChild(elemente);
		
							elemente=xmldoc.CreateElement("","Adresa","");
							xmltext=xmldoc.CreateTextNode(row[2]+";;4;");
							elemente.AppendChild(xmltext);
							punct.AppendChild(elemente);
		
							elemente=xmldoc.CreateElement("","Nume","");
							xmltext=xmldoc.CreateTextNode(row[0]);
							elemente.AppendChild(xmltext);
							punct.AppendChild(elemente);
		
							elemente=xmldoc.CreateElement("","Tip","");
							xmltext=xmldoc.CreateTextNode(row[8]);
							elemente.AppendChild(xmltext);
							punct.AppendChild(elemente);
		
							elemente=xmldoc.CreateElement("","Telefon","");
							// Columns 5 and 6 are packed into one text, so '12' and '34' give
							// 'd=12;t=34'.
							xmltext=xmldoc.CreateTextNode("d="+row[5]+";t="+row[6]);
							elemente.AppendChild(xmltext);
							punct.AppendChild(elemente);
		
							elemente=xmldoc.CreateElement("","Id","");
							xmltext=xmldoc.CreateTextNode("1");
							elemente.AppendChild(xmltext);
							punct.AppendChild(elemente);
		
							elemente=xmldoc.CreateElement("","Sigla","");
							xmltext=xmldoc.CreateTextNode("1");
							elemente.AppendChild(xmltext);
							punct.AppendChild(elemente);
		
							elemente=xmldoc.CreateElement("","WWW","");
							xmltext=xmldoc.CreateTextNode("www.vendor-site.example");
							elemente.AppendChild(xmltext);
							punct.AppendChild(elemente);
		
							elemente=xmldoc.CreateElement("","detalii","");
							xmltext=xmldoc.CreateTextNode(row[7]);
							elemente.AppendChild(xmltext);
							punct.AppendChild(elemente);
						}
					}
				}
				sr.Close();
			}
			try
			{

				// Saving and loading share one try with an empty catch; if saving fails, for
				// example because the temp directory does not exist, container is not reloaded and
				// no message is shown.
				xmldoc.Save(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"puncte.xml");
		
				container.LoadFile(Directory.GetCurrentDirectory() +Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"puncte.xml",RichTextBoxStreamType.PlainText);
			}
			catch
			{
			}
		}

		// The programs and route sheets window, opened on the tab the menu item names.
		private void arata_fp(int tab)
		{
			FP f = new FP(this);
			f.tabControl1.SelectedIndex = tab;
			f.Show();
		}

		/// <summary>
		/// Each of these items opens a new FP window: tab 2 here, 1 for point groups and 0 for both
		/// program items.
		/// </summary>
		private void soferiToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			arata_fp(2);
		}

		private void grupuriDePuncteToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			arata_fp(1);
		}

		private void programeToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			arata_fp(0);
		}

		// The program report is started from the Programs tab (RapP).
		private void activitatePeProgrameToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			arata_fp(0);
		}
	}
}
