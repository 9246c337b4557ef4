/*
 * Fills this form's lists when it is built, using a company's central data: client points, labels
 * for the property columns, and the defined point types. The storage settings in pb.txt choose
 * where the data comes from. With TIPB set to mysql, the form queries the database and writes
 * three tab-separated cache files. Otherwise it downloads the same three files from the SITE
 * address or, if SITE is empty, from the default server. The cache files are then read back into
 * listView1, the PropertyColumn headers, tippunct and PointTypeList. The map, zone and county
 * combo boxes come from local text files, and a Flash movie is loaded into the player control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Xml;

namespace SELNODEX
{
	public partial class geofpunctecentrale : System.Windows.Forms.Form
	{
		internal string limbaj="romana";
		internal int index_limbaj = 0;
		
	private System.Xml.XmlDocument xmlDocument;
		/// <summary>
		/// Parent form passed to the constructor. It is stored here and not otherwise used in the
		/// constructor.
		/// </summary>
		internal geofpuncte parinte=null;
	private System.Xml.XmlNode xmlNode;
	private System.Xml.XmlElement date;
	private System.Xml.XmlElement firme;
	private System.Xml.XmlElement firm;
	private System.Xml.XmlElement elemente;
	private System.Xml.XmlText xmltext;
		/// <summary>
		/// Semicolon-separated list of sheet codes with a semicolon before the first code and after
		/// the last one. Every entry therefore has the form ;code;, so searching for ";L-34-10;"
		/// cannot match inside ";L-34-103;".
		/// </summary>
		internal string zonele_desenate = ";K-34-10;K-34-11;K-34-12;K-35-1;K-35-10;K-35-15;K-35-16;K-35-2;K-35-3;K-35-4;K-35-5;K-35-8;K-35-9;L-34-10;L-34-103;L-34-104;L-34-105;L-34-106;L-34-107;L-34-108;L-34-11;L-34-115;L-34-116;L-34-117;L-34-118;L-34-119;L-34-12;L-34-120;L-34-128;L-34-129;L-34-130;L-34-131;L-34-132;L-34-142;L-34-143;L-34-144;L-34-20;L-34-21;L-34-22;L-34-23;L-34-24;L-34-32;L-34-33;L-34-34;L-34-35;L-34-36;L-34-43;L-34-44;L-34-45;L-34-46;L-34-47;L-34-48;L-34-55;L-34-56;L-34-57;L-34-58;L-34-59;L-34-60;L-34-65;L-34-66;L-34-67;L-34-68;L-34-69;L-34-70;L-34-71;L-34-72;L-34-77;L-34-78;L-34-79;L-34-80;L-34-81;L-34-82;L-34-83;L-34-84;L-34-9;L-34-90;L-34-91;L-34-92;L-34-93;L-34-94;L-34-95;L-34-96;L-35-1;L-35-100;L-35-101;L-35-102;L-35-103;L-35-104;L-35-105;L-35-106;L-35-107;L-35-108;L-35-109;L-35-110;L-35-111;L-35-112;L-35-113;L-35-114;L-35-115;L-35-116;L-35-117;L-35-118;L-35-119;L-35-120;L-35-121;L-35-122;L-35-123;L-35-124;L-35-125;L-35-126;L-35-127;L-35-128;L-35-129;L-35-13;L-35-130;L-35-133;L-35-134;L-35-135;L-35-136;L-35-137;L-35-138;L-35-139;L-35-14;L-35-140;L-35-141;L-35-142;L-35-15;L-35-16;L-35-17;L-35-18;L-35-19;L-35-2;L-35-20;L-35-25;L-35-26;L-35-27;L-35-28;L-35-29;L-35-3;L-35-30;L-35-31;L-35-32;L-35-33;L-35-37;L-35-38;L-35-39;L-35-4;L-35-40;L-35-41;L-35-42;L-35-43;L-35-44;L-35-45;L-35-49;L-35-5;L-35-50;L-35-51;L-35-52;L-35-53;L-35-54;L-35-55;L-35-56;L-35-57;L-35-6;L-35-61;L-35-62;L-35-63;L-35-64;L-35-65;L-35-66;L-35-67;L-35-68;L-35-69;L-35-7;L-35-73;L-35-74;L-35-75;L-35-76;L-35-77;L-35-78;L-35-79;L-35-80;L-35-81;L-35-85;L-35-86;L-35-87;L-35-88;L-35-89;L-35-90;L-35-91;L-35-92;L-35-93;L-35-94;L-35-95;L-35-96;L-35-97;L-35-98;L-35-99;M-34-142;M-34-143;M-34-144;M-35-137;M-35-138;M-35-139;";
		internal string oras="";
		internal double MapScale=0;
	private System.Windows.Forms.Panel panel1;
	private System.Windows.Forms.Panel panel2;
	private System.Windows.Forms.Panel panel3;
	internal System.Windows.Forms.ListView listView1;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.TextBox nume;
	internal System.Windows.Forms.TextBox adresa;
	internal System.Windows.Forms.TextBox CoordinateX;
	internal System.Windows.Forms.TextBox CoordinateY;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.TextBox distanta;
	private System.Windows.Forms.Label label4;
	private System.Windows.Forms.TextBox timp;
	private System.Windows.Forms.Label label5;
	private System.Windows.Forms.RichTextBox detalii;
	private System.Windows.Forms.Label label6;
	private Joaqs.UI.XpButton save;
	private AxShockwaveFlashObjects.AxShockwaveFlash axShockwaveFlash1;
	private Joaqs.UI.XpButton button3;
	private Joaqs.UI.XpButton button4;
	private Joaqs.UI.XpButton button5;
	private System.Windows.Forms.ComboBox cbx_harta;
	private System.Windows.Forms.Label label7;
	private System.Windows.Forms.Label label8;
	private Joaqs.UI.XpButton load;
	private System.Windows.Forms.Label label9;
	private System.Windows.Forms.Label label10;
	private System.Windows.Forms.ColumnHeader columnHeader1;
	private System.Windows.Forms.ColumnHeader columnHeader2;
	private System.Windows.Forms.ColumnHeader columnHeader3;
	private System.Windows.Forms.ColumnHeader columnHeader4;
	private System.Windows.Forms.ColumnHeader columnHeader5;
	private System.Windows.Forms.ColumnHeader columnHeader6;
	private System.Windows.Forms.ColumnHeader columnHeader7;
	private System.Windows.Forms.ColumnHeader columnHeader8;
		/// <summary>
		/// Default base address for the three central scripts, used only when pb.txt sets neither
		/// TIPB nor SITE.
		/// </summary>
		internal string server_selnodex = "http://203.0.113.14/gps";
		/// <summary>
		/// Tab-separated string given to the constructor; fields 0 and 1 go into the user and pass
		/// query values of the download URLs. It must hold at least two fields whenever a download
		/// branch runs, or indexing sirup[1] throws.
		/// </summary>
		internal string upsloggeofpuncte = "";
		/// <summary>
		/// Company value used in the WHERE clause of every MySQL export query and as the firma
		/// query value of every download.
		/// </summary>
		internal string firma = "";
	private Joaqs.UI.XpButton view;
	private System.Windows.Forms.Label label11;
	private System.Windows.Forms.Label label12;
	internal System.Windows.Forms.ComboBox tippunct;
		/// <summary>
		/// Stays -1 unless a property row is named "capturat" in any letter case. It then holds
		/// that row's number without its first character, e.g. "P7" gives 7.
		/// </summary>
		internal int icapturat = -1;
	private System.Windows.Forms.PictureBox photo;
		/// <summary>
		/// Filled from pb.txt: [0] from PATH, [1] from SITE, [2] from TIPB (trimmed and
		/// lowercased). Empty entries mean the key was absent or too short.
		/// </summary>
		internal string[] StorageSettings = {"","",""};
	private System.Windows.Forms.ColumnHeader TypeColumnHeader;
	private System.Windows.Forms.Label label13;
	private System.Windows.Forms.TrackBar trackBar1;
	private ListViewSortManager m_sortMgr;
		internal System.Windows.Forms.ListView PointTypeList;
	private System.Windows.Forms.ColumnHeader columnHeader9;
	private System.Windows.Forms.ComboBox judet;
	private Joaqs.UI.XpButton xpButton1;
	private System.Windows.Forms.ColumnHeader columnHeader10;
	private System.Windows.Forms.ColumnHeader columnHeader11;
	private System.Windows.Forms.ColumnHeader columnHeader12;
	private Joaqs.UI.XpButton xpButton2;
		internal System.Windows.Forms.ColumnHeader PropertyColumn1;
		internal System.Windows.Forms.ColumnHeader PropertyColumn2;
		internal System.Windows.Forms.ColumnHeader PropertyColumn3;
		internal System.Windows.Forms.ColumnHeader PropertyColumn4;
		internal System.Windows.Forms.ColumnHeader PropertyColumn5;
		internal System.Windows.Forms.ColumnHeader PropertyColumn6;
		internal System.Windows.Forms.ColumnHeader PropertyColumn7;
		internal System.Windows.Forms.ColumnHeader PropertyColumn8;
		internal System.Windows.Forms.ColumnHeader PropertyColumn9;
		internal System.Windows.Forms.ColumnHeader PropertyColumn10;
	private Joaqs.UI.XpButton xpButton3;
	private System.Windows.Forms.RichTextBox gtext;
	private Joaqs.UI.XpButton xpButton4;
	private Joaqs.UI.XpButton xpButton5;
	private Joaqs.UI.XpButton xpButton6;
	private Joaqs.UI.XpButton xpButton7;

		/// <summary>
		/// Host, database, user and password for the MySQL connection, read from the HOST, BAZA,
		/// USER and PASS lines of pb.txt.
		/// </summary>
		internal string[] databaseSettings = { "", "", "", "" };
		/// <summary>
		/// Created, used and disposed entirely within the constructor's MySQL branch.
		/// </summary>
		internal MySQLDriverCS.MySQLConnection conexiune = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Loads all data synchronously, so the form appears only after every file read, query or
		/// download has finished or failed.
		/// </summary>
		public geofpunctecentrale(string upf,string frm,geofpuncte parinte)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			setlanguage(0,"","");
			this.parinte=parinte;
			upsloggeofpuncte = upf;
			firma = frm;
			string[] sirup = upsloggeofpuncte.Split('\t');
			// This first sort manager uses SortOrder.None so nothing is re-sorted while rows are
			// added. The nine sort types give text sorting to columns 0 to 2 and 7 to 8, and
			// integer sorting to columns 3 to 6.
			m_sortMgr = new ListViewSortManager(listView1,
							   new Type[] {	typeof(ListViewTextSort),
											   typeof(ListViewTextSort),
											   typeof(ListViewTextSort),
											   typeof(ListViewInt32Sort),
											   typeof(ListViewInt32Sort),
											   typeof(ListViewInt32Sort),
											   typeof(ListViewInt32Sort),
											   typeof(ListViewTextSort),
											   typeof(ListViewTextSort)},
							   0, SortOrder.None);

			// Every file in this constructor is resolved against the process's current directory,
			// not the executable's folder.
			string fis_dll = System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"fencing_puncte.swf";
					if(System.IO.File.Exists(fis_dll)==true)
						axShockwaveFlash1.LoadMovie(0,System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"fencing_puncte.swf");
					else
					{
						MessageBox.Show("The fencing_puncte.swf file was moved, removed or renamed unauthorised!");
						Close();
					}

			// Lines from harti.txt and then from zone.txt go into the same combo box, one item per
			// line in file order. So zones follow the maps in the list.
			cbx_harta.Items.Clear();
						string fis_harti = System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"harti.txt";
							if(System.IO.File.Exists(fis_harti)==true)
							{
								StreamReader odh=File.OpenText(System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"harti.txt");
								string sdh;

								while((sdh=odh.ReadLine()) != null)
									cbx_harta.Items.Add(sdh);
								odh.Close();

							}
							else
							{
								MessageBox.Show("The harti.txt file was moved, removed or renamed unauthorised!");
								Close();

							}
						string fis_zne = System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"zone.txt";
							if(System.IO.File.Exists(fis_zne)==true)
							{
								StreamReader odr=File.OpenText(System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"zone.txt");
								string sdr;

								while((sdr=odr.ReadLine()) != null)
									cbx_harta.Items.Add(sdr);
								odr.Close();
							}
							else
							{
								MessageBox.Show("The zone.txt file was moved, removed or renamed unauthorised!");
								Close();

							}

				// Each setting line starts with a five-character key such as "HOST:". The value is
				// whatever follows, kept untrimmed. If a key appears more than once, the last
				// matching line wins.
				string fis_pb = System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"pb.txt";
					if(System.IO.File.Exists(fis_pb)==true)
					{
						StreamReader objReader = File.OpenText(System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"pb.txt");
						string sLine;
						while((sLine = objReader.ReadLine()) != null)
						{
							if(sLine!=null)
							{
								// The key check is case-sensitive, and the line must exceed 10
								// characters, so a PATH or SITE value shorter than six characters
								// is ignored.
								if(sLine.IndexOf("PATH:")==0 && sLine.Length > 10)
								{
									StorageSettings[0] = sLine.Substring(5);
								}
								if(sLine.IndexOf("SITE:")==0 && sLine.Length > 10)
								{
									StorageSettings[1] = sLine.Substring(5);
								}
								// The line is lowercased and trimmed before the key is cut off.
								// "TIPB:MySQL" gives "mysql", but "TIPB: mysql" keeps a leading
								// space and later fails the mysql comparison.
								if(sLine.IndexOf("TIPB:")==0 && sLine.Length > 7)
								{
									StorageSettings[2] = sLine.ToLower().Trim().Substring(5);
								}
							
								// These four keys only need one character after the colon to be
								// accepted.
								if(sLine.IndexOf("HOST:")==0 && sLine.Length > 5)
								{
									databaseSettings[0] = sLine.Substring(5);
								}
								if(sLine.IndexOf("BAZA:")==0 && sLine.Length > 5)
								{
									databaseSettings[1] = sLine.Substring(5);
								}
								if(sLine.IndexOf("USER:")==0 && sLine.Length > 5)
								{
									databaseSettings[2] = sLine.Substring(5);
								}
								if(sLine.IndexOf("PASS:")==0 && sLine.Length > 5)
								{
									databaseSettings[3] = sLine.Substring(5);
								}
							}
						}
						objReader.Close();
					}
					else
					{
						MessageBox.Show("The pb.txt file was moved, removed or renamed unauthorised!");
						Close();
						// Only a missing pb.txt ends the constructor with return. For the other
						// missing files the message and Close are followed by the remaining
						// loading steps.
						return;
					}

			// Any non-empty TIPB other than mysql skips both the database and the download
			// branches. In that case the cache files left by an earlier run are read as they are.
			if(StorageSettings[2].Length>0)//mysql
			{
				if(StorageSettings[2]=="mysql")
				{
					try
					{
						conexiune = new MySQLDriverCS.MySQLConnection(new MySQLDriverCS.MySQLConnectionString(databaseSettings[0],databaseSettings[1],databaseSettings[2],databaseSettings[3]).AsString);
						conexiune.Open();
						try
						{
							// Failure to set the session mode is ignored and the exports still
							// run.
							MySQLDriverCS.MySQLCommand MyCommand = new MySQLDriverCS.MySQLCommand("SET SESSION sql_mode=ALLOW_INVALID_DATES",conexiune);
							MyCommand.ExecuteNonQuery();
							MyCommand.Dispose();
						}
						catch
						{
						}
						try
						{
							// Writes the 21 selected columns in query order, tab-separated, one
							// client per line. The reader further down needs more than 20 fields
							// to accept a row.
							using(StreamWriter objWriter = File.CreateText(System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti_centrali.txt"))
							{
								// The company value goes through EscapeSqlValue before it is put
								// between the quotes of the literal.
								MySQLDriverCS.MySQLCommand MyCommand = new MySQLDriverCS.MySQLCommand("select distinct denumire,harta,adresa,x,y,d,t,detalii,tip,lat,lon,P1,P2,P3,P4,P5,P6,P7,P8,P9,P10 from clienti where firma='" + EscapeSqlValue(firma) + "' order by denumire",conexiune);
								MySQLDriverCS.MySQLDataReader MyReader = MyCommand.ExecuteReaderEx();
								while(MyReader.Read())
								{
									objWriter.WriteLine(MyReader.GetString(0)+"\t"+MyReader.GetString(1)+"\t"+MyReader.GetString(2)+"\t"+MyReader.GetString(3)+"\t"+MyReader.GetString(4)+"\t"+MyReader.GetString(5)+"\t"+MyReader.GetString(6)+"\t"+MyReader.GetString(7)+"\t"+MyReader.GetString(8)+"\t"+MyReader.GetString(9)+"\t"+MyReader.GetString(10)+"\t"+MyReader.GetString(11)+"\t"+MyReader.GetString(12)+"\t"+MyReader.GetString(13)+"\t"+MyReader.GetString(14)+"\t"+MyReader.GetString(15)+"\t"+MyReader.GetString(16)+"\t"+MyReader.GetString(17)+"\t"+MyReader.GetString(18)+"\t"+MyReader.GetString(19)+"\t"+MyReader.GetString(20));
									objWriter.Flush();
								}
								MyReader.Close();
								MyCommand.Dispose();
								objWriter.Close();
							}

							// Each row holds a property's number, name and type. The reader
							// further down expects the number in the form P1 to P10 to label the
							// columns.
							using(StreamWriter objWriter = File.CreateText(System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"proprietati_centrale.txt"))
							{
								MySQLDriverCS.MySQLCommand MyCommand = new MySQLDriverCS.MySQLCommand("select distinct numar,denumire,tip from proprietati where firma='" + EscapeSqlValue(firma) + "' order by denumire",conexiune);
								MySQLDriverCS.MySQLDataReader MyReader = MyCommand.ExecuteReaderEx();
								while(MyReader.Read())
								{
									objWriter.WriteLine(MyReader.GetString(0)+"\t"+MyReader.GetString(1)+"\t"+MyReader.GetString(2));
									objWriter.Flush();
								}
								MyReader.Close();
								MyCommand.Dispose();
								objWriter.Close();
							}

							// This file goes into the image subfolder. If that folder is missing,
							// CreateText throws and the error is reported through the Eroare1
							// message.
							using(StreamWriter objWriter = File.CreateText(System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"image"+Path.DirectorySeparatorChar+"puncte_definite_centrale.txt"))
							{
								MySQLDriverCS.MySQLCommand MyCommand = new MySQLDriverCS.MySQLCommand("select distinct denumire,cod_imagine from puncte_definite where firma='" + EscapeSqlValue(firma) + "' order by denumire",conexiune);
								MySQLDriverCS.MySQLDataReader MyReader = MyCommand.ExecuteReaderEx();
								while(MyReader.Read())
								{
									objWriter.WriteLine(MyReader.GetString(0)+"\t"+MyReader.GetString(1));
									objWriter.Flush();
								}
								MyReader.Close();
								MyCommand.Dispose();
								objWriter.Close();
							}
						}
						catch(Exception er)
						{
							MessageBox.Show("Eroare1:\r\n"+er.ToString());
						}
						// Reached after the exports succeed or their error is shown. If Open
						// itself throws, control goes straight to the Eroare2 handler instead.
						conexiune.Close();
						conexiune.Dispose();
					}
					catch(Exception err2)
					{
						MessageBox.Show("Eroare2:\r\n"+err2.ToString());
					}
				}
			}
			else
			if(StorageSettings[1].Length > 0)
			{

					try
					{
					System.Net.WebClient wc = new System.Net.WebClient();
					wc.DownloadFile(StorageSettings[1]+"/central/getclienti.php?user="+sirup[0]+"&pass="+sirup[1]+"&firma="+firma, System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti_centrali.txt");
					wc.DownloadFile(StorageSettings[1]+"/central/getprop.php?user="+sirup[0]+"&pass="+sirup[1]+"&firma="+firma, System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"proprietati_centrale.txt");
					wc.DownloadFile(StorageSettings[1]+"/central/getpunctedef.php?user="+sirup[0]+"&pass="+sirup[1]+"&firma="+firma, System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"image"+Path.DirectorySeparatorChar+"puncte_definite_centrale.txt");
					}
					catch(Exception er)
					{
						MessageBox.Show("Eroare:\r\n"+er.ToString());
					}
			}
			else
			{
				// A message box is shown before the downloads from the default server start.
				MessageBox.Show("doarcentrale");

					try
					{
					System.Net.WebClient wc = new System.Net.WebClient();
					wc.DownloadFile(server_selnodex+"/central/getclienti.php?user="+sirup[0]+"&pass="+sirup[1]+"&firma="+firma, System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti_centrali.txt");
					wc.DownloadFile(server_selnodex+"/central/getprop.php?user="+sirup[0]+"&pass="+sirup[1]+"&firma="+firma, System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"proprietati_centrale.txt");
					wc.DownloadFile(server_selnodex+"/central/getpunctedef.php?user="+sirup[0]+"&pass="+sirup[1]+"&firma="+firma, System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"image"+Path.DirectorySeparatorChar+"puncte_definite_centrale.txt");
					}
					catch(Exception er)
					{
						MessageBox.Show("Eroare:\r\n"+er.ToString());
					}
			}

				string fis_dllc = System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti_centrali.txt";
					if(System.IO.File.Exists(fis_dllc)==true)
					{
						StreamReader objReader = File.OpenText(System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti_centrali.txt");
						string sLine;
						while((sLine = objReader.ReadLine()) != null)
						{
							// Rows with 20 or fewer fields are skipped without notice. Extra
							// fields after the 21st are dropped.
							var spl = sLine.Split('\t');

							if(spl.Length>20)
									listView1.Items.Add(new ListViewItem(new string[] {spl[0], spl[1], spl[2], spl[3], spl[4],spl[5],spl[6],spl[7],spl[8], spl[9], spl[10], spl[11], spl[12], spl[13], spl[14], spl[15], spl[16], spl[17], spl[18], spl[19], spl[20]}));
						}
						objReader.Close();

					}
					else
					{
						MessageBox.Show("The clienti_centrali.txt file was moved, removed or renamed unauthorised!");
						Close();

					}

				string fis_dllp = System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"proprietati_centrale.txt";
					if(System.IO.File.Exists(fis_dllp)==true)
					{
						StreamReader objReader = File.OpenText(System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"proprietati_centrale.txt");
						string sLine;
						while((sLine = objReader.ReadLine()) != null)
						{
							// Each line needs at least two tab-separated fields, because spl[1] is
							// read without a length check.
							var spl = sLine.Split('\t');

							if(spl[1].ToLower()=="capturat")
							{
								// If the number field is non-numeric after its first character,
								// int.Parse throws.
								icapturat = int.Parse(spl[0].Substring(1));
							}
							// Only P1 to P10 relabel a column and widen it to 60. Any other number
							// leaves the headers unchanged but can still set icapturat above.
							switch (spl[0])
							{
								case "P1":
									PropertyColumn1.Text = spl[1];
									PropertyColumn1.Width = 60;
									break;
								case "P2":
									PropertyColumn2.Text = spl[1];
									PropertyColumn2.Width = 60;
									break;
								case "P3":
									PropertyColumn3.Text = spl[1];
									PropertyColumn3.Width = 60;
									break;
								case "P4":
									PropertyColumn4.Text = spl[1];
									PropertyColumn4.Width = 60;
									break;
								case "P5":
									PropertyColumn5.Text = spl[1];
									PropertyColumn5.Width = 60;
									break;
								case "P6":
									PropertyColumn6.Text = spl[1];
									PropertyColumn6.Width = 60;
									break;
								case "P7":
									PropertyColumn7.Text = spl[1];
									PropertyColumn7.Width = 60;
									break;
								case "P8":
									PropertyColumn8.Text = spl[1];
									PropertyColumn8.Width = 60;
									break;
								case "P9":
									PropertyColumn9.Text = spl[1];
									PropertyColumn9.Width = 60;
									break;
								case "P10":
									PropertyColumn10.Text = spl[1];
									PropertyColumn10.Width = 60;
									break;
							}

						}
						objReader.Close();

					}
					else
					{
						MessageBox.Show("The proprietati_centrale.txt file was moved, removed or renamed unauthorised!");
						Close();

					}
					
					// Both lists are cleared first, so each point type appears once per line of
					// the file read below.
					tippunct.Items.Clear();
					PointTypeList.Items.Clear();

				string fis_dllt = System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"image"+Path.DirectorySeparatorChar+"puncte_definite_centrale.txt";
					if(System.IO.File.Exists(fis_dllt)==true)
					{
						StreamReader objReader = File.OpenText(System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"image"+Path.DirectorySeparatorChar+"puncte_definite_centrale.txt");
						string sLine;
						while((sLine = objReader.ReadLine()) != null)
						{
							// Field 0 is the type name for both controls; field 1 becomes the
							// second column of PointTypeList and must be present.
							string[] spl = sLine.Split('\t');
							tippunct.Items.Add(spl[0]);
							PointTypeList.Items.Add(new ListViewItem(new string[] {spl[0], spl[1]}));
						}
						objReader.Close();
					}
					else
					{
						MessageBox.Show("The puncte_definite_centrale.txt file was moved, removed or renamed unauthorised!");
						Close();
					}
					// Every point type starts unchecked after loading.
					for(int i=0;i<PointTypeList.Items.Count;i++)
						PointTypeList.Items[i].Checked = false;

						// Only the first tab-separated field of each county line is shown.
						string fis_dlled = System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"judete.txt";
							if(System.IO.File.Exists(fis_dlled)==true)
							{
								StreamReader objReader=File.OpenText(System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"judete.txt");
								string sLine;
				
								while((sLine = objReader.ReadLine()) != null)
									judet.Items.Add(sLine.Split('\t')[0]);
								objReader.Close();

							}
							else
							{
								MessageBox.Show("The judete.txt file was moved, removed or renamed unauthorised!");
								Close();

							}

						// Needs at least one county in the combo box; if judete.txt was empty or
						// missing, setting index 0 throws.
						judet.SelectedIndex=0;


						// Replaces the first manager once the rows are loaded, with the same
						// column types but ascending order on column 0.
						m_sortMgr = new ListViewSortManager(listView1,
				new Type[] {	typeof(ListViewTextSort),
								typeof(ListViewTextSort),
								typeof(ListViewTextSort),
								typeof(ListViewInt32Sort),
								typeof(ListViewInt32Sort),
								typeof(ListViewInt32Sort),
								typeof(ListViewInt32Sort),
								typeof(ListViewTextSort),
								typeof(ListViewTextSort)},
				0, SortOrder.Ascending);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose, not on finalization.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Returns an empty string for null. Backslashes are doubled, then single quotes: a'b\c
		/// becomes a''b\\c. The result is only meant to go between single quotes in a MySQL string
		/// literal.
		/// </summary>
		private static string EscapeSqlValue(string value)
		{
			if(value==null)
				return "";
			return value.Replace("\\","\\\\").Replace("'","''");
		}
	}
}
