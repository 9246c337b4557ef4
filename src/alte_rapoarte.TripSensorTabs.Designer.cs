using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SELNODEX
{
    public partial class alte_rapoarte : System.Windows.Forms.Form
    {
        /// <summary>
        /// Zero-width columns remain part of their lists but stay hidden onscreen.
        /// </summary>
        private void InitializeComponentPart2()
        {
            this.EndDatePicker.CustomFormat = "dd-MMM-yyyy";
            this.EndDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.EndDatePicker.Location = new System.Drawing.Point(60, 36);
            this.EndDatePicker.Name = "to";
            this.EndDatePicker.Size = new System.Drawing.Size(92, 20);
            this.EndDatePicker.TabIndex = 0;
            this.label2.Location = new System.Drawing.Point(6, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "Pana la";
            this.h1.CustomFormat = "HH:mm:ss";
            this.h1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.h1.Location = new System.Drawing.Point(260, 3);
            this.h1.Name = "h1";
            this.h1.ShowUpDown = true;
            this.h1.Size = new System.Drawing.Size(72, 20);
            this.h1.TabIndex = 0;
            this.h2.CustomFormat = "HH:mm:ss";
            this.h2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.h2.Location = new System.Drawing.Point(332, 3);
            this.h2.Name = "h2";
            this.h2.ShowUpDown = true;
            this.h2.Size = new System.Drawing.Size(72, 20);
            this.h2.TabIndex = 0;
            this.checkBox2.Location = new System.Drawing.Point(178, 8);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(16, 12);
            this.checkBox2.TabIndex = 11;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            this.label3.Location = new System.Drawing.Point(196, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 12);
            this.label3.TabIndex = 12;
            this.label3.Text = "Zile";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader13,
            this.columnHeader20,
            this.columnHeader239});
            this.listView2.FullRowSelect = true;
            this.listView2.GridLines = true;
            this.listView2.Location = new System.Drawing.Point(282, 152);
            this.listView2.MultiSelect = false;
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(710, 266);
            this.listView2.TabIndex = 14;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Car";
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "ZI";
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "DT";
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "ST";
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "TM";
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Dtot";
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "vmed";
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "vmax";
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = "Consum";
            // 
            // columnHeader239
            // 
            this.columnHeader239.Text = "consum_detaliat";
            this.columnHeader239.Width = 0;
            // 
            // xpButton2
            // 
            this.xpButton2.Location = new System.Drawing.Point(858, 70);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(97, 22);
            this.xpButton2.TabIndex = 13;
            this.xpButton2.Text = "Explicatii";
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // tabPageFP
            // 
            this.tabPageFP.BackColor = System.Drawing.Color.Gainsboro;
            this.tabPageFP.Controls.Add(this.xpButton55);
            this.tabPageFP.Controls.Add(this.xpButton52);
            this.tabPageFP.Controls.Add(this.nucol);
            this.tabPageFP.Controls.Add(this.col2);
            this.tabPageFP.Controls.Add(this.col1);
            this.tabPageFP.Controls.Add(this.xpButton51);
            this.tabPageFP.Controls.Add(this.detaliat);
            this.tabPageFP.Controls.Add(this.sinteza);
            this.tabPageFP.Controls.Add(this.xpButton45);
            this.tabPageFP.Controls.Add(this.label123);
            this.tabPageFP.Controls.Add(this.label107);
            this.tabPageFP.Controls.Add(this.label106);
            this.tabPageFP.Controls.Add(this.label105);
            this.tabPageFP.Controls.Add(this.label104);
            this.tabPageFP.Controls.Add(this.label103);
            this.tabPageFP.Controls.Add(this.dist_adresa);
            this.tabPageFP.Controls.Add(this.vit_med);
            this.tabPageFP.Controls.Add(this.dist_parcursa);
            this.tabPageFP.Controls.Add(this.durstat);
            this.tabPageFP.Controls.Add(this.dist_ld);
            this.tabPageFP.Controls.Add(this.timp_depls);
            this.tabPageFP.Controls.Add(this.cb_durstat);
            this.tabPageFP.Controls.Add(this.cb_distld);
            this.tabPageFP.Controls.Add(this.cb_vitm);
            this.tabPageFP.Controls.Add(this.cb_distp);
            this.tabPageFP.Controls.Add(this.cb_depls);
            this.tabPageFP.Controls.Add(this.cb_adresa);
            this.tabPageFP.Controls.Add(this.xpButton36);
            this.tabPageFP.Controls.Add(this.kmltext);
            this.tabPageFP.Controls.Add(this.xpButton32);
            this.tabPageFP.Controls.Add(this.label96);
            this.tabPageFP.Controls.Add(this.subgrup2);
            this.tabPageFP.Controls.Add(this.grup2);
            this.tabPageFP.Controls.Add(this.poz_car2);
            this.tabPageFP.Controls.Add(this.xpButton8);
            this.tabPageFP.Controls.Add(this.pozstatto);
            this.tabPageFP.Controls.Add(this.xpButton44);
            this.tabPageFP.Controls.Add(this.points_car2);
            this.tabPageFP.Controls.Add(this.checkBox3);
            this.tabPageFP.Controls.Add(this.points_list);
            this.tabPageFP.Controls.Add(this.points_from);
            this.tabPageFP.Controls.Add(this.label4);
            this.tabPageFP.Controls.Add(this.label56);
            this.tabPageFP.Controls.Add(this.label122);
            this.tabPageFP.Controls.Add(this.label101);
            this.tabPageFP.Controls.Add(this.label100);
            this.tabPageFP.Controls.Add(this.label99);
            this.tabPageFP.Controls.Add(this.label98);
            this.tabPageFP.Controls.Add(this.label97);
            this.tabPageFP.Controls.Add(this.label57);
            this.tabPageFP.Controls.Add(this.points_to);
            this.tabPageFP.Controls.Add(this.label22);
            this.tabPageFP.Controls.Add(this.pozstatfrom);
            this.tabPageFP.Controls.Add(this.intermediare);
            this.tabPageFP.Controls.Add(this.carcur);
            this.tabPageFP.Controls.Add(this.label6);
            this.tabPageFP.Controls.Add(this.label58);
            this.tabPageFP.Controls.Add(this.label21);
            this.tabPageFP.Controls.Add(this.label120);
            this.tabPageFP.Controls.Add(this.label119);
            this.tabPageFP.Controls.Add(this.label121);
            this.tabPageFP.Controls.Add(this.label102);
            this.tabPageFP.Controls.Add(this.label109);
            this.tabPageFP.Controls.Add(this.label118);
            this.tabPageFP.Location = new System.Drawing.Point(4, 22);
            this.tabPageFP.Name = "tabPageFP";
            this.tabPageFP.Size = new System.Drawing.Size(984, 692);
            this.tabPageFP.TabIndex = 1;
            this.tabPageFP.Text = "Foi Parcurs";
            // 
            // xpButton55
            // 
            this.xpButton55.Location = new System.Drawing.Point(767, 2);
            this.xpButton55.Name = "xpButton55";
            this.xpButton55.Size = new System.Drawing.Size(56, 24);
            this.xpButton55.TabIndex = 57;
            this.xpButton55.Text = "Clienti";
            this.xpButton55.UseVisualStyleBackColor = true;
            this.xpButton55.Click += new System.EventHandler(this.xpButton55_Click);
            // 
            // xpButton52
            // 
            this.xpButton52.Location = new System.Drawing.Point(565, 46);
            this.xpButton52.Name = "xpButton52";
            this.xpButton52.Size = new System.Drawing.Size(68, 21);
            this.xpButton52.TabIndex = 56;
            this.xpButton52.Text = "Ziua curenta";
            this.xpButton52.UseVisualStyleBackColor = true;
            this.xpButton52.Click += new System.EventHandler(this.xpButton52_Click);
            // 
            // nucol
            // 
            this.nucol.Location = new System.Drawing.Point(377, 222);
            this.nucol.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nucol.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nucol.Name = "nucol";
            this.nucol.Size = new System.Drawing.Size(46, 20);
            this.nucol.TabIndex = 54;
            this.nucol.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nucol.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // col2
            // 
            this.col2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader271,
            this.columnHeader272,
            this.columnHeader273,
            this.columnHeader274});
            this.col2.FullRowSelect = true;
            this.col2.GridLines = true;
            this.col2.Location = new System.Drawing.Point(536, 401);
            this.col2.MultiSelect = false;
            this.col2.Name = "col2";
            this.col2.Size = new System.Drawing.Size(444, 282);
            this.col2.TabIndex = 52;
            this.col2.UseCompatibleStateImageBehavior = false;
            this.col2.View = System.Windows.Forms.View.Details;
            this.col2.Visible = false;
            // 
            // columnHeader271
            // 
            this.columnHeader271.Width = 82;
            // 
            // columnHeader272
            // 
            this.columnHeader272.Width = 93;
            // 
            // columnHeader273
            // 
            this.columnHeader273.Width = 88;
            // 
            // columnHeader274
            // 
            this.columnHeader274.Width = 93;
            // 
            // col1
            // 
            this.col1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader267,
            this.columnHeader268,
            this.columnHeader269,
            this.columnHeader270});
            this.col1.FullRowSelect = true;
            this.col1.GridLines = true;
            this.col1.Location = new System.Drawing.Point(86, 401);
            this.col1.MultiSelect = false;
            this.col1.Name = "col1";
            this.col1.Size = new System.Drawing.Size(444, 282);
            this.col1.TabIndex = 51;
            this.col1.UseCompatibleStateImageBehavior = false;
            this.col1.View = System.Windows.Forms.View.Details;
            this.col1.Visible = false;
            // 
            // columnHeader267
            // 
            this.columnHeader267.Width = 79;
            // 
            // columnHeader268
            // 
            this.columnHeader268.Width = 89;
            // 
            // columnHeader269
            // 
            this.columnHeader269.Width = 97;
            // 
            // columnHeader270
            // 
            this.columnHeader270.Width = 109;
            // 
            // xpButton51
            // 
            this.xpButton51.Location = new System.Drawing.Point(215, 220);
            this.xpButton51.Name = "xpButton51";
            this.xpButton51.Size = new System.Drawing.Size(69, 23);
            this.xpButton51.TabIndex = 50;
            this.xpButton51.Text = "Coliziuni";
            this.xpButton51.UseVisualStyleBackColor = true;
            this.xpButton51.Click += new System.EventHandler(this.xpButton51_Click);
            // 
            // detaliat
            // 
            this.detaliat.AutoSize = true;
            this.detaliat.Location = new System.Drawing.Point(696, 50);
            this.detaliat.Name = "detaliat";
            this.detaliat.Size = new System.Drawing.Size(62, 17);
            this.detaliat.TabIndex = 49;
            this.detaliat.Text = "Detaliat";
            this.detaliat.UseVisualStyleBackColor = true;
            // 
            // sinteza
            // 
            this.sinteza.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader242,
            this.columnHeader243,
            this.columnHeader244,
            this.columnHeader245,
            this.columnHeader246,
            this.columnHeader247,
            this.columnHeader248,
            this.columnHeader249,
            this.columnHeader250,
            this.columnHeader251,
            this.columnHeader252});
            this.sinteza.FullRowSelect = true;
            this.sinteza.GridLines = true;
            this.sinteza.Location = new System.Drawing.Point(938, 68);
            this.sinteza.MultiSelect = false;
            this.sinteza.Name = "sinteza";
            this.sinteza.Size = new System.Drawing.Size(38, 31);
            this.sinteza.TabIndex = 48;
            this.sinteza.UseCompatibleStateImageBehavior = false;
            this.sinteza.View = System.Windows.Forms.View.Details;
            this.sinteza.Visible = false;
            // 
            // columnHeader242
            // 
            this.columnHeader242.Text = "car";
            this.columnHeader242.Width = 0;
            // 
            // columnHeader243
            // 
            this.columnHeader243.Text = "zi";
            this.columnHeader243.Width = 0;
            // 
            // columnHeader244
            // 
            this.columnHeader244.Text = "zile_lipsa";
            this.columnHeader244.Width = 0;
            // 
            // columnHeader245
            // 
            this.columnHeader245.Text = "indisponibil";
            this.columnHeader245.Width = 0;
            // 
            // columnHeader246
            // 
            this.columnHeader246.Text = "stationare";
            this.columnHeader246.Width = 0;
            // 
            // columnHeader247
            // 
            this.columnHeader247.Text = "deplasare";
            // 
            // columnHeader248
            // 
            this.columnHeader248.Text = "miscare";
            // 
            // columnHeader249
            // 
            this.columnHeader249.Text = "oprire";
            // 
            // columnHeader250
            // 
            this.columnHeader250.Text = "motor";
            this.columnHeader250.Width = 0;
            // 
            // columnHeader251
            // 
            this.columnHeader251.Text = "distanta";
            this.columnHeader251.Width = 0;
            // 
            // columnHeader252
            // 
            this.columnHeader252.Text = "consum";
            this.columnHeader252.Width = 0;
            // 
            // xpButton45
            // 
            this.xpButton45.Location = new System.Drawing.Point(694, 27);
            this.xpButton45.Name = "xpButton45";
            this.xpButton45.Size = new System.Drawing.Size(69, 24);
            this.xpButton45.TabIndex = 47;
            this.xpButton45.Text = "Day-by-Day";
            this.xpButton45.UseVisualStyleBackColor = true;
            this.xpButton45.Click += new System.EventHandler(this.xpButton45_Click);
            // 
            // label123
            // 
            this.label123.AutoSize = true;
            this.label123.Location = new System.Drawing.Point(735, 178);
            this.label123.Name = "label123";
            this.label123.Size = new System.Drawing.Size(24, 13);
            this.label123.TabIndex = 46;
            this.label123.Text = "sec";
            // 
            // label107
            // 
            this.label107.AutoSize = true;
            this.label107.Location = new System.Drawing.Point(735, 156);
            this.label107.Name = "label107";
            this.label107.Size = new System.Drawing.Size(15, 13);
            this.label107.TabIndex = 46;
            this.label107.Text = "m";
            // 
            // label106
            // 
            this.label106.AutoSize = true;
            this.label106.Location = new System.Drawing.Point(735, 134);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(33, 13);
            this.label106.TabIndex = 46;
            this.label106.Text = "Km/h";
            // 
            // label105
            // 
            this.label105.AutoSize = true;
            this.label105.Location = new System.Drawing.Point(735, 113);
            this.label105.Name = "label105";
            this.label105.Size = new System.Drawing.Size(12, 13);
            this.label105.TabIndex = 46;
            this.label105.Text = "s";
            // 
            // label104
            // 
            this.label104.AutoSize = true;
            this.label104.Location = new System.Drawing.Point(735, 93);
            this.label104.Name = "label104";
            this.label104.Size = new System.Drawing.Size(15, 13);
            this.label104.TabIndex = 46;
            this.label104.Text = "m";
            // 
            // label103
            // 
            this.label103.AutoSize = true;
            this.label103.Location = new System.Drawing.Point(735, 72);
            this.label103.Name = "label103";
            this.label103.Size = new System.Drawing.Size(15, 13);
            this.label103.TabIndex = 46;
            this.label103.Text = "m";
            // 
            // dist_adresa
            // 
            this.dist_adresa.Location = new System.Drawing.Point(667, 68);
            this.dist_adresa.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.dist_adresa.Name = "dist_adresa";
            this.dist_adresa.Size = new System.Drawing.Size(67, 20);
            this.dist_adresa.TabIndex = 45;
            this.dist_adresa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.dist_adresa.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // vit_med
            // 
            this.vit_med.Location = new System.Drawing.Point(667, 131);
            this.vit_med.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.vit_med.Name = "vit_med";
            this.vit_med.Size = new System.Drawing.Size(67, 20);
            this.vit_med.TabIndex = 45;
            this.vit_med.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.vit_med.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // dist_parcursa
            // 
            this.dist_parcursa.Location = new System.Drawing.Point(667, 89);
            this.dist_parcursa.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.dist_parcursa.Name = "dist_parcursa";
            this.dist_parcursa.Size = new System.Drawing.Size(67, 20);
            this.dist_parcursa.TabIndex = 45;
            this.dist_parcursa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.dist_parcursa.Value = new decimal(new int[] {
            75,
            0,
            0,
            0});
            // 
            // durstat
            // 
            this.durstat.Location = new System.Drawing.Point(667, 174);
            this.durstat.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.durstat.Minimum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.durstat.Name = "durstat";
            this.durstat.Size = new System.Drawing.Size(67, 20);
            this.durstat.TabIndex = 45;
            this.durstat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.durstat.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            // 
            // dist_ld
            // 
            this.dist_ld.Location = new System.Drawing.Point(667, 152);
            this.dist_ld.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.dist_ld.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.dist_ld.Name = "dist_ld";
            this.dist_ld.Size = new System.Drawing.Size(67, 20);
            this.dist_ld.TabIndex = 45;
            this.dist_ld.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.dist_ld.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // timp_depls
            // 
            this.timp_depls.Location = new System.Drawing.Point(667, 110);
            this.timp_depls.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.timp_depls.Name = "timp_depls";
            this.timp_depls.Size = new System.Drawing.Size(67, 20);
            this.timp_depls.TabIndex = 45;
            this.timp_depls.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.timp_depls.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            // 
            // cb_durstat
            // 
            this.cb_durstat.AutoSize = true;
            this.cb_durstat.Location = new System.Drawing.Point(467, 177);
            this.cb_durstat.Name = "cb_durstat";
            this.cb_durstat.Size = new System.Drawing.Size(15, 14);
            this.cb_durstat.TabIndex = 44;
            this.cb_durstat.UseVisualStyleBackColor = true;
            // 
            // cb_distld
            // 
            this.cb_distld.AutoSize = true;
            this.cb_distld.Checked = true;
            this.cb_distld.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_distld.Location = new System.Drawing.Point(467, 155);
            this.cb_distld.Name = "cb_distld";
            this.cb_distld.Size = new System.Drawing.Size(15, 14);
            this.cb_distld.TabIndex = 44;
            this.cb_distld.UseVisualStyleBackColor = true;
            // 
            // cb_vitm
            // 
            this.cb_vitm.AutoSize = true;
            this.cb_vitm.Location = new System.Drawing.Point(467, 134);
            this.cb_vitm.Name = "cb_vitm";
            this.cb_vitm.Size = new System.Drawing.Size(15, 14);
            this.cb_vitm.TabIndex = 44;
            this.cb_vitm.UseVisualStyleBackColor = true;
            // 
            // cb_distp
            // 
            this.cb_distp.AutoSize = true;
            this.cb_distp.Location = new System.Drawing.Point(467, 92);
            this.cb_distp.Name = "cb_distp";
            this.cb_distp.Size = new System.Drawing.Size(15, 14);
            this.cb_distp.TabIndex = 44;
            this.cb_distp.UseVisualStyleBackColor = true;
            // 
            // cb_depls
            // 
            this.cb_depls.AutoSize = true;
            this.cb_depls.Checked = true;
            this.cb_depls.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_depls.Location = new System.Drawing.Point(467, 113);
            this.cb_depls.Name = "cb_depls";
            this.cb_depls.Size = new System.Drawing.Size(15, 14);
            this.cb_depls.TabIndex = 44;
            this.cb_depls.UseVisualStyleBackColor = true;
            // 
            // cb_adresa
            // 
            this.cb_adresa.AutoSize = true;
            this.cb_adresa.Checked = true;
            this.cb_adresa.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_adresa.Location = new System.Drawing.Point(467, 71);
            this.cb_adresa.Name = "cb_adresa";
            this.cb_adresa.Size = new System.Drawing.Size(15, 14);
            this.cb_adresa.TabIndex = 44;
            this.cb_adresa.UseVisualStyleBackColor = true;
            // 
            // xpButton36
            // 
            this.xpButton36.Location = new System.Drawing.Point(911, 29);
            this.xpButton36.Name = "xpButton36";
            this.xpButton36.Size = new System.Drawing.Size(69, 24);
            this.xpButton36.TabIndex = 43;
            this.xpButton36.Text = "TestC";
            this.xpButton36.UseVisualStyleBackColor = true;
            this.xpButton36.Click += new System.EventHandler(this.xpButton36_Click);
            // 
            // kmltext
            // 
            this.kmltext.Location = new System.Drawing.Point(887, 171);
            this.kmltext.Name = "kmltext";
            this.kmltext.Size = new System.Drawing.Size(28, 21);
            this.kmltext.TabIndex = 42;
            this.kmltext.Text = "";
            this.kmltext.Visible = false;
            // 
            // xpButton32
            // 
            this.xpButton32.Location = new System.Drawing.Point(911, 5);
            this.xpButton32.Name = "xpButton32";
            this.xpButton32.Size = new System.Drawing.Size(69, 24);
            this.xpButton32.TabIndex = 41;
            this.xpButton32.Text = "KML";
            this.xpButton32.UseVisualStyleBackColor = true;
            this.xpButton32.Click += new System.EventHandler(this.xpButton32_Click);
            // 
            // label96
            // 
            this.label96.Location = new System.Drawing.Point(464, 50);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(58, 16);
            this.label96.TabIndex = 40;
            this.label96.Text = "Filtre";
            // 
            // subgrup2
            // 
            this.subgrup2.BackColor = System.Drawing.Color.PapayaWhip;
            this.subgrup2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.subgrup2.ForeColor = System.Drawing.Color.Black;
            this.subgrup2.Location = new System.Drawing.Point(286, 29);
            this.subgrup2.Name = "subgrup2";
            this.subgrup2.Size = new System.Drawing.Size(152, 21);
            this.subgrup2.TabIndex = 37;
            this.subgrup2.SelectedIndexChanged += new System.EventHandler(this.subgrup2_SelectedIndexChanged);
            // 
            // grup2
            // 
            this.grup2.BackColor = System.Drawing.Color.PapayaWhip;
            this.grup2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.grup2.ForeColor = System.Drawing.Color.Black;
            this.grup2.Location = new System.Drawing.Point(286, 6);
            this.grup2.Name = "grup2";
            this.grup2.Size = new System.Drawing.Size(152, 21);
            this.grup2.TabIndex = 38;
            this.grup2.SelectedIndexChanged += new System.EventHandler(this.grup2_SelectedIndexChanged);
            // 
            // poz_car2
            // 
            this.poz_car2.BackColor = System.Drawing.Color.PapayaWhip;
            this.poz_car2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader54,
            this.columnHeader55});
            this.poz_car2.ForeColor = System.Drawing.Color.Black;
            this.poz_car2.FullRowSelect = true;
            this.poz_car2.GridLines = true;
            this.poz_car2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.poz_car2.Location = new System.Drawing.Point(8, 77);
            this.poz_car2.MultiSelect = false;
            this.poz_car2.Name = "poz_car2";
            this.poz_car2.Size = new System.Drawing.Size(186, 125);
            this.poz_car2.TabIndex = 34;
            this.poz_car2.UseCompatibleStateImageBehavior = false;
            this.poz_car2.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader54
            // 
            this.columnHeader54.Text = "Masina";
            this.columnHeader54.Width = 100;
            // 
            // columnHeader55
            // 
            this.columnHeader55.Text = "Count";
            // 
            // xpButton8
            // 
            this.xpButton8.Location = new System.Drawing.Point(100, 51);
            this.xpButton8.Name = "xpButton8";
            this.xpButton8.Size = new System.Drawing.Size(94, 24);
            this.xpButton8.TabIndex = 36;
            this.xpButton8.Text = "Generate";
            this.xpButton8.Click += new System.EventHandler(this.xpButton8_Click);
            // 
            // pozstatto
            // 
            this.pozstatto.CustomFormat = "dd-MMM-yyyy";
            this.pozstatto.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.pozstatto.Location = new System.Drawing.Point(102, 28);
            this.pozstatto.Name = "pozstatto";
            this.pozstatto.Size = new System.Drawing.Size(92, 20);
            this.pozstatto.TabIndex = 33;
            // 
            // xpButton44
            // 
            this.xpButton44.Location = new System.Drawing.Point(694, 2);
            this.xpButton44.Name = "xpButton44";
            this.xpButton44.Size = new System.Drawing.Size(69, 24);
            this.xpButton44.TabIndex = 18;
            this.xpButton44.Text = "ALL-in-ONE";
            this.xpButton44.Click += new System.EventHandler(this.xpButton44_Click);
            // 
            // points_car2
            // 
            this.points_car2.BackColor = System.Drawing.Color.PapayaWhip;
            this.points_car2.CheckBoxes = true;
            this.points_car2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader14,
            this.columnHeader15});
            this.points_car2.ForeColor = System.Drawing.Color.Black;
            this.points_car2.FullRowSelect = true;
            this.points_car2.GridLines = true;
            this.points_car2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.points_car2.Location = new System.Drawing.Point(290, 69);
            this.points_car2.MultiSelect = false;
            this.points_car2.Name = "points_car2";
            this.points_car2.Size = new System.Drawing.Size(148, 150);
            this.points_car2.TabIndex = 10;
            this.points_car2.UseCompatibleStateImageBehavior = false;
            this.points_car2.View = System.Windows.Forms.View.Details;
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
            // checkBox3
            // 
            this.checkBox3.Location = new System.Drawing.Point(291, 53);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(16, 14);
            this.checkBox3.TabIndex = 17;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // points_list
            // 
            this.points_list.BackColor = System.Drawing.Color.PapayaWhip;
            this.points_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader413,
            this.columnHeader414,
            this.columnHeader415,
            this.columnHeader416,
            this.columnHeader417,
            this.columnHeader418,
            this.columnHeader16,
            this.columnHeader17,
            this.columnHeader18,
            this.columnHeader19,
            this.columnHeader231});
            this.points_list.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.points_list.FullRowSelect = true;
            this.points_list.GridLines = true;
            this.points_list.Location = new System.Drawing.Point(0, 248);
            this.points_list.MultiSelect = false;
            this.points_list.Name = "points_list";
            this.points_list.Size = new System.Drawing.Size(984, 444);
            this.points_list.TabIndex = 16;
            this.points_list.UseCompatibleStateImageBehavior = false;
            this.points_list.View = System.Windows.Forms.View.Details;
            this.points_list.DoubleClick += new System.EventHandler(this.points_list_DoubleClick);
            // 
            // columnHeader413
            // 
            this.columnHeader413.Text = "Car";
            // 
            // columnHeader414
            // 
            this.columnHeader414.Text = "From";
            // 
            // columnHeader415
            // 
            this.columnHeader415.Text = "To";
            // 
            // columnHeader416
            // 
            this.columnHeader416.Text = "poz";
            this.columnHeader416.Width = 170;
            // 
            // columnHeader417
            // 
            this.columnHeader417.Text = "pdi";
            this.columnHeader417.Width = 170;
            // 
            // columnHeader418
            // 
            this.columnHeader418.Text = "str";
            this.columnHeader418.Width = 170;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "km";
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "durata";
            this.columnHeader17.Width = 0;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "ll";
            this.columnHeader18.Width = 0;
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "client";
            this.columnHeader19.Width = 0;
            // 
            // columnHeader231
            // 
            this.columnHeader231.Text = "adresa";
            this.columnHeader231.Width = 200;
            // 
            // points_from
            // 
            this.points_from.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
            this.points_from.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.points_from.Location = new System.Drawing.Point(520, 5);
            this.points_from.Name = "points_from";
            this.points_from.Size = new System.Drawing.Size(168, 20);
            this.points_from.TabIndex = 15;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(341, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 12);
            this.label4.TabIndex = 12;
            this.label4.Text = "Cars";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label56
            // 
            this.label56.Location = new System.Drawing.Point(464, 31);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(50, 12);
            this.label56.TabIndex = 11;
            this.label56.Text = "Pana la";
            this.label56.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label122
            // 
            this.label122.Location = new System.Drawing.Point(481, 177);
            this.label122.Name = "label122";
            this.label122.Size = new System.Drawing.Size(184, 15);
            this.label122.TabIndex = 13;
            this.label122.Text = "Durata stationare";
            this.label122.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label101
            // 
            this.label101.Location = new System.Drawing.Point(481, 155);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(184, 15);
            this.label101.TabIndex = 13;
            this.label101.Text = "Distanta in linie dreapta mai mica de:";
            this.label101.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label100
            // 
            this.label100.Location = new System.Drawing.Point(481, 134);
            this.label100.Name = "label100";
            this.label100.Size = new System.Drawing.Size(184, 15);
            this.label100.TabIndex = 13;
            this.label100.Text = "Viteza medie mai mica de:";
            this.label100.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label99
            // 
            this.label99.Location = new System.Drawing.Point(481, 113);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(184, 15);
            this.label99.TabIndex = 13;
            this.label99.Text = "Durata deplasarii mai mica de:";
            this.label99.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label98
            // 
            this.label98.Location = new System.Drawing.Point(481, 92);
            this.label98.Name = "label98";
            this.label98.Size = new System.Drawing.Size(184, 15);
            this.label98.TabIndex = 13;
            this.label98.Text = "Distanta parcursa mai mica de:";
            this.label98.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label97
            // 
            this.label97.Location = new System.Drawing.Point(481, 71);
            this.label97.Name = "label97";
            this.label97.Size = new System.Drawing.Size(184, 15);
            this.label97.TabIndex = 13;
            this.label97.Text = "Aceeasi adresa la mai putin de:";
            this.label97.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label57
            // 
            this.label57.Location = new System.Drawing.Point(464, 9);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(50, 12);
            this.label57.TabIndex = 13;
            this.label57.Text = "De la";
            this.label57.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // points_to
            // 
            this.points_to.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
            this.points_to.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.points_to.Location = new System.Drawing.Point(520, 27);
            this.points_to.Name = "points_to";
            this.points_to.Size = new System.Drawing.Size(168, 20);
            this.points_to.TabIndex = 14;
            // 
            // label22
            // 
            this.label22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label22.Location = new System.Drawing.Point(467, 197);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(513, 40);
            this.label22.TabIndex = 35;
            this.label22.Text = "Acest modul necesita adresele stationarilor. Pentru a gasi aceste adrese alegeti " +
    "masinile dorite din lista masini din stanga si apoi folositi butonul `Generate` " +
    "din dreapta";
            // 
            // pozstatfrom
            // 
            this.pozstatfrom.CustomFormat = "dd-MMM-yyyy";
            this.pozstatfrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.pozstatfrom.Location = new System.Drawing.Point(102, 6);
            this.pozstatfrom.Name = "pozstatfrom";
            this.pozstatfrom.Size = new System.Drawing.Size(92, 20);
            this.pozstatfrom.TabIndex = 33;
            // 
            // intermediare
            // 
            this.intermediare.CustomFormat = "dd-MMM-yyyy";
            this.intermediare.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.intermediare.Location = new System.Drawing.Point(100, 203);
            this.intermediare.Name = "intermediare";
            this.intermediare.Size = new System.Drawing.Size(92, 20);
            this.intermediare.TabIndex = 33;
            // 
            // carcur
            // 
            this.carcur.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.carcur.Location = new System.Drawing.Point(77, 223);
            this.carcur.Name = "carcur";
            this.carcur.Size = new System.Drawing.Size(132, 18);
            this.carcur.TabIndex = 35;
            this.carcur.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(209, 31);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(75, 16);
            this.label6.TabIndex = 39;
            this.label6.Text = "Subgroup";
            // 
            // label58
            // 
            this.label58.Location = new System.Drawing.Point(209, 8);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(58, 16);
            this.label58.TabIndex = 40;
            this.label58.Text = "Group";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(3, 54);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(94, 16);
            this.label21.TabIndex = 35;
            this.label21.Text = "Adrese stationari";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label120
            // 
            this.label120.Location = new System.Drawing.Point(10, 28);
            this.label120.Name = "label120";
            this.label120.Size = new System.Drawing.Size(50, 20);
            this.label120.TabIndex = 35;
            this.label120.Text = "Pana la:";
            this.label120.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label119
            // 
            this.label119.Location = new System.Drawing.Point(10, 6);
            this.label119.Name = "label119";
            this.label119.Size = new System.Drawing.Size(50, 20);
            this.label119.TabIndex = 35;
            this.label119.Text = "De la:";
            this.label119.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label121
            // 
            this.label121.Location = new System.Drawing.Point(0, 205);
            this.label121.Name = "label121";
            this.label121.Size = new System.Drawing.Size(90, 16);
            this.label121.TabIndex = 35;
            this.label121.Text = "Ziua in lucru";
            this.label121.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label102
            // 
            this.label102.Location = new System.Drawing.Point(0, 223);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(88, 18);
            this.label102.TabIndex = 35;
            this.label102.Text = "Masina In lucru";
            this.label102.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label109
            // 
            this.label109.AutoSize = true;
            this.label109.Location = new System.Drawing.Point(287, 226);
            this.label109.Name = "label109";
            this.label109.Size = new System.Drawing.Size(93, 13);
            this.label109.TabIndex = 53;
            this.label109.Text = "Distanta relevanta";
            // 
            // label118
            // 
            this.label118.AutoSize = true;
            this.label118.Location = new System.Drawing.Point(423, 226);
            this.label118.Name = "label118";
            this.label118.Size = new System.Drawing.Size(29, 13);
            this.label118.TabIndex = 55;
            this.label118.Text = "metri";
            // 
            // tabPageSENZ
            // 
            this.tabPageSENZ.BackColor = System.Drawing.Color.Gainsboro;
            this.tabPageSENZ.Controls.Add(this.xpButton56);
            this.tabPageSENZ.Controls.Add(this.xpButton43);
            this.tabPageSENZ.Controls.Add(this.lunisenz);
            this.tabPageSENZ.Controls.Add(this.alteled_chb);
            this.tabPageSENZ.Controls.Add(this.pompad_chb);
            this.tabPageSENZ.Controls.Add(this.marfad_chb);
            this.tabPageSENZ.Controls.Add(this.benzinad_chb);
            this.tabPageSENZ.Controls.Add(this.motord_chb);
            this.tabPageSENZ.Controls.Add(this.altelei_chb);
            this.tabPageSENZ.Controls.Add(this.pompai_chb);
            this.tabPageSENZ.Controls.Add(this.marfai_chb);
            this.tabPageSENZ.Controls.Add(this.benzinai_chb);
            this.tabPageSENZ.Controls.Add(this.motori_chb);
            this.tabPageSENZ.Controls.Add(this.altele_chb);
            this.tabPageSENZ.Controls.Add(this.pompa_chb);
            this.tabPageSENZ.Controls.Add(this.marfa_chb);
            this.tabPageSENZ.Controls.Add(this.benzina_chb);
            this.tabPageSENZ.Controls.Add(this.motor_chb);
            this.tabPageSENZ.Controls.Add(this.xpButton27);
            this.tabPageSENZ.Controls.Add(this.xpButton26);
            this.tabPageSENZ.Controls.Add(this.label5);
            this.tabPageSENZ.Controls.Add(this.grupuri_geof);
            this.tabPageSENZ.Controls.Add(this.xpButton25);
            this.tabPageSENZ.Controls.Add(this.pozsenzfrom);
            this.tabPageSENZ.Controls.Add(this.intermediate);
            this.tabPageSENZ.Controls.Add(this.carcur2);
            this.tabPageSENZ.Controls.Add(this.label23);
            this.tabPageSENZ.Controls.Add(this.listView3_s);
            this.tabPageSENZ.Controls.Add(this.listView1_s);
            this.tabPageSENZ.Controls.Add(this.xpButton50);
            this.tabPageSENZ.Controls.Add(this.xpButton3);
            this.tabPageSENZ.Controls.Add(this.label7);
            this.tabPageSENZ.Controls.Add(this.points_car_s);
            this.tabPageSENZ.Controls.Add(this.checkBox4);
            this.tabPageSENZ.Controls.Add(this.interval_s);
            this.tabPageSENZ.Controls.Add(this.label8);
            this.tabPageSENZ.Controls.Add(this.zile_s);
            this.tabPageSENZ.Controls.Add(this.from_s);
            this.tabPageSENZ.Controls.Add(this.to_s);
            this.tabPageSENZ.Controls.Add(this.label9);
            this.tabPageSENZ.Controls.Add(this.h1_s);
            this.tabPageSENZ.Controls.Add(this.h2_s);
            this.tabPageSENZ.Controls.Add(this.checkBox5);
            this.tabPageSENZ.Controls.Add(this.label10);
            this.tabPageSENZ.Controls.Add(this.listView2_s);
            this.tabPageSENZ.Controls.Add(this.xpButton4);
            this.tabPageSENZ.Controls.Add(this.label11);
            this.tabPageSENZ.Controls.Add(this.label12);
            this.tabPageSENZ.Controls.Add(this.label13);
            this.tabPageSENZ.Controls.Add(this.poz_cars);
            this.tabPageSENZ.Controls.Add(this.xpButton7);
            this.tabPageSENZ.Controls.Add(this.label20);
            this.tabPageSENZ.Controls.Add(this.pozsenzto);
            this.tabPageSENZ.Location = new System.Drawing.Point(4, 22);
            this.tabPageSENZ.Name = "tabPageSENZ";
            this.tabPageSENZ.Size = new System.Drawing.Size(984, 692);
            this.tabPageSENZ.TabIndex = 2;
            this.tabPageSENZ.Text = "Senzori";
            // 
            // xpButton56
            // 
            this.xpButton56.Location = new System.Drawing.Point(924, 397);
            this.xpButton56.Name = "xpButton56";
            this.xpButton56.Size = new System.Drawing.Size(57, 19);
            this.xpButton56.TabIndex = 51;
            this.xpButton56.Text = "Activitate";
            this.xpButton56.UseVisualStyleBackColor = true;
            this.xpButton56.Click += new System.EventHandler(this.xpButton56_Click);
            // 
            // xpButton43
            // 
            this.xpButton43.Location = new System.Drawing.Point(410, 117);
            this.xpButton43.Name = "xpButton43";
            this.xpButton43.Size = new System.Drawing.Size(76, 22);
            this.xpButton43.TabIndex = 50;
            this.xpButton43.Text = "Raport lunar";
            this.xpButton43.UseVisualStyleBackColor = true;
            this.xpButton43.Click += new System.EventHandler(this.xpButton43_Click);
            // 
            // lunisenz
            // 
            this.lunisenz.CustomFormat = "MMM-yyyy";
            this.lunisenz.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.lunisenz.Location = new System.Drawing.Point(490, 118);
            this.lunisenz.Name = "lunisenz";
            this.lunisenz.Size = new System.Drawing.Size(74, 20);
            this.lunisenz.TabIndex = 49;
            // 
            // alteled_chb
            // 
            this.alteled_chb.AutoSize = true;
            this.alteled_chb.Checked = true;
            this.alteled_chb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.alteled_chb.Location = new System.Drawing.Point(212, 583);
            this.alteled_chb.Name = "alteled_chb";
            this.alteled_chb.Size = new System.Drawing.Size(64, 17);
            this.alteled_chb.TabIndex = 48;
            this.alteled_chb.Text = "Deschis";
            this.alteled_chb.UseVisualStyleBackColor = true;
            // 
            // pompad_chb
            // 
            this.pompad_chb.AutoSize = true;
            this.pompad_chb.Checked = true;
            this.pompad_chb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pompad_chb.Location = new System.Drawing.Point(212, 569);
            this.pompad_chb.Name = "pompad_chb";
            this.pompad_chb.Size = new System.Drawing.Size(64, 17);
            this.pompad_chb.TabIndex = 48;
            this.pompad_chb.Text = "Deschis";
            this.pompad_chb.UseVisualStyleBackColor = true;
            // 
            // marfad_chb
            // 
            this.marfad_chb.AutoSize = true;
            this.marfad_chb.Checked = true;
            this.marfad_chb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.marfad_chb.Location = new System.Drawing.Point(212, 555);
            this.marfad_chb.Name = "marfad_chb";
            this.marfad_chb.Size = new System.Drawing.Size(64, 17);
            this.marfad_chb.TabIndex = 48;
            this.marfad_chb.Text = "Deschis";
            this.marfad_chb.UseVisualStyleBackColor = true;
            // 
            // benzinad_chb
            // 
            this.benzinad_chb.AutoSize = true;
            this.benzinad_chb.Checked = true;
            this.benzinad_chb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.benzinad_chb.Location = new System.Drawing.Point(212, 541);
            this.benzinad_chb.Name = "benzinad_chb";
            this.benzinad_chb.Size = new System.Drawing.Size(64, 17);
            this.benzinad_chb.TabIndex = 48;
            this.benzinad_chb.Text = "Deschis";
            this.benzinad_chb.UseVisualStyleBackColor = true;
            // 
            // motord_chb
            // 
            this.motord_chb.AutoSize = true;
            this.motord_chb.Checked = true;
            this.motord_chb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.motord_chb.Location = new System.Drawing.Point(212, 527);
            this.motord_chb.Name = "motord_chb";
            this.motord_chb.Size = new System.Drawing.Size(64, 17);
            this.motord_chb.TabIndex = 48;
            this.motord_chb.Text = "Deschis";
            this.motord_chb.UseVisualStyleBackColor = true;
            // 
            // altelei_chb
            // 
            this.altelei_chb.AutoSize = true;
            this.altelei_chb.Checked = true;
            this.altelei_chb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.altelei_chb.Location = new System.Drawing.Point(143, 583);
            this.altelei_chb.Name = "altelei_chb";
            this.altelei_chb.Size = new System.Drawing.Size(54, 17);
            this.altelei_chb.TabIndex = 48;
            this.altelei_chb.Text = "Inchis";
            this.altelei_chb.UseVisualStyleBackColor = true;
            // 
            // pompai_chb
            // 
            this.pompai_chb.AutoSize = true;
            this.pompai_chb.Checked = true;
            this.pompai_chb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pompai_chb.Location = new System.Drawing.Point(143, 569);
            this.pompai_chb.Name = "pompai_chb";
            this.pompai_chb.Size = new System.Drawing.Size(54, 17);
            this.pompai_chb.TabIndex = 48;
            this.pompai_chb.Text = "Inchis";
            this.pompai_chb.UseVisualStyleBackColor = true;
            // 
            // marfai_chb
            // 
            this.marfai_chb.AutoSize = true;
            this.marfai_chb.Checked = true;
            this.marfai_chb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.marfai_chb.Location = new System.Drawing.Point(143, 555);
            this.marfai_chb.Name = "marfai_chb";
            this.marfai_chb.Size = new System.Drawing.Size(54, 17);
            this.marfai_chb.TabIndex = 48;
            this.marfai_chb.Text = "Inchis";
            this.marfai_chb.UseVisualStyleBackColor = true;
            // 
            // benzinai_chb
            // 
            this.benzinai_chb.AutoSize = true;
            this.benzinai_chb.Checked = true;
            this.benzinai_chb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.benzinai_chb.Location = new System.Drawing.Point(143, 541);
            this.benzinai_chb.Name = "benzinai_chb";
            this.benzinai_chb.Size = new System.Drawing.Size(54, 17);
            this.benzinai_chb.TabIndex = 48;
            this.benzinai_chb.Text = "Inchis";
            this.benzinai_chb.UseVisualStyleBackColor = true;
            // 
            // motori_chb
            // 
            this.motori_chb.AutoSize = true;
            this.motori_chb.Checked = true;
            this.motori_chb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.motori_chb.Location = new System.Drawing.Point(143, 527);
            this.motori_chb.Name = "motori_chb";
            this.motori_chb.Size = new System.Drawing.Size(54, 17);
            this.motori_chb.TabIndex = 48;
            this.motori_chb.Text = "Inchis";
            this.motori_chb.UseVisualStyleBackColor = true;
            // 
            // altele_chb
            // 
            this.altele_chb.AutoSize = true;
            this.altele_chb.Checked = true;
            this.altele_chb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.altele_chb.Location = new System.Drawing.Point(11, 583);
            this.altele_chb.Name = "altele_chb";
            this.altele_chb.Size = new System.Drawing.Size(52, 17);
            this.altele_chb.TabIndex = 48;
            this.altele_chb.Text = "Altele";
            this.altele_chb.UseVisualStyleBackColor = true;
            // 
            // pompa_chb
            // 
            this.pompa_chb.AutoSize = true;
            this.pompa_chb.Checked = true;
            this.pompa_chb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pompa_chb.Location = new System.Drawing.Point(11, 569);
            this.pompa_chb.Name = "pompa_chb";
            this.pompa_chb.Size = new System.Drawing.Size(59, 17);
            this.pompa_chb.TabIndex = 48;
            this.pompa_chb.Text = "Pompa";
            this.pompa_chb.UseVisualStyleBackColor = true;
            // 
            // marfa_chb
            // 
            this.marfa_chb.AutoSize = true;
            this.marfa_chb.Checked = true;
            this.marfa_chb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.marfa_chb.Location = new System.Drawing.Point(11, 555);
            this.marfa_chb.Name = "marfa_chb";
            this.marfa_chb.Size = new System.Drawing.Size(53, 17);
            this.marfa_chb.TabIndex = 48;
            this.marfa_chb.Text = "Marfa";
            this.marfa_chb.UseVisualStyleBackColor = true;
            // 
            // benzina_chb
            // 
            this.benzina_chb.AutoSize = true;
            this.benzina_chb.Checked = true;
            this.benzina_chb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.benzina_chb.Location = new System.Drawing.Point(11, 541);
            this.benzina_chb.Name = "benzina_chb";
            this.benzina_chb.Size = new System.Drawing.Size(64, 17);
            this.benzina_chb.TabIndex = 48;
            this.benzina_chb.Text = "Benzina";
            this.benzina_chb.UseVisualStyleBackColor = true;
            // 
            // motor_chb
            // 
            this.motor_chb.AutoSize = true;
            this.motor_chb.Checked = true;
            this.motor_chb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.motor_chb.Location = new System.Drawing.Point(11, 527);
            this.motor_chb.Name = "motor_chb";
            this.motor_chb.Size = new System.Drawing.Size(53, 17);
            this.motor_chb.TabIndex = 48;
            this.motor_chb.Text = "Motor";
            this.motor_chb.UseVisualStyleBackColor = true;
            // 
            // xpButton27
            // 
            this.xpButton27.Location = new System.Drawing.Point(0, 600);
            this.xpButton27.Name = "xpButton27";
            this.xpButton27.Size = new System.Drawing.Size(276, 22);
            this.xpButton27.TabIndex = 47;
            this.xpButton27.Text = "Vizualizare senzori vs. grup zone";
            this.xpButton27.UseVisualStyleBackColor = true;
            this.xpButton27.Click += new System.EventHandler(this.xpButton27_Click);
            // 
            // xpButton26
            // 
            this.xpButton26.Location = new System.Drawing.Point(0, 499);
            this.xpButton26.Name = "xpButton26";
            this.xpButton26.Size = new System.Drawing.Size(276, 22);
            this.xpButton26.TabIndex = 46;
            this.xpButton26.Text = "Raport senzori vs. grup zone";
            this.xpButton26.UseVisualStyleBackColor = true;
            this.xpButton26.Click += new System.EventHandler(this.xpButton26_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(53, 476);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 13);
            this.label5.TabIndex = 45;
            this.label5.Text = "Grup de zone";
            // 
            // grupuri_geof
            // 
            this.grupuri_geof.FormattingEnabled = true;
            this.grupuri_geof.Location = new System.Drawing.Point(134, 472);
            this.grupuri_geof.Name = "grupuri_geof";
            this.grupuri_geof.Size = new System.Drawing.Size(140, 21);
            this.grupuri_geof.TabIndex = 44;
            // 
            // xpButton25
            // 
            this.xpButton25.Location = new System.Drawing.Point(58, 448);
            this.xpButton25.Name = "xpButton25";
            this.xpButton25.Size = new System.Drawing.Size(216, 22);
            this.xpButton25.TabIndex = 40;
            this.xpButton25.Text = "Deplasare vs. Senzori";
            this.xpButton25.UseVisualStyleBackColor = true;
            this.xpButton25.Click += new System.EventHandler(this.xpButton25_Click);
            // 
            // pozsenzfrom
            // 
            this.pozsenzfrom.CustomFormat = "dd-MMM-yyyy";
            this.pozsenzfrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.pozsenzfrom.Location = new System.Drawing.Point(732, 4);
            this.pozsenzfrom.Name = "pozsenzfrom";
            this.pozsenzfrom.Size = new System.Drawing.Size(92, 20);
            this.pozsenzfrom.TabIndex = 38;
            // 
            // intermediate
            // 
            this.intermediate.CustomFormat = "dd-MMM-yyyy";
            this.intermediate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.intermediate.Location = new System.Drawing.Point(638, 70);
            this.intermediate.Name = "intermediate";
            this.intermediate.Size = new System.Drawing.Size(92, 20);
            this.intermediate.TabIndex = 37;
            // 
            // carcur2
            // 
            this.carcur2.Location = new System.Drawing.Point(640, 50);
            this.carcur2.Name = "carcur2";
            this.carcur2.Size = new System.Drawing.Size(84, 18);
            this.carcur2.TabIndex = 39;
            this.carcur2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label23
            // 
            this.label23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label23.Location = new System.Drawing.Point(408, 6);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(214, 72);
            this.label23.TabIndex = 36;
            this.label23.Text = "Acest modul necesita adresele senzorilor. Pentru a gasi aceste adrese alegeti mas" +
    "inile dorite din lista de masini si zilele dorite din lista de zile apoi folosit" +
    "i butonul `Generate` din dreapta";
            // 
            // listView3_s
            // 
            this.listView3_s.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader22,
            this.columnHeader30,
            this.columnHeader31,
            this.columnHeader165});
            this.listView3_s.FullRowSelect = true;
            this.listView3_s.GridLines = true;
            this.listView3_s.Location = new System.Drawing.Point(280, 422);
            this.listView3_s.MultiSelect = false;
            this.listView3_s.Name = "listView3_s";
            this.listView3_s.Size = new System.Drawing.Size(701, 268);
            this.listView3_s.TabIndex = 35;
            this.listView3_s.UseCompatibleStateImageBehavior = false;
            this.listView3_s.View = System.Windows.Forms.View.Details;
            this.listView3_s.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView3_s_MouseDoubleClick);
            // 
            // columnHeader22
            // 
            this.columnHeader22.Text = "Car";
            // 
            // columnHeader30
            // 
            this.columnHeader30.Text = "Activitate detaliata senzori";
            this.columnHeader30.Width = 300;
            // 
            // columnHeader31
            // 
            this.columnHeader31.Text = "Sinteza senzori";
            this.columnHeader31.Width = 180;
            // 
            // columnHeader165
            // 
            this.columnHeader165.Text = "pozitii";
            this.columnHeader165.Width = 0;
            // 
            // listView1_s
            // 
            this.listView1_s.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader37,
            this.columnHeader38,
            this.columnHeader39,
            this.columnHeader40});
            this.listView1_s.FullRowSelect = true;
            this.listView1_s.GridLines = true;
            this.listView1_s.Location = new System.Drawing.Point(4, 150);
            this.listView1_s.MultiSelect = false;
            this.listView1_s.Name = "listView1_s";
            this.listView1_s.Size = new System.Drawing.Size(270, 266);
            this.listView1_s.TabIndex = 33;
            this.listView1_s.UseCompatibleStateImageBehavior = false;
            this.listView1_s.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader37
            // 
            this.columnHeader37.Text = "Car";
            // 
            // columnHeader38
            // 
            this.columnHeader38.Text = "ZI";
            // 
            // columnHeader39
            // 
            this.columnHeader39.Text = "De la";
            // 
            // columnHeader40
            // 
            this.columnHeader40.Text = "Pana la";
            // 
            // xpButton50
            // 
            this.xpButton50.Location = new System.Drawing.Point(80, 124);
            this.xpButton50.Name = "xpButton50";
            this.xpButton50.Size = new System.Drawing.Size(70, 22);
            this.xpButton50.TabIndex = 32;
            this.xpButton50.Text = "GET_NEW";
            this.xpButton50.Click += new System.EventHandler(this.xpButton50_Click);
            // 
            // xpButton3
            // 
            this.xpButton3.Location = new System.Drawing.Point(3, 124);
            this.xpButton3.Name = "xpButton3";
            this.xpButton3.Size = new System.Drawing.Size(70, 22);
            this.xpButton3.TabIndex = 32;
            this.xpButton3.Text = "GET_OLD";
            this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(322, 5);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(38, 12);
            this.label7.TabIndex = 30;
            this.label7.Text = "Masini";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // points_car_s
            // 
            this.points_car_s.BackColor = System.Drawing.Color.PapayaWhip;
            this.points_car_s.CheckBoxes = true;
            this.points_car_s.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader41,
            this.columnHeader42});
            this.points_car_s.ForeColor = System.Drawing.Color.Black;
            this.points_car_s.FullRowSelect = true;
            this.points_car_s.GridLines = true;
            this.points_car_s.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.points_car_s.Location = new System.Drawing.Point(280, 19);
            this.points_car_s.MultiSelect = false;
            this.points_car_s.Name = "points_car_s";
            this.points_car_s.Size = new System.Drawing.Size(124, 126);
            this.points_car_s.TabIndex = 26;
            this.points_car_s.UseCompatibleStateImageBehavior = false;
            this.points_car_s.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader41
            // 
            this.columnHeader41.Text = "Masina";
            this.columnHeader41.Width = 100;
            // 
            // columnHeader42
            // 
            this.columnHeader42.Width = 0;
            // 
            // checkBox4
            // 
            this.checkBox4.Location = new System.Drawing.Point(284, 5);
            this.checkBox4.Name = "checkBox4";
        }
    }
}
