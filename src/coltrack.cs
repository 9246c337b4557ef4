/*
 * Lets the user pick three display colours for a car: the text and background colour of a label
 * box, and the text colour of a list. Choosing a row in CarListView and pressing View copies its
 * name and stored colours into the side boxes and previews them on carbox and carlist. The three
 * Pick buttons share one ColorDialog and write "#RRGGBB" strings. SET writes the colours back into
 * the matching row as "culoare(a~b~c)" and sends them to the parent form's server through its
 * getPage method.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using System.Drawing;
using System.Globalization;
using AxShockwaveFlashObjects;
using SELNODEX;

namespace SELNODEX
{
    public class coltrack : System.Windows.Forms.Form
    {
        
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private Joaqs.UI.XpButton xpButton1;
        private Joaqs.UI.InputTextBox inputTextBox1;
        private Joaqs.UI.InputTextBox inputTextBox2;
        private Joaqs.UI.InputTextBox inputTextBox3;
        private Joaqs.UI.InputTextBox inputTextBox4;
        private Joaqs.UI.XpButton xpButton2;
        private Joaqs.UI.XpButton xpButton3;
        private Joaqs.UI.XpButton xpButton4;
        private Joaqs.UI.XpButton xpButton5;
        private System.Windows.Forms.ColorDialog colorDialog1;
        internal System.Windows.Forms.ListView CarListView;
        internal Joaqs.UI.InputTextBox CarBox;
        internal Joaqs.UI.InputTextBox TextColorBox;
        internal Joaqs.UI.InputTextBox BackColorBox;
        internal Joaqs.UI.InputTextBox ListColorBox;
        internal Joaqs.UI.XpTextBox carbox;
        internal Joaqs.UI.XpListBox carlist;
        /// <summary>
        /// Parent form that supplies DateTimeToStringMySQL, getPage and server. It is set only by
        /// the constructor and used by View and SET.
        /// </summary>
        Form1 parinte = null;

        

        System.ComponentModel.IContainer components = null;
        public coltrack(Form1 parinte)
        {
            InitializeComponent();
            this.parinte = parinte;
        }

        private void xpButton3_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                // "X2" gives two uppercase hex digits per channel, so R=255, G=128, B=0 becomes
                // "#FF8000". That is always 7 characters, which is the length View and SET check
                // for. Alpha is dropped.
                TextColorBox.Text = "#" + colorDialog1.Color.R.ToString("X2") + colorDialog1.Color.G.ToString("X2") + colorDialog1.Color.B.ToString("X2");
                carbox.ForeColor = colorDialog1.Color;
            }
           
        }

        private void xpButton4_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                BackColorBox.Text = "#" + colorDialog1.Color.R.ToString("X2") + colorDialog1.Color.G.ToString("X2") + colorDialog1.Color.B.ToString("X2");
                carbox.BackColor = colorDialog1.Color;
            }
        }

        private void xpButton5_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                ListColorBox.Text = "#" + colorDialog1.Color.R.ToString("X2") + colorDialog1.Color.G.ToString("X2") + colorDialog1.Color.B.ToString("X2");
                carlist.ForeColor = colorDialog1.Color;
            }
        }

        private void xpButton1_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row can be selected and index 0 is that row.
            if (CarListView.SelectedItems.Count < 1)
            {
                MessageBox.Show("Nu ati selectat nici o masina pentru a fi vizualizata!");
            }
            else
            {
                CarBox.Text = CarListView.SelectedItems[0].SubItems[0].Text;
                carbox.Text = CarListView.SelectedItems[0].SubItems[0].Text;
                carlist.Items.Clear();
                // Five "." rows on each side put the sample line in the middle, as the sixth of
                // eleven items.
                carlist.Items.Add(".");carlist.Items.Add(".");carlist.Items.Add(".");carlist.Items.Add(".");carlist.Items.Add(".");
                // The sample line is the car name, the current time formatted by the parent form,
                // and a fixed speed text.
                carlist.Items.Add(CarListView.SelectedItems[0].SubItems[0].Text + "," + parinte.DateTimeToStringMySQL(DateTime.Now) + ",45Km/h");
                carlist.Items.Add(".");carlist.Items.Add(".");carlist.Items.Add(".");carlist.Items.Add(".");carlist.Items.Add(".");

                // Only values longer than 10 characters are parsed; a shorter value keeps the
                // boxes' previous contents. For example, "culoare(#FF0000~#000000~#00FF00)" loses
                // its wrapper and splits on '~' into three colours. With fewer than three parts,
                // the indexing below throws.
                if (CarListView.SelectedItems[0].SubItems[1].Text.Length > 10)
                {
                    string[] culori = CarListView.SelectedItems[0].SubItems[1].Text.Replace("culoare(", "").Replace(")", "").Split('~');
                    TextColorBox.Text = culori[0];
                    BackColorBox.Text = culori[1];
                    ListColorBox.Text = culori[2];
                }
                // A colour is applied only if it has the "#" plus six characters shape. Substrings
                // 1, 3 and 5 are R, G and B, so "#FF8000" gives 255, 128, 0. A non-hex digit makes
                // int.Parse throw.
                if (TextColorBox.Text.Length == 7 && TextColorBox.Text.IndexOf("#") == 0)
                {
                    carbox.ForeColor = Color.FromArgb(int.Parse(TextColorBox.Text.Substring(1, 2), NumberStyles.HexNumber), int.Parse(TextColorBox.Text.Substring(3, 2), NumberStyles.HexNumber), int.Parse(TextColorBox.Text.Substring(5, 2), NumberStyles.HexNumber));
                }
                if (BackColorBox.Text.Length == 7 && BackColorBox.Text.IndexOf("#") == 0)
                {
                    carbox.BackColor = Color.FromArgb(int.Parse(BackColorBox.Text.Substring(1, 2), NumberStyles.HexNumber), int.Parse(BackColorBox.Text.Substring(3, 2), NumberStyles.HexNumber), int.Parse(BackColorBox.Text.Substring(5, 2), NumberStyles.HexNumber));
                }
                if (ListColorBox.Text.Length == 7 && ListColorBox.Text.IndexOf("#") == 0)
                {
                    carlist.ForeColor = Color.FromArgb(int.Parse(ListColorBox.Text.Substring(1, 2), NumberStyles.HexNumber),int.Parse(ListColorBox.Text.Substring(3, 2), NumberStyles.HexNumber), int.Parse(ListColorBox.Text.Substring(5, 2), NumberStyles.HexNumber));
                }
            }
        }

        private void xpButton2_Click(object sender, EventArgs e)
        {
            // SET needs a car name and three 7-character colours; otherwise it does nothing and
            // shows no message.
            if (CarBox.Text.Length > 0 && TextColorBox.Text.Length==7 && BackColorBox.Text.Length == 7 && ListColorBox.Text.Length == 7)
            {
                for (int i = 0; i < CarListView.Items.Count; i++)
                {
                    // Only the first row whose name matches is updated, because of the break
                    // below.
                    if (CarBox.Text == CarListView.Items[i].SubItems[0].Text)
                    {
                        // Written in the same "culoare(text~back~list)" form that View parses.
                        CarListView.Items[i].SubItems[1].Text = "culoare(" + TextColorBox.Text + "~" + BackColorBox.Text + "~" + ListColorBox.Text+")";
                        // The car and colour string go as the car and cul parameters to
                        // setcarcol.php on the parent's server, and the reply text is shown. The
                        // row has already been changed at this point, so it shows the new colours
                        // whatever the server answers.
                        string rs= parinte.getPage("http://" + parinte.server + "/gps/setcarcol.php","car="+CarBox.Text+"&cul=" + CarListView.Items[i].SubItems[1].Text);
                        MessageBox.Show(rs);
                        break;
                    }
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.CarListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.inputTextBox1 = new Joaqs.UI.InputTextBox();
            this.inputTextBox2 = new Joaqs.UI.InputTextBox();
            this.inputTextBox3 = new Joaqs.UI.InputTextBox();
            this.inputTextBox4 = new Joaqs.UI.InputTextBox();
            this.CarBox = new Joaqs.UI.InputTextBox();
            this.TextColorBox = new Joaqs.UI.InputTextBox();
            this.BackColorBox = new Joaqs.UI.InputTextBox();
            this.ListColorBox = new Joaqs.UI.InputTextBox();
            this.xpButton2 = new Joaqs.UI.XpButton();
            this.xpButton3 = new Joaqs.UI.XpButton();
            this.xpButton4 = new Joaqs.UI.XpButton();
            this.xpButton5 = new Joaqs.UI.XpButton();
            this.carbox = new Joaqs.UI.XpTextBox();
            this.carlist = new Joaqs.UI.XpListBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.SuspendLayout();
            // 
            // CarListView
            // 
            this.CarListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.CarListView.FullRowSelect = true;
            this.CarListView.GridLines = true;
            this.CarListView.HideSelection = false;
            this.CarListView.Location = new System.Drawing.Point(0, 0);
            this.CarListView.MultiSelect = false;
            this.CarListView.Name = "CarListView";
            this.CarListView.Size = new System.Drawing.Size(333, 482);
            this.CarListView.TabIndex = 0;
            this.CarListView.UseCompatibleStateImageBehavior = false;
            this.CarListView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Masina";
            this.columnHeader1.Width = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Culori";
            this.columnHeader2.Width = 200;
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new System.Drawing.Point(339, 25);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(53, 24);
            this.xpButton1.TabIndex = 1;
            this.xpButton1.Text = "View";
            this.xpButton1.UseVisualStyleBackColor = true;
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // inputTextBox1
            // 
            this.inputTextBox1.Location = new System.Drawing.Point(443, 25);
            this.inputTextBox1.Name = "inputTextBox1";
            this.inputTextBox1.ReadOnly = true;
            this.inputTextBox1.Size = new System.Drawing.Size(118, 20);
            this.inputTextBox1.TabIndex = 2;
            this.inputTextBox1.Text = "Masina";
            // 
            // inputTextBox2
            // 
            this.inputTextBox2.Location = new System.Drawing.Point(443, 51);
            this.inputTextBox2.Name = "inputTextBox2";
            this.inputTextBox2.ReadOnly = true;
            this.inputTextBox2.Size = new System.Drawing.Size(118, 20);
            this.inputTextBox2.TabIndex = 2;
            this.inputTextBox2.Text = "Culoare text box harta";
            // 
            // inputTextBox3
            // 
            this.inputTextBox3.Location = new System.Drawing.Point(443, 77);
            this.inputTextBox3.Name = "inputTextBox3";
            this.inputTextBox3.ReadOnly = true;
            this.inputTextBox3.Size = new System.Drawing.Size(118, 20);
            this.inputTextBox3.TabIndex = 2;
            this.inputTextBox3.Text = "Culoare fond box harta";
            // 
            // inputTextBox4
            // 
            this.inputTextBox4.Location = new System.Drawing.Point(443, 103);
            this.inputTextBox4.Name = "inputTextBox4";
            this.inputTextBox4.ReadOnly = true;
            this.inputTextBox4.Size = new System.Drawing.Size(118, 20);
            this.inputTextBox4.TabIndex = 2;
            this.inputTextBox4.Text = "Culoare text in lista";
            // 
            // CarBox
            // 
            this.CarBox.Location = new System.Drawing.Point(590, 25);
            this.CarBox.Name = "CarBox";
            this.CarBox.ReadOnly = true;
            this.CarBox.Size = new System.Drawing.Size(168, 20);
            this.CarBox.TabIndex = 2;
            // 
            // TextColorBox
            // 
            this.TextColorBox.Location = new System.Drawing.Point(590, 51);
            this.TextColorBox.Name = "TextColorBox";
            this.TextColorBox.ReadOnly = true;
            this.TextColorBox.Size = new System.Drawing.Size(168, 20);
            this.TextColorBox.TabIndex = 2;
            // 
            // BackColorBox
            // 
            this.BackColorBox.Location = new System.Drawing.Point(590, 77);
            this.BackColorBox.Name = "BackColorBox";
            this.BackColorBox.ReadOnly = true;
            this.BackColorBox.Size = new System.Drawing.Size(168, 20);
            this.BackColorBox.TabIndex = 2;
            // 
            // ListColorBox
            // 
            this.ListColorBox.Location = new System.Drawing.Point(590, 103);
            this.ListColorBox.Name = "ListColorBox";
            this.ListColorBox.ReadOnly = true;
            this.ListColorBox.Size = new System.Drawing.Size(168, 20);
            this.ListColorBox.TabIndex = 2;
            // 
            // xpButton2
            // 
            this.xpButton2.Location = new System.Drawing.Point(566, 422);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(53, 22);
            this.xpButton2.TabIndex = 1;
            this.xpButton2.Text = "SET";
            this.xpButton2.UseVisualStyleBackColor = true;
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // xpButton3
            // 
            this.xpButton3.Location = new System.Drawing.Point(764, 50);
            this.xpButton3.Name = "xpButton3";
            this.xpButton3.Size = new System.Drawing.Size(53, 22);
            this.xpButton3.TabIndex = 1;
            this.xpButton3.Text = "Pick";
            this.xpButton3.UseVisualStyleBackColor = true;
            this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
            // 
            // xpButton4
            // 
            this.xpButton4.Location = new System.Drawing.Point(764, 76);
            this.xpButton4.Name = "xpButton4";
            this.xpButton4.Size = new System.Drawing.Size(53, 22);
            this.xpButton4.TabIndex = 1;
            this.xpButton4.Text = "Pick";
            this.xpButton4.UseVisualStyleBackColor = true;
            this.xpButton4.Click += new System.EventHandler(this.xpButton4_Click);
            // 
            // xpButton5
            // 
            this.xpButton5.Location = new System.Drawing.Point(764, 102);
            this.xpButton5.Name = "xpButton5";
            this.xpButton5.Size = new System.Drawing.Size(53, 22);
            this.xpButton5.TabIndex = 1;
            this.xpButton5.Text = "Pick";
            this.xpButton5.UseVisualStyleBackColor = true;
            this.xpButton5.Click += new System.EventHandler(this.xpButton5_Click);
            // 
            // carbox
            // 
            this.carbox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.carbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.carbox.Location = new System.Drawing.Point(443, 277);
            this.carbox.Name = "carbox";
            this.carbox.ReadOnly = true;
            this.carbox.Size = new System.Drawing.Size(118, 20);
            this.carbox.TabIndex = 3;
            this.carbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // carlist
            // 
            this.carlist.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(192)))), ((int)(((byte)(221)))));
            this.carlist.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.carlist.FormattingEnabled = true;
            this.carlist.Location = new System.Drawing.Point(591, 187);
            this.carlist.Name = "carlist";
            this.carlist.Size = new System.Drawing.Size(225, 199);
            this.carlist.TabIndex = 4;
            // 
            // coltrack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(845, 483);
            this.Controls.Add(this.carlist);
            this.Controls.Add(this.carbox);
            this.Controls.Add(this.ListColorBox);
            this.Controls.Add(this.BackColorBox);
            this.Controls.Add(this.inputTextBox4);
            this.Controls.Add(this.TextColorBox);
            this.Controls.Add(this.inputTextBox3);
            this.Controls.Add(this.CarBox);
            this.Controls.Add(this.inputTextBox2);
            this.Controls.Add(this.inputTextBox1);
            this.Controls.Add(this.xpButton5);
            this.Controls.Add(this.xpButton4);
            this.Controls.Add(this.xpButton3);
            this.Controls.Add(this.xpButton2);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.CarListView);
            this.Name = "coltrack";
            this.Text = "coltrack";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        
    }
}
