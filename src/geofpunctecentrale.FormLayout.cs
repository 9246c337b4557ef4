/*
 * Lays out the central-points form as entry, list, map and button areas, and swaps matching texts
 * across its controls, menus and list headers.
 */
using System;
using System.Windows.Forms;

namespace SELNODEX
{
	public partial class geofpunctecentrale : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.TypeColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.PropertyColumn1 = new System.Windows.Forms.ColumnHeader();
			this.PropertyColumn2 = new System.Windows.Forms.ColumnHeader();
			this.PropertyColumn3 = new System.Windows.Forms.ColumnHeader();
			this.PropertyColumn4 = new System.Windows.Forms.ColumnHeader();
			this.PropertyColumn5 = new System.Windows.Forms.ColumnHeader();
			this.PropertyColumn6 = new System.Windows.Forms.ColumnHeader();
			this.PropertyColumn7 = new System.Windows.Forms.ColumnHeader();
			this.PropertyColumn8 = new System.Windows.Forms.ColumnHeader();
			this.PropertyColumn9 = new System.Windows.Forms.ColumnHeader();
			this.PropertyColumn10 = new System.Windows.Forms.ColumnHeader();
			this.PointTypeList = new System.Windows.Forms.ListView();
			this.axShockwaveFlash1 = new AxShockwaveFlashObjects.AxShockwaveFlash();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.nume = new System.Windows.Forms.TextBox();
			this.judet = new System.Windows.Forms.ComboBox();
			this.adresa = new System.Windows.Forms.TextBox();
			this.CoordinateX = new System.Windows.Forms.TextBox();
			this.CoordinateY = new System.Windows.Forms.TextBox();
			this.distanta = new System.Windows.Forms.TextBox();
			this.timp = new System.Windows.Forms.TextBox();
			this.detalii = new System.Windows.Forms.RichTextBox();
			this.tippunct = new System.Windows.Forms.ComboBox();
			this.photo = new System.Windows.Forms.PictureBox();
			this.cbx_harta = new System.Windows.Forms.ComboBox();
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this.gtext = new System.Windows.Forms.RichTextBox();
			this.save = new Joaqs.UI.XpButton();
			this.load = new Joaqs.UI.XpButton();
			this.view = new Joaqs.UI.XpButton();
			this.button3 = new Joaqs.UI.XpButton();
			this.button4 = new Joaqs.UI.XpButton();
			this.button5 = new Joaqs.UI.XpButton();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.xpButton2 = new Joaqs.UI.XpButton();
			this.xpButton3 = new Joaqs.UI.XpButton();
			this.xpButton4 = new Joaqs.UI.XpButton();
			this.xpButton5 = new Joaqs.UI.XpButton();
			this.xpButton7 = new Joaqs.UI.XpButton();
			this.xpButton6 = new Joaqs.UI.XpButton();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.photo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.nume);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.judet);
			this.panel1.Controls.Add(this.adresa);
			this.panel1.Controls.Add(this.xpButton6);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.CoordinateX);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.CoordinateY);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.distanta);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.timp);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.detalii);
			this.panel1.Controls.Add(this.label12);
			this.panel1.Controls.Add(this.tippunct);
			this.panel1.Controls.Add(this.photo);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.cbx_harta);
			this.panel1.Controls.Add(this.load);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.label11);
			this.panel1.Controls.Add(this.label10);
			this.panel1.Controls.Add(this.label13);
			this.panel1.Controls.Add(this.trackBar1);
			this.panel1.Controls.Add(this.save);
			this.panel1.Controls.Add(this.gtext);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(792, 196);
			this.panel1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 16);
			this.label1.Text = "Name";
			// 
			// nume
			// 
			this.nume.Location = new System.Drawing.Point(100, 8);
			this.nume.Name = "nume";
			this.nume.Size = new System.Drawing.Size(260, 20);
			this.nume.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 16);
			this.label2.Text = "Address";
			// 
			// judet
			// 
			this.judet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.judet.Location = new System.Drawing.Point(100, 32);
			this.judet.Name = "judet";
			this.judet.Size = new System.Drawing.Size(60, 21);
			this.judet.TabIndex = 2;
			// 
			// adresa
			// 
			this.adresa.Location = new System.Drawing.Point(162, 32);
			this.adresa.Name = "adresa";
			this.adresa.Size = new System.Drawing.Size(174, 20);
			this.adresa.TabIndex = 3;
			// 
			// xpButton6
			// 
			this.xpButton6.Location = new System.Drawing.Point(338, 31);
			this.xpButton6.Name = "xpButton6";
			this.xpButton6.Size = new System.Drawing.Size(22, 22);
			this.xpButton6.TabIndex = 4;
			this.xpButton6.Text = "+";
			this.xpButton6.Click += new System.EventHandler(this.xpButton6_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 58);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(90, 16);
			this.label3.Text = "X";
			// 
			// CoordinateX
			// 
			this.CoordinateX.Location = new System.Drawing.Point(100, 56);
			this.CoordinateX.Name = "CoordinateX";
			this.CoordinateX.Size = new System.Drawing.Size(80, 20);
			this.CoordinateX.TabIndex = 5;
			this.CoordinateX.Text = "0";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(190, 58);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(20, 16);
			this.label4.Text = "Y";
			// 
			// CoordinateY
			// 
			this.CoordinateY.Location = new System.Drawing.Point(212, 56);
			this.CoordinateY.Name = "CoordinateY";
			this.CoordinateY.Size = new System.Drawing.Size(80, 20);
			this.CoordinateY.TabIndex = 6;
			this.CoordinateY.Text = "0";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 82);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(90, 16);
			this.label5.Text = "Distance(m)";
			// 
			// distanta
			// 
			this.distanta.Location = new System.Drawing.Point(100, 80);
			this.distanta.Name = "distanta";
			this.distanta.Size = new System.Drawing.Size(80, 20);
			this.distanta.TabIndex = 7;
			this.distanta.Text = "50";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(190, 82);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(70, 16);
			this.label6.Text = "Time(sec)";
			// 
			// timp
			// 
			this.timp.Location = new System.Drawing.Point(262, 80);
			this.timp.Name = "timp";
			this.timp.Size = new System.Drawing.Size(98, 20);
			this.timp.TabIndex = 8;
			this.timp.Text = "120";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 106);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(90, 16);
			this.label7.Text = "Details";
			// 
			// detalii
			// 
			this.detalii.Location = new System.Drawing.Point(100, 104);
			this.detalii.Name = "detalii";
			this.detalii.Size = new System.Drawing.Size(260, 36);
			this.detalii.TabIndex = 9;
			this.detalii.Text = "";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 148);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(90, 16);
			this.label12.Text = "Type";
			// 
			// tippunct
			// 
			this.tippunct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tippunct.Location = new System.Drawing.Point(100, 146);
			this.tippunct.Name = "tippunct";
			this.tippunct.Size = new System.Drawing.Size(210, 21);
			this.tippunct.TabIndex = 10;
			this.tippunct.SelectedIndexChanged += new System.EventHandler(this.tippunct_SelectedIndexChanged);
			// 
			// photo
			// 
			this.photo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.photo.Location = new System.Drawing.Point(318, 146);
			this.photo.Name = "photo";
			this.photo.Size = new System.Drawing.Size(40, 40);
			this.photo.TabStop = false;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(380, 10);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(60, 16);
			this.label8.Text = "Map";
			// 
			// cbx_harta
			// 
			this.cbx_harta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbx_harta.Location = new System.Drawing.Point(442, 8);
			this.cbx_harta.Name = "cbx_harta";
			this.cbx_harta.Size = new System.Drawing.Size(150, 21);
			this.cbx_harta.TabIndex = 11;
			// 
			// load
			// 
			this.load.Location = new System.Drawing.Point(598, 7);
			this.load.Name = "load";
			this.load.Size = new System.Drawing.Size(70, 22);
			this.load.TabIndex = 12;
			this.load.Text = "Load";
			this.load.Click += new System.EventHandler(this.load_Click);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(380, 34);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(60, 16);
			this.label9.Text = "Selected";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(442, 34);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(150, 16);
			this.label11.Text = "";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(380, 58);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(288, 16);
			this.label10.Text = "Points";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(380, 82);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(60, 16);
			this.label13.Text = "Opacity";
			// 
			// trackBar1
			// 
			this.trackBar1.Location = new System.Drawing.Point(442, 78);
			this.trackBar1.Maximum = 100;
			this.trackBar1.Minimum = 20;
			this.trackBar1.Name = "trackBar1";
			this.trackBar1.Size = new System.Drawing.Size(150, 45);
			this.trackBar1.TabIndex = 13;
			this.trackBar1.TickFrequency = 10;
			this.trackBar1.Value = 100;
			this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
			// 
			// save
			// 
			this.save.Location = new System.Drawing.Point(380, 146);
			this.save.Name = "save";
			this.save.Size = new System.Drawing.Size(90, 22);
			this.save.TabIndex = 14;
			this.save.Text = "Save";
			this.save.Click += new System.EventHandler(this.save_Click);
			// 
			// gtext
			// 
			this.gtext.Location = new System.Drawing.Point(600, 146);
			this.gtext.Name = "gtext";
			this.gtext.Size = new System.Drawing.Size(20, 20);
			this.gtext.Text = "";
			this.gtext.Visible = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.axShockwaveFlash1);
			this.panel2.Controls.Add(this.PointTypeList);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel2.Location = new System.Drawing.Point(392, 196);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(400, 306);
			this.panel2.TabIndex = 2;
			// 
			// PointTypeList
			// 
			this.PointTypeList.CheckBoxes = true;
			this.PointTypeList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader9,
				this.columnHeader12});
			this.PointTypeList.Dock = System.Windows.Forms.DockStyle.Right;
			this.PointTypeList.Size = new System.Drawing.Size(160, 306);
			this.PointTypeList.FullRowSelect = true;
			this.PointTypeList.GridLines = true;
			this.PointTypeList.Name = "PointTypeList";
			this.PointTypeList.TabIndex = 0;
			this.PointTypeList.View = System.Windows.Forms.View.Details;
			// 
			// axShockwaveFlash1
			// 
			this.axShockwaveFlash1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axShockwaveFlash1.Enabled = true;
			this.axShockwaveFlash1.Name = "axShockwaveFlash1";
			this.axShockwaveFlash1.TabIndex = 1;
			this.axShockwaveFlash1.FSCommand += new AxShockwaveFlashObjects._IShockwaveFlashEvents_FSCommandEventHandler(this.axShockwaveFlash1_FSCommand);
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "tip";
			this.columnHeader9.Width = 120;
			// 
			// columnHeader12
			// 
			this.columnHeader12.Text = "Cod";
			this.columnHeader12.Width = 60;
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3,
				this.columnHeader4,
				this.columnHeader5,
				this.columnHeader6,
				this.columnHeader7,
				this.columnHeader8,
				this.TypeColumnHeader,
				this.columnHeader10,
				this.columnHeader11,
				this.PropertyColumn1,
				this.PropertyColumn2,
				this.PropertyColumn3,
				this.PropertyColumn4,
				this.PropertyColumn5,
				this.PropertyColumn6,
				this.PropertyColumn7,
				this.PropertyColumn8,
				this.PropertyColumn9,
				this.PropertyColumn10});
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HideSelection = false;
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.TabIndex = 1;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 120;
			this.columnHeader2.Text = "Map";
			this.columnHeader2.Width = 80;
			this.columnHeader3.Text = "Address";
			this.columnHeader3.Width = 150;
			this.columnHeader4.Text = "X";
			this.columnHeader4.Width = 60;
			this.columnHeader5.Text = "Y";
			this.columnHeader5.Width = 60;
			this.columnHeader6.Text = "Distance(m)";
			this.columnHeader6.Width = 70;
			this.columnHeader7.Text = "Time(sec)";
			this.columnHeader7.Width = 70;
			this.columnHeader8.Text = "Details";
			this.columnHeader8.Width = 100;
			this.TypeColumnHeader.Text = "Type";
			this.TypeColumnHeader.Width = 80;
			this.columnHeader10.Text = "Lat";
			this.columnHeader10.Width = 0;
			this.columnHeader11.Text = "Lon";
			this.columnHeader11.Width = 0;
			this.PropertyColumn1.Text = "P1";
			this.PropertyColumn1.Width = 0;
			this.PropertyColumn2.Text = "P2";
			this.PropertyColumn2.Width = 0;
			this.PropertyColumn3.Text = "P3";
			this.PropertyColumn3.Width = 0;
			this.PropertyColumn4.Text = "P4";
			this.PropertyColumn4.Width = 0;
			this.PropertyColumn5.Text = "P5";
			this.PropertyColumn5.Width = 0;
			this.PropertyColumn6.Text = "P6";
			this.PropertyColumn6.Width = 0;
			this.PropertyColumn7.Text = "P7";
			this.PropertyColumn7.Width = 0;
			this.PropertyColumn8.Text = "P8";
			this.PropertyColumn8.Width = 0;
			this.PropertyColumn9.Text = "P9";
			this.PropertyColumn9.Width = 0;
			this.PropertyColumn10.Text = "P10";
			this.PropertyColumn10.Width = 0;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.view);
			this.panel3.Controls.Add(this.button3);
			this.panel3.Controls.Add(this.button4);
			this.panel3.Controls.Add(this.xpButton1);
			this.panel3.Controls.Add(this.xpButton2);
			this.panel3.Controls.Add(this.xpButton3);
			this.panel3.Controls.Add(this.xpButton4);
			this.panel3.Controls.Add(this.xpButton5);
			this.panel3.Controls.Add(this.xpButton7);
			this.panel3.Controls.Add(this.button5);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(0, 502);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(792, 34);
			this.panel3.TabIndex = 3;
			// 
			// view
			// 
			this.view.Location = new System.Drawing.Point(4, 6);
			this.view.Name = "view";
			this.view.Size = new System.Drawing.Size(74, 22);
			this.view.Text = "View";
			this.view.Click += new System.EventHandler(this.view_Click);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(82, 6);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(74, 22);
			this.button3.Text = "Edit";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(160, 6);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(74, 22);
			this.button4.Text = "Delete";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(238, 6);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(74, 22);
			this.xpButton1.Text = "Point types";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// xpButton2
			// 
			this.xpButton2.Location = new System.Drawing.Point(316, 6);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(74, 22);
			this.xpButton2.Text = "Properties";
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			// 
			// xpButton3
			// 
			this.xpButton3.Location = new System.Drawing.Point(394, 6);
			this.xpButton3.Name = "xpButton3";
			this.xpButton3.Size = new System.Drawing.Size(74, 22);
			this.xpButton3.Text = "GoogleEarth";
			this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
			// 
			// xpButton4
			// 
			this.xpButton4.Location = new System.Drawing.Point(472, 6);
			this.xpButton4.Name = "xpButton4";
			this.xpButton4.Size = new System.Drawing.Size(74, 22);
			this.xpButton4.Text = "Import";
			this.xpButton4.Click += new System.EventHandler(this.xpButton4_Click);
			// 
			// xpButton5
			// 
			this.xpButton5.Location = new System.Drawing.Point(550, 6);
			this.xpButton5.Name = "xpButton5";
			this.xpButton5.Size = new System.Drawing.Size(74, 22);
			this.xpButton5.Text = "Verify";
			this.xpButton5.Click += new System.EventHandler(this.xpButton5_Click);
			// 
			// xpButton7
			// 
			this.xpButton7.Location = new System.Drawing.Point(628, 6);
			this.xpButton7.Name = "xpButton7";
			this.xpButton7.Size = new System.Drawing.Size(74, 22);
			this.xpButton7.Text = "Export";
			this.xpButton7.Click += new System.EventHandler(this.xpButton7_Click);
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(710, 6);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(74, 22);
			this.button5.Text = "Close";
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// geofpuncte
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 536);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Name = "geofpunctecentrale";
			this.Text = "Central points";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.photo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public void ProcessControls(Control ctrl,string oldt, string newt)
		{
			// The root is checked here because the loop only visits children; the recursive call
			// below then covers every deeper level.
			if (ctrl.Text==oldt) ctrl.Text=newt;
			foreach(Control c in ctrl.Controls)
			{
				if (c.Text==oldt) c.Text=newt;
				// Menu items and list column headers are not child controls, so they need their
				// own passes to have their texts replaced.
				if (c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
					SetToolStripItems(((MenuStrip)c).Items,oldt,newt);
				if (c.GetType().ToString().ToLower().IndexOf("listview")>=0)
					foreach(ColumnHeader h in ((ListView)c).Columns)
						if (h.Text==oldt) h.Text=newt;

				ProcessControls(c,oldt,newt);
			}
		}

		private void SetToolStripItems(System.Windows.Forms.ToolStripItemCollection dropDownItems,string oldt, string newt)
		{
			try 
			{
				foreach (object o in dropDownItems)
				{
					ToolStripMenuItem tsm = o as ToolStripMenuItem;
					if (tsm != null)
					{
						if (tsm.Text==oldt) tsm.Text=newt;
						if (tsm.HasDropDownItems == true)
						{
							SetToolStripItems(tsm.DropDownItems,oldt,newt);
						} 
					}
				}
			} 
			catch (Exception ex) 
			{
				// Errors are shown rather than thrown, so a failing menu keeps the replacements
				// already made.
				MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
