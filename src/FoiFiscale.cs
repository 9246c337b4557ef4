/*
 * Builds a table of road sheets, one row per car and day, from a cars file and from server pages.
 * The constructor reads temp/cars.txt into lookup lists of cars, groups, subgroups, group–subgroup
 * links, subgroup–car links and firms, and tags each car with its group names. Choosing a group
 * refills the subgroup combo, and choosing a subgroup refills the checkable car list from those
 * lookup lists, so the lookup lists must be filled before either handler runs. Get expands the
 * checked cars over the date range into rows and fills each row from three server requests; Print
 * and Alimentari pass the results or the form to other dialogs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Joaqs.UI;

namespace SELNODEX
{
	public class FoiFiscale : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox subgrup2;
		private System.Windows.Forms.ComboBox grup2;
        /// <summary>
        /// End date of the report range; its day is included in the result.
        /// </summary>
        internal Joaqs.UI.XpDateTimePicker pozstatto;
        /// <summary>
        /// Checkable car list that feeds the report. Column 0 holds the car name and the zero-width
        /// column 1 holds the name without dashes, lowercased. Only checked items produce rows.
        /// </summary>
        internal System.Windows.Forms.ListView points_car2;
		private System.Windows.Forms.ColumnHeader columnHeader14;
		private System.Windows.Forms.ColumnHeader columnHeader15;
		private System.Windows.Forms.CheckBox checkBox3;
		private System.Windows.Forms.Label label4;
        /// <summary>
        /// Start date of the report range; only its date part is used.
        /// </summary>
        internal Joaqs.UI.XpDateTimePicker pozstatfrom;
		private System.Windows.Forms.Label label120;
		private System.Windows.Forms.Label label119;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label58;
        /// <summary>
        /// Seven result columns: car, date, start km, arrival km, km travelled, refuelling km and
        /// refuelling litres. It is filled by xpButton1_Click and handed to the print dialog.
        /// </summary>
        private System.Windows.Forms.ListView lst_rez;
        private System.Windows.Forms.ColumnHeader columnHeader271;
        private System.Windows.Forms.ColumnHeader columnHeader272;
        private System.Windows.Forms.ColumnHeader columnHeader273;
        private System.Windows.Forms.ColumnHeader columnHeader274;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private XpButton xpButton1;
        private XpButton xpButton2;
        private System.Windows.Forms.ColumnHeader columnHeader81;
        private System.Windows.Forms.ColumnHeader columnHeader82;
        private System.Windows.Forms.ColumnHeader columnHeader83;
        private System.Windows.Forms.ColumnHeader columnHeader84;
        private System.Windows.Forms.ColumnHeader columnHeader85;
        private System.Windows.Forms.ColumnHeader columnHeader86;
        private System.Windows.Forms.ColumnHeader columnHeader87;
        private System.Windows.Forms.ColumnHeader columnHeader88;
        private System.Windows.Forms.ColumnHeader columnHeader89;
        private System.Windows.Forms.ColumnHeader columnHeader90;
        private System.Windows.Forms.ColumnHeader columnHeader91;
        private System.Windows.Forms.ColumnHeader columnHeader92;
        private Joaqs.UI.XpButton xpButton3;

        /// <summary>
        /// Owner form that supplies the date conversions, getPage and the server host used by the
        /// report.
        /// </summary>
        internal Form1 parinte = null;
        /// <summary>
        /// Hidden rich text box, used only to load the cars file in the constructor.
        /// </summary>
        internal System.Windows.Forms.RichTextBox container;
        internal System.Windows.Forms.ListView lst_grupuri;
        /// <summary>
        /// Column 0 holds a car name, and column 1 holds that car's group names between semicolons,
        /// such as ";Vans;Trucks;".
        /// </summary>
        internal System.Windows.Forms.ListView lst_masini;
        /// <summary>
        /// Rows of group id and subgroup id.
        /// </summary>
        internal System.Windows.Forms.ListView grupuri_subgrupuri;
        /// <summary>
        /// Rows of subgroup id and car name.
        /// </summary>
        internal System.Windows.Forms.ListView subgrupuri_masini;
        /// <summary>
        /// Rows of subgroup id and subgroup name.
        /// </summary>
        internal System.Windows.Forms.ListView lst_subgrupuri;
        internal System.Windows.Forms.ListView firme;

        /// <summary>
        /// One "groupId;thirdField" entry per group, in the same order as grup2.Items, so
        /// grup2.SelectedIndex indexes it. The "Toate" item, added last, has no entry here.
        /// </summary>
        internal string[] ggdd = null;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Expects temp/cars.txt under the current working directory, not the executable's folder.
		/// </summary>
		public FoiFiscale(Form1 parinte)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
				this.parinte = parinte;
				this.grup2.Items.Clear();
				this.container.LoadFile(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "cars.txt", RichTextBoxStreamType.PlainText);
				// Keeps everything after the six-character "<body>" tag.
				string text = this.container.Text.Substring(this.container.Text.IndexOf("<body>") + 6);
				// Text with no "<br>" after its first character is treated as a message and shown
				// by the else branch.
				if (text.IndexOf("<br>") >= 1)
				{
					// The section markers must be replaced before the bare "<br>" becomes a tab,
					// or they would be split into fields. "<br>Subgrupuri-Masini<br>" must also go
					// before "Masini<br>", which would otherwise eat its tail.
					text = text.Substring(0, text.IndexOf("</body>")).Replace("<br>Firme<br>", "\n").Replace("<br>Subgrupuri-Masini<br>", "\n").Replace("Masini<br>", "").Replace("<br>Grupuri<br>", "\n").Replace("<br>Grupuri-Subgrupuri<br>", "\n").Replace("<br>Subgrupuri<br>", "\n").Replace("<br>", "\t");
					// The code reads sections 0 to 5: cars, groups, subgroups, group–subgroup
					// links, subgroup–car links and firms.
					string[] array = text.Split('\n');
					this.lst_masini.Items.Clear();
					// Each car token becomes a row with an empty group column, which the final
					// loop fills.
					string[] array2 = array[0].Split('\t');
					for (int i = 0; i < array2.Length; i++)
					{
						this.lst_masini.Items.Add(new ListViewItem(new string[]
						{
							array2[i],
							""
						}));
					}
					string s = "";
					// Group tokens look like "id;name;third". Only tokens with a ';' after their
					// first character are used.
					string[] array3 = array[1].Split('\t');
					for (int i = 0; i < array3.Length; i++)
					{
						if (array3[i].IndexOf(";") > 0)
						{
							string[] array4 = array3[i].Split(';');
							this.grup2.Items.Add(array4[1]);
							// For example, "7;Vans;x" adds "Vans" to the combo and "7;x" to s,
							// which keeps the two lists index-aligned.
							s += (((s.Length > 0) ? "\t" : "") + array4[0] + ";" + array4[2]);
						}
					}
					this.ggdd = s.Split('\t');
					// "Toate" goes last, so its index equals ggdd.Length. Setting Text to an
					// existing item selects it, so the selection handlers run here. Only
					// lst_masini is filled at this point, and the all-groups path needs nothing
					// else.
					this.grup2.Items.Add("Toate");
					this.grup2.Text = "Toate";
					this.lst_subgrupuri.Items.Clear();
					// Subgroup tokens are split at their first ';' into id and name.
					array3 = array[2].Split('\t');
					for (int i = 0; i < array3.Length; i++)
					{
						if (array3[i].IndexOf(";") > 0)
						{
							this.lst_subgrupuri.Items.Add(new ListViewItem(new string[]
							{
								array3[i].Substring(0, array3[i].IndexOf(";")),
								array3[i].Substring(array3[i].IndexOf(";") + 1)
							}));
						}
					}
					this.grupuri_subgrupuri.Items.Clear();
					// Link tokens are split at their first ';' into group id and subgroup id.
					array3 = array[3].Split('\t');
					for (int i = 0; i < array3.Length; i++)
					{
						if (array3[i].IndexOf(";") > 0)
						{
							this.grupuri_subgrupuri.Items.Add(new ListViewItem(new string[]
							{
								array3[i].Substring(0, array3[i].IndexOf(";")),
								array3[i].Substring(array3[i].IndexOf(";") + 1)
							}));
						}
					}
					this.subgrupuri_masini.Items.Clear();
					// Link tokens are split at their first ';' into subgroup id and car name.
					array3 = array[4].Split('\t');
					for (int i = 0; i < array3.Length; i++)
					{
						if (array3[i].IndexOf(";") > 0)
						{
							this.subgrupuri_masini.Items.Add(new ListViewItem(new string[]
							{
								array3[i].Substring(0, array3[i].IndexOf(";")),
								array3[i].Substring(array3[i].IndexOf(";") + 1)
							}));
						}
					}
					this.firme.Items.Clear();
					array3 = array[5].Split('\t');
					// Stops one short, so the last token of the firms section is never added.
					for (int i = 0; i < array3.Length - 1; i++)
					{
						if (array3[i].IndexOf(";") > 0)
						{
							this.firme.Items.Add(new ListViewItem(new string[]
							{
								array3[i].Substring(0, array3[i].IndexOf(";")),
								array3[i].Substring(array3[i].IndexOf(";") + 1)
							}));
						}
					}
					// For each car, follows the links car → subgroup ids → group ids → group
					// names.
					for (int i = 0; i < this.lst_masini.Items.Count; i++)
					{
						// Each accumulator starts with ";" so that every id sits between
						// semicolons and the test for ";id;" finds whole ids only.
						string text2 = ";";
						string text3 = ";";
						string text4 = ";";
                        for (int j = 0; j < this.subgrupuri_masini.Items.Count; j++)
						{
                            if (this.lst_masini.Items[i].SubItems[0].Text == this.subgrupuri_masini.Items[j].SubItems[1].Text)
                            {
                                // Appends the id only if removing ";id;" changes nothing, meaning
                                // it is not present yet. For example, ";3;" plus 5 gives ";3;5;",
                                // and adding 3 again leaves it unchanged.
                                text2 += (text2.Replace(";" + this.subgrupuri_masini.Items[j].SubItems[0].Text + ";", "").Length == text2.Length ? this.subgrupuri_masini.Items[j].SubItems[0].Text + ";" : "");
                            }
						}
						// ";" alone has length 1, and one id gives at least ";x;", so a length
						// above 2 means at least one id was found.
						if (text2.Length > 2)
						{
							// Strips the outer semicolons, so ";3;5;" becomes "3;5" before
							// splitting.
							string[] array5 = text2.Substring(1, text2.Length - 2).Split(';');
							for (int k = 0; k < array5.Length; k++)
							{
                                for (int l = 0; l < grupuri_subgrupuri.Items.Count; l++)
								{
                                    if (array5[k] == grupuri_subgrupuri.Items[l].SubItems[1].Text)
                                    {
                                        text3 += (text3.Replace(";" + grupuri_subgrupuri.Items[l].SubItems[0].Text + ";", "").Length == text3.Length ? grupuri_subgrupuri.Items[l].SubItems[0].Text + ";" : "");
                                    }
								}
							}
						}
						if (text3.Length > 2)
						{
							string[] array6 = text3.Substring(1, text3.Length - 2).Split(';');
							for (int m = 0; m < array6.Length; m++)
							{
                                for (int n = 0; n < ggdd.Length; n++)
								{
                                    // Index n in ggdd is the same index in grup2.Items, so the
                                    // matching group name is read from the combo.
                                    if (array6[m] == ggdd[n].Split(';')[0])
                                    {
                                        text4 += (text4.Replace(";" + this.grup2.Items[n].ToString() + ";", "").Length == text4.Length ? this.grup2.Items[n].ToString() + ";" : "");
                                    }
								}
							}
						}
						// A car with no group ends up with just ";".
						this.lst_masini.Items[i].SubItems[1].Text = text4;
					}
                }
				else
				{
					// Shows the server's text without its closing tags.
					MessageBox.Show(text.Replace("</body></html>", ""));
				}
		}

        /// <summary>
        /// Rebuilds the subgroup combo for the chosen group.
        /// </summary>
        private void grup2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.grup2.Text.Length > 0)
            {
                // Under "Toate" the subgroup combo offers only "Toate".
                if (this.grup2.Text == "Toate")
                {
                    this.subgrup2.Items.Clear();
                    this.subgrup2.Items.Add("Toate");
                    this.subgrup2.Text = "Toate";
                }
                else
                {
                    this.subgrup2.Items.Clear();
                    // Reads the group id from ggdd at the combo index, finds that group's subgroup
                    // ids and adds their names from lst_subgrupuri.
                    for (int i = 0; i < grupuri_subgrupuri.Items.Count; i++)
                    {
                        if (grupuri_subgrupuri.Items[i].SubItems[0].Text == ggdd[this.grup2.SelectedIndex].Split(';')[0])
                        {
                            for (int j = 0; j < lst_subgrupuri.Items.Count; j++)
                            {
                                if (grupuri_subgrupuri.Items[i].SubItems[1].Text == lst_subgrupuri.Items[j].SubItems[0].Text)
                                {
                                    this.subgrup2.Items.Add(lst_subgrupuri.Items[j].SubItems[1].Text);
                                }
                            }
                        }
                    }
                    // Selecting the trailing "Toate" runs the subgroup handler, which lists every
                    // car of the group.
                    this.subgrup2.Items.Add("Toate");
                    subgrup2.Text = "Toate";
                }
            }
        }

        /// <summary>
        /// Refills the car list from the current group and subgroup choices.
        /// </summary>
        private void subgrup2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.subgrup2.Text.Length > 0)
            {
                if (this.subgrup2.Text == "Toate")
                {
                    // With both combos on "Toate", every loaded car is listed.
                    if (this.grup2.Text == "Toate")
                    {
                        points_car2.Items.Clear();
                        for (int i = 0; i < this.lst_masini.Items.Count; i++)
                        {
                            this.points_car2.Items.Add(new ListViewItem(new string[]
                            {
                                this.lst_masini.Items[i].SubItems[0].Text,
                                this.lst_masini.Items[i].SubItems[0].Text.Replace("-", "").ToLower()
                            }));
                        }
                    }
                    else
                    {
                        // Collects the group's cars as tab-separated names, skipping a name
                        // already found in the text.
                        string text = "";
                        this.points_car2.Items.Clear();
                        for (int i = 0; i < this.grupuri_subgrupuri.Items.Count; i++)
                        {
                            if (this.grupuri_subgrupuri.Items[i].SubItems[0].Text == ggdd[this.grup2.SelectedIndex].Split(';')[0])
                            {
                                for (int j = 0; j < this.subgrupuri_masini.Items.Count; j++)
                                {
                                    if (this.subgrupuri_masini.Items[j].SubItems[0].Text == this.grupuri_subgrupuri.Items[i].SubItems[1].Text)
                                    {
                                        text += (text.Replace(this.subgrupuri_masini.Items[j].SubItems[1].Text, "").Length == text.Length ? ((text.Length > 0) ? "\t" : "") + this.subgrupuri_masini.Items[j].SubItems[1].Text : "");
                                    }
                                }
                            }
                        }
                        // If no car matched, text is empty and the split yields one empty string,
                        // so one blank row is added.
                        string[] array = text.Split('\t');
                        for (int k = 0; k < array.Length; k++)
                        {
                            this.points_car2.Items.Add(new ListViewItem(new string[]
						{
							array[k],
							array[k].Replace("-", "").ToLower()
						}));
                        }
                    }
                }
                else
                {
                    // For a named subgroup, matches the subgroup by name and by membership in the
                    // selected group, then adds its cars with no duplicate check.
                    this.points_car2.Items.Clear();
                    for (int i = 0; i < this.grupuri_subgrupuri.Items.Count; i++)
                    {
                        if (this.grupuri_subgrupuri.Items[i].SubItems[0].Text == ggdd[this.grup2.SelectedIndex].Split(';')[0])
                        {
                            for (int j = 0; j < lst_subgrupuri.Items.Count; j++)
                            {
                                if (this.lst_subgrupuri.Items[j].SubItems[1].Text == this.subgrup2.Text && this.grupuri_subgrupuri.Items[i].SubItems[1].Text == this.lst_subgrupuri.Items[j].SubItems[0].Text)
                                {
                                    for (int k = 0; k < this.subgrupuri_masini.Items.Count; k++)
                                    {
                                        if (this.lst_subgrupuri.Items[j].SubItems[0].Text == this.subgrupuri_masini.Items[k].SubItems[0].Text)
                                        {
                                            this.points_car2.Items.Add(new ListViewItem(new string[]
                                            {
                                                this.subgrupuri_masini.Items[k].SubItems[1].Text,
                                                this.subgrupuri_masini.Items[k].SubItems[1].Text.Replace("-", "").ToLower()
                                            }));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sets every listed car's check state to match the box.
        /// </summary>
        private void checkBox3_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.checkBox3.Checked)
            {
                for (int i = 0; i < this.points_car2.Items.Count; i++)
                {
                    this.points_car2.Items[i].Checked = true;
                }
                return;
            }
            for (int i = 0; i < this.points_car2.Items.Count; i++)
            {
                 this.points_car2.Items[i].Checked = false;
            }
				
        }

        private void xpButton1_Click(object sender, System.EventArgs e)
        {
            // The string round-trip sets the time to midnight. dateTime2 is only the loop variable
            // and is reset in the loop.
            DateTime dateTime = this.parinte.StringMySQLToDateTime(this.parinte.DateToStringMySQL(this.pozstatfrom.Value) + " 00:00:00");
            DateTime dateTime2 = this.parinte.StringMySQLToDateTime(this.parinte.DateToStringMySQL(this.pozstatfrom.Value) + " 00:00:00");
            DateTime dateTime3 = this.parinte.StringMySQLToDateTime(this.parinte.DateToStringMySQL(this.pozstatto.Value) + " 00:00:00");
            // At least one checked car is required.
            if (this.points_car2.CheckedItems.Count < 1)
            {
                MessageBox.Show("Nu ati bifat nici o masina pentru raport!");
                return;
            }
            // Equal dates pass this check and produce one row per car, because the day loop below
            // includes the end date.
            if (dateTime > dateTime3)
            {
                MessageBox.Show("Data initiala nu poate fi mai mare decat data finala!");
                return;
            }
            // Drops the results of any earlier run.
            this.lst_rez.Items.Clear();
            // Rows are ordered by car, then by day. For example, 2 cars over 3 days give 6 rows.
            for (int i = 0; i < this.points_car2.CheckedItems.Count; i++)
            {
                // The end date is inclusive. From the 1st to the 4th gives rows for the 1st, 2nd,
                // 3rd and 4th.
                for (dateTime2 = dateTime; dateTime2 <= dateTime3; dateTime2 = dateTime2.AddDays(1.0))
                {
                    // Only car and date are set here. Columns 2 to 6 are filled by the second
                    // pass.
                    this.lst_rez.Items.Add(new ListViewItem(new string[]
                    {
                        this.points_car2.CheckedItems[i].SubItems[0].Text,
                        this.parinte.DateToStringMySQL(dateTime2),
                        "",
                        "",
                        "",
                        "",
                        ""
                    }));
                }
            }
            // Second pass: each row makes three server requests.
            for (int i = 0; i < this.lst_rez.Items.Count; i++)
            {
                // "-" marks an unknown distance and is carried into the arrival and distance
                // columns.
                string value = "-";
                // The day is sent as the date with its dashes removed.
                string page = this.parinte.getPage("http://" + this.parinte.server + "/gps/firme/dakmzi.php?car=" + this.lst_rez.Items[i].SubItems[0].Text + "&zi=" + this.lst_rez.Items[i].SubItems[1].Text.Replace("-", ""), "");
                // Only a reply that starts with "D[" and has more content is read.
                if (page.IndexOf("D[") == 0 && page.Length > 2)
                {
                    page = page.Substring(2);
                    if (page.IndexOf("]T[") > 0)
                    {
                        // The number before "]T[" is divided by 1000. For example, "D[12500]T[…"
                        // gives 12.5. double.Parse and ToString use the current culture.
                        value = (double.Parse(page.Substring(0, page.IndexOf("]T["))) / 1000.0).ToString();
                    }
                }
                // Start odometer at midnight of the row's day ("000000" appended to the date).
                this.lst_rez.Items[i].SubItems[2].Text = this.parinte.getPage("http://" + this.parinte.server + "/gps/firme/kilometraj.php?car=" + this.lst_rez.Items[i].SubItems[0].Text + "&la=" + this.lst_rez.Items[i].SubItems[1].Text.Replace("-", "") + "000000", "");
                if (value != "-")
                {
                    // Arrival is start plus distance. For example, 1000 and 12.5 give 1012.5.
                    this.lst_rez.Items[i].SubItems[3].Text = (double.Parse(this.lst_rez.Items[i].SubItems[2].Text) + double.Parse(value)).ToString();
                }
                else
                {
                    this.lst_rez.Items[i].SubItems[3].Text = "-";
                }
                // The distance goes into the km travelled column.
                this.lst_rez.Items[i].SubItems[4].Text = value;
                string text = "";
                string text2 = "";
                // Asks for refuelling records from this day's midnight to the next day's midnight.
                string page2 = this.parinte.getPage("http://" + this.parinte.server + "/gps/rutare/dakml.php?car=" + this.lst_rez.Items[i].SubItems[0].Text + "&dela=" + this.lst_rez.Items[i].SubItems[1].Text.Replace("-", "") + "000000&panala=" + this.parinte.DateToStringMySQL(this.parinte.StringMySQLToDateTime(this.lst_rez.Items[i].SubItems[1].Text + " 00:00:00").AddDays(1.0)).Replace("-", "") + "000000", "");
                // Trimming outer newlines keeps the split from producing empty first or last
                // lines.
                page2 = page2.Trim(new char[]
                {
                    '\n'
                });
                if (page2.Length > 0)
                {
                    string[] array = page2.Split('\n');
                    string[] array2 = null;
                    for (int j = 0; j < array.Length; j++)
                    {
                        array2 = array[j].Split('\t');
                        // Only lines with at least three tab fields count. Field 1 goes to
                        // refuelling km and field 2 to litres, each joined with '~', so two
                        // refuels give "a~b".
                        if (array2.Length > 2)
                        {
                            text += (((text.Length > 0) ? "~" : "") + array2[1]);
                            text2 += (((text2.Length > 0) ? "~" : "") + array2[2]);
                        }
                    }
                }
                this.lst_rez.Items[i].SubItems[5].Text = text;
                this.lst_rez.Items[i].SubItems[6].Text = text2;
            }
        }

        /// <summary>
        /// Opens the refuelling dialog modally and passes this form to it.
        /// </summary>
        private void xpButton3_Click(object sender, System.EventArgs e)
        {
            alimentari alimentari = new alimentari(this);
            alimentari.ShowDialog();
        }

        private void xpButton2_Click(object sender, System.EventArgs e)
        {
            // Prints the road sheets of the list through the print dialog.
            FrmDateTiparire tiparire = new FrmDateTiparire();
            // The dialog gets the result list itself, so it sees the rows of the last Get.
            tiparire.ListaInregistrari = this.lst_rez;
            // The title shows both picker dates, whether or not Get has run with them.
            tiparire.titlu = "Foi fiscale " + this.parinte.DateToStringMySQL(this.pozstatfrom.Value) + " - " + this.parinte.DateToStringMySQL(this.pozstatto.Value);
            tiparire.ShowDialog();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.subgrup2 = new System.Windows.Forms.ComboBox();
            this.grup2 = new System.Windows.Forms.ComboBox();
            this.pozstatto = new Joaqs.UI.XpDateTimePicker();
            this.points_car2 = new System.Windows.Forms.ListView();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pozstatfrom = new Joaqs.UI.XpDateTimePicker();
            this.label120 = new System.Windows.Forms.Label();
            this.label119 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.lst_rez = new System.Windows.Forms.ListView();
            this.columnHeader271 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader272 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader273 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader274 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.xpButton2 = new Joaqs.UI.XpButton();
            this.container = new System.Windows.Forms.RichTextBox();
            this.lst_grupuri = new System.Windows.Forms.ListView();
            this.columnHeader81 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader82 = new System.Windows.Forms.ColumnHeader();
            this.lst_masini = new System.Windows.Forms.ListView();
            this.columnHeader83 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader84 = new System.Windows.Forms.ColumnHeader();
            this.grupuri_subgrupuri = new System.Windows.Forms.ListView();
            this.columnHeader85 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader86 = new System.Windows.Forms.ColumnHeader();
            this.subgrupuri_masini = new System.Windows.Forms.ListView();
            this.columnHeader87 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader88 = new System.Windows.Forms.ColumnHeader();
            this.lst_subgrupuri = new System.Windows.Forms.ListView();
            this.columnHeader89 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader90 = new System.Windows.Forms.ColumnHeader();
            this.firme = new System.Windows.Forms.ListView();
            this.columnHeader91 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader92 = new System.Windows.Forms.ColumnHeader();
            this.xpButton3 = new Joaqs.UI.XpButton();
            this.SuspendLayout();
            // 
            // subgrup2
            // 
            this.subgrup2.BackColor = System.Drawing.Color.PapayaWhip;
            this.subgrup2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.subgrup2.ForeColor = System.Drawing.Color.Black;
            this.subgrup2.Location = new System.Drawing.Point(84, 77);
            this.subgrup2.Name = "subgrup2";
            this.subgrup2.Size = new System.Drawing.Size(152, 21);
            this.subgrup2.TabIndex = 46;
            this.subgrup2.SelectedIndexChanged += new System.EventHandler(this.subgrup2_SelectedIndexChanged);
            // 
            // grup2
            // 
            this.grup2.BackColor = System.Drawing.Color.PapayaWhip;
            this.grup2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.grup2.ForeColor = System.Drawing.Color.Black;
            this.grup2.Location = new System.Drawing.Point(84, 54);
            this.grup2.Name = "grup2";
            this.grup2.Size = new System.Drawing.Size(152, 21);
            this.grup2.TabIndex = 47;
            this.grup2.SelectedIndexChanged += new System.EventHandler(this.grup2_SelectedIndexChanged);
            // 
            // pozstatto
            // 
            this.pozstatto.CustomFormat = "dd-MMM-yyyy";
            this.pozstatto.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.pozstatto.Location = new System.Drawing.Point(84, 29);
            this.pozstatto.Name = "pozstatto";
            this.pozstatto.Size = new System.Drawing.Size(92, 20);
            this.pozstatto.TabIndex = 42;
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
            this.points_car2.Location = new System.Drawing.Point(88, 117);
            this.points_car2.MultiSelect = false;
            this.points_car2.Name = "points_car2";
            this.points_car2.Size = new System.Drawing.Size(148, 206);
            this.points_car2.TabIndex = 39;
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
            this.checkBox3.Location = new System.Drawing.Point(89, 101);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(16, 14);
            this.checkBox3.TabIndex = 41;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(139, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 12);
            this.label4.TabIndex = 40;
            this.label4.Text = "Cars";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pozstatfrom
            // 
            this.pozstatfrom.CustomFormat = "dd-MMM-yyyy";
            this.pozstatfrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.pozstatfrom.Location = new System.Drawing.Point(84, 7);
            this.pozstatfrom.Name = "pozstatfrom";
            this.pozstatfrom.Size = new System.Drawing.Size(92, 20);
            this.pozstatfrom.TabIndex = 43;
            // 
            // label120
            // 
            this.label120.Location = new System.Drawing.Point(3, 29);
            this.label120.Name = "label120";
            this.label120.Size = new System.Drawing.Size(50, 20);
            this.label120.TabIndex = 44;
            this.label120.Text = "Pana la:";
            this.label120.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label119
            // 
            this.label119.Location = new System.Drawing.Point(3, 7);
            this.label119.Name = "label119";
            this.label119.Size = new System.Drawing.Size(50, 20);
            this.label119.TabIndex = 45;
            this.label119.Text = "De la:";
            this.label119.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 80);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(75, 16);
            this.label6.TabIndex = 48;
            this.label6.Text = "Subgroup";
            // 
            // label58
            // 
            this.label58.Location = new System.Drawing.Point(3, 57);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(58, 16);
            this.label58.TabIndex = 49;
            this.label58.Text = "Group";
            // 
            // lst_rez
            // 
            this.lst_rez.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader271,
            this.columnHeader272,
            this.columnHeader273,
            this.columnHeader274,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lst_rez.Dock = System.Windows.Forms.DockStyle.Right;
            this.lst_rez.FullRowSelect = true;
            this.lst_rez.GridLines = true;
            this.lst_rez.Location = new System.Drawing.Point(242, 0);
            this.lst_rez.MultiSelect = false;
            this.lst_rez.Name = "lst_rez";
            this.lst_rez.Size = new System.Drawing.Size(646, 358);
            this.lst_rez.TabIndex = 53;
            this.lst_rez.UseCompatibleStateImageBehavior = false;
            this.lst_rez.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader271
            // 
            this.columnHeader271.Text = "Masina";
            this.columnHeader271.Width = 100;
            // 
            // columnHeader272
            // 
            this.columnHeader272.Text = "Data";
            this.columnHeader272.Width = 90;
            // 
            // columnHeader273
            // 
            this.columnHeader273.Text = "Km plecare";
            this.columnHeader273.Width = 80;
            // 
            // columnHeader274
            // 
            this.columnHeader274.Text = "Km sosire";
            this.columnHeader274.Width = 80;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Km parcursi";
            this.columnHeader1.Width = 80;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "KM alimentare";
            this.columnHeader2.Width = 80;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Litri alimentare";
            this.columnHeader3.Width = 80;
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new System.Drawing.Point(89, 329);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(63, 21);
            this.xpButton1.TabIndex = 54;
            this.xpButton1.Text = "Get";
            this.xpButton1.UseVisualStyleBackColor = true;
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // xpButton2
            // 
            this.xpButton2.Location = new System.Drawing.Point(173, 329);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(63, 21);
            this.xpButton2.TabIndex = 54;
            this.xpButton2.Text = "Print";
            this.xpButton2.UseVisualStyleBackColor = true;
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // container
            // 
            this.container.Location = new System.Drawing.Point(6, 117);
            this.container.Name = "container";
            this.container.Size = new System.Drawing.Size(38, 22);
            this.container.TabIndex = 55;
            this.container.Text = "";
            this.container.Visible = false;
            // 
            // lst_grupuri
            // 
            this.lst_grupuri.BackColor = System.Drawing.Color.PapayaWhip;
            this.lst_grupuri.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader81,
            this.columnHeader82});
            this.lst_grupuri.FullRowSelect = true;
            this.lst_grupuri.GridLines = true;
            this.lst_grupuri.Location = new System.Drawing.Point(6, 145);
            this.lst_grupuri.MultiSelect = false;
            this.lst_grupuri.Name = "lst_grupuri";
            this.lst_grupuri.Size = new System.Drawing.Size(38, 22);
            this.lst_grupuri.TabIndex = 58;
            this.lst_grupuri.UseCompatibleStateImageBehavior = false;
            this.lst_grupuri.View = System.Windows.Forms.View.Details;
            this.lst_grupuri.Visible = false;
            // 
            // columnHeader81
            // 
            this.columnHeader81.Text = "Id";
            // 
            // columnHeader82
            // 
            this.columnHeader82.Text = "Name";
            // 
            // lst_masini
            // 
            this.lst_masini.BackColor = System.Drawing.Color.PapayaWhip;
            this.lst_masini.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader83,
            this.columnHeader84});
            this.lst_masini.FullRowSelect = true;
            this.lst_masini.GridLines = true;
            this.lst_masini.Location = new System.Drawing.Point(6, 257);
            this.lst_masini.MultiSelect = false;
            this.lst_masini.Name = "lst_masini";
            this.lst_masini.Size = new System.Drawing.Size(38, 22);
            this.lst_masini.TabIndex = 59;
            this.lst_masini.UseCompatibleStateImageBehavior = false;
            this.lst_masini.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader83
            // 
            this.columnHeader83.Text = "Name";
            // 
            // columnHeader84
            // 
            this.columnHeader84.Text = "grupuri";
            // 
            // grupuri_subgrupuri
            // 
            this.grupuri_subgrupuri.BackColor = System.Drawing.Color.PapayaWhip;
            this.grupuri_subgrupuri.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader85,
            this.columnHeader86});
            this.grupuri_subgrupuri.FullRowSelect = true;
            this.grupuri_subgrupuri.GridLines = true;
            this.grupuri_subgrupuri.Location = new System.Drawing.Point(6, 201);
            this.grupuri_subgrupuri.MultiSelect = false;
            this.grupuri_subgrupuri.Name = "grupuri_subgrupuri";
            this.grupuri_subgrupuri.Size = new System.Drawing.Size(38, 22);
            this.grupuri_subgrupuri.TabIndex = 60;
            this.grupuri_subgrupuri.UseCompatibleStateImageBehavior = false;
            this.grupuri_subgrupuri.View = System.Windows.Forms.View.Details;
            this.grupuri_subgrupuri.Visible = false;
            // 
            // columnHeader85
            // 
            this.columnHeader85.Text = "Id_group";
            // 
            // columnHeader86
            // 
            this.columnHeader86.Text = "Id_subgroup";
            // 
            // subgrupuri_masini
            // 
            this.subgrupuri_masini.BackColor = System.Drawing.Color.PapayaWhip;
            this.subgrupuri_masini.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader87,
            this.columnHeader88});
            this.subgrupuri_masini.FullRowSelect = true;
            this.subgrupuri_masini.GridLines = true;
            this.subgrupuri_masini.Location = new System.Drawing.Point(6, 229);
            this.subgrupuri_masini.MultiSelect = false;
            this.subgrupuri_masini.Name = "subgrupuri_masini";
            this.subgrupuri_masini.Size = new System.Drawing.Size(38, 22);
            this.subgrupuri_masini.TabIndex = 56;
            this.subgrupuri_masini.UseCompatibleStateImageBehavior = false;
            this.subgrupuri_masini.View = System.Windows.Forms.View.Details;
            this.subgrupuri_masini.Visible = false;
            // 
            // columnHeader87
            // 
            this.columnHeader87.Text = "Id_subgroup";
            // 
            // columnHeader88
            // 
            this.columnHeader88.Text = "car";
            // 
            // lst_subgrupuri
            // 
            this.lst_subgrupuri.BackColor = System.Drawing.Color.PapayaWhip;
            this.lst_subgrupuri.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader89,
            this.columnHeader90});
            this.lst_subgrupuri.FullRowSelect = true;
            this.lst_subgrupuri.GridLines = true;
            this.lst_subgrupuri.Location = new System.Drawing.Point(6, 173);
            this.lst_subgrupuri.MultiSelect = false;
            this.lst_subgrupuri.Name = "lst_subgrupuri";
            this.lst_subgrupuri.Size = new System.Drawing.Size(38, 22);
            this.lst_subgrupuri.TabIndex = 57;
            this.lst_subgrupuri.UseCompatibleStateImageBehavior = false;
            this.lst_subgrupuri.View = System.Windows.Forms.View.Details;
            this.lst_subgrupuri.Visible = false;
            // 
            // columnHeader89
            // 
            this.columnHeader89.Text = "Id";
            // 
            // columnHeader90
            // 
            this.columnHeader90.Text = "denumire";
            // 
            // firme
            // 
            this.firme.BackColor = System.Drawing.Color.PapayaWhip;
            this.firme.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader91,
            this.columnHeader92});
            this.firme.FullRowSelect = true;
            this.firme.GridLines = true;
            this.firme.Location = new System.Drawing.Point(6, 285);
            this.firme.MultiSelect = false;
            this.firme.Name = "firme";
            this.firme.Size = new System.Drawing.Size(38, 22);
            this.firme.TabIndex = 61;
            this.firme.UseCompatibleStateImageBehavior = false;
            this.firme.View = System.Windows.Forms.View.Details;
            this.firme.Visible = false;
            // 
            // columnHeader91
            // 
            this.columnHeader91.Text = "Id";
            // 
            // columnHeader92
            // 
            this.columnHeader92.Text = "Name";
            // 
            // xpButton3
            // 
            this.xpButton3.Location = new System.Drawing.Point(5, 329);
            this.xpButton3.Name = "xpButton3";
            this.xpButton3.Size = new System.Drawing.Size(63, 21);
            this.xpButton3.TabIndex = 62;
            this.xpButton3.Text = "Alimentari";
            this.xpButton3.UseVisualStyleBackColor = true;
            this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
            // 
            // FoiFiscale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(888, 358);
            this.Controls.Add(this.xpButton3);
            this.Controls.Add(this.firme);
            this.Controls.Add(this.lst_grupuri);
            this.Controls.Add(this.lst_masini);
            this.Controls.Add(this.grupuri_subgrupuri);
            this.Controls.Add(this.subgrupuri_masini);
            this.Controls.Add(this.lst_subgrupuri);
            this.Controls.Add(this.container);
            this.Controls.Add(this.xpButton2);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.lst_rez);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label58);
            this.Controls.Add(this.subgrup2);
            this.Controls.Add(this.grup2);
            this.Controls.Add(this.pozstatto);
            this.Controls.Add(this.points_car2);
            this.Controls.Add(this.checkBox3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.pozstatfrom);
            this.Controls.Add(this.label120);
            this.Controls.Add(this.label119);
            this.Name = "FoiFiscale";
            this.Text = "FoiFiscale";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
