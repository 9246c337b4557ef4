using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.IO;
using System.IO.Ports;
using Joaqs.UI;
using System.Drawing;

namespace SELNODEX
{
	public partial class geofpuncte : System.Windows.Forms.Form
	{
		internal void setlanguage(int tip, string oldL, string newL){
			switch(tip){
				case 0:
				if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt")){
					StreamReader fisier_limbaj=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
					string lin1=null;
					while((lin1=fisier_limbaj.ReadLine())!=null){
						if(lin1.IndexOf("Limbaj:")==0){
							if(lin1.Length>8){
								limbaj=lin1.Substring(7).Trim().Trim('\t');
								if(limbaj!="romana"){
									if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt")){
										StreamReader fisier=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
										string lin=null;
										string[] coloane=null;
										while ((lin=fisier.ReadLine())!=null) {
											coloane=lin.Split('\t');
											if(coloane.Length>1 && coloane[1]==limbaj){
												index_limbaj=int.Parse(coloane[0]);
												break;
											}
										}
										fisier.Close();
									}
									if((index_limbaj>0)&&(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt"))) {
										StreamReader fisier=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
										string lin=null;
										string[] coloane=null;
										while ((lin=fisier.ReadLine())!=null) {
											coloane=lin.Split('\t');
											if (coloane.Length > index_limbaj + 3) this.ProcessControls(this, coloane[3], coloane[index_limbaj+3]);
										}
										fisier.Close();
									}
								}
							}
						}
					}
					fisier_limbaj.Close();
				}
				break;
				default:
				if(oldL!=newL){
					if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt")){
						StreamReader fisier=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
						string lin=null;
						string[] coloane=null;
						int old_idx=-1;
						int new_idx=-1;
						while ((lin=fisier.ReadLine())!=null) {
							coloane=lin.Split('\t');
							if(coloane.Length>1){
								if(coloane[1]==oldL){
									old_idx=int.Parse(coloane[0]);
								}
								else if(coloane[1]==newL){
									new_idx=int.Parse(coloane[0]);
								}
							}
						}
						fisier.Close();

						if((old_idx>=0)&&(new_idx>=0)&&(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt"))){
							StreamReader fisier1=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
							string lin1=null;
							string[] coloane1=null;
							while ((lin1=fisier1.ReadLine())!=null) {
								coloane1=lin1.Split('\t');
								if (coloane1.Length > Math.Max(old_idx, new_idx) + 3) this.ProcessControls(this, coloane1[old_idx+3], coloane1[new_idx+3]);
							}
							fisier1.Close();
						}
					}
				}
				break;
			}			
		}
		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			if (listView1.SelectedItems.Count<1)
				return;
			try{
				Edit_puncte modif=new Edit_puncte(this);
					
				modif.nume.Text=listView1.SelectedItems[0].SubItems[0].Text;
				modif.label9.Text=listView1.SelectedItems[0].SubItems[1].Text;
				modif.x.Text=listView1.SelectedItems[0].SubItems[3].Text;
				modif.y.Text=listView1.SelectedItems[0].SubItems[4].Text;
				modif.distanta.Text=listView1.SelectedItems[0].SubItems[5].Text;
				modif.timp.Text=listView1.SelectedItems[0].SubItems[6].Text;
				modif.detalii.Text=listView1.SelectedItems[0].SubItems[7].Text;
				modif.plat=listView1.SelectedItems[0].SubItems[9].Text;
				modif.plon=listView1.SelectedItems[0].SubItems[10].Text;
				for(int i=0;i<tippunct.Items.Count;i++)
					modif.tippunct.Items.Add(tippunct.Items[i].ToString());
				modif.tippunct.Text=listView1.SelectedItems[0].SubItems[8].Text;
				modif.indexul=listView1.SelectedIndices[0];
			if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"judete.txt")){
				StreamReader sr=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"judete.txt");
				string izvor1=null;
				//adaug in combobox
				while ((izvor1=sr.ReadLine())!=null)
					modif.judet.Items.Add(izvor1.Split('\t')[0]);
				sr.Close();
			}
			else{
				MessageBox.Show("The judete.txt file was moved, removed or renamed unauthorised!");
				this.Close();
			}
				if(listView1.SelectedItems[0].SubItems[2].Text.IndexOf("#")<0){
				//localitate
					modif.adresa.Text=listView1.SelectedItems[0].SubItems[2].Text;
					modif.judet.Text="";
				}
				else{
				//judet
					modif.adresa.Text=listView1.SelectedItems[0].SubItems[2].Text.Split('#')[1];
					modif.judet.Text=listView1.SelectedItems[0].SubItems[2].Text.Split('#')[0];
				}
				string dispecerat="";
				int cod=0;
				int suprav=0;
				int telefon=0;
				int pers_cont=0;
				int parola=0;
				int codalarma=0;
			if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"proprietati.txt")){
				StreamReader sr=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"proprietati.txt");
				string izvor1=null;
				string[] info=null;
					
				while ((izvor1=sr.ReadLine())!=null){
					info=izvor1.Split('\t');
						
					switch (info[0]){
						case "P1":
							modif.label_p1.Text=info[1];
							modif.det_p1.Text=info[2];
							if(info[2].IndexOf("Stoc(")==0){
								modif.p1.ReadOnly=true;
								modif.p1.Size=new Size(274,20);
							}
							break;
						case "P2":
							modif.label_p2.Text=info[1];
							modif.det_p2.Text=info[2];
							if(info[2].IndexOf("Stoc(")==0){
								modif.p2.ReadOnly=true;
								modif.p2.Size=new Size(274,20);
							}
							break;
						case "P3":
							modif.label_p3.Text=info[1];
							modif.det_p3.Text=info[2];
							if(info[2].IndexOf("Stoc(")==0){
								modif.p3.ReadOnly=true;
								modif.p3.Size=new Size(274,20);
							}
							break;
						case "P4":
							modif.label_p4.Text=info[1];
							modif.det_p4.Text=info[2];
							if(info[2].IndexOf("Stoc(")==0){
								modif.p4.ReadOnly=true;
								modif.p4.Size=new Size(274,20);
							}
							break;
						case "P5":
							modif.label_p5.Text=info[1];
							modif.det_p5.Text=info[2];
							if(info[2].IndexOf("Stoc(")==0){
								modif.p5.ReadOnly=true;
								modif.p5.Size=new Size(274,20);
							}
							break;
						case "P6":
							modif.label_p6.Text=info[1];
							modif.det_p6.Text=info[2];
							if(info[2].IndexOf("Stoc(")==0){
								modif.p6.ReadOnly=true;
								modif.p6.Size=new Size(274,20);
							}
							break;
						case "P7":
							modif.label_p7.Text=info[1];
							modif.det_p7.Text=info[2];
							if(info[2].IndexOf("Stoc(")==0){
								modif.p7.ReadOnly=true;
								modif.p7.Size=new Size(274,20);
							}
							break;
						case "P8":
							modif.label_p8.Text=info[1];
							modif.det_p8.Text=info[2];
							if(info[2].IndexOf("Stoc(")==0){
								modif.p8.ReadOnly=true;
								modif.p8.Size=new Size(274,20);
							}
							break;
						case "P9":
							modif.label_p9.Text=info[1];
							modif.det_p9.Text=info[2];
							if(info[2].IndexOf("Stoc(")==0){
								modif.p9.ReadOnly=true;
								modif.p9.Size=new Size(274,20);
							}
							break;
						case "P10":
							modif.label_p10.Text=info[1];
							modif.det_p10.Text=info[2];
							if(info[2].IndexOf("Stoc(")==0){
								modif.p10.ReadOnly=true;
								modif.p10.Size=new Size(274,20);
							}
							break;
					}

					if((info[1].ToLower()=="cod")){
						cod=int.Parse(info[0].Substring(1));
						if(dispecerat==""){
							dispecerat="a";
						}else{
							if(dispecerat=="b"){
								dispecerat="ab";
							}
						}					
					}else{
						if((info[1].ToLower()=="supravegheat")){
							suprav=int.Parse(info[0].Substring(1));
							if(dispecerat==""){
								dispecerat="b";
							}else{
								if(dispecerat=="a"){
									dispecerat="ab";
								}
							}					
						}else{
							if((info[1].ToLower()=="telefon")){
								telefon=int.Parse(info[0].Substring(1));
							}else{
								if((info[1].ToLower()=="contact")){
									pers_cont=int.Parse(info[0].Substring(1));
								}else{
									if((info[1].ToLower()=="parola")){
										parola=int.Parse(info[0].Substring(1));
									}else{
										if((info[1].ToLower()=="codalarma")){
											codalarma=int.Parse(info[0].Substring(1));
										}
									}
								}
							}
						}
					}
				}
				sr.Close();
			}
			else{
				MessageBox.Show("The proprietati.txt file was moved, removed or renamed unauthorised!");
				this.Close();
			}

				modif.p1.Text=listView1.SelectedItems[0].SubItems[11].Text;
				modif.p2.Text=listView1.SelectedItems[0].SubItems[12].Text;
				modif.p3.Text=listView1.SelectedItems[0].SubItems[13].Text;
				modif.p4.Text=listView1.SelectedItems[0].SubItems[14].Text;
				modif.p5.Text=listView1.SelectedItems[0].SubItems[15].Text;
				modif.p6.Text=listView1.SelectedItems[0].SubItems[16].Text;
				modif.p7.Text=listView1.SelectedItems[0].SubItems[17].Text;
				modif.p8.Text=listView1.SelectedItems[0].SubItems[18].Text;
				modif.p9.Text=listView1.SelectedItems[0].SubItems[19].Text;
				modif.p10.Text=listView1.SelectedItems[0].SubItems[20].Text;
				if(dispecerat=="ab"){
					modif.fost_cod=listView1.SelectedItems[0].SubItems[10+cod].Text;
					modif.fost_supravegheat=listView1.SelectedItems[0].SubItems[10+suprav].Text;
					modif.icod=cod;
					modif.isupravegheat=suprav;
					modif.itelefon=telefon;
					modif.iperscon=pers_cont;
					modif.iparola=parola;
					modif.icodalarma=codalarma;

					modif.dispecerat=1;
				}
				modif.ShowDialog();
			}
			catch{MessageBox.Show("Error");}
		}

		internal double rad_sec(double unghi) {
			return (double)Math.Round((decimal)(unghi*648000/Math.PI), 2);
		}

		internal double[] inv_rototrans(double A, double B, double CX, double CY, double px, double py, double grade, double minute, double secunde, string sens) {
			double iC=(3600*grade+60*minute+secunde)*Math.PI/648000;
			iC=(sens=="S")?iC:2*Math.PI-iC;
			double cx=A*Math.Cos(iC)-B*Math.Sin(iC);
			double cy=B*Math.Cos(iC)+A*Math.Sin(iC);
			return new double[] {CY-cy/py, CX+cx/px};
		}
		internal double DmsToSeconds(string ll){
			double dd=double.Parse(ll);
			double semn=(dd>=0)?1:-1;
			dd=Math.Abs(dd);
			double grade=Math.Floor(dd/1000000);
			double minute=(dd-grade*1000000)/10000;
			return semn*(grade*3600+minute*60);
		}
		internal double TRUN(double x)
		{ 
			double t; 
			if(x>=0){
				t=Math.Floor(x);
			}else{
				t=-1*Math.Floor(-1*x);
			}
			return t; 
		}
		internal string zona_gauss(double lat, double lon){
			// primesc latitudine, longitudine in secunde
			//calc lat,lon  in grade
			double alat=lat/3600, alon=lon/3600;
			//calculez literele si cifrele
			return 	((char)(TRUN(alat/4)+65)).ToString()+"-"+
				Math.Round(31+TRUN(alon/6),0)+"-"+
				Math.Round(12*(11-TRUN((alat%4)*3))+TRUN((alon%6)*2) + 1,0);
		}

		internal double[] limite_zona(string zona, string NS){
			double[] lim=new double[4];
			// se imparte in campuri desp '-'
			string[] aux=zona.Split('-');
			double zona0=double.Parse(aux[1]), zona1=double.Parse(aux[2]);
			//se calculeaza latitudinile in secunde
			double latm=(14400)*((int)(aux[0].ToCharArray()[0])-65);
			if(NS=="S") latm=-1*latm-14400;
			latm=latm + 14400-Math.Ceiling(zona1/12)*1200;
			//se calculeaza longitudinile
			double lonm=21600*(zona0-1)-648000;
			lonm=lonm + ((zona1-1)%12)*1800;
			// se calc. limitele sectorului initial
			double minLa=latm+1200;
			double minLo=lonm+1800;
			//se verifica daca e la patrat sau are litere
			if(aux.Length==3){
				lim[0]=latm;
				lim[1]=minLa;
				lim[2]=lonm;
				lim[3]=minLo;
			}else{
				double latmic=latm, latmas=minLa, lonmic=lonm, lonmas=minLo;
				switch(aux[3]){
					case "A":
						latmic=latm+600;
						lonmas=lonm+900;
						break;
					case "B":
						latmic=latm+600;
						lonmic=lonm+900;
						break;
					case "C":
						latmas=latm+600;
						lonmas=lonm+900;
						break;
					case "D":
						latmas=latm+600;
						lonmic=lonm+900;
						break;
				}
				if(aux.Length==4){
					lim[0]=latmic;
					lim[1]=latmas;
					lim[2]=lonmic;
					lim[3]=lonmas;
				}else{
					//din nou
					double miclattmic=latmic, miclatmas=latmas, miclonmic=lonmic, miclonmas=lonmas;
					switch(aux[4]){
						case "a":
						miclattmic=latmic+300;
						miclonmas=lonmic+450;
						break;
						case "b":
						miclattmic=latmic+300;
						miclonmic=lonmic+450;
						break;
						case "c":
						miclatmas=latmic+300;
						miclonmas=lonmic+450;
						break;
						case "d":
						miclatmas=latmic+300;
						miclonmic=lonmic+450;
						break;
					}
					lim[0]=miclattmic;
					lim[1]=miclatmas;
					lim[2]=miclonmic;
					lim[3]=miclonmas;
				}
			}
			return lim;
		}


		internal static string[] zonag1(double lat, double lon, int detaliu){
			string[] aux={"N","","","","","","",""};
			if(lat<0){
				aux[0]="S";
			}
			string lit_mare=System.Text.Encoding.ASCII.GetChars(new byte[]{(byte)(Math.Floor(Math.Abs(lat)/14400)+65)})[0].ToString();
			int cif_mare=(int)(Math.Floor(Math.Abs(lat)/14400));
			//calcul nord,sud,est,vest
			double lat_nord=Math.Floor(lat/14400)*14400, lon_vest=Math.Floor(lon/21600)*21600;
			double lat_sud=lat_nord+14400, lon_est=lon_vest+21600;
			string CIF_MARE=((int)(Math.Floor(lon/21600)+31)).ToString();
			//Calc colt vest si sud
			double ddif_nord=lat_sud-lat, ddif_vest=lon-lon_vest;
			double lat_centru=(lat_nord+lat_sud)/2, lon_centru=(lon_vest+lon_est)/2;
			string SECTOR=(Math.Min(11,Math.Floor(ddif_nord/1200))*12 + Math.Floor(ddif_vest/1800)+1).ToString();
			//se calculeaza nord,sud,est,vest ale sectorului
			double secazi=Math.Min(11,Math.Floor(ddif_nord/1200)), secazv=Math.Floor(ddif_vest/1800);
			double laz_nord=lat_sud-secazi*1200, laz_sud=laz_nord-1200;
			double laz_vest=lon_vest+secazv*1800, laz_est=laz_vest+1800;
			double laz_centrulat=(laz_nord+laz_sud)/2, laz_centrulon=(laz_vest+laz_est)/2;
			//se calc la nord
			double lat_sud_sector=laz_nord-lat, lon_vest_sector=lon-laz_vest;
			//se verifica detaliu -- nivelul de detaliu optim
			if(detaliu==1)
			{
				aux[1]=lit_mare+"-"+CIF_MARE+"-"+SECTOR;
				aux[2]=laz_centrulat.ToString();
				aux[3]=laz_centrulon.ToString();
				
				aux[4]=laz_sud.ToString();
				aux[5]=laz_nord.ToString();
				aux[6]=laz_vest.ToString();
				aux[7]=laz_est.ToString();
			}else
			{
				double latc_vest_sector=lon_vest_sector, latc_sud_sector=lat_sud_sector, laczs=laz_sud, lacvv=laz_vest, lacvn=laz_nord, lacvs=laz_est;
				double latc_centrulat=(laczs+lacvn)/2, latc_centrulon=(lacvv+lacvs)/2;
				string squad="";
					//se vad in care cadran
					if(lon_vest_sector<900){
						if(lat_sud_sector<600){
							latc_vest_sector=lon_vest_sector;
							latc_sud_sector=lat_sud_sector;
							squad="A";
							laczs=laz_nord-600;
							lacvs=laz_vest+900;
							latc_centrulat=(laczs+lacvn)/2;
							latc_centrulon=(lacvv+lacvs)/2;
						}else{
							latc_vest_sector=lon_vest_sector;
							latc_sud_sector=lat_sud_sector-600;
							squad="C";
							lacvn=laz_nord-600;
							lacvs=laz_vest+900;
							latc_centrulat=(laczs+lacvn)/2;
							latc_centrulon=(lacvv+lacvs)/2;
						}
					}else{
						if(lat_sud_sector<600){
							latc_vest_sector=lon_vest_sector-900;
							latc_sud_sector=lat_sud_sector;
							squad="B";
							laczs=laz_nord-600;
							lacvv=laz_vest+900;
							latc_centrulat=(laczs+lacvn)/2;
							latc_centrulon=(lacvv+lacvs)/2;
						}else{
							latc_vest_sector=lon_vest_sector-900;
							latc_sud_sector=lat_sud_sector-600;
							squad="D";
							lacvn=laz_nord-600;
							lacvv=laz_vest+900;
							latc_centrulat=(laczs+lacvn)/2;
							latc_centrulon=(lacvv+lacvs)/2;
						}
					}
				
				if(detaliu==2){
					aux[1]=lit_mare+"-"+CIF_MARE+"-"+SECTOR+"-"+squad;
					aux[2]=latc_centrulat.ToString();
					aux[3]=latc_centrulon.ToString();

					aux[4]=laczs.ToString();
					aux[5]=lacvn.ToString();
					aux[6]=lacvv.ToString();
					aux[7]=lacvs.ToString();
				}else{
					double subc_vest_sector=latc_vest_sector, subc_sud_sector=latc_sud_sector, subzs=laczs, subvv=lacvv, subvn=lacvn, subvs=lacvs;
					double subc_centrulat=(subzs+subvn)/2, subc_centrulon=(subvv+subvs)/2;
					string scena="";
					if(latc_vest_sector<450){
						if(latc_sud_sector<300){
							subc_vest_sector=latc_vest_sector;
							subc_sud_sector=latc_sud_sector;
							scena="a";
							subzs=lacvn-300;
							subvs=lacvv+450;
							subc_centrulat=(subzs+subvn)/2;
							subc_centrulon=(subvv+subvs)/2;
						}else{
							subc_vest_sector=latc_vest_sector;
							subc_sud_sector=latc_sud_sector-300;
							scena="c";
							subvn=lacvn-300;
							subvs=lacvv+450;
							subc_centrulat=(subzs+subvn)/2;
							subc_centrulon=(subvv+subvs)/2;
						}
					}else{
						if(latc_sud_sector<300){
							subc_vest_sector=latc_vest_sector-450;
							subc_sud_sector=latc_sud_sector;
							scena="b";
							subzs=lacvn-300;
							subvv=lacvv+450;
							subc_centrulat=(subzs+subvn)/2;
							subc_centrulon=(subvv+subvs)/2;
						}else{
							subc_vest_sector=lon_vest_sector-450;
							subc_sud_sector=lat_sud_sector-300;
							scena="d";
							subvn=lacvn-300;
							subvv=lacvv+450;
							subc_centrulat=(subzs+subvn)/2;
							subc_centrulon=(subvv+subvs)/2;
						}
					}

					aux[1]=lit_mare+"-"+CIF_MARE+"-"+SECTOR+"-"+squad+"-"+scena;
					aux[2]=subc_centrulat.ToString();
					aux[3]=subc_centrulon.ToString();

					aux[4]=subzs.ToString();
					aux[5]=subvn.ToString();
					aux[6]=subvv.ToString();
					aux[7]=subvs.ToString();
				}
			}
				
			return aux;
		}

		internal static string[] zonag2(double lat, string NS, double lon, string EW, int detaliu){
			//procesez coordonatele
			//daca e pe emisfera sud
			if(NS=="S")
				if(EW=="W")
					return zonag1(-1*(lat),-1*(lon),detaliu);
				else
					return zonag1(-1*(lat),lon,detaliu);
			else
				if(EW=="W")
					return zonag1(lat,-1*(lon),detaliu);
				else
					return zonag1(lat,lon,detaliu);
		}

		internal string SecondsToDmsText(double unghi){
			double grade=Math.Floor(unghi/3600);
			double minute=Math.Floor((unghi-grade*3600)/60);
			double secunde=Math.Round(unghi-grade*3600-minute*60,2);
			return grade.ToString()+"g"+minute.ToString()+"m"+secunde.ToString()+"s";
		}

		internal double sec_rad(double unghi){
		return unghi*Math.PI/648000;}

		internal double DistanceBetweenPoints(double latitudine1, double longitudine1, double latitudine2, double longitudine2){
			//diferenta de latitudine/longitudine, (in radiani), intre 2 puncte
			double dlat=sec_rad(latitudine1);
			double dlon=sec_rad(latitudine2);
			double dlong=sec_rad(longitudine2)-sec_rad(longitudine1);
			//verific daca sunt 2 puncte identice
			if ((latitudine1==latitudine2) && (longitudine1==longitudine2))
				return 0;
			else
				return (double)(6366000*Math.Acos(Math.Cos(dlat)*Math.Cos(dlon)*Math.Cos(dlong)+Math.Sin(dlat)*Math.Sin(dlon)));

		}

		internal double[] rototrans(double xx, double yy, double CX, double CY, double px, double py, double grade, double minute, double secunde, string sens){
			double C=(3600*grade+60*minute+secunde)*Math.PI/648000;
			C=(sens=="S")?C:2*Math.PI-C;
			//centralizez
			double X=(xx-CX)*px; 
			double Y=(CY-yy)*py; 
			return new double[] {X*Math.Cos(C)+Y*Math.Sin(C),Y*Math.Cos(C)-X*Math.Sin(C)};
		}

		internal int exista_zona(string zona)
		{
			return zonele_desenate.IndexOf(";"+zona+";");
		}
		internal string adzero(double cui, int cate, int unde){
				string cat = cui.ToString();
			 	while (cat.Length<cate){
					if(unde==0){
						cat = "0"+cat;
					}else{
						cat = cat+"0";
					}
				}
				return cat;
		}

		internal string LatToDmsText(double ss){
			double grade=Math.Floor(ss/3600);
			double minute=Math.Round((ss-grade*3600)/60*10000);
			return grade.ToString()+adzero(minute, 6, 0);
		}

		internal double[] centru_zona(string zona, int det)
		{
			string[] zona_sp=zona.Split('-');
			double centru_lat, centru_lon;
			centru_lat=(14400*(((int)zona_sp[0].ToCharArray()[0])-65+1)-Math.Ceiling(double.Parse(zona_sp[2])/12)*1200+600);
			centru_lon=(21600*(double.Parse(zona_sp[1])-1)-648000+((int.Parse(zona_sp[2])-1)%12)*1800+900);
			return new double[] {centru_lat,centru_lon};
		}

		internal string[] zonaxy_from_latlon(double latitudine, double longitudine){
			string zonaxy=zona_gauss(latitudine, longitudine);
			double[] aux=xy_from_latlon(zonaxy, latitudine, longitudine);
					aux[0]=Math.Round(aux[0]);
					aux[1]=Math.Round(aux[1]);
			return new string[] {zonaxy, aux[0].ToString(), aux[1].ToString()};
		}
	}
}
