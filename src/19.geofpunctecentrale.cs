/*
 * Two button handlers for this form. The first requires a county to be selected. It downloads that
 * county's locality list over HTTP from the server host held in upsloggeofpuncte, and stages the
 * download in temp/codloco.txt so the gtext box can load it. It then fills an adresa_centrala
 * dialog with the localities and opens it modally. The second copies this form's point types and
 * maps into an export_clienti dialog and opens it modally.
 */
namespace SELNODEX
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    public partial class geofpunctecentrale : Form
    {
        private void xpButton6_Click(object sender, EventArgs e)
        {
            if (this.judet.SelectedIndex < 0)
            {
                MessageBox.Show("Alegeti mai intai judetul!");
            }
            else
            {
                // The server host is the third tab-separated field. If there are fewer fields, the
                // index error is raised inside the try below and reported as a server error.
                string[] strArray = this.upsloggeofpuncte.Split(new char[] {'\t'});
                try
                {
                    new System.Net.WebClient().DownloadFile(("http://" + strArray[2] + "/gps/codloco.php?judet=" + this.judet.Text), string.Concat(new object[] { Environment.CurrentDirectory, Path.DirectorySeparatorChar.ToString(), "temp", Path.DirectorySeparatorChar.ToString(), "codloco.txt" }));
                    this.gtext.LoadFile(string.Concat(new object[] { Environment.CurrentDirectory, Path.DirectorySeparatorChar.ToString(), "temp", Path.DirectorySeparatorChar.ToString(), "codloco.txt" }), RichTextBoxStreamType.PlainText);
                }
                catch (Exception exception)
                {
                    string str = exception.ToString();
                    // Removes the text between " in " and the last backslash so that only the file
                    // name remains. For example, " in C:\x\a.cs" becomes " in a.cs". The check
                    // below skips the trim when the backslash does not come after " in ".
                    int inIndex = str.LastIndexOf(" in ");
                    int slashIndex = str.LastIndexOf(@"\");
                    if ((inIndex >= 0) && ((slashIndex - inIndex - 3) > 0))
                    {
                        str = str.Remove(inIndex + 4, (slashIndex - inIndex) - 3);
                    }
                    MessageBox.Show("Server sau pagina indisponibila\n  Eroare:\r\n\r\n" + str);
                    return;
                }
                // A response containing "Errors" anywhere is treated as a database error.
                if (this.gtext.Text.IndexOf("Errors") >= 0)
                {
                    MessageBox.Show("Eroare de comunicare cu baza de date\r\n\tEroare:\r\n\r\n" + this.gtext.Text.Replace("Errors:", ""));
                }
                else
                {
                    // Both "<>" and newlines separate entries. Trimming outer newlines drops empty
                    // first and last items, but empty interior entries stay.
                    string[] strArray2 = this.gtext.Text.Replace("<>", "\n").Trim(new char[] { '\n' }).Split(new char[] { '\n' });
                    adresa_centrala central = new adresa_centrala(this, null) {
                        server = strArray[2]
                    };
                    central.localitati.Items.Clear();
                    for (int i = 0; i < strArray2.Length; i++)
                    {
                        central.localitati.Items.Add(strArray2[i]);
                    }
                    central.judet.Text = this.judet.Text;
                    central.Text = this.adresa.Text;
                    central.cineeparinte = "1";
                    central.ShowDialog();
                }
            }
        }

        private void xpButton7_Click(object sender, EventArgs e)
        {
            export_clienti clienti = new export_clienti(this.parinte);
            clienti.tipuri.Items.Clear();
            clienti.harti.Items.Clear();
            for (int i = 0; i < this.tippunct.Items.Count; i++)
            {
                clienti.tipuri.Items.Add(this.tippunct.Items[i].ToString());
            }
            for (int j = 0; j < this.cbx_harta.Items.Count; j++)
            {
                clienti.harti.Items.Add(this.cbx_harta.Items[j].ToString());
            }
            // A first item is selected only when the list is non-empty, since setting index 0 on
            // an empty list throws.
            if (clienti.tipuri.Items.Count > 0)
            {
                clienti.tipuri.SelectedIndex = 0;
            }
            if (clienti.harti.Items.Count > 0)
            {
                clienti.harti.SelectedIndex = 0;
            }
            clienti.ShowDialog();
        }
    }
}
