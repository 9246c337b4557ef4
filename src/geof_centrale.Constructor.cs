/*
 * Sets up the central geofencing window. The constructor loads a Flash movie, fills the map and
 * vehicle pickers from local text files, and reads pb.txt for data-source settings. Those settings
 * choose one of three ways to refresh six tab-separated cache files for the given company: direct
 * MySQL queries, downloads from the SITE address, or downloads from the built-in server address.
 * Some of those cache files are then read back to fill the point-type, group and program lists and
 * to find the number of the "capturat" property. Every step runs in constructor order, so each
 * list shows whatever the cache holds once the refresh has finished or failed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using MySQLDriverCS;
using System.Net;
using System.IO;

namespace SELNODEX
{
    public partial class geof_centrale : System.Windows.Forms.Form
    {
        /// <summary>
        /// Language state, starting at "romana" with index 0; the constructor calls setlanguage
        /// with index 0 as well.
        /// </summary>
        internal string limbaj = "romana";
        internal int index_limbaj = 0;
        /// <summary>
        /// Semicolon-separated list of codes. It starts and ends with ';', so every code, the first
        /// and last included, sits between two semicolons.
        /// </summary>
        internal string zonele_desenate = ";K-34-10;K-34-11;K-34-12;K-35-1;K-35-10;K-35-15;K-35-16;K-35-2;K-35-3;K-35-4;K-35-5;K-35-8;K-35-9;L-34-10;L-34-103;L-34-104;L-34-105;L-34-106;L-34-107;L-34-108;L-34-11;L-34-115;L-34-116;L-34-117;L-34-118;L-34-119;L-34-12;L-34-120;L-34-128;L-34-129;L-34-130;L-34-131;L-34-132;L-34-142;L-34-143;L-34-144;L-34-20;L-34-21;L-34-22;L-34-23;L-34-24;L-34-32;L-34-33;L-34-34;L-34-35;L-34-36;L-34-43;L-34-44;L-34-45;L-34-46;L-34-47;L-34-48;L-34-55;L-34-56;L-34-57;L-34-58;L-34-59;L-34-60;L-34-65;L-34-66;L-34-67;L-34-68;L-34-69;L-34-70;L-34-71;L-34-72;L-34-77;L-34-78;L-34-79;L-34-80;L-34-81;L-34-82;L-34-83;L-34-84;L-34-9;L-34-90;L-34-91;L-34-92;L-34-93;L-34-94;L-34-95;L-34-96;L-35-1;L-35-100;L-35-101;L-35-102;L-35-103;L-35-104;L-35-105;L-35-106;L-35-107;L-35-108;L-35-109;L-35-110;L-35-111;L-35-112;L-35-113;L-35-114;L-35-115;L-35-116;L-35-117;L-35-118;L-35-119;L-35-120;L-35-121;L-35-122;L-35-123;L-35-124;L-35-125;L-35-126;L-35-127;L-35-128;L-35-129;L-35-13;L-35-130;L-35-133;L-35-134;L-35-135;L-35-136;L-35-137;L-35-138;L-35-139;L-35-14;L-35-140;L-35-141;L-35-142;L-35-15;L-35-16;L-35-17;L-35-18;L-35-19;L-35-2;L-35-20;L-35-25;L-35-26;L-35-27;L-35-28;L-35-29;L-35-3;L-35-30;L-35-31;L-35-32;L-35-33;L-35-37;L-35-38;L-35-39;L-35-4;L-35-40;L-35-41;L-35-42;L-35-43;L-35-44;L-35-45;L-35-49;L-35-5;L-35-50;L-35-51;L-35-52;L-35-53;L-35-54;L-35-55;L-35-56;L-35-57;L-35-6;L-35-61;L-35-62;L-35-63;L-35-64;L-35-65;L-35-66;L-35-67;L-35-68;L-35-69;L-35-7;L-35-73;L-35-74;L-35-75;L-35-76;L-35-77;L-35-78;L-35-79;L-35-80;L-35-81;L-35-85;L-35-86;L-35-87;L-35-88;L-35-89;L-35-90;L-35-91;L-35-92;L-35-93;L-35-94;L-35-95;L-35-96;L-35-97;L-35-98;L-35-99;M-34-142;M-34-143;M-34-144;M-35-137;M-35-138;M-35-139;";
        /// <summary>
        /// Base address for the downloads used when pb.txt gives neither a TIPB nor a SITE value.
        /// </summary>
        internal string server_selnodex = "http://203.0.113.10/gps";
        /// <summary>
        /// Filled from pb.txt: index 0 from PATH:, index 1 from SITE: and index 2 from TIPB:
        /// (lower-cased and trimmed). Index 2, then index 1, decides where the cache files come
        /// from.
        /// </summary>
        internal string[] pb = { "", "", "" };
        /// <summary>
        /// Opened only inside the constructor for the MySQL refresh, then closed and disposed there
        /// once the exports have run.
        /// </summary>
        internal MySQLDriverCS.MySQLConnection conexiune = null;
        /// <summary>
        /// Database settings from pb.txt in the order HOST, BAZA, USER, PASS, passed in that same
        /// order to MySQLConnectionString.
        /// </summary>
        internal string[] sbaza = { "", "", "", "" };
        internal string oras = "";
        internal string desen = "";
        internal string firma = "";
        /// <summary>
        /// Number of the property whose name is "capturat". The leading character of its first
        /// column is dropped before parsing, so a line "P3&lt;tab&gt;capturat" gives 3. It stays -1
        /// when no such line exists, and a later match overwrites an earlier one.
        /// </summary>
        internal int icapturat = -1;
        /// <summary>
        /// Tab-separated text passed in as upf. Its first two fields become the user and pass query
        /// values for the web downloads.
        /// </summary>
        internal string upsloggeofpuncte = "";
        internal string iddisp = "";

        /// <summary>
        /// Designer container, disposed together with the form in Dispose.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// frm is the company value that filters every query and download. upf must contain at
        /// least one tab when a web route runs, because pupf[1] is read there.
        /// </summary>
        public geof_centrale(string upf, string frm)
        {
            InitializeComponent();
            // Runs before any list is filled, with index 0 and empty strings.
            setlanguage(0, "", "");
            upsloggeofpuncte = upf;
            firma = frm;
            string[] pupf = upsloggeofpuncte.Split('\t');
            comboBox1.Text = "Area";
            // Only geofencing_centrale is created here. The image and temp folders written to
            // later are not created, so they must already exist.
            if (!System.IO.Directory.Exists(System.IO.Directory.GetCurrentDirectory() + @"\geofencing_centrale"))
            {
                System.IO.Directory.CreateDirectory(System.IO.Directory.GetCurrentDirectory() + @"\geofencing_centrale");
            }
            // The Flash control loads fencing.swf from the working directory. Without the file a
            // message is shown and Close is called, but the constructor goes on running.
            if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + @"\fencing.swf"))
            {
                axShockwaveFlash1.LoadMovie(0, System.IO.Directory.GetCurrentDirectory() + @"\fencing.swf");
            }
            else
            {
                MessageBox.Show("The fencing.swf file was moved, removed or renamed unauthorised!");
                this.Close();
            }
            // The map list is cleared once here, and then harti.txt and zone.txt both add to it,
            // so zone entries come after the map entries.
            cbx_harta.Items.Clear();
            if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + @"\harti.txt"))
            {
                System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + @"\harti.txt");
                string harti;
                while ((harti = sr.ReadLine()) != null)
                    cbx_harta.Items.Add(harti);
                sr.Close();
            }
            else
            {
                MessageBox.Show("The harti.txt file was moved, removed or renamed unauthorised!");
                this.Close();
            }
            if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + @"\zone.txt"))
            {
                System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + @"\zone.txt");
                string harti;
                while ((harti = sr.ReadLine()) != null)
                    cbx_harta.Items.Add(harti);
                sr.Close();
            }
            else
            {
                MessageBox.Show("The zone.txt file was moved, removed or renamed unauthorised!");
                this.Close();
            }
            // A missing masini.txt only shows a message; unlike the other missing files, Close is
            // not called.
            if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + @"\masini.txt"))
            {
                System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + @"\masini.txt");
                string masini;
                while ((masini = sr.ReadLine()) != null)
                    cbx_masina.Items.Add(masini);
                sr.Close();
            }
            else
            {
                MessageBox.Show("the masini.txt file was moved, removed or renamed unauthorised!");
            }
            if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + @"\pb.txt"))
            {
                System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + @"\pb.txt");
                string str;
                while ((str = sr.ReadLine()) != null)
                {
                    // PATH: and SITE: lines count only when they are longer than 10 characters, so
                    // the value after the five-character prefix must have at least 6 characters.
                    // Any later matching line overwrites an earlier one.
                    if (str.IndexOf("PATH:") == 0 && str.Length > 10)
                    {
                        pb[0] = str.Substring(5);
                    }
                    if (str.IndexOf("SITE:") == 0 && str.Length > 10)
                    {
                        pb[1] = str.Substring(5);
                    }
                    // Lower-casing and trimming happen before the prefix is cut. For example,
                    // "TIPB:MySQL " becomes "tipb:mysql" and then "mysql", so the match below is
                    // case-insensitive and ignores trailing spaces.
                    if (str.IndexOf("TIPB:") == 0 && str.Length > 7)
                    {
                        pb[2] = str.ToLower().Trim().Substring(5);
                    }
                    // For the four database keys any non-empty value after the prefix is accepted.
                    if (str.IndexOf("HOST:") == 0 && str.Length > 5)
                    {
                        sbaza[0] = str.Substring(5);
                    }
                    if (str.IndexOf("BAZA:") == 0 && str.Length > 5)
                    {
                        sbaza[1] = str.Substring(5);
                    }
                    if (str.IndexOf("USER:") == 0 && str.Length > 5)
                    {
                        sbaza[2] = str.Substring(5);
                    }
                    if (str.IndexOf("PASS:") == 0 && str.Length > 5)
                    {
                        sbaza[3] = str.Substring(5);
                    }
                }
                sr.Close();
            }
            else
            {
                // Unlike the other missing-file cases, this one returns at once, so no cache
                // refresh and no list filling happens.
                MessageBox.Show("The pb.txt file was moved, removed or renamed unauthorised!");
                this.Close();
                return;
            }
            // Any non-empty TIPB selects the database route, but only "mysql" runs queries.
            // Another TIPB value therefore skips both download routes and leaves the existing
            // cache files untouched.
            if (pb[2].Length > 0)
            {
                if (pb[2] == "mysql")
                {
                    try
                    {
                        // A failure while building or opening the connection goes to the outer
                        // catch (Eroare2), and no export runs.
                        conexiune = new MySQLDriverCS.MySQLConnection(new MySQLConnectionString(sbaza[0], sbaza[1], sbaza[2], sbaza[3]).AsString);
                        conexiune.Open();
                        try
                        {
                            // A failure while setting the session mode is swallowed, and the
                            // exports still run.
                            MySQLDriverCS.MySQLCommand cs = new MySQLDriverCS.MySQLCommand("SET SESSION sql_mode=ALLOW_INVALID_DATES", conexiune);
                            cs.ExecuteNonQuery();
                            cs.Dispose();
                        }
                        catch
                        {
                        }
                        // All six exports share this single try. An error in one shows Eroare1 and
                        // skips every export after it, while files already written keep their new
                        // contents.
                        try
                        {
                            // Doubles each backslash and puts a backslash before each single
                            // quote, so the company value stays inside the quoted literal; for
                            // example a'b becomes a\'b. A null company becomes an empty string.
                            string firmaSql = (firma ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
                            using (StreamWriter sw = File.CreateText(System.IO.Directory.GetCurrentDirectory() + @"\clienti_centrali.txt"))
                            {
                                // Writes one line per row, with the 21 selected columns joined by
                                // tabs in the order of the select list.
                                MySQLDriverCS.MySQLCommand mc = new MySQLDriverCS.MySQLCommand("select distinct denumire,harta,adresa,x,y,d,t,detalii,tip,lat,lon,P1,P2,P3,P4,P5,P6,P7,P8,P9,P10 from clienti where firma='" + firmaSql + "' order by denumire", conexiune);
                                MySQLDataReader msr = mc.ExecuteReaderEx();
                                while (msr.Read())
                                {
                                    sw.WriteLine(msr.GetString(0) + "\t" + msr.GetString(1) + "\t" + msr.GetString(2) + "\t" + msr.GetString(3) + "\t" + msr.GetString(4) + "\t" + msr.GetString(5) + "\t" + msr.GetString(6) + "\t" + msr.GetString(7) + "\t" + msr.GetString(8) + "\t" + msr.GetString(9) + "\t" + msr.GetString(10) + "\t" + msr.GetString(11) + "\t" + msr.GetString(12) + "\t" + msr.GetString(13) + "\t" + msr.GetString(14) + "\t" + msr.GetString(15) + "\t" + msr.GetString(16) + "\t" + msr.GetString(17) + "\t" + msr.GetString(18) + "\t" + msr.GetString(19) + "\t" + msr.GetString(20));
                                    sw.Flush();
                                }
                                msr.Close();
                                mc.Dispose();
                                sw.Close();
                            }
                            // Three columns per line: numar, denumire, tip. The "capturat" lookup
                            // below relies on numar coming first and denumire second.
                            using (StreamWriter sw = File.CreateText(System.IO.Directory.GetCurrentDirectory() + @"\proprietati_centrale.txt"))
                            {
                                MySQLDriverCS.MySQLCommand mc = new MySQLDriverCS.MySQLCommand("select distinct numar,denumire,tip from proprietati where firma='" + firmaSql + "' order by denumire", conexiune);
                                MySQLDataReader msr = mc.ExecuteReaderEx();
                                while (msr.Read())
                                {
                                    sw.WriteLine(msr.GetString(0) + "\t" + msr.GetString(1) + "\t" + msr.GetString(2));
                                    sw.Flush();
                                }
                                msr.Close();
                                mc.Dispose();
                                sw.Close();
                            }
                            // Writes name and image code pairs. The list filled below expects each
                            // line to keep this two-field form.
                            using (StreamWriter sw = File.CreateText(System.IO.Directory.GetCurrentDirectory() + @"\image\puncte_definite_centrale.txt"))
                            {
                                MySQLDriverCS.MySQLCommand mc = new MySQLDriverCS.MySQLCommand("select distinct denumire,cod_imagine from puncte_definite where firma='" + (firmaSql) + "' order by denumire", conexiune);
                                MySQLDataReader msr = mc.ExecuteReaderEx();
                                while (msr.Read())
                                {
                                    sw.WriteLine(msr.GetString(0) + "\t" + msr.GetString(1));
                                    sw.Flush();
                                }
                                msr.Close();
                                mc.Dispose();
                                sw.Close();
                            }
                            // Groups and programs get one column per line, and the lists below use
                            // only that first field.
                            using (StreamWriter sw = File.CreateText(System.IO.Directory.GetCurrentDirectory() + @"\temp\grupuri_centrale.txt"))
                            {
                                MySQLDriverCS.MySQLCommand mc = new MySQLDriverCS.MySQLCommand("select distinct denumire from grupuri where firma='" + (firmaSql) + "' order by denumire", conexiune);
                                MySQLDataReader msr = mc.ExecuteReaderEx();
                                while (msr.Read())
                                {
                                    sw.WriteLine(msr.GetString(0));
                                    sw.Flush();
                                }
                                msr.Close();
                                mc.Dispose();
                                sw.Close();
                            }
                            using (StreamWriter sw = File.CreateText(System.IO.Directory.GetCurrentDirectory() + @"\temp\programe_centrale.txt"))
                            {
                                MySQLDriverCS.MySQLCommand mc = new MySQLDriverCS.MySQLCommand("select distinct denumire from programe where firma='" + (firmaSql) + "' order by denumire", conexiune);
                                MySQLDataReader msr = mc.ExecuteReaderEx();
                                while (msr.Read())
                                {
                                    sw.WriteLine(msr.GetString(0));
                                    sw.Flush();
                                }
                                msr.Close();
                                mc.Dispose();
                                sw.Close();
                            }
                            using (StreamWriter sw = File.CreateText(System.IO.Directory.GetCurrentDirectory() + @"\temp\geozone_centrale.txt"))
                            {
                                MySQLDriverCS.MySQLCommand mc = new MySQLDriverCS.MySQLCommand("select distinct denumire,harta,tip from geozone where firma='" + (firmaSql) + "' order by denumire", conexiune);
                                MySQLDataReader msr = mc.ExecuteReaderEx();
                                while (msr.Read())
                                {
                                    sw.WriteLine(msr.GetString(0) + "\t" + msr.GetString(1) + "\t" + msr.GetString(2));
                                    sw.Flush();
                                }
                                msr.Close();
                                mc.Dispose();
                                sw.Close();
                            }
                        }
                        catch (Exception er)
                        {
                            MessageBox.Show("Eroare1:\r\n" + er.ToString());
                        }
                        // Reached after the export try whether it succeeded or failed, so the
                        // connection is always released once it has opened.
                        conexiune.Close();
                        conexiune.Dispose();
                    }
                    catch (Exception ee)
                    {
                        MessageBox.Show("Eroare2:\r\n" + ee.ToString());
                    }
                }
            }
            else if (pb[1].Length > 0)
            {
                // The SITE route downloads the same six cache files and overwrites them. None of
                // these calls sits in a try, so a failed request throws out of the constructor,
                // and the files not yet fetched keep their old contents.
                WebClient lc = new WebClient();
                lc.DownloadFile(pb[1] + "/central/getclienti.php?user=" + pupf[0] + "&pass=" + pupf[1] + "&firma=" + firma, System.IO.Directory.GetCurrentDirectory() + @"\clienti_centrali.txt");
                lc.DownloadFile(pb[1] + "/central/getprop.php?user=" + pupf[0] + "&pass=" + pupf[1] + "&firma=" + firma, System.IO.Directory.GetCurrentDirectory() + @"\proprietati_centrale.txt");
                lc.DownloadFile(pb[1] + "/central/getpunctedef.php?user=" + pupf[0] + "&pass=" + pupf[1] + "&firma=" + firma, System.IO.Directory.GetCurrentDirectory() + @"\image\puncte_definite_centrale.txt");
                lc.DownloadFile(pb[1] + "/central/getgrupuri.php?user=" + pupf[0] + "&pass=" + pupf[1] + "&firma=" + firma, System.IO.Directory.GetCurrentDirectory() + @"\temp\grupuri_centrale.txt");
                lc.DownloadFile(pb[1] + "/central/getgeozone.php?user=" + pupf[0] + "&pass=" + pupf[1] + "&firma=" + firma, System.IO.Directory.GetCurrentDirectory() + @"\temp\geozone_centrale.txt");
                lc.DownloadFile(pb[1] + "/central/getprograme.php?user=" + pupf[0] + "&pass=" + pupf[1] + "&firma=" + firma, System.IO.Directory.GetCurrentDirectory() + @"\temp\programe_centrale.txt");
            }
            else
            {
                // Used when pb.txt gives neither TIPB nor SITE. It fetches the same six files from
                // the built-in base address; only the order of the geozone and group downloads
                // differs.
                WebClient lc = new WebClient();
                lc.DownloadFile(server_selnodex + "/central/getclienti.php?user=" + pupf[0] + "&pass=" + pupf[1] + "&firma=" + firma, System.IO.Directory.GetCurrentDirectory() + @"\clienti_centrali.txt");
                lc.DownloadFile(server_selnodex + "/central/getprop.php?user=" + pupf[0] + "&pass=" + pupf[1] + "&firma=" + firma, System.IO.Directory.GetCurrentDirectory() + @"\proprietati_centrale.txt");
                lc.DownloadFile(server_selnodex + "/central/getpunctedef.php?user=" + pupf[0] + "&pass=" + pupf[1] + "&firma=" + firma, System.IO.Directory.GetCurrentDirectory() + @"\image\puncte_definite_centrale.txt");
                lc.DownloadFile(server_selnodex + "/central/getgeozone.php?user=" + pupf[0] + "&pass=" + pupf[1] + "&firma=" + firma, System.IO.Directory.GetCurrentDirectory() + @"\temp\geozone_centrale.txt");
                lc.DownloadFile(server_selnodex + "/central/getgrupuri.php?user=" + pupf[0] + "&pass=" + pupf[1] + "&firma=" + firma, System.IO.Directory.GetCurrentDirectory() + @"\temp\grupuri_centrale.txt");
                lc.DownloadFile(server_selnodex + "/central/getprograme.php?user=" + pupf[0] + "&pass=" + pupf[1] + "&firma=" + firma, System.IO.Directory.GetCurrentDirectory() + @"\temp\programe_centrale.txt");
            }
            // The point-type list is rebuilt from the cache file, whichever route produced it.
            lst_tip.Items.Clear();
            if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + @"\image\puncte_definite_centrale.txt"))
            {
                System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + @"\image\puncte_definite_centrale.txt");
                string linie0;
                while ((linie0 = sr.ReadLine()) != null)
                {
                    // Every line must contain a tab because cat0[1] is read. The name and the
                    // image code become the item's two columns.
                    string[] cat0 = linie0.Split('\t');
                    lst_tip.Items.Add(new ListViewItem(new string[] { cat0[0], cat0[1] }));
                }
                sr.Close();
            }
            else
            {
                // When the file is missing, an empty file is created and the list stays empty.
                System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory() + @"\image\puncte_definite_centrale.txt");
            }
            // Clears every check mark, so no point type starts selected.
            for (int i = 0; i < lst_tip.Items.Count; i++)
                lst_tip.Items[i].Checked = false;
            // The property named "capturat" marks the points that show on every map (Points).
            if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + @"\proprietati_centrale.txt"))
                foreach (string linie in System.IO.File.ReadAllLines(System.IO.Directory.GetCurrentDirectory() + @"\proprietati_centrale.txt"))
                    if (linie.Split('\t').Length > 1 && linie.Split('\t')[1].ToLower() == "capturat")
                        icapturat = int.Parse(linie.Split('\t')[0].Substring(1));
            // Creates the central_points folder if it is missing; nothing is read from it here.
            if (System.IO.Directory.Exists(System.IO.Directory.GetCurrentDirectory() + @"\points\central_points") == false)
            {
                System.IO.Directory.CreateDirectory(System.IO.Directory.GetCurrentDirectory() + @"\points\central_points");
            }
            // A missing group file leaves lst_grup as it was. Only the first tab field of each
            // line is used, and the second column starts empty.
            if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + @"\temp\grupuri_centrale.txt"))
            {
                System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + @"\temp\grupuri_centrale.txt");
                string linie;
                while ((linie = sr.ReadLine()) != null)
                {
                    string[] cat = linie.Split('\t');
                    lst_grup.Items.Add(new ListViewItem(new string[] { cat[0], "" }));
                }
                sr.Close();
            }
            // Creates the programe_centrale folder if it is missing, before the program list is
            // filled.
            if (System.IO.Directory.Exists(System.IO.Directory.GetCurrentDirectory() + @"\points\programe_centrale") == false)
            {
                System.IO.Directory.CreateDirectory(System.IO.Directory.GetCurrentDirectory() + @"\points\programe_centrale");
            }
            // Filled the same way as the group list, with the program name first and an empty
            // second column.
            if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + @"\temp\programe_centrale.txt"))
            {
                System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + @"\temp\programe_centrale.txt");
                string linie;
                while ((linie = sr.ReadLine()) != null)
                {
                    string[] cat = linie.Split('\t');
                    lst_prog.Items.Add(new ListViewItem(new string[] { cat[0], "" }));
                }
                sr.Close();
            }
        }

        /// <summary>
        /// Standard form disposal: the designer container is disposed only on an explicit dispose,
        /// then the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
