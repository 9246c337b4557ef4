/*
 * Shows a car's details as labelled text boxes in a Windows form and swaps its captions into a
 * chosen language read from tab-separated files in a "config" folder under the current directory.
 * The constructor builds the controls, then calls setlanguage in mode 0. That mode reads the
 * language name from the settings file and finds its column number in limbaje.txt. It then walks
 * meniu.txt, handing each old/new caption pair to ProcessControls. ProcessControls descends the
 * control tree and reaches menu items through SetToolStripItems and list view column headers
 * directly. A non-zero mode instead translates between two named languages.
 */
namespace SELNODEX
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for ViewDetCar.
	/// </summary>
	public class ViewDetCar : System.Windows.Forms.Form
	{
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private Label label7;
		private Label label9;
		internal TextBox car;
		internal TextBox cod;
		internal TextBox adresa;
		internal TextBox contact;
		internal TextBox telefon;
		internal TextBox parola;
		internal TextBox tipmasina;
		internal TextBox codalarma;
		internal TextBox echipaj;
		internal Label label_car;
		internal Label label_cod;
		internal Label label_tip;
		private Label label1;
		private Label label2;
		private Label label8;
		private Label label10;
		private Label label11;
		private Label label12;
		private Label label13;
		internal TextBox harta;
		internal TextBox older;
		internal TextBox viteza;
		internal TextBox alocate_at;
		internal TextBox allocate_from;
		internal TextBox allocate_to;
		internal TextBox last_inf;
		private Label label14;
		internal TextBox distanta;
		private Label label15;
		internal TextBox geofencing;
		private Label label16;
		internal TextBox arrived_at;
		/// <summary>
		/// Holds the language name taken from the "Limbaj:" setting; while it equals "romana", mode
		/// 0 leaves the captions as InitializeComponent set them.
		/// </summary>
		internal string limbaj = "romana";
		/// <summary>
		/// Holds the language's column number from limbaje.txt; if it stays 0, no match was found
		/// and mode 0 skips meniu.txt.
		/// </summary>
		internal int index_limbaj = 0;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ViewDetCar()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must follow InitializeComponent, because translation works by matching the captions
			// that method assigns.
			this.setlanguage(0, "", "");

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.car = new System.Windows.Forms.TextBox();
			this.label_car = new System.Windows.Forms.Label();
			this.cod = new System.Windows.Forms.TextBox();
			this.label_cod = new System.Windows.Forms.Label();
			this.adresa = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.contact = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.telefon = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.parola = new System.Windows.Forms.TextBox();
			this.tipmasina = new System.Windows.Forms.TextBox();
			this.codalarma = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label_tip = new System.Windows.Forms.Label();
			this.echipaj = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.harta = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.older = new System.Windows.Forms.TextBox();
			this.viteza = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.alocate_at = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.allocate_from = new System.Windows.Forms.TextBox();
			this.allocate_to = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.last_inf = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.distanta = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.geofencing = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.arrived_at = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// car
			// 
			this.car.BackColor = System.Drawing.Color.Tan;
			this.car.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.car.Location = new System.Drawing.Point(100, 8);
			this.car.Name = "car";
			this.car.ReadOnly = true;
			this.car.Size = new System.Drawing.Size(220, 20);
			this.car.TabIndex = 24;
			// 
			// label_car
			// 
			this.label_car.Location = new System.Drawing.Point(3, 8);
			this.label_car.Name = "label_car";
			this.label_car.Size = new System.Drawing.Size(95, 18);
			this.label_car.TabIndex = 10;
			this.label_car.Text = "Car";
			// 
			// cod
			// 
			this.cod.BackColor = System.Drawing.Color.PapayaWhip;
			this.cod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cod.Location = new System.Drawing.Point(100, 33);
			this.cod.Name = "cod";
			this.cod.Size = new System.Drawing.Size(220, 20);
			this.cod.TabIndex = 23;
			// 
			// label_cod
			// 
			this.label_cod.Location = new System.Drawing.Point(3, 33);
			this.label_cod.Name = "label_cod";
			this.label_cod.Size = new System.Drawing.Size(95, 18);
			this.label_cod.TabIndex = 12;
			this.label_cod.Text = "Car code";
			// 
			// adresa
			// 
			this.adresa.BackColor = System.Drawing.Color.PapayaWhip;
			this.adresa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.adresa.Location = new System.Drawing.Point(100, 58);
			this.adresa.Name = "adresa";
			this.adresa.Size = new System.Drawing.Size(220, 20);
			this.adresa.TabIndex = 26;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(3, 83);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(95, 18);
			this.label3.TabIndex = 11;
			this.label3.Text = "Contact";
			// 
			// contact
			// 
			this.contact.BackColor = System.Drawing.Color.PapayaWhip;
			this.contact.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.contact.Location = new System.Drawing.Point(100, 83);
			this.contact.Name = "contact";
			this.contact.Size = new System.Drawing.Size(220, 20);
			this.contact.TabIndex = 25;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(3, 58);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(95, 18);
			this.label4.TabIndex = 13;
			this.label4.Text = "Address";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(3, 183);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(97, 18);
			this.label5.TabIndex = 14;
			this.label5.Text = "Alarm code";
			// 
			// telefon
			// 
			this.telefon.BackColor = System.Drawing.Color.PapayaWhip;
			this.telefon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.telefon.Location = new System.Drawing.Point(100, 158);
			this.telefon.Name = "telefon";
			this.telefon.Size = new System.Drawing.Size(220, 20);
			this.telefon.TabIndex = 22;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(3, 158);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(95, 18);
			this.label6.TabIndex = 9;
			this.label6.Text = "Phone";
			// 
			// parola
			// 
			this.parola.BackColor = System.Drawing.Color.PapayaWhip;
			this.parola.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.parola.Location = new System.Drawing.Point(100, 108);
			this.parola.Name = "parola";
			this.parola.Size = new System.Drawing.Size(220, 20);
			this.parola.TabIndex = 20;
			// 
			// tipmasina
			// 
			this.tipmasina.BackColor = System.Drawing.Color.PapayaWhip;
			this.tipmasina.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tipmasina.Location = new System.Drawing.Point(100, 133);
			this.tipmasina.Name = "tipmasina";
			this.tipmasina.Size = new System.Drawing.Size(220, 20);
			this.tipmasina.TabIndex = 21;
			// 
			// codalarma
			// 
			this.codalarma.BackColor = System.Drawing.Color.PapayaWhip;
			this.codalarma.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.codalarma.Location = new System.Drawing.Point(100, 183);
			this.codalarma.Name = "codalarma";
			this.codalarma.Size = new System.Drawing.Size(220, 20);
			this.codalarma.TabIndex = 18;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(3, 108);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(95, 18);
			this.label7.TabIndex = 16;
			this.label7.Text = "Password";
			// 
			// label_tip
			// 
			this.label_tip.Location = new System.Drawing.Point(3, 133);
			this.label_tip.Name = "label_tip";
			this.label_tip.Size = new System.Drawing.Size(95, 18);
			this.label_tip.TabIndex = 17;
			this.label_tip.Text = "Car type";
			// 
			// echipaj
			// 
			this.echipaj.BackColor = System.Drawing.Color.PapayaWhip;
			this.echipaj.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.echipaj.Location = new System.Drawing.Point(100, 208);
			this.echipaj.Name = "echipaj";
			this.echipaj.Size = new System.Drawing.Size(220, 20);
			this.echipaj.TabIndex = 19;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(3, 208);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(95, 18);
			this.label9.TabIndex = 15;
			this.label9.Text = "Crew";
			// 
			// harta
			// 
			this.harta.BackColor = System.Drawing.Color.PapayaWhip;
			this.harta.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.harta.Location = new System.Drawing.Point(100, 234);
			this.harta.Name = "harta";
			this.harta.Size = new System.Drawing.Size(220, 20);
			this.harta.TabIndex = 19;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 234);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(95, 18);
			this.label1.TabIndex = 15;
			this.label1.Text = "Map";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(325, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(108, 18);
			this.label2.TabIndex = 12;
			this.label2.Text = "Last inf.";
			// 
			// older
			// 
			this.older.BackColor = System.Drawing.Color.PapayaWhip;
			this.older.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.older.Location = new System.Drawing.Point(439, 58);
			this.older.Name = "older";
			this.older.Size = new System.Drawing.Size(220, 20);
			this.older.TabIndex = 26;
			// 
			// viteza
			// 
			this.viteza.BackColor = System.Drawing.Color.PapayaWhip;
			this.viteza.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.viteza.Location = new System.Drawing.Point(439, 84);
			this.viteza.Name = "viteza";
			this.viteza.Size = new System.Drawing.Size(220, 20);
			this.viteza.TabIndex = 25;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(325, 58);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(108, 18);
			this.label8.TabIndex = 13;
			this.label8.Text = "Older";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(325, 184);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(108, 18);
			this.label10.TabIndex = 9;
			this.label10.Text = "Asigned to";
			// 
			// alocate_at
			// 
			this.alocate_at.BackColor = System.Drawing.Color.PapayaWhip;
			this.alocate_at.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.alocate_at.Location = new System.Drawing.Point(439, 132);
			this.alocate_at.Name = "alocate_at";
			this.alocate_at.Size = new System.Drawing.Size(220, 20);
			this.alocate_at.TabIndex = 20;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(325, 160);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(108, 18);
			this.label11.TabIndex = 17;
			this.label11.Text = "Asigned from";
			// 
			// allocate_from
			// 
			this.allocate_from.BackColor = System.Drawing.Color.PapayaWhip;
			this.allocate_from.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.allocate_from.Location = new System.Drawing.Point(439, 158);
			this.allocate_from.Name = "allocate_from";
			this.allocate_from.Size = new System.Drawing.Size(220, 20);
			this.allocate_from.TabIndex = 21;
			// 
			// allocate_to
			// 
			this.allocate_to.BackColor = System.Drawing.Color.PapayaWhip;
			this.allocate_to.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.allocate_to.Location = new System.Drawing.Point(439, 182);
			this.allocate_to.Name = "allocate_to";
			this.allocate_to.Size = new System.Drawing.Size(220, 20);
			this.allocate_to.TabIndex = 22;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(325, 84);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(108, 18);
			this.label12.TabIndex = 11;
			this.label12.Text = "Speed";
			// 
			// last_inf
			// 
			this.last_inf.BackColor = System.Drawing.Color.PapayaWhip;
			this.last_inf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.last_inf.Location = new System.Drawing.Point(439, 34);
			this.last_inf.Name = "last_inf";
			this.last_inf.Size = new System.Drawing.Size(220, 20);
			this.last_inf.TabIndex = 23;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(325, 134);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(108, 18);
			this.label13.TabIndex = 16;
			this.label13.Text = "Asigned at";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(325, 210);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(108, 18);
			this.label14.TabIndex = 9;
			this.label14.Text = "Distance";
			// 
			// distanta
			// 
			this.distanta.BackColor = System.Drawing.Color.PapayaWhip;
			this.distanta.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.distanta.Location = new System.Drawing.Point(439, 208);
			this.distanta.Name = "distanta";
			this.distanta.Size = new System.Drawing.Size(220, 20);
			this.distanta.TabIndex = 22;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(325, 236);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(108, 18);
			this.label15.TabIndex = 9;
			this.label15.Text = "Geofencing";
			// 
			// geofencing
			// 
			this.geofencing.BackColor = System.Drawing.Color.PapayaWhip;
			this.geofencing.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.geofencing.Location = new System.Drawing.Point(439, 234);
			this.geofencing.Name = "geofencing";
			this.geofencing.Size = new System.Drawing.Size(220, 20);
			this.geofencing.TabIndex = 22;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(325, 110);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(108, 18);
			this.label16.TabIndex = 16;
			this.label16.Text = "Arrived at";
			// 
			// arrived_at
			// 
			this.arrived_at.BackColor = System.Drawing.Color.PapayaWhip;
			this.arrived_at.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.arrived_at.Location = new System.Drawing.Point(439, 108);
			this.arrived_at.Name = "arrived_at";
			this.arrived_at.Size = new System.Drawing.Size(220, 20);
			this.arrived_at.TabIndex = 20;
			// 
			// ViewDetCar
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(661, 289);
			this.Controls.Add(this.geofencing);
			this.Controls.Add(this.distanta);
			this.Controls.Add(this.older);
			this.Controls.Add(this.viteza);
			this.Controls.Add(this.alocate_at);
			this.Controls.Add(this.allocate_from);
			this.Controls.Add(this.allocate_to);
			this.Controls.Add(this.last_inf);
			this.Controls.Add(this.car);
			this.Controls.Add(this.cod);
			this.Controls.Add(this.adresa);
			this.Controls.Add(this.contact);
			this.Controls.Add(this.telefon);
			this.Controls.Add(this.parola);
			this.Controls.Add(this.tipmasina);
			this.Controls.Add(this.codalarma);
			this.Controls.Add(this.echipaj);
			this.Controls.Add(this.label_car);
			this.Controls.Add(this.label_cod);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label_tip);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.harta);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.arrived_at);
			this.Controls.Add(this.label16);
			this.Name = "ViewDetCar";
			this.Text = "Details";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Replaces every caption exactly equal to oldt, depth first: first the control itself,
		/// then each child, then the child's own subtree through recursion.
		/// </summary>
		public void ProcessControls(Control ctrl, string oldt, string newt)
		{
			if (ctrl.Text == oldt)
				ctrl.Text = newt;
			foreach (Control subC in ctrl.Controls)
			{
				if (subC.Text == oldt)
					subC.Text = newt;
				// Tests the lowercased type name, e.g. "system.windows.forms.menustrip", because
				// menu items are not child controls and need their own walk.
				if (subC.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
					this.SetToolStripItems(((MenuStrip)subC).Items, oldt, newt);
				// Column headers are not in Controls, so a list view's headers are renamed here.
				if (subC.GetType().ToString().ToLower().IndexOf("listview") >= 0)
					foreach (ColumnHeader ch in ((ListView)subC).Columns)
						if (ch.Text == oldt)
							ch.Text = newt;
				this.ProcessControls(subC, oldt, newt);
			}
		}

		/// <summary>
		/// Renames only ToolStripMenuItem entries and recurses into their submenus; any exception
		/// is shown in a message box and not rethrown.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
		{
			try
			{
				foreach (var dropDownItem in dropDownItems)
				{
					if (dropDownItem is ToolStripMenuItem menuitem)
					{
						if (menuitem.Text == oldt)
							menuitem.Text = newt;
						if (menuitem.HasDropDownItems)
							SetToolStripItems(menuitem.DropDownItems, oldt, newt);
					}
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
			};
		}

		internal void setlanguage(int tip, string oldL, string newL)
		{
			if (tip == 0)
			{
				// Paths are built from the current working directory, so the config folder must
				// sit under whatever directory the process runs in.
				if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt"))
				{
					StreamReader read_config = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt");
					string line_config = null;
					while ((line_config = read_config.ReadLine()) != null)
					{
						// Requires at least two characters after the 7-character prefix;
						// "Limbaj:\tenglish" yields "\tenglish" from Substring(7), and trimming
						// gives "english".
						if (line_config.IndexOf("Limbaj:") == 0 && line_config.Length > 8)
						{
							this.limbaj = line_config.Substring(7).Trim().Trim(new char[] { '\t' });
							if (this.limbaj != "romana")
							{
								if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
								{
									StreamReader r = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
									string s = null;
									string[] arStr = null;
									while ((s = r.ReadLine()) != null)
									{
										arStr = s.Split(new char[] { '\t' });
										if (arStr.Length > 1 && arStr[1] == this.limbaj)
										{
											// Column 0 must be an integer, or int.Parse throws out
											// of the constructor; the first matching line wins.
											this.index_limbaj = int.Parse(arStr[0]);
											break;
										}
									}
									r.Close();
								}

								if (this.index_limbaj > 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
								{
									StreamReader r = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
									string s = null;
									string[] arStr = null;
									while ((s = r.ReadLine()) != null)
									{
										arStr = s.Split(new char[] { '\t' });
										// Column 3 holds the design-time text and language n sits
										// at column n+3; a line with too few tabs is skipped.
										if (arStr.Length > this.index_limbaj + 3) this.ProcessControls(this, arStr[3], arStr[this.index_limbaj + 3]);
									}
									r.Close();
								}
							}
						}
					}
					read_config.Close();
				}
			}
			else
			{
				// Equal names mean no change, so nothing is read.
				if (oldL != newL)
				{
					if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
					{
						StreamReader r = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
						string s = null;
						string[] arStr = null;
						int old_lang = -1;
						int new_lang = -1;
						while ((s = r.ReadLine()) != null)
						{
							arStr = s.Split(new char[] { '\t' });
							// A line that matches oldL is not also tested against newL; with no
							// break, a later matching line overwrites an earlier index.
							if (arStr.Length > 1 && arStr[1] == oldL)
							{
								old_lang = int.Parse(arStr[0]);
							}
							else
							{
								if (arStr.Length > 1 && arStr[1] == newL)
								{
									new_lang = int.Parse(arStr[0]);
								}
							}
						}
						r.Close();
						// Either index still -1 means that name wasn't listed, so nothing is
						// translated; unlike mode 0, index 0 is accepted here.
						if (old_lang >= 0 && new_lang >= 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
						{
							StreamReader read_config = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
							string line_config = null;
							string[] menuStr = null;
							while ((line_config = read_config.ReadLine()) != null)
							{
								menuStr = line_config.Split(new char[] { '\t' });
								// With old_lang 1 and new_lang 2, columns 4 and 5 are swapped in,
								// so the line needs at least 6 fields.
								if (menuStr.Length > Math.Max(old_lang, new_lang) + 3) this.ProcessControls(this, menuStr[old_lang + 3], menuStr[new_lang + 3]);
							}
							read_config.Close();
						}
					}
				}
			}
		}
	}
}
