using System;
using System.IO;
using System.Windows.Forms;
using Joaqs.UI;

namespace SELNODEX
{
	/// <summary>
	/// Programs and route sheets window. It holds the lists that its dialogs read and write
	/// (programs, point groups, drivers, schedules, route sheet points) and hands the date, time
	/// and map helpers on to the main window, which owns them.
	/// </summary>
	public class FP : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.TabPage tabPage6;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		internal Joaqs.UI.XpComboBox cars_group;
		internal System.Windows.Forms.ListView def_progs;
		internal System.Windows.Forms.ListView def_points;
		internal System.Windows.Forms.ListView points_car;
		internal System.Windows.Forms.ListView senzori;
		internal System.Windows.Forms.ListView drivers;
		internal System.Windows.Forms.ListView orare;
		internal System.Windows.Forms.ListView listView1;
		internal System.Windows.Forms.ListView listView2;
		internal System.Windows.Forms.ListView smK_EditListView1;
		internal Form1 parinte = null;
		// Positions in listView2 of the rows shown in smK_EditListView1, joined with '~'.
		internal string indici = "";

		private System.ComponentModel.Container components = null;

		public FP(Form1 parinte)
		{
			InitializeComponent();
			this.parinte = parinte;

			if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "masini.txt"))
			{
				StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "masini.txt");
				string line;
				while ((line = sr.ReadLine()) != null)
				{
					if (line.Length < 1) continue;
					cars_group.Items.Add(line);
					points_car.Items.Add(new ListViewItem(new string[] { line, line.Replace("-", "").ToLower() }));
				}
				sr.Close();
			}
			if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "inputuri.txt"))
			{
				StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "inputuri.txt");
				string line;
				while ((line = sr.ReadLine()) != null)
				{
					string[] linie = line.Split('\t');
					if (linie.Length > 1) senzori.Items.Add(new ListViewItem(new string[] { linie[0], linie[1], linie.Length > 2 ? linie[2] : "" }));
				}
				sr.Close();
			}
			// soferi.txt is the file that add_driver and edit_driver write: name, first name, rfid.
			if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "soferi.txt"))
			{
				StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "soferi.txt");
				string line;
				while ((line = sr.ReadLine()) != null)
				{
					string[] linie = line.Split('\t');
					if (linie.Length > 2) drivers.Items.Add(new ListViewItem(new string[] { linie[0], linie[1], linie[2] }));
				}
				sr.Close();
			}
		}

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

		private static System.Windows.Forms.ListView lista(string nume, bool bife, params string[] coloane)
		{
			System.Windows.Forms.ListView l = new System.Windows.Forms.ListView();
			l.Name = nume;
			l.CheckBoxes = bife;
			l.FullRowSelect = true;
			l.GridLines = true;
			l.HideSelection = false;
			l.MultiSelect = false;
			l.View = System.Windows.Forms.View.Details;
			for (int i = 0; i < coloane.Length; i++)
				l.Columns.Add(coloane[i], coloane[i].Length > 0 ? 80 : 40);
			return l;
		}

		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.cars_group = new Joaqs.UI.XpComboBox();
			this.def_progs = lista("def_progs", false, "Name", "Map", "Address", "lat", "lon", "d", "t", "Details", "Type");
			this.def_points = lista("def_points", false, "Name", "Map", "Address", "X", "Y", "d", "t", "Details", "Type");
			this.points_car = lista("points_car", true, "Car", "");
			this.senzori = lista("senzori", true, "Number", "Name", "Details");
			this.drivers = lista("drivers", false, "Name", "First name", "RFID");
			this.orare = lista("orare", false, "Car", "Driver", "From", "To");
			this.listView1 = lista("listView1", false, "Point", "Map", "Address", "From", "To", "Car", "Driver", "", "", "", "", "X", "Y", "d", "t");
			this.listView2 = lista("listView2", false, "Point", "Map", "Address", "From", "To", "Car", "Driver", "", "", "", "", "X", "Y", "d", "t");
			this.smK_EditListView1 = lista("smK_EditListView1", false, "Point", "Map", "Address", "From", "To", "Car", "Driver", "", "", "", "", "X", "Y", "d", "t");
			this.tabControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Controls.Add(this.tabPage6);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPage1: programs
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.cars_group);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(684, 34);
			this.label1.Location = new System.Drawing.Point(8, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 16);
			this.label1.Text = "Car";
			this.cars_group.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cars_group.Location = new System.Drawing.Point(72, 8);
			this.cars_group.Name = "cars_group";
			this.cars_group.Size = new System.Drawing.Size(160, 21);
			this.def_progs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPage1.Controls.Add(this.def_progs);
			this.tabPage1.Controls.Add(this.panel1);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Text = "Programs";
			// 
			// tabPage2: point groups
			// 
			this.def_points.Dock = System.Windows.Forms.DockStyle.Fill;
			this.points_car.Dock = System.Windows.Forms.DockStyle.Right;
			this.points_car.Size = new System.Drawing.Size(130, 300);
			this.points_car.Columns[1].Width = 0;
			this.senzori.Dock = System.Windows.Forms.DockStyle.Right;
			this.senzori.Size = new System.Drawing.Size(150, 300);
			this.tabPage2.Controls.Add(this.def_points);
			this.tabPage2.Controls.Add(this.points_car);
			this.tabPage2.Controls.Add(this.senzori);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Text = "Point groups";
			// 
			// tabPage3: drivers
			// 
			this.drivers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPage3.Controls.Add(this.drivers);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Text = "Drivers";
			// 
			// tabPage4: schedules
			// 
			this.orare.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPage4.Controls.Add(this.orare);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Text = "Schedules";
			// 
			// tabPage5: route sheet points
			// 
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPage5.Controls.Add(this.listView1);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Text = "Points";
			// 
			// tabPage6: route sheets
			// 
			this.smK_EditListView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView2.Dock = System.Windows.Forms.DockStyle.Top;
			this.listView2.Size = new System.Drawing.Size(684, 190);
			this.tabPage6.Controls.Add(this.smK_EditListView1);
			this.tabPage6.Controls.Add(this.listView2);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Text = "Route sheets";
			// 
			// FP
			// 
			this.ClientSize = new System.Drawing.Size(692, 430);
			this.Controls.Add(this.tabControl1);
			this.Name = "FP";
			this.Text = "Programs and route sheets";
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		internal string DateToString(DateTime date) { return parinte.DateToString(date); }
		internal string DateToStringMySQL(DateTime date) { return parinte.DateToStringMySQL(date); }
		internal string TimeToStringMySQL(DateTime date) { return parinte.TimeToStringMySQL(date); }
		internal DateTime StringMySQLToDate(string text) { return parinte.StringMySQLToDate(text); }
		internal int TimeToSeconds(string time) { return parinte.TimeToSeconds(time); }
		internal string SecondsToTime(int seconds) { return parinte.SecondsToTime(seconds); }
		internal double intersect(double a1, double b1, double a2, double b2) { return parinte.intersect(a1, b1, a2, b2); }
		internal double dis_2p(double latitudine1, double longitudine1, double latitudine2, double longitudine2) { return parinte.dis_2p(latitudine1, longitudine1, latitudine2, longitudine2); }
		internal double ll_s(string ll) { return parinte.ll_s(ll); }
		internal double[] xy_from_latlon(string localitate, double latitudine, double longitudine) { return parinte.xy_from_latlon(localitate, latitudine, longitudine); }
		internal double[] latlon_from_xy(double xx, double yy, string harta) { return parinte.latlon_from_xy(xx, yy, harta); }
		internal bool p_ingeof(double lati, double longi, string harta, string numegeof) { return parinte.p_ingeof(lati, longi, harta, numegeof); }
		internal string[] carsvsgeofgoog(string car, string dela, string panala, string numegeof, string tip) { return parinte.carsvsgeofgoog(car, dela, panala, numegeof, tip); }
		internal string carsvsgeofozi(string car, string zi, string dela, string panala, string numegeof, string harta) { return parinte.carsvsgeofozi(car, zi, dela, panala, numegeof, harta); }
	}
}
