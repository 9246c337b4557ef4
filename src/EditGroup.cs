using System;
using System.IO;
using System.Windows.Forms;
using Joaqs.UI;

namespace SELNODEX
{
	/// <summary>
	/// Car groups and cars window. It holds what its dialogs read and write: the firms, groups and
	/// subgroups lists, the server and user that the updates are sent with, and the reply box.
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
		internal System.Windows.Forms.RichTextBox container;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		// Hosts from server.txt, tab-separated, in the order of the server items.
		internal string servere = "";
		// Set by zonadef: "save", "delete" or "close", and on save the zone it wrote.
		internal string actiunezona = "";
		internal string zonaveche = "";
		// The zone drawn on the map page of help, as it sends it back on save.
		internal string zonadef = "";

		private System.ComponentModel.Container components = null;

		public EditGroup()
		{
			InitializeComponent();

			if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "server.txt"))
			{
				StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "server.txt");
				string line;
				while ((line = sr.ReadLine()) != null)
				{
					string[] info = line.Split('\t');
					if (info.Length < 2) continue;
					server.Items.Add(info[0]);
					servere = servere + (servere.Length > 0 ? "\t" : "") + info[1];
				}
				sr.Close();
				if (server.Items.Count > 0) server.SelectedIndex = 0;
			}

			// temp/cars.txt is the cars_g_sg.php reply that the main window saves at start. Its
			// sections are cars, groups (id;name;firm id), subgroups (id;name), group-subgroup
			// pairs, subgroup-car pairs and firms (id;name).
			if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "cars.txt"))
			{
				container.LoadFile(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "cars.txt", RichTextBoxStreamType.PlainText);
				string text = container.Text.Substring(container.Text.IndexOf("<body>") + 6);
				if (text.IndexOf("<br>") >= 1 && text.IndexOf("</body>") >= 0)
				{
					text = text.Substring(0, text.IndexOf("</body>")).Replace("<br>Firme<br>", "\n").Replace("<br>Subgrupuri-Masini<br>", "\n").Replace("Masini<br>", "").Replace("<br>Grupuri<br>", "\n").Replace("<br>Grupuri-Subgrupuri<br>", "\n").Replace("<br>Subgrupuri<br>", "\n").Replace("<br>", "\t");
					string[] sectiuni = text.Split('\n');
					if (sectiuni.Length > 5)
					{
						incarca(lst_grupuri, sectiuni[1], 3);
						incarca(lst_subgrupuri, sectiuni[2], 2);
						incarca(firme, sectiuni[5], 2);
					}
				}
				container.Text = "";
			}
		}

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
			return date.Year + "-" + (date.Month < 10 ? "0" : "") + date.Month + "-" + (date.Day < 10 ? "0" : "") + date.Day + " " + (date.Hour < 10 ? "0" : "") + date.Hour + ":" + (date.Minute < 10 ? "0" : "") + date.Minute + ":" + (date.Second < 10 ? "0" : "") + date.Second;
		}

		internal DateTime StringMySQLToDateTime(string text)
		{
			return new DateTime(int.Parse(text.Substring(0, 4)), int.Parse(text.Substring(5, 2)), int.Parse(text.Substring(8, 2)), int.Parse(text.Substring(11, 2)), int.Parse(text.Substring(14, 2)), int.Parse(text.Substring(17, 2)));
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
			// container
			// 
			this.container.Location = new System.Drawing.Point(8, 306);
			this.container.Name = "container";
			this.container.Size = new System.Drawing.Size(40, 20);
			this.container.Visible = false;
			// 
			// EditGroup
			// 
			this.ClientSize = new System.Drawing.Size(662, 310);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.server);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.user);
			this.Controls.Add(this.firme);
			this.Controls.Add(this.lst_grupuri);
			this.Controls.Add(this.lst_subgrupuri);
			this.Controls.Add(this.container);
			this.Name = "EditGroup";
			this.Text = "Groups";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
