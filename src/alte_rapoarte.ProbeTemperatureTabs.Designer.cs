namespace SELNODEX
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class alte_rapoarte: Form
    {
        private void InitializeComponentPart5()
        {

         listev_me.Location = new Point(3, 291);
         listev_me.MultiSelect = false;
         listev_me.Name = "listev_me";
         listev_me.Size = new Size(978, 393);
         listev_me.TabIndex = 60;
         listev_me.UseCompatibleStateImageBehavior = false;
         listev_me.View = View.Details;
         listev_me.DoubleClick += new EventHandler(listev_me_DoubleClick);
         columnHeader203.Text = "Car";
         columnHeader203.Width = 118;
         columnHeader204.Text = "Moment";
         columnHeader204.Width = 120;
         columnHeader205.Text = "Tip";
         columnHeader205.Width = 240;
         columnHeader212.Text = "Pozitie";
         columnHeader212.Width = 300;
         columnHeader209.Text = "Viteza";
         columnHeader210.Text = "Ceas";
         columnHeader211.Text = "Distanta";
         columnHeader213.Text = "lat";
         columnHeader213.Width = 0;
         columnHeader214.Text = "lon";
         columnHeader214.Width = 0;
         columnHeader221.Text = "cauza";
         columnHeader221.Width = 0;

         sint_ev.BackColor = Color.PapayaWhip;
         sint_ev.Columns.AddRange(new ColumnHeader[] {
        this.columnHeader218,
        this.columnHeader219,
        this.columnHeader220 });
         sint_ev.ForeColor = Color.Black;
         sint_ev.FullRowSelect = true;
         sint_ev.GridLines = true;
         sint_ev.HeaderStyle = ColumnHeaderStyle.Nonclickable;
         sint_ev.Location = new Point(635, 17);
         sint_ev.MultiSelect = false;
         sint_ev.Name = "sint_ev";
         sint_ev.Size = new Size(346, 268);
         sint_ev.TabIndex = 60;
         sint_ev.UseCompatibleStateImageBehavior = false;
         sint_ev.View = View.Details;
         sint_ev.DoubleClick += new EventHandler(sint_ev_DoubleClick);

         columnHeader218.Text = "Car";
         columnHeader218.Width = 100;
         columnHeader219.Text = "Event";
         columnHeader219.Width = 180;
         columnHeader220.Text = "Count";
         columnHeader220.Width = 40;

         events_me.BackColor = Color.PapayaWhip;
         events_me.CheckBoxes = true;
         events_me.Columns.AddRange(new ColumnHeader[] {
        this.columnHeader200,
        this.columnHeader201,
        this.columnHeader202,
        this.columnHeader217
        });
         events_me.ForeColor = Color.Black;
         events_me.FullRowSelect = true;
         events_me.GridLines = true;
         events_me.HeaderStyle = ColumnHeaderStyle.None;
         events_me.Location = new Point(59, 138);
         events_me.MultiSelect = false;
         events_me.Name = "events_me";
         events_me.Size = new Size(223, 124);
         events_me.TabIndex = 60;
         events_me.UseCompatibleStateImageBehavior = false;
         events_me.View = View.Details;

         columnHeader200.Text = "Event";
         columnHeader200.Width = 173;
         columnHeader201.Text = "color";
         columnHeader201.Width = 0;
         columnHeader202.Text = "blink";
         columnHeader202.Width = 0;
         columnHeader217.Text = "Nr";
         columnHeader217.Width = 50;

         checkBox13.Location = new Point(60, 125);
         checkBox13.Name = "checkBox13";
         checkBox13.Size = new Size(20, 12);
         checkBox13.TabIndex = 62;
         checkBox13.CheckedChanged += new EventHandler(checkBox13_CheckedChanged);

         carlist_me.BackColor = Color.PapayaWhip;
         carlist_me.CheckBoxes = true;
         carlist_me.Columns.AddRange(new ColumnHeader[] {
        this.columnHeader198,
        this.columnHeader199
        });
         carlist_me.ForeColor = Color.Black;
         carlist_me.FullRowSelect = true;
         carlist_me.GridLines = true;
         carlist_me.HeaderStyle = ColumnHeaderStyle.None;
         carlist_me.Location = new Point(284, 17);
         carlist_me.MultiSelect = false;
         carlist_me.Name = "carlist_me";
         carlist_me.Size = new Size(161, 268);
         carlist_me.TabIndex = 60;
         carlist_me.UseCompatibleStateImageBehavior = false;
         carlist_me.View = View.Details;

         columnHeader198.Text = "Masina";
         columnHeader198.Width = 100;
         columnHeader199.Width = 0;

         label72.Location = new Point(635, 1);
         label72.Name = "label72";
         label72.Size = new Size(55, 16);
         label72.TabIndex = 61;
         label72.Text = "Sinteza";
         label72.TextAlign = ContentAlignment.MiddleLeft;

         label71.Location = new Point(3, 138);
         label71.Name = "label71";
         label71.Size = new Size(64, 16);
         label71.TabIndex = 61;
         label71.Text = "Events";
         label71.TextAlign = ContentAlignment.MiddleLeft;

         carcheck.Location = new Point(284, 3);
         carcheck.Name = "carcheck";
         carcheck.Size = new Size(16, 14);
         carcheck.TabIndex = 62;
         carcheck.CheckedChanged += new EventHandler(carcheck_CheckedChanged);

         label66.Location = new Point(297, 3);
         label66.Name = "label66";
         label66.Size = new Size(60, 12);
         label66.TabIndex = 61;
         label66.Text = "Cars";
         label66.TextAlign = ContentAlignment.MiddleLeft;

         dela_me.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
         dela_me.Format = DateTimePickerFormat.Custom;
         dela_me.Location = new Point(83, 73);
         dela_me.Name = "dela_me";
         dela_me.Size = new Size(199, 20);
         dela_me.TabIndex = 59;

         label87.Location = new Point(115, 267);
         label87.Name = "label87";
         label87.Size = new Size(56, 18);
         label87.TabIndex = 56;
         label87.Text = "km/h, d < ";
         label87.TextAlign = ContentAlignment.MiddleLeft;

         label88.Location = new Point(208, 267);
         label88.Name = "label88";
         label88.Size = new Size(23, 18);
         label88.TabIndex = 56;
         label88.Text = "m";
         label88.TextAlign = ContentAlignment.MiddleLeft;

         label77.Location = new Point(53, 267);
         label77.Name = "label77";
         label77.Size = new Size(23, 18);
         label77.TabIndex = 56;
         label77.Text = "v >";
         label77.TextAlign = ContentAlignment.MiddleLeft;

         panala_me.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
         panala_me.Format = DateTimePickerFormat.Custom;
         panala_me.Location = new Point(83, 99);
         panala_me.Name = "panala_me";
         panala_me.Size = new Size(199, 20);
         panala_me.TabIndex = 58;

         label70.Location = new Point(3, 21);
         label70.Name = "label70";
         label70.Size = new Size(41, 16);
         label70.TabIndex = 55;
         label70.Text = "Group";

         subgrup_me.BackColor = Color.PapayaWhip;
         subgrup_me.DropDownStyle = ComboBoxStyle.DropDownList;
         subgrup_me.ForeColor = Color.Black;
         subgrup_me.Location = new Point(83, 46);
         subgrup_me.Name = "subgrup_me";
         subgrup_me.Size = new Size(199, 21);
         subgrup_me.TabIndex = 52;
         subgrup_me.SelectedIndexChanged += new EventHandler(subgrup_me_SelectedIndexChanged);

         grup_me.BackColor = Color.PapayaWhip;
         grup_me.DropDownStyle = ComboBoxStyle.DropDownList;
         grup_me.ForeColor = Color.Black;
         grup_me.Location = new Point(83, 19);
         grup_me.Name = "grup_me";
         grup_me.Size = new Size(199, 21);
         grup_me.TabIndex = 53;
         grup_me.SelectedIndexChanged += new EventHandler(grup_me_SelectedIndexChanged);

         label69.Location = new Point(3, 48);
         label69.Name = "label69";
         label69.Size = new Size(74, 16);
         label69.TabIndex = 54;
         label69.Text = "Subgroup";

         label68.Location = new Point(3, 77);
         label68.Name = "label68";
         label68.Size = new Size(44, 12);
         label68.TabIndex = 57;
         label68.Text = "De la";
         label68.TextAlign = ContentAlignment.MiddleLeft;

         label67.Location = new Point(3, 103);
         label67.Name = "label67";
         label67.Size = new Size(44, 12);
         label67.TabIndex = 56;
         label67.Text = "Pana la";
         label67.TextAlign = ContentAlignment.MiddleLeft;



         tabPageTEMP.BackColor = Color.Gainsboro;
         tabPageTEMP.Controls.Add(this.label86);
         tabPageTEMP.Controls.Add(this.listev_tc);
         tabPageTEMP.Controls.Add(this.carcur_tc);
         tabPageTEMP.Controls.Add(this.label78);
         tabPageTEMP.Controls.Add(this.label79);
         tabPageTEMP.Controls.Add(this.label80);
         tabPageTEMP.Controls.Add(this.poztcfrom);
         tabPageTEMP.Controls.Add(this.inter_tc);
         tabPageTEMP.Controls.Add(this.tc_cars);
         tabPageTEMP.Controls.Add(this.xpButton38);
         tabPageTEMP.Controls.Add(this.label81);
         tabPageTEMP.Controls.Add(this.poztcto);
         tabPageTEMP.Controls.Add(this.xpButton39);
         tabPageTEMP.Controls.Add(this.carlist_tc);
         tabPageTEMP.Controls.Add(this.cartcceck);
         tabPageTEMP.Controls.Add(this.dela_tc);
         tabPageTEMP.Controls.Add(this.label82);
         tabPageTEMP.Controls.Add(this.label83);
         tabPageTEMP.Controls.Add(this.panala_tc);
         tabPageTEMP.Controls.Add(this.label84);
         tabPageTEMP.Controls.Add(this.label85);
         tabPageTEMP.Controls.Add(this.subgrup_tc);
         tabPageTEMP.Controls.Add(this.grup_tc);
         tabPageTEMP.Location = new Point(4, 22);
         tabPageTEMP.Name = "tabPageTEMP";
         tabPageTEMP.Size = new Size(984, 692);
         tabPageTEMP.TabIndex = 13;
         tabPageTEMP.Text = "Temperatura";

         label86.Location = new Point(332, 1);
         label86.Name = "label86";
         label86.Size = new Size(60, 12);
         label86.TabIndex = 95;
         label86.Text = "Cars";
         label86.TextAlign = ContentAlignment.MiddleLeft;

         listev_tc.BackColor = Color.PapayaWhip;
         listev_tc.Columns.AddRange(new ColumnHeader[] {
        this.columnHeader226,
        this.columnHeader227,
        this.columnHeader228,
        this.columnHeader229,
        this.columnHeader230,
        this.columnHeader233,
        this.columnHeader234});
         listev_tc.ForeColor = Color.Black;
         listev_tc.FullRowSelect = true;
         listev_tc.GridLines = true;
         listev_tc.Location = new Point(3, 253);
         listev_tc.MultiSelect = false;
         listev_tc.Name = "listev_tc";
         listev_tc.Size = new Size(978, 436);
         listev_tc.TabIndex = 94;
         listev_tc.UseCompatibleStateImageBehavior = false;
         listev_tc.View = View.Details;
         listev_tc.DoubleClick += new EventHandler(listev_tc_DoubleClick);

         columnHeader226.Text = "Car";
         columnHeader226.Width = 118;
         columnHeader227.Text = "Moment";
         columnHeader227.Width = 120;
         columnHeader228.Text = "Temperatura";
         columnHeader228.Width = 100;
         columnHeader229.Text = "Pozitie";
         columnHeader229.Width = 500;
         columnHeader230.Text = "Viteza";
         columnHeader233.Text = "lat";
         columnHeader233.Width = 0;
         columnHeader234.Text = "lon";
         columnHeader234.Width = 0;

         carcur_tc.BorderStyle = BorderStyle.FixedSingle;
         carcur_tc.Location = new Point(486, 227);
         carcur_tc.Name = "carcur_tc";
         carcur_tc.Size = new Size(186, 18);
         carcur_tc.TabIndex = 90;
         carcur_tc.TextAlign = ContentAlignment.MiddleLeft;


         label78.Location = new Point(488, 208);
         label78.Name = "label78";
         label78.Size = new Size(86, 16);
         label78.TabIndex = 92;
         label78.Text = "Count";
         label78.TextAlign = ContentAlignment.MiddleLeft;

         label79.Location = new Point(487, 67);
         label79.Name = "label79";
         label79.Size = new Size(87, 12);
         label79.TabIndex = 91;
         label79.Text = "Pana la";
         label79.TextAlign = ContentAlignment.MiddleLeft;

         label80.Location = new Point(487, 45);
         label80.Name = "label80";
         label80.Size = new Size(87, 12);
         label80.TabIndex = 93;
         label80.Text = "De la";
         label80.TextAlign = ContentAlignment.MiddleLeft;


         poztcfrom.CustomFormat = "dd-MMM-yyyy";
         poztcfrom.Format = DateTimePickerFormat.Custom;
         poztcfrom.Location = new Point(580, 41);
         poztcfrom.Name = "poztcfrom";
         poztcfrom.Size = new Size(92, 20);
         poztcfrom.TabIndex = 89;

         inter_tc.CustomFormat = "dd-MMM-yyyy";
         inter_tc.Format = DateTimePickerFormat.Custom;
         inter_tc.Location = new Point(580, 204);
         inter_tc.Name = "inter_tc";
         inter_tc.Size = new Size(92, 20);
         inter_tc.TabIndex = 88;

         tc_cars.BackColor = Color.PapayaWhip;
         tc_cars.Columns.AddRange(new ColumnHeader[] {
        this.columnHeader222,
        this.columnHeader223});
         tc_cars.ForeColor = Color.Black;
         tc_cars.FullRowSelect = true;
         tc_cars.GridLines = true;
         tc_cars.HeaderStyle = ColumnHeaderStyle.Nonclickable;
         tc_cars.Location = new Point(486, 84);
         tc_cars.MultiSelect = false;
         tc_cars.Name = "tc_cars";
         tc_cars.Size = new Size(186, 118);
         tc_cars.TabIndex = 85;
         tc_cars.UseCompatibleStateImageBehavior = false;
         tc_cars.View = View.Details;

         columnHeader222.Text = "Masina";
         columnHeader222.Width = 100;
         columnHeader223.Text = "Count";

         xpButton38.Location = new Point(614, 16);
         xpButton38.Name = "xpButton38";
         xpButton38.Size = new Size(58, 24);
         xpButton38.TabIndex = 87;
         xpButton38.Text = "Generate";
         xpButton38.Click += new EventHandler(xpButton38_Click);

         label81.Location = new Point(488, 21);
         label81.Name = "label81";
         label81.Size = new Size(120, 12);
         label81.TabIndex = 86;
         label81.Text = "Adrese evenimente";
         label81.TextAlign = ContentAlignment.MiddleLeft;

         poztcto.CustomFormat = "dd-MMM-yyyy";
         poztcto.Format = DateTimePickerFormat.Custom;
         poztcto.Location = new Point(580, 63);
         poztcto.Name = "poztcto";
         poztcto.Size = new Size(92, 20);
         poztcto.TabIndex = 84;

         xpButton39.Location = new Point(147, 123);
         xpButton39.Name = "xpButton39";
         xpButton39.Size = new Size(93, 23);
         xpButton39.TabIndex = 83;
         xpButton39.Text = "GET";
         xpButton39.UseVisualStyleBackColor = true;
         xpButton39.Click += new EventHandler(xpButton39_Click);

         carlist_tc.BackColor = Color.PapayaWhip;
         carlist_tc.CheckBoxes = true;
         carlist_tc.Columns.AddRange(new ColumnHeader[] {
        this.columnHeader224,
        this.columnHeader225});
         carlist_tc.ForeColor = Color.Black;
         carlist_tc.FullRowSelect = true;
         carlist_tc.GridLines = true;
         carlist_tc.HeaderStyle = ColumnHeaderStyle.None;
         carlist_tc.Location = new Point(319, 15);
         carlist_tc.MultiSelect = false;
         carlist_tc.Name = "carlist_tc";
         carlist_tc.Size = new Size(161, 230);
         carlist_tc.TabIndex = 81;
         carlist_tc.UseCompatibleStateImageBehavior = false;
         carlist_tc.View = View.Details;
         columnHeader224.Text = "Masina";
         columnHeader224.Width = 100;
         columnHeader225.Width = 0;

         cartcceck.Location = new Point(319, 1);
         cartcceck.Name = "cartcceck";
         cartcceck.Size = new Size(16, 14);
         cartcceck.TabIndex = 82;
         cartcceck.CheckedChanged += new EventHandler(cartcceck_CheckedChanged);

         dela_tc.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
         dela_tc.Format = DateTimePickerFormat.Custom;
         dela_tc.Location = new Point(90, 71);
         dela_tc.Name = "dela_tc";
         dela_tc.Size = new Size(223, 20);
         dela_tc.TabIndex = 80;


         label82.Location = new Point(4, 101);
         label82.Name = "label82";
         label82.Size = new Size(44, 12);
         label82.TabIndex = 77;
         label82.Text = "Pana la";
         label82.TextAlign = ContentAlignment.MiddleLeft;

         label83.Location = new Point(4, 75);
         label83.Name = "label83";
         label83.Size = new Size(33, 12);
         label83.TabIndex = 78;
         label83.Text = "De la";
         label83.TextAlign = ContentAlignment.MiddleLeft;

         panala_tc.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
         panala_tc.Format = DateTimePickerFormat.Custom;
         panala_tc.Location = new Point(90, 97);
         panala_tc.Name = "panala_tc";
         panala_tc.Size = new Size(223, 20);
         panala_tc.TabIndex = 79;

         label84.Location = new Point(4, 46);
         label84.Name = "label84";
         label84.Size = new Size(75, 16);
         label84.TabIndex = 75;
         label84.Text = "Subgroup";

         label85.Location = new Point(4, 19);
         label85.Name = "label85";
         label85.Size = new Size(75, 16);
         label85.TabIndex = 76;
         label85.Text = "Group";

         subgrup_tc.BackColor = Color.PapayaWhip;
         subgrup_tc.DropDownStyle = ComboBoxStyle.DropDownList;
         subgrup_tc.ForeColor = Color.Black;
         subgrup_tc.Location = new Point(90, 44);
         subgrup_tc.Name = "subgrup_tc";
         subgrup_tc.Size = new Size(223, 21);
         subgrup_tc.TabIndex = 73;
         subgrup_tc.SelectedIndexChanged += new EventHandler(subgrup_tc_SelectedIndexChanged);

         grup_tc.BackColor = Color.PapayaWhip;
         grup_tc.DropDownStyle = ComboBoxStyle.DropDownList;
         grup_tc.ForeColor = Color.Black;
         grup_tc.Location = new Point(90, 17);
         grup_tc.Name = "grup_tc";
         grup_tc.Size = new Size(223, 21);
         grup_tc.TabIndex = 74;
         grup_tc.SelectedIndexChanged += new EventHandler(grup_tc_SelectedIndexChanged);






         tabPageSOND.BackColor = Color.Gainsboro;
         tabPageSOND.Controls.Add(this.lucru);
         tabPageSOND.Controls.Add(this.xpButton49);
         tabPageSOND.Controls.Add(this.xpButton48);
         tabPageSOND.Controls.Add(this.label108);
         tabPageSOND.Controls.Add(this.listev_sonda);
         tabPageSOND.Controls.Add(this.carcur_sonda);
         tabPageSOND.Controls.Add(this.label110);
         tabPageSOND.Controls.Add(this.label111);
         tabPageSOND.Controls.Add(this.label112);
         tabPageSOND.Controls.Add(this.pozsondafrom);
         tabPageSOND.Controls.Add(this.inter_sonda);
         tabPageSOND.Controls.Add(this.sonda_cars);
         tabPageSOND.Controls.Add(this.xpButton46);
         tabPageSOND.Controls.Add(this.label113);
         tabPageSOND.Controls.Add(this.pozsondato);
         tabPageSOND.Controls.Add(this.xpButton47);
         tabPageSOND.Controls.Add(this.carlist_sonda);
         tabPageSOND.Controls.Add(this.carsondaceck);
         tabPageSOND.Controls.Add(this.dela_sonda);
         tabPageSOND.Controls.Add(this.label114);
         tabPageSOND.Controls.Add(this.label115);
         tabPageSOND.Controls.Add(this.panala_sonda);
         tabPageSOND.Controls.Add(this.label116);
         tabPageSOND.Controls.Add(this.label117);
         tabPageSOND.Controls.Add(this.subgrup_sonda);
         tabPageSOND.Controls.Add(this.grup_sonda);
         tabPageSOND.Location = new Point(4, 22);
         tabPageSOND.Name = "tabPageSOND";
         tabPageSOND.Size = new Size(984, 692);
         tabPageSOND.TabIndex = 14;
         tabPageSOND.Text = "Sonda";

         lucru.Columns.AddRange(new ColumnHeader[] {
        this.columnHeader265,
        this.columnHeader266});
         lucru.Location = new Point(758, 197);
         lucru.Name = "lucru";
         lucru.Size = new Size(223, 51);
         lucru.TabIndex = 121;
         lucru.UseCompatibleStateImageBehavior = false;
         lucru.View = View.Details;
         lucru.Visible = false;
         columnHeader265.Text = "moment";
         columnHeader265.Width = 150;
         columnHeader266.Text = "valoare";
         columnHeader266.Width = 50;






         xpButton49.Location = new Point(260, 182);
         xpButton49.Name = "xpButton49";
         xpButton49.Size = new Size(75, 23);
         xpButton49.TabIndex = 120;
         xpButton49.Text = "Evenimente";
         xpButton49.UseVisualStyleBackColor = true;
         xpButton49.Click += new EventHandler(xpButton49_Click);

         xpButton48.Location = new Point(260, 153);
         xpButton48.Name = "xpButton48";
         xpButton48.Size = new Size(75, 23);
         xpButton48.TabIndex = 119;
         xpButton48.Text = "Grafic";
         xpButton48.UseVisualStyleBackColor = true;
         xpButton48.Click += new EventHandler(xpButton48_Click);

         label108.Location = new Point(351, 2);
         label108.Name = "label108";
         label108.Size = new Size(60, 12);
         label108.TabIndex = 118;
         label108.Text = "Cars";
         label108.TextAlign = ContentAlignment.MiddleLeft;

         listev_sonda.BackColor = Color.PapayaWhip;
         listev_sonda.Columns.AddRange(new ColumnHeader[] {
        this.columnHeader253,
        this.columnHeader254,
        this.columnHeader255,
        this.columnHeader264,
        this.columnHeader256,
        this.columnHeader257,
        this.columnHeader258,
        this.columnHeader259});
         listev_sonda.ForeColor = Color.Black;
         listev_sonda.FullRowSelect = true;
         listev_sonda.GridLines = true;
         listev_sonda.Location = new Point(3, 254);
         listev_sonda.MultiSelect = false;
         listev_sonda.Name = "listev_sonda";
         listev_sonda.Size = new Size(978, 436);
         listev_sonda.TabIndex = 117;
         listev_sonda.UseCompatibleStateImageBehavior = false;
         listev_sonda.View = View.Details;
         listev_sonda.DoubleClick += new EventHandler(listev_sonda_DoubleClick);
         columnHeader253.Text = "Car";
         columnHeader253.Width = 118;
         columnHeader254.Text = "Moment";
         columnHeader254.Width = 120;
         columnHeader255.Text = "Temperatura";
         columnHeader255.Width = 100;
         columnHeader264.Text = "Volum";
         columnHeader256.Text = "Pozitie";
         columnHeader256.Width = 500;
         columnHeader257.Text = "Viteza";
         columnHeader258.Text = "lat";
         columnHeader258.Width = 0;
         columnHeader259.Text = "lon";
         columnHeader259.Width = 0;

         carcur_sonda.BorderStyle = BorderStyle.FixedSingle;
         carcur_sonda.Location = new Point(505, 228);
         carcur_sonda.Name = "carcur_sonda";
         carcur_sonda.Size = new Size(186, 18);
         carcur_sonda.TabIndex = 113;
         carcur_sonda.TextAlign = ContentAlignment.MiddleLeft;


         label110.Location = new Point(507, 209);
         label110.Name = "label110";
         label110.Size = new Size(86, 16);
         label110.TabIndex = 115;
         label110.Text = "Count";
         label110.TextAlign = ContentAlignment.MiddleLeft;

         label111.Location = new Point(506, 68);
         label111.Name = "label111";
         label111.Size = new Size(87, 12);
         label111.TabIndex = 114;
         label111.Text = "Pana la";
         label111.TextAlign = ContentAlignment.MiddleLeft;

         label112.Location = new Point(506, 46);
         label112.Name = "label112";
         label112.Size = new Size(87, 12);
         label112.TabIndex = 116;
         label112.Text = "De la";
         label112.TextAlign = ContentAlignment.MiddleLeft;


         pozsondafrom.CustomFormat = "dd-MMM-yyyy";
         pozsondafrom.Format = DateTimePickerFormat.Custom;
         pozsondafrom.Location = new Point(599, 42);
         pozsondafrom.Name = "pozsondafrom";
         pozsondafrom.Size = new Size(92, 20);
         pozsondafrom.TabIndex = 112;

         inter_sonda.CustomFormat = "dd-MMM-yyyy";
         inter_sonda.Format = DateTimePickerFormat.Custom;
         inter_sonda.Location = new Point(599, 205);
         inter_sonda.Name = "inter_sonda";
         inter_sonda.Size = new Size(92, 20);
         inter_sonda.TabIndex = 111;

         sonda_cars.BackColor = Color.PapayaWhip;
         sonda_cars.Columns.AddRange(new ColumnHeader[] {
        this.columnHeader260,
        this.columnHeader261});
         sonda_cars.ForeColor = Color.Black;
         sonda_cars.FullRowSelect = true;
         sonda_cars.GridLines = true;
         sonda_cars.HeaderStyle = ColumnHeaderStyle.Nonclickable;
         sonda_cars.Location = new Point(505, 85);
         sonda_cars.MultiSelect = false;
         sonda_cars.Name = "sonda_cars";
         sonda_cars.Size = new Size(186, 118);
         sonda_cars.TabIndex = 108;
         sonda_cars.UseCompatibleStateImageBehavior = false;
         sonda_cars.View = View.Details;

         columnHeader260.Text = "Masina";
         columnHeader260.Width = 100;
         columnHeader261.Text = "Count";

         xpButton46.Location = new Point(633, 17);
         xpButton46.Name = "xpButton46";
         xpButton46.Size = new Size(58, 24);
         xpButton46.TabIndex = 110;
         xpButton46.Text = "Generate";
         xpButton46.Click += new EventHandler(xpButton46_Click);

         label113.Location = new Point(507, 22);
         label113.Name = "label113";
         label113.Size = new Size(120, 12);
         label113.TabIndex = 109;
         label113.Text = "Adrese evenimente";
         label113.TextAlign = ContentAlignment.MiddleLeft;

         pozsondato.CustomFormat = "dd-MMM-yyyy";
         pozsondato.Format = DateTimePickerFormat.Custom;
         pozsondato.Location = new Point(599, 64);
         pozsondato.Name = "pozsondato";
         pozsondato.Size = new Size(92, 20);
         pozsondato.TabIndex = 107;

         xpButton47.Location = new Point(260, 124);
         xpButton47.Name = "xpButton47";
         xpButton47.Size = new Size(75, 23);
         xpButton47.TabIndex = 106;
         xpButton47.Text = "Pozitii valori";
         xpButton47.UseVisualStyleBackColor = true;
         xpButton47.Click += new EventHandler(xpButton47_Click);

         carlist_sonda.BackColor = Color.PapayaWhip;
         carlist_sonda.CheckBoxes = true;
         carlist_sonda.Columns.AddRange(new ColumnHeader[] {
        this.columnHeader262,
        this.columnHeader263});
         carlist_sonda.ForeColor = Color.Black;
         carlist_sonda.FullRowSelect = true;
         carlist_sonda.GridLines = true;
         carlist_sonda.HeaderStyle = ColumnHeaderStyle.None;
         carlist_sonda.Location = new Point(338, 16);
         carlist_sonda.MultiSelect = false;
         carlist_sonda.Name = "carlist_sonda";
         carlist_sonda.Size = new Size(161, 230);
         carlist_sonda.TabIndex = 104;
         carlist_sonda.UseCompatibleStateImageBehavior = false;
         carlist_sonda.View = View.Details;

         columnHeader262.Text = "Masina";
         columnHeader262.Width = 100;
         columnHeader263.Width = 0;

         carsondaceck.Location = new Point(338, 2);
         carsondaceck.Name = "carsondaceck";
         carsondaceck.Size = new Size(16, 14);
         carsondaceck.TabIndex = 105;
         carsondaceck.CheckedChanged += new EventHandler(carsondaceck_CheckedChanged);

         dela_sonda.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
         dela_sonda.Format = DateTimePickerFormat.Custom;
         dela_sonda.Location = new Point(112, 72);
         dela_sonda.Name = "dela_sonda";
         dela_sonda.Size = new Size(223, 20);
         dela_sonda.TabIndex = 103;


         label114.Location = new Point(4, 102);
         label114.Name = "label114";
         label114.Size = new Size(100, 12);
         label114.TabIndex = 100;
         label114.Text = "Pana la";
         label114.TextAlign = ContentAlignment.MiddleLeft;

         label115.Location = new Point(4, 76);
         label115.Name = "label115";
         label115.Size = new Size(100, 12);
         label115.TabIndex = 101;
         label115.Text = "De la";
         label115.TextAlign = ContentAlignment.MiddleLeft;

         panala_sonda.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
         panala_sonda.Format = DateTimePickerFormat.Custom;
         panala_sonda.Location = new Point(112, 98);
         panala_sonda.Name = "panala_sonda";
         panala_sonda.Size = new Size(223, 20);
         panala_sonda.TabIndex = 102;

         label116.Location = new Point(4, 47);
         label116.Name = "label116";
         label116.Size = new Size(100, 16);
         label116.TabIndex = 98;
         label116.Text = "Subgroup";

         label117.Location = new Point(4, 20);
         label117.Name = "label117";
         label117.Size = new Size(100, 16);
         label117.TabIndex = 99;
         label117.Text = "Group";

         subgrup_sonda.BackColor = Color.PapayaWhip;
         subgrup_sonda.DropDownStyle = ComboBoxStyle.DropDownList;
         subgrup_sonda.ForeColor = Color.Black;
         subgrup_sonda.Location = new Point(112, 45);
         subgrup_sonda.Name = "subgrup_sonda";
         subgrup_sonda.Size = new Size(223, 21);
         subgrup_sonda.TabIndex = 96;
         subgrup_sonda.SelectedIndexChanged += new EventHandler(subgrup_sonda_SelectedIndexChanged);

         grup_sonda.BackColor = Color.PapayaWhip;
         grup_sonda.DropDownStyle = ComboBoxStyle.DropDownList;
         grup_sonda.ForeColor = Color.Black;
         grup_sonda.Location = new Point(112, 18);
         grup_sonda.Name = "grup_sonda";
         grup_sonda.Size = new Size(223, 21);
         grup_sonda.TabIndex = 97;
         grup_sonda.SelectedIndexChanged += new EventHandler(grup_sonda_SelectedIndexChanged);

            this.columnHeader207.Text = "Id";
            this.columnHeader208.Text = "Name";
            this.columnHeader140.Text = "Name";
            this.columnHeader206.Text = "grupuri";


            this.columnHeader133.Text = "Id_group";
            this.columnHeader134.Text = "Id_subgroup";
            this.columnHeader135.Text = "Id_subgroup";
            this.columnHeader136.Text = "car";
            this.columnHeader131.Text = "Id";
            this.columnHeader132.Text = "denumire";
            this.columnHeader137.Text = "Id";
            this.columnHeader138.Text = "Name";


            this.tip.DropDownStyle = ComboBoxStyle.DropDownList;
            this.tip.FormattingEnabled = true;
            this.tip.Items.AddRange(new object[] {
            "Localitati",
            "Strazi"});
            this.tip.Location = new Point(72, 203);
            this.tip.Name = "tip";
            this.tip.Size = new Size(128, 21);
            this.tip.TabIndex = 32;
            // alte_rapoarte
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(992, 718);
            this.Controls.Add(this.tabControl1);
            this.Name = "alte_rapoarte";
            this.Text = "alte_rapoarte";
            this.tabControl1.ResumeLayout(false);
            this.tabPageRL.ResumeLayout(false);
            this.tabPageRL.PerformLayout();
            this.tabPageFP.ResumeLayout(false);
            this.tabPageFP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nucol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dist_adresa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vit_med)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dist_parcursa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.durstat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dist_ld)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timp_depls)).EndInit();
            this.tabPageSENZ.ResumeLayout(false);
            this.tabPageSENZ.PerformLayout();
            this.tabPageLOC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.limextraurb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.limurb)).EndInit();
            this.tabPageRM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.amin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.amax)).EndInit();
            this.tabPageRD.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ore_intarziate)).EndInit();
            this.tabPageDIV.ResumeLayout(false);
            this.tabPageDIV.PerformLayout();
            this.tabPageCV.ResumeLayout(false);
            this.tabPagePT.ResumeLayout(false);
            this.tabPageSL.ResumeLayout(false);
            this.tabPageSL.PerformLayout();
            this.tabPageSA.ResumeLayout(false);
            this.tabPageSA.PerformLayout();
            this.tabPageSINT.ResumeLayout(false);
            this.tabPageSINT.PerformLayout();
            this.tabPageMEYE.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dmax_me)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vmin_me)).EndInit();
            this.tabPageTEMP.ResumeLayout(false);
            this.tabPageSOND.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
