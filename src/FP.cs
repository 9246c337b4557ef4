/*
 * Loads cars, sensor inputs, drivers, saved program and group names, and geofences from files
 * under the working directory into its lists and combo boxes, then opens the dialogs that edit
 * them. The Select and Save buttons load and write tab-separated files under points and
 * points/programe. Select locks the name combo, and Save refuses to write until that has happened.
 * The RapP button checks the hours and the three picks, then passes one row to rapfp. The date,
 * time and map helpers at the end all call parinte, which the constructor sets right after
 * building the controls.
 */
using System;
using System.Collections.Generic;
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
		/// <summary>
		/// Holds six tabs, in this order: Programs, Point groups, Drivers, Schedules, Points, Route
		/// sheets.
		/// </summary>
		internal System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.TabPage tabPage6;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Lists the car names from masini.txt, one per non-empty line. The report needs a car
		/// picked here, and orar copies these items into the schedule dialogs.
		/// </summary>
		internal Joaqs.UI.XpComboBox cars_group;
		// Tab 1: the program kept in points/programe (name, Select, Save) and the report's
		// program, geofence, day and hours; tab 2: the group kept in points.
		internal Joaqs.UI.XpComboBox def_cbx_progs;
		internal Joaqs.UI.XpComboBox progs_group;
		internal Joaqs.UI.XpComboBox geofs_group;
		internal Joaqs.UI.XpDateTimePicker day1;
		internal Joaqs.UI.XpDateTimePicker h_from1;
		internal Joaqs.UI.XpDateTimePicker h_to1;
		internal Joaqs.UI.XpComboBox def_cbx_points;
		/// <summary>
		/// Its Text doubles as state. "Select" means no name is locked yet, and "Another" means one
		/// is. selecteaza reads and flips it, and sel_grup works the same way.
		/// </summary>
		private Joaqs.UI.XpButton sel_prog;
		private Joaqs.UI.XpButton sel_grup;
		/// <summary>
		/// Has nine columns, which are exactly the nine that salveaza writes per line.
		/// </summary>
		internal System.Windows.Forms.ListView def_progs;
		internal System.Windows.Forms.ListView def_points;
		/// <summary>
		/// A checkable car list. Column 0 is the name as it appears in masini.txt. The hidden
		/// column 1, with width 0, holds the same name without dashes and in lower case, which is
		/// the form supra_consum uses for daily log file names.
		/// </summary>
		internal System.Windows.Forms.ListView points_car;
		internal System.Windows.Forms.ListView senzori;
		internal System.Windows.Forms.ListView drivers;
		/// <summary>
		/// Holds Car, Driver, From and To. edit_orar_Click reads From and To back as times of day.
		/// </summary>
		internal System.Windows.Forms.ListView orare;
		internal System.Windows.Forms.ListView listView1;
		internal System.Windows.Forms.ListView listView2;
		internal System.Windows.Forms.ListView smK_EditListView1;
		/// <summary>
		/// Every helper at the end of the class calls through this field, so none of them may run
		/// before the constructor has set it.
		/// </summary>
		internal Form1 parinte = null;
		// Positions in listView2 of the rows shown in smK_EditListView1, joined with '~'.
		internal string indici = "";

		private System.ComponentModel.Container components = null;

		public FP(Form1 parinte)
		{
			// Must come first, because the lists and combos filled below are only created inside
			// InitializeComponent.
			InitializeComponent();
			this.parinte = parinte;

			if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "masini.txt"))
			{
				StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "masini.txt");
				string line;
				while ((line = sr.ReadLine()) != null)
				{
					// Skips empty lines, so they never become blank cars.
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
					// A line needs at least two tab fields. For example, "3\tDoor" becomes the row
					// 3, Door, "", and extra fields after the third are ignored.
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
					// Skips lines with fewer than three tab fields.
					if (linie.Length > 2) drivers.Items.Add(new ListViewItem(new string[] { linie[0], linie[1], linie[2] }));
				}
				sr.Close();
			}
			// Each saved program name goes into both combos, so the report can pick any program
			// that exists on disk. salveaza keeps the two combos in step when a new name is saved.
			foreach (string nume in nume_fisiere("points" + Path.DirectorySeparatorChar + "programe"))
			{
				def_cbx_progs.Items.Add(nume);
				progs_group.Items.Add(nume);
			}
			// nume_fisiere lists only the top folder. The files in points/programe are therefore
			// not offered as groups.
			def_cbx_points.Items.AddRange(nume_fisiere("points"));
			// Adds each geofence as map~name. For example, geofencing/A/z1.tif becomes "A~z1".
			foreach (string[] g in geofente())
				geofs_group.Items.Add(g[0] + "~" + g[1]);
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

		/// <summary>
		/// Columns with an empty header get width 40, and the rest get 80. MultiSelect is off, so
		/// SelectedItems[0] in the edit handlers is the only selected row.
		/// </summary>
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

		/// <summary>
		/// Every button is 70 by 22, and the x positions in InitializeComponent step by 74 to leave
		/// a 4-pixel gap.
		/// </summary>
		private static Joaqs.UI.XpButton buton(Control unde, string text, int x, int y, EventHandler clic)
		{
			Joaqs.UI.XpButton b = new Joaqs.UI.XpButton();
			b.Location = new System.Drawing.Point(x, y);
			b.Size = new System.Drawing.Size(70, 22);
			b.Text = text;
			b.Click += clic;
			unde.Controls.Add(b);
			return b;
		}

		private static void eticheta(Control unde, string text, int x, int y)
		{
			Label l = new Label();
			l.Location = new System.Drawing.Point(x, y);
			l.Size = new System.Drawing.Size(80, 14);
			l.Text = text;
			unde.Controls.Add(l);
		}

		private static Joaqs.UI.XpComboBox combo(Control unde, int x, int y, int latime, ComboBoxStyle stil)
		{
			Joaqs.UI.XpComboBox c = new Joaqs.UI.XpComboBox();
			c.DropDownStyle = stil;
			c.Location = new System.Drawing.Point(x, y);
			c.Size = new System.Drawing.Size(latime, 21);
			unde.Controls.Add(c);
			return c;
		}

		/// <summary>
		/// The spinner is shown only for the exact "HH:mm:ss" format. The two hour pickers spin,
		/// while the day picker keeps its drop-down calendar.
		/// </summary>
		private static Joaqs.UI.XpDateTimePicker timp(Control unde, string format, int x, int y, int latime)
		{
			Joaqs.UI.XpDateTimePicker t = new Joaqs.UI.XpDateTimePicker();
			t.CustomFormat = format;
			t.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			t.ShowUpDown = format == "HH:mm:ss";
			t.Location = new System.Drawing.Point(x, y);
			t.Size = new System.Drawing.Size(latime, 20);
			unde.Controls.Add(t);
			return t;
		}

		// The row of buttons above a tab's list: added after the list, so it docks first.
		private static Panel bara(TabPage tab)
		{
			Panel p = new Panel();
			p.Dock = System.Windows.Forms.DockStyle.Top;
			p.Height = 30;
			tab.Controls.Add(p);
			return p;
		}

		/// <summary>
		/// Each tab adds its Fill list first and its Top or Right controls afterwards. The later
		/// controls dock first and the list takes what remains. On tab 2, senzori ends up at the
		/// far right with points_car to its left.
		/// </summary>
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
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(684, 76);
			this.label1.Location = new System.Drawing.Point(122, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 14);
			this.label1.Text = "Car";
			eticheta(this.panel1, "Program", 8, 9);
			this.def_cbx_progs = combo(this.panel1, 66, 6, 150, ComboBoxStyle.DropDown);
			this.sel_prog = buton(this.panel1, "Select", 222, 6, new EventHandler(this.sel_prog_Click));
			buton(this.panel1, "Save", 296, 6, new EventHandler(this.save_prog_Click));
			buton(this.panel1, "Advanced", 370, 6, new EventHandler(this.avansat_prog_Click));
			buton(this.panel1, "Central", 444, 6, new EventHandler(this.programe_centrale_Click));
			eticheta(this.panel1, "Program", 8, 32);
			eticheta(this.panel1, "Geofencing", 236, 32);
			eticheta(this.panel1, "Day", 360, 32);
			eticheta(this.panel1, "From", 464, 32);
			eticheta(this.panel1, "To", 542, 32);
			this.progs_group = combo(this.panel1, 8, 48, 110, ComboBoxStyle.DropDownList);
			this.cars_group = combo(this.panel1, 122, 48, 110, ComboBoxStyle.DropDownList);
			this.cars_group.Name = "cars_group";
			this.geofs_group = combo(this.panel1, 236, 48, 120, ComboBoxStyle.DropDownList);
			this.day1 = timp(this.panel1, "dd-MMM-yyyy", 360, 48, 100);
			this.h_from1 = timp(this.panel1, "HH:mm:ss", 464, 48, 74);
			this.h_to1 = timp(this.panel1, "HH:mm:ss", 542, 48, 74);
			buton(this.panel1, "RapP", 620, 48, new EventHandler(this.rapp_Click));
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
			Panel bara2 = bara(this.tabPage2);
			eticheta(bara2, "Group", 8, 7);
			this.def_cbx_points = combo(bara2, 66, 4, 150, ComboBoxStyle.DropDown);
			this.sel_grup = buton(bara2, "Select", 222, 4, new EventHandler(this.sel_grup_Click));
			buton(bara2, "Save", 296, 4, new EventHandler(this.save_grup_Click));
			buton(bara2, "Advanced", 370, 4, new EventHandler(this.avansat_grup_Click));
			buton(bara2, "Central", 444, 4, new EventHandler(this.grupuri_centrale_Click));
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Text = "Point groups";
			// 
			// tabPage3: drivers
			// 
			this.drivers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPage3.Controls.Add(this.drivers);
			Panel bara3 = bara(this.tabPage3);
			buton(bara3, "Add", 4, 4, new EventHandler(this.add_driver_Click));
			buton(bara3, "Edit", 78, 4, new EventHandler(this.edit_driver_Click));
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Text = "Drivers";
			// 
			// tabPage4: schedules
			// 
			this.orare.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPage4.Controls.Add(this.orare);
			Panel bara4 = bara(this.tabPage4);
			buton(bara4, "Add", 4, 4, new EventHandler(this.add_orar_Click));
			buton(bara4, "Edit", 78, 4, new EventHandler(this.edit_orar_Click));
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Text = "Schedules";
			// 
			// tabPage5: route sheet points
			// 
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPage5.Controls.Add(this.listView1);
			Panel bara5 = bara(this.tabPage5);
			buton(bara5, "Add", 4, 4, new EventHandler(this.add_point_Click));
			buton(bara5, "Edit", 78, 4, new EventHandler(this.edit_point_Click));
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
			Panel bara6 = bara(this.tabPage6);
			buton(bara6, "Add", 4, 4, new EventHandler(this.add_point_fp_Click));
			buton(bara6, "Edit", 78, 4, new EventHandler(this.edit_point_fp_Click));
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Text = "Route sheets";
			// 
			// FP
			// 
			this.ClientSize = new System.Drawing.Size(700, 430);
			this.Controls.Add(this.tabControl1);
			this.Name = "FP";
			this.Text = "Programs and route sheets";
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Paths are built from the current directory at the moment of the call, so every read and
		/// write here follows any change to it.
		/// </summary>
		private static string cale(string fisier) { return Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + fisier; }

		// The non-empty lines of a file of the working directory; none when it is missing.
		private static List<string> linii(string fisier)
		{
			List<string> l = new List<string>();
			if (File.Exists(cale(fisier)))
				foreach (string linie in File.ReadAllLines(cale(fisier)))
					if (linie.Length > 0) l.Add(linie);
			return l;
		}

		// The names of the <dosar>/*.txt files, without the extension.
		private static string[] nume_fisiere(string dosar)
		{
			// A missing folder gives an empty array instead of an exception. The names are sorted
			// with the default string comparer.
			if (!Directory.Exists(cale(dosar))) return new string[0];
			string[] nume = Directory.GetFiles(cale(dosar), "*.txt");
			for (int i = 0; i < nume.Length; i++) nume[i] = Path.GetFileNameWithoutExtension(nume[i]);
			Array.Sort(nume);
			return nume;
		}

		// The geofences drawn on the maps, geofencing/<map>/<name>.tif, as map and name.
		private static List<string[]> geofente()
		{
			// The search includes subfolders, and g[0] is the folder that directly holds the tif.
			// A file nested deeper therefore reports its own folder, not the top map folder.
			List<string[]> g = new List<string[]>();
			if (Directory.Exists(cale("geofencing")))
				foreach (string f in Directory.GetFiles(cale("geofencing"), "*.tif", SearchOption.AllDirectories))
					g.Add(new string[] { Path.GetFileName(Path.GetDirectoryName(f)), Path.GetFileNameWithoutExtension(f) });
			return g;
		}

		// The maps and then the zones, as the point dialogs offer them.
		private static void harti(ComboBox harta)
		{
			// Zones follow the maps without any duplicate removal. alege selects the first match.
			harta.Items.AddRange(linii("harti.txt").ToArray());
			harta.Items.AddRange(linii("zone.txt").ToArray());
		}

		private static void alege(ComboBox c, string valoare)
		{
			// An absent value leaves the current selection unchanged, so a dialog starts
			// unselected instead of failing.
			if (c.Items.Contains(valoare)) c.SelectedItem = valoare;
		}

		// An edit dialog starts on the map, point and address of the row it changes.
		private static void alege_punct(ComboBox harta, ComboBox punct, ComboBox adresa, ListViewItem rand)
		{
			// Subitems 0, 1 and 2 are Point, Map and Address, matching the column order of
			// listView1 and smK_EditListView1. Only harta is filled here, so the point and address
			// picks take effect only if those combos already hold the text.
			harti(harta);
			alege(harta, rand.SubItems[1].Text);
			alege(punct, rand.SubItems[0].Text);
			alege(adresa, rand.SubItems[2].Text);
		}

		private void add_driver_Click(object sender, EventArgs e)
		{
			new add_driver(this).ShowDialog();
		}

		private void edit_driver_Click(object sender, EventArgs e)
		{
			if (drivers.SelectedItems.Count == 0) return;
			edit_driver f = new edit_driver(this);
			// Preloads the three columns in the order soferi.txt stores them.
			f.nume.Text = drivers.SelectedItems[0].SubItems[0].Text;
			f.prenume.Text = drivers.SelectedItems[0].SubItems[1].Text;
			f.rfid.Text = drivers.SelectedItems[0].SubItems[2].Text;
			f.ShowDialog();
		}

		/// <summary>
		/// Each driver is offered as name and first name joined by a space, for example "Pop Ion".
		/// edit_orar_Click preselects a driver only when the schedule's Driver column uses that
		/// same joined text.
		/// </summary>
		private void orar(ComboBox car, ComboBox driver)
		{
			foreach (object masina in cars_group.Items) car.Items.Add(masina);
			foreach (ListViewItem sofer in drivers.Items) driver.Items.Add(sofer.SubItems[0].Text + " " + sofer.SubItems[1].Text);
		}

		private void add_orar_Click(object sender, EventArgs e)
		{
			add_orar f = new add_orar(this);
			orar(f.car, f.driver);
			f.ShowDialog();
		}

		private void edit_orar_Click(object sender, EventArgs e)
		{
			if (orare.SelectedItems.Count == 0) return;
			edit_orar f = new edit_orar(this);
			orar(f.car, f.driver);
			alege(f.car, orare.SelectedItems[0].SubItems[0].Text);
			alege(f.driver, orare.SelectedItems[0].SubItems[1].Text);
			// The From and To texts are turned into seconds and added to today's midnight, so only
			// the time of day carries over.
			f.from.Value = DateTime.Today.AddSeconds(TimeToSeconds(orare.SelectedItems[0].SubItems[2].Text));
			f.to.Value = DateTime.Today.AddSeconds(TimeToSeconds(orare.SelectedItems[0].SubItems[3].Text));
			f.ShowDialog();
		}

		private void add_point_Click(object sender, EventArgs e)
		{
			add_point f = new add_point(this);
			harti(f.harta);
			f.ShowDialog();
		}

		private void edit_point_Click(object sender, EventArgs e)
		{
			if (listView1.SelectedItems.Count == 0) return;
			edit_point f = new edit_point(this);
			alege_punct(f.harta, f.punct, f.adresa, listView1.SelectedItems[0]);
			f.ShowDialog();
		}

		private void add_point_fp_Click(object sender, EventArgs e)
		{
			add_point_fp f = new add_point_fp(this);
			harti(f.harta);
			f.ShowDialog();
		}

		private void edit_point_fp_Click(object sender, EventArgs e)
		{
			if (smK_EditListView1.SelectedItems.Count == 0) return;
			edit_point_fp f = new edit_point_fp(this);
			alege_punct(f.harta, f.punct, f.adresa, smK_EditListView1.SelectedItems[0]);
			f.ShowDialog();
		}

		// The search over clienti.txt whose ADD fills the group (cinecere "pointsgroup") or the
		// program ("programe"), with the geofences, point types and maps to filter by.
		internal advanced_pointsgroup avansat(string cinecere)
		{
			// Returns the dialog already filled, and the caller shows it. Each geofence row is
			// map, name, then "Line" when a matching .lnl sits beside the tif and "Area"
			// otherwise, then an empty fourth cell. A type is the first tab field of each line of
			// puncte_definite.txt.
			advanced_pointsgroup f = new advanced_pointsgroup(this);
			f.cinecere = cinecere;
			foreach (string[] g in geofente())
				f.geof.Items.Add(new ListViewItem(new string[] { g[0], g[1], File.Exists(cale("geofencing" + Path.DirectorySeparatorChar + g[0] + Path.DirectorySeparatorChar + g[1] + ".lnl")) ? "Line" : "Area", "" }));
			foreach (string tip in linii("image" + Path.DirectorySeparatorChar + "puncte_definite.txt"))
				f.types.Items.Add(tip.Split('\t')[0]);
			harti(f.maps);
			return f;
		}

		private void avansat_grup_Click(object sender, EventArgs e)
		{
			avansat("pointsgroup").ShowDialog();
		}

		private void avansat_prog_Click(object sender, EventArgs e)
		{
			avansat("programe").ShowDialog();
		}

		// Select loads the named group or program from its file (a new name starts empty) and
		// locks the name; pressed again (Another) it frees the name.
		private static void selecteaza(ComboBox nume, Button sel, ListView lista, string dosar)
		{
			// The list is cleared in both branches. Pressing Another therefore also discards rows
			// that were never saved.
			lista.Items.Clear();
			if (sel.Text == "Select")
			{
				// With an empty name, the only effect is the cleared list.
				if (nume.Text.Length < 1) return;
				nume.Enabled = false;
				sel.Text = "Another";
				// A name that is not among the items is treated as new and starts empty. A known
				// name loads its file with one column per tab field.
				if (nume.Items.Contains(nume.Text))
					foreach (string linie in linii(dosar + Path.DirectorySeparatorChar + nume.Text + ".txt"))
						lista.Items.Add(new ListViewItem(linie.Split('\t')));
			}
			else
			{
				nume.Enabled = true;
				nume.Text = "";
				sel.Text = "Select";
			}
		}

		// Save writes the list to <dosar>/<name>.txt, nine tab-separated columns a line.
		private static void salveaza(ComboBox nume, ListView lista, string dosar, ComboBox raport)
		{
			// An enabled name combo means Select has not been pressed, and writing is refused.
			if (nume.Enabled)
			{
				MessageBox.Show("Nu ati ales nici un program pentru a fi salvat (cu butonul Select)");
				return;
			}
			// File.CreateText overwrites any existing file of that name.
			using (StreamWriter sw = File.CreateText(cale(dosar + Path.DirectorySeparatorChar + nume.Text + ".txt")))
				foreach (ListViewItem rand in lista.Items)
				{
					string[] coloane = new string[9];
					// Only the first nine columns are written.
					for (int i = 0; i < 9; i++) coloane[i] = rand.SubItems[i].Text;
					sw.WriteLine(string.Join("\t", coloane));
				}
			// Adds a new name so a later Select finds it and loads it from the file. For programs
			// it also goes into the report combo; groups pass null.
			if (!nume.Items.Contains(nume.Text))
			{
				nume.Items.Add(nume.Text);
				if (raport != null) raport.Items.Add(nume.Text);
			}
			MessageBox.Show("Salvat");
		}

		private void sel_grup_Click(object sender, EventArgs e)
		{
			selecteaza(def_cbx_points, sel_grup, def_points, "points");
		}

		private void save_grup_Click(object sender, EventArgs e)
		{
			salveaza(def_cbx_points, def_points, "points", null);
		}

		private void sel_prog_Click(object sender, EventArgs e)
		{
			selecteaza(def_cbx_progs, sel_prog, def_progs, "points" + Path.DirectorySeparatorChar + "programe");
		}

		private void save_prog_Click(object sender, EventArgs e)
		{
			salveaza(def_cbx_progs, def_progs, "points" + Path.DirectorySeparatorChar + "programe", progs_group);
		}

		// The report of the picked program for one car, geofence, day and hours.
		private void rapp_Click(object sender, EventArgs e)
		{
			// Both pickers pass through the same conversions, so only times of day are compared.
			// Equal hours are accepted.
			if (TimeToSeconds(TimeToStringMySQL(h_from1.Value)) > TimeToSeconds(TimeToStringMySQL(h_to1.Value)))
			{
				MessageBox.Show("Ora de pornire este mai mare decat ora de sosire!");
				return;
			}
			// A SelectedIndex below 0 means nothing was picked in that combo.
			if (progs_group.SelectedIndex < 0 || cars_group.SelectedIndex < 0 || geofs_group.SelectedIndex < 0)
			{
				MessageBox.Show("Alegeti programul, masina si geofencing-ul.");
				return;
			}
			rapfp f = new rapfp(this);
			// Clears rapfp's lists and then adds the single row: program, car, geofence as
			// map~name, from and to. The day goes separately into f.day.
			f.def_fp.Items.Clear();
			f.def_stat.Items.Clear();
			f.def_progs.Items.Clear();
			f.day.Text = DateToStringMySQL(day1.Value);
			f.def_fp.Items.Add(new ListViewItem(new string[] { progs_group.Text, cars_group.Text, geofs_group.Text, TimeToStringMySQL(h_from1.Value), TimeToStringMySQL(h_to1.Value) }));
			f.ShowDialog();
		}

		private void grupuri_centrale_Click(object sender, EventArgs e)
		{
			// The central dialog opens only when parinte.autentificare_puncte returns true. It is
			// shown without blocking, and showing is skipped if the form was already disposed
			// during construction.
			if (parinte.autentificare_puncte())
			{
				point_groups_centrale pgc = new point_groups_centrale(parinte.upsloggeofpuncte, parinte.firma, this);
				if (!pgc.IsDisposed) pgc.Show();
			}
		}

		private void programe_centrale_Click(object sender, EventArgs e)
		{
			if (parinte.autentificare_puncte())
			{
				Programe_centrale pc = new Programe_centrale(parinte.upsloggeofpuncte, parinte.firma, this);
				if (!pc.IsDisposed) pc.Show();
			}
		}

		/// <summary>
		/// Each helper passes its arguments to parinte unchanged and returns its result as is.
		/// </summary>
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
