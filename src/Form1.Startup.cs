/*
 * Sets up the main window: its settings fields, and a constructor that prepares working folders
 * and default text files, reads local settings, signs in to the server, checks that the map is
 * reachable and downloads the car lists. The order matters: user and pass come from dets and feed
 * every later request, lst_tip must be filled before show_prog can resolve point types, and server
 * is assigned only after the window is shown but before the map check and downloads that use it.
 * Missing settings files are created with defaults and existing ones are read back, with parse
 * failures ignored so the field defaults stand. A server reply marking this user as a dispatcher
 * also opens a disper window and starts its polling timer.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;




#endregion Using directives

namespace SELNODEX
{
  #region class Form1
  
	public partial class Form1 : System.Windows.Forms.Form
	{
    internal string cheie="";
    internal string afis="";
    internal string limbaj="romana";
    internal int index_limbaj=0;
    private Point PanelMouseDownLocation = new Point(0,0);
    internal bool ListIsDraged=false;
    internal int ListControl_X=0;
    internal int ListControl_Y=0;
    internal int contoar_timer=0;
	  /// <summary>
	  /// Replaced by the first line of factori.txt when it parses; the file is created holding 1.07
	  /// when missing.
	  /// </summary>
	  internal double factor_distanta=1.07;
	  internal string tipmap="harta6";
	  internal string moused="0";
    /// <summary>
    /// A ';'-delimited list with a leading and trailing ';'; it becomes the second line of a new
    /// harta.txt and is replaced by that line when the file exists.
    /// </summary>
    internal string zonele_desenate=";K-34-10;K-34-11;K-34-12;K-35-1;K-35-10;K-35-15;K-35-16;K-35-2;K-35-3;K-35-4;K-35-5;K-35-8;K-35-9;L-34-10;L-34-103;L-34-104;L-34-105;L-34-106;L-34-107;L-34-108;L-34-11;L-34-115;L-34-116;L-34-117;L-34-118;L-34-119;L-34-12;L-34-120;L-34-128;L-34-129;L-34-130;L-34-131;L-34-132;L-34-142;L-34-143;L-34-144;L-34-20;L-34-21;L-34-22;L-34-23;L-34-24;L-34-32;L-34-33;L-34-34;L-34-35;L-34-36;L-34-43;L-34-44;L-34-45;L-34-46;L-34-47;L-34-48;L-34-55;L-34-56;L-34-57;L-34-58;L-34-59;L-34-60;L-34-65;L-34-66;L-34-67;L-34-68;L-34-69;L-34-70;L-34-71;L-34-72;L-34-77;L-34-78;L-34-79;L-34-80;L-34-81;L-34-82;L-34-83;L-34-84;L-34-9;L-34-90;L-34-91;L-34-92;L-34-93;L-34-94;L-34-95;L-34-96;L-35-1;L-35-100;L-35-101;L-35-102;L-35-103;L-35-104;L-35-105;L-35-106;L-35-107;L-35-108;L-35-109;L-35-110;L-35-111;L-35-112;L-35-113;L-35-114;L-35-115;L-35-116;L-35-117;L-35-118;L-35-119;L-35-120;L-35-121;L-35-122;L-35-123;L-35-124;L-35-125;L-35-126;L-35-127;L-35-128;L-35-129;L-35-13;L-35-130;L-35-133;L-35-134;L-35-135;L-35-136;L-35-137;L-35-138;L-35-139;L-35-14;L-35-140;L-35-141;L-35-142;L-35-15;L-35-16;L-35-17;L-35-18;L-35-19;L-35-2;L-35-20;L-35-25;L-35-26;L-35-27;L-35-28;L-35-29;L-35-3;L-35-30;L-35-31;L-35-32;L-35-33;L-35-37;L-35-38;L-35-39;L-35-4;L-35-40;L-35-41;L-35-42;L-35-43;L-35-44;L-35-45;L-35-49;L-35-5;L-35-50;L-35-51;L-35-52;L-35-53;L-35-54;L-35-55;L-35-56;L-35-57;L-35-6;L-35-61;L-35-62;L-35-63;L-35-64;L-35-65;L-35-66;L-35-67;L-35-68;L-35-69;L-35-7;L-35-73;L-35-74;L-35-75;L-35-76;L-35-77;L-35-78;L-35-79;L-35-80;L-35-81;L-35-85;L-35-86;L-35-87;L-35-88;L-35-89;L-35-90;L-35-91;L-35-92;L-35-93;L-35-94;L-35-95;L-35-96;L-35-97;L-35-98;L-35-99;M-34-142;M-34-143;M-34-144;M-35-137;M-35-138;M-35-139;";
    internal string user="";
    internal string erp="greenauto";
    internal string pass="";
	  internal string id_user="";
    /// <summary>
    /// Both dates are replaced from dets in the constructor and compared with yesterday to decide
    /// whether to offer a backup; lastconflict is also updated by the conflicts menu.
    /// </summary>
    internal string lastbackup="2000-01-01";
    internal string lastconflict="2000-01-01";
    internal int fscerrors = 0;
    internal int disp=0;
    internal string iddisp="0";
    internal disper disper1=null;
    /// <summary>
    /// Twelve month abbreviations, filled before InitializeComponent.
    /// </summary>
    internal string[] luna=null;
    internal string georezehdet="";
    internal string georezehlin="";
    internal string georezeh="";
    internal string georeze="";
    internal string server="";
    internal string firma="";
    /// <summary>
    /// The first line of harta.txt; show_prog projects points in this zone by default, and it is
    /// left out of the harti list.
    /// </summary>
    internal string zonazoster="Romania";
    /// <summary>
    /// '&amp;'-separated key=value pairs read by show_prog.
    /// </summary>
    internal string argumente_vizualizare="";
    internal Bitmap[] bitmape=null;
    /// <summary>
    /// Created in the constructor; show_prog loads its XML here as plain text.
    /// </summary>
    internal RichTextBox container=null;
    internal double abatere_limita=3;
    internal double stationare_limita=120;
    /// <summary>
    /// Holds "OK" once the points login has succeeded; autentificare_puncte checks only this value.
    /// </summary>
    internal string loggeofpuncte="";
    internal string upsloggeofpuncte="";
    internal string upslog="";
    /// <summary>
    /// Proxy host, port, user and password, read from proxy.txt in the constructor; empty means not
    /// set.
    /// </summary>
    internal string sproxy="";
    internal string sport="";
    internal string suser="";
    internal string spass="";
    /// <summary>
    /// Stays -1 unless proprietati.txt names a "capturat" property.
    /// </summary>
    internal int icapturat=-1;
    internal string[] tempdates=new string[20];
    public Form1(string serv, string dets)
    {
      luna=new string[12];
      luna[0]="Ian";
      luna[1]="Feb";
      luna[2]="Mar";
      luna[3]="Apr";
      luna[4]="Mai";
      luna[5]="Iun";
      luna[6]="Iul";
      luna[7]="Aug";
      luna[8]="Sep";
      luna[9]="Oct";
      luna[10]="Nov";
      luna[11]="Dec";
      InitializeComponent();
      controlInvoker = new ControlInvoker(this);
      // setlanguage is called here with mode 0 and empty language names, whereas the menu handlers
      // pass 1 with the old and new language.
      setlanguage(0,"","");
      GenerateFiles(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"structura"+Path.DirectorySeparatorChar+"zone","orase");
      // Directory.CreateDirectory also creates any missing parent folders, so disper and goog need
      // not exist first.
      if(!Directory.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"disper"+Path.DirectorySeparatorChar+"setev")) Directory.CreateDirectory(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"disper"+Path.DirectorySeparatorChar+"setev");
      if(!Directory.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"grupuri")) Directory.CreateDirectory(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"grupuri");
      if(!File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"estimcons.txt"))
      {
        File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"estimcons.txt").Close();
      }
      if(!Directory.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"points"+Path.DirectorySeparatorChar+"programe")) Directory.CreateDirectory(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"points"+Path.DirectorySeparatorChar+"programe");
      if(!Directory.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"points"+Path.DirectorySeparatorChar+"central_points")) Directory.CreateDirectory(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"points"+Path.DirectorySeparatorChar+"central_points");
      if(!Directory.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"points"+Path.DirectorySeparatorChar+"programe_centrale")) Directory.CreateDirectory(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"points"+Path.DirectorySeparatorChar+"programe_centrale");
      // pb.txt is created as a template: lines starting with '#' explain the fields, and the PATH,
      // SITE, TIPB, HOST, BAZA, USER and PASS keys are written empty.
      if(!File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"pb.txt"))
      {
        using(StreamWriter wr=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"pb.txt"))
        {
          wr.WriteLine("#Daca aveti un calculator central pe care doriti sa tineti datele trebuie declarat pe randul urmator calea la directorul in care vor sta datele, de exemplu PATH:\\\\nume_calculator\\director1\\director2...");wr.Flush();
          wr.WriteLine("PATH:");wr.Flush();
          wr.WriteLine("#Daca aveti un server web central pe care doriti sa tineti datele trebuie declarat pe randul urmator radacina sitelui, de exemplu http://www.mysite.ro/dir1/dir2...");wr.Flush();
          wr.WriteLine("SITE:");wr.Flush();
          wr.WriteLine("#Daca aveti o baza in care vreti sa centralizati anumite date din program trebuie sa declarati mai jos tipul bazei (MySQL, MSSQL, ORACLE), calculatorul(host-ul), numele bazei, user-ul si parola necesare pentru conectare");wr.Flush();
          wr.WriteLine("TIPB:");wr.Flush();
          wr.WriteLine("HOST:");wr.Flush();
          wr.WriteLine("BAZA:");wr.Flush();
          wr.WriteLine("USER:");wr.Flush();
          wr.WriteLine("PASS:");wr.Flush();
          wr.Close();
        }
      }
      if(!File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"harta.txt"))
      {
        using(StreamWriter wr=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"harta.txt"))
        {
          // A new harta.txt gets the zone name and the default zone list, and the fields keep
          // their defaults; an existing file overrides zonazoster from its first line and
          // zonele_desenate from its second, and a missing line leaves that field as it is.
          wr.Write("Romania\r\n"+zonele_desenate);wr.Flush();
          wr.Close();
        }
      }
      else
      {
        StreamReader fs=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"harta.txt");
        string line;
        if((line = fs.ReadLine()) != null)
        {
          try
          {
            zonazoster=line;
          }
          catch
          {
          }
        }
        if((line = fs.ReadLine()) != null)
        {
          try
          {
            zonele_desenate=line;
          }
          catch
          {
          }
        }
        fs.Close();
      }

      if(!File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"factori.txt"))
      {
        using(StreamWriter wr=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"factori.txt"))
        {
          wr.Write("1.07");wr.Flush();
          wr.Close();
        }
      }
      else
      {
        StreamReader fs=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"factori.txt");
        string line;
        if((line = fs.ReadLine()) != null)
        {
          try
          {
            // Invariant culture makes "1.07" parse with a dot whatever the system locale; a value
            // that does not parse leaves factor_distanta at 1.07.
            factor_distanta=double.Parse(line, CultureInfo.InvariantCulture);
          }
          catch
          {
          }
        }
        fs.Close();
      }

      if(!File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"erp.txt"))
      {
        using(StreamWriter wr=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"erp.txt"))
        {
          wr.Write("greenauto");wr.Flush();wr.Close();
        }
      }
      if(!File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"proxy.txt"))
      {
        using(StreamWriter wr=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"proxy.txt"))
        {
          wr.WriteLine("#Daca iesirea pe internet se face printr-un proxy fara autentificare atunci completati campurile Proxy si Port.");wr.Flush();
          wr.WriteLine("#Daca cere si autentificare atunci completati si campurile User si Parola(scrieti imediat dupa :)");wr.Flush();
          wr.WriteLine("Proxy:");wr.Flush();
          wr.WriteLine("Port:");wr.Flush();
          wr.WriteLine("User:");wr.Flush();
          wr.WriteLine("Parola:");wr.Flush();wr.Close();
        }
      }

      // dets carries lastbackup;lastconflict;user;pass in that order, so fewer than four fields
      // makes aa[3] throw.
      string[] aa=dets.Split(new char[] {';'});
      lastbackup=aa[0];
      lastconflict=aa[1];
      user=aa[2];
      pass=aa[3];

      // Uses the serv parameter because server is still empty until after the window is shown.
      id_user=getPage("http://"+serv+"/gps/auttrack.php?utilizator="+user+"&parola="+pass,"");
      if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"proxy.txt"))
      {
        StreamReader fs=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"proxy.txt");
        string line;
        // Each key must start its line; the text after the colon is trimmed of spaces and tabs,
        // e.g. "Port:\t8080" gives "8080", and a line holding only the key fails the length check
        // and leaves the field empty.
        while((line = fs.ReadLine()) != null)
        {
          if(line.IndexOf("Proxy:")==0 && line.Length>6)
          {
            sproxy=line.Substring(6).Trim().Trim(new char[] {'\t'});
          }
          else if(line.IndexOf("Port:")==0 && line.Length>5)
          {
            sport=line.Substring(5).Trim().Trim(new char[] {'\t'});
          }
          else if(line.IndexOf("User:")==0 && line.Length>5)
          {
            suser=line.Substring(5).Trim().Trim(new char[] {'\t'});
          }
          else if(line.IndexOf("Parola:")==0 && line.Length>7)
          {
            spass=line.Substring(7).Trim().Trim(new char[] {'\t'});
          }
        }
        fs.Close();
      }

      if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"erp.txt"))
      {
        StreamReader fs=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"erp.txt");
        string line;
        // erp is the first line of erp.txt when that line is not empty; in every other case it is
        // "greenauto".
        if((line = fs.ReadLine()) != null && line.Length>0)
        {
          erp=line;
        }
        else
        {
          erp="greenauto";
        }
        fs.Close();
      }
      else
      {
        erp="greenauto";
      }
      
      if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"tipmap.txt"))
      {
        StreamReader fs=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"tipmap.txt");
        string line;
        if((line = fs.ReadLine()) != null)
        {
          // Case and surrounding spaces are ignored, so "cf" selects hartacf and "ape" selects
          // hartaape; any other first line keeps harta6. The name picks the .swf file checked
          // below.
          if(line.ToLower().Trim()=="cf")
          {
            tipmap="hartacf";
          }
          else if(line.ToLower().Trim()=="ape")
          {
            tipmap="hartaape";
          }
        }
        fs.Close();
      }
      else
      {
        tipmap="harta6";
      }
      
      lst_gr.Items.Clear();
      if(Directory.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"points"))
      {
        DirectoryInfo dir = new DirectoryInfo(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"points");
        foreach(FileInfo fif in dir.GetFiles("*.txt"))
        {
          // Each file's name up to its last '.' becomes a row, e.g. Depozit.txt gives Depozit;
          // show_grup and show_prog add .txt back.
          lst_gr.Items.Add(new ListViewItem(new string[] {fif.Name.Substring(0,fif.Name.LastIndexOf(".")),""}));
        }
      }

      lst_pr.Items.Clear();
      if(Directory.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"points"+Path.DirectorySeparatorChar+"programe"))
      {
        DirectoryInfo dir = new DirectoryInfo(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"points"+Path.DirectorySeparatorChar+"programe");
        foreach(FileInfo fif in dir.GetFiles("*.txt"))
        {
          lst_pr.Items.Add(new ListViewItem(new string[] {fif.Name.Substring(0,fif.Name.LastIndexOf(".")),""}));
        }
      }

      lst_tip.Items.Clear();
      if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"image"+Path.DirectorySeparatorChar+"puncte_definite.txt"))
      {
        StreamReader fs=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"image"+Path.DirectorySeparatorChar+"puncte_definite.txt");
        string line;
        while((line = fs.ReadLine()) != null)
        {
          string[] sss=line.Split(new char[] {'\t'});
          // Only lines with exactly two tab-separated columns become types; the FP row appended
          // afterwards has an empty second column.
          if(sss.Length==2)
          {
            lst_tip.Items.Add(new ListViewItem(new string[] {sss[0],sss[1]}));
          }
        }
        fs.Close();
        lst_tip.Items.Add(new ListViewItem(new string[] {"FP",""}));        
      }
      else
      {
        MessageBox.Show("The puncte_definite.txt file was unauthorised moved, removed or renamed");
        // Without the types file the window closes and construction stops here, before any network
        // request.
        this.Close();
        return;
      }
      for(int i=0; i<lst_tip.Items.Count; i++) lst_tip.Items[i].Checked=false;

      lst_ev.Items.Clear();
      if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"inputuri.txt"))
      {
        StreamReader fs=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"inputuri.txt");
        string line;
        while((line = fs.ReadLine()) != null)
        {
          string[] sss=line.Split(new char[] {'\t'});
          // Every line needs at least three tab-separated columns; a missing file closes the
          // window, but construction carries on after Close.
          lst_ev.Items.Add(new ListViewItem(new string[] {sss[0],sss[1],sss[2]}));
        }
        fs.Close();
      }
      else
      {
        MessageBox.Show("The inputuri.txt file was unauthorised moved, removed or renamed");
        this.Close();
      }
      for(int i=0; i<lst_ev.Items.Count; i++) lst_ev.Items[i].Checked=false;
      harti.Items.Clear();
      if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"harti.txt"))
      {
        StreamReader fs=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"harti.txt");
        string line;
        while((line = fs.ReadLine()) != null)
					if(line!=zonazoster)
            harti.Items.Add(line);
        fs.Close();

      }
      harti.Text="Bucharest";
      if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"proprietati.txt"))
      {
        StreamReader fs=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"proprietati.txt");
        string line;
        while((line = fs.ReadLine()) != null)
				{
					string[] prx=line.Split(new char[] {'\t'});
					// The first line whose second column reads "capturat" in any case sets
					// icapturat from the first column minus its first character, e.g.
					// "P7\tCapturat" gives 7; every line needs a tab, or prx[1] throws.
					if(prx[1].ToLower()=="capturat")
          {
            icapturat=int.Parse(prx[0].Substring(1));
            break;
          }
        }
        fs.Close();
      }
      // receive stays true unless the map check below gets an HTTP response, and true triggers the
      // fallback message.
      bool receive = true;
      container=new RichTextBox();
      
      // The window is shown and painted before the slow network steps; server is only set
      // afterwards.
      this.Show();
      this.Refresh();
      server=serv;
      try
      {
        Internet.Connection x = new Internet.Connection();			
        if(x.State())
        {
          // Turns off the Expect: 100-continue handshake for later HTTP requests in this process.
          System.Net.ServicePointManager.Expect100Continue=false;
        // Create a request using a URL that can receive a post.   
          WebRequest request = WebRequest.Create("http://"+server+"/gps/"+tipmap+".swf");
          // An explicit proxy is used only when both host and port are set; a non-numeric port
          // makes int.Parse throw into the outer catch.
          if(sproxy.Length>0 && sport.Length>0)
          {
            request.Proxy=new WebProxy(sproxy, int.Parse(sport)); 
          }
          request.Proxy.Credentials = CredentialCache.DefaultCredentials; 
          if(suser.Length>0 && spass.Length>0)
          {
            request.Proxy.Credentials = new NetworkCredential(suser, spass); 
          }
          WebResponse response = null;
          // Get the response.
          try
          {
            // Any HTTP response counts as the map being online; error statuses arrive as a
            // WebException in the catch below instead.
            response = request.GetResponse();
            if(response is HttpWebResponse)
            {
              label1.Text="Map online. Loading map ...";
              receive=false;
            }
            else
            {
              label1.Visible=false;
              MessageBox.Show("The map connot be accessed. Try later");
            }
          }
          catch(Exception ex)
          {
            // Shortens the exception text by cutting from just after the last " in " up to and
            // including the last backslash, e.g. " in C:\a\b.cs" becomes " in b.cs".
            string se=ex.ToString();
            int inIndex=se.LastIndexOf(" in ");
            int slashIndex=se.LastIndexOf("\\");
            if(inIndex>=0 && slashIndex-inIndex-3>0) se=se.Remove(inIndex+4,slashIndex-inIndex-3);
            label1.Visible=false;
            // The first matching phrase picks the hint, so the order of these checks decides which
            // message a text containing several phrases gets.
            if(se.IndexOf("The operation has timed-out")>=0)
            {
              MessageBox.Show(se+"\n\n\nThe server cannot be accessed. Try later","Probleme", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if(se.IndexOf("Not Found")>=0)
            {
              MessageBox.Show(se+"\n\n\nThe map was moved. Try later","Probleme", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if(se.IndexOf("proxy name could not be resolved")>=0)
            {
              MessageBox.Show(se+"\n\n\nProxy incorrect!","Probleme", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if(se.IndexOf("Unable to connect to the remote server")>=0)
            {
              MessageBox.Show(se+"\n\n\nYou have no internet access. Verify if you need a proxy","Probleme", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
              MessageBox.Show(se+"\n\n\nConnect error!","Probleme", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
          }
          finally 
          {
            if(response != null) response.Close(); 
          }
        }
        else
        {
          MessageBox.Show("You have no network access. Verify if:\n\n  1. you have network card;\n  2. the network cable is connected;\n  3. network setting is correct","Eroare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
      catch(Exception ex)
      {
        MessageBox.Show("Nu a reusit prima varianta de conectare. Eroare:\r\n"+ex.ToString()+"\r\nIn continuare se incearca a doua metoda");
      }
      // Only explains the fallback and hides the status label; the constructor then continues with
      // the downloads as usual.
      if(receive)
      {
        MessageBox.Show("Your computer have no all needed libraries\nor have some internet access restriction or some local restriction on your user\nWe will try to connect using your browser settings\nWait any minutes for the map (until the interface become accesible)");
        label1.Visible=false;
      }

      // gtext serves as a scratch text buffer for converting each reply; any failure in this block
      // skips all the remaining steps in it, including the later downloads.
      WebClient cl=new WebClient(); 
      try
      {
        cl.DownloadFile("http://"+server+"/gps/cars_g_sg.php?user="+user+"&pass="+pass,Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"cars.txt");
        cl.DownloadFile("http://"+server+"/gps/cars_io.php?user="+user+"&pass="+pass,Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"cars_io.txt");
        cl.DownloadFile("http://"+server+"/gps/cars_cons.php?user="+user+"&pass="+pass,Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"cars_cons.txt");
        
        gtext.Text="";
        gtext.LoadFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"cars.txt",RichTextBoxStreamType.PlainText);
        if(gtext.Text.IndexOf("Firme<br>")>0)
        {
          // The text after "Firme<br>" becomes tab-separated lines in firma.txt, and firma is the
          // first line's text after its first tab, e.g. "7\tX\r\n..." gives "X".
          gtext.Text=gtext.Text.Substring(gtext.Text.IndexOf("Firme<br>")+9).Replace("</body></html>","").Replace("<br>","\r\n").Replace(";","\t");
          gtext.SaveFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"firma.txt",RichTextBoxStreamType.PlainText);
          if(gtext.Text.IndexOf("\t")>0 && gtext.Text.IndexOf("\n")>gtext.Text.IndexOf("\t")) firma=gtext.Text.Substring(gtext.Text.IndexOf("\t")+1,gtext.Text.IndexOf("\n")-gtext.Text.IndexOf("\t")-1).Replace("\r","");
        }
        
        gtext.Text="";
        gtext.LoadFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"cars_io.txt",RichTextBoxStreamType.PlainText);
        gtext.Text=gtext.Text.Replace("<html><body>","").Replace("</body></html>","").Replace("<br>","\r\n").Replace(";","\t");
        gtext.SaveFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"masini_io.txt",RichTextBoxStreamType.PlainText);
        
        // masini.txt gets the first column of every line that has at least two columns, one per
        // line.
        string[] mass=gtext.Text.Replace("\r\n","\n").Split(new char[] {'\n'});
        string sir="";
        
        if(gtext.Text.Length>0 && mass.Length>0)
        {
          for(int k=0; k<mass.Length; k++)
          {
            string[] prm=mass[k].Split(new char[] {'\t'});
            if(prm.Length>1)
            {
              sir+=(sir.Length>0?"\r\n":"")+prm[0];
            }
          }
          gtext.Text=sir;
          gtext.SaveFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"masini.txt",RichTextBoxStreamType.PlainText);
        }
        
        gtext.Text="";
        gtext.LoadFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"cars_cons.txt",RichTextBoxStreamType.PlainText);
        gtext.Text=gtext.Text.Replace("<html><body>","").Replace("</body></html>","").Replace("<br>","\r\n").Replace(";","\t");
        gtext.SaveFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"masini_cons.txt",RichTextBoxStreamType.PlainText);
        
        mass=gtext.Text.Replace("\r\n","\n").Split(new char[] {'\n'});
        if(gtext.Text.Length>0 && mass.Length>0)
        {
          for(int k=0; k<mass.Length; k++)
          {
            string[] prm=mass[k].Split(new char[] {'\t'});
            if(prm.Length>1)
            {
              string dirCons=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"consumuri";
              string dirTemp=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp";
              if(!IsInFolder(dirCons, dirCons+Path.DirectorySeparatorChar+prm[0].Replace("-","").ToLower()+".txt") || !IsInFolder(dirTemp, dirTemp+Path.DirectorySeparatorChar+"upcons_"+prm[0]+".txt"))
              {
                continue;
              }
              // An empty server profile means the local file is sent to update_cons.php with its
              // lines joined by ';', the reply saved in temp, or a fixed default profile is
              // written when no local file exists.
              if(prm[1]=="")
              {
                if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"consumuri"+Path.DirectorySeparatorChar+prm[0].Replace("-","").ToLower()+".txt"))
                {
                  gtext.Text="";
                  gtext.LoadFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"consumuri"+Path.DirectorySeparatorChar+prm[0].Replace("-","").ToLower()+".txt",RichTextBoxStreamType.PlainText);
                  cl.DownloadFile("http://"+server+"/gps/update_cons.php?car="+prm[0]+"&cons="+gtext.Text.Replace("\r\n","\n").Replace("\n",";"),Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"upcons_"+prm[0]+".txt");
                }
                else
                {
                  using(StreamWriter wr=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"consumuri"+Path.DirectorySeparatorChar+prm[0].Replace("-","").ToLower()+".txt"))
                  {
                    wr.Write("0~90~7\r\n90~120~9\r\n120~140~10\r\n140~300~14\r\nRalanti=3\r\nReferinta=8\r\nDemaraj=25\r\nSpor=1.8");wr.Flush();
                    wr.Close();
                  }
                }
              }
              else
              {
                // A profile from the server is written only when no local file exists, so an
                // existing local file always wins; its tab-separated fields become lines, e.g.
                // "B1\ta\tb" writes "a\r\nb".
                if(!File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"consumuri"+Path.DirectorySeparatorChar+prm[0].Replace("-","").ToLower()+".txt"))
                {
                  using(StreamWriter wr=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"consumuri"+Path.DirectorySeparatorChar+prm[0].Replace("-","").ToLower()+".txt"))
                  {
                    wr.Write(mass[k].Substring(mass[k].IndexOf("\t")+1).Replace("\t","\r\n"));wr.Flush();
                    wr.Close();
                  }
                }
              }
            }
          }
        }     
        
        cl.DownloadFile("http://www.gpsvendor.example/demo/download/obd.txt",Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"obd.txt");
      }
      catch
      {
      }
        cheie="";
        string ss1=getPage("http://www.gpsvendor.example/demo/dacheie.php","user="+user+"&pass="+pass+"&rnd="+DateTime.Now.Millisecond.ToString());
        // A reply "OK:<rest>" sets cheie to the rest, a reply starting with "Eroare:" is shown to
        // the user, and anything else leaves cheie empty.
        if(ss1.IndexOf("OK:")==0 && ss1.Length>3)
        {
          cheie=ss1.Substring(3);
        }
        else if(ss1.IndexOf("Eroare:")==0 && ss1.Length>3)
        {
          MessageBox.Show("Nu puteti face vizualizari pe google:\r\n"+ss1);
        }
	    // A backup is offered when either stored date differs from yesterday in the form
	    // DateToStringMySQL produces; lastbackup equal to "2009-01-01" counts as never backed up.
	    if(lastbackup!=DateToStringMySQL(DateTime.Now.AddDays(-1))||lastconflict!=DateToStringMySQL(DateTime.Now.AddDays(-1)))
      {
        if(lastbackup=="2009-01-01")
        {
          if(MessageBox.Show("Nu aveti nici un back-up facut. Doriti sa efectuati acum back-up-ul?", "My Application", MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes)
          {
            Backup bk=new Backup(this);
            bk.Show();
          }
          else
          {
            puneinlog(DateTime.Now.ToString()+": Nu a vrut sa faca back-up");
          }
        }
        else
        {
          if(MessageBox.Show("Ultimul back-up este din "+lastbackup+". Doriti sa efectuati acum back-up-ul?", "My Application", MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes)
          {
            Backup bk=new Backup(this);
            // The backup window is preset to run from lastbackup at 01:00 up to yesterday.
            bk.from.Value=StringMySQLToDateTime(lastbackup+" 01:00:00");
            bk.to.Value=DateTime.Now.AddDays(-1);
            bk.Show();
          }
          else
          {
            puneinlog(DateTime.Now.ToString()+": Nu a vrut sa faca back-up");
          }
        }
      }
      webView21.NavigationStarting += EnsureHttps;
      InitializeAsync();
      // upslog joins user and pass with a tab.
      upslog=user+"\t"+pass;
      string edisp=getPage("http://"+server+"/gps/edisp.php?user="+user+"&pass="+pass,"");
      // Keeps the text after "<body>"; when the marker is absent IndexOf gives -1, so -1 + 6 drops
      // the first five characters.
      edisp=edisp.Substring(edisp.IndexOf("<body>")+6).Replace("</body></html>","");
      foreach(string rand in edisp.Split(';'))
      {
        string[] udt=rand.Split(',');
        // Every ';' row whose fourth comma field is "1" takes its third field as iddisp and opens
        // another disper window, so several matching rows open several windows and start the timer
        // again.
        if(udt.Length>3 && udt[3]=="1")// este dispecer: centrul de comanda
        {
          iddisp=udt[2];
          disp=1;
          disper1=new disper(this,null);
          disper1.cineeparinte=1;
          disper1.Show();
          // The polls run on this window's thread: under Mono a dialog shown on a pool thread
          // (latecars) leaves that thread unable to finish later downloads.
          RefreshTimerD.SynchronizingObject=this;
          RefreshTimerD.Start();
        }
      }
    }

    /// <summary>
    /// Compares full paths ignoring case, after giving the folder exactly one trailing separator,
    /// so a sibling such as consumuri2 does not match consumuri, and a name like "..\x" that
    /// resolves to the parent folder returns false.
    /// </summary>
    private static bool IsInFolder(string folder, string file)
    {
      string baseFull=Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar)+Path.DirectorySeparatorChar;
      return Path.GetFullPath(file).StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
    }
    #endregion class Form1
  }
}
