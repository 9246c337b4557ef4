/*
 * Turns central point files into a map overlay for the Flash control and exchanges geofence data
 * with the central servers. The group and program handlers check the form and download a
 * tab-separated point file from the server at pb[1] or from server_selnodex. They project each
 * line into map coordinates and keep the points that fall inside the map bounds and whose type is
 * checked in lst_tip. The kept points are written as Data/Firme XML to temp/noduri.xml before the
 * Flash control is signalled. The geofence helpers post to server scripts, and refreshgz caches
 * the company's geozone list in temp, read either from MySQL or from a server.
 */
namespace SELNODEX
{
	using System;
	using System.IO;
	using System.Text;
	using System.Drawing.Text;
	using System.Drawing.Drawing2D;
	using System.Resources;
	using System.Xml;
	using System.Windows.Forms;

	using Microsoft.Win32;

	public partial class geof_centrale : System.Windows.Forms.Form
	{
		/// <summary>
		/// Checks run in order (group selected, a type checked, a map chosen), and only the first
		/// one that fails is reported.
		/// </summary>
		private void xpButton8_Click(object sender, System.EventArgs e)
		{
			if (lst_grup.SelectedItems.Count<1)
				MessageBox.Show("Nu ati selectat nici un grup pentru a fi vizualizat");
			else if (lst_tip.CheckedItems.Count<1)
				MessageBox.Show("Nu ati bifat nici un tip de punct pentru a fi vizualizat");
			else if (cbx_harta.Text.Length<1)
				MessageBox.Show("Nu ati ales nici o harta");
			else
			{
				// Builds a ";"-delimited list of the checked type names so the lookup below
				// matches whole names only: checking "Shop" and "Shopping" gives
				// ";Shop;Shopping;", where ";Shop;" is found but ";hop;" is not.
				string tiputi = ";";
				for (int a1 = 0; a1 < lst_tip.Items.Count; a1++)
					if (lst_tip.Items[a1].Checked)
						tiputi = tiputi + lst_tip.Items[a1].SubItems[0].Text + ";";
				System.Net.WebClient client = new System.Net.WebClient();
				// Index 1 flags the pb[1] server with its id at 0, and index 3 flags
				// server_selnodex with its id at 2. pb[1] wins when both are flagged, and the file
				// lands in points/central_points/<group name>.txt.
				string[] idgrup = getidgrup(lst_grup.SelectedItems[0].SubItems[0].Text);
				if (idgrup[1] == "1")
					client.DownloadFile(pb[1] + "/central/upload/grupuri/" + idgrup[0] + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "central_points" + Path.DirectorySeparatorChar.ToString() + lst_grup.SelectedItems[0].SubItems[0].Text + ".txt");
				else if (idgrup[3] == "1")
					client.DownloadFile(server_selnodex + "/central/upload/grupuri/" + idgrup[2] + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "central_points" + Path.DirectorySeparatorChar.ToString() + lst_grup.SelectedItems[0].SubItems[0].Text + ".txt");

				// Rebuilds only when a flagged id is above zero, and int.Parse throws on a
				// non-numeric id. The XML document and its nodes are class fields and are replaced
				// on every run.
				if ((idgrup[1] == "1" && int.Parse(idgrup[0])>0) || (idgrup[3] == "1" && int.Parse(idgrup[2])>0)) 
				{
					xmldoc = new XmlDocument();
					xmlnode = xmldoc.CreateNode(XmlNodeType.XmlDeclaration,"","");
					xmldoc.AppendChild(xmlnode);
					date = xmldoc.CreateElement("","Data","");
					xmldoc.AppendChild(date);
					firme = xmldoc.CreateElement("","Firme","");
					date.AppendChild(firme);

					// Lines need at least nine tab-separated fields: 0 name, 1 passed to
					// latlon_from_xy, 2 address, 3 and 4 coordinates, 5 and 6 telephone parts, 8
					// point type. Shorter lines are reported by number and skipped, and reading
					// carries on.
					StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "central_points" + Path.DirectorySeparatorChar.ToString() + lst_grup.SelectedItems[0].SubItems[0].Text + ".txt");
					string brs=null;
					int nrlin=0;
					while ((brs = sr.ReadLine()) != null) 
					{
						nrlin++; 
						string[] brst = brs.Split('\t');
						if (brst.Length<9)
						{
							MessageBox.Show("Linia " + nrlin.ToString() + " din grupul " + lst_grup.SelectedItems[0].SubItems[0].Text + " este prost formatata. Pana la remedierea acestui fapt nu pot fi vizualizati clientii grupului. Daca nu puteti remedia acest fapt apelati la furnizorul soft-ului");
							continue;
						}
						bool inc=false;
						string X="";
						string Y="";
						// Columns 3 and 4 first go through latlon_from_xy, then xy_from_latlon
						// projects the result against oras.
						double [] LatLon=latlon_from_xy(double.Parse(brst[3]), double.Parse(brst[4]), brst[1]);
						double[] XyLoc=xy_from_latlon(oras, LatLon[0], LatLon[1]);
						// Points outside -76800..76800 on either axis, bounds included, are
						// dropped. Math.Round rounds half to even, so 1234.5 becomes "1234" and
						// 1235.5 becomes "1236".
						if (XyLoc[0]>=-76800 && XyLoc[0]<=76800 && XyLoc[1]>=-76800 && XyLoc[1]<=76800) 
						{
							X=Math.Round(XyLoc[0]).ToString();
							Y=Math.Round(XyLoc[1]).ToString();
							inc=true;
						}
                        // The element name is "Firma" plus the matching row's second column, so a
                        // type coded 007 gives <Firma007>. "001" stays only if no row carries that
                        // name.
                        if (inc && tiputi.IndexOf(";" + brst[8] + ";") >= 0)
			            {
				            string tipul="001";
				            for (int i=0;i<lst_tip.Items.Count;i++) 
				            {
					            if (lst_tip.Items[i].SubItems[0].Text==brst[8]) 
					            {
						            tipul=lst_tip.Items[i].SubItems[1].Text;
						            break;
					            }
				            }
				            // Each kept point becomes one child of Firme holding X, Y, Adresa
				            // (address plus ";;4;"), Nume, a fixed Tip, Telefon as "d=<field
				            // 5>;t=<field 6>", and constant Id, Sigla and WWW values.
				            firm=xmldoc.CreateElement("","Firma" + tipul,"");
				            firme.AppendChild(firm);
				            elemente=xmldoc.CreateElement("","X","");
				            xmltext=xmldoc.CreateTextNode(X);
				            elemente.AppendChild(xmltext);
				            firm.AppendChild(elemente);
				            elemente=xmldoc.CreateElement("","Y","");
				            xmltext=xmldoc.CreateTextNode(Y);
				            elemente.AppendChild(xmltext);
				            firm.AppendChild(elemente);
				            elemente=xmldoc.CreateElement("","Adresa","");
				            xmltext=xmldoc.CreateTextNode(brst[2] + ";;4;");
				            elemente.AppendChild(xmltext);
				            firm.AppendChild(elemente);
				            elemente=xmldoc.CreateElement("","Nume","");
				            xmltext=xmldoc.CreateTextNode(brst[0]);
				            elemente.AppendChild(xmltext);
				            firm.AppendChild(elemente);
				            elemente=xmldoc.CreateElement("","Tip","");
				            xmltext=xmldoc.CreateTextNode("Sediu central");
				            elemente.AppendChild(xmltext);
				            firm.AppendChild(elemente);
				            elemente=xmldoc.CreateElement("","Telefon","");
				            xmltext=xmldoc.CreateTextNode("d=" + brst[5] + ";t=" + brst[6]);
				            elemente.AppendChild(xmltext);
				            firm.AppendChild(elemente);
				            elemente=xmldoc.CreateElement("","Id","");
				            xmltext=xmldoc.CreateTextNode("1");
				            elemente.AppendChild(xmltext);
				            firm.AppendChild(elemente);
				            elemente=xmldoc.CreateElement("","Sigla","");
				            xmltext=xmldoc.CreateTextNode("1");
				            elemente.AppendChild(xmltext);
				            firm.AppendChild(elemente);
				            elemente=xmldoc.CreateElement("","WWW","");
				            xmltext=xmldoc.CreateTextNode("ff");
				            elemente.AppendChild(xmltext);
				            firm.AppendChild(elemente);
			            }
					}
					sr.Close();
					// The file is saved before either Flash variable is set, and the path goes
					// into _root.temp before _root.varxml is set.
					xmldoc.Save(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "noduri.xml");
					axShockwaveFlash1.SetVariable("_root.temp", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "noduri.xml");
					axShockwaveFlash1.SetVariable("_root.varxml","gata");
				}
				else 
				{
					// Reached when no flag is "1" or the flagged id is zero or below.
					MessageBox.Show("Eroare de conectare la serverele centrale!");
				}
			}
		}

