/*
 * Connects a Windows Forms map window to an embedded Flash movie and to a store of client records.
 * Button handlers push the chosen map name into Flash variables. The Flash FSCommand handler
 * answers the movie's requests: it converts reported coordinates, rebuilds an XML file of client
 * points filtered by the checked point types, or opens an edit dialog for a listed client. The
 * client methods check, insert, update or delete rows either in a MySQL table, opened per call
 * from databaseSettings, or through HTTP posts built by postPage. StorageSettings picks the
 * backend: index 2 names a database type and index 1 a server URL, with server_selnodex as the
 * fallback.
 */
using System;

using System.Drawing;


using System.ComponentModel;

using System.Windows.Forms;

using MySQLDriverCS;

namespace SELNODEX {
	public partial class geofpunctecentrale : System.Windows.Forms.Form {

		/// <summary>
		/// Closes the form when this button is clicked.
		/// </summary>
		private void button5_Click(object sender, System.EventArgs e)

		{

			Close();

		}



		/// <summary>
		/// An empty map box only raises a warning. Otherwise the chosen name becomes oras, which
		/// the cerere request later uses to decide which client rows belong to the current map.
		/// </summary>
		private void load_Click(object sender, System.EventArgs e)

		{

			if (cbx_harta.Text.Length<1) MessageBox.Show("You have no map selected");

			else

			{

				oras=cbx_harta.Text;

				label11.Text=oras;

				// textul is set before naharta is set to "gata", so the map name is already in
				// place when the flag changes.
				axShockwaveFlash1.SetVariable("_root.textul",cbx_harta.Text);

				axShockwaveFlash1.SetVariable("_root.naharta","gata");

			}

		}



		/// <summary>
		/// Every request from the Flash movie arrives here as a command name plus an argument
		/// string. Any exception not caught inside a case is shown in a message box, and the
		/// request ends there.
		/// </summary>
		private void axShockwaveFlash1_FSCommand(object sender, AxShockwaveFlashObjects._IShockwaveFlashEvents_FSCommandEvent e)

