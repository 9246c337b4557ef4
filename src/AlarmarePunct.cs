/*
 * Provides a form for looking up monitored points in clienti.txt and sending them remote commands
 * over HTTP: alarming, arming, disarming, camera activation, state and time-window queries, and
 * camera listing. The constructor reads column offsets from proprietati.txt into the id fields and
 * fills the name combo with points whose supervised flag is "1". The search handler and SET use
 * the same offsets to pick fields from each tab-separated line. SET loads one point into the
 * read-only boxes, asks the server which services the point has, and enables only the matching
 * buttons; the other buttons then act on the loaded name and code. Each request takes credentials
 * and the server from the owner's parinte1 or parinte2, as chosen by cineeparinte, downloads the
 * reply into a file under temp, reads it through the hidden container box and branches on its
 * prefix.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web;

namespace SELNODEX
{
	/// <summary>
	/// Summary description for AlarmarePunct.
	/// </summary>
	public class AlarmarePunct : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private Joaqs.UI.InputTextBox inputTextBox8;
		private Joaqs.UI.InputTextBox inputTextBox10;
		private Joaqs.UI.InputTextBox inputTextBox11;
		private Joaqs.UI.InputTextBox inputTextBox12;
		private Joaqs.UI.InputTextBox inputTextBox3;
		private Joaqs.UI.InputTextBox inputTextBox7;
		private Joaqs.UI.InputTextBox inputTextBox9;
		private Joaqs.UI.XpButton xpButton1;
		private Joaqs.UI.XpButton xpButton2;
		private Joaqs.UI.XpButton xpButton3;
		/// <summary>
		/// Holds the names of supervised points loaded by the constructor; its text is what SET
		/// looks up in clienti.txt.
		/// </summary>
		private Joaqs.UI.XpComboBox cbx_nume_punct;
		private Joaqs.UI.InputTextBox txtcrit;
		/// <summary>
		/// The read-only detail boxes are filled by SET or by selecting a search row. The command
		/// handlers send nume and cod to the server as the point's identity and refuse to run while
		/// either is empty.
		/// </summary>
		private Joaqs.UI.InputTextBox cod;
		private Joaqs.UI.InputTextBox adresa;
		private Joaqs.UI.InputTextBox tippunct;
		private Joaqs.UI.InputTextBox telefon;
		private Joaqs.UI.XpComboBox criteriu;
		private Joaqs.UI.InputTextBox harta;
		private Joaqs.UI.InputTextBox inputTextBox2;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private Joaqs.UI.InputTextBox inputTextBox1;
		private Joaqs.UI.InputTextBox nume;
		private Joaqs.UI.InputTextBox codalarma;
		private Joaqs.UI.InputTextBox inputTextBox5;
		private Joaqs.UI.InputTextBox inputTextBox6;
		private Joaqs.UI.InputTextBox contact;
		private Joaqs.UI.InputTextBox echipaj;
		private Joaqs.UI.InputTextBox inputTextBox15;
		private Joaqs.UI.InputTextBox parola;
		private Joaqs.UI.InputTextBox inputTextBox17;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		/// <summary>
		/// Hidden rich text box used only to load downloaded reply files as plain text so their
		/// contents can be read through its Text property.
		/// </summary>
		private System.Windows.Forms.RichTextBox container;
		/// <summary>
		/// xpButton4, xpButton5, xpButton6 and xpButton9 are enabled by SET according to the
		/// service codes the server reports for the loaded point. xpButton7 and xpButton8 check
		/// whether xpButton4 or xpButton5 is enabled before they run.
		/// </summary>
		private Joaqs.UI.XpButton xpButton4;
		private Joaqs.UI.XpButton xpButton5;
		private Joaqs.UI.XpButton xpButton6;
		private Joaqs.UI.XpButton xpButton7;
		private Joaqs.UI.XpButton xpButton8;
		private Joaqs.UI.InputTextBox inputTextBox4;
		private Joaqs.UI.XpButton xpButton9;
		/// <summary>
		/// Name of the current language, read from config/setari_curente.txt by setlanguage. It
		/// stays "romana" when no usable Limbaj line is found.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Column index of the current language in limbaje.txt. It stays 0 when the language is
		/// "romana" or is not listed, and 0 means no retranslation is done.
		/// </summary>
		internal int index_limbaj=0;
		/// <summary>
		/// Owner passed to the constructor. Its cineeparinte value decides whether parinte1 or
		/// parinte2 supplies the credentials, the server and the getPage logging call for every
		/// command.
		/// </summary>
		internal disper parinte = null;
		/// <summary>
		/// Column offsets read from proprietati.txt. A field is found in a clienti.txt line at
		/// index 10 plus its offset, so idal = 3 means the supervised flag is sp[13]. All six
		/// offsets must end up greater than zero, or the constructor stops before loading points.
		/// </summary>
		internal int idal = 0;
        internal int idcod = 0;
        internal int idtel = 0;
        internal int idcnt = 0;
        internal int idpss = 0;
        internal int idcal = 0;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		/// <summary>
		/// Takes the owner so the command buttons can reach its session data. The name combo is
		/// filled only when proprietati.txt yields all six offsets.
		/// </summary>
		public AlarmarePunct(disper parinte)
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Applies the saved language to the freshly built controls. It reads only config files
            // and does not use parinte, so it can run before parinte is assigned.
            setlanguage(0, "", "");
			this.parinte = parinte;
			
			listView1.Items.Clear();
			cbx_nume_punct.Items.Clear();

			// proprietati.txt is looked up in the current working directory. If it is missing,
			// every offset stays 0 and the check after the loop rejects them.
			if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"proprietati.txt"))
			{
				System.IO.StreamReader sr=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"proprietati.txt");
				string input=null;
				while ((input=sr.ReadLine())!=null)
				{
					// Each line is tab-separated. The first field is a one-character prefix
					// followed by the offset and the second names the property, and a third field
					// must exist for the line to count.
					string[] sp = input.Split((char)('\t'));
                    if (sp.Length > 2 && sp[1].ToLower() == "supravegheat")
                    {
                        try
                        {
                            // Substring(1) drops the prefix, so a first field "c4" yields 4. When
                            // the supervised offset does not parse, a warning is shown but, unlike
                            // the other properties, the loop keeps reading.
                            this.idal = int.Parse(sp[0].Substring(1));
                        }
                        catch
                        {
                            MessageBox.Show("S-a umblat neautorizat la program. Verificati fisierul proprietati.txt din radacina programului");
                        }
                    }
                    // For cod, telefon, contact, parola and codalarma, a parse failure shows the
                    // warning and leaves the constructor at once, so later properties and the
                    // client list are never read. The key comparison is exact after lowercasing,
                    // so "cod" does not also match "codalarma".
                    if (sp.Length > 2 && sp[1].ToLower() == "cod")
                    {
                        try
                        {
                            this.idcod = int.Parse(sp[0].Substring(1));
                        }
                        catch
                        {
                            MessageBox.Show("S-a umblat neautorizat la program. Verificati fisierul proprietati.txt din radacina programului");
                            return;
                        }
                    }
                    if (sp.Length > 2 && sp[1].ToLower() == "telefon")
                    {
                        try
                        {
                            this.idtel = int.Parse(sp[0].Substring(1));
                        }
                        catch
                        {
                            MessageBox.Show("S-a umblat neautorizat la program. Verificati fisierul proprietati.txt din radacina programului");
                            return;
                        }
                    }
                    if (sp.Length > 2 && sp[1].ToLower() == "contact")
                    {
                        try
                        {
                            this.idcnt = int.Parse(sp[0].Substring(1));
                        }
                        catch
                        {
                            MessageBox.Show("S-a umblat neautorizat la program. Verificati fisierul proprietati.txt din radacina programului");
                            return;
                        }
                    }
                    if (sp.Length > 2 && sp[1].ToLower() == "parola")
                    {
                        try
                        {
                            this.idpss = int.Parse(sp[0].Substring(1));
                        }
                        catch
                        {
                            MessageBox.Show("S-a umblat neautorizat la program. Verificati fisierul proprietati.txt din radacina programului");
                            return;
                        }
                    }
                    if (sp.Length > 2 && sp[1].ToLower() == "codalarma")
                    {
                        try
                        {
                            this.idcal = int.Parse(sp[0].Substring(1));
                        }
                        catch
                        {
                            MessageBox.Show("S-a umblat neautorizat la program. Verificati fisierul proprietati.txt din radacina programului");
                            return;
                        }
                    }
                }
				sr.Close();
			}
            // A zero offset means its property was absent or parsed to 0. Because fields are
            // addressed as 10 plus the offset, the method stops here with a warning instead of
            // loading points from the wrong columns.
            if (!(idal > 0 && idcod > 0 && idtel > 0 && idcnt > 0 && idpss > 0 && idcal > 0))
            {
                MessageBox.Show("S-a umblat neautorizat la program. Verificati fisierul proprietati.txt din radacina programului");
                return;
            }

            // clienti.txt is the same point list the search and SET handlers read. Every line must
            // have at least 11 + idal tab-separated fields, or indexing it throws.
            if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt"))
			{
				System.IO.StreamReader sr=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt");
				string input=null;
				while ((input=sr.ReadLine())!=null)
				{
					string[] sp = input.Split((char)('\t'));
                    // Only points whose supervised flag field holds exactly "1" are offered. sp[0]
                    // is the point name that SET later compares with the combo text.
                    if (sp[10 + idal] == "1")
                        cbx_nume_punct.Items.Add(sp[0]);
                }
				sr.Close();
			}

			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Standard designer disposal: the components container is released only on explicit
			// disposal, then the base form releases its controls.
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
            this.cbx_nume_punct = new Joaqs.UI.XpComboBox();
            this.txtcrit = new Joaqs.UI.InputTextBox();
            this.cod = new Joaqs.UI.InputTextBox();
            this.adresa = new Joaqs.UI.InputTextBox();
            this.tippunct = new Joaqs.UI.InputTextBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.telefon = new Joaqs.UI.InputTextBox();
            this.criteriu = new Joaqs.UI.XpComboBox();
            this.inputTextBox8 = new Joaqs.UI.InputTextBox();
            this.inputTextBox10 = new Joaqs.UI.InputTextBox();
            this.inputTextBox11 = new Joaqs.UI.InputTextBox();
            this.inputTextBox12 = new Joaqs.UI.InputTextBox();
            this.inputTextBox3 = new Joaqs.UI.InputTextBox();
            this.inputTextBox7 = new Joaqs.UI.InputTextBox();
            this.inputTextBox9 = new Joaqs.UI.InputTextBox();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.xpButton2 = new Joaqs.UI.XpButton();
            this.xpButton3 = new Joaqs.UI.XpButton();
            this.harta = new Joaqs.UI.InputTextBox();
            this.inputTextBox2 = new Joaqs.UI.InputTextBox();
            this.inputTextBox1 = new Joaqs.UI.InputTextBox();
            this.nume = new Joaqs.UI.InputTextBox();
            this.codalarma = new Joaqs.UI.InputTextBox();
            this.inputTextBox5 = new Joaqs.UI.InputTextBox();
            this.inputTextBox6 = new Joaqs.UI.InputTextBox();
            this.contact = new Joaqs.UI.InputTextBox();
            this.echipaj = new Joaqs.UI.InputTextBox();
            this.inputTextBox15 = new Joaqs.UI.InputTextBox();
            this.parola = new Joaqs.UI.InputTextBox();
            this.inputTextBox17 = new Joaqs.UI.InputTextBox();
            this.container = new System.Windows.Forms.RichTextBox();
            this.xpButton4 = new Joaqs.UI.XpButton();
            this.xpButton5 = new Joaqs.UI.XpButton();
            this.xpButton6 = new Joaqs.UI.XpButton();
            this.xpButton7 = new Joaqs.UI.XpButton();
            this.xpButton8 = new Joaqs.UI.XpButton();
            this.inputTextBox4 = new Joaqs.UI.InputTextBox();
            this.xpButton9 = new Joaqs.UI.XpButton();
            this.SuspendLayout();
            // 
            // cbx_nume_punct
            // 
            this.cbx_nume_punct.Location = new System.Drawing.Point(111, 4);
            this.cbx_nume_punct.Name = "cbx_nume_punct";
            this.cbx_nume_punct.Size = new System.Drawing.Size(434, 21);
            this.cbx_nume_punct.TabIndex = 0;
            // 
            // txtcrit
            // 
            this.txtcrit.Location = new System.Drawing.Point(385, 172);
            this.txtcrit.Name = "txtcrit";
            this.txtcrit.Size = new System.Drawing.Size(160, 20);
            this.txtcrit.TabIndex = 1;
            // 
            // cod
            // 
            this.cod.Location = new System.Drawing.Point(111, 52);
            this.cod.Name = "cod";
            this.cod.ReadOnly = true;
            this.cod.Size = new System.Drawing.Size(160, 20);
            this.cod.TabIndex = 2;
            // 
            // adresa
            // 
            this.adresa.Location = new System.Drawing.Point(111, 74);
            this.adresa.Name = "adresa";
            this.adresa.ReadOnly = true;
            this.adresa.Size = new System.Drawing.Size(160, 20);
            this.adresa.TabIndex = 2;
            // 
            // tippunct
            // 
            this.tippunct.Location = new System.Drawing.Point(385, 52);
            this.tippunct.Name = "tippunct";
            this.tippunct.ReadOnly = true;
            this.tippunct.Size = new System.Drawing.Size(160, 20);
            this.tippunct.TabIndex = 2;
            // 
            // listView1
            // 
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader7,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader9,
            this.columnHeader8,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader12});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(2, 198);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(668, 200);
            this.listView1.TabIndex = 3;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 200;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Code";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Adresa";
            this.columnHeader3.Width = 0;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Tip";
            this.columnHeader4.Width = 0;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Phone";
            this.columnHeader7.Width = 80;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "lat";
            this.columnHeader5.Width = 0;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "lon";
            this.columnHeader6.Width = 0;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "harta";
            this.columnHeader9.Width = 0;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "detalii";
            this.columnHeader8.Width = 0;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Contact";
            this.columnHeader10.Width = 140;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Parola";
            this.columnHeader11.Width = 0;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "CodAlarma";
            this.columnHeader12.Width = 0;
            // 
            // telefon
            // 
            this.telefon.Location = new System.Drawing.Point(385, 74);
            this.telefon.Name = "telefon";
            this.telefon.ReadOnly = true;
            this.telefon.Size = new System.Drawing.Size(160, 20);
            this.telefon.TabIndex = 2;
            // 
            // criteriu
            // 
            this.criteriu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.criteriu.Items.AddRange(new object[] {
            "NUME",
            "COD",
            "ADRESA",
            "HARTA",
            "TIP",
            "TELEFON",
            "CONTACT"});
            this.criteriu.Location = new System.Drawing.Point(111, 172);
            this.criteriu.Name = "criteriu";
            this.criteriu.Size = new System.Drawing.Size(160, 21);
            this.criteriu.TabIndex = 4;
            // 
            // inputTextBox8
            // 
            this.inputTextBox8.Location = new System.Drawing.Point(0, 52);
            this.inputTextBox8.Name = "inputTextBox8";
            this.inputTextBox8.ReadOnly = true;
            this.inputTextBox8.Size = new System.Drawing.Size(110, 20);
            this.inputTextBox8.TabIndex = 2;
            this.inputTextBox8.Text = "Code";
            // 
            // inputTextBox10
            // 
            this.inputTextBox10.Location = new System.Drawing.Point(274, 52);
            this.inputTextBox10.Name = "inputTextBox10";
            this.inputTextBox10.ReadOnly = true;
            this.inputTextBox10.Size = new System.Drawing.Size(110, 20);
            this.inputTextBox10.TabIndex = 2;
            this.inputTextBox10.Text = "Type";
            // 
            // inputTextBox11
            // 
            this.inputTextBox11.Location = new System.Drawing.Point(0, 74);
            this.inputTextBox11.Name = "inputTextBox11";
            this.inputTextBox11.ReadOnly = true;
            this.inputTextBox11.Size = new System.Drawing.Size(110, 20);
            this.inputTextBox11.TabIndex = 2;
            this.inputTextBox11.Text = "Address";
            // 
            // inputTextBox12
            // 
            this.inputTextBox12.Location = new System.Drawing.Point(274, 74);
            this.inputTextBox12.Name = "inputTextBox12";
            this.inputTextBox12.ReadOnly = true;
            this.inputTextBox12.Size = new System.Drawing.Size(110, 20);
            this.inputTextBox12.TabIndex = 2;
            this.inputTextBox12.Text = "Phone";
            // 
            // inputTextBox3
            // 
            this.inputTextBox3.Location = new System.Drawing.Point(2, 172);
            this.inputTextBox3.Name = "inputTextBox3";
            this.inputTextBox3.ReadOnly = true;
            this.inputTextBox3.Size = new System.Drawing.Size(108, 20);
            this.inputTextBox3.TabIndex = 2;
            this.inputTextBox3.Text = "Criteria";
            // 
            // inputTextBox7
            // 
            this.inputTextBox7.Location = new System.Drawing.Point(0, 4);
            this.inputTextBox7.Name = "inputTextBox7";
            this.inputTextBox7.ReadOnly = true;
            this.inputTextBox7.Size = new System.Drawing.Size(110, 20);
            this.inputTextBox7.TabIndex = 2;
            this.inputTextBox7.Text = "Name";
            // 
            // inputTextBox9
            // 
            this.inputTextBox9.Location = new System.Drawing.Point(274, 172);
            this.inputTextBox9.Name = "inputTextBox9";
            this.inputTextBox9.ReadOnly = true;
            this.inputTextBox9.Size = new System.Drawing.Size(109, 20);
            this.inputTextBox9.TabIndex = 2;
            this.inputTextBox9.Text = "Like";
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new System.Drawing.Point(549, 169);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(108, 24);
            this.xpButton1.TabIndex = 5;
            this.xpButton1.Text = "Search";
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // xpButton2
            // 
            this.xpButton2.Location = new System.Drawing.Point(548, 2);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(108, 24);
            this.xpButton2.TabIndex = 5;
            this.xpButton2.Text = "SET";
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // xpButton3
            // 
            this.xpButton3.Location = new System.Drawing.Point(549, 28);
            this.xpButton3.Name = "xpButton3";
            this.xpButton3.Size = new System.Drawing.Size(108, 24);
            this.xpButton3.TabIndex = 5;
            this.xpButton3.Text = "Alarmare";
            this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
            // 
            // harta
            // 
            this.harta.Location = new System.Drawing.Point(385, 30);
            this.harta.Name = "harta";
            this.harta.ReadOnly = true;
            this.harta.Size = new System.Drawing.Size(160, 20);
            this.harta.TabIndex = 2;
            // 
            // inputTextBox2
            // 
            this.inputTextBox2.Location = new System.Drawing.Point(274, 30);
            this.inputTextBox2.Name = "inputTextBox2";
            this.inputTextBox2.ReadOnly = true;
            this.inputTextBox2.Size = new System.Drawing.Size(110, 20);
            this.inputTextBox2.TabIndex = 2;
            this.inputTextBox2.Text = "Map";
            // 
            // inputTextBox1
            // 
            this.inputTextBox1.Location = new System.Drawing.Point(0, 30);
            this.inputTextBox1.Name = "inputTextBox1";
            this.inputTextBox1.ReadOnly = true;
            this.inputTextBox1.Size = new System.Drawing.Size(110, 20);
            this.inputTextBox1.TabIndex = 2;
            this.inputTextBox1.Text = "Name";
            // 
            // nume
            // 
            this.nume.Location = new System.Drawing.Point(111, 30);
            this.nume.Name = "nume";
            this.nume.ReadOnly = true;
            this.nume.Size = new System.Drawing.Size(160, 20);
            this.nume.TabIndex = 2;
            // 
            // codalarma
            // 
            this.codalarma.Location = new System.Drawing.Point(385, 96);
            this.codalarma.Name = "codalarma";
            this.codalarma.ReadOnly = true;
            this.codalarma.Size = new System.Drawing.Size(160, 20);
            this.codalarma.TabIndex = 2;
            // 
            // inputTextBox5
            // 
            this.inputTextBox5.Location = new System.Drawing.Point(0, 118);
            this.inputTextBox5.Name = "inputTextBox5";
            this.inputTextBox5.ReadOnly = true;
            this.inputTextBox5.Size = new System.Drawing.Size(110, 20);
            this.inputTextBox5.TabIndex = 2;
            this.inputTextBox5.Text = "Password";
            // 
            // inputTextBox6
            // 
            this.inputTextBox6.Location = new System.Drawing.Point(0, 96);
            this.inputTextBox6.Name = "inputTextBox6";
            this.inputTextBox6.ReadOnly = true;
            this.inputTextBox6.Size = new System.Drawing.Size(110, 20);
            this.inputTextBox6.TabIndex = 2;
            this.inputTextBox6.Text = "Contact";
            // 
            // contact
            // 
            this.contact.Location = new System.Drawing.Point(111, 96);
            this.contact.Name = "contact";
            this.contact.ReadOnly = true;
            this.contact.Size = new System.Drawing.Size(160, 20);
            this.contact.TabIndex = 2;
            // 
            // echipaj
            // 
            this.echipaj.Location = new System.Drawing.Point(385, 118);
            this.echipaj.Name = "echipaj";
            this.echipaj.ReadOnly = true;
            this.echipaj.Size = new System.Drawing.Size(160, 20);
            this.echipaj.TabIndex = 2;
            // 
            // inputTextBox15
            // 
            this.inputTextBox15.Location = new System.Drawing.Point(274, 118);
            this.inputTextBox15.Name = "inputTextBox15";
            this.inputTextBox15.ReadOnly = true;
            this.inputTextBox15.Size = new System.Drawing.Size(110, 20);
            this.inputTextBox15.TabIndex = 2;
            this.inputTextBox15.Text = "Crew";
            // 
            // parola
            // 
            this.parola.Location = new System.Drawing.Point(111, 118);
            this.parola.Name = "parola";
            this.parola.ReadOnly = true;
            this.parola.Size = new System.Drawing.Size(160, 20);
            this.parola.TabIndex = 2;
            // 
            // inputTextBox17
            // 
            this.inputTextBox17.Location = new System.Drawing.Point(274, 96);
            this.inputTextBox17.Name = "inputTextBox17";
            this.inputTextBox17.ReadOnly = true;
            this.inputTextBox17.Size = new System.Drawing.Size(110, 20);
            this.inputTextBox17.TabIndex = 2;
            this.inputTextBox17.Text = "Alarm code";
            // 
            // container
            // 
            this.container.Location = new System.Drawing.Point(111, 144);
            this.container.Name = "container";
            this.container.Size = new System.Drawing.Size(26, 16);
            this.container.TabIndex = 25;
            this.container.Text = "";
            this.container.Visible = false;
            // 
            // xpButton4
            // 
            this.xpButton4.Location = new System.Drawing.Point(549, 68);
            this.xpButton4.Name = "xpButton4";
            this.xpButton4.Size = new System.Drawing.Size(108, 24);
            this.xpButton4.TabIndex = 26;
            this.xpButton4.Text = "Armare";
            this.xpButton4.UseVisualStyleBackColor = true;
            this.xpButton4.Click += new System.EventHandler(this.xpButton4_Click);
            // 
            // xpButton5
            // 
            this.xpButton5.Location = new System.Drawing.Point(549, 92);
            this.xpButton5.Name = "xpButton5";
            this.xpButton5.Size = new System.Drawing.Size(108, 24);
            this.xpButton5.TabIndex = 26;
            this.xpButton5.Text = "Dezarmare";
            this.xpButton5.UseVisualStyleBackColor = true;
            this.xpButton5.Click += new System.EventHandler(this.xpButton5_Click);
            // 
            // xpButton6
            // 
            this.xpButton6.Location = new System.Drawing.Point(549, 116);
            this.xpButton6.Name = "xpButton6";
            this.xpButton6.Size = new System.Drawing.Size(108, 24);
            this.xpButton6.TabIndex = 27;
            this.xpButton6.Text = "Camera";
            this.xpButton6.UseVisualStyleBackColor = true;
            this.xpButton6.Click += new System.EventHandler(this.xpButton6_Click);
            // 
            // xpButton7
            // 
            this.xpButton7.Location = new System.Drawing.Point(658, 68);
            this.xpButton7.Name = "xpButton7";
            this.xpButton7.Size = new System.Drawing.Size(12, 24);
            this.xpButton7.TabIndex = 28;
            this.xpButton7.Text = "?";
            this.xpButton7.UseVisualStyleBackColor = true;
            this.xpButton7.Click += new System.EventHandler(this.xpButton7_Click);
            // 
            // xpButton8
            // 
            this.xpButton8.Location = new System.Drawing.Point(658, 92);
            this.xpButton8.Name = "xpButton8";
            this.xpButton8.Size = new System.Drawing.Size(12, 24);
            this.xpButton8.TabIndex = 28;
            this.xpButton8.Text = "F";
            this.xpButton8.UseVisualStyleBackColor = true;
            this.xpButton8.Visible = false;
            this.xpButton8.Click += new System.EventHandler(this.xpButton8_Click);
            // 
            // inputTextBox4
            // 
            this.inputTextBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.inputTextBox4.Location = new System.Drawing.Point(2, 153);
            this.inputTextBox4.Name = "inputTextBox4";
            this.inputTextBox4.ReadOnly = true;
            this.inputTextBox4.Size = new System.Drawing.Size(150, 13);
            this.inputTextBox4.TabIndex = 2;
            this.inputTextBox4.Text = "Cautare punct";
            // 
            // xpButton9
            // 
            this.xpButton9.Location = new System.Drawing.Point(315, 145);
            this.xpButton9.Name = "xpButton9";
            this.xpButton9.Size = new System.Drawing.Size(230, 23);
            this.xpButton9.TabIndex = 29;
            this.xpButton9.Text = "Vizualizare camere";
            this.xpButton9.UseVisualStyleBackColor = true;
            this.xpButton9.Click += new System.EventHandler(this.xpButton9_Click);
            // 
            // AlarmarePunct
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(672, 399);
            this.Controls.Add(this.xpButton9);
            this.Controls.Add(this.xpButton8);
            this.Controls.Add(this.xpButton7);
            this.Controls.Add(this.xpButton6);
            this.Controls.Add(this.xpButton5);
            this.Controls.Add(this.xpButton4);
            this.Controls.Add(this.container);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.criteriu);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.cod);
            this.Controls.Add(this.txtcrit);
            this.Controls.Add(this.cbx_nume_punct);
            this.Controls.Add(this.adresa);
            this.Controls.Add(this.tippunct);
            this.Controls.Add(this.telefon);
            this.Controls.Add(this.inputTextBox8);
            this.Controls.Add(this.inputTextBox10);
            this.Controls.Add(this.inputTextBox11);
            this.Controls.Add(this.inputTextBox12);
            this.Controls.Add(this.inputTextBox3);
            this.Controls.Add(this.inputTextBox7);
            this.Controls.Add(this.inputTextBox9);
            this.Controls.Add(this.xpButton2);
            this.Controls.Add(this.xpButton3);
            this.Controls.Add(this.harta);
            this.Controls.Add(this.inputTextBox2);
            this.Controls.Add(this.inputTextBox1);
            this.Controls.Add(this.nume);
            this.Controls.Add(this.codalarma);
            this.Controls.Add(this.inputTextBox4);
            this.Controls.Add(this.inputTextBox5);
            this.Controls.Add(this.inputTextBox6);
            this.Controls.Add(this.contact);
            this.Controls.Add(this.echipaj);
            this.Controls.Add(this.inputTextBox15);
            this.Controls.Add(this.parola);
            this.Controls.Add(this.inputTextBox17);
            this.Name = "AlarmarePunct";
            this.Text = "Point alarm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
        /// <summary>
        /// Recursively replaces the text oldt with newt on ctrl, on every descendant control, on
        /// menu-strip items and on list-view column headers. Only exact, case-sensitive matches
        /// change, so "Name" never matches "name".
        /// </summary>
        public void ProcessControls(Control ctrl, string oldt, string newt)
        {
            if (ctrl.Text == oldt)
            {
                ctrl.Text = newt;
            }
            // Each child is checked here and then recursed into, so nested containers at any depth
            // are covered.
            foreach (Control c in ctrl.Controls)
            {


                if (c.Text == oldt)
                {
                    c.Text = newt;
                }

                // Menu strips and list views are recognised by their lowercase full type name
                // containing "menustrip" or "listview". Menu items and column headers are not in
                // the Controls collection, so without these branches they would keep their old
                // captions.
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                    SetToolStripItems(((MenuStrip)c).Items, oldt, newt);

                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    foreach (ColumnHeader t in ((ListView)c).Columns)
                    {
                        if (t.Text == oldt)
                        {
                            t.Text = newt;
                        }
                    }

                }

                ProcessControls(c, oldt, newt);
            }
        }
        /// <summary>
        /// Walks menu items and their drop-down children recursively, renaming exact matches of
        /// oldt. Items that are not ToolStripMenuItem, such as separators, are passed over.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
           
            // An exception during the walk is shown in an error box captioned SetToolStripItems.
            // It ends the walk of the collection where it happened, and the caller's own loop goes
            // on.
            try
            {
                foreach (object item in dropDownItems)
                {
                    var tsmi = item as ToolStripMenuItem;
                    if (tsmi != null)
                    {

                        if (tsmi.Text == oldt)
                        {
                            tsmi.Text = newt;
                        }

                        if (tsmi.HasDropDownItems)
                            SetToolStripItems(tsmi.DropDownItems, oldt, newt);
                    }
                }
            }
            catch (Exception err)
            {

                MessageBox.Show(err.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// With tip 0 it reads the saved language and translates the captions set by
        /// InitializeComponent; any other tip retranslates captions from language oldL to newL.
        /// Both paths take their word table from config/meniu.txt, where column 3 plus a language
        /// index holds that language's text for one caption.
        /// </summary>
        internal void setlanguage(int tip, string oldL, string newL)
        {
            if (tip == 0)
            {
                // la constructor doar read limba
                if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "setari_curente.txt"))
                {
                    System.IO.StreamReader re = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "setari_curente.txt");
                    string ln = null;
                    while ((ln = re.ReadLine()) != null)
                    {
                        // The line must start with "Limbaj:" and be longer than 8 characters.
                        // Substring(7) takes everything after the colon and the trims strip
                        // whitespace, so "Limbaj:\tenglish" gives "english".
                        if (ln.IndexOf("Limbaj:") == 0 && ln.Length > 8)
                        {
                            limbaj = ln.Substring(7).Trim().Trim((char)('\t'));
                            // For "romana" nothing is translated, so the captions from
                            // InitializeComponent stay as they are.
                            if (limbaj != "romana")
                            {
                                // trebuie luat indexul
                                // SE INITIALIZEAZA obiectele de pe forma cu limba curenta
                                if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt"))
                                {
                                    System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt");
                                    string input = null;
                                    string[] sp = null;
                                    while ((input = sr.ReadLine()) != null)
                                    {
                                        sp = input.Split((char)('\t'));
                                        // limbaje.txt lines are an index, a tab, then the language
                                        // name. The first line whose name matches sets
                                        // index_limbaj, and a non-numeric index makes int.Parse
                                        // throw out of the constructor.
                                        if (sp.Length > 1 && sp[1] == limbaj)
                                        {
                                            index_limbaj = int.Parse(sp[0]);
                                            break;
                                        }
                                    }
                                    sr.Close();
                                }
                                // Index 0 skips the table, since column 3 would map each caption
                                // onto itself.
                                if (index_limbaj > 0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt"))
                                {
                                    System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt");
                                    string input = null;
                                    string[] sp = null;
                                    while ((input = sr.ReadLine()) != null)
                                    {
                                        sp = input.Split((char)('\t'));
                                        // Each meniu.txt row maps the text in column 3 to the text
                                        // in column index_limbaj + 3; index 2 reads column 5. Rows
                                        // too short for that column are ignored. Rows apply in
                                        // file order, so a later row whose source equals an
                                        // earlier row's target rewrites that caption again.
                                        if (sp.Length > index_limbaj + 3) ProcessControls(this, sp[3], sp[index_limbaj + 3]);
                                    }
                                    sr.Close();
                                }
                            }
                        }
                    }
                    re.Close();
                }
            }
            else
            {
                // Equal languages need no work; otherwise both indexes are found in one pass over
                // limbaje.txt.
                if (oldL != newL)
                {
                    if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt"))
                    {
                        System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt");
                        string input = null;
                        string[] sp = null;
                        int indexOld = -1;
                        int indexNew = -1;
                        while ((input = sr.ReadLine()) != null)
                        {
                            sp = input.Split((char)('\t'));
                            // The else-if means a line matching oldL is not also tested against
                            // newL. That matters only when both names are the same, which the
                            // guard above already excludes.
                            if (sp.Length > 1 && sp[1] == oldL)
                            {
                                indexOld = int.Parse(sp[0]);
                            }
                            else if (sp.Length > 1 && sp[1] == newL)
                            {
                                indexNew = int.Parse(sp[0]);
                            }
                        }
                        sr.Close();
                        // -1 marks a language not found in limbaje.txt, and in that case no
                        // caption is touched.
                        if (indexOld >= 0 && indexNew >= 0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt"))
                        {
                            System.IO.StreamReader sr1 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt");
                            string input1 = null;
                            string[] sp1 = null;
                            while ((input1 = sr1.ReadLine()) != null)
                            {
                                sp1 = input1.Split((char)('\t'));
                                // Math.Max makes sure the row is long enough for both columns.
                                // With indexOld 1 and indexNew 2 the row needs more than 5 fields,
                                // and sp1[4] is mapped to sp1[5].
                                if (sp1.Length > Math.Max(indexOld, indexNew) + 3) ProcessControls(this, sp1[indexOld + 3], sp1[indexNew + 3]);
                            }
                            sr1.Close();
                        }
                    }
                }
            }
        }

		
		/// <summary>
		/// Escapes a value for use in a query string, so "a b&amp;c" becomes "a%20b%26c" and cannot
		/// split into extra parameters. Null becomes an empty string, so the parameter is sent
		/// empty.
		/// </summary>
		private static string ParamUrl(string valoare)
		{
			return valoare == null ? "" : Uri.EscapeDataString(valoare);
		}

		/// <summary>
		/// Toggles between two states chosen by comparing the button caption literally with "SET".
		/// SET loads the point named in the combo and queries its services; the other state clears
		/// everything and unlocks the combo.
		/// </summary>
		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			if(xpButton2.Text=="SET")
			{
				bool nonexistent = true;
				if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt"))
				{
					System.IO.StreamReader sr=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt");
					string input=null;
					while ((input=sr.ReadLine())!=null)
					{
						string[] sp = input.Split((char)('\t'));
                        // The first line whose name equals the combo text exactly and whose
                        // supervised flag is "1" wins. Name, map, address and type come from the
                        // fixed columns 0, 1, 2 and 8; the rest come from the offset columns.
                        if (sp[0] == cbx_nume_punct.Text &&  sp[10 + idal] == "1")
						{
							nume.Text=sp[0];
							cod.Text=sp[10+idcod];
							telefon.Text=sp[10+idtel];
							adresa.Text=sp[2];
							harta.Text=sp[1];
							tippunct.Text=sp[8];
							contact.Text=sp[10+idcnt];
							parola.Text=sp[10+idpss];
                            codalarma.Text = sp[10 + idcal];
                            nonexistent = false;
							break;
						}
					}
					sr.Close();
				}
				if(nonexistent)
				{
					MessageBox.Show("Punctul nu exista sau nu face parte din cele care pot fi alarmate!");
				}
				else
				{
					// The point is locked in and the arm, disarm and camera buttons are disabled
					// first. Only services the server confirms below become available, so a failed
					// or negative reply leaves those buttons disabled.
					xpButton2.Text="ALT";
					cbx_nume_punct.Enabled=false;
                    xpButton4.Enabled = false;
                    xpButton5.Enabled = false;
                    xpButton6.Enabled = false;

					// After a match this fails only when the name or code field of that line is
					// empty.
					if(nume.Text.Length>0 && cod.Text.Length>0)
					{
						System.Net.WebClient w=new System.Net.WebClient();
						string[] upslog=null;
						string server="";
						if(parinte.cineeparinte==1)
						{
							upslog=parinte.parinte1.upslog.Split((char)('\t'));
							server=parinte.parinte1.server;
						}
						else
						{
							upslog=parinte.parinte2.upslog.Split((char)('\t'));
							server=parinte.parinte2.adresa.Substring(7);
							server=server.Substring(0,server.IndexOf("/"));
						}
						// upslog is expected to hold a user and a password separated by a tab;
						// fewer than two fields is treated as having no server connection.
						if(upslog.Length<2)
						{
							MessageBox.Show("1: Nu aveti conexiune cu serverul\r\nUnui punct i se pot aduce serviciile doar daca aveti conexiune.");
						}
						else
						{
                            string a = "";
							try
							{
								// The reply is written to temp/alp.txt, which the alarm, arm,
								// disarm, camera and state handlers also overwrite. If the temp
								// folder does not exist, DownloadFile throws and the error box is
								// shown.
								w.DownloadFile("http://"+server+"/gps/servpoints.php?user="+ParamUrl(upslog[0])+"&pass="+ParamUrl(upslog[1])+"&numep="+ParamUrl(nume.Text)+"&cod="+ParamUrl(cod.Text),System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"temp"+System.IO.Path.DirectorySeparatorChar+"alp.txt");
							}
							catch(Exception err)
							{
								MessageBox.Show("Server or address unavailable \n  Error:\r\n\r\n"+err.ToString());
								return;
							}
							// The hidden container box reads the file. The working text is the
							// reply with the html and body wrapper tags removed.
							container.LoadFile(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"temp"+System.IO.Path.DirectorySeparatorChar+"alp.txt",RichTextBoxStreamType.PlainText);
							a=container.Text.Replace("<html><body>","").Replace("</body></html>","");
							// A reply starting with "NU" is reported as a failure. "DA" is
							// followed by the service list, and any other reply is ignored without
							// a message.
							if(a.Length>1 && a.Substring(0,2)=="NU")
							{
								MessageBox.Show("2: Nu aveti conexiune cu serverul\r\nUnui punct i se pot aduce serviciile doar daca aveti conexiune.\r\n"+a);
							}
							else if(a.Length>1 && a.Substring(0,2)=="DA")
							{
                                // The list is parsed only when a comma appears after position 3,
                                // and Substring(3) skips "DA" and one separator character. So
                                // "DA:0,2" enables arm and camera activation, while a
                                // single-service reply such as "DA:0" enables nothing.
                                if (a.IndexOf(",") > 3)
                                {
                                    string[] arrAtributes = a.Substring(3).Split(',');
                                    for (int i = 0; i < arrAtributes.Length; i++)
                                    {
                                        // Code 0 enables arm (xpButton4), 1 disarm (xpButton5), 2
                                        // camera activation (xpButton6) and 11 camera viewing
                                        // (xpButton9). Other codes are ignored.
                                        if (arrAtributes[i] == "0")
                                        {
                                            xpButton4.Enabled = true;
                                        }
                                        else if (arrAtributes[i] == "1")
                                        {
                                            xpButton5.Enabled = true;
                                        }
                                        else if (arrAtributes[i] == "2")
                                        {
                                            xpButton6.Enabled = true;
                                        } else if (arrAtributes[i] == "11")
                                        {
                                            xpButton9.Enabled = true;
                                        }
                                    }
                                }
                            }
                        }
					}
					else
					{
						MessageBox.Show("Nu ati ales nici un punct spre a fi dezarmat!");
					}
				}
			}
			else
			{
				// Returns to SET, empties the point fields and disables all four service buttons
				// so they cannot act on a point that is no longer loaded.
				xpButton2.Text="SET";
				cbx_nume_punct.Enabled=true;
				cbx_nume_punct.Text="";
				nume.Text="";
				cod.Text="";
				harta.Text="";
				telefon.Text="";
				tippunct.Text="";
				adresa.Text="";
				contact.Text="";
				parola.Text="";
                codalarma.Text = "";
                xpButton4.Enabled = false;
                xpButton5.Enabled = false;
                xpButton6.Enabled = false;
                xpButton9.Enabled = false;
            }
		}

		/// <summary>
		/// Lists supervised points whose chosen field contains the search text, ignoring case, and
		/// replaces any previous results.
		/// </summary>
		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			// Every entry of the criteriu list is at least 3 characters long, so this check only
			// rejects an empty selection. The search text needs 3 characters or more.
			if(criteriu.Text.Length<2)
			{
				MessageBox.Show("Nu ati ales nimic la criteriul de cautare!");
			}
			else if(txtcrit.Text.Length<3)
			{
				MessageBox.Show("Textul dupa care se cauta trebuie sa contina cel putin 3 caractere!");
			}
			else
			{
				listView1.Items.Clear();
				if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt"))
				{
					System.IO.StreamReader sr=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt");
					string input=null;
					// The lowercased criterion picks the field to match: nume uses column 0, cod
					// the code offset, adresa column 2, harta column 1 and tip column 8; telefon
					// and contact use their offsets. A criterion not listed here produces an empty
					// list.
					switch(criteriu.Text.ToLower())
					{
						case "nume":
							while ((input=sr.ReadLine())!=null)
							{
								string[] sp = input.Split((char)('\t'));
                                if (sp[0].ToLower().IndexOf(txtcrit.Text.ToLower()) >= 0 && sp[10 + idal] == "1")
                                {
                                    // The twelve sub-items follow the listView1 column order:
                                    // name, code, address, type, phone, sp[9] and sp[10] under lat
                                    // and lon, sp[1] under harta, sp[7] under detalii, then
                                    // contact, password and alarm code. Several of these columns
                                    // have width 0 and stay hidden, but they still feed the
                                    // selection handler.
                                    listView1.Items.Add(new ListViewItem(new string[]{ sp[0] , sp[10+idcod] , sp[2] , sp[8] , sp[10+idtel] , sp[9] , sp[10] , sp[1], sp[7] , sp[10+idcnt] , sp[10+idpss], sp[10+idcal]}));
                                }
                            }
							break;
						case "cod":
							while ((input=sr.ReadLine())!=null)
							{
								string[] sp = input.Split((char)('\t'));
                                // Same supervised filter and row layout as the name search,
                                // matched against the code offset column.
                                if (sp[10 + idcod].ToLower().IndexOf(txtcrit.Text.ToLower()) >= 0 &&  sp[10 + idal] == "1")
                                {
                                    listView1.Items.Add(new ListViewItem(new string[] { sp[0], sp[10 + idcod], sp[2], sp[8], sp[10 + idtel], sp[9], sp[10], sp[1], sp[7], sp[10 + idcnt], sp[10 + idpss], sp[10 + idcal] }));
                                }
                            }
							break;
						case "adresa":
							while ((input=sr.ReadLine())!=null)
							{
								string[] sp = input.Split((char)('\t'));
                                if (sp[2].ToLower().IndexOf(txtcrit.Text.ToLower()) >= 0 &&  sp[10 + idal] == "1")
                                {
                                    listView1.Items.Add(new ListViewItem(new string[] { sp[0], sp[10 + idcod], sp[2], sp[8], sp[10 + idtel], sp[9], sp[10], sp[1], sp[7], sp[10 + idcnt], sp[10 + idpss], sp[10 + idcal] }));
                                }
                            }
							break;
						case "harta":
							while ((input=sr.ReadLine())!=null)
							{
								string[] sp = input.Split((char)('\t'));
                                // Matches against column 1, the same field SET shows in the map
                                // box.
                                if (sp[1].ToLower().IndexOf(txtcrit.Text.ToLower()) >= 0 &&  sp[10 + idal] == "1")
                                {
                                    listView1.Items.Add(new ListViewItem(new string[] { sp[0], sp[10 + idcod], sp[2], sp[8], sp[10 + idtel], sp[9], sp[10], sp[1], sp[7], sp[10 + idcnt], sp[10 + idpss], sp[10 + idcal] }));
                                }
                            }
							break;
						case "tip":
							while ((input=sr.ReadLine())!=null)
							{
								string[] sp = input.Split((char)('\t'));
                                if (sp[8].ToLower().IndexOf(txtcrit.Text.ToLower()) >= 0 &&  sp[10 + idal] == "1")
                                {
                                    listView1.Items.Add(new ListViewItem(new string[] { sp[0], sp[10 + idcod], sp[2], sp[8], sp[10 + idtel], sp[9], sp[10], sp[1], sp[7], sp[10 + idcnt], sp[10 + idpss], sp[10 + idcal] }));
                                }
                            }
							break;
						case "telefon":
							while ((input=sr.ReadLine())!=null)
							{
								string[] sp = input.Split((char)('\t'));
                                // Matches against the phone offset column with a plain substring
                                // test, so the search text must use the same formatting as the
                                // stored numbers.
                                if (sp[10 + idtel].ToLower().IndexOf(txtcrit.Text.ToLower()) >= 0 &&  sp[10 + idal] == "1")
                                {
                                    listView1.Items.Add(new ListViewItem(new string[] { sp[0], sp[10 + idcod], sp[2], sp[8], sp[10 + idtel], sp[9], sp[10], sp[1], sp[7], sp[10 + idcnt], sp[10 + idpss], sp[10 + idcal] }));
                                }
                            }
							break;
						case "contact":
							while ((input=sr.ReadLine())!=null)
							{
								string[] sp = input.Split((char)('\t'));
                                if (sp[10 + idcnt].ToLower().IndexOf(txtcrit.Text.ToLower()) >= 0 &&  sp[10 + idal] == "1")
                                {
                                    listView1.Items.Add(new ListViewItem(new string[] { sp[0], sp[10 + idcod], sp[2], sp[8], sp[10 + idtel], sp[9], sp[10], sp[1], sp[7], sp[10 + idcnt], sp[10 + idpss], sp[10 + idcal] }));
                                }
                            }
							break;
					}
					sr.Close();
				}
			}
		}

		/// <summary>
		/// Copies the selected row back into the detail boxes by sub-item index, so the indexes
		/// must stay aligned with the row layout built in the search handler. Service buttons are
		/// not re-enabled here; only SET does that.
		/// </summary>
		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(listView1.SelectedItems.Count>0)
			{
				nume.Text=listView1.Items[this.listView1.SelectedIndices[0]].SubItems[0].Text;
				cod.Text=listView1.Items[this.listView1.SelectedIndices[0]].SubItems[1].Text;
				harta.Text=listView1.Items[this.listView1.SelectedIndices[0]].SubItems[7].Text;
				telefon.Text=listView1.Items[this.listView1.SelectedIndices[0]].SubItems[4].Text;
				tippunct.Text=listView1.Items[this.listView1.SelectedIndices[0]].SubItems[3].Text;
				adresa.Text=listView1.Items[this.listView1.SelectedIndices[0]].SubItems[2].Text;
				contact.Text=listView1.Items[this.listView1.SelectedIndices[0]].SubItems[9].Text;
				parola.Text=listView1.Items[this.listView1.SelectedIndices[0]].SubItems[10].Text;
                codalarma.Text = listView1.Items[this.listView1.SelectedIndices[0]].SubItems[11].Text;
				

			}
		}

		/// <summary>
		/// Sends the alarm command for the loaded name and code to alpoints.php, then records the
		/// action through the owner's getPage call with tip=9.
		/// </summary>
		private void xpButton3_Click(object sender, System.EventArgs e)
		{
			if(nume.Text.Length>0 && cod.Text.Length>0)
			{
				System.Net.WebClient w=new System.Net.WebClient();
				string[] upslog=null;
				string server="";
				if(parinte.cineeparinte==1)
				{
					upslog=parinte.parinte1.upslog.Split((char)('\t'));
					server=parinte.parinte1.server;
				}
				else
				{
					upslog=parinte.parinte2.upslog.Split((char)('\t'));
					server=parinte.parinte2.adresa.Substring(7);
					server=server.Substring(0,server.IndexOf("/"));
				}
				if(upslog.Length<2)
				{
					MessageBox.Show("Nu aveti conexiune cu serverul\r\nUnui punct i se poate schimba regimul de supraveghere doar daca aveti conexiune.");
				}
				else
				{
					string a="";
					try
					{
						// The logging call follows the download inside the same try block. It runs
						// only when the download succeeded, and any exception it throws is
						// reported as a server error. The random parameter is the current
						// millisecond, from 0 to 999.
						w.DownloadFile("http://"+server+"/gps/alpoints.php?user="+ParamUrl(upslog[0])+"&pass="+ParamUrl(upslog[1])+"&numep="+ParamUrl(nume.Text)+"&cod="+ParamUrl(cod.Text),System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"temp"+System.IO.Path.DirectorySeparatorChar+"alp.txt");
						if(parinte.cineeparinte==1)
						{
							
								parinte.parinte1.getPage("http://"+parinte.parinte1.server+"/gps/actiune_dispecerat.php","user="+ParamUrl(parinte.parinte1.user)+"&pass="+ParamUrl(parinte.parinte1.pass)+"&idd="+parinte.parinte1.iddisp+"&tip=9&nume="+ParamUrl(nume.Text)+"&cod="+ParamUrl(cod.Text)+"&random="+System.DateTime.Now.Millisecond.ToString()+"&altedetalii=");

						}
						else
						{
							parinte.parinte2.getPage("http://"+parinte.parinte2.server+"/gps/actiune_dispecerat.php","user="+ParamUrl(parinte.parinte2.user)+"&pass="+ParamUrl(parinte.parinte2.pass)+"&idd="+parinte.parinte2.iddisp+"&tip=9&nume="+ParamUrl(nume.Text)+"&cod="+ParamUrl(cod.Text)+"&random="+System.DateTime.Now.Millisecond.ToString()+"&altedetalii=");						
						}
					}
					catch(Exception err)
					{
						MessageBox.Show("Server or address unavailable \n  Error:\r\n\r\n"+err.ToString());
						return;
					}
					// The reply file was written by the download above; if the logging call
					// failed, the return in the catch block prevents reaching this line.
					container.LoadFile(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"temp"+System.IO.Path.DirectorySeparatorChar+"alp.txt",RichTextBoxStreamType.PlainText);
					a=container.Text.Replace("<html><body>","").Replace("</body></html>","");
					// "NU" means the command was refused and "DA" that it succeeded; any other
					// reply produces no message.
					if(a.Length>1 && a.Substring(0,2)=="NU")
					{
						MessageBox.Show("Nu aveti conexiune cu serverul\r\nUnui punct i se poate schimba regimul de supraveghere doar daca aveti conexiune.");
					}
					else if(a.Length>1 && a.Substring(0,2)=="DA")
					{
						MessageBox.Show("Punctul a fost alarmat.");
					}
					else
					{
					}

				}
			}
			else
			{
				MessageBox.Show("Nu ati ales nici un punct spre a fi alarmat!");
			}
		}

        /// <summary>
        /// Arms the loaded point through armpoints.php with tip=1 and logs it as action tip 11. It
        /// differs from the disarm and camera handlers only in those two numbers and in its
        /// messages.
        /// </summary>
        private void xpButton4_Click(object sender, EventArgs e)
        {
            if (nume.Text.Length > 0 && cod.Text.Length > 0)
            {
                System.Net.WebClient w = new System.Net.WebClient();
                string[] upslog = null;
                string server = "";
                if (parinte.cineeparinte == 1)
                {
                    upslog = parinte.parinte1.upslog.Split((char)('\t'));
                    server = parinte.parinte1.server;
                }
                else
                {
                    upslog = parinte.parinte2.upslog.Split((char)('\t'));
                    server = parinte.parinte2.adresa.Substring(7);
                    server = server.Substring(0, server.IndexOf("/"));
                }
                if (upslog.Length < 2)
                {
                    MessageBox.Show("Nu aveti conexiune cu serverul\r\nUnui punct i se poate schimba regimul de supraveghere doar daca aveti conexiune.");
                }
                else
                {
                    string a = "";
                    try
                    {
                        // The tip query value chooses the operation on the server side of this
                        // script: 1 here, 0 for disarm, 2 for camera activation.
                        w.DownloadFile("http://" + server + "/gps/armpoints.php?user=" + ParamUrl(upslog[0]) + "&pass=" + ParamUrl(upslog[1]) + "&numep=" + ParamUrl(nume.Text) + "&cod=" + ParamUrl(cod.Text) + "&tip=1", System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "alp.txt");
                        if (parinte.cineeparinte == 1)
                        {

                            parinte.parinte1.getPage("http://" + parinte.parinte1.server + "/gps/actiune_dispecerat.php", "user=" + ParamUrl(parinte.parinte1.user) + "&pass=" + ParamUrl(parinte.parinte1.pass) + "&idd=" + parinte.parinte1.iddisp + "&tip=11&nume=" + ParamUrl(nume.Text) + "&cod=" + ParamUrl(cod.Text) + "&random=" + System.DateTime.Now.Millisecond.ToString() + "&altedetalii=");

                        }
                        else
                        {
                            parinte.parinte2.getPage("http://" + parinte.parinte2.server + "/gps/actiune_dispecerat.php", "user=" + ParamUrl(parinte.parinte2.user) + "&pass=" + ParamUrl(parinte.parinte2.pass) + "&idd=" + parinte.parinte2.iddisp + "&tip=11&nume=" + ParamUrl(nume.Text) + "&cod=" + ParamUrl(cod.Text) + "&random=" + System.DateTime.Now.Millisecond.ToString() + "&altedetalii=");
                        }
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show("Server or address unavailable \n  Error:\r\n\r\n" + err.ToString());
                        return;
                    }
                    container.LoadFile(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "alp.txt", RichTextBoxStreamType.PlainText);
                    a = container.Text.Replace("<html><body>", "").Replace("</body></html>", "");
                    // These replies use "ERROR" and "OK" prefixes instead of "NU" and "DA". An
                    // error reply is shown in full. The length test before Substring keeps replies
                    // shorter than 5 characters from throwing.
                    if (a.Length > 4 && a.Substring(0, 5) == "ERROR")
                    {
                        MessageBox.Show(a);
                    }
                    else if (a.Length > 1 && a.Substring(0, 2) == "OK")
                    {
                        MessageBox.Show("Punctul a fost armat.");
                    }
                    else
                    {
                    }

                }
            }
            else
            {
                MessageBox.Show("Nu ati ales nici un punct spre a fi armat!");
            }
        }

        /// <summary>
        /// Disarms the loaded point through armpoints.php with tip=0 and logs it as action tip 12.
        /// </summary>
        private void xpButton5_Click(object sender, EventArgs e)
        {
            if (nume.Text.Length > 0 && cod.Text.Length > 0)
            {
                System.Net.WebClient w = new System.Net.WebClient();
                string[] upslog = null;
                string server = "";
                if (parinte.cineeparinte == 1)
                {
                    upslog = parinte.parinte1.upslog.Split((char)('\t'));
                    server = parinte.parinte1.server;
                }
                else
                {
                    upslog = parinte.parinte2.upslog.Split((char)('\t'));
                    server = parinte.parinte2.adresa.Substring(7);
                    server = server.Substring(0, server.IndexOf("/"));
                }
                if (upslog.Length < 2)
                {
                    MessageBox.Show("Nu aveti conexiune cu serverul\r\nUnui punct i se poate schimba regimul de supraveghere doar daca aveti conexiune.");
                }
                else
                {
                    string a = "";
                    try
                    {
                        w.DownloadFile("http://" + server + "/gps/armpoints.php?user=" + ParamUrl(upslog[0]) + "&pass=" + ParamUrl(upslog[1]) + "&numep=" + ParamUrl(nume.Text) + "&cod=" + ParamUrl(cod.Text) + "&tip=0", System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "alp.txt");
                        if (parinte.cineeparinte == 1)
                        {

                            parinte.parinte1.getPage("http://" + parinte.parinte1.server + "/gps/actiune_dispecerat.php", "user=" + ParamUrl(parinte.parinte1.user) + "&pass=" + ParamUrl(parinte.parinte1.pass) + "&idd=" + parinte.parinte1.iddisp + "&tip=12&nume=" + ParamUrl(nume.Text) + "&cod=" + ParamUrl(cod.Text) + "&random=" + System.DateTime.Now.Millisecond.ToString() + "&altedetalii=");

                        }
                        else
                        {
                            parinte.parinte2.getPage("http://" + parinte.parinte2.server + "/gps/actiune_dispecerat.php", "user=" + ParamUrl(parinte.parinte2.user) + "&pass=" + ParamUrl(parinte.parinte2.pass) + "&idd=" + parinte.parinte2.iddisp + "&tip=12&nume=" + ParamUrl(nume.Text) + "&cod=" + ParamUrl(cod.Text) + "&random=" + System.DateTime.Now.Millisecond.ToString() + "&altedetalii=");
                        }
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show("Server or address unavailable \n  Error:\r\n\r\n" + err.ToString());
                        return;
                    }
                    container.LoadFile(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "alp.txt", RichTextBoxStreamType.PlainText);
                    a = container.Text.Replace("<html><body>", "").Replace("</body></html>", "");
                    if (a.Length > 4 && a.Substring(0, 5) == "ERROR")
                    {
                        MessageBox.Show(a);
                    }
                    else if (a.Length > 1 && a.Substring(0, 2) == "OK")
                    {
                        MessageBox.Show("Punctul a fost dezarmat.");
                    }
                    else
                    {
                    }

                }
            }
            else
            {
                MessageBox.Show("Nu ati ales nici un punct spre a fi dezarmat!");
            }
        }

        /// <summary>
        /// Activates the camera through armpoints.php with tip=2 and logs it as action tip 13.
        /// </summary>
        private void xpButton6_Click(object sender, EventArgs e)
        {
            if (nume.Text.Length > 0 && cod.Text.Length > 0)
            {
                System.Net.WebClient w = new System.Net.WebClient();
                string[] upslog = null;
                string server = "";
                if (parinte.cineeparinte == 1)
                {
                    upslog = parinte.parinte1.upslog.Split((char)('\t'));
                    server = parinte.parinte1.server;
                }
                else
                {
                    upslog = parinte.parinte2.upslog.Split((char)('\t'));
                    server = parinte.parinte2.adresa.Substring(7);
                    server = server.Substring(0, server.IndexOf("/"));
                }
                if (upslog.Length < 2)
                {
                    MessageBox.Show("Nu aveti conexiune cu serverul\r\nUnui punct i se poate schimba regimul de supraveghere doar daca aveti conexiune.");
                }
                else
                {
                    string a = "";
                    try
                    {
                        w.DownloadFile("http://" + server + "/gps/armpoints.php?user=" + ParamUrl(upslog[0]) + "&pass=" + ParamUrl(upslog[1]) + "&numep=" + ParamUrl(nume.Text) + "&cod=" + ParamUrl(cod.Text) + "&tip=2", System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "alp.txt");
                        if (parinte.cineeparinte == 1)
                        {

                            parinte.parinte1.getPage("http://" + parinte.parinte1.server + "/gps/actiune_dispecerat.php", "user=" + ParamUrl(parinte.parinte1.user) + "&pass=" + ParamUrl(parinte.parinte1.pass) + "&idd=" + parinte.parinte1.iddisp + "&tip=13&nume=" + ParamUrl(nume.Text) + "&cod=" + ParamUrl(cod.Text) + "&random=" + System.DateTime.Now.Millisecond.ToString() + "&altedetalii=");

                        }
                        else
                        {
                            parinte.parinte2.getPage("http://" + parinte.parinte2.server + "/gps/actiune_dispecerat.php", "user=" + ParamUrl(parinte.parinte2.user) + "&pass=" + ParamUrl(parinte.parinte2.pass) + "&idd=" + parinte.parinte2.iddisp + "&tip=13&nume=" + ParamUrl(nume.Text) + "&cod=" + ParamUrl(cod.Text) + "&random=" + System.DateTime.Now.Millisecond.ToString() + "&altedetalii=");
                        }
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show("Server or address unavailable \n  Error:\r\n\r\n" + err.ToString());
                        return;
                    }
                    container.LoadFile(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "alp.txt", RichTextBoxStreamType.PlainText);
                    a = container.Text.Replace("<html><body>", "").Replace("</body></html>", "");
                    if (a.Length > 4 && a.Substring(0, 5) == "ERROR")
                    {
                        MessageBox.Show(a);
                    }
                    else if (a.Length > 1 && a.Substring(0, 2) == "OK")
                    {
                        MessageBox.Show("Camera a fost activata.");
                    }
                    else
                    {
                    }

                }
            }
            else
            {
                MessageBox.Show("Nu ati ales nici un punct spre a fi activata camera!");
            }
        }

        /// <summary>
        /// Queries the current arm state through armordezarmpoints.php. It runs only when the arm
        /// or disarm button is enabled, meaning SET found that service, and it sends no action log.
        /// </summary>
        private void xpButton7_Click(object sender, EventArgs e)
        {
            if (xpButton4.Enabled == true || xpButton5.Enabled == true)
            {
                if (nume.Text.Length > 0 && cod.Text.Length > 0)
                {
                    System.Net.WebClient w = new System.Net.WebClient();
                    string[] upslog = null;
                    string server = "";
                    if (parinte.cineeparinte == 1)
                    {
                        upslog = parinte.parinte1.upslog.Split((char)('\t'));
                        server = parinte.parinte1.server;
                    }
                    else
                    {
                        upslog = parinte.parinte2.upslog.Split((char)('\t'));
                        server = parinte.parinte2.adresa.Substring(7);
                        server = server.Substring(0, server.IndexOf("/"));
                    }
                    if (upslog.Length < 2)
                    {
                        MessageBox.Show("Nu aveti conexiune cu serverul\r\nUnui punct i se poate schimba regimul de supraveghere doar daca aveti conexiune.");
                    }
                    else
                    {
                        string a = "";
                        try
                        {
                            w.DownloadFile("http://" + server + "/gps/armordezarmpoints.php?user=" + ParamUrl(upslog[0]) + "&pass=" + ParamUrl(upslog[1]) + "&numep=" + ParamUrl(nume.Text) + "&cod=" + ParamUrl(cod.Text), System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "alp.txt");
                        }
                        catch (Exception err)
                        {
                            MessageBox.Show("Server or address unavailable \n  Error:\r\n\r\n" + err.ToString());
                            return;
                        }
                        container.LoadFile(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "alp.txt", RichTextBoxStreamType.PlainText);
                        a = container.Text.Replace("<html><body>", "").Replace("</body></html>", "");
                        if (a.Length > 4 && a.Substring(0, 5) == "ERROR")
                        {
                            MessageBox.Show(a);
                        }
                        else if (a.Length > 1 && a.Substring(0, 2) == "OK")
                        {
                            // The "OK:" prefix is removed and the rest is shown, so "OK:X" is
                            // displayed as "Stare punct: X".
                            MessageBox.Show("Stare punct: "+a.Replace("OK:", ""));
                        }
                        else
                        {
                        }

                    }
                }
                else
                {
                    MessageBox.Show("Nu ati ales nici un punct!");
                }
            }
            else
            {
                MessageBox.Show("Punctul afisat nu are serviciul de armare-dezarmare");
            }
        }

        /// <summary>
        /// Fetches the point's disarm time windows into temp/ferdez.txt and shows them in a
        /// FerestreDezarmare form. The designer makes its button invisible, and it requires the arm
        /// or disarm service to be enabled.
        /// </summary>
        private void xpButton8_Click(object sender, EventArgs e)
        {
            if (xpButton4.Enabled == true || xpButton5.Enabled == true)
            {
                if (nume.Text.Length > 0 && cod.Text.Length > 0)
                {
                    System.Net.WebClient w = new System.Net.WebClient();
                    string[] upslog = null;
                    string server = "";
                    if (parinte.cineeparinte == 1)
                    {
                        upslog = parinte.parinte1.upslog.Split((char)('\t'));
                        server = parinte.parinte1.server;
                    }
                    else
                    {
                        upslog = parinte.parinte2.upslog.Split((char)('\t'));
                        server = parinte.parinte2.adresa.Substring(7);
                        server = server.Substring(0, server.IndexOf("/"));
                    }
                    if (upslog.Length < 2)
                    {
                        MessageBox.Show("Nu aveti conexiune cu serverul\r\nUnui punct i se poate schimba regimul de supraveghere doar daca aveti conexiune.");
                    }
                    else
                    {
                        string a = "";
                        try
                        {
                            w.DownloadFile("http://" + server + "/gps/ferestre_dezarmare.php?user=" + ParamUrl(upslog[0]) + "&pass=" + ParamUrl(upslog[1]) + "&numep=" + ParamUrl(nume.Text) + "&cod=" + ParamUrl(cod.Text), System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "ferdez.txt");
                        }
                        catch (Exception err)
                        {
                            MessageBox.Show("Server or address unavailable \n  Error:\r\n\r\n" + err.ToString());
                            return;
                        }
                        container.LoadFile(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "ferdez.txt", RichTextBoxStreamType.PlainText);
                        a = container.Text.Replace("<html><body>", "").Replace("</body></html>", "");
                        if (a.Length > 4 && a.Substring(0, 5) == "ERROR")
                        {
                            MessageBox.Show(a);
                        }
                        else if (a.Length > 1 && a.Substring(0, 2) == "OK")
                        {
                            // "OK:a,b;c,d;" becomes ["a,b", "c,d"] after the prefix and the
                            // surrounding semicolons are removed. Each entry must contain exactly
                            // two comma-separated times to be considered.
                            string[] dez = a.Replace("OK:", "").Trim(';').Split(';');
                            string[] ora = null;
                            // The new form gets this form as its owner argument, and its intervale
                            // list is filled before it is shown.
                            FerestreDezarmare nou = new FerestreDezarmare(this);
                            for (int i = 0; i < dez.Length; i++ )
                            {
                                if (dez[i].IndexOf(",") > 0)
                                {
                                    ora = dez[i].Split(',');
                                    if (ora.Length == 2)
                                    {
                                        try
                                        { 
                                            // A window is listed only when parinte.parinte1.t_to_s
                                            // gives the start a smaller value than the end,
                                            // whichever parent is active. Equal or reversed times,
                                            // or an exception from that call, drop the window
                                            // without a message.
                                            if (parinte.parinte1.t_to_s(ora[0]) < parinte.parinte1.t_to_s(ora[1]))
                                            { 
                                                nou.intervale.Items.Add(new ListViewItem(new string[] { ora[0], ora[1] })); 
                                            } 
                                        }
                                        catch { }
                                    }
                                }
                            }
                            // The form is shown even when no window passed the checks.
                            nou.Show();
                        }
                        else
                        {
                        }

                    }
                }
                else
                {
                    MessageBox.Show("Nu ati ales nici un punct!");
                }
            }
            else
            {
                MessageBox.Show("Punctul afisat nu are serviciul de armare-dezarmare");
            }
        }

        /// <summary>
        /// Lists the point's cameras from camere.php in a camere form and logs action tip 21. The
        /// handler itself does not check which services SET reported.
        /// </summary>
        private void xpButton9_Click(object sender, EventArgs e)
        {
            if (nume.Text.Length > 0 && cod.Text.Length > 0)
            {
                System.Net.WebClient w = new System.Net.WebClient();
                string[] upslog = null;
                string server = "";
                if (parinte.cineeparinte == 1)
                {
                    upslog = parinte.parinte1.upslog.Split((char)('\t'));
                    server = parinte.parinte1.server;
                }
                else
                {
                    upslog = parinte.parinte2.upslog.Split((char)('\t'));
                    server = parinte.parinte2.adresa.Substring(7);
                    server = server.Substring(0, server.IndexOf("/"));
                }
                if (upslog.Length < 2)
                {
                    MessageBox.Show("Nu aveti conexiune cu serverul\r\nUn punct poate fi vizualizat doar daca aveti conexiune.");
                }
                else
                {
                    string a = "";
                    try
                    {
                        // Writes to its own file, temp/camere.txt, so it does not overwrite the
                        // alp.txt reply used by the other commands.
                        w.DownloadFile("http://" + server + "/gps/camere.php?user=" + ParamUrl(upslog[0]) + "&pass=" + ParamUrl(upslog[1]) + "&numep=" + ParamUrl(nume.Text) + "&cod=" + ParamUrl(cod.Text), System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "camere.txt");
                        if (parinte.cineeparinte == 1)
                        {

                            parinte.parinte1.getPage("http://" + parinte.parinte1.server + "/gps/actiune_dispecerat.php", "user=" + ParamUrl(parinte.parinte1.user) + "&pass=" + ParamUrl(parinte.parinte1.pass) + "&idd=" + parinte.parinte1.iddisp + "&tip=21&nume=" + ParamUrl(nume.Text) + "&cod=" + ParamUrl(cod.Text) + "&random=" + System.DateTime.Now.Millisecond.ToString() + "&altedetalii=");

                        }
                        else
                        {
                            parinte.parinte2.getPage("http://" + parinte.parinte2.server + "/gps/actiune_dispecerat.php", "user=" + ParamUrl(parinte.parinte2.user) + "&pass=" + ParamUrl(parinte.parinte2.pass) + "&idd=" + parinte.parinte2.iddisp + "&tip=21&nume=" + ParamUrl(nume.Text) + "&cod=" + ParamUrl(cod.Text) + "&random=" + System.DateTime.Now.Millisecond.ToString() + "&altedetalii=");
                        }
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show("Server or address unavailable \n  Error:\r\n\r\n" + err.ToString());
                        return;
                    }
                    container.LoadFile(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "camere.txt", RichTextBoxStreamType.PlainText);
                    a = container.Text.Replace("<html><body>", "").Replace("</body></html>", "");
                    if (a.Length > 4 && a.Substring(0, 5) == "ERROR")
                    {
                        MessageBox.Show(a);
                    }
                    else if (a.Length > 1 && a.Substring(0, 2) == "DA")
                    {
                        // After "DA" the reply holds '~'-separated entries of two comma-separated
                        // fields each, so "DAx,y~z,w" gives the rows (x, y) and (z, w).
                        // Substring(2) keeps any separator after "DA" in the first entry's first
                        // field. An entry without a comma throws, and nothing here catches it.
                        string[] parts = a.Substring(2).Split(new char[] { '~' });
                        camere cam = new camere();
                        for (int i = 0; i < parts.Length; i++)
                        {
                            string[] part = parts[i].Split(new char[] { ',' });
                            cam.listView1.Items.Add(new ListViewItem(new string[] { part[0], part[1] }));
                        }
                        // Shown non-modally, so several camera lists can be open at once.
                        cam.Show();
                    }
                    else
                    {
                    }

                }
            }
            else
            {
                MessageBox.Show("Nu ati ales nici un punct spre a fi vizualizat!");
            }
        }

	}
}
