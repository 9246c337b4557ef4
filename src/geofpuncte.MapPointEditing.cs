/*
 * Edits map points and the data the map shows about them. Choosing a map in the combo box sets the
 * current city in oras. The embedded map control then sends FSCommand events that report clicked
 * coordinates, change the zone, ask for an XML file of points to draw, or ask to open a point for
 * editing. Points are kept as rows in listView1 and stored as tab-separated lines in clienti.txt,
 * which save_Click rewrites in full and the map request reads back. Column positions in the list,
 * the file and the edit dialog must stay aligned, because every handler reads them by fixed index.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
namespace SELNODEX
{
	public partial class geofpuncte : System.Windows.Forms.Form
	{
		private void button5_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Sets oras, which the FSCommand point filter and view_Click compare against. An empty
		/// combo text leaves oras and label11 unchanged.
		/// </summary>
		private void load_Click(object sender, System.EventArgs e)
		{
			if(this.cbx_harta.Text.Length<1)
			{
				MessageBox.Show("You have no map selected");
				return;
			}
			this.oras=this.cbx_harta.Text;
			this.label11.Text=this.oras;
		}

		/// <summary>
		/// Dispatches map commands by name. Any exception thrown inside a case, such as a failed
		/// parse or a missing sub-item, is caught at the bottom and shown as a message, so it never
		/// leaves the event.
		/// </summary>
		private void axShockwaveFlash1_FSCommand(object sender, AxShockwaveFlashObjects._IShockwaveFlashEvents_FSCommandEvent e)
		{
			try
			{
				switch(e.command)
				{
					case "coordonate":
						// The args arrive as x~y~scale. The scale is stored in MapScale, and each
						// coordinate is multiplied by 25600/scale and rounded to a whole number.
						// For example, x=50 with scale 200 gives 50*128=6400.
						string[] coord=e.args.Split(new char[]{'~'});
						this.MapScale=Double.Parse(coord[2]);
						this.XCoordinateBox.Text=Math.Round(Double.Parse(coord[0])*(25600/this.MapScale),0).ToString();
						this.YCoordinateBox.Text=Math.Round(Double.Parse(coord[1])*(25600/this.MapScale),0).ToString();
						break;
					case "newzone":
						// Only the displayed map name changes here; oras keeps its old value until
						// load_Click runs.
						this.cbx_harta.Text=e.args;
						this.label11.Text=e.args;
						break;
					case "cerere":
						// The checked type names are joined with a leading and a trailing ';', so
						// a type is later matched by searching for ';name;' and a short name
						// cannot match inside a longer one. With A and C checked, the string is
						// ';A;C;'.
						string un_string=";";
						for(int i=0;i<this.PointTypeList.Items.Count;i++)
							if(this.PointTypeList.Items[i].Checked)
								un_string+=this.PointTypeList.Items[i].SubItems[0].Text+";";
						// The document is built in the form's xmldoc, date, firme, firm, elemente
						// and xmltext fields. It holds a declaration, then a Data root containing
						// a single Firme element that collects one child per point.
						xmldoc=new XmlDocument();
						xmlnode=xmldoc.CreateNode(XmlNodeType.XmlDeclaration,"","");
						xmldoc.AppendChild(xmlnode);
						date=xmldoc.CreateElement("","Data","");
						xmldoc.AppendChild(date);
						firme=xmldoc.CreateElement("","Firme","");
						date.AppendChild(firme);
						// Reads clienti.txt from the current working directory. Each line is one
						// point, with tab-separated columns in the order save_Click writes them.
						System.IO.StreamReader sr=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt");
						string sinput=null;
						int nr=0;
						while ((sinput=sr.ReadLine())!=null)
						{
							nr++;
							string[] parts2=sinput.Split(new char[]{'\t'});
							if(parts2.Length<21)
							{
								// nr counts lines from 1, so the message names the line as a user
								// would count it.
								MessageBox.Show("Linia "+nr.ToString()+" din fisierul clienti.txt este prost formatata. Pana la remedierea acestui fapt nu pot fi vizualizati clientii. Daca nu puteti remedia acest fapt apelati la furnizorul soft-ului");
							}
							bool okk=false;
							string sss="";
							string sss1="";
							// A point on the current map is placed from columns 9 and 10 through
							// xy_from_latlon. It is kept only if both results lie within
							// -76800..76800. If the parse or conversion throws, the stored X and Y
							// from columns 3 and 4 are used instead, without a range check.
							if(parts2[1]==this.oras)
							{
								try
								{
									double[] valorii=xy_from_latlon(this.oras,Double.Parse(parts2[9]),Double.Parse(parts2[10]));
									if(valorii[0]>=(-76800) && valorii[0]<=76800 && valorii[1]>=(-76800) && valorii[1]<=76800)
									{
										sss=Math.Round(valorii[0]).ToString();
										sss1=Math.Round(valorii[1]).ToString();
										okk=true;
									}
								}
								catch
								{
									sss=parts2[3];
									sss1=parts2[4];
									okk=true;
								}
							}
							else
								if(parts2[10+this.icapturat]=="1") // daca s-a returat un client oricare
							{
								// A point from another map is drawn only when its column at
								// 10+icapturat holds "1". It goes through the same conversion and
								// bounds as above. A parse failure here is not caught locally, so
								// it goes to the outer handler and noduri.xml is not written.
								double[] valorii=xy_from_latlon(this.oras,Double.Parse(parts2[9]),Double.Parse(parts2[10]));
								if(valorii[0]>=(-76800) && valorii[0]<=76800 && valorii[1]>=(-76800) && valorii[1]<=76800)
								{
									sss=Math.Round(valorii[0]).ToString();
									sss1=Math.Round(valorii[1]).ToString();
									okk=true;
								}
							}
							if(!okk) // client din afara orasului curent, deci nu se poate afisa
								continue;
							if(un_string.IndexOf(";"+parts2[8]+";")<0) // daca clientul este dintr-un
							{
								// tip nebifat, ii sarim peste
								continue;
							}
							// The element name suffix comes from column 1 of the PointTypeList row
							// whose name equals the point's type. A type whose row holds '007'
							// gives a Firma007 element, and '001' is the fallback when no row
							// matches.
							string ooorr="001";
							for(int j=0;j<this.PointTypeList.Items.Count;j++)
								if(this.PointTypeList.Items[j].SubItems[0].Text==parts2[8])
								{
									ooorr=this.PointTypeList.Items[j].SubItems[1].Text;
									break;
								}
							// Each point becomes one element with X, Y, Adresa, Nume, Tip,
							// Telefon, Id, Sigla and WWW children in that order. Adresa is column
							// 2 followed by the fixed ';;4;'. Telefon packs columns 5 and 6, so a
							// distance of 50 and a time of 30 read 'd=50;t=30'.
							firm=xmldoc.CreateElement("","Firma"+ooorr,"");
							firme.AppendChild(firm);
							elemente=xmldoc.CreateElement("","X","");
							xmltext=xmldoc.CreateTextNode(sss);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente=xmldoc.CreateElement("","Y","");
							xmltext=xmldoc.CreateTextNode(sss1);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente=xmldoc.CreateElement("","Adresa","");
							xmltext=xmldoc.CreateTextNode(parts2[2]+";;4;");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente=xmldoc.CreateElement("","Nume","");
							xmltext=xmldoc.CreateTextNode(parts2[0]);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente=xmldoc.CreateElement("","Tip","");
							xmltext=xmldoc.CreateTextNode("Sediu central");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente=xmldoc.CreateElement("","Telefon","");
							xmltext=xmldoc.CreateTextNode("d="+parts2[5]+";t="+parts2[6]);
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente=xmldoc.CreateElement("","Id","");
							xmltext=xmldoc.CreateTextNode("1"); // ca sa apara meniul
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente=xmldoc.CreateElement("","Sigla","");
							xmltext=xmldoc.CreateTextNode("1");
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
							elemente=xmldoc.CreateElement("","WWW","");
							xmltext=xmldoc.CreateTextNode("ff"); // ca sa se vada butonul de detalii :)
							elemente.AppendChild(xmltext);
							firm.AppendChild(elemente);
	
						}
						sr.Close();
						// Writes the document to temp/noduri.xml under the current directory,
						// replacing any earlier file. If the temp folder does not exist, Save
						// throws into the outer catch.
						xmldoc.Save(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+
							"temp"+System.IO.Path.DirectorySeparatorChar+"noduri.xml");
						break;
				
					case "detalii":
						// trebuie sa caut in listview-ul meu
						for(int i=0;i<this.listView1.Items.Count;i++)
						{
							// The map sends a point name, and the first row whose column 0 equals
							// it is selected, focused and scrolled into view. The outer loop
							// breaks after that row, so only one dialog opens per request.
							if(this.listView1.Items[i].SubItems[0].Text==e.args)
							{
								// l-am gasit
								this.listView1.Items[i].Selected=true;
								this.listView1.Focus();
								this.listView1.Items[i].EnsureVisible();
								try
								{
									// The dialog gets this form as its owner and is filled from
									// the selected row: name from column 0, map from 1, X and Y
									// from 3 and 4, distance from 5, time from 6, details from 7,
									// and the pair from 9 and 10, plus the row index in indexul.
									Edit_puncte edit_puncte=new Edit_puncte(this);
									edit_puncte.nume.Text=this.listView1.SelectedItems[0].SubItems[0].Text;
									edit_puncte.label9.Text=this.listView1.SelectedItems[0].SubItems[1].Text;
									edit_puncte.x.Text=this.listView1.SelectedItems[0].SubItems[3].Text;
									edit_puncte.y.Text=this.listView1.SelectedItems[0].SubItems[4].Text;
									edit_puncte.distanta.Text=this.listView1.SelectedItems[0].SubItems[5].Text;
									edit_puncte.timp.Text=this.listView1.SelectedItems[0].SubItems[6].Text;
									edit_puncte.detalii.Text=this.listView1.SelectedItems[0].SubItems[7].Text;
									edit_puncte.plat=this.listView1.SelectedItems[0].SubItems[9].Text;
									edit_puncte.plon=this.listView1.SelectedItems[0].SubItems[10].Text;
									edit_puncte.indexul=this.listView1.SelectedIndices[0];
									// The dialog's type list is a copy of this form's tippunct
									// items, so the type from column 8 can be shown as its current
									// text.
									for(int k=0;k<this.tippunct.Items.Count;k++)
										edit_puncte.tippunct.Items.Add(this.tippunct.Items[k].ToString());
									edit_puncte.tippunct.Text=this.listView1.SelectedItems[0].SubItems[8].Text;
									if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"judete.txt"))
									{
										// judete.txt gives the county list for the dialog. It has
										// one entry per line, and only the first tab-separated
										// column is used.
										System.IO.StreamReader sr1=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"judete.txt");
										string sinput1=null;
										while ((sinput1=sr1.ReadLine())!=null)
											edit_puncte.judet.Items.Add(sinput1.Split(new char[]{'\t'})[0]);
										sr1.Close();
									}
									else
									{
										MessageBox.Show("The judete.txt file was moved, removed or renamed unauthorised!");
										this.Close();
									}
									// Column 2 holds 'county#address' as save_Click stores it, so
									// 'X#Main 1' gives county X and address 'Main 1'. Without a
									// '#', the whole text becomes the address and the county is
									// left empty.
									if(this.listView1.SelectedItems[0].SubItems[2].Text.IndexOf("#")>=0)
									{
										edit_puncte.adresa.Text=this.listView1.SelectedItems[0].SubItems[2].Text.Split(new char[]{'#'})[1];
										edit_puncte.judet.Text=this.listView1.SelectedItems[0].SubItems[2].Text.Split(new char[]{'#'})[0];
									}
									else
									{
										edit_puncte.adresa.Text=this.listView1.SelectedItems[0].SubItems[2].Text;
										edit_puncte.judet.Text="";
									}
									// detine records which of the 'cod' and 'supravegheat'
									// properties proprietati.txt defines. It holds 'a' after cod,
									// 'b' after supravegheat, and 'ab' once both have appeared in
									// either order. The i* variables keep each named property's
									// slot number, and 0 means not found.
									string detine="";
									int icod=0;
									int isupravegheat=0;
									int itelefon=0;
									int iperscon=0;
									int iparola=0;
									int icodalarma=0;
									if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+
										"proprietati.txt"))
									{
										System.IO.StreamReader sr1=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+
											"proprietati.txt");
										string sinput1=null;
										while ((sinput1=sr1.ReadLine())!=null)
										{
											// Each proprietati.txt line is slot id, label and
											// description, separated by tabs. Ids P1 to P10 set
											// the matching dialog label and description. A
											// description beginning with 'Stoc(' makes that field
											// read-only and sizes it to 274 by 20. Other ids are
											// ignored by the switch.
											string[] parts=sinput1.Split(new char[]{'\t'});
											switch(parts[0])
											{
												case "P1":
													edit_puncte.label_p1.Text=parts[1];
													edit_puncte.det_p1.Text=parts[2];
													if(parts[2].IndexOf("Stoc(")==0)
													{
														edit_puncte.p1.ReadOnly=true;
														edit_puncte.p1.Size=new Size(274,20);
													}
													break;
												case "P2":
													edit_puncte.label_p2.Text=parts[1];
													edit_puncte.det_p2.Text=parts[2];
													if(parts[2].IndexOf("Stoc(")==0)
													{
														edit_puncte.p2.ReadOnly=true;
														edit_puncte.p2.Size=new Size(274,20);
													}
													break;
												case "P3":
													edit_puncte.label_p3.Text=parts[1];
													edit_puncte.det_p3.Text=parts[2];
													if(parts[2].IndexOf("Stoc(")==0)
													{
														edit_puncte.p3.ReadOnly=true;
														edit_puncte.p3.Size=new Size(274,20);
													}
													break;
												case "P4":
													edit_puncte.label_p4.Text=parts[1];
													edit_puncte.det_p4.Text=parts[2];
													if(parts[2].IndexOf("Stoc(")==0)
													{
														edit_puncte.p4.ReadOnly=true;
														edit_puncte.p4.Size=new Size(274,20);
													}
													break;
												case "P5":
													edit_puncte.label_p5.Text=parts[1];
													edit_puncte.det_p5.Text=parts[2];
													if(parts[2].IndexOf("Stoc(")==0)
													{
														edit_puncte.p5.ReadOnly=true;
														edit_puncte.p5.Size=new Size(274,20);
													}
													break;
												case "P6":
													edit_puncte.label_p6.Text=parts[1];
													edit_puncte.det_p6.Text=parts[2];
													if(parts[2].IndexOf("Stoc(")==0)
													{
														edit_puncte.p6.ReadOnly=true;
														edit_puncte.p6.Size=new Size(274,20);
													}
													break;
												case "P7":
													edit_puncte.label_p7.Text=parts[1];
													edit_puncte.det_p7.Text=parts[2];
													if(parts[2].IndexOf("Stoc(")==0)
													{
														edit_puncte.p7.ReadOnly=true;
														edit_puncte.p7.Size=new Size(274,20);
													}
													break;
												case "P8":
													edit_puncte.label_p8.Text=parts[1];
													edit_puncte.det_p8.Text=parts[2];
													if(parts[2].IndexOf("Stoc(")==0)
													{
														edit_puncte.p8.ReadOnly=true;
														edit_puncte.p8.Size=new Size(274,20);
													}
													break;
												case "P9":
													edit_puncte.label_p9.Text=parts[1];
													edit_puncte.det_p9.Text=parts[2];
													if(parts[2].IndexOf("Stoc(")==0)
													{
														edit_puncte.p9.ReadOnly=true;
														edit_puncte.p9.Size=new Size(274,20);
													}
													break;
												case "P10":
													edit_puncte.label_p10.Text=parts[1];
													edit_puncte.det_p10.Text=parts[2];
													if(parts[2].IndexOf("Stoc(")==0)
													{
														edit_puncte.p10.ReadOnly=true;
														edit_puncte.p10.Size=new Size(274,20);
													}
													break;
											}
											// The slot number is the text after the first
											// character, so 'P7' labelled 'Cod' gives icod 7.
											// Labels are compared in lower case and tried in the
											// order cod, supravegheat, telefon, contact, parola,
											// codalarma, so one line sets at most one of them.
											if(parts[1].ToLower()=="cod")
											{
												icod=int.Parse(parts[0].Substring(1));
												if(detine=="")
													detine="a";
												else
													if(detine=="b")
													detine="ab";
											}
											else
												if(parts[1].ToLower()=="supravegheat")
											{
												isupravegheat=int.Parse(parts[0].Substring(1));
												if(detine=="")
													detine="b";
												else
													if(detine=="a")
													detine="ab";
											}
											else
												if(parts[1].ToLower()=="telefon")
											{
												itelefon=int.Parse(parts[0].Substring(1));
											}
												else
												if(parts[1].ToLower()=="contact")
											{
												iperscon=int.Parse(parts[0].Substring(1));
											}
												else
												if(parts[1].ToLower()=="parola")
											{
												iparola=int.Parse(parts[0].Substring(1));
											}
												else
												if(parts[1].ToLower()=="codalarma")
											{
												icodalarma=int.Parse(parts[0].Substring(1));
											}
										}
										sr1.Close();
									}
									else
									{
										MessageBox.Show("The proprietati.txt file was moved, removed or renamed unauthorised!");
										this.Close();
									}

									// Slot values P1 to P10 sit in list columns 11 to 20, so slot
									// n is column 10+n. The same offset is used for fost_cod and
									// fost_supravegheat below.
									edit_puncte.p1.Text=this.listView1.SelectedItems[0].SubItems[11].Text;
									edit_puncte.p2.Text=this.listView1.SelectedItems[0].SubItems[12].Text;
									edit_puncte.p3.Text=this.listView1.SelectedItems[0].SubItems[13].Text;
									edit_puncte.p4.Text=this.listView1.SelectedItems[0].SubItems[14].Text;
									edit_puncte.p5.Text=this.listView1.SelectedItems[0].SubItems[15].Text;
									edit_puncte.p6.Text=this.listView1.SelectedItems[0].SubItems[16].Text;
									edit_puncte.p7.Text=this.listView1.SelectedItems[0].SubItems[17].Text;
									edit_puncte.p8.Text=this.listView1.SelectedItems[0].SubItems[18].Text;
									edit_puncte.p9.Text=this.listView1.SelectedItems[0].SubItems[19].Text;
									edit_puncte.p10.Text=this.listView1.SelectedItems[0].SubItems[20].Text;
									// Only when proprietati.txt defines both cod and supravegheat
									// does the dialog receive the previous values of those two
									// slots, every slot number and dispecerat=1. Otherwise those
									// members keep the values Edit_puncte starts with.
									if(detine=="ab")
									{
										edit_puncte.fost_cod=this.listView1.SelectedItems[0].SubItems[10+icod].Text;
										edit_puncte.fost_supravegheat=this.listView1.SelectedItems[0].SubItems[10+isupravegheat].Text;
										edit_puncte.icod=icod;
										edit_puncte.isupravegheat=isupravegheat;
										edit_puncte.itelefon=itelefon;
										edit_puncte.iperscon=iperscon;
										edit_puncte.iparola=iparola;
										edit_puncte.icodalarma=icodalarma;
										edit_puncte.dispecerat=1;
									}
									edit_puncte.ShowDialog();
								}
								catch{};
								// Stops the search once the named row has been handled, including
								// when the empty catch above swallowed an error while filling or
								// showing the dialog.
								break;
							}
						}
						break;
					// 'altceva' is accepted and does nothing, while any other unknown command name
					// is shown to the user as a message.
					case "altceva":
						break;
					default:
						MessageBox.Show(e.command);
						break;

				}
			}
			catch(Exception fg)
			{
				MessageBox.Show(fg.ToString());
			}
		}

		/// <summary>
		/// Validates the form, adds the point as a new row, then rewrites clienti.txt from every
		/// row in listView1. Name, address and details may not contain tabs or newlines, because
		/// the file is tab-separated with one point per line. The address may not contain '#',
		/// because that character separates county from address in column 2.
		/// </summary>
		private void save_Click(object sender, System.EventArgs e)
		{
			if(label11.Text.Length<1)
			{
				MessageBox.Show("No map selected");
				return;
			}
			if(this.nume.Text.Length<1)
			{
				MessageBox.Show("The name field is empty");
				return;
			}
			if(this.nume.Text.IndexOf("\t")>=0)
			{
				MessageBox.Show("The name cannot contain tabs");
				return;
			}
			if(this.nume.Text.IndexOf("\n")>=0)
			{
				MessageBox.Show("The name cannot contain enter");
				return;
			}
			if(this.adresa.Text.Length<1)
			{
				MessageBox.Show("The address field is empty");
				return;
			}
			if(this.adresa.Text.IndexOf("\t")>=0)
			{
				MessageBox.Show("The address field cannot contain tabs");
				return;
			}
			if(this.adresa.Text.IndexOf("\n")>=0)
			{
				MessageBox.Show("The address field cannot contain enter");
				return;
			}
			if(this.adresa.Text.IndexOf("#")>=0)
			{
				MessageBox.Show("The address field cannot contain #");
				return;
			}
			if(this.distanta.Text.Length<1)
			{
				MessageBox.Show("The distance field is empty");
				return;
			}
			int distanta_int=0;
			try
			{
				// Distance and time must parse as positive integers, so '0', '-5' and '12.5' are
				// all rejected with a message before anything is changed.
				distanta_int=int.Parse(this.distanta.Text);
			}
			catch
			{
				MessageBox.Show("The distance must be integer (in meters)!");
				return;
			}
			if(distanta_int<=0)
			{
				MessageBox.Show("The distance must be over zero!");
				return;
			}
			if(this.timp.Text.Length<1)
			{
				MessageBox.Show("The time field is empty");
				return;
			}
			int timp_int=0;
			try
			{
				timp_int=int.Parse(this.timp.Text);
			}
			catch
			{
				MessageBox.Show("The time interval must be integer (in seconds)!");
				return;
			}
			if(timp_int<=0)
			{
				MessageBox.Show("The time interval must be over zero!");
				return;
			}
			if(this.tippunct.Text.Length<1)
			{
				MessageBox.Show("You have no point type selected");
				return;
			}
			if(this.detalii.Text.IndexOf("\t")>=0)
			{
				MessageBox.Show("The details cannot contain tabs");
				return;
			}
			if(this.detalii.Text.IndexOf("\n")>=0)
			{
				MessageBox.Show("The details cannot contain enter");
				return;
			}
			// Names must be unique across the whole list, not only the current map, because the
			// details command finds rows by name alone.
			for(int i=0;i<this.listView1.Items.Count;i++)
				if(this.listView1.Items[i].SubItems[0].Text==this.nume.Text)
				{
					MessageBox.Show("There is already a point with this name.\nSet another name and save again");
					return;
				}
			// X and Y are filled by the coordonate command when the map is clicked, so a point
			// must be placed on the map before it can be saved.
			if(this.XCoordinateBox.Text.Length<1 || this.YCoordinateBox.Text.Length<1)
			{
				MessageBox.Show("You have no point placed on the map");
				return;
			}
			// Converts the X and Y text into the pair stored in columns 9 and 10, which the map
			// request later turns back into X and Y with xy_from_latlon. The map name is taken
			// from label11.
			double[] numereconv=latlon_from_xy(Double.Parse(this.XCoordinateBox.Text),Double.Parse(this.YCoordinateBox.Text),this.label11.Text);
			// The new row has 21 columns. These are nine form values, with county and address
			// joined by '#', then the two converted numbers, then ten empty values for slots P1 to
			// P10. This matches the 21-column check the map request makes on each file line.
			this.listView1.Items.Add(new ListViewItem(new string[]{this.nume.Text,this.label11.Text,judet.Text+"#"+this.adresa.Text,this.XCoordinateBox.Text,
																	 this.YCoordinateBox.Text,this.distanta.Text,this.timp.Text,this.detalii.Text,this.tippunct.Text,
																	 numereconv[0].ToString(),numereconv[1].ToString(),"","","","","","","","","",""}));
			this.listView1.Refresh();

			// CreateText empties clienti.txt before writing, so the file ends up holding exactly
			// the rows currently in listView1. The finally block disposes the writer even if a row
			// is missing a column and an exception leaves the loop.
			System.IO.StreamWriter writer=System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt");
			try
			{
				for(int i=0;i<this.listView1.Items.Count;i++)
				{
					writer.WriteLine(this.listView1.Items[i].SubItems[0].Text+"\t"+this.listView1.Items[i].SubItems[1].Text+"\t"+
						this.listView1.Items[i].SubItems[2].Text+"\t"+this.listView1.Items[i].SubItems[3].Text+"\t"+this.listView1.Items[i].SubItems[4].Text+"\t"+
						this.listView1.Items[i].SubItems[5].Text+"\t"+this.listView1.Items[i].SubItems[6].Text+"\t"+this.listView1.Items[i].SubItems[7].Text+"\t"+
						this.listView1.Items[i].SubItems[8].Text+"\t"+this.listView1.Items[i].SubItems[9].Text+"\t"+this.listView1.Items[i].SubItems[10].Text+"\t"+
						this.listView1.Items[i].SubItems[11].Text+"\t"+this.listView1.Items[i].SubItems[12].Text+"\t"+
						this.listView1.Items[i].SubItems[13].Text+"\t"+this.listView1.Items[i].SubItems[14].Text+"\t"+this.listView1.Items[i].SubItems[15].Text+"\t"+
						this.listView1.Items[i].SubItems[16].Text+"\t"+this.listView1.Items[i].SubItems[17].Text+"\t"+this.listView1.Items[i].SubItems[18].Text+"\t"+
						this.listView1.Items[i].SubItems[19].Text+"\t"+this.listView1.Items[i].SubItems[20].Text);
					// Flushing after each row sends every finished line to the file before the
					// next row is built.
					writer.Flush();
				}
			}
			finally
			{
				if(writer!=null)
					((IDisposable)writer).Dispose();
			}
			MessageBox.Show("The date was successfully saved");
		}

		/// <summary>
		/// Opens the delpuncte dialog with copies of the current point types and maps, preselecting
		/// the first entry of each list when that list is not empty.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			delpuncte delpuncte_form=new delpuncte(this);
			delpuncte_form.tipuri.Items.Clear();
			delpuncte_form.harti.Items.Clear();
			for(int i=0;i<this.tippunct.Items.Count;i++)
				delpuncte_form.tipuri.Items.Add(this.tippunct.Items[i].ToString());
			for(int i=0;i<this.cbx_harta.Items.Count;i++)
				delpuncte_form.harti.Items.Add(this.cbx_harta.Items[i].ToString());
			if(delpuncte_form.tipuri.Items.Count>0)
				delpuncte_form.tipuri.SelectedIndex=0;
			if(delpuncte_form.harti.Items.Count>0)
				delpuncte_form.harti.SelectedIndex=0;
			delpuncte_form.ShowDialog();
		}

		/// <summary>
		/// Copies the first selected row back into the edit fields, but only for points on the map
		/// in oras. The split on '#' expects the 'county#address' form that save_Click writes; a
		/// row whose column 2 has no '#' throws at index 1.
		/// </summary>
		private void view_Click(object sender, System.EventArgs e)
		{
			if(this.listView1.SelectedItems.Count<1)
			{
				MessageBox.Show("You have no point selected to be visualised");
				return;
			}
			if(this.listView1.Items[this.listView1.SelectedIndices[0]].SubItems[1].Text!=this.oras)
			{
				MessageBox.Show("The point is not from selected map\nSelect the appropriate map to show it");
				return;
			}
			this.nume.Text=this.listView1.Items[this.listView1.SelectedIndices[0]].SubItems[0].Text;
			this.label11.Text=this.listView1.Items[this.listView1.SelectedIndices[0]].SubItems[1].Text;
			this.adresa.Text=this.listView1.SelectedItems[0].SubItems[2].Text.Split(new char[]{'#'})[1];
			this.judet.Text=this.listView1.SelectedItems[0].SubItems[2].Text.Split(new char[]{'#'})[0];
			this.XCoordinateBox.Text=this.listView1.Items[this.listView1.SelectedIndices[0]].SubItems[3].Text;
			this.YCoordinateBox.Text=this.listView1.Items[this.listView1.SelectedIndices[0]].SubItems[4].Text;
			this.distanta.Text=this.listView1.Items[this.listView1.SelectedIndices[0]].SubItems[5].Text;
			this.timp.Text=this.listView1.Items[this.listView1.SelectedIndices[0]].SubItems[6].Text;
			this.detalii.Text=this.listView1.Items[this.listView1.SelectedIndices[0]].SubItems[7].Text;
			this.tippunct.Text=this.listView1.Items[this.listView1.SelectedIndices[0]].SubItems[8].Text;
		}

		/// <summary>
		/// Shows the icon for the chosen type, loaded from image/GIF/&lt;code&gt;.gif, where code
		/// is column 1 of the PointTypeList row with that name, and stretched to 40 by 40. If no
		/// row matches, the picture stays as it was.
		/// </summary>
		private void tippunct_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.tippunct.Text.Length>0)
				for(int i=0;i<this.PointTypeList.Items.Count;i++)
					if(this.PointTypeList.Items[i].SubItems[0].Text==this.tippunct.Text)
					{
						this.photo.Image=System.Drawing.Image.FromFile(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"image"+
							System.IO.Path.DirectorySeparatorChar+"GIF"+System.IO.Path.DirectorySeparatorChar+PointTypeList.Items[i].SubItems[1].Text+".gif");
						this.photo.Size=new System.Drawing.Size(40,40);
						this.photo.SizeMode=PictureBoxSizeMode.StretchImage;
						break;
					}
		}

		private void trackBar1_Scroll(object sender, System.EventArgs e)
		{
			// The trackbar value is read as a percentage, so 75 sets Opacity to 0.75.
			this.Opacity=((double)this.trackBar1.Value)/100;
			this.Refresh();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{

		}

		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			// Fills the Tipuri_puncte dialog from image/puncte_definite.txt, adding the first two
			// tab-separated columns of each line as one row. A line with fewer than two columns
			// throws.
			Tipuri_puncte nopt=new Tipuri_puncte(this);
			if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"image"+System.IO.Path.DirectorySeparatorChar+"puncte_definite.txt"))
			{
				System.IO.StreamReader sr=System.IO.File.OpenText(
					System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"image"+System.IO.Path.DirectorySeparatorChar+"puncte_definite.txt");
				string sinput=null;
				while((sinput=sr.ReadLine())!=null)
				{
					string[] parts=sinput.Split(new char[]{'\t'});
					nopt.puncteexistente.Items.Add(new ListViewItem(new string[]{parts[0],parts[1]}));
				}
				sr.Close();
			}
			else
			{
				MessageBox.Show("The puncte_definite.txt file was moved, removed or renamed unauthorised!");
				this.Close();
			}
			nopt.ShowDialog();
		}

		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			// Loads proprietati.txt, the same slot file the details command reads, into the
			// proprietati dialog. Each line is split into three columns per row: slot id, label
			// and description.
			proprietati proprietati_fr=new proprietati(this);
			if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"proprietati.txt"))
			{
				System.IO.StreamReader sr=System.IO.File.OpenText(
					System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"proprietati.txt");
				string sinput=null;
				while((sinput=sr.ReadLine())!=null)
				{
					string[] parts=sinput.Split(new char[]{'\t'});
					proprietati_fr.props.Items.Add(new ListViewItem(new string[]{parts[0],parts[1],parts[2]}));
				}
				sr.Close();
			}
			else
			{
				MessageBox.Show("The proprietati.txt file was moved, removed or renamed unauthorised!");
				this.Close();
			}
			proprietati_fr.ShowDialog();
		}
	}
}
