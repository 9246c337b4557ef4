/*
 * Builds the Consum form: the field block holds its controls plus a few shared values, and the
 * constructor fills several list controls from a text file laid out with HTML-like tags. The
 * constructor loads temp/cars.txt into a rich text box and splits its body into six sections by
 * header markers. It loads cars, groups, subgroups, group-subgroup links, subgroup-car links and
 * firms into their own lists. It then walks those link lists to write, for every car, the display
 * names of the groups it reaches through its subgroups. Finally it loads saved rows from
 * estimcons.txt, or creates that file empty when it is absent.
 */
using Joaqs.UI;
namespace SELNODEX {
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;

    public partial class Consum : System.Windows.Forms.Form {
        /// <summary>
        /// Controls marked internal can be reached by other classes in the same assembly; the
        /// private ones only from this form.
        /// </summary>
        internal System.Windows.Forms.ComboBox masina;
        private System.Windows.Forms.TextBox vmin;
        private System.Windows.Forms.TextBox ralanti;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox vmax;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox consumul;
        private Joaqs.UI.XpButton add;
        private Joaqs.UI.XpButton remove;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox referinta;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox ddemaraj;
        private System.Windows.Forms.TextBox sdemaraj;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private Joaqs.UI.XpButton save;
        private System.Windows.Forms.ListBox intervale;
        private System.Windows.Forms.Label label13;
        private Joaqs.UI.XpButton xpButton1;
        private System.Windows.Forms.RichTextBox gtext;
        private Joaqs.UI.XpButton bonuri;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private Joaqs.UI.XpButton xpButton2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private Joaqs.UI.XpButton xpButton3;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label label24;
        private Joaqs.UI.XpButton xpButton5;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private Joaqs.UI.XpButton xpButton6;
        internal System.Windows.Forms.TabControl tabcontrol;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        internal System.Windows.Forms.ComboBox TypeCombo;
        private System.Windows.Forms.Label label30;
        internal System.Windows.Forms.ComboBox marca;
        internal System.Windows.Forms.ComboBox model;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        internal System.Windows.Forms.ComboBox masina_basic;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.NumericUpDown viteze;
        private System.Windows.Forms.NumericUpDown capacitate;
        internal System.Windows.Forms.ComboBox masina_detalii;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private Joaqs.UI.XpButton xpButton4;
        private Joaqs.UI.XpButton xpButton8;
        private System.Windows.Forms.TextBox randament;
        private System.Windows.Forms.TextBox capcal;
        private System.Windows.Forms.TextBox sporstart;
        private System.Windows.Forms.TextBox cfaer;
        private System.Windows.Forms.TextBox cfroti;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox ralant;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.NumericUpDown masa;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TabPage tabPage7;
        internal System.Windows.Forms.ListView senzori;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        internal System.Windows.Forms.ComboBox carIoCombo;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private Joaqs.UI.XpButton xpButton9;
        internal string limbaj = "romana";
        internal int index_limbaj = 0;
        internal string server = "";
        /// <summary>
        /// Runs parallel to grup.Items. Entry i holds the first and third ';' fields of the group
        /// row whose second field is grup.Items[i], so a group id can be mapped to its display name
        /// by index. It stays null unless the constructor parses a body containing a &lt;br&gt;.
        /// </summary>
        internal string[] GroupLookup = null;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox rezervor;
        internal Form1 parinte = null;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.ComboBox subgrup;
        private System.Windows.Forms.ComboBox grup;
        private XpDateTimePicker dela;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label57;
        private XpDateTimePicker panala;
        internal System.Windows.Forms.ListView carlist;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.CheckBox carcheck;
        private System.Windows.Forms.Label label54;
        private Joaqs.UI.XpButton xpButton29;
        private Joaqs.UI.XpButton xpButton23;
        private Joaqs.UI.XpButton xpButton7;
        private Joaqs.UI.XpButton xpButton14;
        private System.Windows.Forms.ListView lst_grupuri;
        private System.Windows.Forms.ColumnHeader columnHeader81;
        private System.Windows.Forms.ColumnHeader columnHeader82;
        private System.Windows.Forms.ListView grupuri_subgrupuri;
        private System.Windows.Forms.ColumnHeader columnHeader85;
        private System.Windows.Forms.ColumnHeader columnHeader86;
        private System.Windows.Forms.ListView subgrupuri_masini;
        private System.Windows.Forms.ColumnHeader columnHeader87;
        private System.Windows.Forms.ColumnHeader columnHeader88;
        private System.Windows.Forms.ListView lst_subgrupuri;
        private System.Windows.Forms.ColumnHeader columnHeader89;
        private System.Windows.Forms.ColumnHeader columnHeader90;
        private System.Windows.Forms.ListView lst_masini;
        private System.Windows.Forms.ColumnHeader columnHeader83;
        private System.Windows.Forms.ColumnHeader columnHeader84;
        private System.Windows.Forms.ListView firme;
        private System.Windows.Forms.ColumnHeader columnHeader91;
        private System.Windows.Forms.ColumnHeader columnHeader92;
        /// <summary>
        /// The constructor uses this as a buffer: cars.txt is loaded into it as plain text, and its
        /// Text is then parsed.
        /// </summary>
        private System.Windows.Forms.RichTextBox container;
        private XpButton xpButton10;
        internal System.Windows.Forms.ListView regac;
        private System.Windows.Forms.ColumnHeader columnHeader79;
        private System.Windows.Forms.ColumnHeader columnHeader80;
        internal System.Windows.Forms.ListView regvit;
        private System.Windows.Forms.ColumnHeader columnHeader102;
        private System.Windows.Forms.ColumnHeader columnHeader103;
        /// <summary>
        /// Filled from estimcons.txt by the constructor; only lines with exactly seven
        /// tab-separated fields become rows.
        /// </summary>
        private System.Windows.Forms.ListView estimcons;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private XpButton xpButton11;
        private XpButton xpButton12;
        private XpButton xpButton13;
        private InputTextBox inputTextBox1;
        private ColumnHeader columnHeader11;
        private XpButton xpButton15;
        private XpButton xpButton16;
        private XpButton xpButton17;
        private InputTextBox inputTextBox2;
        private XpButton xpButton18;
        private InputTextBox inputTextBox3;
        private Label label5;
        /// <summary>
        /// Holds non-control components; Dispose releases it only when disposing is true.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public Consum(Form1 parinte) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            setlanguage(0, "", "");
            // Assigned after setlanguage, so that call still sees this field at its null default.
            this.parinte = parinte;
            // The file is read from a temp folder under the working directory, not the
            // executable's folder; LoadFile throws if the file cannot be opened, and construction
            // then fails.
            container.LoadFile(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "cars.txt", RichTextBoxStreamType.PlainText);
            // Keeps everything after the "<body>" tag; the +6 skips the six characters of the tag
            // itself.
            string cont = container.Text.Substring(container.Text.IndexOf("<body>") + 6);
            // If no "<br>" appears after the first character, the body is treated as a plain
            // message. It is shown with the closing tags removed, and none of the lists are
            // filled.
            if (cont.IndexOf("<br>") < 1) MessageBox.Show(cont.Replace("</body></html>", ""));
            else {
                // Turns each section header into a newline and every remaining <br> into a tab.
                // Order matters: "<br>Subgrupuri-Masini<br>" must become a newline before
                // "Masini<br>" is deleted, or that deletion would break the header apart. Deleting
                // "Masini<br>" also drops the cars header, so the cars become section 0.
                cont = cont.Substring(0, cont.IndexOf("</body>")).Replace("<br>Firme<br>", "\n").Replace("<br>Subgrupuri-Masini<br>", "\n").Replace("Masini<br>", "").Replace("<br>Grupuri<br>", "\n")
                    .Replace("<br>Grupuri-Subgrupuri<br>", "\n").Replace("<br>Subgrupuri<br>", "\n").Replace("<br>", "\t");
                // Sections are taken by position: 0 cars, 1 groups, 2 subgroups, 3 group-subgroup
                // links, 4 subgroup-car links, 5 firms. Fewer than six sections makes the indexing
                // below throw.
                string[] dt = cont.Split('\n');

                lst_masini.Items.Clear();
                // Every tab-separated car name becomes a row with no ';' check; the second column
                // starts empty and is filled by the loop further down.
                string[] dt1 = dt[0].Split('\t');
                for (int i = 0; i < dt1.Length; i++)
                    lst_masini.Items.Add(new ListViewItem(new string[] { dt1[i], "" }));
                grup.Items.Clear();
                string gggg = "";
                // Only entries whose first ';' is past index 0 are used, and each needs at least
                // three fields. The second field is the shown name, and the first and third go to
                // the lookup at the same index. For example, "4;Nord;x" adds "Nord" to the combo
                // and "4;x" to the lookup.
                string[] ddf = dt[1].Split('\t');
                for (int i = 0; i < ddf.Length; i++)
                    if (ddf[i].IndexOf(";") > 0) {
                        string[] d = ddf[i].Split(';');
                        grup.Items.Add(d[1]);
                        gggg += (gggg.Length > 0 ? "\t" : "") + d[0] + ";" + d[2];
                    }
                // If no entry qualified, gggg is empty and the lookup holds a single empty string.
                GroupLookup = gggg.Split('\t');
                // "Toate" is appended after the loop, so it is the last item and has no lookup
                // entry; the indexes of the names before it still line up with GroupLookup.
                grup.Items.Add("Toate");
                grup.Text = "Toate";
                lst_subgrupuri.Items.Clear();
                // Subgroups, both link lists and firms are each split at the first ';' into a
                // two-column row, so any later ';' stays in the second column.
                ddf = dt[2].Split('\t');
                for (int i = 0; i < ddf.Length; i++)
                    if (ddf[i].IndexOf(";") > 0)
                        lst_subgrupuri.Items.Add(new ListViewItem(new string[] { ddf[i].Substring(0, ddf[i].IndexOf(";")), ddf[i].Substring(ddf[i].IndexOf(";") + 1) }));
                grupuri_subgrupuri.Items.Clear();
                ddf = dt[3].Split('\t');
                for (int i = 0; i < ddf.Length; i++)
                    if (ddf[i].IndexOf(";") > 0)
                        grupuri_subgrupuri.Items.Add(new ListViewItem(new string[] { ddf[i].Substring(0, ddf[i].IndexOf(";")), ddf[i].Substring(ddf[i].IndexOf(";") + 1) }));
                subgrupuri_masini.Items.Clear();
                ddf = dt[4].Split('\t');
                for (int i = 0; i < ddf.Length; i++)
                    if (ddf[i].IndexOf(";") > 0)
                        subgrupuri_masini.Items.Add(new ListViewItem(new string[] { ddf[i].Substring(0, ddf[i].IndexOf(";")), ddf[i].Substring(ddf[i].IndexOf(";") + 1) }));
                firme.Items.Clear();
                ddf = dt[5].Split('\t');
                // The loop stops one short, so the last tab-separated piece of the firms section
                // is never added.
                for (int i = 0; i < ddf.Length - 1; i++)
                    if (ddf[i].IndexOf(";") > 0)
                        firme.Items.Add(new ListViewItem(new string[] { ddf[i].Substring(0, ddf[i].IndexOf(";")), ddf[i].Substring(ddf[i].IndexOf(";") + 1) }));
                // For each car, follows car to subgroups to groups to group names. Each set is
                // kept as a string like ";5;7;" that starts and ends with ';'.
                for (int j = 0; j < lst_masini.Items.Count; j++) {
                    string car_sgrup = ";";
                    string car_grup = ";";
                    string car_obie = ";";
                    for (int i = 0; i < subgrupuri_masini.Items.Count; i++)
                        if (lst_masini.Items[j].SubItems[0].Text == subgrupuri_masini.Items[i].SubItems[1].Text)
                            car_sgrup += car_sgrup.Replace(";" + subgrupuri_masini.Items[i].SubItems[0].Text + ";", "").Length == car_sgrup.Length ? subgrupuri_masini.Items[i].SubItems[0].Text + ";" : "";
                    // A length over 2 means at least one id was added, since the empty set is just
                    // ";". Stripping the outer ';' before splitting avoids empty items.
                    if (car_sgrup.Length > 2) {
                        string[] dd = car_sgrup.Substring(1, car_sgrup.Length - 2).Split(';');
                        for (int k = 0; k < dd.Length; k++) {
                            // Collects, without duplicates, every group id linked to this
                            // subgroup, matching the subgroup against the second column of the
                            // group-subgroup list.
                            for (int i = 0; i < grupuri_subgrupuri.Items.Count; i++)
                                if (dd[k] == grupuri_subgrupuri.Items[i].SubItems[1].Text)
                                    car_grup += car_grup.Replace(";" + grupuri_subgrupuri.Items[i].SubItems[0].Text + ";", "").Length == car_grup.Length ? grupuri_subgrupuri.Items[i].SubItems[0].Text + ";" : "";
                        }
                    }
                    if (car_grup.Length > 2) {
                        string[] dd = car_grup.Substring(1, car_grup.Length - 2).Split(';');
                        for (int k = 0; k < dd.Length; k++) {
                            // Matches each group id against the first field of GroupLookup and
                            // takes grup.Items at the same index as its name. This relies on both
                            // being built in step from the groups section.
                            for (int i = 0; i < GroupLookup.Length; i++)
                                if (dd[k] == GroupLookup[i].Split(';')[0])
                                    car_obie += car_obie.Replace(";" + grup.Items[i].ToString() + ";", "").Length == car_obie.Length ? grup.Items[i].ToString() + ";" : "";
                        }
                    }
                    // Stores the names as ";Name;Name;", or just ";" when the car has no subgroup
                    // or group link.
                    lst_masini.Items[j].SubItems[1].Text = car_obie;
                }
                // estimcons.txt sits directly in the working directory, not in temp, and is only
                // touched when cars.txt split into sections. When the file is absent, an empty one
                // is created and its writer closed at once, leaving the list empty.
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "estimcons.txt")) {
                    StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "estimcons.txt");
                    string linie = null;
                    while ((linie = sr.ReadLine()) != null) {
                        string[] d = linie.Split('\t');
                        // Lines with any other field count are skipped without notice.
                        if (d.Length == 7) {
                            estimcons.Items.Add(new ListViewItem(d));
                        }
                    }
                    sr.Close();
                } else
                    File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "estimcons.txt").Close();
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Child components are released only on an explicit dispose; the base call runs in
            // both cases.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
