/*
 * Builds a window that hosts a Flash control and points it at the map address passed to the
 * constructor. Before the controls exist, the constructor reads or creates settings files in the
 * working directory: the map zone, the distance factor and the proxy. It then works out a locality
 * name from the address. After InitializeComponent it fills the point-type list, the input list
 * and the map combo box from more text files, and finds the column index named "capturat". Finally
 * it shows the window, probes the address with a web request and loads the movie. If the probe
 * fails, it still tries to load the movie.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Net.Mime;
using System.Net.Mail;
using System.IO;
using System.Xml;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Internet;

namespace SELNODEX
{
	public partial class Form_swf : System.Windows.Forms.Form
	{
		/// <summary>
		/// Native entry point in balu.dll that takes the locality as a char array plus two doubles
		/// and returns a Point.
		/// </summary>
		[DllImport("balu.dll")]
		public static extern Point xy_din_latlon(char []localitate, double latitudine, double longitudine);
		[DllImport("gdi32.dll")]
		private static extern bool BitBlt ( IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop ) ;

		/// <summary>
		/// Internal so other code in the assembly can reach the Flash control; the constructor
		/// calls LoadMovie on it at layer 0.
		/// </summary>
		internal AxShockwaveFlashObjects.AxShockwaveFlash axShockwaveFlash1;
		private System.Windows.Forms.Label label1;
		private XmlDocument xmldoc ;
		private XmlNode xmlnode ;
		private XmlElement date ;
		private XmlElement firme ;
		private XmlElement firm ;
		private XmlElement puncte ; 
		private XmlElement punct ;
		private XmlElement events ;
		private XmlElement eventu ;
		private XmlElement elemente ;
		private XmlText xmltext ;
        private Joaqs.UI.XpComboBox harti;
        private System.Windows.Forms.Label label3;
        private Joaqs.UI.XpButton xpButton1;
		internal string limbaj = "romana";
        internal int index_limbaj = 0;
        /// <summary>
        /// Default used when factori.txt is missing or its first line does not parse.
        /// </summary>
        internal double factor_distanta = 1.07;
        private Joaqs.UI.XpButton button6;
        private Joaqs.UI.XpButton button5;
        private Joaqs.UI.XpButton button4;
        private Joaqs.UI.XpButton button3;
        private Joaqs.UI.XpButton button2;
        private System.Windows.Forms.Label label2;
        private Joaqs.UI.XpButton geofencing;
        private Joaqs.UI.XpButton button1;
        private Joaqs.UI.XpButton xpButton2;
        private Joaqs.UI.XpButton xpButton4;
        private System.Windows.Forms.ListView lst_tip;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private Joaqs.UI.XpButton xpButton3;
        private System.Windows.Forms.Label label4;
        private Joaqs.UI.XpButton xpButton5;
        private System.Windows.Forms.ListView lst_ev;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
		/// <summary>
		/// Semicolon-separated list that starts and ends with a semicolon. The second line of
		/// harta.txt replaces it, and the same default text is written when that file is created.
		/// </summary>
		internal string zonele_desenate = ";K-34-10;K-34-11;K-34-12;K-35-1;K-35-10;K-35-15;K-35-16;K-35-2;K-35-3;K-35-4;K-35-5;K-35-8;K-35-9;L-34-10;L-34-103;L-34-104;L-34-105;L-34-106;L-34-107;L-34-108;L-34-11;L-34-115;L-34-116;L-34-117;L-34-118;L-34-119;L-34-12;L-34-120;L-34-128;L-34-129;L-34-130;L-34-131;L-34-132;L-34-142;L-34-143;L-34-144;L-34-20;L-34-21;L-34-22;L-34-23;L-34-24;L-34-32;L-34-33;L-34-34;L-34-35;L-34-36;L-34-43;L-34-44;L-34-45;L-34-46;L-34-47;L-34-48;L-34-55;L-34-56;L-34-57;L-34-58;L-34-59;L-34-60;L-34-65;L-34-66;L-34-67;L-34-68;L-34-69;L-34-70;L-34-71;L-34-72;L-34-77;L-34-78;L-34-79;L-34-80;L-34-81;L-34-82;L-34-83;L-34-84;L-34-9;L-34-90;L-34-91;L-34-92;L-34-93;L-34-94;L-34-95;L-34-96;L-35-1;L-35-100;L-35-101;L-35-102;L-35-103;L-35-104;L-35-105;L-35-106;L-35-107;L-35-108;L-35-109;L-35-110;L-35-111;L-35-112;L-35-113;L-35-114;L-35-115;L-35-116;L-35-117;L-35-118;L-35-119;L-35-120;L-35-121;L-35-122;L-35-123;L-35-124;L-35-125;L-35-126;L-35-127;L-35-128;L-35-129;L-35-13;L-35-130;L-35-133;L-35-134;L-35-135;L-35-136;L-35-137;L-35-138;L-35-139;L-35-14;L-35-140;L-35-141;L-35-142;L-35-15;L-35-16;L-35-17;L-35-18;L-35-19;L-35-2;L-35-20;L-35-25;L-35-26;L-35-27;L-35-28;L-35-29;L-35-3;L-35-30;L-35-31;L-35-32;L-35-33;L-35-37;L-35-38;L-35-39;L-35-4;L-35-40;L-35-41;L-35-42;L-35-43;L-35-44;L-35-45;L-35-49;L-35-5;L-35-50;L-35-51;L-35-52;L-35-53;L-35-54;L-35-55;L-35-56;L-35-57;L-35-6;L-35-61;L-35-62;L-35-63;L-35-64;L-35-65;L-35-66;L-35-67;L-35-68;L-35-69;L-35-7;L-35-73;L-35-74;L-35-75;L-35-76;L-35-77;L-35-78;L-35-79;L-35-80;L-35-81;L-35-85;L-35-86;L-35-87;L-35-88;L-35-89;L-35-90;L-35-91;L-35-92;L-35-93;L-35-94;L-35-95;L-35-96;L-35-97;L-35-98;L-35-99;M-34-142;M-34-143;M-34-144;M-35-137;M-35-138;M-35-139;";
        /// <summary>
        /// The first line of harta.txt replaces this value. Any line in harti.txt equal to it is
        /// kept out of the combo box.
        /// </summary>
        internal string zonazoster = "Romania";
        private Joaqs.UI.XpButton xpButton6;
        private Joaqs.UI.XpButton xpButton7;
        internal string server = "";
		internal string user = "";
		internal string pass = "";
		internal int disp = 0;
		internal string iddisp = "0";
        internal disper disper2 = null;
        internal string adresa = null;
        /// <summary>
        /// Filled by the constructor with twelve three-letter month abbreviations, where index 0 is
        /// the first month.
        /// </summary>
        internal string[] luna = null;
        /// <summary>
        /// Set from the address: "Europa" when the address contains "/europa/", otherwise the path
        /// segment after "orase/".
        /// </summary>
        internal string localitatea = "";
        /// <summary>
        /// First line of firma.txt when that file exists; stays empty otherwise.
        /// </summary>
        internal string firma = "";
        internal string georeze = "";
        internal string georezeh = "";
        internal string georezehdet = "";
        internal string argumente_vizualizare = "";
		internal System.Drawing.Bitmap[] bitmape = null ;
		private RichTextBox container = null;
        internal double abatere_limita = 3, stationare_limita = 120;
		internal string loggeofpuncte = "";
		internal string upsloggeofpuncte = "";
		internal string upslog = "";
        /// <summary>
        /// Stays -1 unless a proprietati.txt line has "capturat" in its second field.
        /// </summary>
        internal int icapturat = -1;
        private RichTextBox gtext;
        private Joaqs.UI.InputTextBox gmes;
        private Joaqs.UI.XpButton xpButton10;
        private string address = "";

		/// <summary>
		/// Filled from proxy.txt lines starting with "Proxy:", "Port:", "User:" and "Parola:".
		/// Empty strings mean no proxy host or no explicit credentials are applied.
		/// </summary>
		internal string sproxy = "", sport = "", suser = "", spass = "" ;
		private System.ComponentModel.Container components = null;
		#region Constructor
		/// <summary>
		/// Requires a non-null address, because its text is searched to derive localitatea. The
		/// address is kept in both address and adresa.
		/// </summary>
		public Form_swf(string adresa)
        {
			address = adresa;
			luna = new string[12];
			luna[0] = "Ian";
			luna[1] = "Feb";
			luna[2] = "Mar";
			luna[3] = "Apr";
			luna[4] = "Mai";
			luna[5] = "Iun";
			luna[6] = "Iul";
			luna[7] = "Aug";
			luna[8] = "Sep";
			luna[9] = "Oct";
			luna[10] = "Nov";
			luna[11] = "Dec";
			this.adresa = adresa;
			// On first run, writes harta.txt with the same zone name and list as the field
			// defaults, so later runs read back identical values.
			if (!File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "harta.txt"))
			{
				using (StreamWriter harta = File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "harta.txt"))
				{
					harta.Write("Romania\r\n" +
						";K-34-10;K-34-11;K-34-12;K-35-1;K-35-10;K-35-15;K-35-16;K-35-2;K-35-3;K-35-4;K-35-5;K-35-8;K-35-9;L-34-10;L-34-103;L-34-104;L-34-105;L-34-106;L-34-107;L-34-108;L-34-11;L-34-115;L-34-116;L-34-117;L-34-118;L-34-119;L-34-12;L-34-120;L-34-128;L-34-129;L-34-130;L-34-131;L-34-132;L-34-142;L-34-143;L-34-144;L-34-20;L-34-21;L-34-22;L-34-23;L-34-24;L-34-32;L-34-33;L-34-34;L-34-35;L-34-36;L-34-43;L-34-44;L-34-45;L-34-46;L-34-47;L-34-48;L-34-55;L-34-56;L-34-57;L-34-58;L-34-59;L-34-60;L-34-65;L-34-66;L-34-67;L-34-68;L-34-69;L-34-70;L-34-71;L-34-72;L-34-77;L-34-78;L-34-79;L-34-80;L-34-81;L-34-82;L-34-83;L-34-84;L-34-9;L-34-90;L-34-91;L-34-92;L-34-93;L-34-94;L-34-95;L-34-96;L-35-1;L-35-100;L-35-101;L-35-102;L-35-103;L-35-104;L-35-105;L-35-106;L-35-107;L-35-108;L-35-109;L-35-110;L-35-111;L-35-112;L-35-113;L-35-114;L-35-115;L-35-116;L-35-117;L-35-118;L-35-119;L-35-120;L-35-121;L-35-122;L-35-123;L-35-124;L-35-125;L-35-126;L-35-127;L-35-128;L-35-129;L-35-13;L-35-130;L-35-133;L-35-134;L-35-135;L-35-136;L-35-137;L-35-138;L-35-139;L-35-14;L-35-140;L-35-141;L-35-142;L-35-15;L-35-16;L-35-17;L-35-18;L-35-19;L-35-2;L-35-20;L-35-25;L-35-26;L-35-27;L-35-28;L-35-29;L-35-3;L-35-30;L-35-31;L-35-32;L-35-33;L-35-37;L-35-38;L-35-39;L-35-4;L-35-40;L-35-41;L-35-42;L-35-43;L-35-44;L-35-45;L-35-49;L-35-5;L-35-50;L-35-51;L-35-52;L-35-53;L-35-54;L-35-55;L-35-56;L-35-57;L-35-6;L-35-61;L-35-62;L-35-63;L-35-64;L-35-65;L-35-66;L-35-67;L-35-68;L-35-69;L-35-7;L-35-73;L-35-74;L-35-75;L-35-76;L-35-77;L-35-78;L-35-79;L-35-80;L-35-81;L-35-85;L-35-86;L-35-87;L-35-88;L-35-89;L-35-90;L-35-91;L-35-92;L-35-93;L-35-94;L-35-95;L-35-96;L-35-97;L-35-98;L-35-99;M-34-142;M-34-143;M-34-144;M-35-137;M-35-138;M-35-139;");
					harta.Flush();
					harta.Close();
				}
			}
			else
			{
				// A missing first or second line leaves the matching field at its default.
				StreamReader harta = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "harta.txt");
				string s_harta, s_date;
				if ((s_harta = harta.ReadLine()) != null)
				{
					try
					{
						zonazoster = s_harta;
					}
					catch
					{
					}
				}
				if ((s_date = harta.ReadLine()) != null)
				{
					try
					{
						zonele_desenate = s_date;
					}
					catch
					{
					}
				}
				harta.Close();
			}

			// On first run, writes the default factor so later runs find the file.
			if (!File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "factori.txt"))
			{
				using (StreamWriter factori = File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "factori.txt"))
				{
					factori.Write("1.07");
					factori.Flush();
					factori.Close();
				}
			}
			else
			{
				StreamReader factori = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "factori.txt");
				string s_factori;
				if ((s_factori = factori.ReadLine()) != null)
				{
					try
					{
						// The invariant culture makes "1.07" parse with a dot whatever the system
						// locale is. A value that fails to parse is swallowed and the default
						// stays.
						this.factor_distanta = double.Parse(s_factori, CultureInfo.InvariantCulture);
					}
					catch
					{
					}
				}
				factori.Close();
			}
			if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "proxy.txt"))
			{
				StreamReader proxy = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "proxy.txt");
				string s_proxy;
				// Prefixes are case-sensitive and must start the line. If a key appears more than
				// once, the last occurrence wins.
				while ((s_proxy = proxy.ReadLine()) != null)
				{
					// The length check skips a bare prefix. For "Proxy:  host", Substring(6) gives
					// "  host", and trimming spaces and tabs leaves "host".
					if (s_proxy.IndexOf("Proxy:") == 0 && s_proxy.Length > 6)
					{
						sproxy = s_proxy.Substring(6).Trim().Trim('\t');
					}
					else if (s_proxy.IndexOf("Port:") == 0 && s_proxy.Length > 5)
					{
						sport = s_proxy.Substring(5).Trim().Trim('\t');
					}
					else if (s_proxy.IndexOf("User:") == 0 && s_proxy.Length > 5)
					{
						suser = s_proxy.Substring(5).Trim().Trim('\t');
					}
					else if (s_proxy.IndexOf("Parola:") == 0 && s_proxy.Length > 7)
					{
						spass = s_proxy.Substring(7).Trim().Trim('\t');
					}
				}
				proxy.Close();
			}

			// Example: for ".../orase/Cluj/harta.swf", IndexOf("orase/")+6 starts the substring at
			// "Cluj/harta.swf", and cutting at the first "/" gives "Cluj". Outside the "/europa/"
			// case, the address must contain "orase/" followed by a segment that ends in "/".
			if (this.adresa.IndexOf("/europa/")>0)
			{
				localitatea = "Europa";
			}
			else
			{
				localitatea = this.adresa.Substring(this.adresa.IndexOf("orase/")+6);
				localitatea = localitatea.Substring(0,localitatea.IndexOf("/"));
			}

			// The designer controls have to exist before the lists and combo box below are filled.
			InitializeComponent();
			setlanguage(0, "", "");

			// firma.txt
			if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "firma.txt"))
			{
				StreamReader fm = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "firma.txt");
				string s_fm;
				if ((s_fm = fm.ReadLine()) != null)
					firma = s_fm;
				fm.Close();
			}
			// puncte_definite.txt - tip+name; 

			lst_tip.Items.Clear();
			// Each line must hold at least two tab-separated fields, or the index into campuri
			// throws. A final "FP" entry with an empty second column is appended after the file's
			// entries.
			if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "image" + Path.DirectorySeparatorChar + "puncte_definite.txt"))
			{
				StreamReader pct = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "image" + Path.DirectorySeparatorChar + "puncte_definite.txt");
				string s_pct;
				while ((s_pct = pct.ReadLine()) != null)
				{
					string[] campuri = s_pct.Split('\t');
					lst_tip.Items.Add(new ListViewItem(new string[] { campuri[0], campuri[1] }));
				}
				pct.Close();
				//adauga optiunea FreePoint, adica punct definit de utilizator
				lst_tip.Items.Add(new ListViewItem(new string[] { "FP", "" }));
			}
			else
			{
				// Close is called from inside the constructor, and the remaining steps below still
				// run after it returns.
				MessageBox.Show("The puncte_definite.txt file was moved, removed or renamed unauthorised!");
				this.Close();
			}
			// Every entry starts unchecked.
			for (int i = 0; i < lst_tip.Items.Count; i++)
				lst_tip.Items[i].Checked = false;

			// inputuri.txt - tip + name
			lst_ev.Items.Clear();
			if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "inputuri.txt"))
			{
				StreamReader inputu = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "inputuri.txt");
				string s_input;
				while ((s_input = inputu.ReadLine()) != null)
				{
					string[] campuri = s_input.Split('\t');
					// Each line of inputuri.txt must hold at least three tab-separated fields,
					// which fill the three list columns.
					lst_ev.Items.Add(new ListViewItem(new string[] { campuri[0], campuri[1], campuri[2] }));
				}
				inputu.Close();
			}
			else
			{
				MessageBox.Show("The inputuri.txt file was moved, removed or renamed unauthorised!");
				this.Close();
			}
			for (int i = 0; i < lst_ev.Items.Count; i++)
				lst_ev.Items[i].Checked = false;

			// harti.txt - incarca in combobox
			harti.Items.Clear();
			// Lines equal to the current locality or to the zone name are skipped, so the combo
			// box lists only other maps. The first remaining map is selected when there is one.
			if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "harti.txt"))
			{
				StreamReader harti_letter = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "harti.txt");
				string s_harti;
				while ((s_harti = harti_letter.ReadLine()) != null)
					if (s_harti != localitatea && s_harti != zonazoster)
						harti.Items.Add(s_harti);
				harti_letter.Close();
			}
			if (harti.Items.Count>0)
				harti.SelectedIndex = 0;

			// proprietati.txt - citeste indexul proprietatii capturat
			if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "proprietati.txt"))
			{
				StreamReader props = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "proprietati.txt");
				string s_props;
				while ((s_props = props.ReadLine()) != null)
				{
					string[] campuri = s_props.Split('\t');
					// The match ignores case. The first field loses its first character before
					// parsing, so "P7\tCapturat" gives icapturat = 7. Only the first matching line
					// counts.
					if (campuri[1].ToLower()== "capturat")
					{
						icapturat=int.Parse(campuri[0].Substring(1));
						break;
					}
				}
				props.Close();
			}

			// Created without being added to any control collection.
			container = new RichTextBox();

			// Showing and repainting now keeps the window visible while the request below blocks.
			this.Show();
			this.Refresh();

#region online on mapserver
            // Only set to false when an HTTP response arrives and the movie has been loaded. Any
            // other outcome leads to the fallback load after the try block.
            bool fail=true ;
            try
            {
                Connection x = new Connection();
                // The network probe runs only when the Connection object reports a usable state;
                // otherwise a message lists things to check.
                if (x.State())
                {
                    // Stops the request from waiting for a 100-Continue reply before sending.
                    System.Net.ServicePointManager.Expect100Continue = false;

                    System.Net.WebRequest request = System.Net.WebRequest.Create(this.adresa);
                    // A custom proxy is used only when both host and port are set; the port text
                    // must parse as an int.
                    if (sproxy.Length>0 && sport.Length>0)
                    {
                        request.Proxy = new System.Net.WebProxy(sproxy, int.Parse(sport));
                    }
                    // Default credentials go on first. They are replaced with explicit ones only
                    // when both user and password are present.
                    request.Proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;

                    if (suser.Length > 0 && spass.Length > 0)
                    {
                        request.Proxy.Credentials = new System.Net.NetworkCredential(suser, spass);
                    }

                    System.Net.WebResponse response = null;
                    try
                    {
                        response = request.GetResponse();
                        // Any response of HTTP type counts as success, and the movie is loaded
                        // from the same address.
                        if (response is System.Net.HttpWebResponse)
                        {
                            this.label1.Text = "Map online. Loading map ...";
                            this.axShockwaveFlash1.LoadMovie(0, this.adresa);

                            fail = false;
                        }
                        else
                        {
                            this.label1.Visible = false;
                            MessageBox.Show("The map connot be accessed. Try later");
                        }
                    }
                    catch (Exception e)
                    {
                        this.label1.Visible = false;
                        // The message is picked by searching the exception's full text, so only
                        // these English phrasings select the specific hints. Anything else gets
                        // the generic connect error.
                        if (e.ToString().IndexOf("The operation has timed-out") >= 0)
                        {
                            MessageBox.Show(e + "\n\n\nThe server cannot be accessed. Try later", "Probleme", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (e.ToString().IndexOf("Not Found") >= 0)
                        {
                            MessageBox.Show(e + "\n\n\nThe map was moved. Try later", "Probleme", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (e.ToString().IndexOf("proxy name could not be resolved") >= 0)
                        {
                            MessageBox.Show(e + "\n\n\nProxy incorrect.", "Probleme", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (e.ToString().IndexOf("Unable to connect to the remote server") >= 0)
                        {
                            MessageBox.Show(e + "\n\n\nYou have no internet access. Verify if you need a proxy", "Probleme", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            MessageBox.Show(e + "\n\n\nConnect error!", "Probleme", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    finally
                    {
                        // The response is closed whether loading succeeded or an exception was
                        // shown.
                        if (response != null)
                        {
                            response.Close();
                        }
                    }
                }
                else
                {
                    MessageBox.Show("You have no network access. Verify if:\n\n  1. you have network card;\n  2. the network cable is connected;\n  3. network setting is correct",
                        "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch
            {
            }
            // Reached after a non-HTTP response, a caught request error, an offline state or any
            // exception swallowed above. The movie is still loaded, and the status label is
            // hidden.
            if (fail) 
            {
                MessageBox.Show("Your computer have no all needed libraries\nor have some internet access restriction or some local restriction on your user\nWe will try to connect using your browser settings\nWait any minutes for the map (until the interface become accesible)"); 
                this.axShockwaveFlash1.LoadMovie(0, this.adresa);
                this.label1.Visible = false;
            }
			#endregion
		}
		#endregion
		/// <summary>
		/// Follows the designer pattern: the components container is disposed only on explicit
		/// disposal, and the base class is always given the call.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