		{

		try{	

			switch(e.command)

			{

				case "coordonate": 

					// args holds x~y~scale, and the scale is also kept in MapScale. Each screen
					// value is multiplied by 25600/scale and rounded: for "10~20~12800" the factor
					// is 2, so X shows 20 and Y shows 40.
					string[] coordonate=e.args.Split('~');

					MapScale=double.Parse(coordonate[2]);

					CoordinateX.Text=Math.Round(double.Parse(coordonate[0])*(25600/MapScale),0).ToString();

					CoordinateY.Text=Math.Round(double.Parse(coordonate[1])*(25600/MapScale),0).ToString();

					break;					

				case "newzone":

					// newzone copies the zone name into the map box and the label only; this case
					// does not change oras.
					cbx_harta.Text=e.args;

					label11.Text=e.args;

					break;

				case "cerere":

					// elmc collects the checked point type names as a list that starts and ends
					// with ";", such as ";Bank;ATM;". The later IndexOf test with ";"+type+";"
					// therefore matches whole names only: type "AT" is not found in that list.
					string elmc=";";

					for(int i=0;i<PointTypeList.Items.Count;i++)

						if (PointTypeList.Items[i].Checked) elmc+=PointTypeList.Items[i].SubItems[0].Text+";";

					// A fresh document replaces any earlier one, with a Data root holding a Firme
					// element; each accepted client becomes one child of Firme.
					xmlDocument=new System.Xml.XmlDocument();

					xmlNode=xmlDocument.CreateNode(System.Xml.XmlNodeType.XmlDeclaration,"","");

					xmlDocument.AppendChild(xmlNode);

					date=xmlDocument.CreateElement("","Data","");

					xmlDocument.AppendChild(date);

					firme=xmlDocument.CreateElement("","Firme","");

					date.AppendChild(firme);

					// clienti_centrali.txt is read line by line as tab-separated fields; im counts
					// the lines so that the warning can name the bad one.
					System.IO.StreamReader srmc_alarme=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti_centrali.txt");

					string slmc_alarme=null;

					int im=0;

					while((slmc_alarme=srmc_alarme.ReadLine())!=null)

					{

						im++;

						string []varlmc=slmc_alarme.Split('\t');

						if (varlmc.Length<21) 

						{

							MessageBox.Show("Linia "+im.ToString()+" din fisierul clienti_centrali.txt este prost formatata. Pana la remedierea acestui fapt nu pot fi vizualizati clientii. Daca nu puteti remedia acest fapt apelati la furnizorul soft-ului");

						}

						// inclus marks a row to be placed, and px and py hold its map coordinates
						// as text.
						bool inclus=false;

						string px="";

						string py="";

						// Rows on the current map are converted from lat/lon in fields 9 and 10 by
						// xy_from_latlon and kept only when both results lie within ±76800. If
						// parsing or conversion throws, the stored x and y in fields 3 and 4 are
						// used instead, and the row is always kept.
						if (varlmc[1]==oras)

						{

							try

							{

								double []xy=xy_from_latlon(oras,double.Parse(varlmc[9]),double.Parse(varlmc[10]));

								if (xy[0]>=-76800&&xy[0]<=76800&&xy[1]>=-76800&&xy[1]<=76800)

								{

									px=Math.Round(xy[0]).ToString();

									py=Math.Round(xy[1]).ToString();

									inclus=true;

								}

							}

							catch

							{

								px=varlmc[3];

								py=varlmc[4];

								inclus=true;

							}

						}

						else if (varlmc[10+icapturat]=="1")

						{

							// Rows from other maps are shown only when the column at 10+icapturat
							// is "1" and their converted position falls inside the same ±76800
							// square. This branch has no fallback, so a parse error here reaches
							// the outer handler and ends the request.
							double []xy=xy_from_latlon(oras,double.Parse(varlmc[9]),double.Parse(varlmc[10]));

							if (xy[0]>=-76800&&xy[0]<=76800&&xy[1]>=-76800&&xy[1]<=76800)

							{

								px=Math.Round(xy[0]).ToString();

								py=Math.Round(xy[1]).ToString();

								inclus=true;

							}

						}

						// A row is written only if it was placed and its type in field 8 is among
						// the checked types.
						if (inclus&&elmc.IndexOf(";"+varlmc[8]+";")>=0)

						{

							// codtip takes the second column of the first list entry whose name
							// equals the row's type, giving element names such as "Firma" + "003".
							// "001" remains if no entry matches.
							string codtip="001";

							for(int k=0;k<PointTypeList.Items.Count;k++)

								if (PointTypeList.Items[k].SubItems[0].Text==varlmc[8])

								{

									codtip=PointTypeList.Items[k].SubItems[1].Text;

									break;

								}

							firm=xmlDocument.CreateElement("","Firma"+codtip,"");

						firme.AppendChild(firm);

						elemente=xmlDocument.CreateElement("","X","");	

						xmltext=xmlDocument.CreateTextNode(px);

						elemente.AppendChild(xmltext);

						firm.AppendChild(elemente);

						elemente=xmlDocument.CreateElement("","Y","");	

						xmltext=xmlDocument.CreateTextNode(py);

						elemente.AppendChild(xmltext);

						firm.AppendChild(elemente);

						// Fields 2, 0, 5 and 6 feed Adresa, Nume and Telefon, with Telefon built
						// as "d=...;t=...". Tip, Id, Sigla and WWW get the same fixed text for
						// every row.
						elemente=xmlDocument.CreateElement("","Adresa","");	

						xmltext=xmlDocument.CreateTextNode(varlmc[2]+";;4;");

						elemente.AppendChild(xmltext);

						firm.AppendChild(elemente);

						elemente=xmlDocument.CreateElement("","Nume","");	

						xmltext=xmlDocument.CreateTextNode(varlmc[0]);

						elemente.AppendChild(xmltext);

						firm.AppendChild(elemente);

						elemente=xmlDocument.CreateElement("","Tip","");	

						xmltext=xmlDocument.CreateTextNode("Sediu central");

						elemente.AppendChild(xmltext);

						firm.AppendChild(elemente);

						elemente=xmlDocument.CreateElement("","Telefon","");	

						xmltext=xmlDocument.CreateTextNode("d="+varlmc[5]+";t="+varlmc[6]);

						elemente.AppendChild(xmltext);

						firm.AppendChild(elemente);

						elemente=xmlDocument.CreateElement("","Id","");	

						xmltext=xmlDocument.CreateTextNode("1");

						elemente.AppendChild(xmltext);

						firm.AppendChild(elemente);

						elemente=xmlDocument.CreateElement("","Sigla","");	

						xmltext=xmlDocument.CreateTextNode("1");

						elemente.AppendChild(xmltext);

						firm.AppendChild(elemente);

						elemente=xmlDocument.CreateElement("","WWW","");	

						xmltext=xmlDocument.CreateTextNode("ff");

						elemente.AppendChild(xmltext);

						firm.AppendChild(elemente);

						}

					}

					srmc_alarme.Close();

					// The XML is written to temp/noduri.xml under the current directory, which
					// must already exist for Save to succeed. Only after that are the path and
					// then the "gata" flag passed to the movie.
					xmlDocument.Save(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"temp"+System.IO.Path.DirectorySeparatorChar+"noduri.xml");

					axShockwaveFlash1.SetVariable("_root.temp",System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"temp"+System.IO.Path.DirectorySeparatorChar+"noduri.xml");

					axShockwaveFlash1.SetVariable("_root.varxml","gata");

					break;

				// altceva is accepted and ignored. Unknown commands fall to the default case,
				// which shows the command name.
				case "altceva":

					break;

				case "detalii":

						// detalii carries a client name. The first list row whose first column
						// equals it is selected, scrolled into view and opened in an
						// Edit_puncte_centrale dialog.
						for(int i=0;i<listView1.Items.Count;i++)

							if (listView1.Items[i].SubItems[0].Text==e.args)

					{

						listView1.Items[i].Selected=true;

						listView1.Focus();

                        listView1.Items[i].EnsureVisible();

                            // The dialog is filled from the selected row's sub-items by fixed
                            // position: 0 nume, 1 label9, 3 and 4 x/y, 5 distanta, 6 timp, 7
                            // detalii, 8 type, 9 and 10 plat/plon, and 11 to 20 the fields p1 to
                            // p10. Any exception while building or showing the dialog is discarded
                            // without a message.
                            try{Edit_puncte_centrale cpfm=new Edit_puncte_centrale(this);

							cpfm.nume.Text=listView1.SelectedItems[0].SubItems[0].Text;

							cpfm.label9.Text=listView1.SelectedItems[0].SubItems[1].Text;

							cpfm.x.Text=listView1.SelectedItems[0].SubItems[3].Text;

							cpfm.y.Text=listView1.SelectedItems[0].SubItems[4].Text;

							cpfm.distanta.Text=listView1.SelectedItems[0].SubItems[5].Text;

							cpfm.timp.Text=listView1.SelectedItems[0].SubItems[6].Text;

							cpfm.detalii.Text=listView1.SelectedItems[0].SubItems[7].Text;

							cpfm.plat=listView1.SelectedItems[0].SubItems[9].Text;

							cpfm.plon=listView1.SelectedItems[0].SubItems[10].Text;

							cpfm.indexul=listView1.SelectedIndices[0];

							// The type choices are copied from this form's tippunct list, so the
							// dialog offers the same entries.
							for(int j=0;j<tippunct.Items.Count;j++)

								cpfm.tippunct.Items.Add(tippunct.Items[j].ToString());

							cpfm.tippunct.Text=listView1.SelectedItems[0].SubItems[8].Text;							

							if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"judete.txt"))

							{

								// Each judete.txt line contributes its first tab-separated field
								// to the dialog's judet list.
								System.IO.StreamReader sr=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"judete.txt");

								string s=null;

								while ((s=sr.ReadLine())!=null)

									

									cpfm.judet.Items.Add(s.Split('\t')[0]);

								sr.Close();

							}

							else

							{

								MessageBox.Show("The judete.txt file was moved, removed or renamed unauthorised!");

								this.Close();															 

							}

							// An address stored as "judet#adresa", for example "X#Str 5", is split
							// into judet "X" and adresa "Str 5". Without "#", the whole text is
							// the address and judet is left empty.
							if (listView1.SelectedItems[0].SubItems[2].Text.IndexOf("#")>=0)

							{

								cpfm.adresa.Text=listView1.SelectedItems[0].SubItems[2].Text.Split('#')[1];

								cpfm.judet.Text=listView1.SelectedItems[0].SubItems[2].Text.Split('#')[0];

							}

							else

							{

								cpfm.adresa.Text=listView1.SelectedItems[0].SubItems[2].Text;

								cpfm.judet.Text="";

							}

							// acesta records which of the cod and supravegheat properties have
							// been seen. icod through icodalarma hold the number of the P field
							// that carries each property.
							string acesta="";

							int icod=0;

							int isupravegheat=0;

							int itelefon=0;

							int iperscon=0;

							int iparola=0;

							int icodalarma=0;

							if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"proprietati_centrale.txt"))

