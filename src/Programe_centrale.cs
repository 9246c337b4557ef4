/*
 * Builds the central programs form entirely in its constructor. It reads settings from pb.txt in
 * the working directory, then refreshes a set of tab-separated cache files, either by querying a
 * MySQL database directly or by downloading them over HTTP. It then fills the form's combo boxes,
 * point list and group lists from those files. The TIPB and SITE keys choose the source: a
 * non-empty TIPB selects the database path, where only "mysql" acts, and otherwise pages under
 * SITE or the built-in base URL are fetched. The order matters because every reader at the end
 * expects its file to exist with a fixed column layout.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Text;


namespace SELNODEX
{
	public partial class Programe_centrale : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the sort manager for allpoints_p. The constructor assigns it twice, and the second
		/// instance, sorting column 0 ascending, is the one kept.
		/// </summary>
		private ListViewSortManager poi_sortMgr1;
		
		private Joaqs.UI.XpButton xpButton50;
		private System.Windows.Forms.GroupBox groupBox32;
		private System.Windows.Forms.Label label68;
		private Joaqs.UI.XpButton xpButton69;
		private Joaqs.UI.XpDateTimePicker date_genfp;
		private System.Windows.Forms.GroupBox groupBox31;
		private Joaqs.UI.XpDateTimePicker date_fp;
		private Joaqs.UI.XpButton xpButton63;
		private Joaqs.UI.XpButton xpButton64;
		private Joaqs.UI.XpButton xpButton65;
		private Joaqs.UI.XpButton xpButton66;
		private Joaqs.UI.XpButton xpButton67;
		private System.Windows.Forms.ListView def_fp;
		private Joaqs.UI.XpButton xpButton68;
		private System.Windows.Forms.Label label67;
		private Joaqs.UI.XpDateTimePicker h_from2;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label71;
		private Joaqs.UI.XpDateTimePicker h_to2;
		private System.Windows.Forms.ColumnHeader columnHeader477;
		private System.Windows.Forms.ColumnHeader columnHeader478;
		private System.Windows.Forms.ColumnHeader columnHeader479;
		private System.Windows.Forms.ColumnHeader columnHeader482;
		private System.Windows.Forms.ColumnHeader columnHeader483;
		private System.Windows.Forms.GroupBox groupBox30;
		private Joaqs.UI.XpDateTimePicker h_from1;
		private System.Windows.Forms.Label label69;
		private System.Windows.Forms.Label label70;
		private Joaqs.UI.XpDateTimePicker h_to1;
		private Joaqs.UI.XpButton xpButton70;
		private Joaqs.UI.XpComboBox temp_cbx_tfp;
		private System.Windows.Forms.Label label66;
		private Joaqs.UI.XpButton xpButton60;
		private Joaqs.UI.XpButton xpButton61;
		private Joaqs.UI.XpButton selfp;
		private Joaqs.UI.XpButton xpButton58;
		private Joaqs.UI.XpButton xpButton59;
		private System.Windows.Forms.ListView temp_fp;
		private System.Windows.Forms.Label label63;
		private Joaqs.UI.XpComboBox progs_group;
		private System.Windows.Forms.Label label64;
		private Joaqs.UI.XpComboBox cars_group;
		private Joaqs.UI.XpComboBox geofs_group;
		private System.Windows.Forms.Label label65;
		private Joaqs.UI.XpDateTimePicker day1;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.ColumnHeader columnHeader474;
		private System.Windows.Forms.ColumnHeader columnHeader475;
		private System.Windows.Forms.ColumnHeader columnHeader476;
		private System.Windows.Forms.ColumnHeader columnHeader480;
		private System.Windows.Forms.ColumnHeader columnHeader481;
		private System.Windows.Forms.GroupBox groupBox29;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Label label61;
		private Joaqs.UI.XpComboBox def_cbx_progs;
		private Joaqs.UI.XpButton xpButton52;
		internal System.Windows.Forms.ListView def_progs;
		private Joaqs.UI.XpButton xpButton53;
		private Joaqs.UI.XpButton xpButton54;
		private Joaqs.UI.XpButton xpButton55;
		private Joaqs.UI.XpButton xpButton56;
		private Joaqs.UI.XpButton xpButton57;
		private System.Windows.Forms.Label label62;
		private System.Windows.Forms.ColumnHeader columnHeader465;
		private System.Windows.Forms.ColumnHeader columnHeader466;
		private System.Windows.Forms.ColumnHeader columnHeader467;
		private System.Windows.Forms.ColumnHeader columnHeader468;
		private System.Windows.Forms.ColumnHeader columnHeader469;
		private System.Windows.Forms.ColumnHeader columnHeader470;
		private System.Windows.Forms.ColumnHeader columnHeader471;
		private System.Windows.Forms.ColumnHeader columnHeader472;
		private System.Windows.Forms.ColumnHeader columnHeader473;
		private System.Windows.Forms.GroupBox groupBox28;
		private Joaqs.UI.XpButton xpButton26;
		private Joaqs.UI.XpComboBox temp_cbx_prog;
		private Joaqs.UI.XpButton xpButton27;
		private System.Windows.Forms.Label label59;
		private System.Windows.Forms.ListView allpoints_p;
		private System.Windows.Forms.ListView temp_point_p;
		private Joaqs.UI.XpButton xpButton47;
		private System.Windows.Forms.Label label60;
		private Joaqs.UI.XpButton xpButton48;
		private Joaqs.UI.XpButton xpButton49;
		private Joaqs.UI.XpButton selp;
		private Joaqs.UI.XpButton xpButton51;
		internal string limbaj = "romana";
		internal int index_limbaj = 0;
		/// <summary>
		/// Must be non-null by the end of the constructor, because its cars_group entries are
		/// copied into this form's own cars_group.
		/// </summary>
		internal FP parinte = null;
		internal string georezeh = "";
		/// <summary>
		/// Read at the end of the constructor after ProcessDirectory as ';'-separated entries; the
		/// first two tab-separated fields of each entry become a "first~second" item in
		/// geofs_group.
		/// </summary>
		internal string georeze = "";
		private System.Windows.Forms.ColumnHeader columnHeader432;
		private System.Windows.Forms.ColumnHeader columnHeader433;
		private System.Windows.Forms.ColumnHeader columnHeader434;
		private System.Windows.Forms.ColumnHeader columnHeader435;
		private System.Windows.Forms.ColumnHeader columnHeader444;
		private System.Windows.Forms.ColumnHeader columnHeader445;
		private System.Windows.Forms.ColumnHeader columnHeader446;
		private System.Windows.Forms.ColumnHeader columnHeader447;
		private System.Windows.Forms.ColumnHeader columnHeader448;
		private System.Windows.Forms.ColumnHeader columnHeader449;
		private System.Windows.Forms.ColumnHeader columnHeader450;
		private System.Windows.Forms.ColumnHeader columnHeader458;
		private System.Windows.Forms.ColumnHeader columnHeader459;
		private System.Windows.Forms.ColumnHeader columnHeader460;
		private System.Windows.Forms.ColumnHeader columnHeader461;
		private System.Windows.Forms.ColumnHeader columnHeader462;
		private System.Windows.Forms.ColumnHeader columnHeader463;
		private System.Windows.Forms.ColumnHeader columnHeader464;
		private Joaqs.UI.XpButton xpButton1;
		private Joaqs.UI.XpButton xpButton62;
        /// <summary>
        /// Base URL for the seven cache downloads, used only when pb.txt gives no SITE value; paths
        /// such as /central/getclienti.php are appended to it.
        /// </summary>
        internal string server_selnodex = "http://203.0.113.10/gps";
        /// <summary>
        /// Settings slots from pb.txt: [0] from PATH:, [1] from SITE: (the download base URL), [2]
        /// from TIPB: lowercased; an empty [2] selects the HTTP path.
        /// </summary>
        internal string[] pb = new string[3] {"","",""};
		private Joaqs.UI.XpButton xpButton71;
        /// <summary>
        /// In the constructor it is created, opened, closed and disposed only inside the mysql
        /// branch; on every other path it stays null.
        /// </summary>
        internal MySQLDriverCS.MySQLConnection conexiune = null;
        /// <summary>
        /// Database settings from pb.txt, in the order the connection string takes them: [0] HOST:,
        /// [1] BAZA:, [2] USER:, [3] PASS:.
        /// </summary>
        internal string[] sbaza = new string[4] { "", "", "", "" };
        /// <summary>
        /// Every cache query filters on this value through its firma column, and the HTTP path
        /// sends it as the firma query parameter.
        /// </summary>
        internal string firma = "";
        /// <summary>
        /// Tab-separated; fields 0 and 1 are sent as the user and pass parameters of every
        /// download, so the HTTP path needs at least two fields or indexing throws.
        /// </summary>
        internal string upsloggeofpuncte = "";

		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Prepares a value for placement between single quotes in the cache queries. Null becomes
        /// an empty string, each backslash is doubled and each single quote is doubled. For
        /// example, a\b'c becomes a\\b''c, which MySQL reads back inside the literal as a\b'c.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null)
            {
                return "";
            }
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Does the whole load at construction time. It returns early, with nothing filled, only
        /// when pb.txt is absent; download errors on the HTTP path are not caught and leave the
        /// constructor as exceptions.
        /// </summary>
        public Programe_centrale(string upsloggeofpuncte,string firma, FP parinte)
		{
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
            // Runs before parinte, upsloggeofpuncte and firma are stored, so anything it reads
            // from those fields still sees their default values.
            setlanguage(0, "", "");
            this.parinte = parinte;
            this.upsloggeofpuncte = upsloggeofpuncte;
            this.firma = firma;

            // Split once here; only the two leading fields are used, and only by the download
            // branches.
            string[] spliturile = this.upsloggeofpuncte.Split('\t');


            if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + "\\pb.txt"))
            {
                using (StreamReader srr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + "\\pb.txt"))
                {
                    String vrr = null;
                    while ((vrr = srr.ReadLine()) != null)
                    {
                        // PATH: and SITE: lines need more than ten characters, that is at least
                        // six after the five-character prefix, or they are ignored. For every key,
                        // a later matching line overwrites an earlier one.
                        if (vrr.IndexOf("PATH:") == 0 && vrr.Length > 10)
                        {
                            pb[0] = vrr.Substring(5);
                        }
                        if (vrr.IndexOf("SITE:") == 0 && vrr.Length > 10)
                        {
                            pb[1] = vrr.Substring(5);
                        }
                        // Needs at least three characters after the prefix. The whole line is
                        // lowercased and trimmed before the prefix is cut off, so "TIPB:MySQL  "
                        // yields "mysql".
                        if (vrr.IndexOf("TIPB:") == 0 && vrr.Length > 7)
                        {
                            pb[2] = (vrr.ToLower()).Trim().Substring(5);
                        }
                        // The four database keys accept any non-empty value and keep it exactly as
                        // written, including any trailing spaces.
                        if (vrr.IndexOf("HOST:") == 0 && vrr.Length > 5)
                        {
                            sbaza[0] = vrr.Substring(5);
                        }
                        if (vrr.IndexOf("BAZA:") == 0 && vrr.Length > 5)
                        {
                            sbaza[1] = vrr.Substring(5);
                        }
                        if (vrr.IndexOf("USER:") == 0 && vrr.Length > 5)
                        {
                            sbaza[2] = vrr.Substring(5);
                        }
                        if (vrr.IndexOf("PASS:") == 0 && vrr.Length > 5)
                        {
                            sbaza[3] = vrr.Substring(5);
                        }
                    }
                    srr.Close();
                }

            }
            else
            {
                // Without pb.txt no source is known, so construction stops here and none of the
                // lists below are filled.
                System.Windows.Forms.MessageBox.Show("The pb.txt file was moved, removed or renamed unauthorised!");
                this.Close();
                return;
            }

            // A non-empty database type takes the direct query path. Any value other than "mysql"
            // does nothing here, so no files are refreshed and the readers below use whatever
            // files already exist.
            if (pb[2].Length > 0)
            {
                if(pb[2]=="mysql"){
                    try
                    {

                        conexiune = new MySQLDriverCS.MySQLConnection(new MySQLDriverCS.MySQLConnectionString(sbaza[0], sbaza[1], sbaza[2], sbaza[3]).AsString);
                        conexiune.Open();

                        try
                        {
                            // A failure of this session setting is swallowed so that the exports
                            // below still run.
                            MySQLDriverCS.MySQLCommand cmd4 = new MySQLDriverCS.MySQLCommand("SET SESSION sql_mode=ALLOW_INVALID_DATES", conexiune);
                            cmd4.ExecuteNonQuery();
                            cmd4.Dispose();
                        }
                        catch
                        { }

                        // Each export writes one tab-separated line per row, and the readers
                        // further down index into that column order, so changing a select list
                        // means changing those indexes too. An exception stops the remaining
                        // exports and shows Eroare1. Files already written are kept, and control
                        // still reaches the close below.
                        try
                        {

                            // Writes 21 columns; the point list later shows fields 0–2 and 5–10 of
                            // each line.
                            using (StreamWriter swrcl = File.CreateText(Directory.GetCurrentDirectory() + "\\clienti_centrali.txt"))
                            {
                                MySQLDriverCS.MySQLCommand cmdcl = new MySQLDriverCS.MySQLCommand("select distinct denumire,harta,adresa,x,y,d,t,detalii,tip,lat,lon,P1,P2,P3,P4,P5,P6,P7,P8,P9,P10 from clienti where firma='"+EscapeSql(firma)+"' order by denumire", conexiune);
                                MySQLDriverCS.MySQLDataReader readercl;
                                readercl = cmdcl.ExecuteReaderEx();
                                while (readercl.Read())
                                {
                                    swrcl.WriteLine(readercl.GetString(0) + "\t" + readercl.GetString(1) + "\t" + readercl.GetString(2) + "\t" + readercl.GetString(3) + "\t" + readercl.GetString(4) + "\t" + readercl.GetString(5) + "\t" + readercl.GetString(6) + "\t" + readercl.GetString(7) + "\t" + readercl.GetString(8) + "\t" + readercl.GetString(9) + "\t" + readercl.GetString(10) + "\t" + readercl.GetString(11) + "\t" + readercl.GetString(12) + "\t" + readercl.GetString(13) + "\t" + readercl.GetString(14) + "\t" + readercl.GetString(15) + "\t" + readercl.GetString(16) + "\t" + readercl.GetString(17) + "\t" + readercl.GetString(18) + "\t" + readercl.GetString(19) + "\t" + readercl.GetString(20));
                                    swrcl.Flush();
                                }
                                readercl.Close();
                                cmdcl.Dispose();
                                swrcl.Close();
                            }

                            using (StreamWriter swrp = File.CreateText(Directory.GetCurrentDirectory() + "\\proprietati_centrale.txt"))
                            {
                                MySQLDriverCS.MySQLCommand cmdp = new MySQLDriverCS.MySQLCommand("select distinct numar,denumire,tip from proprietati where firma='"+EscapeSql(firma)+"' order by denumire", conexiune);
                                MySQLDriverCS.MySQLDataReader readerp;
                                readerp = cmdp.ExecuteReaderEx();
                                while (readerp.Read())
                                {
                                    swrp.WriteLine(readerp.GetString(0) + "\t" + readerp.GetString(1) + "\t" + readerp.GetString(2));
                                    swrp.Flush();
                                }
                                readerp.Close();
                                cmdp.Dispose();
                                swrp.Close();
                            }
                            // The image and temp subfolders must already exist. Otherwise
                            // File.CreateText throws, and the Eroare1 handler ends the remaining
                            // exports.
                            using (StreamWriter swrpd = File.CreateText(Directory.GetCurrentDirectory() + "\\image\\puncte_definite_centrale.txt"))
                            {
                                MySQLDriverCS.MySQLCommand cmdpd = new MySQLDriverCS.MySQLCommand("select distinct denumire,cod_imagine from puncte_definite where firma='"+EscapeSql(firma)+"' order by denumire", conexiune);
                                MySQLDriverCS.MySQLDataReader readerpd;
                                readerpd = cmdpd.ExecuteReaderEx();
                                while (readerpd.Read())
                                {
                                    swrpd.WriteLine(readerpd.GetString(0) + "\t" + readerpd.GetString(1));
                                    swrpd.Flush();
                                }
                                readerpd.Close();
                                cmdpd.Dispose();
                                swrpd.Close();
                            }

                            using (StreamWriter swrg = File.CreateText(Directory.GetCurrentDirectory() + "\\temp\\grupuri_centrale.txt"))
                            {
                                MySQLDriverCS.MySQLCommand cmdg = new MySQLDriverCS.MySQLCommand("select distinct id,denumire from grupuri where firma='"+EscapeSql(firma)+"' order by denumire", conexiune);
                                MySQLDriverCS.MySQLDataReader readerg;
                                readerg = cmdg.ExecuteReaderEx();
                                while (readerg.Read())
                                {
                                    swrg.WriteLine(readerg.GetString(0) + "\t" + readerg.GetString(1));
                                    swrg.Flush();
                                }
                                readerg.Close();
                                cmdg.Dispose();
                                swrg.Close();
                            }

                            // The second column (denumire) is what later fills both def_cbx_progs
                            // and progs_group.
                            using (StreamWriter swrp = File.CreateText(Directory.GetCurrentDirectory() + "\\temp\\programe_centrale.txt"))
                            {
                                MySQLDriverCS.MySQLCommand cmdp = new MySQLDriverCS.MySQLCommand("select distinct id,denumire from programe where firma='"+EscapeSql(firma)+"' order by denumire", conexiune);
                                MySQLDriverCS.MySQLDataReader readerp;
                                readerp = cmdp.ExecuteReaderEx();
                                while (readerp.Read())
                                {
                                    swrp.WriteLine(readerp.GetString(0) + "\t" + readerp.GetString(1));
                                    swrp.Flush();
                                }
                                readerp.Close();
                                cmdp.Dispose();
                                swrp.Close();
                            }

                            using (StreamWriter swrpt = File.CreateText(Directory.GetCurrentDirectory() + "\\temp\\geozone_centrale.txt"))
                            {
                                MySQLDriverCS.MySQLCommand cmdpt = new MySQLDriverCS.MySQLCommand("select distinct denumire,harta,tip from geozone where firma='"+EscapeSql(firma)+"' order by denumire", conexiune);
                                MySQLDriverCS.MySQLDataReader readerpt;
                                readerpt = cmdpt.ExecuteReaderEx();
                                while (readerpt.Read())
                                {
                                    swrpt.WriteLine(readerpt.GetString(0) + "\t" + readerpt.GetString(1) + "\t" + readerpt.GetString(2));
                                    swrpt.Flush();
                                }
                                readerpt.Close();
                                cmdpt.Dispose();
                                swrpt.Close();
                            }

                           
                        }
                        catch (Exception ec)
                        {
                            MessageBox.Show("Eroare1:\r\n"+ec.ToString());
                        }

                        // Reached after the exports whether or not they failed. If opening the
                        // connection throws, control jumps straight to Eroare2 and this close is
                        // skipped.
                        conexiune.Close();
                        conexiune.Dispose();
                    }
                    catch (Exception ec)
                    {
                        MessageBox.Show("Eroare2:\r\n"+ec.ToString());
                    }
                }
            }
            else
            {
                // A SITE value replaces the built-in base URL. Both branches fetch the same seven
                // files, including the two template files that the database path never writes.
                if (pb[1].Length > 0)
                {
                    // Each DownloadFile overwrites its target file. Errors are not caught, so a
                    // failed download stops the constructor before any list is filled.
                    WebClient cli = new WebClient();

                    cli.DownloadFile(pb[1]+"/central/getclienti.php?user=" + spliturile[0] + "&pass=" + spliturile[1] + "&firma="+this.firma, Directory.GetCurrentDirectory() + "\\clienti_centrali.txt");
                    cli.DownloadFile(pb[1] + "/central/getprop.php?user=" + spliturile[0] + "&pass=" + spliturile[1] + "&firma=" + this.firma, Directory.GetCurrentDirectory() + "\\proprietati_centrale.txt");
                    cli.DownloadFile(pb[1] + "/central/getpunctedef.php?user=" + spliturile[0] + "&pass=" + spliturile[1] + "&firma=" + this.firma, Directory.GetCurrentDirectory() + "\\image\\puncte_definite_centrale.txt");
                    cli.DownloadFile(pb[1] + "/central/getgeozone.php?user=" + spliturile[0] + "&pass=" + spliturile[1] + "&firma=" + this.firma, Directory.GetCurrentDirectory() + "\\temp\\geozone_centrale.txt");
                    cli.DownloadFile(pb[1] + "/central/getprograme.php?user=" + spliturile[0] + "&pass=" + spliturile[1] + "&firma=" + this.firma, Directory.GetCurrentDirectory() + "\\temp\\programe_centrale.txt");
                    cli.DownloadFile(pb[1] + "/central/gettprograme.php?user=" + spliturile[0] + "&pass=" + spliturile[1] + "&firma=" + this.firma, Directory.GetCurrentDirectory() + "\\temp\\template_programe_centrale.txt");
                    cli.DownloadFile(pb[1] + "/central/gettfp.php?user=" + spliturile[0] + "&pass=" + spliturile[1] + "&firma=" + this.firma, Directory.GetCurrentDirectory() + "\\temp\\template_foiparcurs_centrale.txt");

                }
                else
                {
                    WebClient cli = new WebClient();

                    cli.DownloadFile(server_selnodex+"/central/getclienti.php?user=" + spliturile[0] + "&pass=" + spliturile[1] + "&firma=" + this.firma, Directory.GetCurrentDirectory() + "\\clienti_centrali.txt");
                    cli.DownloadFile(server_selnodex + "/central/getprop.php?user=" + spliturile[0] + "&pass=" + spliturile[1] + "&firma=" + this.firma, Directory.GetCurrentDirectory() + "\\proprietati_centrale.txt");
                    cli.DownloadFile(server_selnodex + "/central/getpunctedef.php?user=" + spliturile[0] + "&pass=" + spliturile[1] + "&firma=" + this.firma, Directory.GetCurrentDirectory() + "\\image\\puncte_definite_centrale.txt");
                    cli.DownloadFile(server_selnodex + "/central/getgeozone.php?user=" + spliturile[0] + "&pass=" + spliturile[1] + "&firma=" + this.firma, Directory.GetCurrentDirectory() + "\\temp\\geozone_centrale.txt");
                    cli.DownloadFile(server_selnodex + "/central/getprograme.php?user=" + spliturile[0] + "&pass=" + spliturile[1] + "&firma=" + this.firma, Directory.GetCurrentDirectory() + "\\temp\\programe_centrale.txt");
                    cli.DownloadFile(server_selnodex + "/central/gettprograme.php?user=" + spliturile[0] + "&pass=" + spliturile[1] + "&firma=" + this.firma, Directory.GetCurrentDirectory() + "\\temp\\template_programe_centrale.txt");
                    cli.DownloadFile(server_selnodex + "/central/gettfp.php?user=" + spliturile[0] + "&pass=" + spliturile[1] + "&firma=" + this.firma, Directory.GetCurrentDirectory() + "\\temp\\template_foiparcurs_centrale.txt");

                }
            }

            // Each template line must contain at least one tab, because field 1 becomes the combo
            // box entry; a line without a tab throws.
            if (System.IO.File.Exists(Directory.GetCurrentDirectory() + "\\temp\\template_programe_centrale.txt"))
            {
				using(StreamReader srv= System.IO.File.OpenText(Directory.GetCurrentDirectory()+"\\temp\\template_programe_centrale.txt")){
					string vrv;
					while((vrv=srv.ReadLine())!=null){
						string[] split=vrv.Split('\t');
                        ((ComboBox)temp_cbx_prog).Items.Add(split[1]);
					}
					srv.Close();
				}
			}

            // Field 1 of each line goes into both program combo boxes, so they always list the
            // same names in file order.
            if (System.IO.File.Exists(Directory.GetCurrentDirectory() + "\\temp\\programe_centrale.txt"))
            {
				using(StreamReader srv= System.IO.File.OpenText(Directory.GetCurrentDirectory()+"\\temp\\programe_centrale.txt")){
					string vrv;
					while((vrv=srv.ReadLine())!=null){
						string[] split=vrv.Split('\t');
						((ComboBox)def_cbx_progs).Items.Add(split[1]);
						((ComboBox)progs_group).Items.Add(split[1]);
					}
					srv.Close();
				}
			}

            // Same layout as the program template file: field 1 of each line becomes an entry in
            // temp_cbx_tfp.
            if (System.IO.File.Exists(Directory.GetCurrentDirectory() + "\\temp\\template_foiparcurs_centrale.txt"))
            {
				using(StreamReader srv= System.IO.File.OpenText(Directory.GetCurrentDirectory()+"\\temp\\template_foiparcurs_centrale.txt")){
					string vrv;
					while((vrv=srv.ReadLine())!=null){
						string[] split=vrv.Split('\t');
                        ((ComboBox)temp_cbx_tfp).Items.Add(split[1]);
					}
					srv.Close();
				}
			}

			// This first manager is replaced once the items are loaded. The nine text sorters
			// match the nine sub-items added per row.
			poi_sortMgr1	=	new ListViewSortManager(allpoints_p, new Type[]{typeof(ListViewTextSort), typeof(ListViewTextSort),typeof(ListViewTextSort),typeof(ListViewTextSort), typeof(ListViewTextSort),typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort)} ,0, SortOrder.None);		
		
			// Opened without an existence check, so this throws if no source has ever produced the
			// file. Each line needs at least eleven fields.
			using(StreamReader sr= File.OpenText(Directory.GetCurrentDirectory()+"\\clienti_centrali.txt")){
				string v;
				while((v=sr.ReadLine())!=null){
					string[] split=v.Split('\t');
					// Shows fields 0, 1 and 2, then 9 and 10 (lat, lon), then 5 to 8 (d, t,
					// detalii, tip). For example, a line whose fields 9 and 10 are 44.4 and 26.1
					// shows those values in the fourth and fifth columns.
					allpoints_p.Items.Add(new ListViewItem(new string[]{split[0],split[1],split[2],split[9],split[10],split[5],split[6],split[7],split[8]}));
				}
				sr.Close();
			}
			// The replacement manager, sorting column 0 ascending, is the one that stays in
			// poi_sortMgr1.
			poi_sortMgr1	=	new ListViewSortManager(allpoints_p, new Type[]{typeof(ListViewTextSort), typeof(ListViewTextSort),typeof(ListViewTextSort),typeof(ListViewTextSort), typeof(ListViewTextSort),typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort)} ,0, SortOrder.Ascending);		
			
			((ComboBox)cars_group).Items.Clear();
			// Copies the parent's entries as strings at this moment, so later changes on the
			// parent form do not appear here.
			for(int i=0;i<((ComboBox)parinte.cars_group).Items.Count;i++){
                ((ComboBox)cars_group).Items.Add(((ComboBox)parinte.cars_group).Items[i].ToString());			
			}
			// georeze is read right after this call. Each ';'-separated piece needs at least two
			// tab-separated fields to be listed, so an empty piece after a trailing ';' is
			// skipped. For "Zona\tA;" the list gets "Zona~A".
			ProcessDirectory(Directory.GetCurrentDirectory()+"\\geofencing_centrale","tif","");
			string[] geozones_split=georeze.Split(';');
			for(int i=0;i<geozones_split.Length;i++){
				string[] geozg=geozones_split[i].Split('\t');
				if(geozg.Length>1){
					((ComboBox)geofs_group).Items.Add(geozg[0]+"~"+geozg[1]);
				}
			}

		}
	}
}
