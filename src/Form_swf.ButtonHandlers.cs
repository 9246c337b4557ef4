/*
 * Handles the map form's buttons. They close the form, reopen the map for another area, start
 * helper programs and forms, and build the set of points that the embedded Flash map draws.
 * Building points works in steps: xpButton3_Click loads point types into lst_tip, and
 * xpButton4_Click reads the filter string argumente_vizualizare. It then reads tab-separated rows
 * from clienti.txt and, optionally, a per-day log file, and writes the rows that pass into an XML
 * document. That document is saved under temp, read back as text and handed to the Flash movie.
 * The handlers share form fields set elsewhere: address, localitatea, icapturat, loggeofpuncte and
 * the XML fields xmldoc, date, puncte, punct, elemente and xmltext.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AxShockwaveFlashObjects;
using System.Xml;
using Joaqs.UI;

namespace SELNODEX
{
    public partial class Form_swf : System.Windows.Forms.Form
    {
        private void button5_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens a second map window whose address is derived from the current one, leaving this
        /// window open.
        /// </summary>
        private void xpButton1_Click(object sender, EventArgs e)
        {
            string pentru = "";
            if (harti.Text == "Europa")
            {
                // Example: with localitatea "Brasov", an address ending "/orase/Brasov/hartag.swf"
                // becomes one ending "/europa/hartae.swf". If that exact segment is absent,
                // Replace leaves the address unchanged and the same map reloads.
                pentru =address.Replace("/orase/"+localitatea+"/hartag.swf","/europa/hartae.swf");
            }
            else//judet
            {
                // Swaps the "/Brasov/" path segment for the one chosen in harti, so the new window
                // loads that area's map and points.
                pentru = address.Replace("/"+localitatea+"/", "/" + harti.Text + "/");
            }
            Form_swf f_swf = new Form_swf(pentru);//reincareaca  pagina cu harta pentru ca trebuie sa ii asiguram puncte potrivite zonei selectate 
            f_swf.Show();
        }

        private void button4_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process myProcess=new System.Diagnostics.Process();
            // The program path is built from the current working directory, not from the
            // executable's folder, so it only resolves when the two agree.
            myProcess.StartInfo.FileName = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar+"FoiParcurs.exe";
            myProcess.Start();     // Starts a New Process
        }

        private void button3_Click(object sender, System.EventArgs e)//consum
        {
            // The form is created before the file check, so the dialog is shown even when
            // masini.txt is missing, just with an empty list.
            Consum c = new Consum(null); //face instanta pt form
            try
            {
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "masini.txt"))
                {
                    StreamReader masini_fisier = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "masini.txt");
                    string line = null;
                    // Each line of masini.txt becomes one item in c.masina, in file order, with
                    // duplicates and blank lines kept.
                    while ((line = masini_fisier.ReadLine()) != null)
                        c.masina.Items.Add(line);
                    masini_fisier.Close();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("The masini.txt file was unauthorised moved, removed or renamed!");
                }
                // The dialog is modal, so this handler returns only after it closes; any exception
                // while reading or showing is discarded by the empty catch.
                c.ShowDialog();
            }
            catch { }
        }
        private void button2_Click(object sender, System.EventArgs e)
        {
            Backup f = new Backup(new Form1("","")); f.Show();            
        }

        private void button6_Click(object sender, System.EventArgs e)
        {
            EditGroup f = new EditGroup(); f.Show();
        }

        private void geofencing_Click(object sender, System.EventArgs e)
        {
            geof f = new geof();
            try
            {
                f.Show();
            }
            catch{}
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            geofpuncte f;
            // Only the exact string "OK" counts as logged in; any other value, including null,
            // leads to the authentication dialog.
            if (loggeofpuncte != "OK")
            {
                autentificare a = new autentificare(null, this);
                try
                { a.ShowDialog(); }
                catch { }
                // The flag is checked again after the modal dialog closes, so geofpuncte opens
                // only if it became "OK" while the dialog was up.
                if (loggeofpuncte != "OK")
                    return;
            }
            f = new geofpuncte();
            try
            {
                // Both values are copied onto the new form before Show, so they are in place when
                // it first appears.
                f.firma=firma;
                f.upsloggeofpuncte = upsloggeofpuncte;
                f.Show();
            }
            catch{}
       }

        private void xpButton2_Click(object sender, EventArgs e)
        {
            // Opens the help file through the shell's file association; like the other paths here,
            // it is relative to the current working directory.
            System.Diagnostics.Process.Start(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "help" + Path.DirectorySeparatorChar + "hlpb.chm");
        }

        private void xpButton3_Click(object sender, EventArgs e)//load
        {
            // The button text doubles as toggle state: "Points" means the type list is hidden and
            // must be loaded, "Hide" means it is showing.
            if (xpButton3.Text == "Points")
            {
                // Clearing first stops repeated clicks from duplicating rows, but it also drops
                // any checks made earlier.
                lst_tip.Items.Clear();
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "image" + Path.DirectorySeparatorChar + "puncte_definite.txt"))
                {
                    StreamReader puncte_predefinite = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "image" + Path.DirectorySeparatorChar + "puncte_definite.txt");
                    string line = null;
                    while ((line = puncte_predefinite.ReadLine()) != null)
                    {
                        string[] s1 = line.Split(new char[] { '\t' });
                        // Only lines with exactly two tab-separated fields are kept: a type code
                        // and the Id used in the point's XML tag name. For example, "H\t003" gives
                        // a row H with Id 003, and other lines are skipped silently.
                        if (s1.Length == 2)
                        {
                            lst_tip.Items.Add(new ListViewItem(new string[] { s1[0], s1[1] }));
                        }
                    }
                    puncte_predefinite.Close();
                    // "FP" is added last, with an empty Id, and is not read from the file.
                    // Checking it is what makes xpButton4_Click add log-book points.
                    lst_tip.Items.Add(new ListViewItem(new string[] { "FP", "" }));
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("The puncte_definite.txt file was unauthorised moved, removed or renamed");
                    // On a missing file the list stays hidden and the button keeps its "Points"
                    // text, so a later click tries again.
                    return;
                }
                lst_tip.Visible = true; xpButton4.Visible = true;
                xpButton3.Text = "Hide";
            }
            else
            {
                lst_tip.Visible = false;
                xpButton4.Visible = false;
                xpButton3.Text = "Points";
            }
        }

        private void xpButton4_Click(object sender, EventArgs e)//afisare puncte
        {
            try
            {
                // Splitting "key=value&key=value" on '&' gives one piece per parameter. Every
                // piece must contain '=', because Substring(0, -1) throws and the outer catch then
                // aborts the whole build.
                string[] s = argumente_vizualizare.Split(new char[] { '&' });
                //toate argumentele ar veni sub forma "param1=val1&param2=val2" -> prin split au valoarea 
                DateTime dela = new DateTime();
                DateTime panala = new DateTime();
                double lat_min = 0, lat_max = 0, long_min = 0, long_max = 0;
                string Id_user = "";
                string Id_grup = "";
                string Id_subgrup = "";
                string nr_masina = "";
                // A string of length 0 or 1 skips parsing, so dates stay at DateTime.MinValue,
                // bounds at 0 and ids empty. Keys match exactly and case-sensitively, and unknown
                // keys are ignored.
                if (argumente_vizualizare.Length > 1)
                for (int i = 0; i < s.Length; i++)
                    if (s[i].Substring(0, s[i].IndexOf("=")) == "dela") dela = DateTime.Parse(s[i].Substring(s[i].IndexOf("=") + 1).Replace("~", " ").Replace("_", ":"));
                    else if (s[i].Substring(0, s[i].IndexOf("=")) == "panala") panala = DateTime.Parse(s[i].Substring(s[i].IndexOf("=") + 1).Replace("~", " ").Replace("_", ":"));
                    else if (s[i].Substring(0, s[i].IndexOf("=")) == "lat_min") lat_min = Int32.Parse(s[i].Substring(s[i].IndexOf("=") + 1));
                    else if (s[i].Substring(0, s[i].IndexOf("=")) == "lat_max") lat_max = Int32.Parse(s[i].Substring(s[i].IndexOf("=") + 1));
                    else if (s[i].Substring(0, s[i].IndexOf("=")) == "long_min") long_min = Int32.Parse(s[i].Substring(s[i].IndexOf("=") + 1));
                    else if (s[i].Substring(0, s[i].IndexOf("=")) == "long_max") long_max = Int32.Parse(s[i].Substring(s[i].IndexOf("=") + 1));
                    else if (s[i].Substring(0, s[i].IndexOf("=")) == "Id_user") Id_user = s[i].Substring(s[i].IndexOf("=") + 1);
                    else if (s[i].Substring(0, s[i].IndexOf("=")) == "Id_grup") Id_grup = s[i].Substring(s[i].IndexOf("=") + 1);
                    else if (s[i].Substring(0, s[i].IndexOf("=")) == "Id_subgrup") Id_subgrup = s[i].Substring(s[i].IndexOf("=") + 1);
                    else if (s[i].Substring(0, s[i].IndexOf("=")) == "nr_masina") nr_masina = s[i].Substring(s[i].IndexOf("=") + 1);
                //afiseaza punctele daca e cazul
                bool foiparcurs = false;
                // Codes are wrapped in semicolons, as in ";H;FP;", so the later IndexOf(";" + code
                // + ";") matches whole codes only and never a prefix such as ";F".
                string arstr = ";";
                for (int item = 0; item < lst_tip.Items.Count; item++)
                    if (lst_tip.Items[item].Checked) arstr += lst_tip.Items[item].SubItems[0].Text + ";";
                if (arstr.IndexOf(";FP;") >= 0)
                {
                    // Log-book points need a car number of at least two characters, and dela and
                    // panala on the same calendar day. Otherwise the user is told and nothing is
                    // sent to the map.
                    if (nr_masina.Length < 2 || dela.Year.ToString() != panala.Year.ToString() || dela.Month.ToString() != panala.Month.ToString() || dela.Day.ToString() != panala.Day.ToString())
                    {
                        System.Windows.Forms.MessageBox.Show("If you want to see the points from tracking log book\nthen must choose only a single car\nand into one day interval!");
                        return;
                    }
                    foiparcurs = true;
                }

                 // A new document is built on each click, with a declaration, a Data root and a
                 // Puncte child that collects every Punct element added below.
                 xmldoc = new XmlDocument();
                 xmlnode = xmldoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
                 xmldoc.AppendChild(xmlnode);
                 date = xmldoc.CreateElement("", "Data", "");
                 xmldoc.AppendChild(date);
                 puncte = xmldoc.CreateElement("", "Puncte", "");
                 date.AppendChild(puncte);
                 // Opened without an existence check, so a missing clienti.txt ends in the outer
                 // catch's error message.
                 StreamReader clienti_fizici = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "clienti.txt");
                 string line1 = null; int nr=0;
                 while ((line1 = clienti_fizici.ReadLine()) != null)
                 {
                     nr++;
                     string[] s1 = line1.Split(new char[] { '\t' });
                     if (s1.Length < 21)
                     {
                         System.Windows.Forms.MessageBox.Show("Linia " + nr.ToString() +" din fisierul clienti.txt este prost formatata. Pana la remedierea acestui fapt nu pot fi vizualizati clientii. Daca nu puteti remedia acest fapt apelati la furnizorul soft-ului");
                     }
                     bool pentru = false; string x = "", y = "";
                     // Rows in the current locality use their stored X/Y columns 3 and 4. Other
                     // rows are converted from latitude and longitude in columns 9 and 10 only
                     // when column 10 + icapturat holds "1" (column 11 when icapturat is 1).
                     if (s1[1] == localitatea)
                     {
                         x = s1[3]; y = s1[4]; pentru = true;
                     }
                     else if (s1[10 + icapturat] == "1")
                     {
                         double[] xy = xy_from_latlon(localitatea, Double.Parse(s1[9]), Double.Parse(s1[10]));
                         // Converted points are kept only when both coordinates lie within ±76800;
                         // anything outside is skipped without notice.
                         if (xy[0] >= -76800 && xy[0] <= 76800 && xy[1] >= -76800 && xy[1] <= 76800)
                         {
                             // Coordinates are rounded to whole numbers before being written, e.g.
                             // 1234.6 becomes "1235".
                             x = Math.Round(xy[0]).ToString(); y = Math.Round(xy[1]).ToString(); pentru = true;
                         }
                     }

                     if (pentru == true)
                     {
                        // Only rows whose type code in column 8 is checked in lst_tip are written.
                        if (arstr.IndexOf(";" + s1[8] + ";") >= 0)
                        {
                           // The Id comes from the first lst_tip row with the same code; "001" is
                           // only the starting value before that search.
                           string Id = "001";
                           for (int i = 0; i < lst_tip.Items.Count; i++)
                           {
                              if (lst_tip.Items[i].SubItems[0].Text == s1[8])
                                 {
                                 Id = lst_tip.Items[i].SubItems[1].Text;
                                 break;
                                 }
                              }
                           // The Id becomes part of the tag name, e.g. "Punct003", so it must
                           // consist of characters valid in an XML name, or CreateElement throws.
                           punct = xmldoc.CreateElement("", "Punct" + Id, "");
                           puncte.AppendChild(punct);
                           elemente = xmldoc.CreateElement("", "X", "");
                           xmltext = xmldoc.CreateTextNode(x);
                           elemente.AppendChild(xmltext);
                           punct.AppendChild(elemente);
                           elemente = xmldoc.CreateElement("", "Y", "");
                           xmltext = xmldoc.CreateTextNode(y);
                           elemente.AppendChild(xmltext);
                           punct.AppendChild(elemente);
                           elemente = xmldoc.CreateElement("", "Adresa", "");
                           // The address in column 2 gets the fixed suffix ";;4;" appended.
                           xmltext = xmldoc.CreateTextNode(s1[2] + ";;4;");
                           elemente.AppendChild(xmltext);
                           punct.AppendChild(elemente);
                           elemente = xmldoc.CreateElement("", "Nume", "");
                           xmltext = xmldoc.CreateTextNode(s1[0]);
                           elemente.AppendChild(xmltext);
                           punct.AppendChild(elemente);
                           elemente = xmldoc.CreateElement("", "Tip", "");
                           xmltext = xmldoc.CreateTextNode(s1[8]);
                           elemente.AppendChild(xmltext);
                           punct.AppendChild(elemente);
                           elemente = xmldoc.CreateElement("", "Telefon", "");
                           // Packs the two phone columns 5 and 6 into one value, as
                           // "d=<col5>;t=<col6>".
                           xmltext = xmldoc.CreateTextNode("d=" + s1[5] + ";t=" + s1[6]);
                           elemente.AppendChild(xmltext);
                           punct.AppendChild(elemente);
                           elemente = xmldoc.CreateElement("", "Id", "");
                           // Id, Sigla and WWW are written with the same constant values for every
                           // point.
                           xmltext = xmldoc.CreateTextNode("1");
                           elemente.AppendChild(xmltext);
                           punct.AppendChild(elemente);
                           elemente = xmldoc.CreateElement("", "Sigla", "");
                           xmltext = xmldoc.CreateTextNode("1");
                           elemente.AppendChild(xmltext);
                           punct.AppendChild(elemente);
                           elemente = xmldoc.CreateElement("", "WWW", "");
                           xmltext = xmldoc.CreateTextNode("ff");
                           elemente.AppendChild(xmltext);
                           punct.AppendChild(elemente);
                        }
                     }
                 }
                 clienti_fizici.Close();
                 // The log file path uses unpadded numbers, so the third month's fifth day is read
                 // from folder 3, file 5.txt. If the file is absent, only client points are sent.
                 if (foiparcurs && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "foiparcurs" + Path.DirectorySeparatorChar + dela.Year.ToString() + Path.DirectorySeparatorChar + dela.Month.ToString() + Path.DirectorySeparatorChar + dela.Day.ToString() + ".txt"))
                 {
                     //foile de parcurs sunt puncte care nu sunt trecute explicit in fisierul clienti.txt
                     //iau lista clientilor (nume, tip)
                     StreamReader clienti_fizici2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "clienti.txt");
                     string line12 = null; string lista_puncte = "";
                     while ((line12 = clienti_fizici2.ReadLine()) != null)
                     {
                         string[] s1 = line12.Split(new char[] { '\t' });
                         // Collects "name\ttype" from columns 0 and 8 of every client row, so log
                         // entries can be given a type by matching names.
                         lista_puncte += (lista_puncte.Length > 0 ? "\n" : "") + s1[0] + "\t" + s1[8];
                     }
                     clienti_fizici2.Close();
                     string[] all_puncte = lista_puncte.Split(new char[]{'\n'});
                     //iau fisierul de foi de parcurs pentru ziua aleasa
                     lista_puncte="";
                     StreamReader fisier = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "foiparcurs" + Path.DirectorySeparatorChar + dela.Year.ToString() + Path.DirectorySeparatorChar + dela.Month.ToString() + Path.DirectorySeparatorChar + dela.Day.ToString() + ".txt");
                     line12 = null; 
                     while ((line12 = fisier.ReadLine()) != null)
                     {
                        string[] s1 = line12.Split(new char[] { '\t' });
                        // Keeps only log rows whose column 1 is the current locality and whose
                        // column 5 is the chosen car number.
                        if (s1[1] == localitatea && s1[5] == nr_masina)
                        {
                           string Id = "001"; string tip_punct = "";
                           // The first client with the same name supplies the type and its Id. An
                           // entry with no matching client keeps Id "001" and an empty Tip.
                           for (int i = 0; i < all_puncte.Length; i++)
                           {
                              string[] s2 = all_puncte[i].Split(new char[] { '\t' });
                              if (s1[0] == s2[0])
                              {
                                 tip_punct = s2[1];
                                 for (int j = 0; j < lst_tip.Items.Count; j++)
                                 {
                                    if (lst_tip.Items[j].SubItems[0].Text == s2[1])
                                    {
                                       Id = lst_tip.Items[j].SubItems[1].Text;
                                       break;
                                    }
                                 }
                                 break;
                              }
                           }
                           //insereaza punct pe harta
                           punct = xmldoc.CreateElement("", "Punct" + Id, "");
                           puncte.AppendChild(punct);
                           elemente = xmldoc.CreateElement("", "X", "");
                           // Log coordinates are taken as written from columns 11 and 12, with no
                           // range check or conversion.
                           xmltext = xmldoc.CreateTextNode(s1[11]);
                           elemente.AppendChild(xmltext);
                           punct.AppendChild(elemente);
                           elemente = xmldoc.CreateElement("", "Y", "");
                           xmltext = xmldoc.CreateTextNode(s1[12]);
                           elemente.AppendChild(xmltext);
                           punct.AppendChild(elemente);
                           elemente = xmldoc.CreateElement("", "Adresa", "");
                           xmltext = xmldoc.CreateTextNode(s1[2] + ";;4;");
                           elemente.AppendChild(xmltext);
                           punct.AppendChild(elemente);
                           elemente = xmldoc.CreateElement("", "Nume", "");
                           xmltext = xmldoc.CreateTextNode(s1[0]);
                           elemente.AppendChild(xmltext);
                           punct.AppendChild(elemente);
                           elemente = xmldoc.CreateElement("", "Tip", "");
                           xmltext = xmldoc.CreateTextNode(tip_punct);
                           elemente.AppendChild(xmltext);
                           punct.AppendChild(elemente);
                           elemente = xmldoc.CreateElement("", "Telefon", "");
                           // The phone field for log entries joins columns 3 and 4 with a hyphen
                           // instead of using the "d=...;t=..." form.
                           xmltext = xmldoc.CreateTextNode(s1[3] + "-" + s1[4]);
                           elemente.AppendChild(xmltext);
                           punct.AppendChild(elemente);
                           elemente = xmldoc.CreateElement("", "Id", "");
                           xmltext = xmldoc.CreateTextNode("1");
                           elemente.AppendChild(xmltext);
                           punct.AppendChild(elemente);
                           elemente = xmldoc.CreateElement("", "Sigla", "");
                           xmltext = xmldoc.CreateTextNode("1");
                           elemente.AppendChild(xmltext);
                           punct.AppendChild(elemente);
                           elemente = xmldoc.CreateElement("", "WWW", "");
                           xmltext = xmldoc.CreateTextNode("ff");
                           elemente.AppendChild(xmltext);
                           punct.AppendChild(elemente);
                        }
                     }
                     fisier.Close();
                 }
                 try
                 {
                    // The temp folder must already exist. A failed save or load is reported by
                    // this inner catch, and the Flash variables are then left unset.
                    xmldoc.Save(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "puncte.xml");
                    // Loading as plain text puts the whole XML file into container.Text, so it can
                    // be passed to the movie as a single string.
                    container.LoadFile(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "puncte.xml", RichTextBoxStreamType.PlainText);
                    // The XML text is set first and "gata" second, so _root.puncte changes only
                    // after _root.temp already holds the data.
                    axShockwaveFlash1.SetVariable("_root.temp", container.Text);//sa proceseze intrun singur pas, si sa nu-l lase sa astepte datele setate sa fie preluate...
                    axShockwaveFlash1.SetVariable("_root.puncte", "gata");
                }
                 catch (Exception ex)
                 { System.Windows.Forms.MessageBox.Show(ex.ToString()); }
                 return;
             }
             catch (Exception ex)
             {
                // Any parse, file or index error from the steps above lands here, and the map
                // keeps whatever points it had before.
                System.Windows.Forms.MessageBox.Show("Eroare:\r\n" + ex.ToString());
                return;
             }
        }

        private void xpButton5_Click(object sender, EventArgs e)
        {
            // Same toggle pattern as the Points button, but nothing is loaded; it only shows or
            // hides the events list and its button.
            if (xpButton5.Text == "Events")
            {
                lst_ev.Visible = true; xpButton6.Visible = true;
                xpButton5.Text = "Hide";
            }
            else
            {
                lst_ev.Visible = false; xpButton6.Visible = false;
                xpButton5.Text = "Events";
            }

        }
    }
}