							{

								// Each line of proprietati_centrale.txt holds a key, a label and
								// details separated by tabs, with keys P1 to P10. Label and
								// details go onto the matching dialog field, and details starting
								// with "Stoc(" make that field read-only and widen it to 274 by
								// 20.
								System.IO.StreamReader sr=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"proprietati_centrale.txt");

								string s=null;

								while ((s=sr.ReadLine())!=null)

								{

									string[] datele=s.Split('\t');

									switch(datele[0])

									{

										case "P1": cpfm.label_p1.Text=datele[1];cpfm.det_p1.Text=datele[2];

											if (datele[2].IndexOf("Stoc(")==0)

											{cpfm.p1.ReadOnly=true;cpfm.p1.Size=new Size(274,20);}break;

										case "P2": cpfm.label_p2.Text=datele[1];cpfm.det_p2.Text=datele[2];

											if (datele[2].IndexOf("Stoc(")==0)

											{cpfm.p2.ReadOnly=true;cpfm.p2.Size=new Size(274,20);}break;

										case "P3": cpfm.label_p3.Text=datele[1];cpfm.det_p3.Text=datele[2];

											if (datele[2].IndexOf("Stoc(")==0)

											{cpfm.p3.ReadOnly=true;cpfm.p3.Size=new Size(274,20);}break;

										case "P4": cpfm.label_p4.Text=datele[1];cpfm.det_p4.Text=datele[2];

											if (datele[2].IndexOf("Stoc(")==0)

											{cpfm.p4.ReadOnly=true;cpfm.p4.Size=new Size(274,20);}break;

										case "P5": cpfm.label_p5.Text=datele[1];cpfm.det_p5.Text=datele[2];

											if (datele[2].IndexOf("Stoc(")==0)

											{cpfm.p5.ReadOnly=true;cpfm.p5.Size=new Size(274,20);}break;

										case "P6": cpfm.label_p6.Text=datele[1];cpfm.det_p6.Text=datele[2];

											if (datele[2].IndexOf("Stoc(")==0)

											{cpfm.p6.ReadOnly=true;cpfm.p6.Size=new Size(274,20);}break;

										case "P7": cpfm.label_p7.Text=datele[1];cpfm.det_p7.Text=datele[2];

											if (datele[2].IndexOf("Stoc(")==0)

											{cpfm.p7.ReadOnly=true;cpfm.p7.Size=new Size(274,20);}break;

										case "P8": cpfm.label_p8.Text=datele[1];cpfm.det_p8.Text=datele[2];

											if (datele[2].IndexOf("Stoc(")==0)

											{cpfm.p8.ReadOnly=true;cpfm.p8.Size=new Size(274,20);}break;

										case "P9": cpfm.label_p9.Text=datele[1];cpfm.det_p9.Text=datele[2];

											if (datele[2].IndexOf("Stoc(")==0)

											{cpfm.p9.ReadOnly=true;cpfm.p9.Size=new Size(274,20);}break;

										case "P10": cpfm.label_p10.Text=datele[1];cpfm.det_p10.Text=datele[2];

											if (datele[2].IndexOf("Stoc(")==0)

											{cpfm.p10.ReadOnly=true;cpfm.p10.Size=new Size(274,20);}break;

									}

									// Labels are matched without regard to case, and the number
									// after "P" is taken from the key, so "P3\tCod\t..." gives
									// icod=3. acesta becomes "a" or "b" on the first of the two
									// properties and "ab" once both have appeared, in either
									// order.
									if (datele[1].ToLower()=="cod")

									{icod=int.Parse(datele[0].Substring(1));if (acesta=="") acesta="a";else if (acesta=="b") acesta="ab";}

									else if (datele[1].ToLower()=="supravegheat")

									{isupravegheat=int.Parse(datele[0].Substring(1));if (acesta=="") acesta="b";else if (acesta=="a") acesta="ab";}

									else if (datele[1].ToLower()=="telefon")itelefon=int.Parse(datele[0].Substring(1));

									else if (datele[1].ToLower()=="contact")iperscon=int.Parse(datele[0].Substring(1));

									else if (datele[1].ToLower()=="parola")iparola=int.Parse(datele[0].Substring(1));

									else if (datele[1].ToLower()=="codalarma")icodalarma=int.Parse(datele[0].Substring(1));

								}

