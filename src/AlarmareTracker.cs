/*
 * Lets a dispatcher choose a mobile point, see its details, search points by a criterion and send
 * an alarm for the chosen one. The constructor takes the login and server from whichever parent
 * window is active (cineeparinte 1 means parinte1, otherwise parinte2) and fills the name combo
 * with the list of trackers. Every server exchange follows the same steps: download to a file in
 * the temp folder, load it into the hidden container RichTextBox, strip the html/body wrapper, and
 * treat a leading "NU" as a refusal. The detail boxes and det_tracker are filled either by the SET
 * button or by selecting a search result, and the Alarm button reads them back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using GlacialComponents.Controls;

namespace SELNODEX
{
	/// <summary>
	/// Summary description for AlarmareTracker.
	/// </summary>
	public partial class AlarmareTracker : System.Windows.Forms.Form
	{
		/// <summary>
		/// server and iddisp are stored here for the SET and Search buttons; if this constructor
		/// returns early they stay empty and those buttons refuse to run.
		/// </summary>
		public AlarmareTracker(disper parinte)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs before parinte is assigned, which works because tip 0 only reads config files
			// and renames controls.
			setlanguage(0,"","");
			this.parinte=parinte;
			listView1.Items.Clear();
			cbx_nume_punct.Items.Clear();
			WebClient cln=new WebClient();
			String[] upslog=null;
			if(this.parinte.cineeparinte==1)
			{
				// upslog is tab-separated; its first two fields are sent as user and pass.
				upslog=this.parinte.parinte1.upslog.Split((char)9);
				server=this.parinte.parinte1.server;
				iddisp=this.parinte.parinte1.iddisp;
			}
			else
			{
				upslog=this.parinte.parinte2.upslog.Split((char)9);
				server=this.parinte.parinte2.adresa.Substring(7);
				server=server.Substring(0,server.IndexOf("/"));
				iddisp=this.parinte.parinte2.iddisp;
			}
			// Fewer than two fields means there is no login, so the combo stays empty.
			if( upslog.Length < 2)
			{
				MessageBox.Show("Nu aveti conexiune cu serverul\r\nUn punct mobil poate fi alarmat doar daca aveti conexiune la internet.");
				return;
			}
			try
			{
				// The temp folder under the current directory must already exist for DownloadFile
				// to write there.
				cln.DownloadFile("http://"+server+"/gps/gettrackers.php?user="+upslog[0]+"&pass="+upslog[1],Directory.GetCurrentDirectory()+@"\temp\"+@"trackers.txt");
			}
			catch(Exception err)
			{
				MessageBox.Show("Server or address unavailable \n  Error:\r\n\r\n"+err);
				return;
			}
			cln.Dispose();
			// The hidden RichTextBox is only used to read the downloaded file as text.
			container.LoadFile(Directory.GetCurrentDirectory()+@"\temp\"+@"trackers.txt",RichTextBoxStreamType.PlainText);
			string raspuns=container.Text.Replace("<html><body>","").Replace("</body></html>","");
			// The Length check keeps Substring(0,2) from throwing on an empty or one-character
			// reply.
			if(raspuns.Length>1 && raspuns.Substring(0,2)=="NU")
			{
				MessageBox.Show("Nu sunteti dispecer\r\nUn punct mobil poate fi alarmat doar de catre un dispecer.");
				return;
			}
			// Trackers are separated by '~' (char 126). Trimming first stops the split from
			// producing empty entries at either end, and the Length check drops inner ones, so
			// "~A~B~~C~" gives A, B and C.
			String[] trackers=raspuns.Trim((char)126).Split((char)126);
			if(trackers.Length>0)
			{
				for(int j=0;j<trackers.Length;j++)
				{
					if(trackers[j].Length>0)
						cbx_nume_punct.Items.Add(trackers[j]);
				}
			}
		}



		/// <summary>
		/// Recursively replaces any text equal to oldt with newt on ctrl and all its descendants,
		/// including MenuStrip items and ListView column headers. The control kinds are recognised
		/// by their type name in lower case.
		/// </summary>
		public void ProcessControls(Control ctrl, string oldt, string newt)
		{
			if(ctrl.Text==oldt)
			{
				ctrl.Text=newt;
			}
			foreach (Control c in ctrl.Controls)
			{
				if(c.Text==oldt)
				{
					c.Text=newt;
				}
				if(c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
					this.SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
				if(c.GetType().ToString().ToLower().IndexOf("listview")>=0)
				{
					foreach(ColumnHeader ch in ((ListView)c).Columns)
					{
						if(ch.Text==oldt)ch.Text=newt;
					}
				}
				ProcessControls(c, oldt, newt);
			}
		}

		/// <summary>
		/// Walks menu items depth-first through their drop-downs. Items that are not
		/// ToolStripMenuItem, such as separators, are skipped. Any exception is shown in a message
		/// box and is not passed to the caller.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
		{
			try
			{
			foreach (var menuItem in dropDownItems)
			{
				var item = menuItem as ToolStripMenuItem;
				if (item != null)
				{
					if(item.Text==oldt)
					{
						item.Text=newt;
					}
					if (item.HasDropDownItems)
						this.SetToolStripItems(item.DropDownItems, oldt, newt);
				}
			}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"SetToolStripItems",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			return;
		}



		/// <summary>
		/// With tip 0, reads the "Limbaj:" line from setari_curente.txt. Unless it is "romana", it
		/// looks up that language's index in limbaje.txt (index, tab, name) and, for each line of
		/// meniu.txt, renames texts equal to column 3 to column index+3. For example, index 2
		/// replaces column 3 with column 5. An index of 0 leaves the texts unchanged.
		/// </summary>
		internal void setlanguage(int tip, string oldL, string newL)
		// schimb de limba
		// tip=0 - initializare
		//       1 - insesi schimbare de limba
		{
			if(tip==0)
			{
				if( System.IO.File.Exists( Directory.GetCurrentDirectory()+@"\config\"+@"setari_curente.txt" ) )//fisierul exista
				{
					System.IO.StreamReader myFile = System.IO.File.OpenText( Directory.GetCurrentDirectory()+@"\config\"+@"setari_curente.txt" );
					string myString = null;
					while ( (myString = myFile.ReadLine()) != null )
					{
						// Length>8 needs at least two characters after the seven-character prefix.
						// The value is then trimmed of spaces and tabs.
						if(myString.IndexOf("Limbaj:")==0 && myString.Length>8)
						{
							limbaj=myString.Substring(7).Trim().Trim((char)9);
							if(limbaj!="romana")// trebuie schimbat textul in meniuri
							{
								if( System.IO.File.Exists( Directory.GetCurrentDirectory()+@"\config\"+@"limbaje.txt" ) )//fisierul exista
								{
									System.IO.StreamReader myFilel = System.IO.File.OpenText( Directory.GetCurrentDirectory()+@"\config\"+@"limbaje.txt" );
									string myStringl = null;
									string[] parts=null;
									while ( (myStringl = myFilel.ReadLine()) != null )
									{
										parts=myStringl.Split((char)9);
										if(parts.Length>1 && parts[1]==limbaj)
										{
											index_limbaj=Int32.Parse(parts[0]);
											break;
										}
									}
									myFilel.Close();
								}
								if(index_limbaj>0 && System.IO.File.Exists( Directory.GetCurrentDirectory()+@"\config\"+@"meniu.txt" ))
								{
									System.IO.StreamReader myFile1 = System.IO.File.OpenText( Directory.GetCurrentDirectory()+@"\config\"+@"meniu.txt" );
									string myString1 = null;
									string[] parts1=null;
									while ( (myString1 = myFile1.ReadLine()) != null )
									{
										parts1=myString1.Split((char)9);
										if (parts1.Length > index_limbaj + 3) ProcessControls(this,parts1[3],parts1[index_limbaj+3]);
									}
									myFile1.Close();
								}
							}
						}
					}
					myFile.Close();
				}
			}
			else // se schimba limba
			{
				// Switches directly between two languages: it finds both indices in limbaje.txt
				// and renames column old+3 to column new+3. Both names must be found, or nothing
				// changes.
				if(oldL!=newL)
				{
					// the language has been changed
					if( System.IO.File.Exists( Directory.GetCurrentDirectory()+@"\config\"+@"limbaje.txt" ) )//fisierul exista
					{
						System.IO.StreamReader myFilel = System.IO.File.OpenText( Directory.GetCurrentDirectory()+@"\config\"+@"limbaje.txt" );
						string myStringl = null;
						string[] parts=null;
						int index_old=-1;
						int index_new=-1;
						while ( (myStringl = myFilel.ReadLine()) != null )
						{
							parts=myStringl.Split((char)9);
							if(parts.Length>1 && parts[1]==oldL)
							{
								index_old=Int32.Parse(parts[0]);
							}
							else if(parts.Length>1 && parts[1]==newL)
							{
								index_new=Int32.Parse(parts[0]);
							}
						}
						myFilel.Close();
						if(index_old>=0 && index_new>=0 && System.IO.File.Exists( Directory.GetCurrentDirectory()+@"\config\"+@"meniu.txt" ))
						{
							System.IO.StreamReader myFile1 = System.IO.File.OpenText( Directory.GetCurrentDirectory()+@"\config\"+@"meniu.txt" );
							string myString1 = null;
							string[] parts1=null;
							while ( (myString1 = myFile1.ReadLine()) != null )
							{
								parts1=myString1.Split((char)9);
								// Using the larger index in the check makes sure both columns
								// exist on the line.
								if (parts1.Length > Math.Max(index_old, index_new) + 3) ProcessControls(this,parts1[index_old+3],parts1[index_new+3]);
							}
							myFile1.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Toggles between SET and ALT. In SET mode it fetches the details of the point named in
		/// the combo; if that succeeds it fills the boxes, locks the combo and switches to ALT. ALT
		/// clears the boxes and unlocks the combo.
		/// </summary>
		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			if(xpButton2.Text=="SET")
			{
				// caut datele punctului
				WebClient cln=new WebClient();
				if(server=="" || iddisp=="")
				{
					MessageBox.Show("Nu aveti conexiune cu serverul\r\nUn punct mobil poate fi alarmat doar daca aveti conexiune la internet.");
					return;
				}
				try
				{
					cln.DownloadFile("http://"+server+"/gps/getdettrack.php?idd="+iddisp+"&codp="+cbx_nume_punct.Text,Directory.GetCurrentDirectory()+@"\temp\"+@"dettrack.txt");
				}
				catch(Exception err)
				{
					MessageBox.Show("Server or address unavailable \n  Error:\r\n\r\n"+err);
					return;
				}
				cln.Dispose();
				container.LoadFile(Directory.GetCurrentDirectory()+@"\temp\"+@"dettrack.txt",RichTextBoxStreamType.PlainText);
				string raspuns=container.Text.Replace("<html><body>","").Replace("</body></html>","");
				if(raspuns.Length>1 && raspuns.Substring(0,2)=="NU")
				{
					MessageBox.Show("Nu sunteti dispecer\r\nUn punct mobil poate fi alarmat doar de catre un dispecer.");
					return;
				}
				// The reply is tab-separated and needs at least seven fields. Field 6 is itself
				// '~'-separated, and its items 4, 5 and 6 give contact, password and alarm code,
				// so it must have at least seven items.
				String[] elemente=raspuns.Trim((char)9).Split((char)9);
				if(elemente.Length>6)
				{
					nume.Text=elemente[0];
					cod.Text=elemente[1];
					telefon.Text=elemente[2];
					adresa.Text=elemente[3];
					harta.Text=elemente[4];
					tippunct.Text=elemente[5];
					// Keeps the raw field 6, which the Alarm button splits again later.
					det_tracker=elemente[6];
					string[] detmobil=elemente[6].Split((char)126);
					contact.Text=detmobil[4];
					parola.Text=detmobil[5];
					codalarma.Text=detmobil[6];
					xpButton2.Text="ALT";
					cbx_nume_punct.Enabled=false;
				}
				else
				{
					MessageBox.Show("Punctul nu exista sau nu face parte din cele care pot fi alarmate!");
					return;
				}
			}
			else
			{
				xpButton2.Text="SET";
				cbx_nume_punct.Enabled=true;
				cbx_nume_punct.Text="";
				nume.Text="";
				cod.Text="";
				harta.Text="";
				telefon.Text="";
				tippunct.Text="";
				adresa.Text="";
				contact.Text="";
				parola.Text="";
				codalarma.Text="";
			}
		}

		/// <summary>
		/// Criteria text shorter than 2 characters means no item was chosen, because the combo is a
		/// drop-down list. The chosen item is then mapped to the column name sent as crit.
		/// </summary>
		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			//caut puncte
			if(criteriu.Text.Length<2)
			{
				MessageBox.Show("Nu ati ales nimic la criteriul de cautare!");
				return;
			}
			if(txtcrit.Text.Length<3)
			{
				MessageBox.Show("Textul dupa care se cauta trebuie sa contina cel putin 3 caractere!");
				return;
			}
			listView1.Items.Clear();
			string sqlString="";
			switch(criteriu.Text.ToLower())
			{
				case "nume":
					sqlString="nume";
					break;
				case "cod":
					sqlString="cod_punct";
					break;
				case "adresa":
					sqlString="adresa";
					break;
				case "harta":
					sqlString="harta";
					break;
				case "tip":
					sqlString="tip_punct";
					break;
				case "telefon":
					sqlString="telefon";
					break;
				case "contact":
					sqlString="detalii_mobil";
					break;
			}
			WebClient cln=new WebClient();
			if(server=="" || iddisp=="")
			{
				MessageBox.Show("Nu aveti conexiune cu serverul\r\nUn punct mobil poate fi alarmat doar daca aveti conexiune la internet.");
				return;
			}
			try
			{
				cln.DownloadFile("http://"+server+"/gps/gettrackcrit.php?idd="+iddisp+"&crit="+sqlString+"&casi="+this.txtcrit.Text,Directory.GetCurrentDirectory()+@"\temp\"+@"trackcrit.txt");
			}
			catch(Exception err)
			{
				MessageBox.Show("Server or address unavailable \n  Error:\r\n\r\n"+err);
				return;
			}
			cln.Dispose();
			container.LoadFile(Directory.GetCurrentDirectory()+@"\temp\"+@"trackcrit.txt",RichTextBoxStreamType.PlainText);
			string raspuns=container.Text.Replace("<html><body>","").Replace("</body></html>","");
			if(raspuns.Length>1 && raspuns.Substring(0,2)=="NU")
			{
				MessageBox.Show("Nu sunteti dispecer\r\nCautarea poate fi facuta doar de catre un dispecer.");
				return;
			}
			// Reply lines are separated by '\n' (char 10), and each line is tab-separated with at
			// least ten fields.
			String[] linii=raspuns.Trim((char)10).Split((char)10);
			for(int j=0;j<linii.Length;j++)
			{
				string[] elemente=linii[j].Trim((char)9).Split((char)9);
				if(elemente.Length>9)
				{
					string[] detmobil=elemente[9].Split((char)126);
					// Builds 13 subitems that match the 13 columns in order: fields 0–8, then '~'
					// items 4, 5 and 6 of field 9 (Contact, Parola, CodAlarma), then the raw field
					// 9. Columns with width 0 hold hidden data.
					listView1.Items.Add(new ListViewItem(new string[]{elemente[0],elemente[1],elemente[2],elemente[3],elemente[4],elemente[5],elemente[6],elemente[7],elemente[8],detmobil[4],detmobil[5],detmobil[6],elemente[9]}));
				}
			}
		}

		/// <summary>
		/// MultiSelect is false, so only SelectedIndices[0] is read. The subitem indices follow the
		/// column order: 2 address, 3 type, 4 phone, 7 harta, 9–11 contact/password/alarm code, 12
		/// raw detail.
		/// </summary>
		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(listView1.SelectedItems.Count>0)
			{
				nume.Text=listView1.Items[listView1.SelectedIndices[0]].SubItems[0].Text;
				cod.Text=listView1.Items[listView1.SelectedIndices[0]].SubItems[1].Text;
				harta.Text=listView1.Items[listView1.SelectedIndices[0]].SubItems[7].Text;
				telefon.Text=listView1.Items[listView1.SelectedIndices[0]].SubItems[4].Text;
				tippunct.Text=listView1.Items[listView1.SelectedIndices[0]].SubItems[3].Text;
				adresa.Text=listView1.Items[listView1.SelectedIndices[0]].SubItems[2].Text;
				contact.Text=listView1.Items[listView1.SelectedIndices[0]].SubItems[9].Text;
				parola.Text=listView1.Items[listView1.SelectedIndices[0]].SubItems[10].Text;
				codalarma.Text=listView1.Items[listView1.SelectedIndices[0]].SubItems[11].Text;
				det_tracker=listView1.Items[listView1.SelectedIndices[0]].SubItems[12].Text;
			}
		}

		/// <summary>
		/// Needs nume and cod, which come from SET or from a list selection. It sends three
		/// requests in order and stops at the first exception. Only the reply to the second request
		/// (alp.txt) is checked afterwards.
		/// </summary>
		private void xpButton3_Click(object sender, System.EventArgs e)
		{
			if(nume.Text.Length>0 && cod.Text.Length>0)
			{
				// det_tracker keeps whatever the last SET or selection stored; its items 1 and 4
				// go into the first request.
				String[] detmobil=det_tracker.Split((char)126);
				WebClient cln=new WebClient();
				String[] upslog=null;
				// This local variable hides the server field and is worked out again from the
				// parent.
				string server="";

				if(parinte.cineeparinte==1)
				{
					upslog=parinte.parinte1.upslog.Split((char)9);
					server=parinte.parinte1.server;
				}
				else
				{
					upslog=parinte.parinte2.upslog.Split((char)9);
					server=parinte.parinte2.adresa.Substring(7);
					server=server.Substring(0,server.IndexOf("/"));
				}
				if( upslog.Length < 2)
				{
					MessageBox.Show("Nu aveti conexiune cu serverul\r\nUnui punct i se poate schimba regimul de supraveghere doar daca aveti conexiune.");
					return;
				}
				try
				{
					cln.DownloadFile("http://"+server+"/gps/bipmobil.php?car="+nume.Text+"&telcom=0700000000&semnif=100&tip=0&"+
						             "ippro=192.168.1.35&client="+detmobil[4]+"&datella="+detmobil[1]+"&ran_dom="+DateTime.Now.Millisecond,
						             Directory.GetCurrentDirectory()+@"\temp\"+@"pentru_protel.txt");
					cln.DownloadFile("http://"+server+"/gps/alpoints.php?user="+upslog[0]+"&pass="+upslog[1]+"&numep="+Uri.EscapeDataString(nume.Text)+"&cod="+Uri.EscapeDataString(cod.Text),Directory.GetCurrentDirectory()+@"\temp\"+@"alp.txt");

					if(parinte.cineeparinte==1)
						parinte.parinte1.getPage("http://"+parinte.parinte1.server+"/gps/actiune_dispecerat.php","user="+parinte.parinte1.user+"&pass="+parinte.parinte1.pass+"&idd="+parinte.parinte1.iddisp+"&tip=10&nume="+nume.Text+"&cod="+cod.Text+"&random="+DateTime.Now.Millisecond+"&altedetalii=");
					else
						parinte.parinte2.getPage("http://"+parinte.parinte2.server+"/gps/actiune_dispecerat.php","user="+parinte.parinte2.user+"&pass="+parinte.parinte2.pass+"&idd="+parinte.parinte2.iddisp+"&tip=10&nume="+nume.Text+"&cod="+cod.Text+"&random="+DateTime.Now.Millisecond+"&altedetalii=");											
				}
				catch(Exception err)
				{
					MessageBox.Show("Server or address unavailable \n  Error:\r\n\r\n"+err);
					return;
				}
				container.LoadFile(Directory.GetCurrentDirectory()+@"\temp\"+@"alp.txt",RichTextBoxStreamType.PlainText);
				string raspuns=container.Text.Replace("<html><body>","").Replace("</body></html>","");
				// A "DA" reply shows the success message; a reply starting with anything other
				// than "NU" or "DA" shows no message.
				if(raspuns.Length>1 && raspuns.Substring(0,2)=="NU")
				{
					MessageBox.Show("Nu sunteti dispecer\r\nUn punct poate fi alarmat doar de catre un dispecer.");
					return;
				}
				if(raspuns.Length>1 && raspuns.Substring(0,2)=="DA")
				{
					MessageBox.Show("Punctul a fost alarmat.");
				}
			}
			else
			{
				// Shown when nume or cod is empty, which is the case after the ALT reset or before
				// anything is chosen.
				MessageBox.Show("Nu ati ales nici un punct spre a fi alarmat!");
			}
		}
	}
}
