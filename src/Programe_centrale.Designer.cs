using Joaqs.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SELNODEX
{
    public partial class Programe_centrale : System.Windows.Forms.Form
    {
        #region cod generat de Designerul Windows Form
        /// <summary>
        /// Metodă necesară pentru funcţionarea Designerului - nu o modificaţi
        /// folosind editorul de coduri.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox32 = new System.Windows.Forms.GroupBox();
            this.label68 = new System.Windows.Forms.Label();
            this.xpButton69 = new Joaqs.UI.XpButton();
            this.date_genfp = new Joaqs.UI.XpDateTimePicker();
            this.groupBox31 = new System.Windows.Forms.GroupBox();
            this.date_fp = new Joaqs.UI.XpDateTimePicker();
            this.xpButton63 = new Joaqs.UI.XpButton();
            this.xpButton64 = new Joaqs.UI.XpButton();
            this.xpButton65 = new Joaqs.UI.XpButton();
            this.xpButton66 = new Joaqs.UI.XpButton();
            this.xpButton67 = new Joaqs.UI.XpButton();
            this.def_fp = new System.Windows.Forms.ListView();
            this.columnHeader477 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader478 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader479 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader482 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader483 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.xpButton68 = new Joaqs.UI.XpButton();
            this.label67 = new System.Windows.Forms.Label();
            this.h_from2 = new Joaqs.UI.XpDateTimePicker();
            this.label19 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.h_to2 = new Joaqs.UI.XpDateTimePicker();
            this.groupBox30 = new System.Windows.Forms.GroupBox();
            this.h_from1 = new Joaqs.UI.XpDateTimePicker();
            this.label69 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.h_to1 = new Joaqs.UI.XpDateTimePicker();
            this.xpButton70 = new Joaqs.UI.XpButton();
            this.temp_cbx_tfp = new Joaqs.UI.XpComboBox();
            this.label66 = new System.Windows.Forms.Label();
            this.xpButton60 = new Joaqs.UI.XpButton();
            this.xpButton61 = new Joaqs.UI.XpButton();
            this.selfp = new Joaqs.UI.XpButton();
            this.xpButton58 = new Joaqs.UI.XpButton();
            this.xpButton59 = new Joaqs.UI.XpButton();
            this.temp_fp = new System.Windows.Forms.ListView();
            this.columnHeader474 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader475 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader476 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader480 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader481 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.label63 = new System.Windows.Forms.Label();
            this.progs_group = new Joaqs.UI.XpComboBox();
            this.label64 = new System.Windows.Forms.Label();
            this.cars_group = new Joaqs.UI.XpComboBox();
            this.geofs_group = new Joaqs.UI.XpComboBox();
            this.label65 = new System.Windows.Forms.Label();
            this.day1 = new Joaqs.UI.XpDateTimePicker();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox29 = new System.Windows.Forms.GroupBox();
            this.xpButton62 = new Joaqs.UI.XpButton();
            this.xpButton50 = new Joaqs.UI.XpButton();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.button6 = new System.Windows.Forms.Button();
            this.label61 = new System.Windows.Forms.Label();
            this.def_cbx_progs = new Joaqs.UI.XpComboBox();
            this.xpButton52 = new Joaqs.UI.XpButton();
            this.def_progs = new System.Windows.Forms.ListView();
            this.columnHeader465 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader466 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader467 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader468 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader469 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader470 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader471 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader472 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader473 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.xpButton53 = new Joaqs.UI.XpButton();
            this.xpButton54 = new Joaqs.UI.XpButton();
            this.xpButton55 = new Joaqs.UI.XpButton();
            this.xpButton56 = new Joaqs.UI.XpButton();
            this.xpButton57 = new Joaqs.UI.XpButton();
            this.label62 = new System.Windows.Forms.Label();
            this.groupBox28 = new System.Windows.Forms.GroupBox();
            this.xpButton26 = new Joaqs.UI.XpButton();
            this.temp_cbx_prog = new Joaqs.UI.XpComboBox();
            this.xpButton27 = new Joaqs.UI.XpButton();
            this.label59 = new System.Windows.Forms.Label();
            this.allpoints_p = new System.Windows.Forms.ListView();
            this.columnHeader432 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader433 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader434 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader435 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader444 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader445 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader446 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader447 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader448 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.temp_point_p = new System.Windows.Forms.ListView();
            this.columnHeader449 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader450 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader458 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader459 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader460 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader461 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader462 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader463 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader464 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.xpButton47 = new Joaqs.UI.XpButton();
            this.label60 = new System.Windows.Forms.Label();
            this.xpButton48 = new Joaqs.UI.XpButton();
            this.xpButton49 = new Joaqs.UI.XpButton();
            this.selp = new Joaqs.UI.XpButton();
            this.xpButton51 = new Joaqs.UI.XpButton();
            this.xpButton71 = new Joaqs.UI.XpButton();
            this.groupBox32.SuspendLayout();
            this.groupBox31.SuspendLayout();
            this.groupBox30.SuspendLayout();
            this.groupBox29.SuspendLayout();
            this.groupBox28.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox32
            // 
            this.groupBox32.Controls.Add(this.xpButton71);
            this.groupBox32.Controls.Add(this.label68);
            this.groupBox32.Controls.Add(this.xpButton69);
            this.groupBox32.Controls.Add(this.date_genfp);
            this.groupBox32.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox32.Location = new System.Drawing.Point(702, 556);
            this.groupBox32.Name = "groupBox32";
            this.groupBox32.Size = new System.Drawing.Size(282, 57);
            this.groupBox32.TabIndex = 10;
            this.groupBox32.TabStop = false;
            this.groupBox32.Text = "Rapoarte";
            // 
            // label68
            // 
            this.label68.Location = new System.Drawing.Point(12, 24);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(26, 18);
            this.label68.TabIndex = 26;
            this.label68.Text = "Day";
            this.label68.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // xpButton69
            // 
            this.xpButton69.Location = new System.Drawing.Point(130, 20);
            this.xpButton69.Name = "xpButton69";
            this.xpButton69.Size = new System.Drawing.Size(61, 24);
            this.xpButton69.TabIndex = 25;
            this.xpButton69.Text = "Generate";
            this.xpButton69.Click += new System.EventHandler(this.xpButton69_Click);
            // 
            // date_genfp
            // 
            this.date_genfp.CustomFormat = "dd-MMM-yyyy";
            this.date_genfp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.date_genfp.Location = new System.Drawing.Point(38, 22);
            this.date_genfp.Name = "date_genfp";
            this.date_genfp.Size = new System.Drawing.Size(90, 20);
            this.date_genfp.TabIndex = 24;
            // 
            // groupBox31
            // 
            this.groupBox31.Controls.Add(this.date_fp);
            this.groupBox31.Controls.Add(this.xpButton63);
            this.groupBox31.Controls.Add(this.xpButton64);
            this.groupBox31.Controls.Add(this.xpButton65);
            this.groupBox31.Controls.Add(this.xpButton66);
            this.groupBox31.Controls.Add(this.xpButton67);
            this.groupBox31.Controls.Add(this.def_fp);
            this.groupBox31.Controls.Add(this.xpButton68);
            this.groupBox31.Controls.Add(this.label67);
            this.groupBox31.Controls.Add(this.h_from2);
            this.groupBox31.Controls.Add(this.label19);
            this.groupBox31.Controls.Add(this.label71);
            this.groupBox31.Controls.Add(this.h_to2);
            this.groupBox31.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox31.Location = new System.Drawing.Point(702, 288);
            this.groupBox31.Name = "groupBox31";
            this.groupBox31.Size = new System.Drawing.Size(282, 268);
            this.groupBox31.TabIndex = 9;
            this.groupBox31.TabStop = false;
            this.groupBox31.Text = "FP";
            // 
            // date_fp
            // 
            this.date_fp.CustomFormat = "dd-MMM-yyyy";
            this.date_fp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.date_fp.Location = new System.Drawing.Point(24, 243);
            this.date_fp.Name = "date_fp";
            this.date_fp.Size = new System.Drawing.Size(90, 20);
            this.date_fp.TabIndex = 23;
            // 
            // xpButton63
            // 
            this.xpButton63.Location = new System.Drawing.Point(156, 241);
            this.xpButton63.Name = "xpButton63";
            this.xpButton63.Size = new System.Drawing.Size(36, 24);
            this.xpButton63.TabIndex = 20;
            this.xpButton63.Text = "Save";
            this.xpButton63.Click += new System.EventHandler(this.xpButton63_Click);
            // 
            // xpButton64
            // 
            this.xpButton64.Location = new System.Drawing.Point(192, 241);
            this.xpButton64.Name = "xpButton64";
            this.xpButton64.Size = new System.Drawing.Size(38, 24);
            this.xpButton64.TabIndex = 18;
            this.xpButton64.Text = "Del";
            this.xpButton64.Click += new System.EventHandler(this.xpButton64_Click);
            // 
            // xpButton65
            // 
            this.xpButton65.Location = new System.Drawing.Point(116, 241);
            this.xpButton65.Name = "xpButton65";
            this.xpButton65.Size = new System.Drawing.Size(40, 24);
            this.xpButton65.TabIndex = 19;
            this.xpButton65.Text = "Sel";
            this.xpButton65.Click += new System.EventHandler(this.xpButton65_Click);
            // 
            // xpButton66
            // 
            this.xpButton66.Location = new System.Drawing.Point(6, 18);
            this.xpButton66.Name = "xpButton66";
            this.xpButton66.Size = new System.Drawing.Size(34, 24);
            this.xpButton66.TabIndex = 17;
            this.xpButton66.Text = "AddP";
            this.xpButton66.Click += new System.EventHandler(this.xpButton66_Click);
            // 
            // xpButton67
            // 
            this.xpButton67.Location = new System.Drawing.Point(42, 18);
            this.xpButton67.Name = "xpButton67";
            this.xpButton67.Size = new System.Drawing.Size(32, 24);
            this.xpButton67.TabIndex = 16;
            this.xpButton67.Text = "DelP";
            this.xpButton67.Click += new System.EventHandler(this.xpButton67_Click);
            // 
            // def_fp
            // 
            this.def_fp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.def_fp.CheckBoxes = true;
            this.def_fp.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader477,
            this.columnHeader478,
            this.columnHeader479,
            this.columnHeader482,
            this.columnHeader483});
            this.def_fp.FullRowSelect = true;
            this.def_fp.GridLines = true;
            this.def_fp.Location = new System.Drawing.Point(4, 44);
            this.def_fp.Name = "def_fp";
            this.def_fp.Size = new System.Drawing.Size(276, 194);
            this.def_fp.TabIndex = 15;
            this.def_fp.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader477
            // 
            this.columnHeader477.Text = "Program";
            this.columnHeader477.Width = 80;
            // 
            // columnHeader478
            // 
            this.columnHeader478.Text = "Car";
            this.columnHeader478.Width = 80;
            // 
            // columnHeader479
            // 
            this.columnHeader479.Text = "Geofencing";
            this.columnHeader479.Width = 80;
            // 
            // columnHeader482
            // 
            this.columnHeader482.Text = "from";
            // 
            // columnHeader483
            // 
            this.columnHeader483.Text = "to";
            // 
            // xpButton68
            // 
            this.xpButton68.Location = new System.Drawing.Point(232, 18);
            this.xpButton68.Name = "xpButton68";
            this.xpButton68.Size = new System.Drawing.Size(50, 24);
            this.xpButton68.TabIndex = 16;
            this.xpButton68.Text = "AddTFP";
            this.xpButton68.Click += new System.EventHandler(this.xpButton68_Click);
            // 
            // label67
            // 
            this.label67.Location = new System.Drawing.Point(4, 244);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(26, 18);
            this.label67.TabIndex = 22;
            this.label67.Text = "FP";
            this.label67.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // h_from2
            // 
            this.h_from2.CustomFormat = "HH:mm:ss";
            this.h_from2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.h_from2.Location = new System.Drawing.Point(78, 20);
            this.h_from2.Name = "h_from2";
            this.h_from2.Size = new System.Drawing.Size(68, 20);
            this.h_from2.TabIndex = 19;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(92, 8);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(34, 12);
            this.label19.TabIndex = 17;
            this.label19.Text = "From";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label71
            // 
            this.label71.Location = new System.Drawing.Point(162, 8);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(34, 12);
            this.label71.TabIndex = 17;
            this.label71.Text = "To";
            this.label71.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // h_to2
            // 
            this.h_to2.CustomFormat = "HH:mm:ss";
            this.h_to2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.h_to2.Location = new System.Drawing.Point(150, 20);
            this.h_to2.Name = "h_to2";
            this.h_to2.Size = new System.Drawing.Size(68, 20);
            this.h_to2.TabIndex = 18;
            // 
            // groupBox30
            // 
            this.groupBox30.Controls.Add(this.h_from1);
            this.groupBox30.Controls.Add(this.label69);
            this.groupBox30.Controls.Add(this.label70);
            this.groupBox30.Controls.Add(this.h_to1);
            this.groupBox30.Controls.Add(this.xpButton70);
            this.groupBox30.Controls.Add(this.temp_cbx_tfp);
            this.groupBox30.Controls.Add(this.label66);
            this.groupBox30.Controls.Add(this.xpButton60);
            this.groupBox30.Controls.Add(this.xpButton61);
            this.groupBox30.Controls.Add(this.selfp);
            this.groupBox30.Controls.Add(this.xpButton58);
            this.groupBox30.Controls.Add(this.xpButton59);
            this.groupBox30.Controls.Add(this.temp_fp);
            this.groupBox30.Controls.Add(this.label63);
            this.groupBox30.Controls.Add(this.progs_group);
            this.groupBox30.Controls.Add(this.label64);
            this.groupBox30.Controls.Add(this.cars_group);
            this.groupBox30.Controls.Add(this.geofs_group);
            this.groupBox30.Controls.Add(this.label65);
            this.groupBox30.Controls.Add(this.day1);
            this.groupBox30.Controls.Add(this.label18);
            this.groupBox30.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox30.Location = new System.Drawing.Point(400, 288);
            this.groupBox30.Name = "groupBox30";
            this.groupBox30.Size = new System.Drawing.Size(302, 325);
            this.groupBox30.TabIndex = 8;
            this.groupBox30.TabStop = false;
            this.groupBox30.Text = "Templates FP";
            // 
            // h_from1
            // 
            this.h_from1.CustomFormat = "HH:mm:ss";
            this.h_from1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.h_from1.Location = new System.Drawing.Point(104, 26);
            this.h_from1.Name = "h_from1";
            this.h_from1.Size = new System.Drawing.Size(68, 20);
            this.h_from1.TabIndex = 19;
            // 
            // label69
            // 
            this.label69.Location = new System.Drawing.Point(120, 14);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(34, 12);
            this.label69.TabIndex = 17;
            this.label69.Text = "From";
            this.label69.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label70
            // 
            this.label70.Location = new System.Drawing.Point(32, 14);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(34, 12);
            this.label70.TabIndex = 16;
            this.label70.Text = "Day";
            this.label70.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // h_to1
            // 
            this.h_to1.CustomFormat = "HH:mm:ss";
            this.h_to1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.h_to1.Location = new System.Drawing.Point(176, 26);
            this.h_to1.Name = "h_to1";
            this.h_to1.Size = new System.Drawing.Size(68, 20);
            this.h_to1.TabIndex = 18;
            // 
            // xpButton70
            // 
            this.xpButton70.Location = new System.Drawing.Point(248, 24);
            this.xpButton70.Name = "xpButton70";
            this.xpButton70.Size = new System.Drawing.Size(38, 24);
            this.xpButton70.TabIndex = 15;
            this.xpButton70.Text = "RapP";
            this.xpButton70.Click += new System.EventHandler(this.xpButton70_Click);
            // 
            // temp_cbx_tfp
            // 
            this.temp_cbx_tfp.Location = new System.Drawing.Point(28, 298);
            this.temp_cbx_tfp.Name = "temp_cbx_tfp";
            this.temp_cbx_tfp.Size = new System.Drawing.Size(140, 21);
            this.temp_cbx_tfp.TabIndex = 14;
            this.temp_cbx_tfp.SelectedIndexChanged += new System.EventHandler(this.temp_cbx_tfp_SelectedIndexChanged);
            this.temp_cbx_tfp.KeyUp += new System.Windows.Forms.KeyEventHandler(this.temp_cbx_tfp_KeyUp);
            // 
            // label66
            // 
            this.label66.Location = new System.Drawing.Point(2, 300);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(26, 18);
            this.label66.TabIndex = 10;
            this.label66.Text = "TFP";
            this.label66.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // xpButton60
            // 
            this.xpButton60.Location = new System.Drawing.Point(206, 296);
            this.xpButton60.Name = "xpButton60";
            this.xpButton60.Size = new System.Drawing.Size(36, 24);
            this.xpButton60.TabIndex = 13;
            this.xpButton60.Text = "Save";
            this.xpButton60.Click += new System.EventHandler(this.xpButton60_Click);
            // 
            // xpButton61
            // 
            this.xpButton61.Location = new System.Drawing.Point(240, 296);
            this.xpButton61.Name = "xpButton61";
            this.xpButton61.Size = new System.Drawing.Size(38, 24);
            this.xpButton61.TabIndex = 11;
            this.xpButton61.Text = "Del";
            this.xpButton61.Click += new System.EventHandler(this.xpButton61_Click);
            // 
            // selfp
            // 
            this.selfp.Location = new System.Drawing.Point(168, 296);
            this.selfp.Name = "selfp";
            this.selfp.Size = new System.Drawing.Size(40, 24);
            this.selfp.TabIndex = 12;
            this.selfp.Text = "Sel";
            this.selfp.Click += new System.EventHandler(this.selfp_Click);
            // 
            // xpButton58
            // 
            this.xpButton58.Location = new System.Drawing.Point(268, 94);
            this.xpButton58.Name = "xpButton58";
            this.xpButton58.Size = new System.Drawing.Size(31, 24);
            this.xpButton58.TabIndex = 9;
            this.xpButton58.Text = "Add";
            this.xpButton58.Click += new System.EventHandler(this.xpButton58_Click);
            // 
            // xpButton59
            // 
            this.xpButton59.Location = new System.Drawing.Point(268, 118);
            this.xpButton59.Name = "xpButton59";
            this.xpButton59.Size = new System.Drawing.Size(32, 24);
            this.xpButton59.TabIndex = 8;
            this.xpButton59.Text = "Del";
            this.xpButton59.Click += new System.EventHandler(this.xpButton59_Click);
            // 
            // temp_fp
            // 
            this.temp_fp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.temp_fp.CheckBoxes = true;
            this.temp_fp.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader474,
            this.columnHeader475,
            this.columnHeader476,
            this.columnHeader480,
            this.columnHeader481});
            this.temp_fp.FullRowSelect = true;
            this.temp_fp.GridLines = true;
            this.temp_fp.Location = new System.Drawing.Point(2, 94);
            this.temp_fp.Name = "temp_fp";
            this.temp_fp.Size = new System.Drawing.Size(266, 200);
            this.temp_fp.TabIndex = 7;
            this.temp_fp.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader474
            // 
            this.columnHeader474.Text = "Program";
            this.columnHeader474.Width = 80;
            // 
            // columnHeader475
            // 
            this.columnHeader475.Text = "Car";
            this.columnHeader475.Width = 80;
            // 
            // columnHeader476
            // 
            this.columnHeader476.Text = "Geofencing";
            this.columnHeader476.Width = 80;
            // 
            // columnHeader480
            // 
            this.columnHeader480.Text = "from";
            // 
            // columnHeader481
            // 
            this.columnHeader481.Text = "to";
            // 
            // label63
            // 
            this.label63.Location = new System.Drawing.Point(20, 54);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(50, 12);
            this.label63.TabIndex = 6;
            this.label63.Text = "Program";
            this.label63.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progs_group
            // 
            this.progs_group.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.progs_group.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.progs_group.DropDownWidth = 286;
            this.progs_group.Location = new System.Drawing.Point(2, 68);
            this.progs_group.Name = "progs_group";
            this.progs_group.Size = new System.Drawing.Size(86, 21);
            this.progs_group.TabIndex = 5;
            this.progs_group.SelectedIndexChanged += new System.EventHandler(this.progs_group_SelectedIndexChanged);
            // 
            // label64
            // 
            this.label64.Location = new System.Drawing.Point(108, 54);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(50, 12);
            this.label64.TabIndex = 6;
            this.label64.Text = "Car";
            this.label64.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cars_group
            // 
            this.cars_group.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.cars_group.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cars_group.DropDownWidth = 286;
            this.cars_group.Location = new System.Drawing.Point(88, 68);
            this.cars_group.Name = "cars_group";
            this.cars_group.Size = new System.Drawing.Size(86, 21);
            this.cars_group.TabIndex = 5;
            // 
            // geofs_group
            // 
            this.geofs_group.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.geofs_group.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.geofs_group.DropDownWidth = 286;
            this.geofs_group.Location = new System.Drawing.Point(174, 68);
            this.geofs_group.Name = "geofs_group";
            this.geofs_group.Size = new System.Drawing.Size(86, 21);
            this.geofs_group.TabIndex = 5;
            // 
            // label65
            // 
            this.label65.Location = new System.Drawing.Point(198, 54);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(50, 12);
            this.label65.TabIndex = 6;
            this.label65.Text = "Geof";
            this.label65.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // day1
            // 
            this.day1.CustomFormat = "dd-MMM-yyyy";
            this.day1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.day1.Location = new System.Drawing.Point(10, 26);
            this.day1.Name = "day1";
            this.day1.Size = new System.Drawing.Size(90, 20);
            this.day1.TabIndex = 23;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(190, 14);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(34, 12);
            this.label18.TabIndex = 17;
            this.label18.Text = "To";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox29
            // 
            this.groupBox29.Controls.Add(this.xpButton62);
            this.groupBox29.Controls.Add(this.xpButton50);
            this.groupBox29.Controls.Add(this.xpButton1);
            this.groupBox29.Controls.Add(this.button6);
            this.groupBox29.Controls.Add(this.label61);
            this.groupBox29.Controls.Add(this.def_cbx_progs);
            this.groupBox29.Controls.Add(this.xpButton52);
            this.groupBox29.Controls.Add(this.def_progs);
            this.groupBox29.Controls.Add(this.xpButton53);
            this.groupBox29.Controls.Add(this.xpButton54);
            this.groupBox29.Controls.Add(this.xpButton55);
            this.groupBox29.Controls.Add(this.xpButton56);
            this.groupBox29.Controls.Add(this.xpButton57);
            this.groupBox29.Controls.Add(this.label62);
            this.groupBox29.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox29.Location = new System.Drawing.Point(400, 0);
            this.groupBox29.Name = "groupBox29";
            this.groupBox29.Size = new System.Drawing.Size(584, 288);
            this.groupBox29.TabIndex = 7;
            this.groupBox29.TabStop = false;
            this.groupBox29.Text = "Programs";
            // 
            // xpButton62
            // 
            this.xpButton62.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            this.xpButton62.Location = new System.Drawing.Point(74, 54);
            this.xpButton62.Name = "xpButton62";
            this.xpButton62.Size = new System.Drawing.Size(20, 16);
            this.xpButton62.TabIndex = 10;
            this.xpButton62.Text = "\\/";
            this.xpButton62.Click += new System.EventHandler(this.xpButton62_Click);
            // 
            // xpButton50
            // 
            this.xpButton50.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            this.xpButton50.Location = new System.Drawing.Point(74, 38);
            this.xpButton50.Name = "xpButton50";
            this.xpButton50.Size = new System.Drawing.Size(20, 16);
            this.xpButton50.TabIndex = 9;
            this.xpButton50.Text = "/\\";
            this.xpButton50.Click += new System.EventHandler(this.xpButton50_Click);
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new System.Drawing.Point(2, 106);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(72, 24);
            this.xpButton1.TabIndex = 7;
            this.xpButton1.Text = "Advanced";
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(8, 16);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(78, 20);
            this.button6.TabIndex = 6;
            this.button6.Text = "Reform";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // label61
            // 
            this.label61.Location = new System.Drawing.Point(22, 150);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(50, 12);
            this.label61.TabIndex = 5;
            this.label61.Text = "Program";
            this.label61.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // def_cbx_progs
            // 
            this.def_cbx_progs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.def_cbx_progs.DropDownWidth = 286;
            this.def_cbx_progs.Location = new System.Drawing.Point(4, 164);
            this.def_cbx_progs.Name = "def_cbx_progs";
            this.def_cbx_progs.Size = new System.Drawing.Size(86, 21);
            this.def_cbx_progs.TabIndex = 4;
            this.def_cbx_progs.SelectedIndexChanged += new System.EventHandler(this.def_cbx_progs_SelectedIndexChanged);
            this.def_cbx_progs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.def_cbx_progs_KeyUp);
            // 
            // xpButton52
            // 
            this.xpButton52.Location = new System.Drawing.Point(2, 34);
            this.xpButton52.Name = "xpButton52";
            this.xpButton52.Size = new System.Drawing.Size(72, 24);
            this.xpButton52.TabIndex = 3;
            this.xpButton52.Text = "Add points";
            this.xpButton52.Click += new System.EventHandler(this.xpButton52_Click);
            // 
            // def_progs
            // 
            this.def_progs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.def_progs.CheckBoxes = true;
            this.def_progs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader465,
            this.columnHeader466,
            this.columnHeader467,
            this.columnHeader468,
            this.columnHeader469,
            this.columnHeader470,
            this.columnHeader471,
            this.columnHeader472,
            this.columnHeader473});
            this.def_progs.Dock = System.Windows.Forms.DockStyle.Right;
            this.def_progs.FullRowSelect = true;
            this.def_progs.GridLines = true;
            this.def_progs.HideSelection = false;
            this.def_progs.Location = new System.Drawing.Point(93, 16);
            this.def_progs.MultiSelect = false;
            this.def_progs.Name = "def_progs";
            this.def_progs.Size = new System.Drawing.Size(488, 269);
            this.def_progs.TabIndex = 2;
            this.def_progs.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader465
            // 
            this.columnHeader465.Text = "Name";
            // 
            // columnHeader466
            // 
            this.columnHeader466.Text = "Map";
            // 
            // columnHeader467
            // 
            this.columnHeader467.Text = "Address";
            this.columnHeader467.Width = 150;
            // 
            // columnHeader468
            // 
            this.columnHeader468.Text = "lat";
            this.columnHeader468.Width = 0;
            // 
            // columnHeader469
            // 
            this.columnHeader469.Text = "lon";
            this.columnHeader469.Width = 0;
            // 
            // columnHeader470
            // 
            this.columnHeader470.Text = "d";
            this.columnHeader470.Width = 0;
            // 
            // columnHeader471
            // 
            this.columnHeader471.Text = "t";
            this.columnHeader471.Width = 0;
            // 
            // columnHeader472
            // 
            this.columnHeader472.Text = "Details";
            // 
            // columnHeader473
            // 
            this.columnHeader473.Text = "Type";
            // 
            // xpButton53
            // 
            this.xpButton53.Location = new System.Drawing.Point(2, 82);
            this.xpButton53.Name = "xpButton53";
            this.xpButton53.Size = new System.Drawing.Size(72, 24);
            this.xpButton53.TabIndex = 3;
            this.xpButton53.Text = "Add template";
            this.xpButton53.Click += new System.EventHandler(this.xpButton53_Click);
            // 
            // xpButton54
            // 
            this.xpButton54.Location = new System.Drawing.Point(2, 254);
            this.xpButton54.Name = "xpButton54";
            this.xpButton54.Size = new System.Drawing.Size(74, 24);
            this.xpButton54.TabIndex = 3;
            this.xpButton54.Text = "Delete";
            this.xpButton54.Click += new System.EventHandler(this.xpButton54_Click);
            // 
            // xpButton55
            // 
            this.xpButton55.Location = new System.Drawing.Point(2, 230);
            this.xpButton55.Name = "xpButton55";
            this.xpButton55.Size = new System.Drawing.Size(74, 24);
            this.xpButton55.TabIndex = 3;
            this.xpButton55.Text = "Save";
            this.xpButton55.Click += new System.EventHandler(this.xpButton55_Click);
            // 
            // xpButton56
            // 
            this.xpButton56.Location = new System.Drawing.Point(2, 58);
            this.xpButton56.Name = "xpButton56";
            this.xpButton56.Size = new System.Drawing.Size(72, 24);
            this.xpButton56.TabIndex = 3;
            this.xpButton56.Text = "Delete points";
            this.xpButton56.Click += new System.EventHandler(this.xpButton56_Click);
            // 
            // xpButton57
            // 
            this.xpButton57.Location = new System.Drawing.Point(2, 188);
            this.xpButton57.Name = "xpButton57";
            this.xpButton57.Size = new System.Drawing.Size(74, 24);
            this.xpButton57.TabIndex = 3;
            this.xpButton57.Text = "Select";
            this.xpButton57.Click += new System.EventHandler(this.xpButton57_Click);
            // 
            // label62
            // 
            this.label62.BackColor = System.Drawing.Color.Wheat;
            this.label62.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label62.Location = new System.Drawing.Point(0, 166);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(100, 70);
            this.label62.TabIndex = 6;
            this.label62.Visible = false;
            // 
            // groupBox28
            // 
            this.groupBox28.Controls.Add(this.xpButton26);
            this.groupBox28.Controls.Add(this.temp_cbx_prog);
            this.groupBox28.Controls.Add(this.xpButton27);
            this.groupBox28.Controls.Add(this.label59);
            this.groupBox28.Controls.Add(this.allpoints_p);
            this.groupBox28.Controls.Add(this.temp_point_p);
            this.groupBox28.Controls.Add(this.xpButton47);
            this.groupBox28.Controls.Add(this.label60);
            this.groupBox28.Controls.Add(this.xpButton48);
            this.groupBox28.Controls.Add(this.xpButton49);
            this.groupBox28.Controls.Add(this.selp);
            this.groupBox28.Controls.Add(this.xpButton51);
            this.groupBox28.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox28.Location = new System.Drawing.Point(0, 0);
            this.groupBox28.Name = "groupBox28";
            this.groupBox28.Size = new System.Drawing.Size(400, 613);
            this.groupBox28.TabIndex = 6;
            this.groupBox28.TabStop = false;
            this.groupBox28.Text = "Defining program templates";
            // 
            // xpButton26
            // 
            this.xpButton26.Location = new System.Drawing.Point(256, 8);
            this.xpButton26.Name = "xpButton26";
            this.xpButton26.Size = new System.Drawing.Size(62, 22);
            this.xpButton26.TabIndex = 5;
            this.xpButton26.Text = "Check all";
            this.xpButton26.Click += new System.EventHandler(this.xpButton26_Click);
            // 
            // temp_cbx_prog
            // 
            this.temp_cbx_prog.Location = new System.Drawing.Point(128, 304);
            this.temp_cbx_prog.Name = "temp_cbx_prog";
            this.temp_cbx_prog.Size = new System.Drawing.Size(144, 21);
            this.temp_cbx_prog.TabIndex = 4;
            this.temp_cbx_prog.SelectedIndexChanged += new System.EventHandler(this.temp_cbx_prog_SelectedIndexChanged);
            this.temp_cbx_prog.KeyUp += new System.Windows.Forms.KeyEventHandler(this.temp_cbx_prog_KeyUp);
            // 
            // xpButton27
            // 
            this.xpButton27.Location = new System.Drawing.Point(6, 302);
            this.xpButton27.Name = "xpButton27";
            this.xpButton27.Size = new System.Drawing.Size(31, 24);
            this.xpButton27.TabIndex = 3;
            this.xpButton27.Text = "Add";
            this.xpButton27.Click += new System.EventHandler(this.xpButton27_Click);
            // 
            // label59
            // 
            this.label59.Location = new System.Drawing.Point(148, 12);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(104, 18);
            this.label59.TabIndex = 2;
            this.label59.Text = "Points";
            this.label59.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // allpoints_p
            // 
            this.allpoints_p.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.allpoints_p.CheckBoxes = true;
            this.allpoints_p.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader432,
            this.columnHeader433,
            this.columnHeader434,
            this.columnHeader435,
            this.columnHeader444,
            this.columnHeader445,
            this.columnHeader446,
            this.columnHeader447,
            this.columnHeader448});
            this.allpoints_p.FullRowSelect = true;
            this.allpoints_p.GridLines = true;
            this.allpoints_p.Location = new System.Drawing.Point(3, 32);
            this.allpoints_p.MultiSelect = false;
            this.allpoints_p.Name = "allpoints_p";
            this.allpoints_p.Size = new System.Drawing.Size(394, 268);
            this.allpoints_p.TabIndex = 1;
            this.allpoints_p.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader432
            // 
            this.columnHeader432.Text = "Name";
            // 
            // columnHeader433
            // 
            this.columnHeader433.Text = "Map";
            // 
            // columnHeader434
            // 
            this.columnHeader434.Text = "Address";
            this.columnHeader434.Width = 150;
            // 
            // columnHeader435
            // 
            this.columnHeader435.Text = "Lat";
            this.columnHeader435.Width = 0;
            // 
            // columnHeader444
            // 
            this.columnHeader444.Text = "Lon";
            this.columnHeader444.Width = 0;
            // 
            // columnHeader445
            // 
            this.columnHeader445.Text = "d";
            this.columnHeader445.Width = 0;
            // 
            // columnHeader446
            // 
            this.columnHeader446.Text = "t";
            this.columnHeader446.Width = 0;
            // 
            // columnHeader447
            // 
            this.columnHeader447.Text = "Details";
            // 
            // columnHeader448
            // 
            this.columnHeader448.Text = "Type";
            // 
            // temp_point_p
            // 
            this.temp_point_p.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
            this.temp_point_p.CheckBoxes = true;
            this.temp_point_p.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader449,
            this.columnHeader450,
            this.columnHeader458,
            this.columnHeader459,
            this.columnHeader460,
            this.columnHeader461,
            this.columnHeader462,
            this.columnHeader463,
            this.columnHeader464});
            this.temp_point_p.FullRowSelect = true;
            this.temp_point_p.GridLines = true;
            this.temp_point_p.Location = new System.Drawing.Point(3, 326);
            this.temp_point_p.Name = "temp_point_p";
            this.temp_point_p.Size = new System.Drawing.Size(394, 284);
            this.temp_point_p.TabIndex = 0;
            this.temp_point_p.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader449
            // 
            this.columnHeader449.Text = "Name";
            // 
            // columnHeader450
            // 
            this.columnHeader450.Text = "Map";
            // 
            // columnHeader458
            // 
            this.columnHeader458.Text = "Address";
            this.columnHeader458.Width = 150;
            // 
            // columnHeader459
            // 
            this.columnHeader459.Text = "Lat";
            this.columnHeader459.Width = 0;
            // 
            // columnHeader460
            // 
            this.columnHeader460.Text = "Lon";
            this.columnHeader460.Width = 0;
            // 
            // columnHeader461
            // 
            this.columnHeader461.Text = "d";
            this.columnHeader461.Width = 0;
            // 
            // columnHeader462
            // 
            this.columnHeader462.Text = "t";
            this.columnHeader462.Width = 0;
            // 
            // columnHeader463
            // 
            this.columnHeader463.Text = "Details";
            // 
            // columnHeader464
            // 
            this.columnHeader464.Text = "Type";
            // 
            // xpButton47
            // 
            this.xpButton47.Location = new System.Drawing.Point(38, 302);
            this.xpButton47.Name = "xpButton47";
            this.xpButton47.Size = new System.Drawing.Size(32, 24);
            this.xpButton47.TabIndex = 3;
            this.xpButton47.Text = "Del";
            this.xpButton47.Click += new System.EventHandler(this.xpButton47_Click);
            // 
            // label60
            // 
            this.label60.Location = new System.Drawing.Point(74, 305);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(58, 18);
            this.label60.TabIndex = 2;
            this.label60.Text = "Template";
            this.label60.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // xpButton48
            // 
            this.xpButton48.Location = new System.Drawing.Point(322, 302);
            this.xpButton48.Name = "xpButton48";
            this.xpButton48.Size = new System.Drawing.Size(36, 24);
            this.xpButton48.TabIndex = 3;
            this.xpButton48.Text = "Save";
            this.xpButton48.Click += new System.EventHandler(this.xpButton48_Click);
            // 
            // xpButton49
            // 
            this.xpButton49.Location = new System.Drawing.Point(358, 302);
            this.xpButton49.Name = "xpButton49";
            this.xpButton49.Size = new System.Drawing.Size(38, 24);
            this.xpButton49.TabIndex = 3;
            this.xpButton49.Text = "Del";
            this.xpButton49.Click += new System.EventHandler(this.xpButton49_Click);
            // 
            // selp
            // 
            this.selp.Location = new System.Drawing.Point(272, 302);
            this.selp.Name = "selp";
            this.selp.Size = new System.Drawing.Size(40, 24);
            this.selp.TabIndex = 3;
            this.selp.Text = "Sel";
            this.selp.Click += new System.EventHandler(this.selp_Click);
            // 
            // xpButton51
            // 
            this.xpButton51.Location = new System.Drawing.Point(322, 8);
            this.xpButton51.Name = "xpButton51";
            this.xpButton51.Size = new System.Drawing.Size(62, 22);
            this.xpButton51.TabIndex = 5;
            this.xpButton51.Text = "Clear all";
            this.xpButton51.Click += new System.EventHandler(this.xpButton51_Click);
            // 
            // xpButton71
            // 
            this.xpButton71.Location = new System.Drawing.Point(200, 20);
            this.xpButton71.Name = "xpButton71";
            this.xpButton71.Size = new System.Drawing.Size(44, 24);
            this.xpButton71.TabIndex = 28;
            this.xpButton71.Text = "Print";
            this.xpButton71.Click += new System.EventHandler(this.xpButton71_Click);
            // 
            // Programe_centrale
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(984, 613);
            this.Controls.Add(this.groupBox32);
            this.Controls.Add(this.groupBox31);
            this.Controls.Add(this.groupBox30);
            this.Controls.Add(this.groupBox29);
            this.Controls.Add(this.groupBox28);
            this.Name = "Programe_centrale";
            this.Text = "Programe_centrale";
            this.groupBox32.ResumeLayout(false);
            this.groupBox31.ResumeLayout(false);
            this.groupBox30.ResumeLayout(false);
            this.groupBox29.ResumeLayout(false);
            this.groupBox28.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
