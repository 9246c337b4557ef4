using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


using System.Text.RegularExpressions;
using Paint = System.Windows.Forms;


using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;









namespace SELNODEX
{
    public partial class Consum : System.Windows.Forms.Form
    {
        /// <summary>
        /// Paired Add, Del, Save and Help buttons share click handlers; TypeCombo and carIoCombo
        /// are Named "tip" and "car_io".
        /// </summary>
        private void InitializeComponent() {
			this.masina = new System.Windows.Forms.ComboBox();
			this.vmin = new System.Windows.Forms.TextBox();
			this.ralanti = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.vmax = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.consumul = new System.Windows.Forms.TextBox();
			this.add = new Joaqs.UI.XpButton();
			this.remove = new Joaqs.UI.XpButton();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.referinta = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.ddemaraj = new System.Windows.Forms.TextBox();
			this.sdemaraj = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.save = new Joaqs.UI.XpButton();
			this.intervale = new System.Windows.Forms.ListBox();
			this.label13 = new System.Windows.Forms.Label();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.gtext = new System.Windows.Forms.RichTextBox();
			this.bonuri = new Joaqs.UI.XpButton();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.xpButton2 = new Joaqs.UI.XpButton();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.xpButton3 = new Joaqs.UI.XpButton();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.xpButton5 = new Joaqs.UI.XpButton();
			this.label25 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.xpButton6 = new Joaqs.UI.XpButton();
			this.tabcontrol = new System.Windows.Forms.TabControl();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.regac = new System.Windows.Forms.ListView();
			this.columnHeader79 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader80 = new System.Windows.Forms.ColumnHeader();
			this.regvit = new System.Windows.Forms.ListView();
			this.columnHeader102 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader103 = new System.Windows.Forms.ColumnHeader();
			this.container = new System.Windows.Forms.RichTextBox();
			this.lst_masini = new System.Windows.Forms.ListView();
			this.columnHeader83 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader84 = new System.Windows.Forms.ColumnHeader();
			this.firme = new System.Windows.Forms.ListView();
			this.columnHeader91 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader92 = new System.Windows.Forms.ColumnHeader();
			this.lst_grupuri = new System.Windows.Forms.ListView();
			this.columnHeader81 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader82 = new System.Windows.Forms.ColumnHeader();
			this.grupuri_subgrupuri = new System.Windows.Forms.ListView();
			this.columnHeader85 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader86 = new System.Windows.Forms.ColumnHeader();
			this.subgrupuri_masini = new System.Windows.Forms.ListView();
			this.columnHeader87 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader88 = new System.Windows.Forms.ColumnHeader();
			this.lst_subgrupuri = new System.Windows.Forms.ListView();
			this.columnHeader89 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader90 = new System.Windows.Forms.ColumnHeader();
			this.xpButton4 = new Joaqs.UI.XpButton();
			this.TypeCombo = new System.Windows.Forms.ComboBox();
			this.label30 = new System.Windows.Forms.Label();
			this.marca = new System.Windows.Forms.ComboBox();
			this.model = new System.Windows.Forms.ComboBox();
			this.label28 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.masina_basic = new System.Windows.Forms.ComboBox();
			this.label27 = new System.Windows.Forms.Label();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.xpButton11 = new Joaqs.UI.XpButton();
			this.estimcons = new System.Windows.Forms.ListView();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.randament = new System.Windows.Forms.TextBox();
			this.capcal = new System.Windows.Forms.TextBox();
			this.sporstart = new System.Windows.Forms.TextBox();
			this.cfaer = new System.Windows.Forms.TextBox();
			this.cfroti = new System.Windows.Forms.TextBox();
			this.rezervor = new System.Windows.Forms.TextBox();
			this.ralant = new System.Windows.Forms.TextBox();
			this.label47 = new System.Windows.Forms.Label();
			this.label44 = new System.Windows.Forms.Label();
			this.label46 = new System.Windows.Forms.Label();
			this.label43 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.label42 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.label52 = new System.Windows.Forms.Label();
			this.label39 = new System.Windows.Forms.Label();
			this.label51 = new System.Windows.Forms.Label();
			this.label37 = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.xpButton8 = new Joaqs.UI.XpButton();
			this.masa = new System.Windows.Forms.NumericUpDown();
			this.viteze = new System.Windows.Forms.NumericUpDown();
			this.capacitate = new System.Windows.Forms.NumericUpDown();
			this.label35 = new System.Windows.Forms.Label();
			this.masina_detalii = new System.Windows.Forms.ComboBox();
			this.label33 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.label48 = new System.Windows.Forms.Label();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.label5 = new System.Windows.Forms.Label();
			this.tabPage7 = new System.Windows.Forms.TabPage();
			this.xpButton9 = new Joaqs.UI.XpButton();
			this.carIoCombo = new System.Windows.Forms.ComboBox();
			this.label50 = new System.Windows.Forms.Label();
			this.label49 = new System.Windows.Forms.Label();
			this.senzori = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.tabPage8 = new System.Windows.Forms.TabPage();
			this.xpButton18 = new Joaqs.UI.XpButton();
			this.xpButton17 = new Joaqs.UI.XpButton();
			this.xpButton16 = new Joaqs.UI.XpButton();
			this.xpButton15 = new Joaqs.UI.XpButton();
			this.xpButton13 = new Joaqs.UI.XpButton();
			this.inputTextBox3 = new Joaqs.UI.InputTextBox();
			this.inputTextBox2 = new Joaqs.UI.InputTextBox();
			this.inputTextBox1 = new Joaqs.UI.InputTextBox();
			this.xpButton10 = new Joaqs.UI.XpButton();
			this.xpButton7 = new Joaqs.UI.XpButton();
			this.xpButton14 = new Joaqs.UI.XpButton();
			this.xpButton23 = new Joaqs.UI.XpButton();
			this.xpButton12 = new Joaqs.UI.XpButton();
			this.xpButton29 = new Joaqs.UI.XpButton();
			this.carlist = new System.Windows.Forms.ListView();
			this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
			this.carcheck = new System.Windows.Forms.CheckBox();
			this.label54 = new System.Windows.Forms.Label();
			this.dela = new Joaqs.UI.XpDateTimePicker();
			this.label56 = new System.Windows.Forms.Label();
			this.label57 = new System.Windows.Forms.Label();
			this.panala = new Joaqs.UI.XpDateTimePicker();
			this.label53 = new System.Windows.Forms.Label();
			this.label58 = new System.Windows.Forms.Label();
			this.subgrup = new System.Windows.Forms.ComboBox();
			this.grup = new System.Windows.Forms.ComboBox();
			this.tabControl1.SuspendLayout();
			this.tabcontrol.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.tabPage5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.masa)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.viteze)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.capacitate)).BeginInit();
			this.tabPage4.SuspendLayout();
			this.tabPage7.SuspendLayout();
			this.tabPage8.SuspendLayout();
			this.SuspendLayout();
			// 
			// masina
			// 
			this.masina.BackColor = System.Drawing.Color.PapayaWhip;
			this.masina.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.masina.ForeColor = System.Drawing.Color.Black;
			this.masina.Location = new System.Drawing.Point(110, 7);
			this.masina.Name = "masina";
			this.masina.Size = new System.Drawing.Size(255, 21);
			this.masina.TabIndex = 0;
			this.masina.SelectedIndexChanged += new System.EventHandler(this.masina_SelectedIndexChanged);
			// 
			// vmin
			// 
			this.vmin.BackColor = System.Drawing.Color.PapayaWhip;
			this.vmin.ForeColor = System.Drawing.Color.Black;
			this.vmin.Location = new System.Drawing.Point(110, 35);
			this.vmin.Name = "vmin";
			this.vmin.Size = new System.Drawing.Size(31, 20);
			this.vmin.TabIndex = 1;
			// 
			// ralanti
			// 
			this.ralanti.BackColor = System.Drawing.Color.PapayaWhip;
			this.ralanti.ForeColor = System.Drawing.Color.Black;
			this.ralanti.Location = new System.Drawing.Point(124, 191);
			this.ralanti.Name = "ralanti";
			this.ralanti.Size = new System.Drawing.Size(77, 20);
			this.ralanti.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(34, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(74, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "Car";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(88, 36);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(30, 18);
			this.label2.TabIndex = 4;
			this.label2.Text = "min";
			// 
			// vmax
			// 
			this.vmax.BackColor = System.Drawing.Color.PapayaWhip;
			this.vmax.ForeColor = System.Drawing.Color.Black;
			this.vmax.Location = new System.Drawing.Point(174, 35);
			this.vmax.Name = "vmax";
			this.vmax.Size = new System.Drawing.Size(31, 20);
			this.vmax.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(148, 37);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(27, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "max";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(208, 37);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(127, 16);
			this.label4.TabIndex = 4;
			this.label4.Text = "Consumption (l/100 Km)";
			// 
			// consumul
			// 
			this.consumul.BackColor = System.Drawing.Color.PapayaWhip;
			this.consumul.ForeColor = System.Drawing.Color.Black;
			this.consumul.Location = new System.Drawing.Point(326, 35);
			this.consumul.Name = "consumul";
			this.consumul.Size = new System.Drawing.Size(39, 20);
			this.consumul.TabIndex = 1;
			// 
			// add
			// 
			this.add.Location = new System.Drawing.Point(78, 63);
			this.add.Name = "add";
			this.add.Size = new System.Drawing.Size(29, 22);
			this.add.TabIndex = 5;
			this.add.Text = "Add";
			this.add.Click += new System.EventHandler(this.add_Click);
			// 
			// remove
			// 
			this.remove.Enabled = false;
			this.remove.Location = new System.Drawing.Point(78, 85);
			this.remove.Name = "remove";
			this.remove.Size = new System.Drawing.Size(29, 22);
			this.remove.TabIndex = 5;
			this.remove.Text = "Del";
			this.remove.Click += new System.EventHandler(this.remove_Click);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(204, 193);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(23, 16);
			this.label6.TabIndex = 4;
			this.label6.Text = "(l/h)";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(204, 217);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(53, 16);
			this.label7.TabIndex = 4;
			this.label7.Text = "(l/100 Km)";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(5, 217);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(122, 16);
			this.label8.TabIndex = 4;
			this.label8.Text = "Basic consumption";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// referinta
			// 
			this.referinta.BackColor = System.Drawing.Color.PapayaWhip;
			this.referinta.ForeColor = System.Drawing.Color.Black;
			this.referinta.Location = new System.Drawing.Point(124, 215);
			this.referinta.Name = "referinta";
			this.referinta.Size = new System.Drawing.Size(77, 20);
			this.referinta.TabIndex = 3;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(204, 241);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(47, 16);
			this.label9.TabIndex = 4;
			this.label9.Text = "(meters)";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(13, 240);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(114, 16);
			this.label10.TabIndex = 4;
			this.label10.Text = "Starting distance";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ddemaraj
			// 
			this.ddemaraj.BackColor = System.Drawing.Color.PapayaWhip;
			this.ddemaraj.ForeColor = System.Drawing.Color.Black;
			this.ddemaraj.Location = new System.Drawing.Point(124, 239);
			this.ddemaraj.Name = "ddemaraj";
			this.ddemaraj.Size = new System.Drawing.Size(77, 20);
			this.ddemaraj.TabIndex = 3;
			// 
			// sdemaraj
			// 
			this.sdemaraj.BackColor = System.Drawing.Color.PapayaWhip;
			this.sdemaraj.ForeColor = System.Drawing.Color.Black;
			this.sdemaraj.Location = new System.Drawing.Point(124, 263);
			this.sdemaraj.Name = "sdemaraj";
			this.sdemaraj.Size = new System.Drawing.Size(77, 20);
			this.sdemaraj.TabIndex = 3;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(29, 264);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(98, 16);
			this.label11.TabIndex = 4;
			this.label11.Text = "Start add";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(204, 265);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(105, 16);
			this.label12.TabIndex = 4;
			this.label12.Text = "x basic consumption";
			// 
			// save
			// 
			this.save.Location = new System.Drawing.Point(300, 241);
			this.save.Name = "save";
			this.save.Size = new System.Drawing.Size(67, 22);
			this.save.TabIndex = 5;
			this.save.Text = "Save";
			this.save.Click += new System.EventHandler(this.save_Click);
			// 
			// intervale
			// 
			this.intervale.BackColor = System.Drawing.Color.PapayaWhip;
			this.intervale.ForeColor = System.Drawing.Color.Black;
			this.intervale.Location = new System.Drawing.Point(110, 63);
			this.intervale.Name = "intervale";
			this.intervale.Size = new System.Drawing.Size(255, 121);
			this.intervale.TabIndex = 6;
			this.intervale.SelectedIndexChanged += new System.EventHandler(this.intervale_SelectedIndexChanged);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(0, 37);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(90, 16);
			this.label13.TabIndex = 4;
			this.label13.Text = "Speed range";
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(298, 189);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(67, 22);
			this.xpButton1.TabIndex = 5;
			this.xpButton1.Text = "Help";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// gtext
			// 
			this.gtext.Location = new System.Drawing.Point(338, 215);
			this.gtext.Name = "gtext";
			this.gtext.Size = new System.Drawing.Size(27, 22);
			this.gtext.TabIndex = 7;
			this.gtext.Text = "";
			this.gtext.Visible = false;
			// 
			// bonuri
			// 
			this.bonuri.Location = new System.Drawing.Point(3, 266);
			this.bonuri.Name = "bonuri";
			this.bonuri.Size = new System.Drawing.Size(83, 21);
			this.bonuri.TabIndex = 8;
			this.bonuri.Text = "Bonuri";
			this.bonuri.UseVisualStyleBackColor = true;
			this.bonuri.Click += new System.EventHandler(this.bonuri_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Location = new System.Drawing.Point(12, 121);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(53, 48);
			this.tabControl1.TabIndex = 9;
			// 
			// tabPage1
			// 
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(45, 22);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Basic";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(45, 22);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Details";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// tabPage3
			// 
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(45, 22);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Advanced";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// xpButton2
			// 
			this.xpButton2.Location = new System.Drawing.Point(316, 189);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(49, 22);
			this.xpButton2.TabIndex = 5;
			this.xpButton2.Text = "Help";
			this.xpButton2.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(88, 11);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(39, 16);
			this.label14.TabIndex = 4;
			this.label14.Text = "Car";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(10, 37);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(69, 16);
			this.label15.TabIndex = 4;
			this.label15.Text = "Speed range";
			// 
			// xpButton3
			// 
			this.xpButton3.Location = new System.Drawing.Point(318, 241);
			this.xpButton3.Name = "xpButton3";
			this.xpButton3.Size = new System.Drawing.Size(49, 22);
			this.xpButton3.TabIndex = 5;
			this.xpButton3.Text = "Save";
			this.xpButton3.Click += new System.EventHandler(this.save_Click);
			// 
			// textBox1
			// 
			this.textBox1.BackColor = System.Drawing.Color.PapayaWhip;
			this.textBox1.ForeColor = System.Drawing.Color.Black;
			this.textBox1.Location = new System.Drawing.Point(124, 263);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(77, 20);
			this.textBox1.TabIndex = 3;
			// 
			// textBox2
			// 
			this.textBox2.BackColor = System.Drawing.Color.PapayaWhip;
			this.textBox2.ForeColor = System.Drawing.Color.Black;
			this.textBox2.Location = new System.Drawing.Point(124, 239);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(77, 20);
			this.textBox2.TabIndex = 3;
			// 
			// textBox3
			// 
			this.textBox3.BackColor = System.Drawing.Color.PapayaWhip;
			this.textBox3.ForeColor = System.Drawing.Color.Black;
			this.textBox3.Location = new System.Drawing.Point(124, 215);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(77, 20);
			this.textBox3.TabIndex = 3;
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(210, 37);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(127, 16);
			this.label24.TabIndex = 4;
			this.label24.Text = "Consumption (l/100 Km)";
			// 
			// xpButton5
			// 
			this.xpButton5.Enabled = false;
			this.xpButton5.Location = new System.Drawing.Point(33, 85);
			this.xpButton5.Name = "xpButton5";
			this.xpButton5.Size = new System.Drawing.Size(74, 22);
			this.xpButton5.TabIndex = 5;
			this.xpButton5.Text = "Del";
			this.xpButton5.Click += new System.EventHandler(this.remove_Click);
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(148, 37);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(27, 16);
			this.label25.TabIndex = 4;
			this.label25.Text = "max";
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(85, 37);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(24, 16);
			this.label26.TabIndex = 4;
			this.label26.Text = "min";
			// 
			// xpButton6
			// 
			this.xpButton6.Location = new System.Drawing.Point(33, 63);
			this.xpButton6.Name = "xpButton6";
			this.xpButton6.Size = new System.Drawing.Size(74, 22);
			this.xpButton6.TabIndex = 5;
			this.xpButton6.Text = "Add";
			this.xpButton6.Click += new System.EventHandler(this.add_Click);
			// 
			// tabcontrol
			// 
			this.tabcontrol.Controls.Add(this.tabPage6);
			this.tabcontrol.Controls.Add(this.tabPage5);
			this.tabcontrol.Controls.Add(this.tabPage4);
			this.tabcontrol.Controls.Add(this.tabPage7);
			this.tabcontrol.Controls.Add(this.tabPage8);
			this.tabcontrol.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabcontrol.Location = new System.Drawing.Point(0, 0);
			this.tabcontrol.Name = "tabcontrol";
			this.tabcontrol.SelectedIndex = 0;
			this.tabcontrol.Size = new System.Drawing.Size(382, 316);
			this.tabcontrol.TabIndex = 9;
			// 
			// tabPage6
			// 
			this.tabPage6.Controls.Add(this.regac);
			this.tabPage6.Controls.Add(this.regvit);
			this.tabPage6.Controls.Add(this.container);
			this.tabPage6.Controls.Add(this.lst_masini);
			this.tabPage6.Controls.Add(this.firme);
			this.tabPage6.Controls.Add(this.lst_grupuri);
			this.tabPage6.Controls.Add(this.grupuri_subgrupuri);
			this.tabPage6.Controls.Add(this.subgrupuri_masini);
			this.tabPage6.Controls.Add(this.lst_subgrupuri);
			this.tabPage6.Controls.Add(this.xpButton4);
			this.tabPage6.Controls.Add(this.TypeCombo);
			this.tabPage6.Controls.Add(this.label30);
			this.tabPage6.Controls.Add(this.marca);
			this.tabPage6.Controls.Add(this.model);
			this.tabPage6.Controls.Add(this.label28);
			this.tabPage6.Controls.Add(this.label29);
			this.tabPage6.Controls.Add(this.masina_basic);
			this.tabPage6.Controls.Add(this.label27);
			this.tabPage6.Controls.Add(this.bonuri);
			this.tabPage6.Location = new System.Drawing.Point(4, 22);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Size = new System.Drawing.Size(374, 290);
			this.tabPage6.TabIndex = 2;
			this.tabPage6.Text = "Basic";
			this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // regac
            // 
            this.regac.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader79,
            this.columnHeader80});
            this.regac.FullRowSelect = true;
            this.regac.GridLines = true;
            this.regac.Location = new System.Drawing.Point(148, 215);
            this.regac.MultiSelect = false;
            this.regac.Name = "regac";
            this.regac.Size = new System.Drawing.Size(86, 44);
            this.regac.TabIndex = 44;
            this.regac.UseCompatibleStateImageBehavior = false;
            this.regac.View = System.Windows.Forms.View.Details;
            this.regac.Visible = false;
            // 
            // columnHeader79
            // 
            this.columnHeader79.Text = "val";
            this.columnHeader79.Width = 40;
            // 
            // columnHeader80
            // 
            this.columnHeader80.Text = "t(s)";
            this.columnHeader80.Width = 40;
            // 
            // regvit
            // 
            this.regvit.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader102,
            this.columnHeader103});
            this.regvit.FullRowSelect = true;
            this.regvit.GridLines = true;
            this.regvit.Location = new System.Drawing.Point(236, 215);
            this.regvit.MultiSelect = false;
            this.regvit.Name = "regvit";
            this.regvit.Size = new System.Drawing.Size(86, 44);
            this.regvit.TabIndex = 43;
            this.regvit.UseCompatibleStateImageBehavior = false;
            this.regvit.View = System.Windows.Forms.View.Details;
            this.regvit.Visible = false;
            // 
            // columnHeader102
            // 
            this.columnHeader102.Text = "val";
            this.columnHeader102.Width = 40;
            // 
            // columnHeader103
            // 
            this.columnHeader103.Text = "t(s)";
            this.columnHeader103.Width = 40;
            // 
            // container
            // 
            this.container.Location = new System.Drawing.Point(328, 226);
            this.container.Name = "container";
            this.container.Size = new System.Drawing.Size(38, 22);
            this.container.TabIndex = 32;
            this.container.Text = "";
            this.container.Visible = false;
            // 
            // lst_masini
            // 
            this.lst_masini.BackColor = System.Drawing.Color.PapayaWhip;
            this.lst_masini.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader83,
            this.columnHeader84});
            this.lst_masini.FullRowSelect = true;
            this.lst_masini.GridLines = true;
            this.lst_masini.Location = new System.Drawing.Point(328, 265);
            this.lst_masini.MultiSelect = false;
            this.lst_masini.Name = "lst_masini";
            this.lst_masini.Size = new System.Drawing.Size(38, 22);
            this.lst_masini.TabIndex = 31;
            this.lst_masini.UseCompatibleStateImageBehavior = false;
            this.lst_masini.View = System.Windows.Forms.View.Details;
            this.lst_masini.Visible = false;
            // 
            // columnHeader83
            // 
            this.columnHeader83.Text = "Name";
            // 
            // columnHeader84
            // 
            this.columnHeader84.Text = "grupuri";
            // 
            // firme
            // 
            this.firme.BackColor = System.Drawing.Color.PapayaWhip;
            this.firme.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader91,
            this.columnHeader92});
            this.firme.FullRowSelect = true;
            this.firme.GridLines = true;
            this.firme.Location = new System.Drawing.Point(280, 265);
            this.firme.MultiSelect = false;
            this.firme.Name = "firme";
            this.firme.Size = new System.Drawing.Size(38, 22);
            this.firme.TabIndex = 30;
            this.firme.UseCompatibleStateImageBehavior = false;
            this.firme.View = System.Windows.Forms.View.Details;
            this.firme.Visible = false;
            // 
            // columnHeader91
            // 
            this.columnHeader91.Text = "Id";
            // 
            // columnHeader92
            // 
            this.columnHeader92.Text = "Name";
            // 
            // lst_grupuri
            // 
            this.lst_grupuri.BackColor = System.Drawing.Color.PapayaWhip;
            this.lst_grupuri.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader81,
            this.columnHeader82});
            this.lst_grupuri.FullRowSelect = true;
            this.lst_grupuri.GridLines = true;
            this.lst_grupuri.Location = new System.Drawing.Point(92, 265);
            this.lst_grupuri.MultiSelect = false;
            this.lst_grupuri.Name = "lst_grupuri";
            this.lst_grupuri.Size = new System.Drawing.Size(38, 22);
            this.lst_grupuri.TabIndex = 28;
            this.lst_grupuri.UseCompatibleStateImageBehavior = false;
            this.lst_grupuri.View = System.Windows.Forms.View.Details;
            this.lst_grupuri.Visible = false;
            // 
            // columnHeader81
            // 
            this.columnHeader81.Text = "Id";
            // 
            // columnHeader82
            // 
            this.columnHeader82.Text = "Name";
            // 
            // grupuri_subgrupuri
            // 
            this.grupuri_subgrupuri.BackColor = System.Drawing.Color.PapayaWhip;
            this.grupuri_subgrupuri.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader85,
            this.columnHeader86});
            this.grupuri_subgrupuri.FullRowSelect = true;
            this.grupuri_subgrupuri.GridLines = true;
            this.grupuri_subgrupuri.Location = new System.Drawing.Point(186, 265);
            this.grupuri_subgrupuri.MultiSelect = false;
            this.grupuri_subgrupuri.Name = "grupuri_subgrupuri";
            this.grupuri_subgrupuri.Size = new System.Drawing.Size(38, 22);
            this.grupuri_subgrupuri.TabIndex = 29;
            this.grupuri_subgrupuri.UseCompatibleStateImageBehavior = false;
            this.grupuri_subgrupuri.View = System.Windows.Forms.View.Details;
            this.grupuri_subgrupuri.Visible = false;
            // 
            // columnHeader85
            // 
            this.columnHeader85.Text = "Id_group";
            // 
            // columnHeader86
            // 
            this.columnHeader86.Text = "Id_subgroup";
            // 
            // subgrupuri_masini
            // 
            this.subgrupuri_masini.BackColor = System.Drawing.Color.PapayaWhip;
            this.subgrupuri_masini.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader87,
            this.columnHeader88});
            this.subgrupuri_masini.FullRowSelect = true;
            this.subgrupuri_masini.GridLines = true;
            this.subgrupuri_masini.Location = new System.Drawing.Point(234, 265);
            this.subgrupuri_masini.MultiSelect = false;
            this.subgrupuri_masini.Name = "subgrupuri_masini";
            this.subgrupuri_masini.Size = new System.Drawing.Size(38, 22);
            this.subgrupuri_masini.TabIndex = 26;
            this.subgrupuri_masini.UseCompatibleStateImageBehavior = false;
            this.subgrupuri_masini.View = System.Windows.Forms.View.Details;
            this.subgrupuri_masini.Visible = false;
            // 
            // columnHeader87
            // 
            this.columnHeader87.Text = "Id_subgroup";
            // 
            // columnHeader88
            // 
            this.columnHeader88.Text = "car";
            // 
            // lst_subgrupuri
            // 
            this.lst_subgrupuri.BackColor = System.Drawing.Color.PapayaWhip;
            this.lst_subgrupuri.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader89,
            this.columnHeader90});
            this.lst_subgrupuri.FullRowSelect = true;
            this.lst_subgrupuri.GridLines = true;
            this.lst_subgrupuri.Location = new System.Drawing.Point(140, 265);
            this.lst_subgrupuri.MultiSelect = false;
            this.lst_subgrupuri.Name = "lst_subgrupuri";
            this.lst_subgrupuri.Size = new System.Drawing.Size(38, 22);
            this.lst_subgrupuri.TabIndex = 27;
            this.lst_subgrupuri.UseCompatibleStateImageBehavior = false;
            this.lst_subgrupuri.View = System.Windows.Forms.View.Details;
            this.lst_subgrupuri.Visible = false;
            // 
            // columnHeader89
            // 
            this.columnHeader89.Text = "Id";
            // 
            // columnHeader90
            // 
            this.columnHeader90.Text = "denumire";
            // 
            // xpButton4
            // 
            this.xpButton4.Location = new System.Drawing.Point(163, 134);
            this.xpButton4.Name = "xpButton4";
            this.xpButton4.Size = new System.Drawing.Size(97, 22);
            this.xpButton4.TabIndex = 7;
            this.xpButton4.Text = "Save";
            this.xpButton4.Click += new System.EventHandler(this.xpButton4_Click);
            // 
            // TypeCombo
            // 
            this.TypeCombo.BackColor = System.Drawing.Color.PapayaWhip;
            this.TypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TypeCombo.ForeColor = System.Drawing.Color.Black;
            this.TypeCombo.Location = new System.Drawing.Point(100, 85);
            this.TypeCombo.Name = "tip";
            this.TypeCombo.Size = new System.Drawing.Size(271, 21);
            this.TypeCombo.TabIndex = 5;
            this.TypeCombo.SelectedIndexChanged += new System.EventHandler(this.tip_SelectedIndexChanged);
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(5, 89);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(81, 16);
            this.label30.TabIndex = 6;
            this.label30.Text = "Tip";
            // 
            // marca
            // 
            this.marca.BackColor = System.Drawing.Color.PapayaWhip;
            this.marca.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.marca.ForeColor = System.Drawing.Color.Black;
            this.marca.Location = new System.Drawing.Point(100, 30);
            this.marca.Name = "marca";
            this.marca.Size = new System.Drawing.Size(271, 21);
            this.marca.TabIndex = 5;
            this.marca.SelectedIndexChanged += new System.EventHandler(this.marca_SelectedIndexChanged);
            // 
            // model
            // 
            this.model.BackColor = System.Drawing.Color.PapayaWhip;
            this.model.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.model.ForeColor = System.Drawing.Color.Black;
            this.model.Location = new System.Drawing.Point(100, 58);
            this.model.Name = "model";
            this.model.Size = new System.Drawing.Size(271, 21);
            this.model.TabIndex = 5;
            this.model.SelectedIndexChanged += new System.EventHandler(this.model_SelectedIndexChanged);
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(5, 34);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(81, 16);
            this.label28.TabIndex = 6;
            this.label28.Text = "Marca";
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(5, 62);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(81, 16);
            this.label29.TabIndex = 6;
            this.label29.Text = "Model";
            // 
            // masina_basic
            // 
            this.masina_basic.BackColor = System.Drawing.Color.PapayaWhip;
            this.masina_basic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.masina_basic.ForeColor = System.Drawing.Color.Black;
            this.masina_basic.Location = new System.Drawing.Point(100, 3);
            this.masina_basic.Name = "masina_basic";
            this.masina_basic.Size = new System.Drawing.Size(271, 21);
            this.masina_basic.TabIndex = 5;
            this.masina_basic.SelectedIndexChanged += new System.EventHandler(this.masina_basic_SelectedIndexChanged);
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(5, 7);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(81, 16);
            this.label27.TabIndex = 6;
            this.label27.Text = "Car";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.xpButton11);
            this.tabPage5.Controls.Add(this.estimcons);
            this.tabPage5.Controls.Add(this.randament);
            this.tabPage5.Controls.Add(this.capcal);
            this.tabPage5.Controls.Add(this.sporstart);
            this.tabPage5.Controls.Add(this.cfaer);
            this.tabPage5.Controls.Add(this.cfroti);
            this.tabPage5.Controls.Add(this.rezervor);
            this.tabPage5.Controls.Add(this.ralant);
            this.tabPage5.Controls.Add(this.label47);
            this.tabPage5.Controls.Add(this.label44);
            this.tabPage5.Controls.Add(this.label46);
            this.tabPage5.Controls.Add(this.label43);
            this.tabPage5.Controls.Add(this.label45);
            this.tabPage5.Controls.Add(this.label42);
            this.tabPage5.Controls.Add(this.label41);
            this.tabPage5.Controls.Add(this.label40);
            this.tabPage5.Controls.Add(this.label52);
            this.tabPage5.Controls.Add(this.label39);
            this.tabPage5.Controls.Add(this.label51);
            this.tabPage5.Controls.Add(this.label37);
            this.tabPage5.Controls.Add(this.label38);
            this.tabPage5.Controls.Add(this.xpButton8);
            this.tabPage5.Controls.Add(this.masa);
            this.tabPage5.Controls.Add(this.viteze);
            this.tabPage5.Controls.Add(this.capacitate);
            this.tabPage5.Controls.Add(this.label35);
            this.tabPage5.Controls.Add(this.masina_detalii);
            this.tabPage5.Controls.Add(this.label33);
            this.tabPage5.Controls.Add(this.label36);
            this.tabPage5.Controls.Add(this.label34);
            this.tabPage5.Controls.Add(this.label32);
            this.tabPage5.Controls.Add(this.label31);
            this.tabPage5.Controls.Add(this.label48);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(374, 290);
            this.tabPage5.TabIndex = 1;
            this.tabPage5.Text = "Details";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // xpButton11
            // 
            this.xpButton11.Location = new System.Drawing.Point(125, 268);
            this.xpButton11.Name = "xpButton11";
            this.xpButton11.Size = new System.Drawing.Size(182, 22);
            this.xpButton11.TabIndex = 15;
            this.xpButton11.Text = "Calcul parametri";
            this.xpButton11.UseVisualStyleBackColor = true;
            this.xpButton11.Click += new System.EventHandler(this.xpButton11_Click);
            // 
            // estimcons
            // 
            this.estimcons.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader11,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10});
            this.estimcons.Location = new System.Drawing.Point(308, 106);
            this.estimcons.Name = "estimcons";
            this.estimcons.Size = new System.Drawing.Size(63, 100);
            this.estimcons.TabIndex = 14;
            this.estimcons.UseCompatibleStateImageBehavior = false;
            this.estimcons.View = System.Windows.Forms.View.Details;
            this.estimcons.Visible = false;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Car";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "CSPornire";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "CoefRelanti";
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "CFrecRoti";
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "CFrecAer";
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "CAcc";
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Consum";
            // 
            // randament
            // 
            this.randament.BackColor = System.Drawing.Color.LightGray;
            this.randament.ForeColor = System.Drawing.Color.Black;
            this.randament.Location = new System.Drawing.Point(176, 245);
            this.randament.Name = "randament";
            this.randament.Size = new System.Drawing.Size(77, 20);
            this.randament.TabIndex = 11;
            this.randament.Text = "0.24";
            this.randament.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // capcal
            // 
            this.capcal.BackColor = System.Drawing.Color.LightGray;
            this.capcal.ForeColor = System.Drawing.Color.Black;
            this.capcal.Location = new System.Drawing.Point(176, 224);
            this.capcal.Name = "capcal";
            this.capcal.Size = new System.Drawing.Size(77, 20);
            this.capcal.TabIndex = 11;
            this.capcal.Text = "32000000";
            this.capcal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // sporstart
            // 
            this.sporstart.BackColor = System.Drawing.Color.LightGray;
            this.sporstart.ForeColor = System.Drawing.Color.Black;
            this.sporstart.Location = new System.Drawing.Point(176, 203);
            this.sporstart.Name = "sporstart";
            this.sporstart.Size = new System.Drawing.Size(77, 20);
            this.sporstart.TabIndex = 11;
            this.sporstart.Text = "0.0036";
            this.sporstart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cfaer
            // 
            this.cfaer.BackColor = System.Drawing.Color.LightGray;
            this.cfaer.ForeColor = System.Drawing.Color.Black;
            this.cfaer.Location = new System.Drawing.Point(176, 182);
            this.cfaer.Name = "cfaer";
            this.cfaer.Size = new System.Drawing.Size(77, 20);
            this.cfaer.TabIndex = 11;
            this.cfaer.Text = "0.0000026";
            this.cfaer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cfroti
            // 
            this.cfroti.BackColor = System.Drawing.Color.LightGray;
            this.cfroti.ForeColor = System.Drawing.Color.Black;
            this.cfroti.Location = new System.Drawing.Point(176, 161);
            this.cfroti.Name = "cfroti";
            this.cfroti.Size = new System.Drawing.Size(77, 20);
            this.cfroti.TabIndex = 11;
            this.cfroti.Text = "0.00015";
            this.cfroti.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // rezervor
            // 
            this.rezervor.BackColor = System.Drawing.Color.PapayaWhip;
            this.rezervor.ForeColor = System.Drawing.Color.Black;
            this.rezervor.Location = new System.Drawing.Point(176, 135);
            this.rezervor.Name = "rezervor";
            this.rezervor.Size = new System.Drawing.Size(77, 20);
            this.rezervor.TabIndex = 11;
            this.rezervor.Text = "50";
            this.rezervor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ralant
            // 
            this.ralant.BackColor = System.Drawing.Color.PapayaWhip;
            this.ralant.ForeColor = System.Drawing.Color.Black;
            this.ralant.Location = new System.Drawing.Point(176, 109);
            this.ralant.Name = "ralant";
            this.ralant.Size = new System.Drawing.Size(77, 20);
            this.ralant.TabIndex = 11;
            this.ralant.Text = "3";
            this.ralant.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label47
            // 
            this.label47.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label47.Location = new System.Drawing.Point(3, 247);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(168, 16);
            this.label47.TabIndex = 12;
            this.label47.Text = "Randament";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(254, 204);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(57, 18);
            this.label44.TabIndex = 13;
            this.label44.Text = "(l)";
            // 
            // label46
            // 
            this.label46.Location = new System.Drawing.Point(254, 225);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(57, 18);
            this.label46.TabIndex = 13;
            this.label46.Text = "(jouli)";
            // 
            // label43
            // 
            this.label43.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label43.Location = new System.Drawing.Point(3, 205);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(168, 16);
            this.label43.TabIndex = 12;
            this.label43.Text = "Spor start";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label45
            // 
            this.label45.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label45.Location = new System.Drawing.Point(3, 226);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(168, 16);
            this.label45.TabIndex = 12;
            this.label45.Text = "Q benz./l";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(254, 183);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(57, 18);
            this.label42.TabIndex = 13;
            // 
            // label41
            // 
            this.label41.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label41.Location = new System.Drawing.Point(3, 184);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(168, 16);
            this.label41.TabIndex = 12;
            this.label41.Text = "C frec. aer";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(254, 162);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(57, 18);
            this.label40.TabIndex = 13;
            // 
            // label52
            // 
            this.label52.Location = new System.Drawing.Point(254, 136);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(57, 18);
            this.label52.TabIndex = 13;
            this.label52.Text = "(l)";
            // 
            // label39
            // 
            this.label39.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label39.Location = new System.Drawing.Point(3, 163);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(168, 16);
            this.label39.TabIndex = 12;
            this.label39.Text = "C frec. roti";
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label51
            // 
            this.label51.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label51.Location = new System.Drawing.Point(3, 135);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(168, 16);
            this.label51.TabIndex = 12;
            this.label51.Text = "Rezervor";
            this.label51.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(254, 110);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(57, 18);
            this.label37.TabIndex = 13;
            this.label37.Text = "(l/h)";
            // 
            // label38
            // 
            this.label38.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label38.Location = new System.Drawing.Point(3, 111);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(168, 16);
            this.label38.TabIndex = 12;
            this.label38.Text = "Ralanti";
            this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // xpButton8
            // 
            this.xpButton8.Location = new System.Drawing.Point(308, 267);
            this.xpButton8.Name = "xpButton8";
            this.xpButton8.Size = new System.Drawing.Size(63, 22);
            this.xpButton8.TabIndex = 10;
            this.xpButton8.Text = "Save";
            this.xpButton8.Click += new System.EventHandler(this.xpButton8_Click);
            // 
            // masa
            // 
            this.masa.Location = new System.Drawing.Point(176, 83);
            this.masa.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.masa.Name = "masa";
            this.masa.Size = new System.Drawing.Size(77, 20);
            this.masa.TabIndex = 9;
            this.masa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.masa.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // viteze
            // 
            this.viteze.Location = new System.Drawing.Point(176, 57);
            this.viteze.Name = "viteze";
            this.viteze.Size = new System.Drawing.Size(77, 20);
            this.viteze.TabIndex = 9;
            this.viteze.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.viteze.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // capacitate
            // 
            this.capacitate.Location = new System.Drawing.Point(176, 31);
            this.capacitate.Maximum = new decimal(new int[] {
            25000,
            0,
            0,
            0});
            this.capacitate.Name = "capacitate";
            this.capacitate.Size = new System.Drawing.Size(77, 20);
            this.capacitate.TabIndex = 9;
            this.capacitate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.capacitate.Value = new decimal(new int[] {
            1200,
            0,
            0,
            0});
            // 
            // label35
            // 
            this.label35.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label35.Location = new System.Drawing.Point(3, 85);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(168, 16);
            this.label35.TabIndex = 8;
            this.label35.Text = "Greutate";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // masina_detalii
            // 
            this.masina_detalii.BackColor = System.Drawing.Color.PapayaWhip;
            this.masina_detalii.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.masina_detalii.ForeColor = System.Drawing.Color.Black;
            this.masina_detalii.Location = new System.Drawing.Point(64, 6);
            this.masina_detalii.Name = "masina_detalii";
            this.masina_detalii.Size = new System.Drawing.Size(307, 21);
            this.masina_detalii.TabIndex = 7;
            this.masina_detalii.SelectedIndexChanged += new System.EventHandler(this.masina_detalii_SelectedIndexChanged);
            // 
            // label33
            // 
            this.label33.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label33.Location = new System.Drawing.Point(3, 59);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(168, 16);
            this.label33.TabIndex = 8;
            this.label33.Text = "Nr. viteze";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(254, 85);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(58, 14);
            this.label36.TabIndex = 8;
            this.label36.Text = "Kg";
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(254, 33);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(58, 14);
            this.label34.TabIndex = 8;
            this.label34.Text = "cm3";
            // 
            // label32
            // 
            this.label32.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label32.Location = new System.Drawing.Point(3, 33);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(168, 16);
            this.label32.TabIndex = 8;
            this.label32.Text = "Capacitate";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(3, 10);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(39, 16);
            this.label31.TabIndex = 8;
            this.label31.Text = "Car";
            // 
            // label48
            // 
            this.label48.Location = new System.Drawing.Point(254, 246);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(57, 18);
            this.label48.TabIndex = 13;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.xpButton1);
            this.tabPage4.Controls.Add(this.xpButton2);
            this.tabPage4.Controls.Add(this.label13);
            this.tabPage4.Controls.Add(this.gtext);
            this.tabPage4.Controls.Add(this.save);
            this.tabPage4.Controls.Add(this.xpButton6);
            this.tabPage4.Controls.Add(this.label15);
            this.tabPage4.Controls.Add(this.intervale);
            this.tabPage4.Controls.Add(this.xpButton3);
            this.tabPage4.Controls.Add(this.add);
            this.tabPage4.Controls.Add(this.ralanti);
            this.tabPage4.Controls.Add(this.vmin);
            this.tabPage4.Controls.Add(this.masina);
            this.tabPage4.Controls.Add(this.sdemaraj);
            this.tabPage4.Controls.Add(this.label2);
            this.tabPage4.Controls.Add(this.ddemaraj);
            this.tabPage4.Controls.Add(this.textBox1);
            this.tabPage4.Controls.Add(this.vmax);
            this.tabPage4.Controls.Add(this.textBox2);
            this.tabPage4.Controls.Add(this.label3);
            this.tabPage4.Controls.Add(this.xpButton5);
            this.tabPage4.Controls.Add(this.consumul);
            this.tabPage4.Controls.Add(this.referinta);
            this.tabPage4.Controls.Add(this.remove);
            this.tabPage4.Controls.Add(this.textBox3);
            this.tabPage4.Controls.Add(this.label4);
            this.tabPage4.Controls.Add(this.label5);
            this.tabPage4.Controls.Add(this.label1);
            this.tabPage4.Controls.Add(this.label12);
            this.tabPage4.Controls.Add(this.label10);
            this.tabPage4.Controls.Add(this.label11);
            this.tabPage4.Controls.Add(this.label26);
            this.tabPage4.Controls.Add(this.label25);
            this.tabPage4.Controls.Add(this.label9);
            this.tabPage4.Controls.Add(this.label8);
            this.tabPage4.Controls.Add(this.label24);
            this.tabPage4.Controls.Add(this.label7);
            this.tabPage4.Controls.Add(this.label6);
            this.tabPage4.Controls.Add(this.label14);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(374, 290);
            this.tabPage4.TabIndex = 0;
            this.tabPage4.Text = "Advanced";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(57, 193);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 16);
            this.label5.TabIndex = 4;
            this.label5.Text = "Ralanti";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.xpButton9);
            this.tabPage7.Controls.Add(this.carIoCombo);
            this.tabPage7.Controls.Add(this.label50);
            this.tabPage7.Controls.Add(this.label49);
            this.tabPage7.Controls.Add(this.senzori);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(374, 290);
            this.tabPage7.TabIndex = 3;
            this.tabPage7.Text = "Senzori";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // xpButton9
            // 
            this.xpButton9.Location = new System.Drawing.Point(283, 265);
            this.xpButton9.Name = "xpButton9";
            this.xpButton9.Size = new System.Drawing.Size(88, 22);
            this.xpButton9.TabIndex = 9;
            this.xpButton9.Text = "Save";
            this.xpButton9.Click += new System.EventHandler(this.xpButton9_Click);
            // 
            // carIoCombo
            // 
            this.carIoCombo.BackColor = System.Drawing.Color.PapayaWhip;
            this.carIoCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.carIoCombo.ForeColor = System.Drawing.Color.Black;
            this.carIoCombo.Location = new System.Drawing.Point(64, 3);
            this.carIoCombo.Name = "car_io";
            this.carIoCombo.Size = new System.Drawing.Size(307, 21);
            this.carIoCombo.TabIndex = 7;
            this.carIoCombo.SelectedIndexChanged += new System.EventHandler(this.car_io_SelectedIndexChanged);
            // 
            // label50
            // 
            this.label50.Location = new System.Drawing.Point(61, 181);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(254, 16);
            this.label50.TabIndex = 8;
            this.label50.Text = "*Double click on items to change the consume";
            // 
            // label49
            // 
            this.label49.Location = new System.Drawing.Point(5, 7);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(56, 16);
            this.label49.TabIndex = 8;
            this.label49.Text = "Car";
            // 
            // senzori
            // 
            this.senzori.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.senzori.FullRowSelect = true;
            this.senzori.GridLines = true;
            this.senzori.Location = new System.Drawing.Point(64, 34);
            this.senzori.MultiSelect = false;
            this.senzori.Name = "senzori";
            this.senzori.Size = new System.Drawing.Size(307, 144);
            this.senzori.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.senzori.TabIndex = 0;
            this.senzori.UseCompatibleStateImageBehavior = false;
            this.senzori.View = System.Windows.Forms.View.Details;
            this.senzori.DoubleClick += new System.EventHandler(this.senzori_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Senzor";
            this.columnHeader1.Width = 180;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Consum orar";
            this.columnHeader2.Width = 100;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "nr";
            this.columnHeader3.Width = 0;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "tip";
            this.columnHeader4.Width = 0;
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.xpButton18);
            this.tabPage8.Controls.Add(this.xpButton17);
            this.tabPage8.Controls.Add(this.xpButton16);
            this.tabPage8.Controls.Add(this.xpButton15);
            this.tabPage8.Controls.Add(this.xpButton13);
            this.tabPage8.Controls.Add(this.inputTextBox3);
            this.tabPage8.Controls.Add(this.inputTextBox2);
            this.tabPage8.Controls.Add(this.inputTextBox1);
            this.tabPage8.Controls.Add(this.xpButton10);
            this.tabPage8.Controls.Add(this.xpButton7);
            this.tabPage8.Controls.Add(this.xpButton14);
            this.tabPage8.Controls.Add(this.xpButton23);
            this.tabPage8.Controls.Add(this.xpButton12);
            this.tabPage8.Controls.Add(this.xpButton29);
            this.tabPage8.Controls.Add(this.carlist);
            this.tabPage8.Controls.Add(this.carcheck);
            this.tabPage8.Controls.Add(this.label54);
            this.tabPage8.Controls.Add(this.dela);
            this.tabPage8.Controls.Add(this.label56);
            this.tabPage8.Controls.Add(this.label57);
            this.tabPage8.Controls.Add(this.panala);
            this.tabPage8.Controls.Add(this.label53);
            this.tabPage8.Controls.Add(this.label58);
            this.tabPage8.Controls.Add(this.subgrup);
            this.tabPage8.Controls.Add(this.grup);
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Size = new System.Drawing.Size(374, 290);
            this.tabPage8.TabIndex = 4;
            this.tabPage8.Text = "Rapoarte";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // xpButton18
            // 
            this.xpButton18.Location = new System.Drawing.Point(171, 233);
            this.xpButton18.Name = "xpButton18";
            this.xpButton18.Size = new System.Drawing.Size(38, 22);
            this.xpButton18.TabIndex = 60;
            this.xpButton18.Text = "G2";
            this.xpButton18.UseVisualStyleBackColor = true;
            this.xpButton18.Click += new System.EventHandler(this.xpButton18_Click);
            // 
            // xpButton17
            // 
            this.xpButton17.Location = new System.Drawing.Point(171, 208);
            this.xpButton17.Name = "xpButton17";
            this.xpButton17.Size = new System.Drawing.Size(38, 22);
            this.xpButton17.TabIndex = 59;
            this.xpButton17.Text = "G2";
            this.xpButton17.UseVisualStyleBackColor = true;
            this.xpButton17.Click += new System.EventHandler(this.xpButton17_Click);
            // 
            // xpButton16
            // 
            this.xpButton16.Location = new System.Drawing.Point(5, 181);
            this.xpButton16.Name = "xpButton16";
            this.xpButton16.Size = new System.Drawing.Size(52, 23);
            this.xpButton16.TabIndex = 58;
            this.xpButton16.Text = "Help";
            this.xpButton16.UseVisualStyleBackColor = true;
            this.xpButton16.Click += new System.EventHandler(this.xpButton16_Click);
            // 
            // xpButton15
            // 
            this.xpButton15.Location = new System.Drawing.Point(183, 181);
            this.xpButton15.Name = "xpButton15";
            this.xpButton15.Size = new System.Drawing.Size(26, 23);
            this.xpButton15.TabIndex = 57;
            this.xpButton15.Text = "G3";
            this.xpButton15.UseVisualStyleBackColor = true;
            this.xpButton15.Click += new System.EventHandler(this.xpButton15_Click);
            // 
            // xpButton13
            // 
            this.xpButton13.Location = new System.Drawing.Point(158, 181);
            this.xpButton13.Name = "xpButton13";
            this.xpButton13.Size = new System.Drawing.Size(26, 23);
            this.xpButton13.TabIndex = 57;
            this.xpButton13.Text = "G2";
            this.xpButton13.UseVisualStyleBackColor = true;
            this.xpButton13.Click += new System.EventHandler(this.xpButton13_Click);
            // 
            // inputTextBox3
            // 
            this.inputTextBox3.Location = new System.Drawing.Point(3, 234);
            this.inputTextBox3.Name = "inputTextBox3";
            this.inputTextBox3.ReadOnly = true;
            this.inputTextBox3.Size = new System.Drawing.Size(129, 20);
            this.inputTextBox3.TabIndex = 56;
            this.inputTextBox3.Text = "Regim acceleratie";
            // 
            // inputTextBox2
            // 
            this.inputTextBox2.Location = new System.Drawing.Point(63, 209);
            this.inputTextBox2.Name = "inputTextBox2";
            this.inputTextBox2.ReadOnly = true;
            this.inputTextBox2.Size = new System.Drawing.Size(69, 20);
            this.inputTextBox2.TabIndex = 56;
            this.inputTextBox2.Text = "Regim viteza";
            // 
            // inputTextBox1
            // 
            this.inputTextBox1.Location = new System.Drawing.Point(63, 182);
            this.inputTextBox1.Name = "inputTextBox1";
            this.inputTextBox1.ReadOnly = true;
            this.inputTextBox1.Size = new System.Drawing.Size(69, 20);
            this.inputTextBox1.TabIndex = 56;
            this.inputTextBox1.Text = "Diagrama v-a";
            // 
            // xpButton10
            // 
            this.xpButton10.Location = new System.Drawing.Point(62, 155);
            this.xpButton10.Name = "xpButton10";
            this.xpButton10.Size = new System.Drawing.Size(147, 22);
            this.xpButton10.TabIndex = 55;
            this.xpButton10.Text = "Activitate vs. motor";
            this.xpButton10.UseVisualStyleBackColor = true;
            this.xpButton10.Click += new System.EventHandler(this.xpButton10_Click);
            // 
            // xpButton7
            // 
            this.xpButton7.Location = new System.Drawing.Point(133, 233);
            this.xpButton7.Name = "xpButton7";
            this.xpButton7.Size = new System.Drawing.Size(38, 22);
            this.xpButton7.TabIndex = 54;
            this.xpButton7.Text = "G1";
            this.xpButton7.Click += new System.EventHandler(this.xpButton7_Click);
            // 
            // xpButton14
            // 
            this.xpButton14.Location = new System.Drawing.Point(133, 208);
            this.xpButton14.Name = "xpButton14";
            this.xpButton14.Size = new System.Drawing.Size(38, 22);
            this.xpButton14.TabIndex = 54;
            this.xpButton14.Text = "G1";
            this.xpButton14.Click += new System.EventHandler(this.xpButton14_Click);
            // 
            // xpButton23
            // 
            this.xpButton23.Location = new System.Drawing.Point(133, 181);
            this.xpButton23.Name = "xpButton23";
            this.xpButton23.Size = new System.Drawing.Size(26, 23);
            this.xpButton23.TabIndex = 53;
            this.xpButton23.Text = "G1";
            this.xpButton23.UseVisualStyleBackColor = true;
            this.xpButton23.Click += new System.EventHandler(this.xpButton23_Click);
            // 
            // xpButton12
            // 
            this.xpButton12.Location = new System.Drawing.Point(3, 260);
            this.xpButton12.Name = "xpButton12";
            this.xpButton12.Size = new System.Drawing.Size(206, 22);
            this.xpButton12.TabIndex = 52;
            this.xpButton12.Text = "Consum senzori";
            this.xpButton12.UseVisualStyleBackColor = true;
            this.xpButton12.Click += new System.EventHandler(this.xpButton12_Click);
            // 
            // xpButton29
            // 
            this.xpButton29.Location = new System.Drawing.Point(62, 129);
            this.xpButton29.Name = "xpButton29";
            this.xpButton29.Size = new System.Drawing.Size(147, 22);
            this.xpButton29.TabIndex = 52;
            this.xpButton29.Text = "Consum vs. alimentari";
            this.xpButton29.UseVisualStyleBackColor = true;
            this.xpButton29.Click += new System.EventHandler(this.xpButton29_Click);
            // 
            // carlist
            // 
            this.carlist.BackColor = System.Drawing.Color.PapayaWhip;
            this.carlist.CheckBoxes = true;
            this.carlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader14,
            this.columnHeader15});
            this.carlist.ForeColor = System.Drawing.Color.Black;
            this.carlist.FullRowSelect = true;
            this.carlist.GridLines = true;
            this.carlist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.carlist.Location = new System.Drawing.Point(210, 19);
            this.carlist.MultiSelect = false;
            this.carlist.Name = "carlist";
            this.carlist.Size = new System.Drawing.Size(161, 268);
            this.carlist.TabIndex = 49;
            this.carlist.UseCompatibleStateImageBehavior = false;
            this.carlist.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "Masina";
            this.columnHeader14.Width = 100;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Width = 0;
            // 
            // carcheck
            // 
            this.carcheck.Location = new System.Drawing.Point(210, 5);
            this.carcheck.Name = "carcheck";
            this.carcheck.Size = new System.Drawing.Size(16, 14);
            this.carcheck.TabIndex = 51;
            this.carcheck.CheckedChanged += new System.EventHandler(this.carcheck_CheckedChanged);
            // 
            // label54
            // 
            this.label54.Location = new System.Drawing.Point(264, 5);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(30, 12);
            this.label54.TabIndex = 50;
            this.label54.Text = "Cars";
            this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dela
            // 
            this.dela.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
            this.dela.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dela.Location = new System.Drawing.Point(62, 75);
            this.dela.Name = "dela";
            this.dela.Size = new System.Drawing.Size(146, 20);
            this.dela.TabIndex = 48;
            // 
            // label56
            // 
            this.label56.Location = new System.Drawing.Point(3, 105);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(58, 12);
            this.label56.TabIndex = 45;
            this.label56.Text = "Pana la";
            this.label56.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label57
            // 
            this.label57.Location = new System.Drawing.Point(3, 79);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(58, 12);
            this.label57.TabIndex = 46;
            this.label57.Text = "De la";
            this.label57.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panala
            // 
            this.panala.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
            this.panala.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.panala.Location = new System.Drawing.Point(62, 101);
            this.panala.Name = "panala";
            this.panala.Size = new System.Drawing.Size(146, 20);
            this.panala.TabIndex = 47;
            // 
            // label53
            // 
            this.label53.Location = new System.Drawing.Point(3, 50);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(58, 16);
            this.label53.TabIndex = 43;
            this.label53.Text = "Subgroup";
            // 
            // label58
            // 
            this.label58.Location = new System.Drawing.Point(3, 23);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(58, 16);
            this.label58.TabIndex = 44;
            this.label58.Text = "Group";
            // 
            // subgrup
            // 
            this.subgrup.BackColor = System.Drawing.Color.PapayaWhip;
            this.subgrup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.subgrup.ForeColor = System.Drawing.Color.Black;
            this.subgrup.Location = new System.Drawing.Point(62, 48);
            this.subgrup.Name = "subgrup";
            this.subgrup.Size = new System.Drawing.Size(146, 21);
            this.subgrup.TabIndex = 41;
            this.subgrup.SelectedIndexChanged += new System.EventHandler(this.subgrup_SelectedIndexChanged);
            // 
            // grup
            // 
            this.grup.BackColor = System.Drawing.Color.PapayaWhip;
            this.grup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.grup.ForeColor = System.Drawing.Color.Black;
            this.grup.Location = new System.Drawing.Point(62, 21);
            this.grup.Name = "grup";
            this.grup.Size = new System.Drawing.Size(146, 21);
            this.grup.TabIndex = 42;
            this.grup.SelectedIndexChanged += new System.EventHandler(this.grup_SelectedIndexChanged);
            // 
            // Consum
            // 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(382, 316);
			this.Controls.Add(this.tabcontrol);
			this.Controls.Add(this.tabControl1);
			this.Name = "Consum";
			this.Text = "Fuel consumption";
			this.tabControl1.ResumeLayout(false);
			this.tabcontrol.ResumeLayout(false);
			this.tabPage6.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.masa)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.viteze)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.capacitate)).EndInit();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.tabPage7.ResumeLayout(false);
			this.tabPage8.ResumeLayout(false);
			this.tabPage8.PerformLayout();
			this.ResumeLayout(false);

		}
    }
}
