/*
 * Loads the server list from server.txt and the firms, groups, subgroups and cars from the saved
 * reply in temp/cars.txt into four list views. Its buttons then open add and edit dialogs, or
 * fetch a car's odometer and zone from the chosen server. The dialogs receive this form and read
 * or write its internal lists and fields. servere runs parallel to the server combo items, so
 * serverales can turn the selected index into a host. Zone editing runs in a fixed order: fetch
 * the zone, show the map, show zonadef, then save or delete according to actiunezona.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Joaqs.UI;

namespace SELNODEX
{
	/// <summary>
	/// Car groups and cars window. It holds what its dialogs read and write: the firms, groups,
	/// subgroups and cars lists, the server and user that the updates are sent with, and the reply
	/// box; its buttons open those dialogs.
	/// </summary>
	public class EditGroup : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		internal Joaqs.UI.XpComboBox server;
		internal Joaqs.UI.InputTextBox user;
		internal System.Windows.Forms.ListView firme;
		internal System.Windows.Forms.ListView lst_grupuri;
		internal System.Windows.Forms.ListView lst_subgrupuri;
		internal System.Windows.Forms.ListView lst_masini;
		private Joaqs.UI.XpButton adaugagrup;
		private Joaqs.UI.XpButton editgrup;
		private Joaqs.UI.XpButton adaugasubgrup;
		private Joaqs.UI.XpButton editsubgrup;
		private Joaqs.UI.XpButton editmasina;
		private Joaqs.UI.XpButton kilometraje;
		private Joaqs.UI.XpButton zona;
		internal System.Windows.Forms.RichTextBox container;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		// Hosts from server.txt, tab-separated, in the order of the server items.
		internal string servere = "";
		// Set by zonadef: "save", "delete" or "close", and on save the zone it wrote.
		internal string actiunezona = "";
		/// <summary>
		/// Holds the zone reply fetched in zona_Click; on save this text is what gets sent back, so
		/// whatever zonadef leaves here is what the server receives.
		/// </summary>
		internal string zonaveche = "";
		// The zone drawn on the map page of help, as it sends it back on save.
		internal string zonadef = "";

		private System.ComponentModel.Container components = null;

		public EditGroup()
		{
			// Must run first, because the constructor fills the server combo and the container box
			// that it creates.
			InitializeComponent();

			// Each line of server.txt is name<TAB>host. Lines with fewer than two fields are
			// skipped for both lists, so the combo items and the hosts in servere stay aligned
			// index for index.
			if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "server.txt"))
			{
				StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "server.txt");
				string line;
				while ((line = sr.ReadLine()) != null)
				{
					string[] info = line.Split('\t');
					if (info.Length < 2) continue;
					server.Items.Add(info[0]);
					// Joins the hosts with tabs and no leading tab: the lines "A\tx" and "B\ty"
					// leave servere as "x\ty".
					servere = servere + (servere.Length > 0 ? "\t" : "") + info[1];
				}
				sr.Close();
				// Gives serverales an index to use whenever the file yielded at least one server;
				// otherwise SelectedIndex stays -1.
				if (server.Items.Count > 0) server.SelectedIndex = 0;
			}

			// temp/cars.txt is the cars_g_sg.php reply that the main window saves at start. Its
			// sections are cars, groups (id;name;firm id), subgroups (id;name), group-subgroup
			// pairs, subgroup-car pairs and firms (id;name).
			if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "cars.txt"))
			{
				// The file is read through the hidden rich text box and cleared out of it at the
				// end.
				container.LoadFile(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "cars.txt", RichTextBoxStreamType.PlainText);
				// Keeps what follows "<body>", 6 being that tag's length.
				string text = container.Text.Substring(container.Text.IndexOf("<body>") + 6);
				// Parsing goes ahead only when a "<br>" appears after the first character and a
				// "</body>" exists.
				if (text.IndexOf("<br>") >= 1 && text.IndexOf("</body>") >= 0)
				{
					// Section headings become newlines and the remaining "<br>" become tabs, so
					// each section is one line of tab-separated records. The order matters:
					// "Subgrupuri-Masini" must go before "Masini<br>" is removed. For example,
					// "Masini<br>A<br>B<br>Grupuri<br>1;G;5<br>" becomes "A\tB\n1;G;5\t".
					text = text.Substring(0, text.IndexOf("</body>")).Replace("<br>Firme<br>", "\n").Replace("<br>Subgrupuri-Masini<br>", "\n").Replace("Masini<br>", "").Replace("<br>Grupuri<br>", "\n").Replace("<br>Grupuri-Subgrupuri<br>", "\n").Replace("<br>Subgrupuri<br>", "\n").Replace("<br>", "\t");
					string[] sectiuni = text.Split('\n');
					// Six sections are needed. Sections 3 and 4, the pairs, are not loaded into
					// any list here.
					if (sectiuni.Length > 5)
					{
						incarca(lst_grupuri, sectiuni[1], 3);
						incarca(lst_subgrupuri, sectiuni[2], 2);
						incarca(firme, sectiuni[5], 2);
						// Car names are added whole; empty pieces from trailing tabs are dropped.
						foreach (string masina in sectiuni[0].Split('\t'))
							if (masina.Length > 0) lst_masini.Items.Add(masina);
					}
				}
				// Empties the buffer so the file text does not linger in the form.
				container.Text = "";
			}
		}

		/// <summary>
		/// Rebuilds lista from one section. Each tab-separated record that has a ';' after its
		/// first character is split into at most coloane fields and kept only if it yields exactly
		/// that many. With coloane 3, "7;Fleet;2" becomes a three-cell row and "7;Fleet" is
		/// dropped; any further ';' stays in the last cell.
		/// </summary>
		private void incarca(ListView lista, string sectiune, int coloane)
		{
			lista.Items.Clear();
			string[] campuri = sectiune.Split('\t');
			for (int i = 0; i < campuri.Length; i++)
			{
				if (campuri[i].IndexOf(";") > 0)
				{
					string[] valori = campuri[i].Split(new char[] { ';' }, coloane);
					if (valori.Length == coloane) lista.Items.Add(new ListViewItem(valori));
				}
			}
		}

		/// <summary>
		/// False when text holds a character that the server requests can't carry (&amp;, ', ;, %
		/// or "); with tip 1 the user is also told so.
		/// </summary>
		internal bool VerificareCaractere(string text, int tip)
		{
			if (text.IndexOfAny(new char[] { '&', '\'', ';', '%', '"' }) >= 0)
			{
				if (tip == 1) MessageBox.Show("The fields cannot contain characters like &, ', ;, % or \"");
				return false;
			}
			return true;
		}

		internal string DateTimeToStringMySQL(DateTime date)
		{
			// Pads every part under 10 with a leading zero, so month 3 and hour 9 become "03" and
			// "09". The year is not padded.
			return date.Year + "-" + (date.Month < 10 ? "0" : "") + date.Month + "-" + (date.Day < 10 ? "0" : "") + date.Day + " " + (date.Hour < 10 ? "0" : "") + date.Hour + ":" + (date.Minute < 10 ? "0" : "") + date.Minute + ":" + (date.Second < 10 ? "0" : "") + date.Second;
		}

		internal DateTime StringMySQLToDateTime(string text)
		{
			// Reverses DateTimeToStringMySQL by fixed positions. It needs a four-digit year and
			// two-digit other fields, and int.Parse throws on shorter or non-numeric text.
			return new DateTime(int.Parse(text.Substring(0, 4)), int.Parse(text.Substring(5, 2)), int.Parse(text.Substring(8, 2)), int.Parse(text.Substring(11, 2)), int.Parse(text.Substring(14, 2)), int.Parse(text.Substring(17, 2)));
		}

		private void adaugagrup_Click(object sender, System.EventArgs e)
		{
			AddGrupuri f = new AddGrupuri(this);
			// Preselects the first firm's id. When firme is empty, the combo gets no items at all.
			umplefirme(f.ComboFirme, firme.Items.Count > 0 ? firme.Items[0].SubItems[0].Text : "");
			f.ShowDialog();
		}

		private void editgrup_Click(object sender, System.EventArgs e)
		{
			if (lst_grupuri.SelectedItems.Count == 0) { MessageBox.Show("You have no selected group!!!"); return; }
			EditGrupuri f = new EditGrupuri(this);
			// Group columns are id, name and firm id: the name fills the text box and the firm id
			// picks the company.
			f.GrupText.Text = lst_grupuri.SelectedItems[0].SubItems[1].Text;
			umplefirme(f.ComboFirme, lst_grupuri.SelectedItems[0].SubItems[2].Text);
			f.ShowDialog();
		}

		// Fills a dialog's company list with the names of firme and selects the one with id idf.
		private void umplefirme(ComboBox lista, string idf)
		{
			// Items are added in firme order, so the combo index equals the firme row index. When
			// no id matches, nothing is selected.
			foreach (ListViewItem firma in firme.Items)
			{
				lista.Items.Add(firma.SubItems[1].Text);
				if (firma.SubItems[0].Text == idf) lista.SelectedIndex = lista.Items.Count - 1;
			}
		}

		private void adaugasubgrup_Click(object sender, System.EventArgs e)
		{
			new AddSubgrupuri(this).ShowDialog();
		}

		private void editsubgrup_Click(object sender, System.EventArgs e)
		{
			if (lst_subgrupuri.SelectedItems.Count == 0) { MessageBox.Show("You have no selected subgroup!!!"); return; }
			EditSubgrupuri f = new EditSubgrupuri(this);
			// Column 1 of a subgroup row is its name.
			f.SubgrupText.Text = lst_subgrupuri.SelectedItems[0].SubItems[1].Text;
			f.ShowDialog();
		}

		// The car selected in lst_masini, or null after telling the user to select one.
		private string masina()
		{
			if (lst_masini.SelectedItems.Count > 0) return lst_masini.SelectedItems[0].Text;
			MessageBox.Show("Select a car!!");
			return null;
		}

		// The reply of a page, without the html around it.
		private string pagina(string adresa)
		{
			// Removes only these exact wrapper tags. A WebException from DownloadString reaches
			// the caller.
			return new WebClient().DownloadString(adresa).Replace("<html><body>", "").Replace("</body></html>", "");
		}

		private string serverales()
		{
			// The host is picked by the combo index. For example, servere "x\ty" with index 1
			// gives host y followed by /gps/.
			return "http://" + servere.Split('\t')[server.SelectedIndex] + "/gps/";
		}

		private void editmasina_Click(object sender, System.EventArgs e)
		{
			string car = masina();
			if (car == null) return;
			EditMasina f = new EditMasina(this);
			f.CarText.Text = car;
			f.ShowDialog();
		}

		/// <summary>
		/// The odometer dialog, with the car's last reading as the vendor keeps it ("-" when there
		/// is none) and the odometer the server reckons from it and the positions since.
		/// </summary>
		private void kilometraje_Click(object sender, System.EventArgs e)
		{
			string car = masina();
			if (car == null) return;
			kilometraj f = new kilometraj(this);
			f.car.Text = car;
			// This request goes to a fixed host, not the chosen server, and is not wrapped in try.
			// Its reply is date;km; a reply without ';' leaves last_km as "-".
			string[] ultima = pagina("http://203.0.113.11/demo/kilometraj.php?car=" + Uri.EscapeDataString(car)).Split(';');
			f.last_date.Text = ultima[0];
			f.last_km.Text = ultima.Length > 1 ? ultima[1] : "-";
			try
			{
				// The la parameter carries the current local time as yyyyMMddHHmmss. A failed
				// request shows "-" instead of stopping the dialog.
				f.kmgps.Text = pagina(serverales() + "firme/kilometraj.php?car=" + Uri.EscapeDataString(car) + "&la=" + DateTime.Now.ToString("yyyyMMddHHmmss"));
			}
			catch (WebException)
			{
				f.kmgps.Text = "-";
			}
			f.ShowDialog();
		}

		/// <summary>
		/// The car's reporting zone: the one the server keeps goes to zonaveche, the map page of
		/// help may draw a new outline (zonadef), then zonadef edits it and the outcome is sent.
		/// </summary>
		private void zona_Click(object sender, System.EventArgs e)
		{
			string car = masina();
			if (car == null) return;
			// The same base address serves fetch, save and delete; the last two add a tip
			// parameter.
			string adresa = serverales() + "zonadef.php?usss=" + Uri.EscapeDataString(user.Text) + "&car=" + Uri.EscapeDataString(car);
			string raspuns = pagina(adresa);
			// A reply starting with "Eroare" is shown and ends the action before any dialog opens.
			if (raspuns.StartsWith("Eroare")) { MessageBox.Show(raspuns); return; }
			zonaveche = raspuns;
			// Cleared so that only an outline drawn in this map session replaces the coordinates
			// below.
			zonadef = "";
			help harta = new help(null, this);
			harta.webView21.Source = new Uri("http://www.demo-maps.example/demo/europa.html");
			// Both buttons of help are hidden, so the map is used here only for drawing.
			harta.xpButton1.Visible = false;
			harta.xpButton2.Visible = false;
			harta.ShowDialog();

			zonadef z = new zonadef(this);
			z.car.Text = car;
			// The zone text is read as six "<br>" fields: name, details, ';'-separated
			// coordinates, event, action and address. With fewer fields, the dialog opens with
			// only the car filled.
			string[] campuri = zonaveche.Split(new string[] { "<br>" }, StringSplitOptions.None);
			if (campuri.Length > 5)
			{
				z.zona.Text = campuri[0];
				z.detalii.Text = campuri[1];
				z.coordonate.Text = campuri[2].Replace(";", "\n");
				// DepasireViteza(n): the event and its speed limit n
				if (campuri[3].IndexOf("(") > 0)
				{
					// "DepasireViteza(90)" sets viteza to 90 and leaves "DepasireViteza" as the
					// event.
					z.viteza.Value = decimal.Parse(campuri[3].Substring(campuri[3].IndexOf("(") + 1).TrimEnd(')'));
					campuri[3] = campuri[3].Substring(0, campuri[3].IndexOf("("));
				}
				z.eveniment.Text = campuri[3];
				z.actiune.Text = campuri[4];
				z.adresa.Text = campuri[5];
			}
			// A freshly drawn outline overrides the coordinates fetched from the server.
			if (zonadef.Length > 0) z.coordonate.Text = zonadef;
			// Reset before showing, so closing zonadef without a choice sends nothing.
			actiunezona = "";
			z.ShowDialog();
			if (actiunezona == "save") MessageBox.Show(pagina(adresa + "&tip=save&zona=" + Uri.EscapeDataString(zonaveche)));
			else if (actiunezona == "delete") MessageBox.Show(pagina(adresa + "&tip=del"));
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
		/// container stays hidden; it serves only as a buffer for reading cars.txt.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.server = new Joaqs.UI.XpComboBox();
			this.user = new Joaqs.UI.InputTextBox();
			this.firme = new System.Windows.Forms.ListView();
			this.lst_grupuri = new System.Windows.Forms.ListView();
			this.lst_subgrupuri = new System.Windows.Forms.ListView();
			this.container = new System.Windows.Forms.RichTextBox();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.lst_masini = new System.Windows.Forms.ListView();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.adaugagrup = new Joaqs.UI.XpButton();
			this.editgrup = new Joaqs.UI.XpButton();
			this.adaugasubgrup = new Joaqs.UI.XpButton();
			this.editsubgrup = new Joaqs.UI.XpButton();
			this.editmasina = new Joaqs.UI.XpButton();
			this.kilometraje = new Joaqs.UI.XpButton();
			this.zona = new Joaqs.UI.XpButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(50, 16);
			this.label1.Text = "Server";
			// 
			// server
			// 
			this.server.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.server.Location = new System.Drawing.Point(60, 8);
			this.server.Name = "server";
			this.server.Size = new System.Drawing.Size(160, 21);
			this.server.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(236, 11);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 16);
			this.label2.Text = "User";
			// 
			// user
			// 
			this.user.BackColor = System.Drawing.Color.PapayaWhip;
			this.user.Location = new System.Drawing.Point(278, 8);
			this.user.Name = "user";
			this.user.Size = new System.Drawing.Size(140, 20);
			this.user.TabIndex = 1;
			// 
			// firme
			// 
			this.columnHeader1.Text = "Id";
			this.columnHeader1.Width = 40;
			this.columnHeader2.Text = "Company";
			this.columnHeader2.Width = 120;
			this.firme.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
			this.firme.FullRowSelect = true;
			this.firme.GridLines = true;
			this.firme.HideSelection = false;
			this.firme.Location = new System.Drawing.Point(8, 40);
			this.firme.MultiSelect = false;
			this.firme.Name = "firme";
			this.firme.Size = new System.Drawing.Size(180, 260);
			this.firme.TabIndex = 2;
			this.firme.View = System.Windows.Forms.View.Details;
			// 
			// lst_grupuri
			// 
			this.columnHeader3.Text = "Id";
			this.columnHeader3.Width = 40;
			this.columnHeader4.Text = "Group";
			this.columnHeader4.Width = 120;
			this.columnHeader5.Text = "Company id";
			this.columnHeader5.Width = 70;
			this.lst_grupuri.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader3, this.columnHeader4, this.columnHeader5 });
			this.lst_grupuri.FullRowSelect = true;
			this.lst_grupuri.GridLines = true;
			this.lst_grupuri.HideSelection = false;
			this.lst_grupuri.Location = new System.Drawing.Point(196, 40);
			this.lst_grupuri.MultiSelect = false;
			this.lst_grupuri.Name = "lst_grupuri";
			this.lst_grupuri.Size = new System.Drawing.Size(250, 260);
			this.lst_grupuri.TabIndex = 3;
			this.lst_grupuri.View = System.Windows.Forms.View.Details;
			// 
			// lst_subgrupuri
			// 
			this.columnHeader6.Text = "Id";
			this.columnHeader6.Width = 40;
			this.columnHeader7.Text = "Subgroup";
			this.columnHeader7.Width = 140;
			this.lst_subgrupuri.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader6, this.columnHeader7 });
			this.lst_subgrupuri.FullRowSelect = true;
			this.lst_subgrupuri.GridLines = true;
			this.lst_subgrupuri.HideSelection = false;
			this.lst_subgrupuri.Location = new System.Drawing.Point(454, 40);
			this.lst_subgrupuri.MultiSelect = false;
			this.lst_subgrupuri.Name = "lst_subgrupuri";
			this.lst_subgrupuri.Size = new System.Drawing.Size(200, 260);
			this.lst_subgrupuri.TabIndex = 4;
			this.lst_subgrupuri.View = System.Windows.Forms.View.Details;
			// 
			// lst_masini
			// 
			this.columnHeader8.Text = "Car";
			this.columnHeader8.Width = 110;
			this.lst_masini.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader8 });
			this.lst_masini.FullRowSelect = true;
			this.lst_masini.GridLines = true;
			this.lst_masini.HideSelection = false;
			this.lst_masini.Location = new System.Drawing.Point(662, 40);
			this.lst_masini.MultiSelect = false;
			this.lst_masini.Name = "lst_masini";
			this.lst_masini.Size = new System.Drawing.Size(130, 260);
			this.lst_masini.TabIndex = 5;
			this.lst_masini.View = System.Windows.Forms.View.Details;
			// 
			// adaugagrup
			// 
			this.adaugagrup.Location = new System.Drawing.Point(8, 308);
			this.adaugagrup.Name = "adaugagrup";
			this.adaugagrup.Size = new System.Drawing.Size(90, 23);
			this.adaugagrup.TabIndex = 6;
			this.adaugagrup.Text = "Add group";
			this.adaugagrup.Click += new System.EventHandler(this.adaugagrup_Click);
			// 
			// editgrup
			// 
			this.editgrup.Location = new System.Drawing.Point(106, 308);
			this.editgrup.Name = "editgrup";
			this.editgrup.Size = new System.Drawing.Size(90, 23);
			this.editgrup.TabIndex = 7;
			this.editgrup.Text = "Edit group";
			this.editgrup.Click += new System.EventHandler(this.editgrup_Click);
			// 
			// adaugasubgrup
			// 
			this.adaugasubgrup.Location = new System.Drawing.Point(204, 308);
			this.adaugasubgrup.Name = "adaugasubgrup";
			this.adaugasubgrup.Size = new System.Drawing.Size(90, 23);
			this.adaugasubgrup.TabIndex = 8;
			this.adaugasubgrup.Text = "Add subgroup";
			this.adaugasubgrup.Click += new System.EventHandler(this.adaugasubgrup_Click);
			// 
			// editsubgrup
			// 
			this.editsubgrup.Location = new System.Drawing.Point(302, 308);
			this.editsubgrup.Name = "editsubgrup";
			this.editsubgrup.Size = new System.Drawing.Size(90, 23);
			this.editsubgrup.TabIndex = 9;
			this.editsubgrup.Text = "Edit subgroup";
			this.editsubgrup.Click += new System.EventHandler(this.editsubgrup_Click);
			// 
			// editmasina
			// 
			this.editmasina.Location = new System.Drawing.Point(400, 308);
			this.editmasina.Name = "editmasina";
			this.editmasina.Size = new System.Drawing.Size(90, 23);
			this.editmasina.TabIndex = 10;
			this.editmasina.Text = "Edit car";
			this.editmasina.Click += new System.EventHandler(this.editmasina_Click);
			// 
			// kilometraje
			// 
			this.kilometraje.Location = new System.Drawing.Point(498, 308);
			this.kilometraje.Name = "kilometraje";
			this.kilometraje.Size = new System.Drawing.Size(90, 23);
			this.kilometraje.TabIndex = 11;
			this.kilometraje.Text = "Odometer";
			this.kilometraje.Click += new System.EventHandler(this.kilometraje_Click);
			// 
			// zona
			// 
			this.zona.Location = new System.Drawing.Point(596, 308);
			this.zona.Name = "zona";
			this.zona.Size = new System.Drawing.Size(90, 23);
			this.zona.TabIndex = 12;
			this.zona.Text = "Zone";
			this.zona.Click += new System.EventHandler(this.zona_Click);
			// 
			// container
			// 
			this.container.Location = new System.Drawing.Point(8, 306);
			this.container.Name = "container";
			this.container.Size = new System.Drawing.Size(40, 20);
			this.container.Visible = false;
			// 
			// EditGroup
			// 
			this.ClientSize = new System.Drawing.Size(800, 339);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.server);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.user);
			this.Controls.Add(this.firme);
			this.Controls.Add(this.lst_grupuri);
			this.Controls.Add(this.lst_subgrupuri);
			this.Controls.Add(this.lst_masini);
			this.Controls.Add(this.adaugagrup);
			this.Controls.Add(this.editgrup);
			this.Controls.Add(this.adaugasubgrup);
			this.Controls.Add(this.editsubgrup);
			this.Controls.Add(this.editmasina);
			this.Controls.Add(this.kilometraje);
			this.Controls.Add(this.zona);
			this.Controls.Add(this.container);
			this.Name = "EditGroup";
			this.Text = "Groups";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
