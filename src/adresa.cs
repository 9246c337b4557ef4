/*
 * Address picker dialog that builds one address from a county, locality, street, number, details
 * and postal code. The caller sets server, cineeparinte, judet and the localitati items; nothing
 * in this class assigns them. Choosing a locality downloads its street records from the server,
 * keeps the raw records in the hidden allstreet list and derives street names into strazi.
 * Choosing a street, in strazi or among the search results, lists its records in codlist, and Get
 * copies a code into codpostal. Save joins the fields with "~" and writes the result to the caller
 * form that cineeparinte selects and to the dialog caption.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Web;

namespace SELNODEX
{
    /// <summary>
    /// Summary description for adresa.
    /// </summary>
    public class adresa : System.Windows.Forms.Form
    {
        /// <summary>
        /// Nothing in this class adds localities. Choosing one starts the street download for the
        /// county shown in judet.
        /// </summary>
        internal Joaqs.UI.XpComboBox localitati;
        /// <summary>
        /// strazi holds derived street names and is rebuilt on every locality change. It is
        /// disabled when the locality returns a single record.
        /// </summary>
        internal Joaqs.UI.XpComboBox strazi;
        /// <summary>
        /// numar, detalii and codpostal are free text joined into the saved address. A successful
        /// locality download clears all three.
        /// </summary>
        internal Joaqs.UI.InputTextBox numar;
        internal Joaqs.UI.InputTextBox detalii;
        internal Joaqs.UI.InputTextBox codpostal;
        /// <summary>
        /// The read-only inputTextBox controls act as captions, and their Romanian texts are what
        /// setlanguage replaces.
        /// </summary>
        private Joaqs.UI.InputTextBox inputTextBox1;
        private Joaqs.UI.InputTextBox inputTextBox2;
        private Joaqs.UI.InputTextBox inputTextBox3;
        private Joaqs.UI.InputTextBox inputTextBox4;
        private Joaqs.UI.InputTextBox inputTextBox5;
        private Joaqs.UI.XpButton xpButton3;
        private Joaqs.UI.XpButton save;
        private Joaqs.UI.InputTextBox inputTextBox6;
        private Joaqs.UI.InputTextBox inputTextBox7;
        /// <summary>
        /// streetstring holds the search text, matched as a case-insensitive substring against
        /// strazi's items.
        /// </summary>
        internal Joaqs.UI.InputTextBox streetstring;
        private Joaqs.UI.XpButton xpsearch;
        /// <summary>
        /// streetlist shows the search results in one column. Selecting a row fills codlist, and
        /// Get copies the row into strazi.
        /// </summary>
        internal System.Windows.Forms.ListView streetlist;
        private Joaqs.UI.XpButton getstrada;
        private Joaqs.UI.InputTextBox inputTextBox9;
        private ColumnHeader columnHeader1;
        /// <summary>
        /// codlist holds the full record text and the postal code of every record for the chosen
        /// street. getcod reads column 1.
        /// </summary>
        internal ListView codlist;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Joaqs.UI.XpButton getcod;
        /// <summary>
        /// allstreet is hidden and keeps every raw record of the current locality, with street text
        /// in column 0 and code in column 1.
        /// </summary>
        internal System.Windows.Forms.ListView allstreet;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private Joaqs.UI.InputTextBox inputTextBox8;
        /// <summary>
        /// judet is read-only and goes unencoded into the query as the county.
        /// </summary>
        internal Joaqs.UI.InputTextBox judet;
        /// <summary>
        /// container is hidden. It receives the downloaded reply as plain text, which is then
        /// parsed from its Text.
        /// </summary>
        private RichTextBox container;
        private ColumnHeader columnHeader5;
        /// <summary>
        /// label1 is a 1-pixel-wide yellow strip at x 289 that runs the height of the address
        /// fields, between them and the search panel.
        /// </summary>
        private Label label1;
        /// <summary>
        /// limbaj and index_limbaj are set only by the start-up translation pass. The run-time
        /// switch leaves both unchanged.
        /// </summary>
        internal string limbaj = "romana";
        internal int index_limbaj = 0;
        internal string server = "";
        /// <summary>
        /// cineeparinte chooses the form Save writes to: "1" for parinte1, "2" for parinte2, "3"
        /// for parinte3.
        /// </summary>
        internal string cineeparinte = "";
        internal Joaqs.UI.InputTextBox judet2;
        internal Joaqs.UI.XpComboBox localitati2;
        /// <summary>
        /// Only the parent that matches cineeparinte is dereferenced, so the other two may be null.
        /// </summary>
        geofpuncte parinte1 = null;
        Edit_puncte parinte2 = null;
        newpoint parinte3 = null;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Any of the three parent forms may be passed as null, as long as cineeparinte never
        /// selects it.
        /// </summary>
        public adresa(geofpuncte parinte1, Edit_puncte parinte2, newpoint parinte3)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Labels are translated as soon as the form is built, while they still hold the
            // designer's Romanian text that meniu.txt column 3 matches.
            this.setlanguage(0, "", "");
            this.parinte1 = parinte1;
            this.parinte2 = parinte2;
            this.parinte3 = parinte3;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.localitati = new Joaqs.UI.XpComboBox();
            this.strazi = new Joaqs.UI.XpComboBox();
            this.numar = new Joaqs.UI.InputTextBox();
            this.detalii = new Joaqs.UI.InputTextBox();
            this.codpostal = new Joaqs.UI.InputTextBox();
            this.inputTextBox1 = new Joaqs.UI.InputTextBox();
            this.inputTextBox2 = new Joaqs.UI.InputTextBox();
            this.inputTextBox3 = new Joaqs.UI.InputTextBox();
            this.inputTextBox4 = new Joaqs.UI.InputTextBox();
            this.inputTextBox5 = new Joaqs.UI.InputTextBox();
            this.save = new Joaqs.UI.XpButton();
            this.xpButton3 = new Joaqs.UI.XpButton();
            this.inputTextBox6 = new Joaqs.UI.InputTextBox();
            this.inputTextBox7 = new Joaqs.UI.InputTextBox();
            this.streetstring = new Joaqs.UI.InputTextBox();
            this.xpsearch = new Joaqs.UI.XpButton();
            this.streetlist = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.getstrada = new Joaqs.UI.XpButton();
            this.inputTextBox9 = new Joaqs.UI.InputTextBox();
            this.codlist = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.getcod = new Joaqs.UI.XpButton();
            this.allstreet = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.inputTextBox8 = new Joaqs.UI.InputTextBox();
            this.judet = new Joaqs.UI.InputTextBox();
            this.judet2 = new Joaqs.UI.InputTextBox();
            this.localitati2 = new Joaqs.UI.XpComboBox();
            this.container = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // localitati
            // 
            this.localitati.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.localitati.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.localitati.Location = new System.Drawing.Point(80, 26);
            this.localitati.Name = "localitati";
            this.localitati.Size = new System.Drawing.Size(206, 21);
            this.localitati.TabIndex = 0;
            this.localitati.SelectedIndexChanged += new System.EventHandler(this.localitati_SelectedIndexChanged);
            // 
            // strazi
            // 
            this.strazi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.strazi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.strazi.Location = new System.Drawing.Point(80, 52);
            this.strazi.Name = "strazi";
            this.strazi.Size = new System.Drawing.Size(206, 21);
            this.strazi.TabIndex = 0;
            this.strazi.SelectedIndexChanged += new System.EventHandler(this.strazi_SelectedIndexChanged);
            // 
            // numar
            // 
            this.numar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.numar.Location = new System.Drawing.Point(80, 78);
            this.numar.Name = "numar";
            this.numar.Size = new System.Drawing.Size(206, 20);
            this.numar.TabIndex = 1;
            // 
            // detalii
            // 
            this.detalii.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.detalii.Location = new System.Drawing.Point(80, 104);
            this.detalii.Name = "detalii";
            this.detalii.Size = new System.Drawing.Size(206, 20);
            this.detalii.TabIndex = 1;
            // 
            // codpostal
            // 
            this.codpostal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.codpostal.Location = new System.Drawing.Point(80, 130);
            this.codpostal.Name = "codpostal";
            this.codpostal.Size = new System.Drawing.Size(206, 20);
            this.codpostal.TabIndex = 1;
            // 
            // inputTextBox1
            // 
            this.inputTextBox1.Location = new System.Drawing.Point(2, 26);
            this.inputTextBox1.Name = "inputTextBox1";
            this.inputTextBox1.ReadOnly = true;
            this.inputTextBox1.Size = new System.Drawing.Size(76, 20);
            this.inputTextBox1.TabIndex = 2;
            this.inputTextBox1.Text = "Localitate";
            // 
            // inputTextBox2
            // 
            this.inputTextBox2.Location = new System.Drawing.Point(2, 52);
            this.inputTextBox2.Name = "inputTextBox2";
            this.inputTextBox2.ReadOnly = true;
            this.inputTextBox2.Size = new System.Drawing.Size(76, 20);
            this.inputTextBox2.TabIndex = 2;
            this.inputTextBox2.Text = "Strada";
            // 
            // inputTextBox3
            // 
            this.inputTextBox3.Location = new System.Drawing.Point(2, 78);
            this.inputTextBox3.Name = "inputTextBox3";
            this.inputTextBox3.ReadOnly = true;
            this.inputTextBox3.Size = new System.Drawing.Size(76, 20);
            this.inputTextBox3.TabIndex = 2;
            this.inputTextBox3.Text = "Numar";
            // 
            // inputTextBox4
            // 
            this.inputTextBox4.Location = new System.Drawing.Point(2, 104);
            this.inputTextBox4.Name = "inputTextBox4";
            this.inputTextBox4.ReadOnly = true;
            this.inputTextBox4.Size = new System.Drawing.Size(76, 20);
            this.inputTextBox4.TabIndex = 2;
            this.inputTextBox4.Text = "Detalii";
            // 
            // inputTextBox5
            // 
            this.inputTextBox5.Location = new System.Drawing.Point(2, 130);
            this.inputTextBox5.Name = "inputTextBox5";
            this.inputTextBox5.ReadOnly = true;
            this.inputTextBox5.Size = new System.Drawing.Size(76, 20);
            this.inputTextBox5.TabIndex = 2;
            this.inputTextBox5.Text = "Cod Postal";
            // 
            // save
            // 
            this.save.Location = new System.Drawing.Point(72, 160);
            this.save.Name = "save";
            this.save.Size = new System.Drawing.Size(79, 22);
            this.save.TabIndex = 4;
            this.save.Text = "Save";
            this.save.Click += new System.EventHandler(this.save_Click);
            // 
            // xpButton3
            // 
            this.xpButton3.Location = new System.Drawing.Point(152, 160);
            this.xpButton3.Name = "xpButton3";
            this.xpButton3.Size = new System.Drawing.Size(79, 22);
            this.xpButton3.TabIndex = 4;
            this.xpButton3.Text = "Cancel";
            this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
            // 
            // inputTextBox6
            // 
            this.inputTextBox6.Location = new System.Drawing.Point(292, 0);
            this.inputTextBox6.Name = "inputTextBox6";
            this.inputTextBox6.ReadOnly = true;
            this.inputTextBox6.Size = new System.Drawing.Size(286, 20);
            this.inputTextBox6.TabIndex = 2;
            this.inputTextBox6.Text = "Search";
            this.inputTextBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // inputTextBox7
            // 
            this.inputTextBox7.Location = new System.Drawing.Point(292, 22);
            this.inputTextBox7.Name = "inputTextBox7";
            this.inputTextBox7.ReadOnly = true;
            this.inputTextBox7.Size = new System.Drawing.Size(76, 20);
            this.inputTextBox7.TabIndex = 2;
            this.inputTextBox7.Text = "Strada";
            // 
            // streetstring
            // 
            this.streetstring.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.streetstring.Location = new System.Drawing.Point(370, 22);
            this.streetstring.Name = "streetstring";
            this.streetstring.Size = new System.Drawing.Size(208, 20);
            this.streetstring.TabIndex = 1;
            // 
            // xpsearch
            // 
            this.xpsearch.Location = new System.Drawing.Point(580, 22);
            this.xpsearch.Name = "xpsearch";
            this.xpsearch.Size = new System.Drawing.Size(74, 22);
            this.xpsearch.TabIndex = 3;
            this.xpsearch.Text = "Search";
            this.xpsearch.Click += new System.EventHandler(this.xpsearch_Click);
            // 
            // streetlist
            // 
            this.streetlist.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.streetlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.streetlist.FullRowSelect = true;
            this.streetlist.GridLines = true;
            this.streetlist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.streetlist.Location = new System.Drawing.Point(292, 46);
            this.streetlist.Name = "streetlist";
            this.streetlist.Size = new System.Drawing.Size(286, 100);
            this.streetlist.TabIndex = 5;
            this.streetlist.UseCompatibleStateImageBehavior = false;
            this.streetlist.View = System.Windows.Forms.View.Details;
            this.streetlist.SelectedIndexChanged += new System.EventHandler(this.streetlist_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 260;
            // 
            // getstrada
            // 
            this.getstrada.Location = new System.Drawing.Point(580, 46);
            this.getstrada.Name = "getstrada";
            this.getstrada.Size = new System.Drawing.Size(74, 22);
            this.getstrada.TabIndex = 3;
            this.getstrada.Text = "Get";
            this.getstrada.Click += new System.EventHandler(this.getstrada_Click);
            // 
            // inputTextBox9
            // 
            this.inputTextBox9.Location = new System.Drawing.Point(292, 150);
            this.inputTextBox9.Name = "inputTextBox9";
            this.inputTextBox9.ReadOnly = true;
            this.inputTextBox9.Size = new System.Drawing.Size(146, 20);
            this.inputTextBox9.TabIndex = 2;
            this.inputTextBox9.Text = "Coduri postale";
            // 
            // codlist
            // 
            this.codlist.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.codlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3});
            this.codlist.FullRowSelect = true;
            this.codlist.GridLines = true;
            this.codlist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.codlist.Location = new System.Drawing.Point(292, 172);
            this.codlist.Name = "codlist";
            this.codlist.Size = new System.Drawing.Size(286, 104);
            this.codlist.TabIndex = 5;
            this.codlist.UseCompatibleStateImageBehavior = false;
            this.codlist.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Numere";
            this.columnHeader2.Width = 199;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "cod postal";
            this.columnHeader3.Width = 61;
            // 
            // getcod
            // 
            this.getcod.Location = new System.Drawing.Point(580, 190);
            this.getcod.Name = "getcod";
            this.getcod.Size = new System.Drawing.Size(74, 22);
            this.getcod.TabIndex = 3;
            this.getcod.Text = "Get";
            this.getcod.Click += new System.EventHandler(this.getcod_Click);
            // 
            // allstreet
            // 
            this.allstreet.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5});
            this.allstreet.FullRowSelect = true;
            this.allstreet.GridLines = true;
            this.allstreet.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.allstreet.Location = new System.Drawing.Point(2, 182);
            this.allstreet.Name = "allstreet";
            this.allstreet.Size = new System.Drawing.Size(286, 92);
            this.allstreet.TabIndex = 5;
            this.allstreet.UseCompatibleStateImageBehavior = false;
            this.allstreet.View = System.Windows.Forms.View.Details;
            this.allstreet.Visible = false;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Strada";
            this.columnHeader4.Width = 200;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Cod";
            // 
            // inputTextBox8
            // 
            this.inputTextBox8.Location = new System.Drawing.Point(2, 0);
            this.inputTextBox8.Name = "inputTextBox8";
            this.inputTextBox8.ReadOnly = true;
            this.inputTextBox8.Size = new System.Drawing.Size(76, 20);
            this.inputTextBox8.TabIndex = 2;
            this.inputTextBox8.Text = "Judet";
            // 
            // judet
            // 
            this.judet.Location = new System.Drawing.Point(80, 0);
            this.judet.Name = "judet";
            this.judet.ReadOnly = true;
            this.judet.Size = new System.Drawing.Size(206, 20);
            this.judet.TabIndex = 2;
            // 
            // container
            // 
            this.container.Location = new System.Drawing.Point(248, 156);
            this.container.Name = "container";
            this.container.Size = new System.Drawing.Size(40, 22);
            this.container.TabIndex = 6;
            this.container.Text = "";
            this.container.Visible = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Yellow;
            this.label1.Location = new System.Drawing.Point(289, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1, 276);
            this.label1.TabIndex = 7;
            // 
            // adresa
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            // 
            // judet2
            // 
            this.judet2.Location = new System.Drawing.Point(2, 282);
            this.judet2.Name = "judet2";
            this.judet2.ReadOnly = true;
            this.judet2.Size = new System.Drawing.Size(76, 20);
            this.judet2.TabIndex = 8;
            // 
            // localitati2
            // 
            this.localitati2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.localitati2.Location = new System.Drawing.Point(80, 282);
            this.localitati2.Name = "localitati2";
            this.localitati2.Size = new System.Drawing.Size(206, 21);
            this.localitati2.TabIndex = 9;
            this.ClientSize = new System.Drawing.Size(654, 306);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.container);
            this.Controls.Add(this.streetlist);
            this.Controls.Add(this.save);
            this.Controls.Add(this.inputTextBox1);
            this.Controls.Add(this.numar);
            this.Controls.Add(this.localitati);
            this.Controls.Add(this.strazi);
            this.Controls.Add(this.detalii);
            this.Controls.Add(this.codpostal);
            this.Controls.Add(this.inputTextBox2);
            this.Controls.Add(this.inputTextBox3);
            this.Controls.Add(this.inputTextBox4);
            this.Controls.Add(this.inputTextBox5);
            this.Controls.Add(this.xpButton3);
            this.Controls.Add(this.inputTextBox6);
            this.Controls.Add(this.inputTextBox7);
            this.Controls.Add(this.streetstring);
            this.Controls.Add(this.xpsearch);
            this.Controls.Add(this.getstrada);
            this.Controls.Add(this.inputTextBox9);
            this.Controls.Add(this.codlist);
            this.Controls.Add(this.getcod);
            this.Controls.Add(this.allstreet);
            this.Controls.Add(this.inputTextBox8);
            this.Controls.Add(this.judet);
            this.Controls.Add(this.judet2);
            this.Controls.Add(this.localitati2);
            this.Name = "adresa";
            this.Text = "adresa";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// This changes every text exactly equal to oldt, on the control itself and recursively on
        /// all its children, including ListView column headers and MenuStrip items. Equal texts on
        /// different controls all change together.
        /// </summary>
        public void ProcessControls(Control ctrl, string oldt, string newt)
        {
            // The root's own text is tested too, so a caption such as the form title can be
            // translated as well.
            if (ctrl.Text == oldt) ctrl.Text = newt;
            foreach (Control c in ctrl.Controls)
            {
                // Each child is tested here and again as ctrl in the recursive call. After a match
                // its text equals newt, so the second test changes nothing.
                if (c.Text == oldt) c.Text = newt;
                // The type check is by name, so any type whose name contains "menustrip" or
                // "listview" is cast. A type that matches by name but is not really a MenuStrip or
                // ListView would throw on the cast.
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                {
                    this.SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
                }
                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    foreach (ColumnHeader ch in ((ListView)c).Columns)
                    {
                        if (ch.Text == oldt) ch.Text = newt;
                    }
                }
                // Recursion reaches controls nested at any depth, such as those inside containers.
                this.ProcessControls(c, oldt, newt);
            }
        }
        /// <summary>
        /// Recurses into each menu item's drop-down items, so submenus at any depth are relabelled.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
            try
            {
                // Only ToolStripMenuItem entries are relabelled; separators and other item types
                // are skipped.
                foreach (object item in dropDownItems)
                {
                    ToolStripMenuItem TSI = item as ToolStripMenuItem;
                    if (TSI != null)
                    {
                        if (TSI.Text == oldt)
                            TSI.Text = newt;
                        if (TSI.HasDropDownItems)
                        {
                            this.SetToolStripItems(TSI.DropDownItems, oldt, newt);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the walk of this collection and leaves its remaining items as
                // they were. It is shown in a message box rather than passed to the caller.
                MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Both passes read the same file layout but look up indices differently. The start-up pass
        /// takes the first limbaje.txt line naming the language. The switch pass keeps the last
        /// line naming each of oldL and newL.
        /// </summary>
        internal void setlanguage(int tip, string oldL, string newL)
        {
            if (tip == 0)
            {
                // tip 0 is the start-up pass. It reads "Limbaj:" from config/setari_curente.txt
                // and, for any language other than "romana", replaces the built-in Romanian labels
                // with that language's column from meniu.txt.
                if (File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "setari_curente.txt") == true)
                {
                    System.IO.StreamReader myFile = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "setari_curente.txt");
                    string myString = null;
                    while ((myString = myFile.ReadLine()) != null)
                    {
                        // The length test needs at least one character after "Limbaj:" plus a
                        // separator, so a line holding only the key keeps the default language.
                        if (myString.IndexOf("Limbaj:") == 0 && myString.Length > 8)
                        {
                            // Example: "Limbaj: english" gives " english" from Substring(7),
                            // trimmed to "english". Every "Limbaj:" line reruns the lookup and
                            // relabel, so several such lines produce passes in file order.
                            limbaj = myString.Substring(7).Trim().Trim('\t');
                            if (limbaj != "romana")
                            {
                                if (File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt") == true)
                                {
                                    System.IO.StreamReader Fileln = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
                                    string myStringln = null;
                                    string[] parts = null;
                                    while ((myStringln = Fileln.ReadLine()) != null)
                                    {
                                        parts = myStringln.Split('\t');
                                        if (parts.Length > 1 && parts[1] == limbaj)
                                        {
                                            // In limbaje.txt each line is index<TAB>name. The
                                            // index picks the column in meniu.txt: the Romanian
                                            // text is in column 3 and language n is in column n+3.
                                            index_limbaj = int.Parse(parts[0]);
                                            // If no line names the language, index_limbaj keeps
                                            // its earlier value, 0 on a new form, and no
                                            // relabelling follows. A non-numeric index makes
                                            // int.Parse throw into the constructor.
                                            break;
                                        }
                                    }
                                    Fileln.Close();
                                }

                                // Index 0 is Romanian, which the form already shows, so the
                                // relabelling only runs when index_limbaj is greater than 0.
                                if (index_limbaj > 0 && File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt") == true)
                                {

                                    System.IO.StreamReader menuFile = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt");
                                    string menuString = null;
                                    string[] menuparts = null;
                                    while ((menuString = menuFile.ReadLine()) != null)
                                    {
                                        // Example: with index_limbaj 2 a line needs at least 6
                                        // fields, and every text equal to field 3 becomes field 5.
                                        menuparts = menuString.Split('\t');
                                        // A meniu.txt line with fewer than index_limbaj+4
                                        // tab-separated fields is skipped.
                                        if (menuparts.Length > index_limbaj + 3) ProcessControls(this, menuparts[3], menuparts[index_limbaj + 3]);
                                    }
                                    menuFile.Close();
                                }
                            }
                        }
                    }
                    myFile.Close();
                }
            }
            else
            {
                // tip other than 0 switches at run time from oldL to newL by swapping each
                // old-language label for its new-language counterpart. Both names must be found in
                // limbaje.txt.
                if (oldL != newL)
                {
                    if (File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt") == true)
                    {
                        System.IO.StreamReader Fileln = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
                        string myStringln = null;
                        string[] parts = null;
                        // -1 marks a name not yet found. The relabel below runs only when both
                        // names were found.
                        int oldindex_limbaj = -1;
                        int newindex_limbaj = -1;
                        while ((myStringln = Fileln.ReadLine()) != null)
                        {
                            parts = myStringln.Split('\t');
                            // The else makes a line that matches oldL skip the newL test. Since
                            // oldL differs from newL here, a line can match only one of them.
                            if (parts.Length > 1 && parts[1] == oldL) oldindex_limbaj = int.Parse(parts[0]);
                            else if (parts.Length > 1 && parts[1] == newL) newindex_limbaj = int.Parse(parts[0]);
                        }
                        Fileln.Close();

                        if (oldindex_limbaj >= 0 && newindex_limbaj >= 0 && File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt") == true)
                        {

                            System.IO.StreamReader menuFile = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt");
                            string menuString = null;
                            string[] menuparts = null;
                            while ((menuString = menuFile.ReadLine()) != null)
                            {
                                menuparts = menuString.Split('\t');
                                // Example: switching from index 1 to index 0 maps field 4 back to
                                // field 3, restoring the Romanian texts, and needs at least 5
                                // fields per line.
                                if (menuparts.Length > Math.Max(oldindex_limbaj, newindex_limbaj) + 3) ProcessControls(this, menuparts[oldindex_limbaj + 3], menuparts[newindex_limbaj + 3]);
                            }
                            menuFile.Close();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Cancel closes without writing anything to a caller form or to the caption.
        /// </summary>
        private void xpButton3_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void xpsearch_Click(object sender, System.EventArgs e)
        {
            // strazi is filled only by a locality download, so a search needs a chosen locality.
            if (localitati.SelectedIndex < 0)
            {
                MessageBox.Show("Nu ati ales localitatea");
                return;
            }
            // Previous results are cleared, so the list shows only the latest search, in strazi's
            // order.
            streetlist.Items.Clear();
            // Only non-blank text is trimmed back into the box. All-space text stays as typed and
            // then matches only streets that contain those spaces.
            if (streetstring.Text.Trim().Length > 0) streetstring.Text = streetstring.Text.Trim();
            for (int i = 0; i < strazi.Items.Count; i++)
            {
                // The match is a case-insensitive substring test. An empty search text matches
                // every street, so it lists them all.
                if (strazi.Items[i].ToString().ToLower().IndexOf(streetstring.Text.ToLower()) < 0) continue;
                streetlist.Items.Add(new ListViewItem(new string[] { strazi.Items[i].ToString() }));
            }
        }

        private void getstrada_Click(object sender, EventArgs e)
        {
            if (streetlist.SelectedIndices.Count < 1)
            {
                MessageBox.Show("Nu ati ales nici o strada");
                return;
            }
            // streetlist rows come only from strazi's items and are cleared whenever strazi is
            // rebuilt, so the copied name is always one of strazi's entries.
            strazi.Text = streetlist.SelectedItems[0].SubItems[0].Text;
        }

        private void localitati_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A negative index means the selection was cleared, which needs no download.
            if (localitati.SelectedIndex < 0) return;
            try
            {
                // DownloadFile blocks, so the dialog does not respond until the server answers or
                // the request fails.
                WebClient wc = new WebClient();
                // The county and locality are put into the query unencoded. The reply goes through
                // a file under temp, which must already exist, and is then read into the hidden
                // container box as plain text.
                wc.DownloadFile("http://" + server + "/gps/codstreet.php?judet=" + judet.Text + "&localitate=" + localitati.Text, Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "temp" + System.IO.Path.DirectorySeparatorChar.ToString() + "codstreet.txt");
                // LoadFile replaces the whole text of container, so nothing from an earlier reply
                // remains.
                container.LoadFile(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "temp" + System.IO.Path.DirectorySeparatorChar.ToString() + "codstreet.txt", RichTextBoxStreamType.PlainText);
            }
            catch (Exception err)
            {
                // This keeps the exception text up to " in " and from the last backslash on, so
                // the message shows the file name without its folder path, when both are there.
                string oneline = err.ToString();
                int inIndex = oneline.LastIndexOf(" in ");
                int slashIndex = oneline.LastIndexOf(@"\");
                if ((inIndex >= 0) && ((slashIndex - inIndex - 3) > 0))
                {
                    // Example: for "X in C:\a\b.cs", inIndex is 1 and slashIndex is 9. Remove(5,
                    // 5) drops "C:\a\" and leaves "X in b.cs".
                    oneline = oneline.Remove(inIndex + 4, (slashIndex - inIndex) - 3);
                }
                MessageBox.Show("Server sau pagina indisponibila\n  Eroare:\r\n\r\n" + oneline);
                // Returning here skips the clearing below, so the previous locality's lists and
                // fields stay as they were.
                return;
            }
            // The server reports database failures in the reply body as text containing "Errors",
            // not as an HTTP error, so a failure has to be caught here.
            if (container.Text.IndexOf("Errors") >= 0)
            {
                // The "Errors:" label is removed before display. As with a failed download, the
                // lists stay unchanged.
                MessageBox.Show("Eroare de comunicare cu baza de date\r\n\tEroare:\r\n\r\n" + container.Text.Replace("Errors:", ""));
                return;
            }
            // The server reply is records separated by "<>" (or newlines), each "street
            // text~postal code". Example: "Str. A nr. 1-9~100001<>Str. A nr. 11-19~100002" gives
            // two records whose street part is "Str. A nr. 1-9" and whose code is "100001".
            string[] allstreets = container.Text.Replace("<>", "\n").Trim('\n').Split('\n');
            // Every dependent list and field is cleared before refilling, so nothing from the
            // previous locality remains selectable.
            allstreet.Items.Clear();
            strazi.Items.Clear();
            codlist.Items.Clear();
            numar.Text = "";
            codpostal.Text = "";
            detalii.Text = "";
            streetlist.Items.Clear();
            // A single record means the locality has one postal code for all addresses, so the
            // street and code are fixed and the search and pick controls are disabled until
            // another locality with several records is chosen.
            if (allstreets.Length == 1)
            {
                string[] parts = allstreets[0].Split('~');
                // The single record's text is used whole as the street name, without the nr./bl.
                // cut applied when there are several records.
                strazi.Items.Add(parts[0]);
                allstreet.Items.Add(new ListViewItem(new string[] { parts[0], parts[1] }));
                strazi.SelectedIndex = 0;
                strazi.Enabled = false;
                xpsearch.Enabled = false;
                getstrada.Enabled = false;
                getcod.Enabled = false;
                // The only code goes straight into codpostal, so no pick from codlist is needed.
                codpostal.Text = parts[1];
            }
            else
            {
                // Each record's street name is its text cut before the first "nr." or "bl."
                // marker, tested in that order and matched case-insensitively. Only consecutive
                // duplicates are skipped, so this relies on the server sending records of one
                // street together; otherwise the street appears several times in strazi.
                string lastPart = "---";
                // lastPart starts as "---", so the first derived name is added unless it is "---"
                // itself.
                for (int i = 0; i < allstreets.Length; i++)
                {
                    string[] parts = allstreets[i].Split('~');
                    // allstreet keeps every raw record; the street-to-code lookups below scan this
                    // list, so it has to be filled before strazi and streetlist are used.
                    allstreet.Items.Add(new ListViewItem(new string[] { parts[0], parts[1] }));
                    string thePart = "";
                    // Because "nr." is tested first, "Str. B bl. 2 nr. 5" is cut at "nr." and
                    // gives "Str. B bl. 2".
                    if (parts[0].ToLower().IndexOf("nr.") >= 0)
                    {
                        // Example: in "Str. A nr. 1-9", "nr." starts at index 7, and Substring(0,
                        // 7) trimmed gives "Str. A".
                        thePart = parts[0].Substring(0, parts[0].ToLower().IndexOf("nr.")).Trim();
                    }
                    else if (parts[0].ToLower().IndexOf("bl.") >= 0)
                    {
                        thePart = parts[0].Substring(0, parts[0].ToLower().IndexOf("bl.")).Trim();
                    }
                    else { thePart = parts[0].Trim(); }
                    // Example: the records "Str. A nr. 1-9", "Str. A nr. 11-19" and "Str. B" add
                    // "Str. A" once, then "Str. B".
                    if (thePart != lastPart)
                    {
                        strazi.Items.Add(thePart);
                        lastPart = thePart;
                    }
                }
                // These controls are enabled again here because a previous single-record locality
                // may have disabled them.
                strazi.Enabled = true;
                xpsearch.Enabled = true;
                getstrada.Enabled = true;
                getcod.Enabled = true;
            }
        }

        private void strazi_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (strazi.SelectedIndex < 0) return;
            // codlist is cleared first, so it shows only the records of the street now chosen.
            codlist.Items.Clear();
            // Every raw record is scanned, not only adjacent ones, so a street whose records are
            // scattered still lists all its codes here.
            for (int i = 0; i < allstreet.Items.Count; i++)
            {
                // This uses the same cutting rule as the locality handler ("nr." first, then
                // "bl.", then the whole text trimmed), so every record whose derived name equals
                // the chosen street lands in codlist. If one rule changes, the other must change
                // with it.
                if (allstreet.Items[i].SubItems[0].Text.ToLower().IndexOf("nr.") >= 0 && allstreet.Items[i].SubItems[0].Text.Substring(0, allstreet.Items[i].SubItems[0].Text.ToLower().IndexOf("nr.")).Trim() == strazi.Text)
                {
                    // Each match copies the full record text with its code, so codlist shows the
                    // number or block ranges within the street.
                    codlist.Items.Add(new ListViewItem(new string[] { allstreet.Items[i].SubItems[0].Text, allstreet.Items[i].SubItems[1].Text }));
                }
                else if (allstreet.Items[i].SubItems[0].Text.ToLower().IndexOf("bl.") >= 0 && allstreet.Items[i].SubItems[0].Text.Substring(0, allstreet.Items[i].SubItems[0].Text.ToLower().IndexOf("bl.")).Trim() == strazi.Text)
                {
                    codlist.Items.Add(new ListViewItem(new string[] { allstreet.Items[i].SubItems[0].Text, allstreet.Items[i].SubItems[1].Text }));
                }
                else if (allstreet.Items[i].SubItems[0].Text.Trim() == strazi.Text)
                {
                    codlist.Items.Add(new ListViewItem(new string[] { allstreet.Items[i].SubItems[0].Text, allstreet.Items[i].SubItems[1].Text }));
                }
            }
        }

        private void streetlist_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the selection is cleared, codlist keeps what it last showed.
            if (streetlist.SelectedIndices.Count < 1) return;
            // The previous codes are dropped before the records of the picked search result are
            // collected.
            codlist.Items.Clear();
            for (int i = 0; i < allstreet.Items.Count; i++)
            {
                // This mirrors strazi_SelectedIndexChanged but matches against the street picked
                // in the search results. It lists the codes without changing strazi until Get is
                // pressed.
                if (allstreet.Items[i].SubItems[0].Text.ToLower().IndexOf("nr.") >= 0 && allstreet.Items[i].SubItems[0].Text.Substring(0, allstreet.Items[i].SubItems[0].Text.ToLower().IndexOf("nr.")).Trim() == streetlist.SelectedItems[0].SubItems[0].Text)
                {
                    codlist.Items.Add(new ListViewItem(new string[] { allstreet.Items[i].SubItems[0].Text, allstreet.Items[i].SubItems[1].Text }));
                }
                else if (allstreet.Items[i].SubItems[0].Text.ToLower().IndexOf("bl.") >= 0 && allstreet.Items[i].SubItems[0].Text.Substring(0, allstreet.Items[i].SubItems[0].Text.ToLower().IndexOf("bl.")).Trim() == streetlist.SelectedItems[0].SubItems[0].Text)
                {
                    codlist.Items.Add(new ListViewItem(new string[] { allstreet.Items[i].SubItems[0].Text, allstreet.Items[i].SubItems[1].Text }));
                }
                else if (allstreet.Items[i].SubItems[0].Text.Trim() == streetlist.SelectedItems[0].SubItems[0].Text)
                {
                    codlist.Items.Add(new ListViewItem(new string[] { allstreet.Items[i].SubItems[0].Text, allstreet.Items[i].SubItems[1].Text }));
                }
            }
        }

        private void getcod_Click(object sender, EventArgs e)
        {
            if (codlist.SelectedIndices.Count < 1)
            {
                MessageBox.Show("Nu ati ales nici un cod postal");
                return;
            }
            // Column 1 holds the postal code. codpostal is not read-only, so the code can still be
            // edited by hand afterwards.
            codpostal.Text = codlist.SelectedItems[0].SubItems[1].Text;
        }

        private void save_Click(object sender, EventArgs e)
        {
            // Save does not close the dialog, and empty fields keep their separators. Example:
            // locality "X", street "Str. A", number "5", empty details and code "100001" give
            // "X~Str. A~5~~100001".
            if (cineeparinte == "1")
            {
                // The address is saved as locality~street~number~details~code. Which caller form
                // receives it depends on cineeparinte, which the caller sets to "1", "2" or "3". Any
                // other value leaves both callers unchanged.
                parinte1.adresa.Text = localitati.Text + "~" + strazi.Text + "~" + numar.Text + "~" + detalii.Text + "~" + codpostal.Text;
            }
            else if(cineeparinte == "2")
            {
                parinte2.adresa.Text = localitati.Text + "~" + strazi.Text + "~" + numar.Text + "~" + detalii.Text + "~" + codpostal.Text;
            }
            else if(cineeparinte == "3")
            {
                parinte3.adresa.Text = localitati.Text + "~" + strazi.Text + "~" + numar.Text + "~" + detalii.Text + "~" + codpostal.Text;
            }
            // The same string goes into the dialog's own caption, so a caller can also read it
            // from Text.
            this.Text = localitati.Text + "~" + strazi.Text + "~" + numar.Text + "~" + detalii.Text + "~" + codpostal.Text;
        }

    }
}
