using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace SELNODEX
{
	public partial class alte_rapoarte : System.Windows.Forms.Form
	{
		/// <summary>
		/// amin allows -100 to 0 in 0.01 steps, starting at -4.
		/// </summary>
		private void InitializeComponentPart3()
		{
			// 
			// checkBox4
			// 
			checkBox4.Size = new System.Drawing.Size(16, 12);
			checkBox4.TabIndex = 28;
			checkBox4.CheckedChanged += new System.EventHandler(checkBox4_CheckedChanged);
			// 
			// interval_s
			// 
			interval_s.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			interval_s.Items.AddRange(new object[] {
				"IN",
				"OUT"});
			interval_s.Location = new System.Drawing.Point(78, 102);
			interval_s.Name = "interval_s";
			interval_s.Size = new System.Drawing.Size(72, 21);
			interval_s.TabIndex = 25;
			// 
			// label8
			// 
			label8.Location = new System.Drawing.Point(4, 22);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(54, 14);
			label8.TabIndex = 24;
			label8.Text = "De la";
			// 
			// zile_s
			// 
			zile_s.CheckBoxes = true;
			zile_s.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader43});
			zile_s.FullRowSelect = true;
			zile_s.GridLines = true;
			zile_s.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			zile_s.Location = new System.Drawing.Point(170, 19);
			zile_s.MultiSelect = false;
			zile_s.Name = "zile_s";
			zile_s.Size = new System.Drawing.Size(104, 126);
			zile_s.TabIndex = 20;
			zile_s.UseCompatibleStateImageBehavior = false;
			zile_s.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader43
			// 
			columnHeader43.Text = "Zi";
			columnHeader43.Width = 100;
			// 
			// from_s
			// 
			from_s.CustomFormat = "dd-MMM-yyyy";
			from_s.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			from_s.Location = new System.Drawing.Point(58, 18);
			from_s.Name = "from_s";
			from_s.Size = new System.Drawing.Size(92, 20);
			from_s.TabIndex = 17;
			// 
			// to_s
			// 
			to_s.CustomFormat = "dd-MMM-yyyy";
			to_s.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			to_s.Location = new System.Drawing.Point(58, 40);
			to_s.Name = "to_s";
			to_s.Size = new System.Drawing.Size(92, 20);
			to_s.TabIndex = 16;
			// 
			// label9
			// 
			label9.Location = new System.Drawing.Point(4, 44);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(54, 14);
			label9.TabIndex = 21;
			label9.Text = "Pana la";
			// 
			// h1_s
			// 
			h1_s.CustomFormat = "HH-mm-ss";
			h1_s.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			h1_s.Location = new System.Drawing.Point(6, 80);
			h1_s.Name = "h1_s";
			h1_s.ShowUpDown = true;
			h1_s.Size = new System.Drawing.Size(72, 20);
			h1_s.TabIndex = 19;
			// 
			// h2_s
			// 
			h2_s.CustomFormat = "HH-mm-ss";
			h2_s.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			h2_s.Location = new System.Drawing.Point(78, 80);
			h2_s.Name = "h2_s";
			h2_s.ShowUpDown = true;
			h2_s.Size = new System.Drawing.Size(72, 20);
			h2_s.TabIndex = 18;
			// 
			// checkBox5
			// 
			checkBox5.Location = new System.Drawing.Point(176, 5);
			checkBox5.Name = "checkBox5";
			checkBox5.Size = new System.Drawing.Size(16, 12);
			checkBox5.TabIndex = 27;
			checkBox5.CheckedChanged += new System.EventHandler(checkBox5_CheckedChanged);
			// 
			// label10
			// 
			label10.Location = new System.Drawing.Point(216, 5);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(54, 12);
			label10.TabIndex = 29;
			label10.Text = "Zile";
			label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// listView2_s
			// 
			listView2_s.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader44,	
				this.columnHeader45,	
				this.columnHeader46,
				this.columnHeader47,
				this.columnHeader164});
			listView2_s.FullRowSelect = true;
			listView2_s.GridLines = true;
			listView2_s.Location = new System.Drawing.Point(280, 150);
			listView2_s.MultiSelect = false;
			listView2_s.Name = "listView2_s";
			listView2_s.Size = new System.Drawing.Size(701, 266);
			listView2_s.TabIndex = 34;
			listView2_s.UseCompatibleStateImageBehavior = false;
			listView2_s.View = System.Windows.Forms.View.Details;
			listView2_s.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView2_s_MouseDoubleClick);
			// 
			// columnHeader44
			// 
			columnHeader44.Text = "Car";
			// 
			// columnHeader45
			// 
			columnHeader45.Text = "ZI";
			// 
			// columnHeader46
			// 
			columnHeader46.Text = "Activitate detaliata senzori";
			columnHeader46.Width = 300;
			// 
			// columnHeader47
			// 
			columnHeader47.Text = "Sinteza senzori";
			columnHeader47.Width = 120;
			// 
			// columnHeader164
			// 
			columnHeader164.Text = "pozitii";
			columnHeader164.Width = 0;
			// 
			// xpButton4
			// 
			xpButton4.Location = new System.Drawing.Point(428, 82);
			xpButton4.Name = "xpButton4";
			xpButton4.Size = new System.Drawing.Size(117, 22);
			xpButton4.TabIndex = 31;
			xpButton4.Text = "Explicatii";
			xpButton4.Click += new System.EventHandler(this.xpButton4_Click);
			// 
			// label11
			// 
			label11.ForeColor = System.Drawing.Color.Red;
			label11.Location = new System.Drawing.Point(4, 64);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(66, 14);
			label11.TabIndex = 23;
			label11.Text = "Interval orar";
			// 
			// label12
			// 
			label12.Location = new System.Drawing.Point(6, 106);
			label12.Name = "label12";
			label12.Size = new System.Drawing.Size(66, 14);
			label12.TabIndex = 22;
			label12.Text = "IN/OUT";
			// 
			// label13
			// 
			label13.ForeColor = System.Drawing.Color.Red;
			label13.Location = new System.Drawing.Point(6, 4);
			label13.Name = "label13";
			label13.Size = new System.Drawing.Size(66, 14);
			label13.TabIndex = 23;
			label13.Text = "Zile";
			// 
			// poz_cars
			// 
			poz_cars.BackColor = System.Drawing.Color.PapayaWhip;
			poz_cars.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader52,
				this.columnHeader53});
			poz_cars.ForeColor = System.Drawing.Color.Black;
			poz_cars.FullRowSelect = true;
			poz_cars.GridLines = true;
			poz_cars.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			poz_cars.Location = new System.Drawing.Point(732, 26);
			poz_cars.MultiSelect = false;
			poz_cars.Name = "poz_cars";
			poz_cars.Size = new System.Drawing.Size(186, 118);
			poz_cars.TabIndex = 26;
			poz_cars.UseCompatibleStateImageBehavior = false;
			poz_cars.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader52
			// 
			columnHeader52.Text = "Masina";
			columnHeader52.Width = 100;
            // 
            // columnHeader53
            // 
            columnHeader53.Text = "Count";
            // 
            // xpButton7
            // 
            xpButton7.Location = new System.Drawing.Point(920, 2);
			xpButton7.Name = "xpButton7";
			xpButton7.Size = new System.Drawing.Size(58, 24);
			xpButton7.TabIndex = 32;
			xpButton7.Text = "Generate";
			xpButton7.Click += new System.EventHandler(this.xpButton7_Click);
			// 
			// label20
			// 
			label20.Location = new System.Drawing.Point(650, 8);
			label20.Name = "label20";
			label20.Size = new System.Drawing.Size(80, 12);
			label20.TabIndex = 30;
			label20.Text = "Adrese senzori";
			label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pozsenzto
			// 
			pozsenzto.CustomFormat = "dd-MMM-yyyy";
			pozsenzto.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			pozsenzto.Location = new System.Drawing.Point(826, 4);
			pozsenzto.Name = "pozsenzto";
			pozsenzto.Size = new System.Drawing.Size(92, 20);
			pozsenzto.TabIndex = 17;
			// 
			// tabPageLOC
			// 
			tabPageLOC.BackColor = System.Drawing.Color.Gainsboro;
			tabPageLOC.Controls.Add(tip);
			tabPageLOC.Controls.Add(xpButton57);
			tabPageLOC.Controls.Add(xpButton40);
			tabPageLOC.Controls.Add(limextraurb);
			tabPageLOC.Controls.Add(limurb);
			tabPageLOC.Controls.Add(zonac);
			tabPageLOC.Controls.Add(orase_zonac);
			tabPageLOC.Controls.Add(xpButton5);
			tabPageLOC.Controls.Add(loco_cars);
			tabPageLOC.Controls.Add(checkBox6);
			tabPageLOC.Controls.Add(label93);
			tabPageLOC.Controls.Add(loco_from);
			tabPageLOC.Controls.Add(label92);
			tabPageLOC.Controls.Add(label91);
			tabPageLOC.Controls.Add(label90);
			tabPageLOC.Controls.Add(label89);
			tabPageLOC.Controls.Add(label14);
			tabPageLOC.Controls.Add(label15);
			tabPageLOC.Controls.Add(label16);
			tabPageLOC.Controls.Add(loco_to);
			tabPageLOC.Controls.Add(vizite);
			tabPageLOC.Location = new System.Drawing.Point(4, 22);
			tabPageLOC.Name = "tabPageLOC";
			tabPageLOC.Size = new System.Drawing.Size(984, 692);
			tabPageLOC.TabIndex = 3;
			tabPageLOC.Text = "Localitati";
			// 
			// xpButton57
			// 
			xpButton57.Location = new System.Drawing.Point(8, 636);
			xpButton57.Name = "xpButton57";
			xpButton57.Size = new System.Drawing.Size(69, 23);
			xpButton57.TabIndex = 31;
			xpButton57.Text = "Depasiri azi";
			xpButton57.UseVisualStyleBackColor = true;
            xpButton57.Click += xpButton57_Click;
			// 
			// xpButton40
			// 
			xpButton40.Location = new System.Drawing.Point(152, 636);
			xpButton40.Name = "xpButton40";
			xpButton40.Size = new System.Drawing.Size(49, 23);
			xpButton40.TabIndex = 30;
			xpButton40.Text = "Depasiri";
			xpButton40.UseVisualStyleBackColor = true;
            xpButton40.Click += xpButton40_Click;
			// 
			// limextraurb
			// 
			limextraurb.Location = new System.Drawing.Point(83, 610);
			limextraurb.Maximum = new decimal(new int[] {
				300,
				0,
				0,
				0});
			limextraurb.Name = "limextraurb";
			limextraurb.Size = new System.Drawing.Size(71, 20);
			limextraurb.TabIndex = 29;
			limextraurb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			limextraurb.Value = new decimal(new int[] {
				100,
				0,
				0,
				0});
			// 
			// limurb
			// 
			limurb.Location = new System.Drawing.Point(83, 584);
			limurb.Maximum = new decimal(new int[] {
				300,
				0,
				0,
				0});
			limurb.Name = "limurb";
			limurb.Size = new System.Drawing.Size(71, 20);
			limurb.TabIndex = 29;
			limurb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			limurb.Value = new decimal(new int[] {
				70,
				0,
				0,
				0});
			// 
			// zonac
			// 
			zonac.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			zonac.Location = new System.Drawing.Point(10, 528);
			zonac.Name = "zonac";
			zonac.Size = new System.Drawing.Size(190, 14);
			zonac.TabIndex = 28;
			// 
			// orase_zonac
			// 
			orase_zonac.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader34,
				this.columnHeader35});
			orase_zonac.FullRowSelect = true;
			orase_zonac.GridLines = true;
			orase_zonac.Location = new System.Drawing.Point(10, 230);
			orase_zonac.MultiSelect = false;
			orase_zonac.Name = "orase_zonac";
			orase_zonac.Size = new System.Drawing.Size(190, 294);
			orase_zonac.TabIndex = 27;
			orase_zonac.UseCompatibleStateImageBehavior = false;
			orase_zonac.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader34
			// 
			columnHeader34.Text = "oras";
			columnHeader34.Width = 160;
			// 
			// columnHeader35
			// 
			columnHeader35.Text = "contur";
			columnHeader35.Width = 0;
			// 
			// xpButton5
			// 
			xpButton5.Location = new System.Drawing.Point(10, 202);
			xpButton5.Name = "xpButton5";
			xpButton5.Size = new System.Drawing.Size(56, 22);
			xpButton5.TabIndex = 26;
			xpButton5.Text = "GET";
			xpButton5.Click += new System.EventHandler(this.xpButton5_Click);
			// 
			// loco_cars
			// 
			loco_cars.BackColor = System.Drawing.Color.PapayaWhip;
			loco_cars.CheckBoxes = true;
			loco_cars.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader32,
				this.columnHeader33});
			loco_cars.ForeColor = System.Drawing.Color.Black;
			loco_cars.FullRowSelect = true;
			loco_cars.GridLines = true;
			loco_cars.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			loco_cars.Location = new System.Drawing.Point(8, 84);
			loco_cars.MultiSelect = false;
			loco_cars.Name = "loco_cars";
			loco_cars.Size = new System.Drawing.Size(192, 108);
			loco_cars.TabIndex = 19;
			loco_cars.UseCompatibleStateImageBehavior = false;
			loco_cars.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader32
			// 
			columnHeader32.Text = "Masina";
			columnHeader32.Width = 160;
			// 
			// columnHeader33
			// 
			columnHeader33.Width = 0;
			// 
			// checkBox6
			// 
			checkBox6.Location = new System.Drawing.Point(8, 72);
			checkBox6.Name = "checkBox6";
			checkBox6.Size = new System.Drawing.Size(16, 14);
			checkBox6.TabIndex = 25;
			checkBox6.CheckedChanged += new System.EventHandler(checkBox6_CheckedChanged);
			// 
			// label93
			// 
			label93.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			label93.Location = new System.Drawing.Point(160, 610);
			label93.Name = "label93";
			label93.Size = new System.Drawing.Size(40, 20);
			label93.TabIndex = 21;
			label93.Text = "Km/h";
			label93.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// loco_from
			// 
			loco_from.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
			loco_from.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			loco_from.Location = new System.Drawing.Point(66, 18);
			loco_from.Name = "loco_from";
			loco_from.Size = new System.Drawing.Size(134, 20);
			loco_from.TabIndex = 24;
			// 
			// label92
			// 
			label92.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			label92.Location = new System.Drawing.Point(8, 610);
			label92.Name = "label92";
			label92.Size = new System.Drawing.Size(69, 20);
			label92.TabIndex = 21;
			label92.Text = "Extraurban:";
			label92.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label91
			// 
			label91.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			label91.Location = new System.Drawing.Point(160, 584);
			label91.Name = "label91";
			label91.Size = new System.Drawing.Size(40, 20);
			label91.TabIndex = 21;
			label91.Text = "Km/h";
			label91.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label90
			// 
			label90.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			label90.Location = new System.Drawing.Point(8, 584);
			label90.Name = "label90";
			label90.Size = new System.Drawing.Size(69, 20);
			label90.TabIndex = 21;
			label90.Text = "Urban:";
			label90.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label89
			// 
			label89.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			label89.Location = new System.Drawing.Point(8, 561);
			label89.Name = "label89";
			label89.Size = new System.Drawing.Size(192, 20);
			label89.TabIndex = 21;
			label89.Text = "Limite de viteze:";
			label89.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label14
			// 
			label14.Location = new System.Drawing.Point(62, 72);
			label14.Name = "label14";
			label14.Size = new System.Drawing.Size(60, 12);
			label14.TabIndex = 21;
			label14.Text = "Cars";
			label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label15
			// 
			label15.Location = new System.Drawing.Point(4, 44);
			label15.Name = "label15";
			label15.Size = new System.Drawing.Size(50, 12);
			label15.TabIndex = 20;
			label15.Text = "Pana la";
			label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label16
			// 
			label16.Location = new System.Drawing.Point(4, 22);
			label16.Name = "label16";
			label16.Size = new System.Drawing.Size(50, 12);
			label16.TabIndex = 22;
			label16.Text = "De la";
			label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// loco_to
			// 
			loco_to.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
			loco_to.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			loco_to.Location = new System.Drawing.Point(66, 40);
			loco_to.Name = "loco_to";
			loco_to.Size = new System.Drawing.Size(134, 20);
			loco_to.TabIndex = 23;
			// 
			// vizite
			// 
			vizite.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader36,
				this.columnHeader48,
				this.columnHeader49});
			vizite.FullRowSelect = true;
			vizite.GridLines = true;
			vizite.Location = new System.Drawing.Point(212, 18);
			vizite.MultiSelect = false;
			vizite.Name = "vizite";
			vizite.Size = new System.Drawing.Size(769, 672);
			vizite.TabIndex = 27;
			vizite.UseCompatibleStateImageBehavior = false;
			vizite.View = System.Windows.Forms.View.Details;
			vizite.DoubleClick += new System.EventHandler(vizite_DoubleClick);
			// 
			// columnHeader36
			// 
			columnHeader36.Text = "masina";
			columnHeader36.Width = 100;
			// 
			// columnHeader48
			// 
			columnHeader48.Text = "moment";
			columnHeader48.Width = 120;
			// 
			// columnHeader49
			// 
			columnHeader49.Text = "eveniment";
			columnHeader49.Width = 380;
			// 
			// tabPageRM
			// 
			tabPageRM.BackColor = System.Drawing.Color.Gainsboro;
			tabPageRM.Controls.Add(gtext);
			tabPageRM.Controls.Add(xpButton29);
			tabPageRM.Controls.Add(xpButton19);
			tabPageRM.Controls.Add(numericUpDown1);
			tabPageRM.Controls.Add(regac);
			tabPageRM.Controls.Add(xpButton10);
			tabPageRM.Controls.Add(etalon);
			tabPageRM.Controls.Add(dailyResultsListView);
			tabPageRM.Controls.Add(xpButton9);
			tabPageRM.Controls.Add(DayPicker);
			tabPageRM.Controls.Add(listView4);
			tabPageRM.Controls.Add(amin);
			tabPageRM.Controls.Add(xpButton6);
			tabPageRM.Controls.Add(regim_cars);
			tabPageRM.Controls.Add(checkBox7);
			tabPageRM.Controls.Add(regim_from);
			tabPageRM.Controls.Add(label17);
			tabPageRM.Controls.Add(label18);
			tabPageRM.Controls.Add(label19);
			tabPageRM.Controls.Add(regim_to);
			tabPageRM.Controls.Add(label24);
			tabPageRM.Controls.Add(label25);
			tabPageRM.Controls.Add(amax);
			tabPageRM.Controls.Add(lst_regim);
			tabPageRM.Controls.Add(label27);
			tabPageRM.Controls.Add(from_compar);
			tabPageRM.Controls.Add(to_compar);
			tabPageRM.Controls.Add(label28);
			tabPageRM.Controls.Add(label29);
			tabPageRM.Controls.Add(label30);
			tabPageRM.Controls.Add(tipcomparatie);
			tabPageRM.Controls.Add(label31);
			tabPageRM.Controls.Add(regvit);
			tabPageRM.Controls.Add(xpButton14);
			tabPageRM.Controls.Add(xpButton15);
			tabPageRM.Controls.Add(label52);
			tabPageRM.Controls.Add(label53);
			tabPageRM.Controls.Add(label26);
			tabPageRM.Location = new System.Drawing.Point(4, 22);
			tabPageRM.Name = "tabPageRM";
			tabPageRM.Size = new System.Drawing.Size(984, 692);
			tabPageRM.TabIndex = 4;
			tabPageRM.Text = "Regim de mers";
			// 
			// gtext
			// 
			gtext.Location = new System.Drawing.Point(397, 102);
			gtext.Name = "gtext";
			gtext.Size = new System.Drawing.Size(53, 32);
			gtext.TabIndex = 46;
			gtext.Text = "";
			gtext.Visible = false;
			// 
			// xpButton29
			// 
			xpButton29.Location = new System.Drawing.Point(134, 1);
			xpButton29.Name = "xpButton29";
			xpButton29.Size = new System.Drawing.Size(243, 22);
			xpButton29.TabIndex = 45;
			xpButton29.Text = "Consum vs. alimentari";
			xpButton29.UseVisualStyleBackColor = true;
			xpButton29.Click += new System.EventHandler(this.xpButton29_Click);
			// 
			// xpButton19
			// 
			xpButton19.Location = new System.Drawing.Point(686, 118);
			xpButton19.Name = "xpButton19";
			xpButton19.Size = new System.Drawing.Size(56, 22);
			xpButton19.TabIndex = 44;
			xpButton19.Text = "GET";
			xpButton19.Click += new System.EventHandler(this.xpButton19_Click);
			// 
			// numericUpDown1
			// 
			numericUpDown1.Location = new System.Drawing.Point(574, 120);
			numericUpDown1.Maximum = new decimal(new int[] {
				10000,
				0,
				0,
				0});
			numericUpDown1.Name = "numericUpDown1";
			numericUpDown1.Size = new System.Drawing.Size(78, 20);
			numericUpDown1.TabIndex = 43;
			numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			numericUpDown1.Value = new decimal(new int[] {
				120,
				0,
				0,
				0});
			// 
			// regac
			// 
			regac.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader79,
				this.columnHeader80});
			regac.FullRowSelect = true;
			regac.GridLines = true;
			regac.Location = new System.Drawing.Point(746, 102);
			regac.MultiSelect = false;
			regac.Name = "regac";
			regac.Size = new System.Drawing.Size(86, 44);
			regac.TabIndex = 42;
			regac.UseCompatibleStateImageBehavior = false;
			regac.View = System.Windows.Forms.View.Details;
			regac.Visible = false;
			// 
			// columnHeader79
			// 
			columnHeader79.Text = "val";
			columnHeader79.Width = 40;
			// 
			// columnHeader80
			// 
			columnHeader80.Text = "t(s)";
			columnHeader80.Width = 40;
			// 
			// xpButton10
			// 
			xpButton10.Location = new System.Drawing.Point(916, 100);
			xpButton10.Name = "xpButton10";
			xpButton10.Size = new System.Drawing.Size(68, 22);
			xpButton10.TabIndex = 41;
			xpButton10.Text = "GET";
			xpButton10.Click += new System.EventHandler(this.xpButton10_Click);
			// 
			// etalon
			// 
			etalon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			etalon.Location = new System.Drawing.Point(874, 52);
			etalon.Name = "etalon";
			etalon.Size = new System.Drawing.Size(108, 21);
			etalon.TabIndex = 40;
			// 
			// dailyResultsListView
			// 
			dailyResultsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader72,
				this.columnHeader73,
				this.columnHeader74,
				this.columnHeader75,
				this.columnHeader76,
				this.columnHeader77,
				this.columnHeader78});
			dailyResultsListView.FullRowSelect = true;
			dailyResultsListView.GridLines = true;
			dailyResultsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			dailyResultsListView.Location = new System.Drawing.Point(574, 148);
			dailyResultsListView.MultiSelect = false;
			dailyResultsListView.Name = "lst_zi";
			dailyResultsListView.Size = new System.Drawing.Size(406, 540);
			dailyResultsListView.TabIndex = 39;
			dailyResultsListView.UseCompatibleStateImageBehavior = false;
			dailyResultsListView.View = System.Windows.Forms.View.Details;
			dailyResultsListView.DoubleClick += new System.EventHandler(this.lst_zi_DoubleClick);
			// 
			// columnHeader72
			// 
			columnHeader72.Text = "Masina";
			columnHeader72.Width = 100;
			// 
			// columnHeader73
			// 
			columnHeader73.Text = "t < amin";
			columnHeader73.Width = 50;
			// 
			// columnHeader74
			// 
			columnHeader74.Text = "t > amax";
			columnHeader74.Width = 55;
			// 
			// columnHeader75
			// 
			columnHeader75.Text = "l/100Km";
			columnHeader75.Width = 55;
			// 
			// columnHeader76
			// 
			columnHeader76.Text = "Km. tot";
			// 
			// columnHeader77
			// 
			columnHeader77.Text = "depl. tot";
			// 
			// columnHeader78
			// 
			columnHeader78.Text = "Ctotal";
			columnHeader78.Width = 0;
			// 
			// xpButton9
			// 
			xpButton9.Location = new System.Drawing.Point(686, 94);
			xpButton9.Name = "xpButton9";
			xpButton9.Size = new System.Drawing.Size(56, 22);
			xpButton9.TabIndex = 38;
			xpButton9.Text = "GET";
			xpButton9.Click += new System.EventHandler(this.xpButton9_Click);
			// 
			// DayPicker
			// 
			DayPicker.CustomFormat = "dd-MMM-yyyy";
			DayPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			DayPicker.Location = new System.Drawing.Point(574, 96);
			DayPicker.Name = "zi";
			DayPicker.Size = new System.Drawing.Size(102, 20);
			DayPicker.TabIndex = 37;
			// 
			// listView4
			// 
			listView4.BackColor = System.Drawing.Color.Gainsboro;
			listView4.BorderStyle = System.Windows.Forms.BorderStyle.None;
			listView4.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader67,
				this.columnHeader68,
				this.columnHeader69,
				this.columnHeader70,
				this.columnHeader71});
			listView4.FullRowSelect = true;
			listView4.GridLines = true;
			listView4.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			listView4.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
				new System.Windows.Forms.ListViewItem(new string[] {
					"Pornire",
					"3-5",
					"9",
					"17",
					"2"}, -1),
				new System.Windows.Forms.ListViewItem(new string[] {
					"Franare",
					"8-10",
					"13",
					"20",
					"6"}, -1),
				new System.Windows.Forms.ListViewItem(new string[] {
					"Viraj",
					"6-10",
					"25",
					"30",
					"?"}, -1)});
			listView4.Location = new System.Drawing.Point(397, 17);
			listView4.Name = "listView4";
			listView4.Size = new System.Drawing.Size(401, 75);
			listView4.TabIndex = 36;
			listView4.UseCompatibleStateImageBehavior = false;
			listView4.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader67
			// 
			columnHeader67.Text = "Tip miscare";
			columnHeader67.Width = 80;
			// 
			// columnHeader68
			// 
			columnHeader68.Text = "Masina normala";
			columnHeader68.Width = 100;
			// 
			// columnHeader69
			// 
			columnHeader69.Text = "Masina sport";
			columnHeader69.Width = 100;
			// 
			// columnHeader70
			// 
			columnHeader70.Text = "Formula 1";
			// 
			// columnHeader71
			// 
			columnHeader71.Text = "Camion";
			// 
			// amin
			// 
			amin.DecimalPlaces = 2;
			amin.Increment = new decimal(new int[] {
				1,
				0,
				0,
				131072});
			amin.Location = new System.Drawing.Point(235, 72);
			amin.Maximum = new decimal(new int[] {
				0,
				0,
				0,
				0});
			amin.Minimum = new decimal(new int[] {
				100,
				0,
				0,
				-2147483648});
			amin.Name = "amin";
			amin.Size = new System.Drawing.Size(140, 20);
			amin.TabIndex = 35;
			amin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			amin.Value = new decimal(new int[] {
				4,
				0,
				0,
				-2147483648});
			// 
			// xpButton6
			// 
			xpButton6.Location = new System.Drawing.Point(314, 118);
			xpButton6.Name = "xpButton6";
			xpButton6.Size = new System.Drawing.Size(61, 22);
			xpButton6.TabIndex = 34;
			xpButton6.Text = "GET";
			xpButton6.Click += new System.EventHandler(this.xpButton6_Click);
			// 
			// regim_cars
			// 
			regim_cars.BackColor = System.Drawing.Color.PapayaWhip;
			regim_cars.CheckBoxes = true;
			regim_cars.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader50,
				this.columnHeader51});
			regim_cars.ForeColor = System.Drawing.Color.Black;
			regim_cars.FullRowSelect = true;
			regim_cars.GridLines = true;
			regim_cars.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			regim_cars.Location = new System.Drawing.Point(4, 26);
			regim_cars.MultiSelect = false;
			regim_cars.Name = "regim_cars";
			regim_cars.Size = new System.Drawing.Size(168, 108);
			regim_cars.TabIndex = 27;
			regim_cars.UseCompatibleStateImageBehavior = false;
			regim_cars.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader50
			// 
			columnHeader50.Text = "Masina";
			columnHeader50.Width = 160;
			// 
			// columnHeader51
			// 
			columnHeader51.Width = 0;
			// 
			// checkBox7
			// 
			checkBox7.Location = new System.Drawing.Point(4, 10);
			checkBox7.Name = "checkBox7";
			checkBox7.Size = new System.Drawing.Size(16, 14);
			checkBox7.TabIndex = 33;
			checkBox7.CheckedChanged += new System.EventHandler(checkBox7_CheckedChanged);
			// 
			// regim_from
			// 
			regim_from.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
			regim_from.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			regim_from.Location = new System.Drawing.Point(235, 24);
			regim_from.Name = "regim_from";
			regim_from.Size = new System.Drawing.Size(140, 20);
			regim_from.TabIndex = 32;
			// 
			// label17
			// 
			label17.Location = new System.Drawing.Point(68, 10);
			label17.Name = "label17";
			label17.Size = new System.Drawing.Size(60, 12);
			label17.TabIndex = 29;
			label17.Text = "Cars";
			label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label18
			// 
			label18.Location = new System.Drawing.Point(179, 50);
			label18.Name = "label18";
			label18.Size = new System.Drawing.Size(50, 12);
			label18.TabIndex = 28;
			label18.Text = "Pana la";
			label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label19
			// 
			label19.Location = new System.Drawing.Point(179, 28);
			label19.Name = "label19";
			label19.Size = new System.Drawing.Size(50, 12);
			label19.TabIndex = 30;
			label19.Text = "De la";
			label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// regim_to
			// 
			regim_to.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
			regim_to.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			regim_to.Location = new System.Drawing.Point(235, 46);
			regim_to.Name = "regim_to";
			regim_to.Size = new System.Drawing.Size(140, 20);
			regim_to.TabIndex = 31;
			// 
			// label24
			// 
			label24.Location = new System.Drawing.Point(179, 98);
			label24.Name = "label24";
			label24.Size = new System.Drawing.Size(50, 12);
			label24.TabIndex = 28;
			label24.Text = "amax";
			label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label25
			// 
			label25.Location = new System.Drawing.Point(179, 76);
			label25.Name = "label25";
			label25.Size = new System.Drawing.Size(50, 12);
			label25.TabIndex = 30;
			label25.Text = "amin";
			label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// amax
			// 
			amax.DecimalPlaces = 2;
			amax.Increment = new decimal(new int[] {
				1,
				0,
				0,
				131072});
			amax.Location = new System.Drawing.Point(235, 94);
			amax.Name = "amax";
			amax.Size = new System.Drawing.Size(140, 20);
			amax.TabIndex = 35;
			amax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			amax.Value = new decimal(new int[] {
				2,
				0,
				0,
				0});
			// 
			// lst_regim
			// 
			lst_regim.BackColor = System.Drawing.Color.PapayaWhip;
			lst_regim.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader56,
				this.columnHeader57,
				this.columnHeader58,
				this.columnHeader59,
				this.columnHeader60,
				this.columnHeader61,
				this.columnHeader62,
				this.columnHeader63,
				this.columnHeader64,
				this.columnHeader65,
				this.columnHeader66});
			lst_regim.ForeColor = System.Drawing.Color.Black;
			lst_regim.FullRowSelect = true;
			lst_regim.GridLines = true;
			lst_regim.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			lst_regim.Location = new System.Drawing.Point(6, 148);
			lst_regim.MultiSelect = false;
			lst_regim.Name = "lst_regim";
			lst_regim.Size = new System.Drawing.Size(550, 538);
			lst_regim.TabIndex = 27;
			lst_regim.UseCompatibleStateImageBehavior = false;
			lst_regim.View = System.Windows.Forms.View.Details;
			lst_regim.DoubleClick += new System.EventHandler(this.lst_regim_DoubleClick);
			// 
			// columnHeader56
			// 
			columnHeader56.Text = "Masina";
			columnHeader56.Width = 160;
			// 
			// columnHeader57
			// 
			columnHeader57.Text = "amin";
			// 
			// columnHeader58
			// 
			columnHeader58.Text = "amax";
			// 
			// columnHeader59
			// 
			columnHeader59.Text = "nr_amin";
			// 
			// columnHeader60
			// 
			columnHeader60.Text = "t_amin";
			// 
			// columnHeader61
			// 
			columnHeader61.Text = "nr_amax";
			// 
			// columnHeader62
			// 
			columnHeader62.Text = "t_amax";
			// 
			// columnHeader63
			// 
			columnHeader63.Text = "s_amin";
			columnHeader63.Width = 0;
			// 
			// columnHeader64
			// 
			columnHeader64.Text = "s_amax";
			columnHeader64.Width = 0;
			// 
			// columnHeader65
			// 
			columnHeader65.Text = "loc_accmin";
			columnHeader65.Width = 0;
			// 
			// columnHeader66
			// 
			columnHeader66.Text = "loc_accmax";
			columnHeader66.Width = 0;
			// 
			// label27
			// 
			label27.Location = new System.Drawing.Point(520, 100);
			label27.Name = "label27";
			label27.Size = new System.Drawing.Size(50, 12);
			label27.TabIndex = 30;
			label27.Text = "One day:";
			label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// from_compar
			// 
			from_compar.CustomFormat = "dd-MMM-yyyy";
			from_compar.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			from_compar.Location = new System.Drawing.Point(874, 8);
			from_compar.Name = "from_compar";
			from_compar.Size = new System.Drawing.Size(108, 20);
			from_compar.TabIndex = 37;
			// 
			// to_compar
			// 
			to_compar.CustomFormat = "dd-MMM-yyyy";
			to_compar.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			to_compar.Location = new System.Drawing.Point(874, 30);
			to_compar.Name = "to_compar";
			to_compar.Size = new System.Drawing.Size(108, 20);
			to_compar.TabIndex = 37;
			// 
			// label28
			// 
			label28.Location = new System.Drawing.Point(818, 12);
			label28.Name = "label28";
			label28.Size = new System.Drawing.Size(60, 12);
			label28.TabIndex = 30;
			label28.Text = "De la";
			label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label29
			// 
			label29.Location = new System.Drawing.Point(818, 34);
			label29.Name = "label29";
			label29.Size = new System.Drawing.Size(60, 12);
			label29.TabIndex = 30;
			label29.Text = "Pana la";
			label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label30
			// 
			label30.Location = new System.Drawing.Point(818, 56);
			label30.Name = "label30";
			label30.Size = new System.Drawing.Size(60, 12);
			label30.TabIndex = 30;
			label30.Text = "Reference:";
			label30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tipcomparatie
			// 
			tipcomparatie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			tipcomparatie.Items.AddRange(new object[] {
				"Consum",
				"Acceleration starting",
				"Acceleration braking",
				"Both Acceleration",
				"All"});
			tipcomparatie.Location = new System.Drawing.Point(874, 76);
			tipcomparatie.Name = "tipcomparatie";
			tipcomparatie.Size = new System.Drawing.Size(108, 21);
			tipcomparatie.TabIndex = 40;
			// 
			// label31
			// 
			label31.Location = new System.Drawing.Point(818, 76);
			label31.Name = "label31";
			label31.Size = new System.Drawing.Size(60, 20);
			label31.TabIndex = 30;
			label31.Text = "Type:";
			label31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// regvit
			// 
			regvit.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader102,
				this.columnHeader103});
			regvit.FullRowSelect = true;
			regvit.GridLines = true;
			regvit.Location = new System.Drawing.Point(834, 102);
			regvit.MultiSelect = false;
			regvit.Name = "regvit";
			regvit.Size = new System.Drawing.Size(86, 44);
			regvit.TabIndex = 42;
			regvit.UseCompatibleStateImageBehavior = false;
			regvit.View = System.Windows.Forms.View.Details;
			regvit.Visible = false;
			// 
			// columnHeader102
			// 
			columnHeader102.Text = "val";
			columnHeader102.Width = 40;
			// 
			// columnHeader103
			// 
			columnHeader103.Text = "t(s)";
			columnHeader103.Width = 40;
			// 
			// xpButton14
			// 
			xpButton14.Location = new System.Drawing.Point(181, 118);
			xpButton14.Name = "xpButton14";
			xpButton14.Size = new System.Drawing.Size(133, 22);
			xpButton14.TabIndex = 34;
			xpButton14.Text = "Regim viteza";
			xpButton14.Click += new System.EventHandler(this.xpButton14_Click);
			// 
			// xpButton15
			// 
			xpButton15.Location = new System.Drawing.Point(916, 122);
			xpButton15.Name = "xpButton15";
			xpButton15.Size = new System.Drawing.Size(68, 22);
			xpButton15.TabIndex = 41;
			xpButton15.Text = "SPEED";
			xpButton15.Click += new System.EventHandler(this.xpButton15_Click);
			// 
			// label52
			// 
			label52.Location = new System.Drawing.Point(492, 124);
			label52.Name = "label52";
			label52.Size = new System.Drawing.Size(78, 12);
			label52.TabIndex = 30;
			label52.Text = "Stationari sub:";
			label52.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label53
			// 
			label53.Location = new System.Drawing.Point(650, 124);
			label53.Name = "label53";
			label53.Size = new System.Drawing.Size(26, 12);
			label53.TabIndex = 30;
			label53.Text = "sec.";
			label53.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label26
			// 
			label26.Location = new System.Drawing.Point(420, -3);
			label26.Name = "label26";
			label26.Size = new System.Drawing.Size(392, 22);
			label26.TabIndex = 30;
			label26.Text = "Acceleratia maxima pe care o pot atinge diferite tipuri de masini m/s2";
			label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabPageRD
			// 
			tabPageRD.Controls.Add(label34);
			tabPageRD.Controls.Add(richTextBox1);
			tabPageRD.Controls.Add(label35);
			tabPageRD.Controls.Add(groupBox1);
			tabPageRD.Controls.Add(button1);
			tabPageRD.Location = new System.Drawing.Point(4, 22);
			tabPageRD.Name = "tabPageRD";
			tabPageRD.Size = new System.Drawing.Size(984, 692);
			tabPageRD.TabIndex = 5;
			tabPageRD.Text = "Raport dispecer";
			// 
			// label34
			// 
			label34.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			label34.ForeColor = Color.Black;
			label34.Location = new System.Drawing.Point(122, 8);
			label34.Name = "label34";
			label34.Size = new System.Drawing.Size(184, 16);
			label34.TabIndex = 17;
			// 
			// richTextBox1
			// 
			richTextBox1.Location = new System.Drawing.Point(322, 6);
			richTextBox1.Name = "richTextBox1";
			richTextBox1.Size = new System.Drawing.Size(22, 20);
			richTextBox1.TabIndex = 18;
			richTextBox1.Text = "";
			richTextBox1.Visible = false;
			// 
			// label35
			// 
			label35.Location = new System.Drawing.Point(86, 8);
			label35.Name = "label35";
			label35.Size = new System.Drawing.Size(34, 16);
			label35.TabIndex = 16;
			label35.Text = "Disp:";
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(xpButton42);
			groupBox1.Controls.Add(inputTextBox4);
			groupBox1.Controls.Add(ore_intarziate);
			groupBox1.Controls.Add(lista_mf);
			groupBox1.Controls.Add(lista_tip);
			groupBox1.Controls.Add(checkdelay);
			groupBox1.Controls.Add(checkmf);
			groupBox1.Controls.Add(checktip);
			groupBox1.Controls.Add(xpButton41);
			groupBox1.Controls.Add(pass);
			groupBox1.Controls.Add(user);
			groupBox1.Controls.Add(label42);
			groupBox1.Controls.Add(listView5);
			groupBox1.Controls.Add(button2);
			groupBox1.Controls.Add(from_disp);
			groupBox1.Controls.Add(label95);
			groupBox1.Controls.Add(label32);
			groupBox1.Controls.Add(to_disp);
			groupBox1.Controls.Add(label94);
			groupBox1.Controls.Add(label33);
			groupBox1.Controls.Add(alive);
			groupBox1.Controls.Add(listView6);
			groupBox1.Location = new System.Drawing.Point(10, 32);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(970, 608);
			groupBox1.TabIndex = 14;
			groupBox1.TabStop = false;
			groupBox1.Text = "Date";
			// 
			// xpButton42
			// 
			xpButton42.Location = new System.Drawing.Point(919, 578);
			xpButton42.Name = "xpButton42";
			xpButton42.Size = new System.Drawing.Size(48, 21);
			xpButton42.TabIndex = 12;
			xpButton42.Text = "Get";
			xpButton42.UseVisualStyleBackColor = true;
			xpButton42.Click += new System.EventHandler(this.xpButton42_Click);
			// 
			// inputTextBox4
			// 
			inputTextBox4.Location = new System.Drawing.Point(855, 578);
			inputTextBox4.Name = "inputTextBox4";
			inputTextBox4.ReadOnly = true;
			inputTextBox4.Size = new System.Drawing.Size(30, 20);
			inputTextBox4.TabIndex = 11;
			inputTextBox4.Text = "ore";
			// 
			// ore_intarziate
			// 
			ore_intarziate.Location = new System.Drawing.Point(768, 578);
			ore_intarziate.Maximum = new decimal(new int[] {
				2400,
				0,
				0,
				0});
			ore_intarziate.Minimum = new decimal(new int[] {
				1,
				0,
				0,
				0});
			ore_intarziate.Name = "ore_intarziate";
			ore_intarziate.Size = new System.Drawing.Size(82, 20);
			ore_intarziate.TabIndex = 10;
			ore_intarziate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ore_intarziate.Value = new decimal(new int[] {
				24,
				0,
				0,
				0});
			// 
			// lista_mf
			// 
			lista_mf.FormattingEnabled = true;
			lista_mf.Location = new System.Drawing.Point(768, 555);
			lista_mf.Name = "lista_mf";
			lista_mf.Size = new System.Drawing.Size(198, 21);
			lista_mf.TabIndex = 9;
			// 
			// lista_tip
			// 
			lista_tip.FormattingEnabled = true;
			lista_tip.Location = new System.Drawing.Point(768, 532);
			lista_tip.Name = "lista_tip";
			lista_tip.Size = new System.Drawing.Size(198, 21);
			lista_tip.TabIndex = 9;
			// 
			// checkdelay
			// 
			checkdelay.AutoSize = true;
			checkdelay.Location = new System.Drawing.Point(667, 580);
			checkdelay.Name = "checkdelay";
			checkdelay.Size = new System.Drawing.Size(101, 17);
			checkdelay.TabIndex = 8;
			checkdelay.Text = "Intarziate peste:";
			checkdelay.UseVisualStyleBackColor = true;
			// 
			// checkmf
			// 
			checkmf.AutoSize = true;
			checkmf.Location = new System.Drawing.Point(667, 557);
			checkmf.Name = "checkmf";
			checkmf.Size = new System.Drawing.Size(66, 17);
			checkmf.TabIndex = 8;
			checkmf.Text = "Mobil/fix";
			checkmf.UseVisualStyleBackColor = true;
			// 
			// checktip
			// 
			checktip.AutoSize = true;
			checktip.Location = new System.Drawing.Point(667, 534);
			checktip.Name = "checktip";
			checktip.Size = new System.Drawing.Size(71, 17);
			checktip.TabIndex = 8;
			checktip.Text = "Tip punct";
			checktip.UseVisualStyleBackColor = true;
			// 
			// xpButton41
			// 
			xpButton41.Location = new System.Drawing.Point(851, 30);
			xpButton41.Name = "xpButton41";
			xpButton41.Size = new System.Drawing.Size(83, 20);
			xpButton41.TabIndex = 8;
			xpButton41.Text = "Online report";
			xpButton41.UseVisualStyleBackColor = true;
			xpButton41.Click += new System.EventHandler(this.xpButton41_Click);
			// 
			// pass
			// 
			pass.Location = new System.Drawing.Point(720, 31);
			pass.Name = "pass";
			pass.PasswordChar = '*';
			pass.Size = new System.Drawing.Size(125, 20);
			pass.TabIndex = 7;
			// 
			// user
			// 
			user.Location = new System.Drawing.Point(720, 8);
			user.Name = "user";
			user.Size = new System.Drawing.Size(125, 20);
			user.TabIndex = 6;
			// 
			// label42
			// 
			label42.Location = new System.Drawing.Point(242, 74);
			label42.Name = "label42";
			label42.Size = new System.Drawing.Size(226, 16);
			label42.TabIndex = 5;
			// 
			// listView5
			// 
			listView5.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader93,
				this.columnHeader94});
			listView5.FullRowSelect = true;
			listView5.GridLines = true;
			listView5.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			listView5.Location = new System.Drawing.Point(4, 72);
			listView5.MultiSelect = false;
			listView5.Name = "listView5";
			listView5.Size = new System.Drawing.Size(226, 530);
			listView5.TabIndex = 4;
			listView5.UseCompatibleStateImageBehavior = false;
			listView5.View = System.Windows.Forms.View.Details;
			listView5.Visible = false;
			listView5.DoubleClick += new System.EventHandler(this.listView5_DoubleClick);
			// 
			// columnHeader93
			// 
			columnHeader93.Text = "Ziua";
			columnHeader93.Width = 100;
			// 
			// columnHeader94
			// 
			columnHeader94.Text = "Situatie";
			// 
			// button2
			// 
			button2.Location = new System.Drawing.Point(236, 44);
			button2.Name = "button2";
			button2.Size = new System.Drawing.Size(48, 20);
			button2.TabIndex = 3;
			button2.Text = "Get";
			button2.Visible = false;
			button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// from_disp
			// 
			from_disp.Location = new System.Drawing.Point(44, 18);
			from_disp.Name = "from_disp";
			from_disp.Size = new System.Drawing.Size(186, 20);
			from_disp.TabIndex = 2;
			from_disp.Visible = false;
			// 
			// label95
			// 
			label95.Location = new System.Drawing.Point(680, 10);
			label95.Name = "label95";
			label95.Size = new System.Drawing.Size(34, 16);
			label95.TabIndex = 1;
			label95.Text = "User:";
			// 
			// label32
			// 
			label32.Location = new System.Drawing.Point(4, 20);
			label32.Name = "label32";
			label32.Size = new System.Drawing.Size(44, 16);
			label32.TabIndex = 1;
			label32.Text = "De la";
			label32.Visible = false;
			// 
			// to_disp
			// 
			to_disp.Location = new System.Drawing.Point(44, 44);
			to_disp.Name = "to_disp";
			to_disp.Size = new System.Drawing.Size(186, 20);
			to_disp.TabIndex = 2;
			to_disp.Visible = false;
			// 
			// label94
			// 
			label94.Location = new System.Drawing.Point(680, 34);
			label94.Name = "label94";
			label94.Size = new System.Drawing.Size(34, 16);
			label94.TabIndex = 1;
			label94.Text = "Pass:";
			// 
			// label33
			// 
			label33.Location = new System.Drawing.Point(4, 44);
			label33.Name = "label33";
			label33.Size = new System.Drawing.Size(44, 16);
			label33.TabIndex = 1;
			label33.Text = "Pana la";
			label33.Visible = false;
			// 
			// alive
			// 
			alive.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader232,
				this.columnHeader235,
				this.columnHeader238,
				this.columnHeader236,
				this.columnHeader237});
			alive.FullRowSelect = true;
			alive.GridLines = true;
			alive.Location = new System.Drawing.Point(666, 72);
			alive.MultiSelect = false;
			alive.Name = "alive";
			alive.Size = new System.Drawing.Size(300, 455);
			alive.TabIndex = 4;
			alive.UseCompatibleStateImageBehavior = false;
			alive.View = System.Windows.Forms.View.Details;
			alive.DoubleClick += new System.EventHandler(this.listView6_DoubleClick);
			// 
			// columnHeader232
			// 
			columnHeader232.Text = "Obiectiv";
			columnHeader232.Width = 150;
			// 
			// columnHeader235
			// 
			columnHeader235.Text = "Ultimul ev.";
			columnHeader235.Width = 100;
			// 
			// columnHeader238
			// 
			columnHeader238.DisplayIndex = 4;
			columnHeader238.Text = "Detalii";
			columnHeader238.Width = 100;
			// 
			// columnHeader236
			// 
			columnHeader236.DisplayIndex = 2;
			columnHeader236.Text = "tip_punct";
			// 
			// columnHeader237
			// 
			columnHeader237.DisplayIndex = 3;
			columnHeader237.Text = "mobil_fix";
			// 
			// listView6
			// 
			listView6.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader99,
				this.columnHeader100,
				this.columnHeader101});
			listView6.FullRowSelect = true;
			listView6.GridLines = true;
			listView6.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			listView6.Location = new System.Drawing.Point(242, 72);
			listView6.MultiSelect = false;
			listView6.Name = "listView6";
			listView6.Size = new System.Drawing.Size(418, 530);
			listView6.TabIndex = 4;
			listView6.UseCompatibleStateImageBehavior = false;
			listView6.View = System.Windows.Forms.View.Details;
			listView6.Visible = false;
			listView6.DoubleClick += new System.EventHandler(this.listView6_DoubleClick);
			// 
			// columnHeader99
			// 
			columnHeader99.Text = "Moment";
			columnHeader99.Width = 150;
			// 
			// columnHeader100
			// 
			columnHeader100.Text = "Obiectiv";
			columnHeader100.Width = 240;
			// 
			// columnHeader101
			// 
			columnHeader101.Text = "Detalii";
			columnHeader101.Width = 0;
			// 
			// button1
			// 
			button1.Location = new System.Drawing.Point(8, 6);
			button1.Name = "button1";
			button1.Size = new System.Drawing.Size(70, 20);
			button1.TabIndex = 13;
			button1.Text = "Connect";
			button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// tabPageDIV
			// 
			tabPageDIV.Controls.Add(checkBox8);
			tabPageDIV.Controls.Add(xpButton13);
			tabPageDIV.Controls.Add(action_from);
			tabPageDIV.Controls.Add(label40);
			tabPageDIV.Controls.Add(label41);
			tabPageDIV.Controls.Add(action_to);
			tabPageDIV.Controls.Add(xpButton11);
			tabPageDIV.Controls.Add(lista_actiuni);
			tabPageDIV.Controls.Add(adresa_actiune);
			tabPageDIV.Controls.Add(tip_raport);
			tabPageDIV.Controls.Add(label36);
			tabPageDIV.Controls.Add(tip_actiune);
			tabPageDIV.Controls.Add(label37);
			tabPageDIV.Controls.Add(label38);
			tabPageDIV.Controls.Add(xpButton12);
			tabPageDIV.Controls.Add(car_actiune);
			tabPageDIV.Controls.Add(label39);
			tabPageDIV.Location = new System.Drawing.Point(4, 22);
			tabPageDIV.Name = "tabPageDIV";
			tabPageDIV.Size = new System.Drawing.Size(984, 692);
			tabPageDIV.TabIndex = 6;
			tabPageDIV.Text = "Diverse";
			// 
			// checkBox8
			// 
			checkBox8.Location = new System.Drawing.Point(6, 114);
			checkBox8.Name = "checkBox8";
			checkBox8.Size = new System.Drawing.Size(16, 12);
			checkBox8.TabIndex = 28;
			checkBox8.CheckedChanged += new System.EventHandler(checkBox8_CheckedChanged);
			// 
			// xpButton13
			// 
			xpButton13.Location = new System.Drawing.Point(922, 56);
			xpButton13.Name = "xpButton13";
			xpButton13.Size = new System.Drawing.Size(56, 22);
			xpButton13.TabIndex = 23;
			xpButton13.Text = "GO";
			xpButton13.Click += new System.EventHandler(this.xpButton13_Click);
			// 
			// action_from
			// 
			action_from.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
			action_from.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			action_from.Location = new System.Drawing.Point(844, 8);
			action_from.Name = "action_from";
			action_from.Size = new System.Drawing.Size(134, 20);
			action_from.TabIndex = 22;
			// 
			// label40
			// 
			label40.Location = new System.Drawing.Point(782, 34);
			label40.Name = "label40";
			label40.Size = new System.Drawing.Size(50, 12);
			label40.TabIndex = 19;
			label40.Text = "Pana la";
			label40.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label41
			// 
			label41.Location = new System.Drawing.Point(782, 12);
			label41.Name = "label41";
			label41.Size = new System.Drawing.Size(50, 12);
			label41.TabIndex = 20;
			label41.Text = "De la";
			label41.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// action_to
			// 
			action_to.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
			action_to.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			action_to.Location = new System.Drawing.Point(844, 30);
			action_to.Name = "action_to";
			action_to.Size = new System.Drawing.Size(134, 20);
			action_to.TabIndex = 21;
			// 
			// xpButton11
			// 
			xpButton11.Location = new System.Drawing.Point(332, 10);
			xpButton11.Name = "xpButton11";
			xpButton11.Size = new System.Drawing.Size(88, 22);
			xpButton11.TabIndex = 4;
			xpButton11.Text = "Add";
			xpButton11.Click += new System.EventHandler(this.xpButton11_Click);
			// 
			// lista_actiuni
			// 
			lista_actiuni.CheckBoxes = true;
			lista_actiuni.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader95,
				this.columnHeader96,
				this.columnHeader97,
				this.columnHeader98});
			lista_actiuni.FullRowSelect = true;
			lista_actiuni.GridLines = true;
			lista_actiuni.Location = new System.Drawing.Point(6, 128);
			lista_actiuni.MultiSelect = false;
			lista_actiuni.Name = "lista_actiuni";
			lista_actiuni.Size = new System.Drawing.Size(510, 558);
			lista_actiuni.TabIndex = 3;
			lista_actiuni.UseCompatibleStateImageBehavior = false;
			lista_actiuni.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader95
			// 
			columnHeader95.Text = "Tip raport";
			columnHeader95.Width = 120;
			// 
			// columnHeader96
			// 
			columnHeader96.Text = "Tip actiune";
			columnHeader96.Width = 120;
			// 
			// columnHeader97
			// 
			columnHeader97.Text = "Adresa actiune";
			columnHeader97.Width = 120;
			// 
			// columnHeader98
			// 
			columnHeader98.Text = "Masina";
			columnHeader98.Width = 120;
		}
	}
}
