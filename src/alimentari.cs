/*
 * A Windows Forms window that lists fuel records fetched from a server for a chosen date range,
 * and lets the user add, edit or delete one. adule requests the range, splits the reply into lines
 * and tab-separated fields, and fills lst_rez with one row per record. editare copies the selected
 * row into an adedalim dialog, while the Add button opens the same dialog empty. Delete sends the
 * row's id to the server and then removes the row locally.
 */
namespace SELNODEX {
    using Joaqs.UI;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class alimentari : Form {
        private XpDateTimePicker points_from;
        private Label label56;
        private Label label57;
        private XpDateTimePicker points_to;
        private XpButton xpButton1;
        private ColumnHeader columnHeader271;
        private ColumnHeader columnHeader272;
        private ColumnHeader columnHeader273;
        private ColumnHeader columnHeader274;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private XpButton xpButton2;
        private IContainer components = null;
        private XpButton xpButton3;
        private XpButton xpButton4;
        internal ListView lst_rez;
        /// <summary>
        /// Owner form. Its lst_masini supplies vehicle names, and its own parinte supplies the
        /// server, user id, page fetch and date conversions.
        /// </summary>
        internal FoiFiscale parinte = null;

        public alimentari(FoiFiscale parinte) {
            this.InitializeComponent();
            this.parinte = parinte;
        }

        /// <summary>
        /// Reloads lst_rez from the server. Existing rows are cleared first, so an empty reply
        /// leaves the list empty.
        /// </summary>
        internal void adule() {
            this.lst_rez.Items.Clear();
            // Each bound is converted by DateTimeToStringMySQL and stripped of dashes, colons and
            // spaces before being sent as dela and panala.
            string http_web = this.parinte.parinte.getPage(@"http://" + this.parinte.parinte.server + "/gps/rutare/daalimentari.php?idu=" + this.parinte.parinte.id_user + "&dela=" + this.parinte.parinte.DateTimeToStringMySQL(this.points_from.Value).Replace("-", "").Replace(":", "").Replace(" ", "") + "&panala=" + this.parinte.parinte.DateTimeToStringMySQL(this.points_to.Value).Replace("-", "").Replace(":", "").Replace(" ", ""), "");
            // Dropping leading and trailing newlines stops the split from producing empty edge
            // lines.
            http_web = http_web.Trim('\n');
            if (http_web.Length > 0) {
                string[] prox = http_web.Split('\n');
                string[] prx1 = null;
                for (int i = 0; i < prox.Length; i++) {
                    prx1 = prox[i].Split('\t');
                    // Only lines with at least nine fields become rows, one per column. Shorter
                    // lines are skipped silently.
                    if (prx1.Length > 8) {
                        this.lst_rez.Items.Add(new ListViewItem(prx1));
                    }
                }
            }
        }

        private void xpButton1_Click(object sender, EventArgs e) {
            this.adule();
        }

        private void xpButton2_Click(object sender, EventArgs e) {
            // Mode 0 opens the dialog for adding. The vehicle list comes from the first column of
            // the owner's lst_masini, and fuel defaults to the first entry.
            adedalim f1 = new adedalim(this);
            f1.Mode = 0;
            f1.analogcar.Items.Clear();
            for (int i = 0; i < this.parinte.lst_masini.Items.Count; i++)
                f1.analogcar.Items.Add(this.parinte.lst_masini.Items[i].SubItems[0].Text);
            f1.combustibil.SelectedIndex = 0;
            f1.ShowDialog();
        }

        private void xpButton3_Click(object sender, EventArgs e) {
            this.editare();
        }

        /// <summary>
        /// Needs a selected row. Fields 1 to 6 and 8 are copied into a Mode 1 dialog, while field 0
        /// (id) and field 7 (position) are not shown.
        /// </summary>
        internal void editare() {
            if (this.lst_rez.SelectedItems.Count < 1) {
                MessageBox.Show("Nu ati selectat nici o alimentare pentru a fi editata");
                return;
            }
            adedalim f1 = new adedalim(this);
            f1.Mode = 1;
            f1.analogcar.Items.Clear();
            for (int i = 0; i < this.parinte.lst_masini.Items.Count; i++)
                f1.analogcar.Items.Add(this.parinte.lst_masini.Items[i].SubItems[0].Text);
            f1.analogcar.Text = this.lst_rez.SelectedItems[0].SubItems[1].Text;
            f1.moment.Value = this.parinte.parinte.StringMySQLToDateTime(this.lst_rez.SelectedItems[0].SubItems[2].Text);
            // decimal.Parse uses the current culture and throws if the server text for mileage,
            // quantity or price does not parse.
            f1.kilometraj.Value = decimal.Parse(this.lst_rez.SelectedItems[0].SubItems[3].Text);
            f1.alimentare.Value = decimal.Parse(this.lst_rez.SelectedItems[0].SubItems[4].Text);
            f1.combustibil.Text = this.lst_rez.SelectedItems[0].SubItems[5].Text;
            f1.pret.Value = decimal.Parse(this.lst_rez.SelectedItems[0].SubItems[6].Text);
            f1.detalii.Text = this.lst_rez.SelectedItems[0].SubItems[8].Text;
            f1.ShowDialog();
        }

        private void lst_rez_DoubleClick(object sender, EventArgs e) {
            this.editare();
        }

        private void xpButton4_Click(object sender, EventArgs e) {
            if (this.lst_rez.SelectedItems.Count < 1) {
                MessageBox.Show("Nu ati selectat nici o alimentare pentru a fi editata");
                return;
            }
            if (MessageBox.Show("Vreti intr-adevar sa stergeti aceasta alimentare?", "My Application", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                // Sends id=<hidden first column> as getPage's second argument and shows whatever
                // text the server returns.
                string prox = this.parinte.parinte.getPage("http://" + this.parinte.parinte.server + "/gps/rutare/delkml.php", "id=" + this.lst_rez.SelectedItems[0].SubItems[0].Text);
                MessageBox.Show(prox);
                // The row is removed locally whatever the server replied, so a failed delete only
                // shows up after the next reload.
                this.lst_rez.Items.RemoveAt(this.lst_rez.SelectedItems[0].Index);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Id column has width zero, which hides it, but its text is still used by delete.
        /// </summary>
        private void InitializeComponent() {
            this.points_from = new XpDateTimePicker();
            this.label56 = new Label();
            this.label57 = new Label();
            this.points_to = new XpDateTimePicker();
            this.xpButton1 = new XpButton();
            this.lst_rez = new ListView();
            this.columnHeader271 = new ColumnHeader();
            this.columnHeader272 = new ColumnHeader();
            this.columnHeader273 = new ColumnHeader();
            this.columnHeader274 = new ColumnHeader();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.xpButton2 = new XpButton();
            this.xpButton3 = new XpButton();
            this.xpButton4 = new XpButton();
            this.SuspendLayout();
            // 
            // points_from
            // 
            this.points_from.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
            this.points_from.Format = DateTimePickerFormat.Custom;
            this.points_from.Location = new Point(59, 4);
            this.points_from.Name = "points_from";
            this.points_from.Size = new Size(168, 20);
            this.points_from.TabIndex = 19;
            // 
            // label56
            // 
            this.label56.Location = new Point(3, 30);
            this.label56.Name = "label56";
            this.label56.Size = new Size(50, 12);
            this.label56.TabIndex = 16;
            this.label56.Text = "Pana la";
            this.label56.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label57
            // 
            this.label57.Location = new Point(3, 8);
            this.label57.Name = "label57";
            this.label57.Size = new Size(50, 12);
            this.label57.TabIndex = 17;
            this.label57.Text = "De la";
            this.label57.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // points_to
            // 
            this.points_to.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
            this.points_to.Format = DateTimePickerFormat.Custom;
            this.points_to.Location = new Point(59, 26);
            this.points_to.Name = "points_to";
            this.points_to.Size = new Size(168, 20);
            this.points_to.TabIndex = 18;
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new Point(233, 4);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new Size(63, 21);
            this.xpButton1.TabIndex = 20;
            this.xpButton1.Text = "Get";
            this.xpButton1.UseVisualStyleBackColor = true;
            this.xpButton1.Click += new EventHandler(this.xpButton1_Click);
            // 
            // lst_rez
            // 
            this.lst_rez.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader271,
            this.columnHeader272,
            this.columnHeader273,
            this.columnHeader274,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.lst_rez.Dock = DockStyle.Bottom;
            this.lst_rez.FullRowSelect = true;
            this.lst_rez.GridLines = true;
            this.lst_rez.HideSelection = false;
            this.lst_rez.Location = new Point(0, 52);
            this.lst_rez.MultiSelect = false;
            this.lst_rez.Name = "lst_rez";
            this.lst_rez.Size = new Size(635, 497);
            this.lst_rez.TabIndex = 54;
            this.lst_rez.UseCompatibleStateImageBehavior = false;
            this.lst_rez.View = View.Details;
            this.lst_rez.DoubleClick += new EventHandler(this.lst_rez_DoubleClick);
            // 
            // columnHeader271
            // 
            this.columnHeader271.Text = "Id";
            this.columnHeader271.Width = 0;
            // 
            // columnHeader272
            // 
            this.columnHeader272.Text = "Masina";
            this.columnHeader272.Width = 90;
            // 
            // columnHeader273
            // 
            this.columnHeader273.Text = "moment";
            this.columnHeader273.Width = 80;
            // 
            // columnHeader274
            // 
            this.columnHeader274.Text = "kilometraj";
            this.columnHeader274.Width = 80;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "alimentare";
            this.columnHeader1.Width = 80;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "combustibil";
            this.columnHeader2.Width = 80;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "pret";
            this.columnHeader3.Width = 80;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "pozitie";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "detalii";
            // 
            // xpButton2
            // 
            this.xpButton2.Location = new Point(477, 30);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new Size(53, 21);
            this.xpButton2.TabIndex = 55;
            this.xpButton2.Text = "Add";
            this.xpButton2.UseVisualStyleBackColor = true;
            this.xpButton2.Click += new EventHandler(this.xpButton2_Click);
            // 
            // xpButton3
            // 
            this.xpButton3.Location = new Point(529, 30);
            this.xpButton3.Name = "xpButton3";
            this.xpButton3.Size = new Size(53, 21);
            this.xpButton3.TabIndex = 55;
            this.xpButton3.Text = "Edit";
            this.xpButton3.UseVisualStyleBackColor = true;
            this.xpButton3.Click += new EventHandler(this.xpButton3_Click);
            // 
            // xpButton4
            // 
            this.xpButton4.Location = new Point(581, 30);
            this.xpButton4.Name = "xpButton4";
            this.xpButton4.Size = new Size(53, 21);
            this.xpButton4.TabIndex = 55;
            this.xpButton4.Text = "Del";
            this.xpButton4.UseVisualStyleBackColor = true;
            this.xpButton4.Click += new EventHandler(this.xpButton4_Click);
            // 
            // alimentari
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(635, 549);
            this.Controls.Add(this.xpButton4);
            this.Controls.Add(this.xpButton3);
            this.Controls.Add(this.xpButton2);
            this.Controls.Add(this.lst_rez);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.points_from);
            this.Controls.Add(this.label56);
            this.Controls.Add(this.label57);
            this.Controls.Add(this.points_to);
            this.Name = "alimentari";
            this.Text = "alimentari";
            this.ResumeLayout(false);

        }
    }
}
