/*
 * Looks up geofence zones and vehicle groups by name on two central servers: the one at pb[1],
 * which is skipped when that string is empty, and server_selnodex. It copies the zone files into
 * geofencing_centrale/<map>/ and lets the operator load a zone's car list, edit it and upload it
 * again. Each lookup returns a string array with one id/flag/status block per server, so callers
 * can act on whichever server answered. The same partial class also pushes line/area settings and
 * a generated client XML file to the embedded Flash movie through its _root variables.
 */
namespace SELNODEX
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    using AxShockwaveFlashObjects;

    public partial class geof_centrale : Form
	{
        /// <summary>
        /// Asks both servers for the zone id of denzona on map harta and downloads that zone's
        /// files into geofencing_centrale/harta/denzona.*. It returns id, flag and status for pb[1]
        /// in slots 0–2 and the same three for server_selnodex in slots 3–5.
        /// cbx_geof_SelectedIndexChanged reads the status slots to decide whether to open the local
        /// files.
        /// </summary>
        internal string[] getgeozona(string denzona,string harta)
        {
            string[] infozona=new string[6];
            try
            {
                string lswebpage;
                // An empty pb[1] skips the first server and marks its status "-1", so callers can
                // tell "not configured" from "0", which means a failed or malformed reply.
                if (this.pb[1].Length>0)
                {
                    string lswebpage12="";
                    lswebpage12=postPage(this.pb[1]+"/central/getidzona.php","nume="+denzona+"&harta="+harta+"&firma="+this.firma);
                    // A reply is accepted only if it lacks "Transmission error" and has a "("
                    // followed later by a ")"; anything else counts as status "0" for this server.
                    if (lswebpage12.IndexOf("Transmission error")<0 && lswebpage12.IndexOf("(")>=0 && lswebpage12.IndexOf(")")>lswebpage12.IndexOf("("))
                    {
                        // Takes the text between the first "(" and the first ")" and splits it on
                        // commas. For example, the reply "ok(42,1)" gives pparts = ["42","1"],
                        // which means id 42 with the line flag set.
                        string sss=lswebpage12.Substring(lswebpage12.IndexOf("(")+1,lswebpage12.IndexOf(")")-lswebpage12.IndexOf("(")-1);
                        string[] pparts=sss.Split(new char[] {','});
                        // An id of 0 or less records the reply but downloads nothing. Non-numeric
                        // text throws here and falls into the catch block.
                        if (int.Parse(pparts[0])>0)
                        {
                            System.Net.WebClient wc=new System.Net.WebClient();
                            // The server file is named by id, but the local copy is named by zone
                            // name. This lets later code find it from the two combo box texts
                            // alone.
                            wc.DownloadFile(this.pb[1]+"/central/upload/geozone/"+pparts[0]+".mas",Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+harta+Path.DirectorySeparatorChar+denzona+".mas");
                            wc.DownloadFile(this.pb[1]+"/central/upload/geozone/"+pparts[0]+".txt",Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+harta+Path.DirectorySeparatorChar+denzona+".txt");
                            wc.DownloadFile(this.pb[1]+"/central/upload/geozone/"+pparts[0]+".tif",Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+harta+Path.DirectorySeparatorChar+denzona+".tif");
                            // The .lnl file is fetched only when the second field is "1".
                            // cbx_geof_SelectedIndexChanged treats the presence of that file as
                            // "Line" mode.
                            if (pparts[1]=="1")
                            {
                                wc.DownloadFile(this.pb[1]+"/central/upload/geozone/"+pparts[0]+".lnl",Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+harta+Path.DirectorySeparatorChar+denzona+".lnl");
                            }
                        }
                        infozona[0]=pparts[0];
                        infozona[1]=pparts[1];
                        infozona[2]="1";
                    }
                    else
                    {
                        infozona[0]="";
                        infozona[1]="";
                        infozona[2]="0";
                    }
                }
                else
                {
                    infozona[0]="";
                    infozona[1]="";
                    infozona[2]="-1";
                }
                // The second server is always queried, even when the first one answered, so both
                // ids are available to the caller.
                lswebpage=postPage(this.server_selnodex+"/central/getidzona.php","nume="+denzona+"&harta="+harta+"&firma="+this.firma);
                if (lswebpage.IndexOf("Transmission error")<0 && lswebpage.IndexOf("(")>=0 && lswebpage.IndexOf(")")>lswebpage.IndexOf("("))
                {
                    string ss=lswebpage.Substring(lswebpage.IndexOf("(")+1,lswebpage.IndexOf(")")-lswebpage.IndexOf("(")-1);
                    string[] parts=ss.Split(new char[] {','});
                    // Files are downloaded from server_selnodex only when pb[1] did not succeed. A
                    // successful first download is therefore never overwritten by the second
                    // server.
                    if (infozona[2]!="1" && int.Parse(parts[0])>0)
                    {
                        System.Net.WebClient wc=new System.Net.WebClient();
                        wc.DownloadFile(this.server_selnodex+"/central/upload/geozone/"+parts[0]+".mas",Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+harta+Path.DirectorySeparatorChar+denzona+".mas");
                        wc.DownloadFile(this.server_selnodex+"/central/upload/geozone/"+parts[0]+".txt",Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+harta+Path.DirectorySeparatorChar+denzona+".txt");
                        wc.DownloadFile(this.server_selnodex+"/central/upload/geozone/"+parts[0]+".tif",Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+harta+Path.DirectorySeparatorChar+denzona+".tif");
                        if (parts[1]=="1")
                        {
                            wc.DownloadFile(this.server_selnodex+"/central/upload/geozone/"+parts[0]+".lnl",Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+harta+Path.DirectorySeparatorChar+denzona+".lnl");
                        }
                    }
                    // The id and flag from server_selnodex are stored even when no download took
                    // place here.
                    infozona[3]=parts[0];
                    infozona[4]=parts[1];
                    infozona[5]="1";
                }
                else
                {
                    infozona[3]="";
                    infozona[4]="";
                    infozona[5]="0";
                }
            }
            catch
            {
                // Any exception, including one raised during the second lookup, resets both blocks
                // to "-2". Earlier success from pb[1] is then reported as failure too.
                infozona[0]="";
                infozona[1]="";
                infozona[2]="-2";
                infozona[3]="";
                infozona[4]="";
                infozona[5]="-2";
            }
            return(infozona);
        }

        /// <summary>
        /// Performs the same two-server lookup as getgeozona but downloads nothing, and it uses the
        /// same six-slot layout. xpButton2_Click uses the ids to name the files it uploads.
        /// </summary>
        internal string[] getidzona(string denzona,string harta)
        {
            string[] infozona=new string[6];
            try
            {
                if (this.pb[1].Length>0)
                {
                    string lswebpage12="";
                    lswebpage12=postPage(this.pb[1]+"/central/getidzona.php","nume="+denzona+"&harta="+harta+"&firma="+this.firma);
                    if (lswebpage12.IndexOf("Transmission error")<0 && lswebpage12.IndexOf("(")>=0 && lswebpage12.IndexOf(")")>lswebpage12.IndexOf("("))
                    {
                        string sss=lswebpage12.Substring(lswebpage12.IndexOf("(")+1,lswebpage12.IndexOf(")")-lswebpage12.IndexOf("(")-1);
                        string[] pparts=sss.Split(new char[] {','});
                        infozona[0]=pparts[0];
                        infozona[1]=pparts[1];
                        infozona[2]="1";
                    }
                    else
                    {
                        infozona[0]="";
                        infozona[1]="";
                        infozona[2]="0";
                    }
                }
                else
                {
                    infozona[0]="";
                    infozona[1]="";
                    infozona[2]="-1";
                }
                string lswebpage=postPage(this.server_selnodex+"/central/getidzona.php","nume="+denzona+"&harta="+harta+"&firma="+this.firma);
                if (lswebpage.IndexOf("Transmission error")<0 && lswebpage.IndexOf("(")>=0 && lswebpage.IndexOf(")")>lswebpage.IndexOf("("))
                {
                    string ss=lswebpage.Substring(lswebpage.IndexOf("(")+1,lswebpage.IndexOf(")")-lswebpage.IndexOf("(")-1);
                    string[] parts=ss.Split(new char[] {','});
                    infozona[3]=parts[0];
                    infozona[4]=parts[1];
                    infozona[5]="1";
                }
                else
                {
                    infozona[3]="";
                    infozona[4]="";
                    infozona[5]="0";
                }
            }
            catch
            {
                // Here an exception gives status "0" for both servers rather than the "-2" that
                // getgeozona uses, so callers cannot tell it apart from a malformed reply.
                infozona[0]="";
                infozona[1]="";
                infozona[2]="0";
                infozona[3]="";
                infozona[4]="";
                infozona[5]="0";
            }
            return(infozona);
        }

        /// <summary>
        /// Looks up a group id on both servers and returns four slots: id and status for pb[1],
        /// then id and status for server_selnodex. The status codes are the same as in the zone
        /// lookups.
        /// </summary>
        internal string[] getidgrup(string dengrup)
        {
            string[] infozona=new string[4];
            try
            {
                if (this.pb[1].Length>0)
                {
                    string lswebpage12="";
                    lswebpage12=postPage(this.pb[1]+"/central/getidgrup.php","nume="+dengrup+"&firma="+this.firma);
                    if (lswebpage12.IndexOf("Transmission error")<0 && lswebpage12.IndexOf("(")>=0 && lswebpage12.IndexOf(")")>lswebpage12.IndexOf("("))
                    {
                        // The whole text between the parentheses becomes the id, with no comma
                        // split. A reply of "(7)" therefore yields "7".
                        infozona[0]=lswebpage12.Substring(lswebpage12.IndexOf("(")+1,lswebpage12.IndexOf(")")-lswebpage12.IndexOf("(")-1);
                        infozona[1]="1";
                    }
                    else
                    {
                        infozona[0]="";
                        infozona[1]="0";
                    }
                }
                else
                {
                    infozona[0]="";
                    infozona[1]="-1";
                }
                string lswebpage=postPage(this.server_selnodex+"/central/getidgrup.php","nume="+dengrup+"&firma="+this.firma);
                if (lswebpage.IndexOf("Transmission error")<0 && lswebpage.IndexOf("(")>=0 && lswebpage.IndexOf(")")>lswebpage.IndexOf("("))
                {
                    infozona[2]=lswebpage.Substring(lswebpage.IndexOf("(")+1,lswebpage.IndexOf(")")-lswebpage.IndexOf("(")-1);
                    infozona[3]="1";
                }
                else
                {
                    infozona[2]="";
                    infozona[3]="0";
                }
            }
            catch
            {
                infozona[0]="";
                infozona[1]="0";
                infozona[2]="";
                infozona[3]="0";
            }
            return(infozona);
        }

        /// <summary>
        /// Runs only when a geofence name is chosen and the box is visible. It fetches the zone,
        /// fills lst_masini from the .mas file and sets comboBox1 and numericUpDown1 from the .lnl
        /// file.
        /// </summary>
        private void cbx_geof_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            if (this.cbx_geof.Text.Length>0 && this.cbx_geof.Visible==true)
            {
                // The list is cleared before the lookup, so a failed lookup leaves it empty rather
                // than showing the previous zone's cars.
                this.lst_masini.Items.Clear();
                string[] rezultat=this.getgeozona(this.cbx_geof.Text,this.cbx_harta.Text);
                // Either server succeeding is enough to go on. The files opened below are whatever
                // is on disk, which may come from an earlier download if this one was skipped.
                if (rezultat[2]=="1" || rezultat[5]=="1")
                {
                    if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+this.cbx_harta.Text+Path.DirectorySeparatorChar+this.cbx_geof.Text+".mas")==true)
                    {
                        StreamReader sr=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+this.cbx_harta.Text+Path.DirectorySeparatorChar+this.cbx_geof.Text+".mas");
                        string input;
                        while((input=sr.ReadLine())!=null)
                        {
                            // Only the first tab-separated field of each line becomes a list item;
                            // any further fields on the line are dropped.
                            this.lst_masini.Items.Add(input.Split(new char[] {'\t'})[0]);
                        }
                        sr.Close();
                    }
                    if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+this.cbx_harta.Text+Path.DirectorySeparatorChar+this.cbx_geof.Text+".lnl")==true)
                    {
                        this.comboBox1.Text="Line";
                        StreamReader sr=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+this.cbx_harta.Text+Path.DirectorySeparatorChar+this.cbx_geof.Text+".lnl");
                        // The first line of the .lnl file must parse as a decimal within the
                        // control's range, or this line throws.
                        this.numericUpDown1.Value=decimal.Parse(sr.ReadLine());
                        sr.Close();
                    }
                    else
                    {
                        this.comboBox1.Text="Area";
                        this.numericUpDown1.Value=(decimal)0;
                    }
                }
            }
		}

		private void xpButton1_Click(object sender, System.EventArgs e)
		{
            Concatenate concatenate=new Concatenate();
            concatenate.ShowDialog();
		}

        /// <summary>
        /// Accepts a name only if it is non-null and non-empty, is neither "." nor "..", and
        /// contains none of the platform's invalid file-name characters. This keeps the id below
        /// from turning into a path.
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            return name!=null && name.Length>0 && name!="." && name!=".." && name.IndexOfAny(Path.GetInvalidFileNameChars())<0;
        }

        /// <summary>
        /// POSTs the file at logpath/file to url with WebClient.UploadFile and returns the server's
        /// reply.
        /// </summary>
        private string UploadFilesToRemoteUrl(string url, string file, string logpath)
        {
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Headers.Add("Content-Type", "binary/octet-stream");
            byte[] result = wc.UploadFile(url, "POST", logpath+
            Path.DirectorySeparatorChar+file);
            // The response bytes are decoded as UTF-8 regardless of what the server declares.
            string ret = System.Text.Encoding.UTF8.GetString(result, 0, result.Length);
            return ret;
        }

		/// <summary>
		/// Saves the edited car list of the selected zone locally, then uploads it to every server
		/// that reports a positive id for that zone.
		/// </summary>
		private void xpButton2_Click(object sender, System.EventArgs e)
		{
            if (this.cbx_geof.Text.Length<1)
            {
                MessageBox.Show("You have no selected geofence");
            }
            else
            {
                // The zone's .mas file must already exist. A list is never saved for a zone that
                // has no local file.
                if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+cbx_harta.Text+Path.DirectorySeparatorChar+cbx_geof.Text+".mas")==true)
                {
                    string[] rezultat;
                    // File.CreateText truncates the file, then each list item is written as one
                    // line. This replaces any extra tab fields that the downloaded file had.
                    StreamWriter sw=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+cbx_harta.Text+Path.DirectorySeparatorChar+cbx_geof.Text+".mas");
                    for (int i=0;i<this.lst_masini.Items.Count;i++)
                    {
                        sw.WriteLine(this.lst_masini.Items[i].ToString());
                        sw.Flush();
                    }
                    sw.Close();
                    rezultat=this.getidzona(this.cbx_geof.Text,this.cbx_harta.Text);
                    // The status check comes first so int.Parse never sees the empty id that a
                    // failed lookup leaves behind.
                    if (rezultat[2]=="1" && int.Parse(rezultat[0])>0 && IsPlainFileName(rezultat[0]))
                    {
                        // The copy is renamed to <id>.mas so the upload arrives under the same
                        // name getgeozona later downloads from upload/geozone/<id>.mas.
                        File.Copy(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+cbx_harta.Text+Path.DirectorySeparatorChar+cbx_geof.Text+".mas",Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+rezultat[0]+".mas",true);
                        string ret=this.UploadFilesToRemoteUrl(this.pb[1]+"/central/upload.php?updir=geozone",rezultat[0]+".mas",Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp");
                        // The temporary copy is removed after each upload. temp/ therefore holds
                        // no zone files between calls.
                        File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+rezultat[0]+".mas");
                    }
                    // The upload to server_selnodex depends only on its own lookup result, not on
                    // whether pb[1] succeeded.
                    if (rezultat[5]=="1" && int.Parse(rezultat[3])>0)
                    {
                        File.Copy(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+cbx_harta.Text+Path.DirectorySeparatorChar+cbx_geof.Text+".mas",Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+rezultat[3]+".mas",true);
                        string ret=this.UploadFilesToRemoteUrl(this.server_selnodex+"/central/upload.php?updir=geozone",rezultat[3]+".mas",Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp");
                        File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+rezultat[3]+".mas");
                    }
                    // This repeats the two conditions above, so success is reported when at least
                    // one upload was attempted, whatever text the server returned.
                    if ((rezultat[2]=="1" && int.Parse(rezultat[0])>0 && IsPlainFileName(rezultat[0])) || (rezultat[5]=="1" && int.Parse(rezultat[3])>0))
                    {
                        MessageBox.Show("The cars was successfuly allocated to selected geofencing");
                    }
                    else
                    {
                        MessageBox.Show("Eroare de comunicare cu serverele centrale");
                    }
                }
                else
                {
                    MessageBox.Show("This geofencing was not saved yet so you cannot make car allocation.");
                }
            }
		}

		/// <summary>
		/// Maps the mode to the Flash variable _root.efil: "Area" sends "1" and "Line" sends "0".
		/// Any other text leaves the movie unchanged.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            if (this.comboBox1.Text.Length>0)
            {
                if (this.comboBox1.Text=="Area")
                {
                    this.axShockwaveFlash1.SetVariable("_root.efil","1");
                }
                if (this.comboBox1.Text=="Line")
                {
                    this.axShockwaveFlash1.SetVariable("_root.efil","0");
                }
            }
		}

		/// <summary>
		/// Sends the current numeric value to the movie as _root.grosl, using the text that
		/// decimal.ToString gives.
		/// </summary>
		private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
		{
            this.axShockwaveFlash1.SetVariable("_root.grosl",this.numericUpDown1.Value.ToString());
		}

		/// <summary>
		/// Builds an XML file of the clients from clienti_centrali.txt whose type is checked in
		/// lst_tip and whose position can be placed on the current map, then tells the Flash movie
		/// to load it.
		/// </summary>
		private void xpButton7_Click(object sender, System.EventArgs e)
		{
            // Collects the checked type codes into a string delimited by ";" on both sides. For
            // example, with A and B checked, lstf is ";A;B;", and ";"+code+";" then matches whole
            // codes only, so 1 does not match 12.
            string lstf=";";
            for (int i=0;i<this.lst_tip.Items.Count;i++)
                if (this.lst_tip.Items[i].Checked==true)
                    lstf=lstf+this.lst_tip.Items[i].SubItems[0].Text+";";

                // The XML objects are class fields, and a new document is built on each click, so
                // earlier output is discarded.
                xmldoc=new XmlDocument();
                xmlnode=xmldoc.CreateNode(XmlNodeType.XmlDeclaration,"","");
                xmldoc.AppendChild(xmlnode);
                date=xmldoc.CreateElement("","Data","");
                xmldoc.AppendChild(date);
                firme=xmldoc.CreateElement("","Firme","");
                date.AppendChild(firme);
                StreamReader sr=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti_centrali.txt");
                string input=null;
                int nrcontor=0;
                while((input=sr.ReadLine())!=null)
                {
					nrcontor++;
					string[] alignparts=input.Split(new char[] {'\t'});
					// A line with fewer than 21 tab fields is reported and skipped, and the
					// message is shown once per bad line. Every later index is below 21.
					if (alignparts.Length<21)
					{
						MessageBox.Show("Linia "+nrcontor.ToString()+" din fisierul clienti_centrali.txt este prost formatata. Pana la remedierea acestui fapt nu pot fi vizualizati clientii. Daca nu puteti remedia acest fapt apelati la furnizorul soft-ului");
						continue;
					}
				
					bool incoord=false;
					string altex="";
					string altey="";
					// A client in the current city (oras) uses its stored X/Y fields 3 and 4
					// directly.
					if (alignparts[1]==this.oras)
					{
						altex=alignparts[3];
						altey=alignparts[4];
						incoord=true;
					}
					else if (alignparts[10+this.icapturat]=="1")
					{
						// Otherwise the flag column is field 10+icapturat, so icapturat 2 reads
						// field 12. When the flag is "1", fields 9 and 10 are converted to map
						// coordinates with xy_from_latlon.
						double[] altexy=this.xy_from_latlon(this.oras,double.Parse(alignparts[9]),double.Parse(alignparts[10]));
						// The converted point is kept only if both coordinates lie within ±76800,
						// and the values are then rounded to whole numbers. For example, 1234.6
						// becomes "1235".
						if (altexy[0]>=-76800 && altexy[0]<=76800 && altexy[1]>=-76800 && altexy[1]<=76800)
						{
							altex=Math.Round(altexy[0]).ToString();
							altey=Math.Round(altexy[1]).ToString();
							incoord=true;
						}
					}
                    if ((incoord==true) && (lstf.IndexOf(";"+alignparts[8]+";")>-1))
                    {
                        // Defaults to "001" and takes the code column of the first lst_tip row
                        // whose type matches, checked or not.
                        string locparts="001";
                        for (int i=0;i<this.lst_tip.Items.Count;i++)
                        {
                            if (this.lst_tip.Items[i].SubItems[0].Text==alignparts[8])
                            {
                                locparts=this.lst_tip.Items[i].SubItems[1].Text;
                                break;
                            }
                        }
                        // The element name carries the code, for example Firma005. One element is
                        // added under Firme for each accepted client line.
                        firm=xmldoc.CreateElement("","Firma"+locparts,"");
                        firme.AppendChild(firm);
                        elemente=xmldoc.CreateElement("","X","");
                        xmltext=xmldoc.CreateTextNode(altex);
                        elemente.AppendChild(xmltext);
                        firm.AppendChild(elemente);
                        elemente=xmldoc.CreateElement("","Y","");
                        xmltext=xmldoc.CreateTextNode(altey);
                        elemente.AppendChild(xmltext);
                        firm.AppendChild(elemente);
                        elemente=xmldoc.CreateElement("","Adresa","");
                        // Adresa is field 2 followed by the fixed suffix ";;4;". Telefon below
                        // packs fields 5 and 6 as "d=...;t=...".
                        xmltext=xmldoc.CreateTextNode(alignparts[2]+";;4;");
                        elemente.AppendChild(xmltext);
                        firm.AppendChild(elemente);
                        elemente=xmldoc.CreateElement("","Nume","");
                        xmltext=xmldoc.CreateTextNode(alignparts[0]);
                        elemente.AppendChild(xmltext);
                        firm.AppendChild(elemente);
                        elemente=xmldoc.CreateElement("","Tip","");
                        xmltext=xmldoc.CreateTextNode("Sediu central");
                        elemente.AppendChild(xmltext);
                        firm.AppendChild(elemente);
                        elemente=xmldoc.CreateElement("","Telefon","");
                        xmltext=xmldoc.CreateTextNode("d="+alignparts[5]+";t="+alignparts[6]);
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
                // The file is saved to temp/noduri_centrale.xml and overwrites any previous run.
                xmldoc.Save(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"noduri_centrale.xml");
                this.axShockwaveFlash1.SetVariable("_root.temp",Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"noduri_centrale.xml");
                // "gata" is set only after the file is saved and its path passed in _root.temp.
                this.axShockwaveFlash1.SetVariable("_root.varxml","gata");
		}
	}
}
