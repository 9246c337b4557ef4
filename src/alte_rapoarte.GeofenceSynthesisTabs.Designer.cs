using AxShockwaveFlashObjects;
using SELNODEX.Properties;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Web;
using System.Windows.Forms;


namespace SELNODEX
{
	public partial class alte_rapoarte : Form
	{
        private void InitializeComponentPart4()
        {
            ((Control)adresa_actiune).Location = new Point(118, 62);
            ((Control)adresa_actiune).Name = "adresa_actiune";
            ((Control)adresa_actiune).Size = new Size(204, 20);
            ((Control)adresa_actiune).TabIndex = 2;

            ((ComboBox)tip_raport).DropDownStyle = ComboBoxStyle.DropDownList;
            ((ComboBox)tip_raport).Items.AddRange(new object[5] { "Raport lucru", "Senzori", "Foi Parcurs", "Localitati", "Regim de mers" });
            ((Control)tip_raport).Location = new Point(118, 10);
            ((Control)tip_raport).Name = "tip_raport";
            ((Control)tip_raport).Size = new Size(204, 21);
            ((Control)tip_raport).TabIndex = 1;

            label36.Location = new Point(10, 12);
            label36.Name = "label36";
            label36.Size = new Size(82, 16);
            label36.TabIndex = 0;
            label36.Text = "Tip raport";


            ((ComboBox)tip_actiune).DropDownStyle = ComboBoxStyle.DropDownList;
            ((ComboBox)tip_actiune).Items.AddRange(new object[1] { "Send e-mail" });
            ((Control)tip_actiune).Location = new Point(118, 36);
            ((Control)tip_actiune).Name = "tip_actiune";
            ((Control)tip_actiune).Size = new Size(204, 21);
            ((Control)tip_actiune).TabIndex = 1;

            label37.Location = new Point(10, 38);
            label37.Name = "label37";
            label37.Size = new Size(82, 16);
            label37.TabIndex = 0;
            label37.Text = "Tip actiune";


            label38.Location = new Point(10, 64);
            label38.Name = "label38";
            label38.Size = new Size(82, 16);
            label38.TabIndex = 0;
            label38.Text = "Adresa actiune";



            ((Control)xpButton12).Location = new Point(332, 34);
            ((Control)xpButton12).Name = "xpButton12";
            ((Control)xpButton12).Size = new Size(88, 22);
            ((Control)xpButton12).TabIndex = 4;
            ((Control)xpButton12).Text = "Remove";
            ((Control)xpButton12).Click += new EventHandler(xpButton12_Click);

            ((ComboBox)car_actiune).DropDownStyle = ComboBoxStyle.DropDownList;
            ((ComboBox)car_actiune).Items.AddRange(new object[1] { "Send e-mail" });
            ((Control)car_actiune).Location = new Point(118, 86);
            ((Control)car_actiune).Name = "car_actiune";
            ((Control)car_actiune).Size = new Size(204, 21);
            ((Control)car_actiune).TabIndex = 1;

            label39.Location = new Point(10, 88);
            label39.Name = "label39";
            label39.Size = new Size(82, 16);
            label39.TabIndex = 0;
            label39.Text = "Masina";








            tabPageCV.Controls.Add(geofs_group);
            tabPageCV.Controls.Add(checkBox10);
            tabPageCV.Controls.Add(label47);
            tabPageCV.Controls.Add(xpButton16);
            tabPageCV.Controls.Add(geof_cars);
            tabPageCV.Controls.Add(checkBox9);
            tabPageCV.Controls.Add(geofenceResultListView);
            tabPageCV.Controls.Add(geof_from);
            tabPageCV.Controls.Add(label43);
            tabPageCV.Controls.Add(label44);
            tabPageCV.Controls.Add(label45);
            tabPageCV.Controls.Add(geof_to);
            tabPageCV.Controls.Add(label46);
            tabPageCV.Controls.Add(label48);
            tabPageCV.Controls.Add(xpButton17);
            tabPageCV.Location = new Point(4, 22);
            tabPageCV.Name = "tabPageCV";
            tabPageCV.Size = new Size(984, 692);
            tabPageCV.TabIndex = 7;
            tabPageCV.Text = "Cars.vs.Geof";

            geofs_group.BackColor = Color.PapayaWhip;
            geofs_group.CheckBoxes = true;
            geofs_group.Columns.AddRange(new ColumnHeader[3] { columnHeader116, columnHeader117, columnHeader118 });
            geofs_group.ForeColor = Color.Black;
            geofs_group.FullRowSelect = true;
            geofs_group.GridLines = true;
            geofs_group.HeaderStyle = ColumnHeaderStyle.None;
            geofs_group.Location = new Point(336, 14);
            geofs_group.MultiSelect = false;
            geofs_group.Name = "geofs_group";
            geofs_group.Size = new Size(324, 128);
            geofs_group.TabIndex = 46;
            geofs_group.UseCompatibleStateImageBehavior = false;
            geofs_group.View = View.Details;

            columnHeader116.Text = "Geofencing";
            columnHeader116.Width = 200;
            columnHeader117.Text = "Harta";
            columnHeader117.Width = 100;
            columnHeader118.Text = "Type";
            columnHeader118.Width = 0;

            checkBox10.Location = new Point(336, 2);
            checkBox10.Name = "checkBox10";
            checkBox10.Size = new Size(16, 14);
            checkBox10.TabIndex = 48;
            checkBox10.CheckedChanged += new EventHandler(checkBox10_CheckedChanged);

            label47.Location = new Point(382, 2);
            label47.Name = "label47";
            label47.Size = new Size(40, 12);
            label47.TabIndex = 47;
            label47.Text = "Geofs";
            label47.TextAlign = ContentAlignment.MiddleLeft;
          
            ((Control)xpButton16).Location = new Point(142, 62);
            ((Control)xpButton16).Name = "xpButton16";
            ((Control)xpButton16).Size = new Size(56, 22);
            ((Control)xpButton16).TabIndex = 44;
            ((Control)xpButton16).Text = "GO";
            ((Control)xpButton16).Click += new EventHandler(xpButton16_Click);

            geof_cars.BackColor = Color.PapayaWhip;
            geof_cars.CheckBoxes = true;
            geof_cars.Columns.AddRange(new ColumnHeader[2] { columnHeader104, columnHeader105 });
            geof_cars.ForeColor = Color.Black;
            geof_cars.FullRowSelect = true;
            geof_cars.GridLines = true;
            geof_cars.HeaderStyle = ColumnHeaderStyle.None;
            geof_cars.Location = new Point(200, 14);
            geof_cars.MultiSelect = false;
            geof_cars.Name = "geof_cars";
            geof_cars.Size = new Size(124, 128);
            geof_cars.TabIndex = 36;
            geof_cars.UseCompatibleStateImageBehavior = false;
            geof_cars.View = View.Details;


            columnHeader104.Text = "Masina";
            columnHeader104.Width = 100;
            columnHeader105.Width = 0;


            checkBox9.Location = new Point(200, 2);
            checkBox9.Name = "checkBox9";
            checkBox9.Size = new Size(16, 14);
            checkBox9.TabIndex = 43;
            checkBox9.CheckedChanged += new EventHandler(checkBox9_CheckedChanged);

            geofenceResultListView.BackColor = Color.PapayaWhip;
            geofenceResultListView.Columns.AddRange(new ColumnHeader[7] { columnHeader106, columnHeader107, columnHeader108, columnHeader112, columnHeader109, columnHeader110, columnHeader111 });
            geofenceResultListView.Dock = DockStyle.Bottom;
            geofenceResultListView.FullRowSelect = true;
            geofenceResultListView.GridLines = true;
            geofenceResultListView.Location = new Point(0, 148);
            geofenceResultListView.MultiSelect = false;
            geofenceResultListView.Name = "rezgeo";
            geofenceResultListView.Size = new Size(984, 544);
            geofenceResultListView.TabIndex = 42;
            geofenceResultListView.UseCompatibleStateImageBehavior = false;
            geofenceResultListView.View = View.Details;
            geofenceResultListView.DoubleClick += rezgeo_DoubleClick;

            columnHeader106.Text = "Car";
            columnHeader106.Width = 100;
            columnHeader107.Text = "Geofencing";
            columnHeader107.Width = 150;
            columnHeader108.Text = "Harta";
            columnHeader108.Width = 100;
            columnHeader112.Text = "Interval";
            columnHeader112.Width = 120;
            columnHeader109.Text = "Intrari-Iesiri";
            columnHeader109.Width = 0;
            columnHeader110.Text = "statin";
            columnHeader110.Width = 120;
            columnHeader111.Text = "statout";
            columnHeader111.Width = 120;


            ((DateTimePicker)geof_from).CustomFormat = "dd-MMM-yyyy HH:mm:ss";
            ((DateTimePicker)geof_from).Format = DateTimePickerFormat.Custom;
            ((Control)geof_from).Location = new Point(64, 14);
            ((Control)geof_from).Name = "geof_from";
            ((Control)geof_from).Size = new Size(134, 20);
            ((Control)geof_from).TabIndex = 41;

            label43.Location = new Point(254, 2);
            label43.Name = "label43";
            label43.Size = new Size(60, 12);
            label43.TabIndex = 38;
            label43.Text = "Cars";
            label43.TextAlign = ContentAlignment.MiddleLeft;

            label44.Location = new Point(2, 40);
            label44.Name = "label44";
            label44.Size = new Size(50, 12);
            label44.TabIndex = 37;
            label44.Text = "Pana la";
            label44.TextAlign = ContentAlignment.MiddleLeft;
            label45.Location = new Point(2, 18);
            label45.Name = "label45";
            label45.Size = new Size(50, 12);
            label45.TabIndex = 39;
            label45.Text = "De la";
            label45.TextAlign = ContentAlignment.MiddleLeft;
      
       
            ((DateTimePicker)geof_to).CustomFormat = "dd-MMM-yyyy HH:mm:ss";
            ((DateTimePicker)geof_to).Format = DateTimePickerFormat.Custom;
            ((Control)geof_to).Location = new Point(64, 36);
            ((Control)geof_to).Name = "geof_to";
            ((Control)geof_to).Size = new Size(134, 20);
            ((Control)geof_to).TabIndex = 40;


            label46.BorderStyle = BorderStyle.FixedSingle;
            label46.Location = new Point(670, 4);
            label46.Name = "label46";
            label46.Size = new Size(312, 32);
            label46.TabIndex = 45;
            label46.Text = "Acest modul construieste un raport privind activitatea unei(unor) masini relativ la un(niste) geofencing-uri";

            label48.BorderStyle = BorderStyle.FixedSingle;
            label48.Location = new Point(670, 130);
            label48.Name = "label48";
            label48.Size = new Size(312, 18);
            label48.TabIndex = 45;
            label48.Text = "Dublu click pe o linie pentru detalii";

            ((Control)xpButton17).Location = new Point(142, 118);
            ((Control)xpButton17).Name = "xpButton17";
            ((Control)xpButton17).Size = new Size(56, 22);
            ((Control)xpButton17).TabIndex = 44;
            ((Control)xpButton17).Text = "HTML";
            ((Control)xpButton17).Click += new EventHandler(xpButton17_Click);




            tabPagePT.Controls.Add(richTextBox2);

            
            tabPagePT.Controls.Add(evlist);
            tabPagePT.Controls.Add(punctele);          
            tabPagePT.Controls.Add(label51);
            tabPagePT.Controls.Add(points_list3);
            tabPagePT.Controls.Add(points_car3);
            tabPagePT.Controls.Add(checkBox11);
            tabPagePT.Controls.Add(points_group3);
            tabPagePT.Controls.Add(points_from3);
            tabPagePT.Controls.Add(label54);
            tabPagePT.Controls.Add(label49);
            tabPagePT.Controls.Add(label50);
            tabPagePT.Controls.Add(points_to3);
            tabPagePT.Controls.Add(points_print);
            tabPagePT.Location = new Point(4, 22);
            tabPagePT.Name = "tabPagePT";
            tabPagePT.Size = new Size(984, 692);
            tabPagePT.TabIndex = 8;
            tabPagePT.Text = "Points tour";


            richTextBox2.Location = new Point(392, 6);
            richTextBox2.Name = "richTextBox2";
            richTextBox2.Size = new Size(24, 22);
            richTextBox2.TabIndex = 23;
            richTextBox2.Text = "";

            evlist.Columns.AddRange(new ColumnHeader[3] { columnHeader148, columnHeader149, columnHeader150 });
            evlist.Location = new Point(334, 38);
            evlist.Name = "evlist";
            evlist.Size = new Size(82, 42);
            evlist.TabIndex = 22;
            evlist.UseCompatibleStateImageBehavior = false;
            evlist.View = View.Details;

            columnHeader148.Text = "moment";
            columnHeader149.Text = "punct";
            columnHeader150.Text = "tip";

            punctele.Columns.AddRange(new ColumnHeader[11] { columnHeader128, columnHeader129, columnHeader130, columnHeader139, columnHeader141, columnHeader142, columnHeader143, columnHeader144, columnHeader145, columnHeader146, columnHeader147 });
            punctele.FullRowSelect = true;
            punctele.GridLines = true;
            punctele.HideSelection = false;
            punctele.Location = new Point(416, 6);
            punctele.MultiSelect = false;
            punctele.Name = "punctele";
            punctele.Size = new Size(564, 72);
            punctele.TabIndex = 21;
            punctele.UseCompatibleStateImageBehavior = false;
            punctele.View = View.Details;

            columnHeader128.Text = "Nume";
            columnHeader128.Width = 120;
            columnHeader129.Text = "harta";
            columnHeader129.Width = 100;
            columnHeader130.Text = "Adresa";
            columnHeader130.Width = 200;
            columnHeader139.Text = "x";
            columnHeader139.Width = 0;
            columnHeader141.Text = "y";
            columnHeader141.Width = 0;
            columnHeader142.Text = "d";
            columnHeader143.Text = "t";
            columnHeader144.Text = "lat";
            columnHeader144.Width = 0;
            columnHeader145.Text = "lon";
            columnHeader145.Width = 0;
            columnHeader146.Text = "vizite";
            columnHeader146.Width = 0;
            columnHeader147.Text = "pozcur";
            columnHeader147.Width = 0;

            label51.Location = new Point(258, 4);
            label51.Name = "label51";
            label51.Size = new Size(60, 12);
            label51.TabIndex = 20;
            label51.Text = "Cars";
            label51.TextAlign = ContentAlignment.MiddleLeft;

            points_list3.BackColor = Color.PapayaWhip;
            points_list3.Columns.AddRange(new ColumnHeader[13] { columnHeader115, columnHeader119, columnHeader120, columnHeader121, columnHeader122, columnHeader123, columnHeader124, columnHeader125, columnHeader152, columnHeader153, columnHeader126, columnHeader151, columnHeader127 });
            points_list3.Dock = DockStyle.Bottom;
            points_list3.FullRowSelect = true;
            points_list3.GridLines = true;
            points_list3.Location = new Point(0, 80);
            points_list3.MultiSelect = false;
            points_list3.Name = "points_list3";
            points_list3.Size = new Size(984, 612);
            points_list3.TabIndex = 19;
            points_list3.UseCompatibleStateImageBehavior = false;
            points_list3.View = View.Details;

            columnHeader115.Text = "Car";
            columnHeader119.Text = "From";
            columnHeader120.Text = "To";
            columnHeader121.Text = "latlon from";
            columnHeader121.Width = 0;
            columnHeader122.Text = "latlon to";
            columnHeader122.Width = 0;
            columnHeader123.Text = "name from";
            columnHeader123.Width = 170;
            columnHeader124.Text = "name to";
            columnHeader124.Width = 170;
            columnHeader125.Text = "deplasare";
            columnHeader125.Width = 100;
            columnHeader152.Text = "stationare";
            columnHeader152.Width = 100;
            columnHeader153.Text = "lipsadate";
            columnHeader153.Width = 100;
            columnHeader126.Text = "km";
            columnHeader126.Width = 80;
            columnHeader151.Text = "consum";
            columnHeader127.Text = "alte";
            columnHeader127.Width = 0;

            points_car3.BackColor = Color.PapayaWhip;
            points_car3.CheckBoxes = true;
            points_car3.Columns.AddRange(new ColumnHeader[2] { columnHeader113, columnHeader114 });
            points_car3.ForeColor = Color.Black;
            points_car3.FullRowSelect = true;
            points_car3.GridLines = true;
            points_car3.HeaderStyle = ColumnHeaderStyle.None;
            points_car3.Location = new Point(208, 16);
            points_car3.MultiSelect = false;
            points_car3.Name = "points_car3";
            points_car3.Size = new Size(124, 62);
            points_car3.TabIndex = 11;
            points_car3.UseCompatibleStateImageBehavior = false;
            points_car3.View = View.Details;

            columnHeader113.Text = "Masina";
            columnHeader113.Width = 100;
            columnHeader114.Width = 0;

            checkBox11.Location = new Point(208, 4);
            checkBox11.Name = "checkBox11";
            checkBox11.Size = new Size(16, 14);
            checkBox11.TabIndex = 18;
            checkBox11.CheckedChanged += new EventHandler(checkBox11_CheckedChanged);

            ((ComboBox)points_group3).DropDownStyle = ComboBoxStyle.DropDownList;
            ((ComboBox)points_group3).DropDownWidth = 286;
            ((Control)points_group3).Location = new Point(72, 16);
            ((Control)points_group3).Name = "points_group3";
            ((Control)points_group3).Size = new Size(134, 21);
            ((Control)points_group3).TabIndex = 10;
            ((ComboBox)points_group3).SelectedIndexChanged += new EventHandler(points_group3_SelectedIndexChanged);


            ((DateTimePicker)points_from3).CustomFormat = "dd-MMM-yyyy HH:mm:ss";
            ((DateTimePicker)points_from3).Format = DateTimePickerFormat.Custom;
            ((Control)points_from3).Location = new Point(72, 38);
            ((Control)points_from3).Name = "points_from3";
            ((Control)points_from3).Size = new Size(134, 20);
            ((Control)points_from3).TabIndex = 16;

            label54.Location = new Point(2, 20);
            label54.Name = "label54";
            label54.Size = new Size(68, 12);
            label54.TabIndex = 14;
            label54.Text = "Points group";
            label54.TextAlign = ContentAlignment.MiddleLeft;

            label49.Location = new Point(2, 64);
            label49.Name = "label49";
            label49.Size = new Size(50, 12);
            label49.TabIndex = 12;
            label49.Text = "Pana la";
            label49.TextAlign = ContentAlignment.MiddleLeft;
            label50.Location = new Point(2, 42);
            label50.Name = "label50";
            label50.Size = new Size(50, 12);
            label50.TabIndex = 13;
            label50.Text = "De la";
            label50.TextAlign = ContentAlignment.MiddleLeft;
     
            ((DateTimePicker)points_to3).CustomFormat = "dd-MMM-yyyy HH:mm:ss";
            ((DateTimePicker)points_to3).Format = DateTimePickerFormat.Custom;
            ((Control)points_to3).Location = new Point(72, 58);
            ((Control)points_to3).Name = "points_to3";
            ((Control)points_to3).Size = new Size(134, 20);
            ((Control)points_to3).TabIndex = 15;

            ((Control)points_print).Location = new Point(336, 16);
            ((Control)points_print).Name = "points_print";
            ((Control)points_print).Size = new Size(56, 22);
            ((Control)points_print).TabIndex = 17;
            ((Control)points_print).Text = "Raport";
            ((Control)points_print).Click += new EventHandler(points_print_Click);


            tabPageSL.BackColor = Color.Gainsboro;
            tabPageSL.Controls.Add(label60);
            tabPageSL.Controls.Add(label59);
            tabPageSL.Controls.Add(igpss);
            tabPageSL.Controls.Add(xpButton30);
            tabPageSL.Controls.Add(ilogs);
            tabPageSL.Controls.Add(igps_to);
            tabPageSL.Controls.Add(xpButton18);
            tabPageSL.Controls.Add(igps_from);
            tabPageSL.Controls.Add(ilog_to);
            tabPageSL.Controls.Add(ilog_from);
            tabPageSL.Location = new Point(4, 22);
            tabPageSL.Name = "tabPageSL";
            tabPageSL.Size = new Size(984, 692);
            tabPageSL.TabIndex = 9;
            tabPageSL.Text = "Senzori-Log";
            
            label60.AutoSize = true;
            label60.Location = new Point(399, 5);
            label60.Name = "label60";
            label60.Size = new Size(79, 13);
            label60.TabIndex = 42;
            label60.Text = "Stocate cu gps";
            
            label59.AutoSize = true;
            label59.Location = new Point(7, 7);
            label59.Name = "label59";
            label59.Size = new Size(84, 13);
            label59.TabIndex = 42;
            label59.Text = "Stocate complet";
            
            igpss.BackColor = Color.PapayaWhip;
            igpss.Columns.AddRange(new ColumnHeader[22] { columnHeader166, columnHeader167, columnHeader168, columnHeader169, columnHeader170, columnHeader182, columnHeader183, columnHeader184, columnHeader185, columnHeader186, columnHeader187, columnHeader188, columnHeader189, columnHeader190, columnHeader191, columnHeader192, columnHeader193, columnHeader194, columnHeader195, columnHeader196, columnHeader197, columnHeader241 });
            igpss.ForeColor = Color.Black;
            igpss.FullRowSelect = true;
            igpss.GridLines = true;
            igpss.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            igpss.Location = new Point(396, 24);
            igpss.MultiSelect = false;
            igpss.Name = "igpss";
            igpss.Size = new Size(386, 660);
            igpss.TabIndex = 40;
            igpss.UseCompatibleStateImageBehavior = false;
            igpss.View = View.Details;
            
            columnHeader166.Text = "Masina";
            columnHeader166.Width = 100;
            columnHeader167.Text = "Zi";
            columnHeader167.TextAlign = HorizontalAlignment.Center;
            columnHeader167.Width = 80;
            columnHeader168.Text = "Ora";
            columnHeader168.TextAlign = HorizontalAlignment.Center;
            columnHeader169.Text = "S1-8";
            columnHeader169.TextAlign = HorizontalAlignment.Right;
            columnHeader170.Text = "S9-16";
            columnHeader170.TextAlign = HorizontalAlignment.Right;
            columnHeader182.Text = "I1";
            columnHeader182.Width = 0;
            columnHeader183.Text = "I2";
            columnHeader183.Width = 0;
            columnHeader184.Text = "I3";
            columnHeader184.Width = 0;
            columnHeader185.Text = "I4";
            columnHeader185.Width = 0;
            columnHeader186.Text = "I5";
            columnHeader186.Width = 0;
            columnHeader187.Text = "I6";
            columnHeader187.Width = 0;
            columnHeader188.Text = "I7";
            columnHeader188.Width = 0;
            columnHeader189.Text = "I8";
            columnHeader189.Width = 0;
            columnHeader190.Text = "I9";
            columnHeader190.Width = 0;
            columnHeader191.Text = "I10";
            columnHeader191.Width = 0;
            columnHeader192.Text = "I11";
            columnHeader192.Width = 0;
            columnHeader193.Text = "I12";
            columnHeader193.Width = 0;
            columnHeader194.Text = "I13";
            columnHeader194.Width = 0;
            columnHeader195.Text = "I14";
            columnHeader195.Width = 0;
            columnHeader196.Text = "I15";
            columnHeader196.Width = 0;
            columnHeader197.Text = "I16";
            columnHeader197.Width = 0;
            columnHeader241.Text = "delaym";
            
            ((Control)xpButton30).Location = new Point(724, 0);
            ((Control)xpButton30).Name = "xpButton30";
            ((Control)xpButton30).Size = new Size(58, 24);
            ((Control)xpButton30).TabIndex = 41;
            ((Control)xpButton30).Text = "Count";
            ((Control)xpButton30).Click += new EventHandler(xpButton30_Click);
            
            ilogs.BackColor = Color.PapayaWhip;
            ilogs.Columns.AddRange(new ColumnHeader[5] { columnHeader154, columnHeader155, columnHeader156, columnHeader157, columnHeader158 });
            ilogs.ForeColor = Color.Black;
            ilogs.FullRowSelect = true;
            ilogs.GridLines = true;
            ilogs.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            ilogs.Location = new Point(4, 26);
            ilogs.MultiSelect = false;
            ilogs.Name = "ilogs";
            ilogs.Size = new Size(386, 660);
            ilogs.TabIndex = 40;
            ilogs.UseCompatibleStateImageBehavior = false;
            ilogs.View = View.Details;

            columnHeader154.Text = "Masina";
            columnHeader154.Width = 100;
            columnHeader155.Text = "Zi";
            columnHeader155.TextAlign = HorizontalAlignment.Center;
            columnHeader155.Width = 80;
            columnHeader156.Text = "Senzor";
            columnHeader156.TextAlign = HorizontalAlignment.Center;
            columnHeader157.Text = "Inchis";
            columnHeader157.TextAlign = HorizontalAlignment.Right;
            columnHeader158.Text = "Deschis";
            columnHeader158.TextAlign = HorizontalAlignment.Right;

            ((DateTimePicker)igps_to).CustomFormat = "dd-MMM-yyyy";
            ((DateTimePicker)igps_to).Format = DateTimePickerFormat.Custom;
            ((Control)igps_to).Location = new Point(630, 2);
            ((Control)igps_to).Name = "igps_to";
            ((Control)igps_to).Size = new Size(92, 20);
            ((Control)igps_to).TabIndex = 39;
           
            ((Control)xpButton18).Location = new Point(332, 2);
            ((Control)xpButton18).Name = "xpButton18";
            ((Control)xpButton18).Size = new Size(58, 24);
            ((Control)xpButton18).TabIndex = 41;
            ((Control)xpButton18).Text = "Count";
            ((Control)xpButton18).Click += new EventHandler(xpButton18_Click);
            
            ((DateTimePicker)igps_from).CustomFormat = "dd-MMM-yyyy";
            ((DateTimePicker)igps_from).Format = DateTimePickerFormat.Custom;
            ((Control)igps_from).Location = new Point(536, 2);
            ((Control)igps_from).Name = "igps_from";
            ((Control)igps_from).Size = new Size(92, 20);
            ((Control)igps_from).TabIndex = 38;

            ((DateTimePicker)ilog_to).CustomFormat = "dd-MMM-yyyy";
            ((DateTimePicker)ilog_to).Format = DateTimePickerFormat.Custom;
            ((Control)ilog_to).Location = new Point(238, 4);
            ((Control)ilog_to).Name = "ilog_to";
            ((Control)ilog_to).Size = new Size(92, 20);
            ((Control)ilog_to).TabIndex = 39;

            ((DateTimePicker)ilog_from).CustomFormat = "dd-MMM-yyyy";
            ((DateTimePicker)ilog_from).Format = DateTimePickerFormat.Custom;
            ((Control)ilog_from).Location = new Point(144, 4);
            ((Control)ilog_from).Name = "ilog_from";
            ((Control)ilog_from).Size = new Size(92, 20);
            ((Control)ilog_from).TabIndex = 38;
        
        
            tabPageSA.Controls.Add(xpButton54);
            tabPageSA.Controls.Add(poz_analog);
            tabPageSA.Controls.Add(xpButton23);
            tabPageSA.Controls.Add(xpButton33);
            tabPageSA.Controls.Add(xpButton22);
            tabPageSA.Controls.Add(analoglist);
            tabPageSA.Controls.Add(inputTextBox1);
            tabPageSA.Controls.Add(panala_analogday);
          
            tabPageSA.Controls.Add(dela_analogday);
          
            tabPageSA.Controls.Add(analogcar);
            tabPageSA.Controls.Add(xpButton21);
            tabPageSA.Controls.Add(inputTextBox5);
            tabPageSA.Controls.Add(xpButton20);
            tabPageSA.Controls.Add(inputTextBox2);
            tabPageSA.Controls.Add(inputTextBox3);
            tabPageSA.Controls.Add(analogsenzor);
            tabPageSA.Location = new Point(4, 22);
            tabPageSA.Name = "tabPageSA";
            tabPageSA.Size = new Size(984, 692);
            tabPageSA.TabIndex = 10;
            tabPageSA.Text = "Senzori analogici";

            ((Control)xpButton54).Location = new Point(226, 663);
            ((Control)xpButton54).Name = "xpButton54";
            ((Control)xpButton54).Size = new Size(78, 23);
            ((Control)xpButton54).TabIndex = 9;
            ((Control)xpButton54).Text = "Print";
            ((ButtonBase)xpButton54).UseVisualStyleBackColor = true;
            ((Control)xpButton54).Click += new EventHandler(xpButton54_Click);

            poz_analog.AutoArrange = false;
            poz_analog.Columns.AddRange(new ColumnHeader[6] { columnHeader275, columnHeader276, columnHeader277, columnHeader278, columnHeader279, columnHeader280 });
            poz_analog.FullRowSelect = true;
            poz_analog.GridLines = true;
            poz_analog.Location = new Point(588, 30);
            poz_analog.MultiSelect = false;
            poz_analog.Name = "poz_analog";
            poz_analog.Size = new Size(396, 659);
            poz_analog.TabIndex = 8;
            poz_analog.UseCompatibleStateImageBehavior = false;
            poz_analog.View = View.Details;
            poz_analog.Visible = false;

            columnHeader275.Text = "Zi";
            columnHeader276.Text = "ora";
            columnHeader277.Text = "lat";
            columnHeader278.Text = "lon";
            columnHeader279.Text = "vit";
            columnHeader280.Text = "detalii";

            ((Control)xpButton23).Location = new Point(830, 1);
            ((Control)xpButton23).Name = "xpButton23";
            ((Control)xpButton23).Size = new Size(78, 23);
            ((Control)xpButton23).TabIndex = 7;
            ((Control)xpButton23).Text = "Diagrama";
            ((ButtonBase)xpButton23).UseVisualStyleBackColor = true;
            ((Control)xpButton23).Visible = false;
            ((Control)xpButton23).Click += new EventHandler(xpButton23_Click);

            ((Control)xpButton33).Location = new Point(746, 1);
            ((Control)xpButton33).Name = "xpButton33";
            ((Control)xpButton33).Size = new Size(78, 23);
            ((Control)xpButton33).TabIndex = 6;
            ((Control)xpButton33).Text = "Senz. vs depl.";
            ((ButtonBase)xpButton33).UseVisualStyleBackColor = true;
            ((Control)xpButton33).Visible = false;
            ((Control)xpButton33).Click += new EventHandler(xpButton33_Click);

            ((Control)xpButton22).Location = new Point(225, 93);
            ((Control)xpButton22).Name = "xpButton22";
            ((Control)xpButton22).Size = new Size(78, 23);
            ((Control)xpButton22).TabIndex = 6;
            ((Control)xpButton22).Text = "Smoth";
            ((ButtonBase)xpButton22).UseVisualStyleBackColor = true;
            ((Control)xpButton22).Click += new EventHandler(xpButton22_Click);

            analoglist.AutoArrange = false;
            analoglist.Columns.AddRange(new ColumnHeader[3] { columnHeader159, columnHeader160, columnHeader161 });
            analoglist.FullRowSelect = true;
            analoglist.GridLines = true;
            analoglist.HideSelection = false;
            analoglist.Location = new Point(4, 121);
            analoglist.MultiSelect = false;
            analoglist.Name = "analoglist";
            analoglist.Size = new Size(298, 539);
            analoglist.TabIndex = 5;
            analoglist.UseCompatibleStateImageBehavior = false;
            analoglist.View = View.Details;

            columnHeader159.Text = "Moment";
            columnHeader159.Width = 150;
            columnHeader160.Text = "Senzor";
            columnHeader161.Text = "Valoare";
            ((Control)inputTextBox1).Location = new Point(2, 18);
            ((Control)inputTextBox1).Name = "inputTextBox1";
            ((TextBoxBase)inputTextBox1).ReadOnly = true;
            ((Control)inputTextBox1).Size = new Size(78, 20);
            ((Control)inputTextBox1).TabIndex = 4;
            ((Control)inputTextBox1).Text = "Masina";

            ((DateTimePicker)panala_analogday).CustomFormat = "dd-MMM-yyyy HH:mm:ss";
            ((DateTimePicker)panala_analogday).DropDownAlign = LeftRightAlignment.Right;
            ((DateTimePicker)panala_analogday).Format = DateTimePickerFormat.Custom;
            ((Control)panala_analogday).Location = new Point(82, 69);
            ((Control)panala_analogday).Name = "panala_analogday";
            ((Control)panala_analogday).RightToLeft = RightToLeft.No;
            ((Control)panala_analogday).Size = new Size(220, 20);
            ((Control)panala_analogday).TabIndex = 3;

            ((DateTimePicker)dela_analogday).CustomFormat = "dd-MMM-yyyy HH:mm:ss";
            ((DateTimePicker)dela_analogday).DropDownAlign = LeftRightAlignment.Right;
            ((DateTimePicker)dela_analogday).Format = DateTimePickerFormat.Custom;
            ((Control)dela_analogday).Location = new Point(82, 44);
            ((Control)dela_analogday).Name = "dela_analogday";
            ((Control)dela_analogday).RightToLeft = RightToLeft.No;
            ((Control)dela_analogday).Size = new Size(220, 20);
            ((Control)dela_analogday).TabIndex = 3;

            ((ComboBox)analogcar).DropDownStyle = ComboBoxStyle.DropDownList;
            ((Control)analogcar).Location = new Point(82, 18);
            ((Control)analogcar).Name = "analogcar";
            ((Control)analogcar).Size = new Size(220, 21);
            ((Control)analogcar).TabIndex = 2;

            ((Control)xpButton21).Location = new Point(136, 93);
            ((Control)xpButton21).Name = "xpButton21";
            ((Control)xpButton21).Size = new Size(78, 23);
            ((Control)xpButton21).TabIndex = 1;
            ((Control)xpButton21).Text = "Raport";
            ((Control)xpButton21).Click += new EventHandler(xpButton21_Click_1);
            ((Control)inputTextBox5).Location = new Point(2, 69);
            ((Control)inputTextBox5).Name = "inputTextBox5";
            ((TextBoxBase)inputTextBox5).ReadOnly = true;
            ((Control)inputTextBox5).Size = new Size(78, 20);
            ((Control)inputTextBox5).TabIndex = 4;
            ((Control)inputTextBox5).Text = "Pana la";

            ((Control)xpButton20).Location = new Point(910, 2);
            ((Control)xpButton20).Name = "xpButton20";
            ((Control)xpButton20).Size = new Size(74, 22);
            ((Control)xpButton20).TabIndex = 0;
            ((Control)xpButton20).Text = "xpButton20";
            ((Control)xpButton20).Visible = false;
            ((Control)xpButton20).Click += new EventHandler(xpButton20_Click);
            ((Control)inputTextBox2).Location = new Point(2, 44);
            ((Control)inputTextBox2).Name = "inputTextBox2";
            ((TextBoxBase)inputTextBox2).ReadOnly = true;
            ((Control)inputTextBox2).Size = new Size(78, 20);
            ((Control)inputTextBox2).TabIndex = 4;
            ((Control)inputTextBox2).Text = "De la";
            ((Control)inputTextBox3).Location = new Point(2, 94);
            ((Control)inputTextBox3).Name = "inputTextBox3";
            ((TextBoxBase)inputTextBox3).ReadOnly = true;
            ((Control)inputTextBox3).Size = new Size(78, 20);
            ((Control)inputTextBox3).TabIndex = 4;
            ((Control)inputTextBox3).Text = "Senzor";

            ((ComboBox)analogsenzor).DropDownStyle = ComboBoxStyle.DropDownList;
            ((ComboBox)analogsenzor).Items.AddRange(new object[2] { "0", "1" });
            ((Control)analogsenzor).Location = new Point(82, 94);
            ((Control)analogsenzor).Name = "analogsenzor";
            ((Control)analogsenzor).Size = new Size(54, 21);
            ((Control)analogsenzor).TabIndex = 2;

        
        
            tabPageSINT.BackColor = Color.Gainsboro;
            tabPageSINT.Controls.Add(xpButton53);
            tabPageSINT.Controls.Add(checkBox12);
            tabPageSINT.Controls.Add(xpButton35);
            tabPageSINT.Controls.Add(lista_sinteze);
            tabPageSINT.Controls.Add(xpButton34);
            tabPageSINT.Controls.Add(consum_sinteze);
            tabPageSINT.Controls.Add(km_sinteze);
            tabPageSINT.Controls.Add(label63);
            tabPageSINT.Controls.Add(label64);
            tabPageSINT.Controls.Add(subgrup_sinteze);
            tabPageSINT.Controls.Add(grup_sinteze);
            tabPageSINT.Controls.Add(masini_sinteze);
            tabPageSINT.Controls.Add(select_sinteze);
            tabPageSINT.Controls.Add(label65);
            tabPageSINT.Controls.Add(label61);
            tabPageSINT.Controls.Add(dela_sinteze);
            tabPageSINT.Controls.Add(panala_sinteze);
            tabPageSINT.Controls.Add(label62);
            tabPageSINT.Location = new Point(4, 22);
            tabPageSINT.Name = "tabPageSINT";
            tabPageSINT.Size = new Size(984, 692);
            tabPageSINT.TabIndex = 11;
            tabPageSINT.Text = "Sinteze";
          
            ((Control)xpButton53).Location = new Point(662, 420);
            ((Control)xpButton53).Name = "xpButton53";
            ((Control)xpButton53).Size = new Size(50, 20);
            ((Control)xpButton53).TabIndex = 53;
            ((Control)xpButton53).Text = "Export";
            ((ButtonBase)xpButton53).UseVisualStyleBackColor = true;
            ((Control)xpButton53).Click += new EventHandler(xpButton53_Click);

            checkBox12.Location = new Point(4, 134);
            checkBox12.Name = "checkBox12";
            checkBox12.Size = new Size(16, 14);
            checkBox12.TabIndex = 52;
            checkBox12.CheckedChanged += new EventHandler(checkBox12_CheckedChanged);

       
            ((Control)xpButton35).Location = new Point(361, 121);
            ((Control)xpButton35).Name = "xpButton35";
            ((Control)xpButton35).Size = new Size(70, 21);
            ((Control)xpButton35).TabIndex = 51;
            ((Control)xpButton35).Text = "Export CRM";
            ((ButtonBase)xpButton35).UseVisualStyleBackColor = true;
            ((Control)xpButton35).Click += new EventHandler(xpButton35_Click);

            lista_sinteze.CheckBoxes = true;
            lista_sinteze.Columns.AddRange(new ColumnHeader[9] { columnHeader173, columnHeader174, columnHeader175, columnHeader176, columnHeader177, columnHeader178, columnHeader179, columnHeader180, columnHeader181 });
            lista_sinteze.FullRowSelect = true;
            lista_sinteze.GridLines = true;
            lista_sinteze.Location = new Point(3, 149);
            lista_sinteze.MultiSelect = false;
            lista_sinteze.Name = "lista_sinteze";
            lista_sinteze.Size = new Size(710, 266);
            lista_sinteze.TabIndex = 50;
            lista_sinteze.UseCompatibleStateImageBehavior = false;
            lista_sinteze.View = View.Details;
            lista_sinteze.DoubleClick += lista_sinteze_DoubleClick;

            columnHeader173.Text = "Car";
            columnHeader173.Width = 120;
            columnHeader174.Text = "ZI";
            columnHeader175.Text = "DT";
            columnHeader176.Text = "ST";
            columnHeader177.Text = "TM";
            columnHeader178.Text = "Dtot";
            columnHeader179.Text = "vmed";
            columnHeader180.Text = "vmax";
            columnHeader181.Text = "Consum";
            ((Control)xpButton34).Location = new Point(361, 14);
            ((Control)xpButton34).Name = "xpButton34";
            ((Control)xpButton34).Size = new Size(70, 21);
            ((Control)xpButton34).TabIndex = 49;
            ((Control)xpButton34).Text = "GET";
            ((ButtonBase)xpButton34).UseVisualStyleBackColor = true;
            ((Control)xpButton34).Click += new EventHandler(xpButton34_Click);
        
            ((Control)consum_sinteze).AutoSize = true;
            ((Control)consum_sinteze).Location = new Point(489, 126);
            ((Control)consum_sinteze).Name = "consum_sinteze";
            ((Control)consum_sinteze).Size = new Size(64, 17);
            ((Control)consum_sinteze).TabIndex = 48;
            ((Control)consum_sinteze).Text = "Consum";
            ((ButtonBase)consum_sinteze).UseVisualStyleBackColor = true;
            ((Control)km_sinteze).AutoSize = true;
            ((Control)km_sinteze).Location = new Point(442, 126);
            ((Control)km_sinteze).Name = "km_sinteze";
            ((Control)km_sinteze).Size = new Size(41, 17);
            ((Control)km_sinteze).TabIndex = 48;
            ((Control)km_sinteze).Text = "Km";
            ((ButtonBase)km_sinteze).UseVisualStyleBackColor = true;
            
            label63.Location = new Point(4, 44);
            label63.Name = "label63";
            label63.Size = new Size(75, 16);
            label63.TabIndex = 46;
            label63.Text = "Subgroup";
           
            label64.Location = new Point(4, 20);
            label64.Name = "label64";
            label64.Size = new Size(58, 16);
            label64.TabIndex = 47;
            label64.Text = "Group";
           
            subgrup_sinteze.BackColor = Color.PapayaWhip;
            subgrup_sinteze.DropDownStyle = ComboBoxStyle.DropDownList;
            subgrup_sinteze.ForeColor = Color.Black;
            subgrup_sinteze.Location = new Point(80, 41);
            subgrup_sinteze.Name = "subgrup_sinteze";
            subgrup_sinteze.Size = new Size(152, 21);
            subgrup_sinteze.TabIndex = 44;
            subgrup_sinteze.SelectedIndexChanged += new EventHandler(subgrup_sinteze_SelectedIndexChanged);

            grup_sinteze.BackColor = Color.PapayaWhip;
            grup_sinteze.DropDownStyle = ComboBoxStyle.DropDownList;
            grup_sinteze.ForeColor = Color.Black;
            grup_sinteze.Location = new Point(80, 17);
            grup_sinteze.Name = "grup_sinteze";
            grup_sinteze.Size = new Size(152, 21);
            grup_sinteze.TabIndex = 45;
            grup_sinteze.SelectedIndexChanged += new EventHandler(grup_sinteze_SelectedIndexChanged);

            masini_sinteze.BackColor = Color.PapayaWhip;
            masini_sinteze.CheckBoxes = true;
            masini_sinteze.Columns.AddRange(new ColumnHeader[2] { columnHeader171, columnHeader172 });
            masini_sinteze.ForeColor = Color.Black;
            masini_sinteze.FullRowSelect = true;
            masini_sinteze.GridLines = true;
            masini_sinteze.HeaderStyle = ColumnHeaderStyle.None;
            masini_sinteze.Location = new Point(235, 15);
            masini_sinteze.MultiSelect = false;
            masini_sinteze.Name = "masini_sinteze";
            masini_sinteze.Size = new Size(124, 128);
            masini_sinteze.TabIndex = 41;
            masini_sinteze.UseCompatibleStateImageBehavior = false;
            masini_sinteze.View = View.Details;
          
            columnHeader171.Text = "Masina";
            columnHeader171.Width = 100;
            columnHeader172.Width = 0;

            select_sinteze.Location = new Point(235, 1);
            select_sinteze.Name = "select_sinteze";
            select_sinteze.Size = new Size(16, 14);
            select_sinteze.TabIndex = 43;
            select_sinteze.CheckedChanged += new EventHandler(select_sinteze_CheckedChanged);

            label65.Location = new Point(289, 3);
            label65.Name = "label65";
            label65.Size = new Size(60, 12);
            label65.TabIndex = 42;
            label65.Text = "Cars";
            label65.TextAlign = ContentAlignment.MiddleLeft;

            label61.Location = new Point(4, 71);
            label61.Name = "label61";
            label61.Size = new Size(54, 14);
            label61.TabIndex = 6;
            label61.Text = "De la";

            ((DateTimePicker)dela_sinteze).CustomFormat = "dd-MMM-yyyy";
            ((DateTimePicker)dela_sinteze).Format = DateTimePickerFormat.Custom;
            ((Control)dela_sinteze).Location = new Point(81, 66);
            ((Control)dela_sinteze).Name = "dela_sinteze";
            ((Control)dela_sinteze).Size = new Size(92, 20);
            ((Control)dela_sinteze).TabIndex = 4;
      
            ((DateTimePicker)panala_sinteze).CustomFormat = "dd-MMM-yyyy";
            ((DateTimePicker)panala_sinteze).Format = DateTimePickerFormat.Custom;
            ((Control)panala_sinteze).Location = new Point(81, 88);
            ((Control)panala_sinteze).Name = "panala_sinteze";
            ((Control)panala_sinteze).Size = new Size(92, 20);
            ((Control)panala_sinteze).TabIndex = 3;

            label62.Location = new Point(4, 94);
            label62.Name = "label62";
            label62.Size = new Size(54, 14);
            label62.TabIndex = 5;
            label62.Text = "Pana la";

        
        
            tabPageMEYE.BackColor = Color.Gainsboro;
            tabPageMEYE.Controls.Add(dmax_me);
            tabPageMEYE.Controls.Add(vmin_me);
            tabPageMEYE.Controls.Add(carcur_me);
            tabPageMEYE.Controls.Add(label76);
            tabPageMEYE.Controls.Add(label74);
            tabPageMEYE.Controls.Add(label75);
            tabPageMEYE.Controls.Add(pozmefrom);
            tabPageMEYE.Controls.Add(inter_me);
            tabPageMEYE.Controls.Add(me_cars);
            tabPageMEYE.Controls.Add(xpButton37);
            tabPageMEYE.Controls.Add(label73);
            tabPageMEYE.Controls.Add(pozmeto);
            tabPageMEYE.Controls.Add(xpButton31);
            tabPageMEYE.Controls.Add(listev_me);
            tabPageMEYE.Controls.Add(sint_ev);
            tabPageMEYE.Controls.Add(events_me);
            tabPageMEYE.Controls.Add(checkBox13);
            tabPageMEYE.Controls.Add(carlist_me);
            tabPageMEYE.Controls.Add(label72);
            tabPageMEYE.Controls.Add(label71);
            tabPageMEYE.Controls.Add(carcheck);
            tabPageMEYE.Controls.Add(label66);
            tabPageMEYE.Controls.Add(dela_me);
            tabPageMEYE.Controls.Add(label87);
            tabPageMEYE.Controls.Add(label88);
            tabPageMEYE.Controls.Add(label77);
            tabPageMEYE.Controls.Add(panala_me);
            tabPageMEYE.Controls.Add(label70);
            tabPageMEYE.Controls.Add(subgrup_me);
            tabPageMEYE.Controls.Add(grup_me);
            tabPageMEYE.Controls.Add(label69);
            tabPageMEYE.Controls.Add(label68);
            tabPageMEYE.Controls.Add(label67);
            tabPageMEYE.Location = new Point(4, 22);
            tabPageMEYE.Name = "tabPageMEYE";
            tabPageMEYE.Size = new Size(984, 692);
            tabPageMEYE.TabIndex = 12;
            tabPageMEYE.Text = "Mobileye";

      
            dmax_me.Increment = new decimal(new int[4] { 5, 0, 0, 65536 });
            dmax_me.Location = new Point(167, 266);
            dmax_me.Name = "dmax_me";
            dmax_me.Size = new Size(42, 20);
            dmax_me.TabIndex = 73;
            dmax_me.TextAlign = HorizontalAlignment.Right;
            dmax_me.Value = new decimal(new int[4] { 15, 0, 0, 0 });
   
            vmin_me.Location = new Point(72, 266);
            vmin_me.Maximum = new decimal(new int[4] { 300, 0, 0, 0 });
            vmin_me.Name = "vmin_me";
            vmin_me.Size = new Size(43, 20);
            vmin_me.TabIndex = 73;
            vmin_me.TextAlign = HorizontalAlignment.Right;
            vmin_me.Value = new decimal(new int[4] { 70, 0, 0, 0 });
 
            carcur_me.BorderStyle = BorderStyle.FixedSingle;
            carcur_me.Location = new Point(447, 229);
            carcur_me.Name = "carcur_me";
            carcur_me.Size = new Size(186, 18);
            carcur_me.TabIndex = 70;
            carcur_me.TextAlign = ContentAlignment.MiddleLeft;
    
            label76.Location = new Point(449, 210);
            label76.Name = "label76";
            label76.Size = new Size(86, 16);
            label76.TabIndex = 71;
            label76.Text = "Count";
            label76.TextAlign = ContentAlignment.MiddleLeft;
            
            label74.Location = new Point(448, 69);
            label74.Name = "label74";
            label74.Size = new Size(87, 12);
            label74.TabIndex = 71;
            label74.Text = "Pana la";
            label74.TextAlign = ContentAlignment.MiddleLeft;

            label75.Location = new Point(448, 47);
            label75.Name = "label75";
            label75.Size = new Size(87, 12);
            label75.TabIndex = 72;
            label75.Text = "De la";
            label75.TextAlign = ContentAlignment.MiddleLeft;

            ((DateTimePicker)pozmefrom).CustomFormat = "dd-MMM-yyyy";
            ((DateTimePicker)pozmefrom).Format = DateTimePickerFormat.Custom;
            ((Control)pozmefrom).Location = new Point(541, 43);
            ((Control)pozmefrom).Name = "pozmefrom";
            ((Control)pozmefrom).Size = new Size(92, 20);
            ((Control)pozmefrom).TabIndex = 69;

            ((DateTimePicker)inter_me).CustomFormat = "dd-MMM-yyyy";
            ((DateTimePicker)inter_me).Format = DateTimePickerFormat.Custom;
            ((Control)inter_me).Location = new Point(541, 206);
            ((Control)inter_me).Name = "inter_me";
            ((Control)inter_me).Size = new Size(92, 20);
            ((Control)inter_me).TabIndex = 68;

            me_cars.BackColor = Color.PapayaWhip;
            me_cars.Columns.AddRange(new ColumnHeader[2] { columnHeader215, columnHeader216 });
            me_cars.ForeColor = Color.Black;
            me_cars.FullRowSelect = true;
            me_cars.GridLines = true;
            me_cars.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            me_cars.Location = new Point(447, 86);
            me_cars.MultiSelect = false;
            me_cars.Name = "me_cars";
            me_cars.Size = new Size(186, 118);
            me_cars.TabIndex = 65;
            me_cars.UseCompatibleStateImageBehavior = false;
            me_cars.View = View.Details;

            columnHeader215.Text = "Masina";
            columnHeader215.Width = 100;
            columnHeader216.Text = "Count";

            ((Control)xpButton37).Location = new Point(575, 18);
            ((Control)xpButton37).Name = "xpButton37";
            ((Control)xpButton37).Size = new Size(58, 24);
            ((Control)xpButton37).TabIndex = 67;
            ((Control)xpButton37).Text = "Generate";
            ((Control)xpButton37).Click += new EventHandler(xpButton37_Click);
       
            label73.Location = new Point(449, 23);
            label73.Name = "label73";
            label73.Size = new Size(120, 12);
            label73.TabIndex = 66;
            label73.Text = "Adrese evenimente";
            label73.TextAlign = ContentAlignment.MiddleLeft;
           
            ((DateTimePicker)pozmeto).CustomFormat = "dd-MMM-yyyy";
            ((DateTimePicker)pozmeto).Format = DateTimePickerFormat.Custom;
            ((Control)pozmeto).Location = new Point(541, 65);
            ((Control)pozmeto).Name = "pozmeto";
            ((Control)pozmeto).Size = new Size(92, 20);
            ((Control)pozmeto).TabIndex = 64;

            ((Control)xpButton31).Location = new Point(219, 265);
            ((Control)xpButton31).Name = "xpButton31";
            ((Control)xpButton31).Size = new Size(63, 23);
            ((Control)xpButton31).TabIndex = 63;
            ((Control)xpButton31).Text = "GET";
            ((ButtonBase)xpButton31).UseVisualStyleBackColor = true;
            ((Control)xpButton31).Click += new EventHandler(xpButton31_Click);

            listev_me.BackColor = Color.PapayaWhip;
            listev_me.Columns.AddRange(new ColumnHeader[10] { columnHeader203, columnHeader204, columnHeader205, columnHeader212, columnHeader209, columnHeader210, columnHeader211, columnHeader213, columnHeader214, columnHeader221 });
            listev_me.ForeColor = Color.Black;
            listev_me.FullRowSelect = true;
            listev_me.GridLines = true;
		}
	}
}
