/*
 * A dialog where the user picks a car, a driver and a from/to time of day. Saving appends that
 * assignment as a row to the parent form's `orare` list view. At construction the controls are
 * built first, then their captions are translated by `setlanguage` from tab-separated files in a
 * `config` folder under the current directory. Save rejects empty selections, an interval whose
 * start is not strictly before its end, and any interval overlapping an existing row for the same
 * car and driver. `parinte` must be non-null, because Save relies on its `TimeToSeconds` and
 * `TimeToStringMySQL` helpers and its `orare` list.
 */
namespace SELNODEX
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
    using Joaqs.UI;

	public class add_orar : System.Windows.Forms.Form
	{
        private Joaqs.UI.XpButton button1;
        private Joaqs.UI.XpButton button2;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        internal ComboBox car;
        internal ComboBox driver;
        internal DateTimePicker from;
        internal DateTimePicker to;

        /// <summary>
        /// Language name read from the settings file; `index_limbaj` stays 0 unless that name is
        /// found in `limbaje.txt`, and 0 means no caption is translated at startup.
        /// </summary>
        internal string limbaj = "romana";
		internal int index_limbaj = 0;
        
        private FP parinte = null;

		private System.ComponentModel.Container components = null;

		public add_orar(FP parinte)
		{
			InitializeComponent();
			// Translation has to run after `InitializeComponent`, because it rewrites the captions
			// set there; it does not use `parinte`, so the later assignment is harmless.
			setlanguage(0, "", "");
            this.parinte = parinte;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
            this.button1 = new Joaqs.UI.XpButton();
            this.button2 = new Joaqs.UI.XpButton();
            this.label1 = new System.Windows.Forms.Label();
            this.car = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.driver = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.from = new System.Windows.Forms.DateTimePicker();
            this.to = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(169, 52);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(71, 22);
            this.button1.TabIndex = 0;
            this.button1.Text = "Save";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(169, 74);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(71, 22);
            this.button2.TabIndex = 0;
            this.button2.Text = "Close";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(1, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "Car";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // car
            // 
            this.car.BackColor = System.Drawing.Color.PapayaWhip;
            this.car.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.car.ForeColor = System.Drawing.Color.Black;
            this.car.Location = new System.Drawing.Point(80, 4);
            this.car.Name = "car";
            this.car.Size = new System.Drawing.Size(160, 21);
            this.car.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(1, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "Driver";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // driver
            // 
            this.driver.BackColor = System.Drawing.Color.PapayaWhip;
            this.driver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.driver.ForeColor = System.Drawing.Color.Black;
            this.driver.Location = new System.Drawing.Point(80, 28);
            this.driver.Name = "driver";
            this.driver.Size = new System.Drawing.Size(160, 21);
            this.driver.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(1, 76);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 18);
            this.label3.TabIndex = 1;
            this.label3.Text = "To";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(1, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 18);
            this.label4.TabIndex = 1;
            this.label4.Text = "From";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // from
            // 
            this.from.CustomFormat = "HH:mm:ss";
            this.from.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.from.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.from.Location = new System.Drawing.Point(80, 53);
            this.from.Name = "from";
            this.from.ShowUpDown = true;
            this.from.Size = new System.Drawing.Size(66, 20);
            this.from.TabIndex = 45;
            // 
            // to
            // 
            this.to.CustomFormat = "HH:mm:ss";
            this.to.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.to.Location = new System.Drawing.Point(80, 75);
            this.to.Name = "to";
            this.to.ShowUpDown = true;
            this.to.Size = new System.Drawing.Size(66, 20);
            this.to.TabIndex = 44;
            // 
            // add_orar
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(241, 97);
            this.Controls.Add(this.from);
            this.Controls.Add(this.to);
            this.Controls.Add(this.car);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.driver);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "add_orar";
            this.Text = "Add template";
            this.ResumeLayout(false);

		}
		#region XP_EFFECT
		/// <summary>
		/// Replaces every caption equal to `oldt` with `newt`, walking the control tree
		/// recursively. Menu strip items and list view column headers are also covered, detected by
		/// a substring of the control's type name.
		/// </summary>
		public void ProcessControls(System.Windows.Forms.Control ctrl, string oldt, string newt)
		{
			if (ctrl.Text == oldt) ctrl.Text = newt;

			foreach(System.Windows.Forms.Control c in ctrl.Controls)
			{
				if (c.Text == oldt) c.Text = newt;
				if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0) SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
				if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
					foreach (ColumnHeader h in ((ListView)c).Columns) { if (h.Text == oldt) h.Text = newt; }
				ProcessControls(c, oldt, newt);
			}
		}
		/// <summary>
		/// Only `ToolStripMenuItem` entries are renamed and descended into; separators and other
		/// item types are skipped. Any exception is shown in a message box instead of propagating.
		/// </summary>
		private void SetToolStripItems(System.Windows.Forms.ToolStripItemCollection dropDownItems, string oldt, string newt)
		{
			try
			{
				foreach (var obj in dropDownItems)
				{
					var currentMenuItem = obj as System.Windows.Forms.ToolStripMenuItem;

					if (currentMenuItem != null)
					{
						if (currentMenuItem.Text == oldt) currentMenuItem.Text = newt;
						if (currentMenuItem.HasDropDownItems) SetToolStripItems(currentMenuItem.DropDownItems, oldt, newt);
					}
				}
			}
			catch (Exception ex)
			{ MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error); }
		}

		/// <summary>
		/// With `tip` 0 the language comes from the settings file at startup; any other `tip`
		/// switches captions directly from language `oldL` to `newL`.
		/// </summary>
		internal void setlanguage(int tip, string oldL, string newL)
		{
			if (tip == 0)
			{
				if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "setari_curente.txt"))
				{
					System.IO.StreamReader d = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "setari_curente.txt");
					string s = null;
					while ((s = d.ReadLine()) != null)
					{
						// "Limbaj:" is 7 characters, so `Length > 8` requires at least two
						// characters after it; for "Limbaj:\tX1" the value becomes "X1" after
						// trimming.
						if (s.IndexOf("Limbaj:") == 0 && s.Length > 8)
						{
							limbaj = s.Substring(7).Trim().Trim('\t');
							if (limbaj != "romana")
							{
								if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt"))
								{
									System.IO.StreamReader f = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt");
									string s1 = null; string[] st1 = null;
									while ((s1 = f.ReadLine()) != null)
									{
										// `limbaje.txt` lines are "index<TAB>name"; `int.Parse`
										// throws if the matching line's first column is not a
										// number.
										st1 = s1.Split('\t');
										if (st1.Length > 1 && st1[1] == limbaj)
										{	index_limbaj = int.Parse(st1[0]);	break; }
									}
									f.Close();
								}

								if (index_limbaj > 0)
								{
									if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt"))
									{
										System.IO.StreamReader f = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt");
										string s1 = null; string[] st1 = null;
										while ((s1 = f.ReadLine()) != null)
										{
											st1 = s1.Split('\t');
											// In `meniu.txt`, column 3 holds the base caption and
											// column `index+3` holds the translation. For example,
											// index 2 replaces the text of column 3 with that of
											// column 5, and lines too short for that column are
											// skipped.
											if (st1.Length > index_limbaj + 3)
												ProcessControls(this, st1[3], st1[index_limbaj + 3]);
										}
										f.Close();
									}
								}
							}
						}
					}
					d.Close();
				}

			}
			else
			{
				// Switching to the same language does nothing.
				if (oldL != newL)
				{
					if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt"))
					{
						System.IO.StreamReader f = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt");
						string s1 = null; string[] st1 = null;
						int old_index = -1, new_index = -1;

						while ((s1 = f.ReadLine()) != null)
						{
							st1 = s1.Split('\t');
							if (st1.Length > 1 && st1[1] == oldL)
								old_index = int.Parse(st1[0]);
							else if (st1.Length > 1 && st1[1] == newL)
								new_index = int.Parse(st1[0]);
						}
						f.Close();

						// Both languages must be found; unlike startup, index 0 is accepted here
						// and maps to column 3 itself.
						if (old_index >= 0 && new_index >= 0)
						{
							if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt"))
							{
								System.IO.StreamReader d = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt");
								string s = null; string[] st = null;

								while ((s = d.ReadLine()) != null)
								{
									st = s.Split('\t');
									// The line must contain the larger of the two columns, e.g.
									// indexes 1 and 2 need at least 6 columns.
									if (st.Length > Math.Max(old_index, new_index) + 3)
										ProcessControls(this, st[old_index + 3], st[new_index + 3]);
								}
								d.Close();
							}
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Save handler; the dialog stays open afterwards, so several assignments can be added one
		/// after another.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
            if (driver.Text.Length < 1)
            {
                MessageBox.Show("Nu ati selectat nici un sofer");
                return;
            }
            if (car.Text.Length < 1)
            {
                MessageBox.Show("Nu ati selectat nici o masina");
                return;
            }
            // Both times go through the parent's string format and then to seconds; equal times
            // are rejected, so every saved interval has nonzero length.
            if( parinte.TimeToSeconds(parinte.TimeToStringMySQL(this.from.Value)) >= parinte.TimeToSeconds(parinte.TimeToStringMySQL(this.to.Value)) )
            {
                MessageBox.Show("Inceputul intervalului de timp trebuie sa fie strict mai mic decat finalul acestuia");
                return;
            }
            // Rows hold car, driver, from and to in SubItems 0–3. Two intervals conflict when the
            // later start is before the earlier end. New 08:00–10:00 against existing 09:00–12:00
            // gives 09:00 < 10:00, a conflict; against 10:00–12:00 it gives 10:00 < 10:00, false,
            // so touching intervals are allowed.
            for (int i = 0; i < parinte.orare.Items.Count; i++)
            {
                if (car.Text == parinte.orare.Items[i].SubItems[0].Text && driver.Text == parinte.orare.Items[i].SubItems[1].Text &&
                    ( Math.Max(parinte.TimeToSeconds(parinte.TimeToStringMySQL(this.from.Value)), parinte.TimeToSeconds(parinte.orare.Items[i].SubItems[2].Text)) <
                      Math.Min(parinte.TimeToSeconds(parinte.TimeToStringMySQL(this.to.Value)), parinte.TimeToSeconds(parinte.orare.Items[i].SubItems[3].Text)) ) )
                {
                    MessageBox.Show("Noua alocare este in contradictie cu alocarea:\r\n" + parinte.orare.Items[i].SubItems[0].Text + "\t" + parinte.orare.Items[i].SubItems[1].Text + "\t"
                        + parinte.orare.Items[i].SubItems[2].Text + "\t" + parinte.orare.Items[i].SubItems[3].Text);
                    return;
                }
            }
            // The row keeps the same column order the overlap check reads: car, driver, from, to.
            parinte.orare.Items.Add(new ListViewItem(new string[] { car.Text, driver.Text, parinte.TimeToStringMySQL(this.from.Value), parinte.TimeToStringMySQL(this.to.Value)}));
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			Close();
		}

	}
}
