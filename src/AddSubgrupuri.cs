/*
 * Shows a small dialog that adds a subgroup. It validates the typed name and details through the
 * owning EditGroup, sends them to the server chosen in that parent as an HTTP GET, and saves the
 * reply to temp/updates.txt. The reply is then loaded into the parent's container, and on success
 * a row with the returned value and the name is added to the parent's subgroup list. At
 * construction the dialog translates its own captions from the config files, using ProcessControls
 * to replace every exact-matching text in its control tree.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using AxShockwaveFlashObjects;
using System.Net;
using Internet;
using System.Data.SqlClient;
using Joaqs.UI;

namespace SELNODEX
{
    public class AddSubgrupuri : Form
    {
        private Label label1;

        private XpButton SaveGrup;

        private XpButton ExitGrup;

        /// <summary>
        /// The owning form supplies the validation, the tab-separated server list, the selected
        /// server, the user name, the container that holds the reply, and the subgroup list.
        /// </summary>
        private EditGroup parinte;

        private XpTextBox DenumireText;

        private Label label2;

        private XpTextBox Descriere;

        /// <summary>
        /// Language name read from the settings file; while it stays "romana" no translation is
        /// applied.
        /// </summary>
        internal string limbaj = "romana";

        /// <summary>
        /// Number of the language from limbaje.txt; it selects column index_limbaj + 3 of
        /// meniu.txt, and 0 means no translation.
        /// </summary>
        internal int index_limbaj = 0;

        private System.ComponentModel.Container components = null;

        public AddSubgrupuri(EditGroup parinte)
        {
            this.parinte = parinte;
            InitializeComponent();
            // This must run after InitializeComponent, because it only rewrites the texts of
            // controls that already exist.
            setlanguage(0, "", "");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SaveGrup = new Joaqs.UI.XpButton();
            this.ExitGrup = new Joaqs.UI.XpButton();
            this.DenumireText = new Joaqs.UI.XpTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Descriere = new Joaqs.UI.XpTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.SaveGrup.BackColor = System.Drawing.Color.White;
            this.SaveGrup.ForeColor = System.Drawing.Color.Black;
            this.SaveGrup.Location = new System.Drawing.Point(46, 88);
            this.SaveGrup.Name = "SaveGrup";
            this.SaveGrup.Size = new System.Drawing.Size(91, 23);
            this.SaveGrup.TabIndex = 0;
            this.SaveGrup.Text = "Save";
            this.SaveGrup.UseVisualStyleBackColor = false;
            this.SaveGrup.Click += new System.EventHandler(this.SaveGrup_Click);

            this.ExitGrup.ForeColor = System.Drawing.Color.Black;
            this.ExitGrup.Location = new System.Drawing.Point(156, 88);
            this.ExitGrup.Name = "ExitGrup";
            this.ExitGrup.Size = new System.Drawing.Size(91, 23);
            this.ExitGrup.TabIndex = 0;
            this.ExitGrup.Text = "Exit";
            this.ExitGrup.Click += new System.EventHandler(this.ExitGrup_Click);

            this.DenumireText.BackColor = System.Drawing.Color.PapayaWhip;
            this.DenumireText.ForeColor = System.Drawing.Color.Black;
            this.DenumireText.Location = new System.Drawing.Point(90, 10);
            this.DenumireText.Name = "DenumireText";
            this.DenumireText.Size = new System.Drawing.Size(202, 20);
            this.DenumireText.TabIndex = 1;

            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(0, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "Subgroup";

            this.Descriere.BackColor = System.Drawing.Color.PapayaWhip;
            this.Descriere.ForeColor = System.Drawing.Color.Black;
            this.Descriere.Location = new System.Drawing.Point(90, 50);
            this.Descriere.Name = "Descriere";
            this.Descriere.Size = new System.Drawing.Size(202, 20);
            this.Descriere.TabIndex = 1;

            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(0, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "Details";
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);

            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(292, 121);
            this.Controls.Add(this.DenumireText);
            this.Controls.Add(this.SaveGrup);
            this.Controls.Add(this.ExitGrup);
            this.Controls.Add(this.Descriere);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "AddSubgrupuri";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add Subgroup";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Replaces only exact matches of oldt, walking depth first. It also covers the menu items
        /// of any MenuStrip and the column headers of any ListView found along the way.
        /// </summary>
        public void ProcessControls(Control ctrl, string oldt, string newt)
        {
            if (ctrl.Text == oldt)
            {
                ctrl.Text = newt;
            }
            foreach (Control c in ctrl.Controls)
            {
                if (c.Text == oldt)
                {
                    c.Text = newt;
                }
                // The type is found by its lowercased full name, for example
                // "system.windows.forms.menustrip" contains "menustrip".
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                {
                    this.SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
                }
                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    foreach (ColumnHeader h in ((ListView)c).Columns)
                    {
                        if (h.Text == oldt)
                        {
                            h.Text = newt;
                        }
                    }
                }
                // The recursion checks c.Text again as ctrl. After a replacement that text is
                // already newt, so it only matches again when newt equals oldt.
                ProcessControls(c, oldt, newt);
            }
        }

        /// <summary>
        /// Items that are not ToolStripMenuItem, such as separators, fail the as-cast and are
        /// skipped. Submenus are walked recursively. An exception shows a message box and ends the
        /// walk.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
            try
            {
                foreach (object obj in dropDownItems)
                {
                    ToolStripMenuItem item = obj as ToolStripMenuItem;
                    if (item != null)
                    {
                        if (item.Text == oldt)
                        {
                            item.Text = newt;
                        }
                        if (item.HasDropDownItems)
                            SetToolStripItems(item.DropDownItems, oldt, newt);
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// With tip 0 the language comes from config/setari_curente.txt. With any other tip the
        /// captions are switched directly from language oldL to newL, and nothing happens when the
        /// two are equal.
        /// </summary>
        internal void setlanguage(int tip, string oldL, string newL)
        {
            string text2;
            if (tip == 0)
            {
                text2 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt";
                if (File.Exists(text2))
                {
                    text2 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt";
                    StreamReader streamReader = File.OpenText(text2);
                    while ((text2 = streamReader.ReadLine()) != null)
                    {
                        // The line must start with "Limbaj:" and be longer than 8 characters.
                        // Substring(7) drops the prefix and the trims remove spaces and tabs, so
                        // "Limbaj:\tenglish" gives "english".
                        if (text2.IndexOf("Limbaj:") == 0 && text2.Length > 8)
                        {
                            limbaj = text2.Substring(7).Trim().Trim("\t".ToCharArray());
                            if (limbaj != "romana")
                            {
                                text2 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt";
                                if (File.Exists(text2))
                                {
                                    text2 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt";
                                    StreamReader streamReader2 = File.OpenText(text2);
                                    string[] fields = null;
                                    while ((text2 = streamReader2.ReadLine()) != null)
                                    {
                                        // Each line of limbaje.txt is "number<TAB>name", and the
                                        // first line whose name matches wins.
                                        fields = text2.Split("\t".ToCharArray());
                                        if (fields.Length > 1 && fields[1] == limbaj)
                                        {
                                            // A non-numeric number column makes Convert.ToInt32
                                            // throw.
                                            index_limbaj = Convert.ToInt32(fields[0]);
                                            break;
                                        }
                                    }
                                    streamReader2.Close();
                                }
                                // If the language was not found, index_limbaj stays 0 and the
                                // captions keep their designer texts.
                                if (index_limbaj > 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                                {
                                    text2 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt";
                                    StreamReader streamReader3 = File.OpenText(text2);
                                    string[] fields2 = null;
                                    while ((text2 = streamReader3.ReadLine()) != null)
                                    {
                                        fields2 = text2.Split("\t".ToCharArray());
                                        // Column 3 holds the base text and column index+3 holds
                                        // its translation. With index 2, for example, the text in
                                        // column 3 becomes the text in column 5. The length test
                                        // skips lines that lack that column.
                                        if (fields2.Length > index_limbaj + 3) ProcessControls(this, fields2[3], fields2[index_limbaj + 3]);
                                    }
                                    streamReader3.Close();
                                }
                            }
                        }
                    }
                    streamReader.Close();
                }
            }
            else
            {
                if (oldL != newL)
                {
                    text2 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt";
                    if (File.Exists(text2))
                    {
                        text2 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt";
                        StreamReader streamReader = File.OpenText(text2);
                        string[] fields = null;
                        // -1 marks a language not found. Because of the else, a line matching oldL
                        // is never tested against newL.
                        int limbaj_index = -1, limbaj_index1 = -1;
                        while ((text2 = streamReader.ReadLine()) != null)
                        {
                            fields = text2.Split("\t".ToCharArray());
                            if (fields.Length > 1 && fields[1] == oldL)
                            {
                                limbaj_index = int.Parse(fields[0]);
                            }
                            else
                            {
                                if (fields.Length > 1 && fields[1] == newL)
                                {
                                    limbaj_index1 = int.Parse(fields[0]);
                                }
                            }
                        }
                        streamReader.Close();
                        if (limbaj_index >= 0 && limbaj_index1 >= 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                        {
                            text2 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt";
                            StreamReader streamReader3 = File.OpenText(text2);
                            string[] fields2 = null;
                            while ((text2 = streamReader3.ReadLine()) != null)
                            {
                                fields2 = text2.Split("\t".ToCharArray());
                                // Both columns must exist on the line. With oldL at index 1 and
                                // newL at index 2, the text in column 4 is replaced by the text in
                                // column 5.
                                if (fields2.Length > Math.Max(limbaj_index, limbaj_index1) + 3) ProcessControls(this, fields2[limbaj_index + 3], fields2[limbaj_index1 + 3]);
                            }
                            streamReader3.Close();
                        }
                    }
                }
            }
        }

        private void SaveGrup_Click(object sender, EventArgs e)
        {
            // If either field fails the parent's check, the method returns before anything is
            // sent.
            if (!parinte.VerificareCaractere(DenumireText.Text, 1))
            {
                return;
            }
            if (!parinte.VerificareCaractere(Descriere.Text, 1))
            {
                return;
            }
            try
            {
                // The parent's server selector index picks the host from the tab-separated list.
                // An index outside the list throws and is reported by the catch below.
                string[] servere = parinte.servere.Split('\t');
                WebClient webClient = new WebClient();
                // All three values are URL-escaped. The reply overwrites temp/updates.txt on every
                // save.
                webClient.DownloadFile(string.Concat("http://", servere[parinte.server.SelectedIndex], "/gps/update_g_sg.php?usss=", Uri.EscapeDataString(parinte.user.Text), "&tip=adsg&subgrup=", Uri.EscapeDataString(DenumireText.Text), "&descriere=", Uri.EscapeDataString(Descriere.Text)), Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "updates.txt");
                // The reply is loaded as plain text into the parent's container, whose Text is
                // read after the try.
                parinte.container.LoadFile(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "updates.txt", RichTextBoxStreamType.PlainText);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "SaveGrup_Click", MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
            string raspuns = parinte.container.Text;

            // The ordinal prefix test requires the reply to start with exactly "<html><body>OK".
            // Otherwise the wrapper tags are stripped and the rest is shown as the message.
            if (!parinte.container.Text.StartsWith("<html><body>OK", StringComparison.Ordinal))
            {
                MessageBox.Show(raspuns.Replace("<html><body>", "").Replace("</body></html>", ""));
                return;
            }
            // Whatever follows OK becomes the first column of the new row. For example,
            // "<html><body>OK17</body></html>" gives "17", with the subgroup name as the second
            // column.
            raspuns = raspuns.Replace("<html><body>OK", "").Replace("</body></html>", "");
            parinte.lst_subgrupuri.Items.Add(new ListViewItem(new string[]
            {
                raspuns,
                DenumireText.Text
            }));
        }

        private void ExitGrup_Click(object sender, EventArgs e)
        {
            // Closes the dialog without sending anything; rows already added to the parent list
            // stay there.
            base.Close();
        }
    }
}
