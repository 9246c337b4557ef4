/*
 * A dialog that edits the car, driver and time interval of the row selected in the parent form's
 * `orare` list view. At construction it translates its own captions from tab-separated files in
 * the `config` folder under the current directory. Save checks the inputs and looks for an
 * overlapping interval in other rows with the same car and driver, then writes the four values
 * back into the selected row. The caller fills the `car` and `driver` combos and the pickers, and
 * must keep a row selected in `orare` while the dialog is in use.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Joaqs.UI;


namespace SELNODEX
{
	public class edit_orar : System.Windows.Forms.Form
	{
        private Joaqs.UI.XpButton button1;
		private Joaqs.UI.XpButton button2;
		/// <summary>
		/// Language name read from `setari_curente.txt`; "romana" is the default, and with it no
		/// translation is applied at startup.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Index found in `limbaje.txt` for `limbaj`. It selects column `index_limbaj + 3` of
		/// `meniu.txt`, and 0 means no translation.
		/// </summary>
		internal int index_limbaj=0;
		/// <summary>
		/// Owner form whose `orare` list and time helpers are used on Save; it is assigned after
		/// the startup translation, which does not need it.
		/// </summary>
		private SELNODEX.FP parinte=null;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.ComboBox car;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.ComboBox driver;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        internal System.Windows.Forms.DateTimePicker from;
        internal System.Windows.Forms.DateTimePicker to;
		private System.ComponentModel.Container components = null;

		public edit_orar(SELNODEX.FP parinte)
		{
			InitializeComponent();
            setlanguage(0, "", "");
			this.parinte=parinte;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            this.button1.Location = new System.Drawing.Point(206, 46);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(88, 22);
            this.button1.TabIndex = 0;
            this.button1.Text = "Save";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(206, 68);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(88, 22);
            this.button2.TabIndex = 0;
            this.button2.Text = "Close";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Car";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // car
            // 
            this.car.BackColor = System.Drawing.Color.PapayaWhip;
            this.car.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.car.ForeColor = System.Drawing.Color.Black;
            this.car.Location = new System.Drawing.Point(134, 2);
            this.car.Name = "car";
            this.car.Size = new System.Drawing.Size(160, 21);
            this.car.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(122, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "Driver";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // driver
            // 
            this.driver.BackColor = System.Drawing.Color.PapayaWhip;
            this.driver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.driver.ForeColor = System.Drawing.Color.Black;
            this.driver.Location = new System.Drawing.Point(134, 24);
            this.driver.Name = "driver";
            this.driver.Size = new System.Drawing.Size(160, 21);
            this.driver.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(122, 18);
            this.label3.TabIndex = 1;
            this.label3.Text = "Pana la";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(122, 18);
            this.label4.TabIndex = 1;
            this.label4.Text = "De la";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // from
            // 
            this.from.CustomFormat = "HH:mm:ss";
            this.from.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.from.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.from.Location = new System.Drawing.Point(134, 47);
            this.from.Name = "from";
            this.from.ShowUpDown = true;
            this.from.Size = new System.Drawing.Size(66, 20);
            this.from.TabIndex = 45;
            // 
            // to
            // 
            this.to.CustomFormat = "HH:mm:ss";
            this.to.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.to.Location = new System.Drawing.Point(134, 69);
            this.to.Name = "to";
            this.to.ShowUpDown = true;
            this.to.Size = new System.Drawing.Size(66, 20);
            this.to.TabIndex = 44;
            // 
            // edit_orar
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(298, 89);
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
            this.Name = "edit_orar";
            this.Text = "Edit template";
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Recursively replaces every caption exactly equal to `oldt` with `newt` on `ctrl` and all
        /// nested controls. Menu strip items and list view column headers are not child controls,
        /// so they are handled by the type checks below.
        /// </summary>
        public void ProcessControls(Control ctrl, string oldt, string newt)
        {
            //modificare nume controale
            if (ctrl.Text == oldt)
                ctrl.Text = newt;
            //iterare controalele interne
            foreach (Control c in ctrl.Controls)
            {
                if (c.Text == oldt)
                    c.Text = newt;
                // The type is matched by a lowercase substring of its full name, such as
                // "system.windows.forms.menustrip", and the control is then cast to `MenuStrip`.
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                    SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    foreach (ColumnHeader ch in ((ListView)c).Columns)
                        if (ch.Text == oldt)
                            ch.Text = newt;
                }
                ProcessControls(c, oldt, newt);
            }
        }
  
        /// <summary>
        /// Walks menu items depth-first and renames those whose text equals `oldt`. Entries that
        /// are not `ToolStripMenuItem`, such as separators, are skipped. Any exception stops the
        /// walk and is shown in a message box instead of being rethrown.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
            try
            {
                foreach (object o in dropDownItems)
                {
                    ToolStripMenuItem item = o as ToolStripMenuItem;
                    if (item != null)
                    {
                        if (item.Text == oldt)
                            item.Text = newt;
                        if (item.HasDropDownItems == true)
                            SetToolStripItems(item.DropDownItems, oldt, newt);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// With `tip` 0, translates from the Romanian base texts into the language named in
        /// `setari_curente.txt`. With any other `tip`, translates the current captions from `oldL`
        /// to `newL`, and does nothing when the two are equal. Missing files make it return without
        /// changes.
        /// </summary>
        internal void setlanguage(int tip, string oldL, string newL)
        {
            if (tip == 0)
            {
                if (System.IO.File.Exists (System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "setari_curente.txt"))
                {
                    System.IO.StreamReader din = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "setari_curente.txt");
                    string str=null;
                    while ((str = din.ReadLine()) != null)
                    {
                        // The line must start with "Limbaj:" and be longer than 8 characters.
                        // `Substring(7)` keeps the text after the colon, so "Limbaj:\tenglish"
                        // gives "english".
                        if ((str.IndexOf("Limbaj:") == 0) && (str.Length > 8))
                        {
                            limbaj=str.Substring(7).Trim().Trim('\t');
                            if(limbaj!="romana")
                            {
                                    if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt"))
                                    {
                                        System.IO.StreamReader rin = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt");
                                        string ss = null;
                                        string[] rt = null;
                                        while ((ss = rin.ReadLine()) != null)
                                        {
                                            // Each `limbaje.txt` line is expected as index, tab,
                                            // name. The first line whose name matches wins, and a
                                            // non-numeric index makes `Int32.Parse` throw.
                                            rt = ss.Split('\t');
                                            if ((rt.Length > 1) && (rt[1] == limbaj))
                                            {
                                                index_limbaj = Int32.Parse(rt[0]);
                                                break;
                                            } 
                                        }
                                        rin.Close();
                                    }
                                    if ((index_limbaj > 0) && (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt")))
                                    {
                                        System.IO.StreamReader mh = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt");
                                        string ln = null;
                                        string[] la = null;
                                        while ((ln = mh.ReadLine()) != null)
                                        {
                                            la = ln.Split('\t');
                                            // Column 3 of `meniu.txt` holds the base text and
                                            // column `index + 3` holds the translation. For index
                                            // 2 the line needs at least 6 fields, and `la[3]` is
                                            // replaced by `la[5]`.
                                            if (la.Length > index_limbaj + 3)
                                                ProcessControls(this, la[3], la[index_limbaj + 3]);
                                        }
                                        mh.Close();
                                    }
                               }
                        }
                    }
                    din.Close();
                }
             }
             else
             if(oldL!=newL)
             {
                        if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt"))
                        {
                            System.IO.StreamReader rin = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt");
                            string ss = null;
                            string[] rt = null;
                            // -1 marks a language not found. Both languages must be found before
                            // any caption changes.
                            int rt1 = -1;
                            int rt2 = -1;
                            while ((ss = rin.ReadLine()) != null)
                            {
                                rt = ss.Split('\t');
                                if ((rt.Length > 1) && (rt[1] == oldL))
                                {
                                    rt1 = Int32.Parse(rt[0]);
                                } 
                                else
                                if ((rt.Length > 1) && (rt[1] == newL))
                                {
                                    rt2 = Int32.Parse(rt[0]);
                                }
                            }
                            rin.Close();
                            if ((rt1 >= 0)&&(rt2 >= 0)&&(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt")))
                            {
                                System.IO.StreamReader mh = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt");
                                string ln = null;
                                string[] la = null;
                                while ((ln = mh.ReadLine()) != null)
                                {
                                    la = ln.Split('\t');
                                    // Both columns must exist on the line. For `rt1` 0 and `rt2` 2
                                    // it needs more than 5 fields and maps `la[3]` to `la[5]`.
                                    if (la.Length > Math.Max(rt1, rt2) + 3)
                                        ProcessControls(this, la[rt1 + 3], la[rt2 + 3]);
                                }
                                mh.Close();
                            }
                        }
             }        
        }

        /// <summary>
        /// Validates in order: driver chosen, car chosen, start before end, no conflict with
        /// another row. The first failure shows a message and leaves the row unchanged.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (driver.Text.Length < 1)
                MessageBox.Show("Nu ati selectat nici un sofer");
            else
            if(car.Text.Length<1)
                    MessageBox.Show("Nu ati selectat nici o masina");
            else
            if (parinte.TimeToSeconds(parinte.TimeToStringMySQL(from.Value)) >= parinte.TimeToSeconds(parinte.TimeToStringMySQL(to.Value)))
                MessageBox.Show("Inceputul intervalului de timp trebuie sa fie strict mai mic decat finalul acestuia");
            else
            {
                // Another row conflicts only if it has the same car and the same driver and its
                // interval overlaps, meaning the later start is before the earlier end.
                // 08:00-10:00 against 10:00-12:00 gives max 10:00 and min 10:00, which is not
                // less, so intervals that only touch are allowed. The selected row itself is
                // excluded.
                for(int i=0;i<parinte.orare.Items.Count;i++)
                    if ((parinte.orare.Items[i].Equals(parinte.orare.SelectedItems[0]) == false)&&(car.Text==parinte.orare.Items[i].SubItems[0].Text)&&(driver.Text==parinte.orare.Items[i].SubItems[1].Text)&&(Math.Max(parinte.TimeToSeconds(parinte.TimeToStringMySQL(from.Value)),parinte.TimeToSeconds(parinte.orare.Items[i].SubItems[2].Text))<Math.Min(parinte.TimeToSeconds(parinte.TimeToStringMySQL(to.Value)),parinte.TimeToSeconds(parinte.orare.Items[i].SubItems[3].Text))))
                    {
                        MessageBox.Show("Noua alocare este in contradictie cu alocarea:\r\n"+parinte.orare.Items[i].SubItems[0].Text + "\t" + parinte.orare.Items[i].SubItems[1].Text + "\t" + parinte.orare.Items[i].SubItems[2].Text + "\t" + parinte.orare.Items[i].SubItems[3].Text);
                        return;
                    }
                // Writes car, driver, start and end into columns 0 to 3 of the selected row, using
                // the same string format the overlap check reads back. The dialog stays open
                // afterwards.
                parinte.orare.SelectedItems[0].SubItems[0].Text = car.Text;
                parinte.orare.SelectedItems[0].SubItems[1].Text = driver.Text;
                parinte.orare.SelectedItems[0].SubItems[2].Text = parinte.TimeToStringMySQL(from.Value);
                parinte.orare.SelectedItems[0].SubItems[3].Text = parinte.TimeToStringMySQL(to.Value);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Closes without saving; edits already applied by Save remain in the parent list.
            Close();
        }

    }
}
