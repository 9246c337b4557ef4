/*
 * Loads the client points, point groups and related lists for one firm into this form, refreshing
 * local tab-separated cache files first. The constructor reads settings from pb.txt and picks one
 * source in a fixed priority: a TIPB value (only "mysql" is acted on), then a SITE base URL, then
 * the built-in server address. The database branch writes the cache files from SQL queries and the
 * other two download them over HTTP. The fill step then reads whatever cache files are on disk,
 * including ones left by earlier runs, and copies vehicle and sensor rows from the owning FP form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Net; 
using System.IO;
using System.Text;
using Microsoft.Win32;
using Joaqs.UI;
using MySQLDriverCS;
using AxShockwaveFlashObjects;
using Microsoft.Web.WebView2.WinForms;

namespace SELNODEX
{
	public partial class point_groups_centrale : System.Windows.Forms.Form
	{
		private ListViewSortManager rap_sortMgr1;
		/// <summary>
		/// Sorter attached to allpoints; the constructor assigns it twice, once before and once
		/// after the rows are loaded.
		/// </summary>
		private ListViewSortManager poi_sortMgr1;
		private System.Windows.Forms.GroupBox groupBox25;
		private Joaqs.UI.XpButton xpButton36;
		internal Joaqs.UI.XpComboBox temp_cbx_point;
		private Joaqs.UI.XpButton xpButton28;
		private System.Windows.Forms.Label label51;
		internal System.Windows.Forms.ListView allpoints;
		internal System.Windows.Forms.ListView temp_point;
		private Joaqs.UI.XpButton xpButton31;
		private System.Windows.Forms.Label label52;
		private Joaqs.UI.XpButton xpButton33;
		private Joaqs.UI.XpButton xpButton35;
		private Joaqs.UI.XpButton sel;
		private Joaqs.UI.XpButton xpButton37;
		private System.Windows.Forms.ColumnHeader columnHeader352;
		private System.Windows.Forms.ColumnHeader columnHeader353;
		private System.Windows.Forms.ColumnHeader columnHeader354;
		private System.Windows.Forms.ColumnHeader columnHeader355;
		private System.Windows.Forms.ColumnHeader columnHeader356;
		private System.Windows.Forms.ColumnHeader columnHeader375;
		private System.Windows.Forms.ColumnHeader columnHeader376;
		private System.Windows.Forms.ColumnHeader columnHeader377;
		private System.Windows.Forms.ColumnHeader columnHeader378;
		private System.Windows.Forms.ColumnHeader columnHeader379;
		private System.Windows.Forms.ColumnHeader columnHeader380;
		private System.Windows.Forms.ColumnHeader columnHeader381;
		private System.Windows.Forms.ColumnHeader columnHeader385;
		private System.Windows.Forms.ColumnHeader columnHeader386;
		private System.Windows.Forms.ColumnHeader columnHeader387;
		private System.Windows.Forms.ColumnHeader columnHeader388;
		private System.Windows.Forms.ColumnHeader columnHeader389;
		private System.Windows.Forms.ColumnHeader columnHeader390;
		private System.Windows.Forms.Splitter splitter26;
		private System.Windows.Forms.Panel panel74;
		private System.Windows.Forms.GroupBox groupBox27;
		internal System.Windows.Forms.ListView points_car;
		private System.Windows.Forms.CheckBox checkBox1;
		internal Joaqs.UI.XpComboBox points_group;
		internal System.Windows.Forms.ListView points_list;
		private Joaqs.UI.XpButton points_get;
		internal Joaqs.UI.XpDateTimePicker points_from;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.Label label57;
		internal Joaqs.UI.XpDateTimePicker points_to;
		private Joaqs.UI.XpButton points_save;
		private Joaqs.UI.XpButton points_print;
		private Joaqs.UI.XpButton xpButton44;
		private Joaqs.UI.XpButton xpButton45;
		private System.Windows.Forms.Label label58;
		internal System.Windows.Forms.ListView senzori;
		private System.Windows.Forms.CheckBox checkBox2;
		private Joaqs.UI.XpButton xpButton46;
		private System.Windows.Forms.Splitter splitter27;
		private System.Windows.Forms.GroupBox groupBox26;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Label label53;
		internal Joaqs.UI.XpComboBox def_cbx_points;
		private Joaqs.UI.XpButton xpButton38;
		internal System.Windows.Forms.ListView def_points;
		private Joaqs.UI.XpButton xpButton39;
		private Joaqs.UI.XpButton xpButton40;
		private Joaqs.UI.XpButton xpButton41;
		private Joaqs.UI.XpButton xpButton42;
		private Joaqs.UI.XpButton xpButton43;
		private System.Windows.Forms.Label helpmic;
		private System.Windows.Forms.ColumnHeader columnHeader419;
		private System.Windows.Forms.ColumnHeader columnHeader420;
		private System.Windows.Forms.ColumnHeader columnHeader413;
		private System.Windows.Forms.ColumnHeader columnHeader414;
		private System.Windows.Forms.ColumnHeader columnHeader415;
		private System.Windows.Forms.ColumnHeader columnHeader416;
		private System.Windows.Forms.ColumnHeader columnHeader417;
		private System.Windows.Forms.ColumnHeader columnHeader418;
		private System.Windows.Forms.ColumnHeader columnHeader431;
        private System.Windows.Forms.ColumnHeader columnHeader429;
        private System.Windows.Forms.ColumnHeader columnHeader430;
		private System.Windows.Forms.ColumnHeader columnHeader391;
		private System.Windows.Forms.ColumnHeader columnHeader395;
		private System.Windows.Forms.ColumnHeader columnHeader396;
		private System.Windows.Forms.ColumnHeader columnHeader397;
		private System.Windows.Forms.ColumnHeader columnHeader398;
		private System.Windows.Forms.ColumnHeader columnHeader399;
		private System.Windows.Forms.ColumnHeader columnHeader400;
		private System.Windows.Forms.ColumnHeader columnHeader401;
		private System.Windows.Forms.ColumnHeader columnHeader412;
		private XpButton xpButton1;
        internal string limbaj="romana";
        internal int index_limbaj=0;
        /// <summary>
        /// Owning form whose points_car and senzori rows are copied at the end of the constructor,
        /// so it must be non-null when passed in.
        /// </summary>
        internal FP parinte=null;
        internal string georezeh="";
        internal string georeze="";
		internal string server_selnodex="http://203.0.113.10/gps";
		/// <summary>
		/// Slots filled from pb.txt: 0 is the PATH value, 1 the SITE base URL, 2 the TIPB database
		/// type lowercased and trimmed.
		/// </summary>
		internal string[] pb=new string[]{"","",""};
		/// <summary>
		/// Connection that lives only inside the constructor's MySQL branch and is closed there
		/// after the cache files are written.
		/// </summary>
		internal MySQLConnection conexiune=null;
		/// <summary>
		/// Database settings from pb.txt in the order MySQLConnectionString takes them: HOST, BAZA,
		/// USER, PASS.
		/// </summary>
		internal string[] sbaza=new string[]{"","","",""};
        /// <summary>
        /// Firm name that filters every SQL query and is sent as the firma parameter to every
        /// download.
        /// </summary>
        internal string firma="";
        /// <summary>
        /// Tab-separated string whose field 0 and field 1 are sent as user and pass in the download
        /// URLs.
        /// </summary>
        internal string upsloggeofpuncte = "";

		private System.ComponentModel.Container components = null;

		public point_groups_centrale(string upf, string frm, FP parinte)
		{
			InitializeComponent();
			
            setlanguage(0,"","");
            upsloggeofpuncte = upf;
            firma = frm;
            this.parinte = parinte;
            // Only the two web branches index this array, and they read element 1, so upf must
            // contain at least one tab there or the constructor throws IndexOutOfRangeException.
            string[] asplituplog = upsloggeofpuncte.Split('\t');
            pb = new string[] { "", "", "" };
            // The file is looked up in the process's current directory, as are all the cache files
            // below, so they follow the working directory rather than the executable's folder.
            if (File.Exists(System.IO.Directory.GetCurrentDirectory() + @"\" + "pb.txt"))
            {
                StreamReader sr0 = File.OpenText(@Directory.GetCurrentDirectory() + @"\" + "pb.txt");
                string pbase0 = null;
                while ((pbase0 = sr0.ReadLine()) != null)
                {
                    // Each prefix must sit at the very start of the line; a later line with the
                    // same prefix overwrites an earlier one. PATH and SITE need more than 10
                    // characters in total, so a value of 5 characters or fewer after the prefix is
                    // ignored.
                    if (pbase0.IndexOf("PATH:") == 0 && pbase0.Length > 10)
                        pb[0] = pbase0.Substring(5);
                    if (pbase0.IndexOf("SITE:") == 0 && pbase0.Length > 10)
                        pb[1] = pbase0.Substring(5);
                    // The whole line is lowercased and trimmed before the prefix is cut, so
                    // "TIPB:MySQL " becomes "mysql"; at least 3 characters must follow the prefix.
                    if (pbase0.IndexOf("TIPB:") == 0 && pbase0.Length > 7)
                        pb[2] = pbase0.ToLower().Trim().Substring(5);
                    // HOST, BAZA, USER and PASS only need one character after the prefix to be
                    // taken.
                    if (pbase0.IndexOf("HOST:") == 0 && pbase0.Length > 5)
                        sbaza[0] = pbase0.Substring(5);
                    if (pbase0.IndexOf("BAZA:") == 0 && pbase0.Length > 5)
                        sbaza[1] = pbase0.Substring(5);
                    if (pbase0.IndexOf("USER:") == 0 && pbase0.Length > 5)
                        sbaza[2] = pbase0.Substring(5);
                    if (pbase0.IndexOf("PASS:") == 0 && pbase0.Length > 5)
                        sbaza[3] = pbase0.Substring(5);
                }
                sr0.Close();
            }
            else
            {
                // Without pb.txt the constructor stops here, so none of the lists are filled.
                MessageBox.Show("The pb.txt file was moved, removed or renamed unauthorised!");
                Close();
                return;
            }

            // A non-empty TIPB takes priority over SITE even when its value is not "mysql"; in
            // that case nothing is fetched and only existing cache files are read below.
            if (pb[2].Length > 0)
            {
                if (pb[2] == "mysql")
                {
                    try
                    {
                        // Builds the connection string from the four sbaza values, in the order
                        // host, database, user, password.
                        conexiune = new MySQLConnection(new MySQLConnectionString(sbaza[0], sbaza[1], sbaza[2], sbaza[3]).AsString);
                        conexiune.Open();
                        try
                        {
                            // A failure to set the session mode is swallowed, so the export below
                            // still runs on servers that reject it.
                            MySQLCommand cmNo = new MySQLCommand("SET SESSION sql_mode=ALLOW_INVALID_DATES", conexiune);
                            cmNo.ExecuteNonQuery();
                            cmNo.Dispose();
                        }
                        catch { }
                        try
                        {
                            // Each table goes to its own file, one tab-joined line per row;
                            // File.CreateText truncates any previous copy before the query runs.
                            using (StreamWriter sw = File.CreateText(@Directory.GetCurrentDirectory() + @"\" + "clienti_centrali.txt"))
                            {
                                // Takes 21 columns per client; only the first nine are shown in
                                // allpoints, and the rest are kept in the file. firma goes through
                                // SqlEscape before being placed in the quoted literal.
                                MySQLCommand command = new MySQLCommand("select distinct denumire,harta,adresa,x,y,d,t,detalii,tip,lat,lon,P1,P2,P3,P4,P5,P6,P7,P8,P9,P10 from clienti where firma='" + SqlEscape(firma) + "' order by denumire", conexiune);
                                MySQLDataReader MyData = command.ExecuteReaderEx();
                                while (MyData.Read())
                                {
                                    sw.WriteLine(MyData.GetString(0) + "\t" + MyData.GetString(1) + "\t" + MyData.GetString(2) + "\t" + MyData.GetString(3) + "\t" + MyData.GetString(4) + "\t" + MyData.GetString(5) + "\t" + MyData.GetString(6) + "\t" + MyData.GetString(7) + "\t" + MyData.GetString(8) + "\t" + MyData.GetString(9) + "\t" + MyData.GetString(10) + "\t" + MyData.GetString(11) + "\t" + MyData.GetString(12) + "\t" + MyData.GetString(13) + "\t" + MyData.GetString(14) + "\t" + MyData.GetString(15) + "\t" + MyData.GetString(16) + "\t" + MyData.GetString(17) + "\t" + MyData.GetString(18) + "\t" + MyData.GetString(19) + "\t" + MyData.GetString(20));
                                    // Flushing after each row means that rows written before a
                                    // later failure stay on disk.
                                    sw.Flush();
                                }
                                MyData.Close();
                                command.Dispose();
                                sw.Close();
                            }
                            using (StreamWriter sw = File.CreateText(@Directory.GetCurrentDirectory() + @"\" + "proprietati_centrale.txt"))
                            {
                                MySQLCommand command = new MySQLCommand("select distinct numar,denumire,tip from proprietati where firma='" + SqlEscape(firma) + "' order by denumire", conexiune);
                                MySQLDataReader MyData = command.ExecuteReaderEx();
                                while (MyData.Read())
                                {
                                    sw.WriteLine(MyData.GetString(0) + "\t" + MyData.GetString(1) + "\t" + MyData.GetString(2));
                                    sw.Flush();
                                }
                                MyData.Close();
                                command.Dispose();
                                sw.Close();
                            }
                            // The image subfolder must already exist; otherwise CreateText throws
                            // and the error is reported through the Eroare1 message below.
                            using (StreamWriter sw = File.CreateText(@Directory.GetCurrentDirectory() + @"\" + "image" + @"\" + "puncte_definite_centrale.txt"))
                            {
                                MySQLCommand command = new MySQLCommand("select distinct denumire,cod_imagine from puncte_definite where firma='" + SqlEscape(firma) + "' order by denumire", conexiune);
                                MySQLDataReader MyData = command.ExecuteReaderEx();
                                while (MyData.Read())
                                {
                                    sw.WriteLine(MyData.GetString(0) + "\t" + MyData.GetString(1));
                                    sw.Flush();
                                }
                                MyData.Close();
                                command.Dispose();
                                sw.Close();
                            }
                            // Group file lines are id then name; the fill step below uses only the
                            // name column.
                            using (StreamWriter sw = File.CreateText(@Directory.GetCurrentDirectory() + @"\" + "temp" + @"\" + "grupuri_centrale.txt"))
                            {
                                MySQLCommand command = new MySQLCommand("select distinct id,denumire from grupuri where firma='" + SqlEscape(firma) + "' order by denumire", conexiune);
                                MySQLDataReader MyData = command.ExecuteReaderEx();
                                while (MyData.Read())
                                {
                                    sw.WriteLine(MyData.GetString(0) + "\t" + MyData.GetString(1));
                                    sw.Flush();
                                }
                                MyData.Close();
                                command.Dispose();
                                sw.Close();
                            }
                            // Only this branch writes programe_centrale.txt, and it does not write
                            // template_grupuri_centrale.txt. In MySQL mode, temp_cbx_point
                            // therefore fills only from a template file left by an earlier web
                            // run.
                            using (StreamWriter sw = File.CreateText(@Directory.GetCurrentDirectory() + @"\" + "temp" + @"\" + "programe_centrale.txt"))
                            {
                                MySQLCommand command = new MySQLCommand("select distinct id,denumire from programe where firma='" + SqlEscape(firma) + "' order by denumire", conexiune);
                                MySQLDataReader MyData = command.ExecuteReaderEx();
                                while (MyData.Read())
                                {
                                    sw.WriteLine(MyData.GetString(0) + "\t" + MyData.GetString(1));
                                    sw.Flush();
                                }
                                MyData.Close();
                                command.Dispose();
                                sw.Close();
                            }
                            using (StreamWriter sw = File.CreateText(@Directory.GetCurrentDirectory() + @"\" + "temp" + @"\" + "geozone_centrale.txt"))
                            {
                                MySQLCommand command = new MySQLCommand("select distinct denumire,harta,tip from geozone where firma='" + SqlEscape(firma) + "' order by denumire", conexiune);
                                MySQLDataReader MyData = command.ExecuteReaderEx();
                                while (MyData.Read())
                                {
                                    sw.WriteLine(MyData.GetString(0) + "\t" + MyData.GetString(1) + "\t" + MyData.GetString(2));
                                    sw.Flush();
                                }
                                MyData.Close();
                                command.Dispose();
                                sw.Close();
                            }
                        }
                        catch (Exception kal)
                        {
                            // A failure in any export is reported here, so files written before it
                            // stay new and the rest keep their old contents; the connection is
                            // still closed below.
                            MessageBox.Show("Eroare1:\r\n" + kal.ToString());
                        }
                        conexiune.Close();
                        conexiune.Dispose();
                    }
                    catch (Exception ksl)
                    {
                        // Reached when the connection can't be created or opened; no cache file is
                        // rewritten in that case.
                        MessageBox.Show("Eroare2:\r\n" + ksl.ToString());
                    }
                }
            } 
            else if (pb[1].Length > 0)
            {
                // Used when TIPB is empty and SITE is set. Download failures are not caught here,
                // so they propagate out of the constructor.
                WebClient wc = new WebClient();
                // Unlike the MySQL branch, the web branches also fetch the group templates
                // (gettgrupuri.php) and do not fetch programe.
                wc.DownloadFile(pb[1] + "/central/getclienti.php?user=" + asplituplog[0] + "&pass=" + asplituplog[1] + "&firma=" + firma, Directory.GetCurrentDirectory() + @"\" + "clienti_centrali.txt");
                wc.DownloadFile(pb[1] + "/central/getprop.php?user=" + asplituplog[0] + "&pass=" + asplituplog[1] + "&firma=" + firma, Directory.GetCurrentDirectory() + @"\" + "proprietati_centrale.txt");
                wc.DownloadFile(pb[1] + "/central/getpunctedef.php?user=" + asplituplog[0] + "&pass=" + asplituplog[1] + "&firma=" + firma, Directory.GetCurrentDirectory() + @"\" + "image" + @"\" + "puncte_definite_centrale.txt");
                wc.DownloadFile(pb[1] + "/central/getgrupuri.php?user=" + asplituplog[0] + "&pass=" + asplituplog[1] + "&firma=" + firma, Directory.GetCurrentDirectory() + @"\" + "temp" + @"\" + "grupuri_centrale.txt");  
                wc.DownloadFile(pb[1] + "/central/gettgrupuri.php?user=" + asplituplog[0] + "&pass=" + asplituplog[1] + "&firma=" + firma, Directory.GetCurrentDirectory() + @"\" + "temp" + @"\" + "template_grupuri_centrale.txt");
                wc.DownloadFile(pb[1] + "/central/getgeozone.php?user=" + asplituplog[0] + "&pass=" + asplituplog[1] + "&firma=" + firma, Directory.GetCurrentDirectory() + @"\" + "temp" + @"\" + "geozone_centrale.txt");
            }
            else
            {
                WebClient wc = new WebClient();

                // Same six downloads as the SITE branch against the built-in server; the order
                // differs, but each call writes its own file, so the result is the same.
                wc.DownloadFile(server_selnodex + "/central/getclienti.php?user=" + asplituplog[0] + "&pass=" + asplituplog[1] + "&firma=" + firma, Directory.GetCurrentDirectory() + @"\" + "clienti_centrali.txt");
                wc.DownloadFile(server_selnodex + "/central/getprop.php?user=" + asplituplog[0] + "&pass=" + asplituplog[1] + "&firma=" + firma, Directory.GetCurrentDirectory() + @"\" + "proprietati_centrale.txt");
                wc.DownloadFile(server_selnodex + "/central/getpunctedef.php?user=" + asplituplog[0] + "&pass=" + asplituplog[1] + "&firma=" + firma, Directory.GetCurrentDirectory() + @"\" + "image" + @"\" + "puncte_definite_centrale.txt");
                wc.DownloadFile(server_selnodex + "/central/getgeozone.php?user=" + asplituplog[0] + "&pass=" + asplituplog[1] + "&firma=" + firma, Directory.GetCurrentDirectory() + @"\" + "temp" + @"\" + "geozone_centrale.txt");
                wc.DownloadFile(server_selnodex + "/central/getgrupuri.php?user=" + asplituplog[0] + "&pass=" + asplituplog[1] + "&firma=" + firma, Directory.GetCurrentDirectory() + @"\" + "temp" + @"\" + "grupuri_centrale.txt");
                wc.DownloadFile(server_selnodex + "/central/gettgrupuri.php?user=" + asplituplog[0] + "&pass=" + asplituplog[1] + "&firma=" + firma, Directory.GetCurrentDirectory() + @"\" + "temp" + @"\" + "template_grupuri_centrale.txt");
        }

            // Template lines must have at least two tab-separated fields; field 1 is the name
            // shown in temp_cbx_point.
            if (File.Exists(Directory.GetCurrentDirectory() + @"\" + "temp" + @"\" + "template_grupuri_centrale.txt"))
            {
                StreamReader sr44 = File.OpenText(Directory.GetCurrentDirectory() + @"\" + "temp" + @"\" + "template_grupuri_centrale.txt");
                string ppp4 = null;
                while ((ppp4 = sr44.ReadLine()) != null)
                {
                    string[] asplit = ppp4.Split('\t');
                    this.temp_cbx_point.Items.Add(asplit[1]);
                }
                sr44.Close();
            }
            // Each group name goes into both group combo boxes, in file order, which is by name
            // when the file comes from the MySQL query.
            if (File.Exists(Directory.GetCurrentDirectory() + @"\" + "temp" + @"\" + "grupuri_centrale.txt"))
            {
                StreamReader sr45 = File.OpenText(Directory.GetCurrentDirectory() + @"\" + "temp" + @"\" + "grupuri_centrale.txt");
                string ppp5 = null;
                while ((ppp5 = sr45.ReadLine()) != null)
                {
                    string[] asplit = ppp5.Split('\t');
                    this.def_cbx_points.Items.Add(asplit[1]);
                    this.points_group.Items.Add(asplit[1]);
                }
                sr45.Close();
            }
            // Nine text sorters, one per allpoints column filled below; it starts with
            // SortOrder.None before any rows are added.
            poi_sortMgr1 = new ListViewSortManager(allpoints, new Type[] { 
				typeof(ListViewTextSort), 
				typeof(ListViewTextSort),
				typeof(ListViewTextSort),
				typeof(ListViewTextSort),
				typeof(ListViewTextSort),
				typeof(ListViewTextSort),
				typeof(ListViewTextSort),
				typeof(ListViewTextSort),
                typeof(ListViewTextSort) },0,SortOrder.None);

            // Opened without an existence check, so a missing clienti_centrali.txt throws
            // FileNotFoundException. That happens if no earlier run or fetch created it, for
            // example with a non-"mysql" TIPB on a first run.
            StreamReader sr35 = File.OpenText(Directory.GetCurrentDirectory() + @"\" + "clienti_centrali.txt");
            string ppp35 = null;
            while ((ppp35 = sr35.ReadLine()) != null)
            {
                string[] asplit = ppp35.Split('\t');
                // Each line needs at least nine tab-separated fields. The columns are name, map,
                // address, x, y, d, t, details and type, matching the first nine columns of the
                // SQL query.
                allpoints.Items.Add(new ListViewItem(new string[] { asplit[0], asplit[1], asplit[2], asplit[3], asplit[4], asplit[5], asplit[6], asplit[7], asplit[8] }));
            }
            sr35.Close();

            // Replaces poi_sortMgr1 with one that starts in ascending order on column 0, the point
            // name.
            poi_sortMgr1 = new ListViewSortManager(allpoints, new Type[] { 
				typeof(ListViewTextSort), 
				typeof(ListViewTextSort),
				typeof(ListViewTextSort),
				typeof(ListViewTextSort),
				typeof(ListViewTextSort),
				typeof(ListViewTextSort),
				typeof(ListViewTextSort),
				typeof(ListViewTextSort),
                typeof(ListViewTextSort) },0,SortOrder.Ascending);

            this.points_car.Items.Clear();
            for (int j = 0; j < parinte.points_car.Items.Count; j++)
            {
                // Copies the texts into new items rather than reusing the parent's ListViewItem
                // objects, because a ListViewItem can belong to only one ListView at a time.
                points_car.Items.Add(new ListViewItem(new string[] { parinte.points_car.Items[j].SubItems[0].Text, parinte.points_car.Items[j].SubItems[1].Text }));
            }
            this.senzori.Items.Clear();
            // Each parent sensor row must have at least three subitems, and each vehicle row above
            // at least two; shorter rows throw when indexed.
            for (int j = 0; j < parinte.senzori.Items.Count; j++)
            {
                senzori.Items.Add(new ListViewItem(new string[] { parinte.senzori.Items[j].SubItems[0].Text, parinte.senzori.Items[j].SubItems[1].Text, parinte.senzori.Items[j].SubItems[2].Text }));
            }
		}

		/// <summary>
		/// Prepares a value for a single-quoted SQL literal: null becomes an empty string, each
		/// backslash is doubled and each quote is doubled, so O'Neil\X becomes O''Neil\\X.
		/// </summary>
		private static string SqlEscape(string value)
		{
			if (value == null)
				return "";
			return value.Replace("\\", "\\\\").Replace("'", "''");
		}

		/// <summary>
		/// Releases the designer component container only on explicit disposal, then lets the base
		/// Form free its own resources.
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
    }
}
