/*
 * Runs the language, fiscal-sheet, OBD, zone-group and consumption menu items of the main form.
 * Choosing Arabic rewrites the Limbaj line of config/setari_curente.txt, asks setlanguage to move
 * control texts from the current language to Arabic, and only then updates the shared limbaj
 * field. The other items open their forms with this form as owner. The consumption form gets the
 * server, the car names from masini.txt and the makes read from a web page before it is shown
 * modally.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using Internet;
using System.Net.Sockets;
using MySQLDriverCS;
using Microsoft.Win32;




#endregion

namespace SELNODEX
{
	/// <summary>
	/// Descriere forma.
	/// </summary>
	/// 
	public partial class Form1 : System.Windows.Forms.Form
	{
        private void arabaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Choosing the language already active leaves the settings file and the control texts
            // untouched.
            if (limbaj != "araba")
            {
                //fisier texte
                if (!File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt"))
                {
                    using (StreamWriter tsw = File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt"))
                    {
                        // The reader splits on the colon position: for "Limbaj:\taraba",
                        // Substring(7) gives "\taraba" and trimming tabs leaves "araba".
                        tsw.WriteLine("Limbaj:" + "\t" + "araba");
                        tsw.Flush();
                        tsw.Close();
                    }
                }
                else
                {
                    // The settings are copied line by line into a temporary file, so every other
                    // setting survives while the language line is replaced.
                    using (StreamWriter tsw = File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente_tmp.txt"))
                    {
                        StreamReader tsr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt");
                        string s = null;
                        while ((s = tsr.ReadLine()) != null)
                        {
                            // The match is on "Limbaj" at the start of a line, without the colon,
                            // so every line beginning that way is replaced.
                            if (s.IndexOf("Limbaj") == 0)
                            {
                                tsw.WriteLine("Limbaj:" + "\t" + "araba");
                                tsw.Flush();
                            }
                            else
                            {
                                tsw.WriteLine(s);
                                tsw.Flush();
                            }			
                        }
                        tsr.Close();
                        tsw.Close();
                    }
				
                    // The old file is deleted first because File.Move fails when the target name
                    // already exists.
                    File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt");
                    File.Move(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente_tmp.txt",                    Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt");
                }
                //inlocuirile de cod
                setlanguage(1, limbaj, "araba");
                // limbaj changes only after setlanguage, which receives the previous value as its
                // first language.
                limbaj = "araba"; //ok, am schimbat limba		
            }//verificam sa nu fie aceeasi limba
        }

        //foi fiscale
        private void foiFiscaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FoiFiscale ffiscale = new FoiFiscale(this);
            ffiscale.ShowDialog();
        }

        //modul OBD
        private void oBDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OBD obd = new OBD(this);
            obd.ShowDialog();
        }

        //geofence-uri centrale, dupa logarea punctelor (ca butonul Puncte din Form_swf)
        private void grupuriDeZoneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing opens unless the points login succeeds.
            if (!autentificare_puncte()) return;
            try
            {
                // The form is modeless and any exception from building or showing it is swallowed
                // without a message.
                geof_centrale gc = new geof_centrale(upsloggeofpuncte, firma);
                gc.Show();
            }
            catch { }
        }

        //consumuri
        private void consumuriToolStripMenuItem_Click(object sender, EventArgs e)
        {
            deschide_consum(false);
        }

        // Grafice›Viteza and Grafice›Acceleratie: the speed and acceleration graphs are on the
        // Rapoarte tab of Consum.
        private void graficeConsum_Click(object sender, EventArgs e)
        {
            deschide_consum(true);
        }

        /// <summary>
        /// With rapoarte true the form opens on its last tab instead of the default one.
        /// </summary>
        private void deschide_consum(bool rapoarte)
        {
            // The server value is handed over before ShowDialog so the form has it from the start.
            Consum c = new Consum(this); //face instanta pt form
            c.server = server;
            try
            {
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "masini.txt"))
                {
                    StreamReader masini_fisier = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "masini.txt");
                    string line = null;
                    // Each line, blank ones too, becomes one car entry of the four car lists.
                    while ((line = masini_fisier.ReadLine()) != null)
                    {
                        c.masina.Items.Add(line);
                        c.masina_basic.Items.Add(line);
                        c.masina_detalii.Items.Add(line);
                        c.carIoCombo.Items.Add(line);
                    }
                    masini_fisier.Close();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("The masini.txt file was unauthorised moved, removed or renamed!");
                }
                // The makes, which start the make -> model -> type chain of the Basic tab.
                try
                {
                    // The page is saved to temp/marci.txt and the text after "<body>" is split on
                    // "<br>"; for "<body>A<br>B<br></body></html>" this yields "A", "B" and an
                    // empty piece, which is skipped.
                    new System.Net.WebClient().DownloadFile("http://www.fleetdemo.example/demo/damarci.php", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "marci.txt");
                    string codhtml = File.ReadAllText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "marci.txt");
                    codhtml = codhtml.Substring(codhtml.IndexOf("<body>") + 6).Replace("</body></html>", "").Replace("<br>", "\n");
                    foreach (string marca in codhtml.Split('\n'))
                        if (marca.Length > 0) c.marca.Items.Add(marca);
                }
                catch (Exception err)
                {
                    // A failed download or parse shows the full exception, and the form still
                    // opens without makes.
                    MessageBox.Show(err.ToString());
                }
                // TabCount - 1 is the last tab: with four tabs it selects index 3.
                if (rapoarte) c.tabcontrol.SelectedIndex = c.tabcontrol.TabCount - 1;
                // The dialog opens even when masini.txt is missing, with empty car lists.
                c.ShowDialog();
            }
            catch { }
        }
    }
}
