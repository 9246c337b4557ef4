/*
 * A dialog for entering one new point: a name, a judet with an address, x and y, a distance, a
 * time, details, a map and a point type. The constructor runs setlanguage, which rewrites control
 * texts from tab-separated config files through ProcessControls and SetToolStripItems. The two "+"
 * buttons open the adresa and setmap dialogs and pass them this form, so they can reach its
 * internal fields, including lat, lon, label9 and the parinte form. Save checks the fields in a
 * fixed order, appends one tab-separated row to clienti.txt and then closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.IO;

namespace SELNODEX
{
	public class newpoint : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.ComboBox tippunct;
		internal System.Windows.Forms.ComboBox judet;
		internal System.Windows.Forms.PictureBox photo;
		internal System.Windows.Forms.RichTextBox detalii;
		internal System.Windows.Forms.TextBox nume;
		internal System.Windows.Forms.TextBox adresa;
		internal System.Windows.Forms.TextBox x;
		internal System.Windows.Forms.TextBox y;
		internal System.Windows.Forms.TextBox distanta;
		internal System.Windows.Forms.TextBox timp;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label12;
		private Joaqs.UI.XpButton canci;
		private Joaqs.UI.XpButton salvare;
		/// <summary>
		/// A hidden list of point types. Column 0 holds the text matched against tippunct, and
		/// column 1 holds the code used as the GIF file name in tippunct_SelectedIndexChanged.
		/// </summary>
		internal System.Windows.Forms.ListView lst_tip;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private Joaqs.UI.XpButton xpButton7;
		private Joaqs.UI.XpButton xpButton1;
		/// <summary>
		/// A hidden buffer that the address lookup loads each downloaded text file into before
		/// splitting it.
		/// </summary>
		private System.Windows.Forms.RichTextBox gtext;
		/// <summary>
		/// Shows the current map name. Save writes it as field 1 of the row, and xpButton1_Click
		/// compares it with "europa" and with the setmap map list.
		/// </summary>
		internal System.Windows.Forms.Label label9;

		/// <summary>
		/// setlanguage overwrites this with the value of the "Limbaj:" setting. While it stays
		/// "romana", the designer texts are left as they are.
		/// </summary>
		internal string limbaj = "romana";
		internal int index_limbaj = 0;
    /// <summary>
    /// Kept as strings. xpButton1_Click parses them with double.Parse, and save_Click writes them
    /// unchanged as fields 9 and 10 of the row.
    /// </summary>
    internal string lat = "0";
    internal string lon = "0";
        /// <summary>
        /// Supplies the server name and the coordinate helpers used by both "+" buttons. It must be
        /// set before either button is clicked.
        /// </summary>
        internal Form1 parinte = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public newpoint(Form1 parinte)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent because it matches texts on controls that must
			// already exist. It runs before parinte is assigned, and the tip 0 path never reads
			// parinte.
			setlanguage(0,"","");
			this.parinte = parinte;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tippunct = new System.Windows.Forms.ComboBox();
			this.judet = new System.Windows.Forms.ComboBox();
			this.photo = new System.Windows.Forms.PictureBox();
			this.canci = new Joaqs.UI.XpButton();
			this.detalii = new System.Windows.Forms.RichTextBox();
			this.nume = new System.Windows.Forms.TextBox();
			this.adresa = new System.Windows.Forms.TextBox();
			this.x = new System.Windows.Forms.TextBox();
			this.y = new System.Windows.Forms.TextBox();
			this.distanta = new System.Windows.Forms.TextBox();
			this.timp = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.salvare = new Joaqs.UI.XpButton();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.lst_tip = new System.Windows.Forms.ListView();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.xpButton7 = new Joaqs.UI.XpButton();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.gtext = new System.Windows.Forms.RichTextBox();
			((System.ComponentModel.ISupportInitialize)(this.photo)).BeginInit();
			this.SuspendLayout();
			// 
			// tippunct
			// 
			this.tippunct.BackColor = System.Drawing.Color.PapayaWhip;
			this.tippunct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tippunct.DropDownWidth = 198;
			this.tippunct.ForeColor = System.Drawing.Color.Black;
			this.tippunct.Location = new System.Drawing.Point(107, 126);
			this.tippunct.Name = "tippunct";
			this.tippunct.Size = new System.Drawing.Size(219, 21);
			this.tippunct.TabIndex = 10;
			this.tippunct.SelectedIndexChanged += new System.EventHandler(this.tippunct_SelectedIndexChanged);
			// 
			// judet
			// 
			this.judet.BackColor = System.Drawing.Color.PapayaWhip;
			this.judet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.judet.DropDownWidth = 100;
			this.judet.Location = new System.Drawing.Point(107, 22);
			this.judet.Name = "judet";
			this.judet.Size = new System.Drawing.Size(64, 21);
			this.judet.TabIndex = 2;
			// 
			// photo
			// 
			this.photo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.photo.Location = new System.Drawing.Point(332, 126);
			this.photo.Name = "photo";
			this.photo.Size = new System.Drawing.Size(40, 40);
			this.photo.TabIndex = 33;
			this.photo.TabStop = false;
			// 
			// canci
			// 
			this.canci.Location = new System.Drawing.Point(188, 154);
			this.canci.Name = "canci";
			this.canci.Size = new System.Drawing.Size(88, 22);
			this.canci.TabIndex = 12;
			this.canci.Text = "Cancel";
			this.canci.Click += new System.EventHandler(this.canci_Click);
			// 
			// detalii
			// 
			this.detalii.BackColor = System.Drawing.Color.PapayaWhip;
			this.detalii.ForeColor = System.Drawing.Color.Black;
			this.detalii.Location = new System.Drawing.Point(107, 82);
			this.detalii.Name = "detalii";
			this.detalii.Size = new System.Drawing.Size(264, 22);
			this.detalii.TabIndex = 8;
			this.detalii.Text = "";
			// 
			// nume
			// 
			this.nume.BackColor = System.Drawing.Color.PapayaWhip;
			this.nume.ForeColor = System.Drawing.Color.Black;
			this.nume.Location = new System.Drawing.Point(107, 2);
			this.nume.Name = "nume";
			this.nume.Size = new System.Drawing.Size(266, 20);
			this.nume.TabIndex = 1;
			// 
			// adresa
			// 
			this.adresa.BackColor = System.Drawing.Color.Gainsboro;
			this.adresa.ForeColor = System.Drawing.Color.Black;
			this.adresa.Location = new System.Drawing.Point(171, 22);
			this.adresa.Name = "adresa";
			this.adresa.ReadOnly = true;
			this.adresa.Size = new System.Drawing.Size(187, 20);
			this.adresa.TabIndex = 3;
			// 
			// x
			// 
			this.x.BackColor = System.Drawing.Color.PapayaWhip;
			this.x.Enabled = false;
			this.x.ForeColor = System.Drawing.Color.Black;
			this.x.Location = new System.Drawing.Point(107, 42);
			this.x.Name = "x";
			this.x.Size = new System.Drawing.Size(64, 20);
			this.x.TabIndex = 4;
			this.x.Text = "0";
			// 
			// y
			// 
			this.y.BackColor = System.Drawing.Color.PapayaWhip;
			this.y.Enabled = false;
			this.y.ForeColor = System.Drawing.Color.Black;
			this.y.Location = new System.Drawing.Point(107, 62);
			this.y.Name = "y";
			this.y.Size = new System.Drawing.Size(64, 20);
			this.y.TabIndex = 6;
			this.y.Text = "0";
			// 
			// distanta
			// 
			this.distanta.BackColor = System.Drawing.Color.PapayaWhip;
			this.distanta.ForeColor = System.Drawing.Color.Black;
			this.distanta.Location = new System.Drawing.Point(307, 42);
			this.distanta.Name = "distanta";
			this.distanta.Size = new System.Drawing.Size(64, 20);
			this.distanta.TabIndex = 5;
			this.distanta.Text = "50";
			// 
			// timp
			// 
			this.timp.BackColor = System.Drawing.Color.PapayaWhip;
			this.timp.ForeColor = System.Drawing.Color.Black;
			this.timp.Location = new System.Drawing.Point(307, 62);
			this.timp.Name = "timp";
			this.timp.Size = new System.Drawing.Size(64, 20);
			this.timp.TabIndex = 7;
			this.timp.Text = "120";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(97, 16);
			this.label1.TabIndex = 16;
			this.label1.Text = "Name";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(4, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(97, 16);
			this.label2.TabIndex = 17;
			this.label2.Text = "Address";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(4, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(97, 16);
			this.label3.TabIndex = 15;
			this.label3.Text = "Y";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(4, 44);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(97, 16);
			this.label4.TabIndex = 13;
			this.label4.Text = "X";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(177, 44);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(128, 16);
			this.label5.TabIndex = 14;
			this.label5.Text = "Distance(m)";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(185, 64);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(120, 16);
			this.label6.TabIndex = 21;
			this.label6.Text = "Time(sec)";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(4, 86);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(97, 16);
			this.label7.TabIndex = 22;
			this.label7.Text = "Details";
			// 
			// salvare
			// 
			this.salvare.Location = new System.Drawing.Point(99, 154);
			this.salvare.Name = "salvare";
			this.salvare.Size = new System.Drawing.Size(86, 22);
			this.salvare.TabIndex = 11;
			this.salvare.Text = "Save";
			this.salvare.Click += new System.EventHandler(this.save_Click);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(4, 108);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(97, 16);
			this.label10.TabIndex = 20;
			this.label10.Text = "Map";
			// 
			// label9
			// 
			this.label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label9.ForeColor = System.Drawing.Color.Black;
			this.label9.Location = new System.Drawing.Point(107, 104);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(251, 20);
			this.label9.TabIndex = 9;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(4, 130);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(107, 16);
			this.label12.TabIndex = 19;
			this.label12.Text = "Type";
			// 
			// lst_tip
			// 
			this.lst_tip.BackColor = System.Drawing.Color.PapayaWhip;
			this.lst_tip.CheckBoxes = true;
			this.lst_tip.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																																							this.columnHeader9,
																																							this.columnHeader10});
			this.lst_tip.ForeColor = System.Drawing.Color.Black;
			this.lst_tip.FullRowSelect = true;
			this.lst_tip.GridLines = true;
			this.lst_tip.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lst_tip.Location = new System.Drawing.Point(354, 156);
			this.lst_tip.MultiSelect = false;
			this.lst_tip.Name = "lst_tip";
			this.lst_tip.Size = new System.Drawing.Size(20, 22);
			this.lst_tip.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lst_tip.TabIndex = 35;
			this.lst_tip.UseCompatibleStateImageBehavior = false;
			this.lst_tip.View = System.Windows.Forms.View.Details;
			this.lst_tip.Visible = false;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "tip";
			this.columnHeader9.Width = 120;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "Cod";
			this.columnHeader10.Width = 0;
			// 
			// xpButton7
			// 
			this.xpButton7.Location = new System.Drawing.Point(359, 22);
			this.xpButton7.Name = "xpButton7";
			this.xpButton7.Size = new System.Drawing.Size(14, 20);
			this.xpButton7.TabIndex = 13;
			this.xpButton7.Text = "+";
			this.xpButton7.Click += new System.EventHandler(this.xpButton7_Click);
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(359, 104);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(14, 20);
			this.xpButton1.TabIndex = 14;
			this.xpButton1.Text = "+";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// gtext
			// 
			this.gtext.Location = new System.Drawing.Point(335, 166);
			this.gtext.Name = "gtext";
			this.gtext.Size = new System.Drawing.Size(16, 12);
			this.gtext.TabIndex = 37;
			this.gtext.Text = "";
			this.gtext.Visible = false;
			// 
			// newpoint
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(375, 177);
			this.Controls.Add(this.gtext);
			this.Controls.Add(this.xpButton7);
			this.Controls.Add(this.lst_tip);
			this.Controls.Add(this.tippunct);
			this.Controls.Add(this.judet);
			this.Controls.Add(this.photo);
			this.Controls.Add(this.canci);
			this.Controls.Add(this.detalii);
			this.Controls.Add(this.nume);
			this.Controls.Add(this.adresa);
			this.Controls.Add(this.x);
			this.Controls.Add(this.y);
			this.Controls.Add(this.distanta);
			this.Controls.Add(this.timp);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.salvare);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.xpButton1);
			this.Name = "newpoint";
			this.Text = "newpoint";
			((System.ComponentModel.ISupportInitialize)(this.photo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Recursively replaces every text that equals oldt exactly, case-sensitively, with newt.
        /// This covers the control itself, its children, menu strip items and list view column
        /// headers. Headers and menu items are not in Controls, so they are handled separately.
        /// Each child is compared here and again as ctrl in the recursive call. Once replaced, it
        /// no longer matches unless newt equals oldt.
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
                    c.Text = newt;
                // Menu strips and list views are found by a case-insensitive search of the runtime
                // type name.
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                    SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    foreach (ColumnHeader column in ((ListView)c).Columns)
                        if (column.Text == oldt)
                            column.Text = newt;
                }

                ProcessControls(c, oldt, newt);
            }
        }
        /// <summary>
        /// Walks the items depth-first. Entries that are not ToolStripMenuItem, such as separators,
        /// are skipped. Any exception is shown in a message box and does not reach the caller.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
            try
            {
                foreach (object ob in dropDownItems)
                {
                    ToolStripMenuItem tsItem = ob as ToolStripMenuItem;
                    if (tsItem != null)
                    {
                        if (tsItem.Text == oldt)
                        {
                            tsItem.Text = newt;
                        }
                        if (tsItem.HasDropDownItems)
                        {
                            SetToolStripItems(((ToolStripMenuItem)tsItem).DropDownItems, oldt, newt);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// With tip 0, it reads the language from config/setari_curente.txt and translates from the
        /// default column. With any other tip, it switches the texts from oldL to newL. In both
        /// cases, limbaje.txt maps a language name in field 1 to a number in field 0. Each
        /// meniu.txt row gives column 3 plus that number as the text for that language. A missing
        /// file skips its step silently.
        /// </summary>
        internal void setlanguage(int tip, string oldL, string newL)
        {
            if (tip == 0)
            {
                if (File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "setari_curente.txt"))
                {
                    StreamReader sr = File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "setari_curente.txt");
                    string line;
                    while ((line = sr.ReadLine()) != null)
                        if (line.IndexOf("Limbaj:") == 0 && line.Length > 8)
                        {
                            limbaj = line.Substring(7).Trim().Trim(new char[] { '\t' });
                            if (limbaj != "romana")
                            {
                                if (File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt"))
                                {
                                    StreamReader srl = File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
                                    string luser;
                                    string[] sirul;
                                    while ((luser = srl.ReadLine()) != null)
                                    {
                                        sirul = luser.Split(new char[] { '\t' });
                                        if (sirul.Length > 1 && sirul[1] == limbaj)
                                        {
                                            // A non-numeric field 0 makes int.Parse throw. In the
                                            // constructor, that exception propagates out of new
                                            // newpoint. If no row names the language, index_limbaj
                                            // keeps its current value.
                                            index_limbaj = int.Parse(sirul[0]);
                                            break;
                                        }
                                    }
                                    srl.Close();
                                }

                                // A language numbered 0, or one not found while index_limbaj is
                                // still 0, leaves every text unchanged. For example, a limbaje row
                                // "2<tab>L" with limbaj "L" sets index 2. Each meniu row then
                                // needs at least 6 fields, and its field 3 text becomes its field
                                // 5 text.
                                if (index_limbaj > 0 && File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt"))
                                {
                                    StreamReader srl = File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt");
                                    string luser;
                                    string[] sirul;
                                    while ((luser = srl.ReadLine()) != null)
                                    {
                                        sirul = luser.Split(new char[] { '\t' });
                                        // Columns 0 to 2 of each menu row are skipped. Column 3
                                        // holds the default text and column index_limbaj + 3 holds
                                        // the translation. A row with too few tab-separated fields
                                        // is skipped.
                                        if (sirul.Length > index_limbaj + 3) ProcessControls(this, sirul[3], sirul[index_limbaj + 3]);
                                    }
                                    srl.Close();
                                }
                            }
                        }
                    sr.Close();
                }
            }
            else
            {
                // This path does not update limbaj or index_limbaj. Equal names or a missing
                // limbaje.txt do nothing.
                if (oldL != newL && File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt"))
                {
                    StreamReader srl = File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
                    string luser;
                    string[] sirul;
                    int oldN = -1, newN = -1;
                    while ((luser = srl.ReadLine()) != null)
                    {
                        sirul = luser.Split(new char[] { '\t' });
                        // If a row matches both names, the else branch gives oldL priority. That
                        // cannot happen here because oldL differs from newL. A later matching row
                        // overrides an earlier one.
                        if (sirul.Length > 1 && sirul[1] == oldL)
                            oldN = int.Parse(sirul[0]);
                        else
                            if (sirul.Length > 1 && sirul[1] == newL)
                            newN = int.Parse(sirul[0]);
                    }
                    srl.Close();
                    // Unlike the tip 0 path, number 0 is accepted here. Both names must have been
                    // found.
                    if (oldN >= 0 && newN >= 0 && File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt"))
                    {
                        StreamReader srll = File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt");
                        string luserr;
                        string[] sirull;
                        while ((luserr = srll.ReadLine()) != null)
                        {
                            sirull = luserr.Split(new char[] { '\t' });
                            if (sirull.Length > Math.Max(oldN, newN) + 3) ProcessControls(this, sirull[oldN + 3], sirull[newN + 3]);
                        }
                        srll.Close();
                    }
                }
            }
        }
		/// <summary>
		/// Validates in a fixed order and shows only the first failure, leaving the form open. Only
		/// a fully valid entry is appended and closes the form.
		/// </summary>
		private void save_Click(object sender, System.EventArgs e)
		{
			// Tabs and newlines are rejected because the row written below uses a tab between
			// fields and a line break after the row.
			if (nume.Text.Length<1)
				MessageBox.Show("Name field is empty");
			else if (nume.Text.IndexOf("\t")>=0)
				MessageBox.Show("The name field cannot contain tabs");
			else if (nume.Text.IndexOf("\n")>=0)
				MessageBox.Show("The name field cannot contain enter");
			else if (distanta.Text.Length<1)
				MessageBox.Show("The distance field is empty");
			else
			{
				int distinta = 0;
				try
				{
					// int.Parse accepts surrounding spaces, so " 50" passes. The written field is
					// distanta.Text as typed, not the parsed number.
					distinta = int.Parse(distanta.Text);
				}
				catch
				{
					MessageBox.Show("The distance must be integer (in meters)!");
					return;
				}
				if (distinta<=0) 
					MessageBox.Show("The distance must be over zero!");
				else
					if (timp.Text.Length<1) 
					MessageBox.Show("The time field is empty!");
				else
				{
					int tmm = 0;
					try
					{
						tmm = int.Parse(timp.Text);
					}
					catch
					{
						MessageBox.Show("The time must be integer (in seconds)!");
						return;
					}
					if (tmm<=0) 
						MessageBox.Show("The time interval must be over zero!");
					else if (detalii.Text.IndexOf("\t")>=0)
						MessageBox.Show("The details field cannot contain tabs");
					else if (detalii.Text.IndexOf("\n")>=0)
						MessageBox.Show("The details field cannot contain enter");
					else if (tippunct.Text.Length<1)
						MessageBox.Show("You have no point type selected");
                    else if (x.Text == "")
						MessageBox.Show("Nu aveti x-ul calculat. Folositi butonul `+` din dreapta campului `Map`");
                    else if (y.Text == "")
						MessageBox.Show("Nu aveti y-ul calculat. Folositi butonul `+` din dreapta campului `Map`");
                    else
					{
            // Looks in proprietati.txt for the first row whose field 1 is "capturat" in any case,
            // then parses field 0 without its first character. For example, "a3<tab>Capturat"
            // gives 3. A line with no tab makes row[1] throw, and -1 means no such row.
            int nrcapturat = -1;
            if (File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString() + "proprietati.txt"))
            {
              StreamReader srn = File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString() + "proprietati.txt");
              string linen;
              while ((linen = srn.ReadLine())!=null)
              {
                string[] row = linen.Split(new char[]{'\t'});
                if (row[1].ToLower()=="capturat")
                {
                  nrcapturat = int.Parse(row[0].Substring(1));
                  break;
                }
              }
              srn.Close();
            }
            // File.AppendText creates clienti.txt if it is missing and otherwise adds to its end.
            using (StreamWriter sw = File.AppendText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString() + "clienti.txt"))
            {
              // Both branches write 11 fields followed by ten trailing fields. That makes 21
              // fields per row. A value from 1 to 10 puts "1" in the ten trailing fields; for
              // example, 3 gives "\t\t\t1" plus 7 tabs, so the third field holds "1". Any other
              // value leaves all ten empty.
              if (nrcapturat>0 && nrcapturat<11)
              {
                string extra = "";
                for (int i=0; i<nrcapturat; i++)
                  extra += "\t";
                extra += "1";
                for (int i=nrcapturat; i<10; i++)
                  extra += "\t";

                sw.WriteLine(nume.Text
                  +"\t"+label9.Text
                  +"\t"+judet.Text+"#"+adresa.Text
                  +"\t"+x.Text
                  +"\t"+y.Text
                  +"\t"+distanta.Text
                  +"\t"+timp.Text
                  +"\t"+detalii.Text
                  +"\t"+tippunct.Text+"\t"+this.lat+"\t"+this.lon+extra);
              }
              else
              {
                sw.WriteLine(nume.Text
                  +"\t"+label9.Text
                  +"\t"+judet.Text+"#"+adresa.Text
                  +"\t"+x.Text
                  +"\t"+y.Text
                  +"\t"+distanta.Text
                  +"\t"+timp.Text
                  +"\t"+detalii.Text
                  +"\t"+tippunct.Text+"\t"+this.lat+"\t"+this.lon+"\t\t\t\t\t\t\t\t\t\t");
              }
              sw.Flush();
              sw.Close();
						}
						// Reached only after the row is written. Every validation failure returns
						// earlier or skips this branch.
						Close();
					}
				}
			}
		}

		private void canci_Click(object sender, System.EventArgs e)
		{
			Close();
		}

    /// <summary>
    /// Finds the lst_tip row whose column 0 equals the selected text and loads
    /// image/GIF/&lt;code&gt;.gif into photo. If no row matches, the previous image stays. A
    /// missing GIF file makes Image.FromFile throw.
    /// </summary>
    private void tippunct_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (tippunct.Text.Length>0)
      {
        for (int i=0; i<lst_tip.Items.Count; i++)
        {
          if (lst_tip.Items[i].SubItems[0].Text==tippunct.Text)
          {
            photo.Image = Image.FromFile(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"image"+System.IO.Path.DirectorySeparatorChar.ToString()+"GIF"+System.IO.Path.DirectorySeparatorChar.ToString()+lst_tip.Items[i].SubItems[1].Text+".gif");
            photo.Size = new System.Drawing.Size(40,40);
            photo.SizeMode = PictureBoxSizeMode.StretchImage;
            break;
          }
        }
      }
    }

    /// <summary>
    /// Needs a selected judet. It downloads two locality lists for that judet into the temp folder,
    /// each checked for an "Errors" marker. It then opens the adresa dialog modally with both lists
    /// and the judet preset. A missing temp folder or an unreachable server ends in a catch block
    /// that shows a message and returns.
    /// </summary>
    private void xpButton7_Click(object sender, System.EventArgs e)
    {
      string[] viz;
      string[] lvz;
      adresa frmadresa;
      if (judet.SelectedIndex<0)
        MessageBox.Show("Alegeti mai intai judetul!");
      else
      {
        try
        {
          System.Net.WebClient client = new System.Net.WebClient();

          // The first list comes from parinte.server. The second download below uses a fixed host.
          client.DownloadFile((string)("http://" + this.parinte.server + "/gps/codloco.php?judet=" + ((ComboBox)this.judet).Text), (System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "temp" + System.IO.Path.DirectorySeparatorChar.ToString() + "codloco.txt"));
          ((System.Windows.Forms.RichTextBox)this.gtext).LoadFile((string)(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "temp" + System.IO.Path.DirectorySeparatorChar.ToString() + "codloco.txt"), System.Windows.Forms.RichTextBoxStreamType.PlainText);
        }
        catch (System.Exception ex)
        {
          // Cuts the stack trace text between the last " in " and the last backslash so that the
          // message shows only the file name. If either marker is absent, nothing is cut.
          string erori = ex.ToString();
          int inIndex = erori.LastIndexOf(" in ");
          int slashIndex = erori.LastIndexOf(@"\");
          // Worked case: "x in C:\s\a.cs" has " in " at 1 and the last backslash at 9. The code
          // removes 5 characters from index 5 and leaves "x in a.cs".
          if (inIndex >= 0 && slashIndex - inIndex - 3 > 0)
            erori = erori.Remove(inIndex + 4, slashIndex - inIndex - 3);
          System.Windows.Forms.MessageBox.Show("Server sau pagina indisponibila\n  Eroare:\r\n\r\n" + erori);
          return;
        }
        // Any occurrence of "Errors" in the response counts as a failure. The message shows the
        // text with "Errors:" removed.
        if (gtext.Text.IndexOf("Errors")>=0)
        {
          MessageBox.Show("Eroare de comunicare cu baza de date\r\n\tEroare:\r\n\r\n"+gtext.Text.Replace("Errors:", ""));
          return;
        }
        else
        {
          // Both line breaks and "<>" act as separators here, so "A<>B<>" gives ["A","B"].
          viz = gtext.Text.Replace("<>", "\n").Trim(new char[]{'\n'}).Split(new char[]{'\n'});
          gtext.Text = "";
          try
          {
            System.Net.WebClient client = new System.Net.WebClient();

            client.DownloadFile("http://www.tracking-vendor.example/demo/coordloco.php?judet="+judet.Text, System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"temp"+System.IO.Path.DirectorySeparatorChar.ToString()+"coordloco.txt");
          }
          catch (Exception ex)
          {
            string erori = ex.ToString();
            int inIndex = erori.LastIndexOf(" in ");
            int slashIndex = erori.LastIndexOf(@"\");
            if (inIndex >= 0 && slashIndex - inIndex - 3 > 0)
              erori = erori.Remove(inIndex + 4, slashIndex - inIndex - 3);
            System.Windows.Forms.MessageBox.Show("Server sau pagina indisponibila\n  Eroare:\r\n\r\n" + erori);
            return;
          }
          gtext.LoadFile(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"temp"+System.IO.Path.DirectorySeparatorChar.ToString()+"coordloco.txt", RichTextBoxStreamType.PlainText);
          if (gtext.Text.IndexOf("Errors")>=0)
          {
            MessageBox.Show("Eroare de comunicare cu baza de date\r\n\tEroare:\r\n\r\n"+gtext.Text.Replace("Errors:", ""));
            return;
          }
          else
          {
            // Line breaks are dropped first, so only "<>" separates entries. For example,
            // "A\n<>B\n<>" also gives ["A","B"]. Unlike the first list, each entry is trimmed when
            // added.
            lvz = gtext.Text.Replace("\n", "").Replace("<>", "\n").Trim(new char[]{'\n'}).Split(new char[]{'\n'});
            frmadresa = new adresa(null, null, this);
            frmadresa.server = parinte.server;
            frmadresa.localitati.Items.Clear();
            for (int i=0; i<viz.Length; i++)
            {
              frmadresa.localitati.Items.Add(viz[i]);
            }
            frmadresa.localitati2.Items.Clear();
            for (int i=0; i<lvz.Length; i++)
            {
              frmadresa.localitati2.Items.Add(lvz[i].Trim());
            }
            frmadresa.judet.Text = judet.Text;
            frmadresa.judet2.Text = judet.Text;
            frmadresa.Text = adresa.Text;
            // cineeparinte is set to "3" here and to "2" in xpButton1_Click, so each dialog
            // receives a different value from this form.
            frmadresa.cineeparinte = "3";
            frmadresa.ShowDialog();
          }
        }
      }
    }

    /// <summary>
    /// Works out a starting coordinate pair, collects the map zones that contain it, and opens
    /// setmap modally with those zones. The current map is preselected when it is listed.
    /// </summary>
    private void xpButton1_Click(object sender, System.EventArgs e)
    {
      setmap frm = new setmap(null, this);
      // Parsed with the current culture. The stored values "0" always parse.
      double[] coors = new double[]{double.Parse(this.lat), double.Parse(this.lon)};
      // x and y start as "0", so this conversion runs unless a field was cleared. It is skipped
      // only when the map name is "europa" in any case.
      if (x.Text.Length>0 && y.Text.Length>0 && label9.Text.ToLower()!="europa")
      {
        coors = parinte.latlon_from_xy(double.Parse(x.Text), double.Parse(y.Text), label9.Text);
      }
      frm.lat = coors[0].ToString();
      frm.lon = coors[1].ToString();

      string limit = "";
      if (File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString() + "limite.txt"))
      {
        StreamReader sr = File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString() + "limite.txt");
        string line;
        // Rebuilds the file as newline-joined lines without a trailing separator. If the file is
        // missing, limits holds one empty string, which the loop below passes over.
        while ((line = sr.ReadLine())!=null)
          limit += (limit.Length>0?"\n":"")+line;
        sr.Close();
      }
      string[] limits = limit.Split(new char[]{'\n'});
      string hri = "";
      for (int i=0; i<limits.Length; i++)
      {
        string[] zonez = limits[i].Split(new char[]{'\t'});
        // A limite.txt row counts when it has at least 5 fields and coors lies strictly inside it.
        // coors[0] must fall between the ll_s values of fields 1 and 2, and coors[1] between those
        // of fields 3 and 4. Field 0, the zone name, is then appended with a ";".
        if (zonez.Length>4 && parinte.ll_s(zonez[1])<coors[0] && coors[0]<parinte.ll_s(zonez[2]) && parinte.ll_s(zonez[3])<coors[1] && coors[1]<parinte.ll_s(zonez[4]))
          hri += zonez[0]+";";
      }
      // The zonazoster test is a substring search in the collected names. On a match, the
      // zona_gauss result is appended after the trailing ";". Otherwise the semicolons are trimmed
      // from both ends.
      if (hri.IndexOf(parinte.zonazoster)>=0)
      {
        string zoneZoz = parinte.zona_gauss(coors[0], coors[1]);
        hri += zoneZoz;
      }
      else
        hri = hri.Trim(new char[]{';'});
      
      // Empty pieces are skipped, so leading or doubled semicolons add no blank entries.
      string[] zone = hri.Split(new char[]{';'});
      frm.maps.Items.Clear();
      for (int i=0; i<zone.Length; i++)
      {
        if (zone[i].Length>0)
          frm.maps.Items.Add(zone[i]);
      }
      for (int i=0; i<frm.maps.Items.Count; i++)
      {
        if (frm.maps.Items[i].ToString() == label9.Text)
        {
          frm.maps.Text = label9.Text;
          break;
        }
      }
      // Falls back to the first zone when the current map was not found among the zones. An empty
      // list leaves nothing selected.
      if (frm.maps.Items.Count>0 && frm.maps.SelectedIndex<0)
        frm.maps.SelectedIndex = 0;
      frm.cineeparinte = "2";
      frm.ShowDialog();
    }

  }
}