								sr.Close();

							}

							else

							{

								MessageBox.Show("The proprietati_centrale.txt file was moved, removed or renamed unauthorised!");

								this.Close();															 

							}

							// Pn is stored in sub-item n+10, so P1 is sub-item 11 and P10 is
							// sub-item 20.
							cpfm.p1.Text=listView1.SelectedItems[0].SubItems[11].Text;

							cpfm.p2.Text=listView1.SelectedItems[0].SubItems[12].Text;

							cpfm.p3.Text=listView1.SelectedItems[0].SubItems[13].Text;

							cpfm.p4.Text=listView1.SelectedItems[0].SubItems[14].Text;

							cpfm.p5.Text=listView1.SelectedItems[0].SubItems[15].Text;

							cpfm.p6.Text=listView1.SelectedItems[0].SubItems[16].Text;

							cpfm.p7.Text=listView1.SelectedItems[0].SubItems[17].Text;

							cpfm.p8.Text=listView1.SelectedItems[0].SubItems[18].Text;

							cpfm.p9.Text=listView1.SelectedItems[0].SubItems[19].Text;

							cpfm.p10.Text=listView1.SelectedItems[0].SubItems[20].Text;

							// Only when both cod and supravegheat are defined does the dialog get
							// the current values and all property positions. The same n+10 offset
							// applies: with icod=3, fost_cod comes from sub-item 13. dispecerat is
							// then set to 1.
							if (acesta=="ab")

