#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace SELNODEX
{
	public partial class AlarmareTracker : System.Windows.Forms.Form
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
		private Joaqs.UI.XpComboBox cbx_nume_punct;
		private Joaqs.UI.InputTextBox txtcrit;
		private Joaqs.UI.InputTextBox cod;
		private Joaqs.UI.InputTextBox adresa;
		private Joaqs.UI.InputTextBox tippunct;
		private Joaqs.UI.InputTextBox telefon;
		private Joaqs.UI.XpComboBox criteriu;
		internal string limbaj = "romana";
		internal int index_limbaj = 0;
		internal disper parinte=null;
		internal int idal = 0;
		internal int idcod = 0;
		internal int idtel = 0;
		internal int idcnt = 0;
		internal int idpss = 0;
		internal int idcal = 0;
		private Joaqs.UI.InputTextBox harta;
		private Joaqs.UI.InputTextBox inputTextBox2;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		internal string iddisp="";
		internal string server="";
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
		private System.Windows.Forms.RichTextBox container;
		private System.Windows.Forms.ColumnHeader columnHeader13;
		internal string det_tracker="";
		private System.ComponentModel.Container components = null;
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
		/// This method is required for Windows Forms designer support.
		/// <para>Do not change the method contents inside the source code editor. The Forms designer might                 not be able to load this method if it was changed manually.</para>
		/// </summary>
		
		private void InitializeComponent() {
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
			this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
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
			this.SuspendLayout();
			// 
			// cbx_nume_punct
			// 
			this.cbx_nume_punct.Location = new System.Drawing.Point(99, 16);
			this.cbx_nume_punct.Name = "cbx_nume_punct";
			this.cbx_nume_punct.Size = new System.Drawing.Size(423, 21);
			this.cbx_nume_punct.TabIndex = 0;
			// 
			// txtcrit
			// 
			this.txtcrit.Location = new System.Drawing.Point(362, 172);
			this.txtcrit.Name = "txtcrit";
			this.txtcrit.Size = new System.Drawing.Size(160, 20);
			this.txtcrit.TabIndex = 1;
			// 
			// cod
			// 
			this.cod.Location = new System.Drawing.Point(99, 74);
			this.cod.Name = "cod";
			this.cod.ReadOnly = true;
			this.cod.Size = new System.Drawing.Size(160, 20);
			this.cod.TabIndex = 2;
			// 
			// adresa
			// 
			this.adresa.Location = new System.Drawing.Point(99, 96);
			this.adresa.Name = "adresa";
			this.adresa.ReadOnly = true;
			this.adresa.Size = new System.Drawing.Size(160, 20);
			this.adresa.TabIndex = 2;
			// 
			// tippunct
			// 
			this.tippunct.Location = new System.Drawing.Point(362, 74);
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
									this.columnHeader12,
									this.columnHeader13});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.Location = new System.Drawing.Point(2, 198);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(623, 190);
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
			// columnHeader13
			// 
			this.columnHeader13.Text = "detmobil";
			this.columnHeader13.Width = 0;
			// 
			// telefon
			// 
			this.telefon.Location = new System.Drawing.Point(362, 96);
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
			this.criteriu.Location = new System.Drawing.Point(99, 172);
			this.criteriu.Name = "criteriu";
			this.criteriu.Size = new System.Drawing.Size(160, 21);
			this.criteriu.TabIndex = 4;
			// 
			// inputTextBox8
			// 
			this.inputTextBox8.Location = new System.Drawing.Point(0, 74);
			this.inputTextBox8.Name = "inputTextBox8";
			this.inputTextBox8.ReadOnly = true;
			this.inputTextBox8.Size = new System.Drawing.Size(97, 20);
			this.inputTextBox8.TabIndex = 2;
			this.inputTextBox8.Text = "Code";
			// 
			// inputTextBox10
			// 
			this.inputTextBox10.Location = new System.Drawing.Point(263, 74);
			this.inputTextBox10.Name = "inputTextBox10";
			this.inputTextBox10.ReadOnly = true;
			this.inputTextBox10.Size = new System.Drawing.Size(97, 20);
			this.inputTextBox10.TabIndex = 2;
			this.inputTextBox10.Text = "Type";
			// 
			// inputTextBox11
			// 
			this.inputTextBox11.Location = new System.Drawing.Point(0, 96);
			this.inputTextBox11.Name = "inputTextBox11";
			this.inputTextBox11.ReadOnly = true;
			this.inputTextBox11.Size = new System.Drawing.Size(97, 20);
			this.inputTextBox11.TabIndex = 2;
			this.inputTextBox11.Text = "Address";
			// 
			// inputTextBox12
			// 
			this.inputTextBox12.Location = new System.Drawing.Point(263, 96);
			this.inputTextBox12.Name = "inputTextBox12";
			this.inputTextBox12.ReadOnly = true;
			this.inputTextBox12.Size = new System.Drawing.Size(97, 20);
			this.inputTextBox12.TabIndex = 2;
			this.inputTextBox12.Text = "Phone";
			// 
			// inputTextBox3
			// 
			this.inputTextBox3.Location = new System.Drawing.Point(0, 172);
			this.inputTextBox3.Name = "inputTextBox3";
			this.inputTextBox3.ReadOnly = true;
			this.inputTextBox3.Size = new System.Drawing.Size(97, 20);
			this.inputTextBox3.TabIndex = 2;
			this.inputTextBox3.Text = "Criteria";
			// 
			// inputTextBox7
			// 
			this.inputTextBox7.Location = new System.Drawing.Point(0, 16);
			this.inputTextBox7.Name = "inputTextBox7";
			this.inputTextBox7.ReadOnly = true;
			this.inputTextBox7.Size = new System.Drawing.Size(97, 20);
			this.inputTextBox7.TabIndex = 2;
			this.inputTextBox7.Text = "Name";
			// 
			// inputTextBox9
			// 
			this.inputTextBox9.Location = new System.Drawing.Point(263, 172);
			this.inputTextBox9.Name = "inputTextBox9";
			this.inputTextBox9.ReadOnly = true;
			this.inputTextBox9.Size = new System.Drawing.Size(97, 20);
			this.inputTextBox9.TabIndex = 2;
			this.inputTextBox9.Text = "Like";
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(528, 170);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(97, 24);
			this.xpButton1.TabIndex = 5;
			this.xpButton1.Text = "Search";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// xpButton2
			// 
			this.xpButton2.Location = new System.Drawing.Point(528, 14);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(97, 24);
			this.xpButton2.TabIndex = 5;
			this.xpButton2.Text = "SET";
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			// 
			// xpButton3
			// 
			this.xpButton3.Location = new System.Drawing.Point(528, 50);
			this.xpButton3.Name = "xpButton3";
			this.xpButton3.Size = new System.Drawing.Size(97, 24);
			this.xpButton3.TabIndex = 5;
			this.xpButton3.Text = "Alarm";
			this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
			// 
			// harta
			// 
			this.harta.Location = new System.Drawing.Point(362, 52);
			this.harta.Name = "harta";
			this.harta.ReadOnly = true;
			this.harta.Size = new System.Drawing.Size(160, 20);
			this.harta.TabIndex = 2;
			// 
			// inputTextBox2
			// 
			this.inputTextBox2.Location = new System.Drawing.Point(263, 52);
			this.inputTextBox2.Name = "inputTextBox2";
			this.inputTextBox2.ReadOnly = true;
			this.inputTextBox2.Size = new System.Drawing.Size(97, 20);
			this.inputTextBox2.TabIndex = 2;
			this.inputTextBox2.Text = "Map";
			// 
			// inputTextBox1
			// 
			this.inputTextBox1.Location = new System.Drawing.Point(0, 52);
			this.inputTextBox1.Name = "inputTextBox1";
			this.inputTextBox1.ReadOnly = true;
			this.inputTextBox1.Size = new System.Drawing.Size(97, 20);
			this.inputTextBox1.TabIndex = 2;
			this.inputTextBox1.Text = "Name";
			// 
			// nume
			// 
			this.nume.Location = new System.Drawing.Point(99, 52);
			this.nume.Name = "nume";
			this.nume.ReadOnly = true;
			this.nume.Size = new System.Drawing.Size(160, 20);
			this.nume.TabIndex = 2;
			// 
			// codalarma
			// 
			this.codalarma.Location = new System.Drawing.Point(362, 118);
			this.codalarma.Name = "codalarma";
			this.codalarma.ReadOnly = true;
			this.codalarma.Size = new System.Drawing.Size(160, 20);
			this.codalarma.TabIndex = 2;
			// 
			// inputTextBox5
			// 
			this.inputTextBox5.Location = new System.Drawing.Point(0, 140);
			this.inputTextBox5.Name = "inputTextBox5";
			this.inputTextBox5.ReadOnly = true;
			this.inputTextBox5.Size = new System.Drawing.Size(97, 20);
			this.inputTextBox5.TabIndex = 2;
			this.inputTextBox5.Text = "Password";
			// 
			// inputTextBox6
			// 
			this.inputTextBox6.Location = new System.Drawing.Point(0, 118);
			this.inputTextBox6.Name = "inputTextBox6";
			this.inputTextBox6.ReadOnly = true;
			this.inputTextBox6.Size = new System.Drawing.Size(97, 20);
			this.inputTextBox6.TabIndex = 2;
			this.inputTextBox6.Text = "Contact";
			// 
			// contact
			// 
			this.contact.Location = new System.Drawing.Point(99, 118);
			this.contact.Name = "contact";
			this.contact.ReadOnly = true;
			this.contact.Size = new System.Drawing.Size(160, 20);
			this.contact.TabIndex = 2;
			// 
			// echipaj
			// 
			this.echipaj.Location = new System.Drawing.Point(362, 140);
			this.echipaj.Name = "echipaj";
			this.echipaj.ReadOnly = true;
			this.echipaj.Size = new System.Drawing.Size(160, 20);
			this.echipaj.TabIndex = 2;
			// 
			// inputTextBox15
			// 
			this.inputTextBox15.Location = new System.Drawing.Point(263, 140);
			this.inputTextBox15.Name = "inputTextBox15";
			this.inputTextBox15.ReadOnly = true;
			this.inputTextBox15.Size = new System.Drawing.Size(97, 20);
			this.inputTextBox15.TabIndex = 2;
			this.inputTextBox15.Text = "Crew";
			// 
			// parola
			// 
			this.parola.Location = new System.Drawing.Point(99, 140);
			this.parola.Name = "parola";
			this.parola.ReadOnly = true;
			this.parola.Size = new System.Drawing.Size(160, 20);
			this.parola.TabIndex = 2;
			// 
			// inputTextBox17
			// 
			this.inputTextBox17.Location = new System.Drawing.Point(263, 118);
			this.inputTextBox17.Name = "inputTextBox17";
			this.inputTextBox17.ReadOnly = true;
			this.inputTextBox17.Size = new System.Drawing.Size(97, 20);
			this.inputTextBox17.TabIndex = 2;
			this.inputTextBox17.Text = "Alarm code";
			// 
			// container
			// 
			this.container.Location = new System.Drawing.Point(542, 98);
			this.container.Name = "container";
			this.container.Size = new System.Drawing.Size(26, 16);
			this.container.TabIndex = 25;
			this.container.Text = "";
			this.container.Visible = false;
			// 
			// AlarmareTracker
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(627, 399);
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
			this.Controls.Add(this.inputTextBox5);
			this.Controls.Add(this.inputTextBox6);
			this.Controls.Add(this.contact);
			this.Controls.Add(this.echipaj);
			this.Controls.Add(this.inputTextBox15);
			this.Controls.Add(this.parola);
			this.Controls.Add(this.inputTextBox17);
			this.Name = "AlarmareTracker";
			this.Text = "Point alarm";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