		/// <summary>
		/// Copies the All box onto every row, so unchecking it also clears rows that were checked
		/// one by one.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox1.Checked) 
			{
				for (int lj=0;lj<lst_tip.Items.Count;lj++) 
					lst_tip.Items[lj].Checked=true;
			}
			else 
			{
				for (int lj=0;lj<lst_tip.Items.Count;lj++) 
					lst_tip.Items[lj].Checked=false;
			}
		}

		/// <summary>
		/// Same overlay as the group view, but the program's id comes from getidprog.php instead of
		/// getidgrup.
		/// </summary>
		private void xpButton9_Click(object sender, System.EventArgs e)
		{
			if (lst_prog.SelectedItems.Count<1)
				MessageBox.Show("Nu ati selectat nici un program pentru a fi vizualizat");
			else if (lst_tip.CheckedItems.Count<1)
				MessageBox.Show("Nu ati bifat nici un tip de punct pentru a fi vizualizat");
			else if (cbx_harta.Text.Length<1)
				MessageBox.Show("Nu ati ales nici o harta");
			else 
			{
				string tiputi = ";";
				for (int a1 = 0; a1 < lst_tip.Items.Count; a1++)
					if (lst_tip.Items[a1].Checked)
						tiputi = tiputi + lst_tip.Items[a1].SubItems[0].Text + ";";
				System.Net.WebClient client = new System.Net.WebClient();
				string fi;
				fi="";
				if (pb[1].Length>0) 
				{
					// The id is the text between the first "(" and the first ")" of the reply. For
					// example, "ok(42)" downloads programe/42.txt into
					// points/programe_centrale/<program name>.txt. A reply lacking either sign, or
					// like "a)b(c)" where ")" comes first, clears fi.
					fi=postPage(pb[1] + "/central/getidprog.php","nume=" + lst_prog.SelectedItems[0].SubItems[0].Text + "&firma=" + firma);
					if (fi.IndexOf("(")>=0 && fi.IndexOf(")")>fi.IndexOf("(")) 
					{
						fi=fi.Substring(fi.IndexOf("(")+1,fi.IndexOf(")")-fi.IndexOf("(")-1);
						client.DownloadFile(pb[1] + "/central/upload/programe/" + fi + ".txt",Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "programe_centrale" + Path.DirectorySeparatorChar.ToString() + lst_prog.SelectedItems[0].SubItems[0].Text + ".txt");
					}
					else
						fi="";
				}
				// Tries server_selnodex when pb[1] is empty or gave no id; if this also yields
				// none, the error message below is shown.
				if (fi=="") 
				{
					fi=postPage(server_selnodex + "/central/getidprog.php","nume=" + lst_prog.SelectedItems[0].SubItems[0].Text + "&firma=" + firma);
					if (fi.IndexOf("(")>=0 && fi.IndexOf(")")>fi.IndexOf("(")) 
					{
						fi=fi.Substring(fi.IndexOf("(")+1,fi.IndexOf(")")-fi.IndexOf("(")-1);
						client.DownloadFile(server_selnodex + "/central/upload/programe/" + fi + ".txt",Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "programe_centrale" + Path.DirectorySeparatorChar.ToString() + lst_prog.SelectedItems[0].SubItems[0].Text + ".txt");
					}
					else
						fi="";
				}
				if (fi!="") 
				{
					xmldoc = new XmlDocument();
					xmlnode = xmldoc.CreateNode(XmlNodeType.XmlDeclaration,"","");
					xmldoc.AppendChild(xmlnode);
					date = xmldoc.CreateElement("","Data","");
					xmldoc.AppendChild(date);
					firme = xmldoc.CreateElement("","Firme","");
					date.AppendChild(firme);

					StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "programe_centrale" + Path.DirectorySeparatorChar.ToString() + lst_prog.SelectedItems[0].SubItems[0].Text + ".txt");
					string brs=null;
					int nrlin=0;
					while ((brs = sr.ReadLine()) != null) 
					{
						nrlin++; 
						string[] brst = brs.Split('\t');
						if (brst.Length<9)
						{
							MessageBox.Show("Linia " + nrlin.ToString() + " din grupul " + lst_prog.SelectedItems[0].SubItems[0].Text + " este prost formatata. Pana la remedierea acestui fapt nu pot fi vizualizati clientii grupului. Daca nu puteti remedia acest fapt apelati la furnizorul soft-ului");
							continue;
						}
						bool inc=false;
						string X="";
						string Y="";
						// Unlike group files, columns 3 and 4 go straight to xy_from_latlon as
						// latitude and longitude, with no latlon_from_xy step.
						double[] XyLoc=xy_from_latlon(oras, double.Parse(brst[3]), double.Parse(brst[4]));
						if (XyLoc[0]>=-76800 && XyLoc[0]<=76800 && XyLoc[1]>=-76800 && XyLoc[1]<=76800) 
						{
							X=Math.Round(XyLoc[0]).ToString();
							Y=Math.Round(XyLoc[1]).ToString();
							inc=true;
						}
                        if (inc && tiputi.IndexOf(";" + brst[8] + ";") >= 0)
                        {
				            string tipul="001";
				            for (int i=0;i<lst_tip.Items.Count;i++) 
				            {
					            if (lst_tip.Items[i].SubItems[0].Text==brst[8]) 
					            {
						            tipul=lst_tip.Items[i].SubItems[1].Text;
						            break;
					            }
				            }
				            firm=xmldoc.CreateElement("","Firma" + tipul,"");
				            firme.AppendChild(firm);
				            elemente=xmldoc.CreateElement("","X","");
				            xmltext=xmldoc.CreateTextNode(X);
				            elemente.AppendChild(xmltext);
				            firm.AppendChild(elemente);
				            elemente=xmldoc.CreateElement("","Y","");
				            xmltext=xmldoc.CreateTextNode(Y);
				            elemente.AppendChild(xmltext);
				            firm.AppendChild(elemente);
				            elemente=xmldoc.CreateElement("","Adresa","");
				            xmltext=xmldoc.CreateTextNode(brst[2] + ";;4;");
				            elemente.AppendChild(xmltext);
				            firm.AppendChild(elemente);
				            elemente=xmldoc.CreateElement("","Nume","");
				            xmltext=xmldoc.CreateTextNode(brst[0]);
				            elemente.AppendChild(xmltext);
				            firm.AppendChild(elemente);
				            elemente=xmldoc.CreateElement("","Tip","");
				            xmltext=xmldoc.CreateTextNode("Sediu central");
				            elemente.AppendChild(xmltext);
				            firm.AppendChild(elemente);
				            elemente=xmldoc.CreateElement("","Telefon","");
				            xmltext=xmldoc.CreateTextNode("d=" + brst[5] + ";t=" + brst[6]);
				            elemente.AppendChild(xmltext);
				            firm.AppendChild(elemente);
				            elemente=xmldoc.CreateElement("","Id","");
				            xmltext=xmldoc.CreateTextNode("1");
				            elemente.AppendChild(xmltext);
				            firm.AppendChild(elemente);
				            elemente=xmldoc.CreateElement("","Sigla","");
				            xmltext=xmldoc.CreateTextNode("1");
				            elemente.AppendChild(xmltext);
				            firm.AppendChild(elemente);
				            elemente=xmldoc.CreateElement("","WWW","");
				            xmltext=xmldoc.CreateTextNode("ff");
				            elemente.AppendChild(xmltext);
				            firm.AppendChild(elemente);
			            }
					}
					sr.Close();
					xmldoc.Save(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "noduri.xml");
					axShockwaveFlash1.SetVariable("_root.temp", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "noduri.xml");
					axShockwaveFlash1.SetVariable("_root.varxml","gata");
				}
				else 
				{
					MessageBox.Show("Eroare de conectare la serverele centrale!");
				}
			}
		}

		private void xpButton3_Click(object sender, System.EventArgs e)
		{
			// Opens the new-geofence dialog modally, handing it this form.
			newgeof_central neoc=new newgeof_central(this);
			neoc.ShowDialog();
		}

		/// <summary>
		/// Posts to pb[1] when that address is set, otherwise to server_selnodex, and returns the
		/// raw reply.
		/// </summary>
		internal string verificaregeof(string nume) 
		{
			string fi="";
			if (pb[1].Length>0) 
			{
				fi=postPage(pb[1] + "/central/vergeof.php","firma=" + firma + "&geof=" + nume);
			}
			else 
			{
				fi=postPage(server_selnodex + "/central/vergeof.php","firma=" + firma + "&geof=" + nume);
			}
			return fi;
		}
		/// <summary>
		/// pb[1] gets the rename only when set, and server_selnodex always does. The tagged replies
		/// are joined, e.g. "SP:ok;SC:ok", or ";SC:ok" when pb[1] is empty.
		/// </summary>
		internal string renamegeof(string oldnume, string newnume) 
		{
			string fi="";
			if (pb[1].Length>0) 
			{
				fi="SP:" + postPage(pb[1] + "/central/rengeof.php","firma=" + firma + "&oldgeof=" + oldnume + "&newgeof=" + newnume);
			}
			string fe="SC:" + postPage(server_selnodex + "/central/rengeof.php","firma=" + firma + "&oldgeof=" + oldnume + "&newgeof=" + newnume);
			return fi + ";" + fe;
		}

		private void xpButton4_Click(object sender, System.EventArgs e)
		{
			// Prefills the old name with the geofence currently chosen in cbx_geof.
			rengeof_central temps=new rengeof_central(this);
			temps.oldnume.Text=cbx_geof.Text;
			temps.ShowDialog();
		}
		/// <summary>
		/// Rewrites temp/geozone_centrale.txt with one tab-separated name, map and type per line.
		/// pb[2] equal to "mysql" reads the database, and any other non-empty pb[2] does nothing.
		/// An empty pb[2] downloads from pb[1], or from server_selnodex when pb[1] is empty.
		/// </summary>
		private void refreshgz() 
		{
			// The web branches need at least two tab-separated parts, user at 0 and password at 1;
			// ud[1] throws otherwise.
			string[] ud=upsloggeofpuncte.Split('\t');
			if (pb[2].Length>0) 
			{
				if (pb[2]=="mysql") 
				{
					try 
					{
						// sbaza supplies the four connection-string arguments in order.
						conexiune = new MySQLDriverCS.MySQLConnection(new MySQLDriverCS.MySQLConnectionString(sbaza[0],sbaza[1],sbaza[2],sbaza[3]).AsString);
						conexiune.Open();
						try 
						{ 
							// A failure setting the session mode is ignored and the query still
							// runs.
							MySQLDriverCS.MySQLCommand mstealth=new MySQLDriverCS.MySQLCommand("SET SESSION sql_mode=ALLOW_INVALID_DATES",conexiune); 
							mstealth.ExecuteNonQuery(); 
							mstealth.Dispose(); 
						} 
						catch {}
						try 
						{
							StreamWriter sw=File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "geozone_centrale.txt");
							try 
							{
								// Backslashes and single quotes are doubled so firma stays inside
								// the quoted literal; null becomes an empty string.
								string firmasql=(firma ?? "").Replace("\\","\\\\").Replace("'","''");
								MySQLDriverCS.MySQLCommand m=new MySQLDriverCS.MySQLCommand("select distinct denumire,harta,tip from geozone where firma='" + firmasql + "' order by denumire",conexiune);
								MySQLDriverCS.MySQLDataReader n=m.ExecuteReaderEx();
								while (n.Read() == true) 
								{
									// Flushing per row keeps rows already read on disk if a later
									// row fails.
									sw.WriteLine(n.GetString(0) + "\t" + n.GetString(1) + "\t" + n.GetString(2));
									sw.Flush();
								}
								n.Close(); 
								m.Dispose();
								sw.Close();
							}
							finally 
							{ 
								if (sw != null)
									((IDisposable)sw).Dispose(); 
							}
						}
						catch(Exception ex) 
						{
							// Query or file errors end up here, and the connection below is still
							// closed.
							MessageBox.Show("Eroare1:\r\n" + ex.ToString());
						}
						conexiune.Close();
						conexiune.Dispose();
					}
					catch (Exception ex) 
					{
						// Reached when opening the connection fails.
						MessageBox.Show("Eroare2:\r\n" + ex.ToString());
					}
				}
			}
			else if (pb[1].Length>0) 
			{
				System.Net.WebClient client = new System.Net.WebClient();
				client.DownloadFile(pb[1] + "/central/getgeozone.php?user=" + ud[0] + "&pass=" + ud[1] + "&firma=" + firma,Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "geozone_centrale.txt");
			}
			else 
			{
				System.Net.WebClient client = new System.Net.WebClient();
				client.DownloadFile(server_selnodex + "/central/getgeozone.php?user=" + ud[0] + "&pass=" + ud[1] + "&firma=" + firma,Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "geozone_centrale.txt");
			}
		}
	}
}