							{

								cpfm.fost_cod=listView1.SelectedItems[0].SubItems[icod+10].Text;

                                cpfm.fost_supravegheat = listView1.SelectedItems[0].SubItems[isupravegheat + 10].Text;

								cpfm.icod=icod;

								cpfm.isupravegheat=isupravegheat;

								cpfm.itelefon=itelefon;

								cpfm.iperscon=iperscon;

								cpfm.iparola=iparola;

								cpfm.icodalarma=icodalarma;

								cpfm.dispecerat=1;

							}

							cpfm.ShowDialog();

							}

							catch{}

							// This break leaves the search loop after the first matching row; the
							// break that follows ends the case.
							break;

					}



					break;

				default:MessageBox.Show(e.command);

					break;

			}

		}

		catch (Exception ex)

		{

			MessageBox.Show(ex.ToString());

		}

	}



		/// <summary>
		/// Backslashes are doubled before quotes are prefixed, so the backslashes added for quotes
		/// are not doubled again. a\b becomes a\\b, O'Neil becomes O\'Neil, and null gives an empty
		/// string.
		/// </summary>
		private static string escape_sql(string valoare)

		{

			if (valoare==null) return "";

			return valoare.Replace("\\","\\\\").Replace("'","\\'");

		}



		/// <summary>
		/// Returns "R:DA" when the table has a row with this firma and denumire and "R:NU" when it
		/// has none. Query errors return "Eroare1:" and connection errors "Eroare2:", each followed
		/// by the exception text. With a database type other than mysql the result is empty.
		/// Without a database type, the answer comes from verclient.php on StorageSettings[1], or
		/// on server_selnodex when that is empty.
		/// </summary>
		internal string verificare_existenta_client(string nume)

		{

			string rez="";

			string[] upslog=this.upsloggeofpuncte.Split('\t');

			if (StorageSettings[2].Length>0)

			{

				if (StorageSettings[2]=="mysql")

				{

					try

					{

						// Each call builds a new connection from the four databaseSettings values
						// into conexiune, then closes and disposes it after the query step, so no
						// connection is kept between calls.
						this.conexiune = new MySQLDriverCS.MySQLConnection(

							new MySQLDriverCS.MySQLConnectionString(

							this.databaseSettings[0],

							this.databaseSettings[1],

							this.databaseSettings[2],

							this.databaseSettings[3]

							).AsString);

						this.conexiune.Open();

						try

						{

							// The session mode is set first. Any failure of that step is ignored,
							// so the query still runs.
							MySQLDriverCS.MySQLCommand comanda=new MySQLDriverCS.MySQLCommand("SET SESSION sql_mode=ALLOW_INVALID_DATES",this.conexiune);

							comanda.ExecuteNonQuery();

							comanda.Dispose();

						}

						catch{}

						try

						{

							MySQLDriverCS.MySQLCommand comanda=new MySQLDriverCS.MySQLCommand("select distinct id_client from clienti where firma='"+escape_sql(this.firma)+"' and denumire='"+escape_sql(nume)+"'",this.conexiune);

							MySQLDriverCS.MySQLDataReader reader=comanda.ExecuteReaderEx();

							if(reader.Read())

							{

								rez="R:DA";

							}

							else

							{

								rez="R:NU";

							}

							reader.Close();

							comanda.Dispose();

						}

						catch(Exception rezezz)

						{

							rez="Eroare1:\r\n"+rezezz.ToString();

						}

						this.conexiune.Close();

						this.conexiune.Dispose();

					}

					catch(Exception rezezz)

					{

						rez="Eroare2:\r\n"+rezezz.ToString();

					}

				}

			}

			else if (StorageSettings[1].Length>0)

			{

				rez=postPage(StorageSettings[1]+"/central/verclient.php",

							"firma="+this.firma+"&"+

							"client="+nume);

			}

			else

			{

				rez=postPage(this.server_selnodex+"/central/verclient.php",

							"firma="+this.firma+"&"+

							"client="+nume);

			}

				

			return rez;

		}



		/// <summary>
		/// datele must hold at least 21 values, in the order of the columns denumire through P10.
		/// The row is written to the local store chosen by StorageSettings, and addclient.php on
		/// server_selnodex is always posted as well. The returned text is the local result, a line
		/// break, then the server reply.
		/// </summary>
		internal string adauga_client(string[] datele)

		{

			// For posting, the values are joined with "~,~" and spaces become "__", so "Str Mare"
			// turns into "Str__Mare".
			string valorile=datele[0]+"~,~"+

							datele[1]+"~,~"+

							datele[2]+"~,~"+

							datele[3]+"~,~"+

							datele[4]+"~,~"+

							datele[5]+"~,~"+

							datele[6]+"~,~"+

							datele[7]+"~,~"+

							datele[8]+"~,~"+

							datele[9]+"~,~"+

							datele[10]+"~,~"+

							datele[11]+"~,~"+

							datele[12]+"~,~"+

							datele[13]+"~,~"+

							datele[14]+"~,~"+

							datele[15]+"~,~"+

							datele[16]+"~,~"+

							datele[17]+"~,~"+

							datele[18]+"~,~"+

							datele[19]+"~,~"+

							datele[20];

			valorile=valorile.Replace(" ","__");

			string rez_par="";

			// upsloggeofpuncte is split on tabs. Its first two fields are sent as user and pass
			// and are recorded with the row.
			string[] upslog=this.upsloggeofpuncte.Split('\t');

			if (StorageSettings[2].Length>0)

			{

				if (StorageSettings[2]=="mysql")

				{

					try

					{

						this.conexiune = new MySQLDriverCS.MySQLConnection(

							new MySQLDriverCS.MySQLConnectionString(

							this.databaseSettings[0],

							this.databaseSettings[1],

							this.databaseSettings[2],

							this.databaseSettings[3]

							).AsString);

						this.conexiune.Open();

						try

						{

							MySQLDriverCS.MySQLCommand comanda=new MySQLDriverCS.MySQLCommand("SET SESSION sql_mode=ALLOW_INVALID_DATES",this.conexiune);

							comanda.ExecuteNonQuery();

							comanda.Dispose();

						}

						catch{}

						try

						{

							// Besides the 21 values, the row stores user,pass in up, the firma,
							// and the current time in lastmod. drepturi gets the same pair wrapped
							// in "~", and programe and REZ1 to REZ5 are left empty.
							MySQLDriverCS.MySQLCommand comanda=new MySQLDriverCS.MySQLCommand("insert into clienti (denumire,harta,adresa,x,y,d,t,detalii,tip,lat,lon,P1,P2,P3,P4,P5,P6,P7,P8,P9,P10,up,firma,lastmod,drepturi,programe,REZ1,REZ2,REZ3,REZ4,REZ5) values("+

								"'"+escape_sql(datele[0])+"',"+

								"'"+escape_sql(datele[1])+"',"+

								"'"+escape_sql(datele[2])+"',"+

								"'"+escape_sql(datele[3])+"',"+

								"'"+escape_sql(datele[4])+"',"+

								"'"+escape_sql(datele[5])+"',"+

								"'"+escape_sql(datele[6])+"',"+

								"'"+escape_sql(datele[7])+"',"+

								"'"+escape_sql(datele[8])+"',"+

								"'"+escape_sql(datele[9])+"',"+

								"'"+escape_sql(datele[10])+"',"+

								"'"+escape_sql(datele[11])+"',"+

								"'"+escape_sql(datele[12])+"',"+

								"'"+escape_sql(datele[13])+"',"+

								"'"+escape_sql(datele[14])+"',"+

								"'"+escape_sql(datele[15])+"',"+

								"'"+escape_sql(datele[16])+"',"+

								"'"+escape_sql(datele[17])+"',"+

								"'"+escape_sql(datele[18])+"',"+

								"'"+escape_sql(datele[19])+"',"+

								"'"+escape_sql(datele[20])+"',"+

								"'"+escape_sql(upslog[0]+","+upslog[1])+"',"+

								"'"+escape_sql(this.firma)+"',now(),"+

								"'~"+escape_sql(upslog[0]+","+upslog[1])+"~','','','','','','')"

								,this.conexiune);

							comanda.ExecuteNonQuery();

							comanda.Dispose();

						}

						catch(Exception rezezz)

						{

							rez_par="Eroare1:\r\n"+rezezz.ToString();

						}

						this.conexiune.Close();

						this.conexiune.Dispose();

					}

					catch(Exception rezezz)

					{

						rez_par="Eroare2:\r\n"+rezezz.ToString();

					}

				}

			}

			else if (StorageSettings[1].Length>0)

			{

				rez_par=postPage(StorageSettings[1]+"/central/addclient.php",

					"user="+upslog[0]+"&"+

					"pass="+upslog[1]+"&"+

					"firma="+this.firma+"&"+

					"datele="+valorile);

			}

			string rez=postPage(this.server_selnodex+"/central/addclient.php",

							"user="+upslog[0]+"&"+

							"pass="+upslog[1]+"&"+

							"firma="+this.firma+"&"+

							"datele="+valorile);

			

			return rez_par+"\r\n"+rez;

		}



		/// <summary>
		/// Works like adauga_client but updates the row found by firma and oldname, so datele[0]
		/// may carry a new name. Only the data columns, up and lastmod change; the other columns
		/// keep their values. The server posts also carry oldname.
		/// </summary>
		internal string edit_client(string[] datele,string oldname)

		{

			string valorile=datele[0]+"~,~"+

							datele[1]+"~,~"+

							datele[2]+"~,~"+

							datele[3]+"~,~"+

							datele[4]+"~,~"+

							datele[5]+"~,~"+

							datele[6]+"~,~"+

							datele[7]+"~,~"+

							datele[8]+"~,~"+

							datele[9]+"~,~"+

							datele[10]+"~,~"+

							datele[11]+"~,~"+

							datele[12]+"~,~"+

							datele[13]+"~,~"+

							datele[14]+"~,~"+

							datele[15]+"~,~"+

							datele[16]+"~,~"+

							datele[17]+"~,~"+

							datele[18]+"~,~"+

							datele[19]+"~,~"+

							datele[20];

			valorile=valorile.Replace(" ","__");

			string rez_par="";

			string[] upslog=this.upsloggeofpuncte.Split('\t');

			if (StorageSettings[2].Length>0)

			{

				if (StorageSettings[2]=="mysql")

				{

					try

					{

						this.conexiune = new MySQLDriverCS.MySQLConnection(

							new MySQLDriverCS.MySQLConnectionString(

							this.databaseSettings[0],

							this.databaseSettings[1],

							this.databaseSettings[2],

							this.databaseSettings[3]

							).AsString);

						this.conexiune.Open();

						try

						{

							MySQLDriverCS.MySQLCommand comanda=new MySQLDriverCS.MySQLCommand("SET SESSION sql_mode=ALLOW_INVALID_DATES",this.conexiune);

							comanda.ExecuteNonQuery();

							comanda.Dispose();

						}

						catch{}

						try

						{

							MySQLDriverCS.MySQLCommand comanda=new MySQLDriverCS.MySQLCommand("update clienti set denumire="+

								"'"+escape_sql(datele[0])+"',"+

								"harta='"+escape_sql(datele[1])+"',"+

								"adresa='"+escape_sql(datele[2])+"',"+

								"x='"+escape_sql(datele[3])+"',"+

								"y='"+escape_sql(datele[4])+"',"+

								"d='"+escape_sql(datele[5])+"',"+

								"t='"+escape_sql(datele[6])+"',"+

								"detalii='"+escape_sql(datele[7])+"',"+

								"tip='"+escape_sql(datele[8])+"',"+

								"lat='"+escape_sql(datele[9])+"',"+

								"lon='"+escape_sql(datele[10])+"',"+

								"P1='"+escape_sql(datele[11])+"',"+

								"P2='"+escape_sql(datele[12])+"',"+

								"P3='"+escape_sql(datele[13])+"',"+

								"P4='"+escape_sql(datele[14])+"',"+

								"P5='"+escape_sql(datele[15])+"',"+

								"P6='"+escape_sql(datele[16])+"',"+

								"P7='"+escape_sql(datele[17])+"',"+

								"P8='"+escape_sql(datele[18])+"',"+

								"P9='"+escape_sql(datele[19])+"',"+

								"P10='"+escape_sql(datele[20])+"',"+

								"up='"+escape_sql(upslog[0]+","+upslog[1])+"',"+

								"lastmod=now() where firma='"+escape_sql(this.firma)+"' and denumire='"+escape_sql(oldname)+"'",this.conexiune);

							comanda.ExecuteNonQuery();

							comanda.Dispose();

						}

						catch(Exception rezezz)

						{

							rez_par="Eroare1:\r\n"+rezezz.ToString();

						}

						this.conexiune.Close();

						this.conexiune.Dispose();

					}

					catch(Exception rezezz)

					{

						rez_par="Eroare2:\r\n"+rezezz.ToString();

					}

				}

			}

			else if (StorageSettings[1].Length>0)

			{

				rez_par=postPage(StorageSettings[1]+"/central/editclient.php",

					"user="+upslog[0]+"&"+

					"pass="+upslog[1]+"&"+

					"firma="+this.firma+"&"+

					"oldname="+oldname+"&"+

					"datele="+valorile);

			}

			string rez=postPage(this.server_selnodex+"/central/editclient.php",

							"user="+upslog[0]+"&"+

							"pass="+upslog[1]+"&"+

							"firma="+this.firma+"&"+

							"oldname="+oldname+"&"+

							"datele="+valorile);

			

			return rez_par+"\r\n"+rez;

		}



		/// <summary>
		/// Deletes the rows matching firma and name from the local store, then always posts to
		/// delclient.php on server_selnodex. The result joins both answers with a line break.
		/// Unlike the add and edit posts, no user or pass is sent.
		/// </summary>
		internal string del_client(string name)

		{

			string rez_par="";

			if (StorageSettings[2].Length>0)

			{

				if (StorageSettings[2]=="mysql")

				{

					try

					{

						this.conexiune = new MySQLDriverCS.MySQLConnection(

							new MySQLDriverCS.MySQLConnectionString(

							this.databaseSettings[0],

							this.databaseSettings[1],

							this.databaseSettings[2],

							this.databaseSettings[3]

							).AsString);

						this.conexiune.Open();

						try

						{

							MySQLDriverCS.MySQLCommand comanda=new MySQLDriverCS.MySQLCommand("SET SESSION sql_mode=ALLOW_INVALID_DATES",this.conexiune);

							comanda.ExecuteNonQuery();

							comanda.Dispose();

						}

						catch{}

						try

						{

							MySQLDriverCS.MySQLCommand comanda=new MySQLDriverCS.MySQLCommand("delete from clienti where firma='"+escape_sql(this.firma)+"' and denumire='"+escape_sql(name)+"'",this.conexiune);

							comanda.ExecuteNonQuery();

							comanda.Dispose();

						}

						catch(Exception rezezz)

						{

							rez_par="Eroare1:\r\n"+rezezz.ToString();

						}

						this.conexiune.Close();

						this.conexiune.Dispose();

					}

					catch(Exception rezezz)

					{

						rez_par="Eroare2:\r\n"+rezezz.ToString();

					}

				}

			}

			else if (StorageSettings[1].Length>0)

			{

				rez_par=postPage(StorageSettings[1]+"/central/delclient.php","client="+name+"&firma="+this.firma);

			}

			string rez=postPage(this.server_selnodex+"/central/delclient.php","client="+name+"&firma="+this.firma);

			return rez_par+"\r\n"+rez;

		}

	}

}
