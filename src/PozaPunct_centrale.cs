/*
 * Provides the same 100 by 140 picture tile as PozaPunct, with a stretched image, a caption, a
 * checkbox and a hidden label, but its owner is a ListaPuncte_centrale. Texts are translated from
 * tab-separated files in the config folder under the current working directory. The constructor
 * builds the children and then runs setlanguage in mode 0, which reads the language from
 * setari_curente.txt, looks up its column in limbaje.txt and sends every meniu.txt row to
 * ProcessControls. A nonzero mode converts texts between two named languages. ProcessControls
 * recurses through the controls and delegates MenuStrip items to SetToolStripItems.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Drawing.Printing;


namespace SELNODEX
{
	/// <summary>
	/// Summary description for PozaPunct.
	/// </summary>
	public class PozaPunct_centrale : System.Windows.Forms.UserControl
	{
		internal System.Windows.Forms.PictureBox imagine;
		internal System.Windows.Forms.Label denumire;
		internal Joaqs.UI.XpCheckBox CheckBox;
		internal System.Windows.Forms.Label cod;
		/// <summary>
		/// Holds the "Limbaj:" setting value; with the default "romana", setlanguage reads no
		/// translation files.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Column number of the chosen language in limbaje.txt; 0 means mode 0 translates nothing,
		/// and setlanguage keeps the earlier value when no row matches.
		/// </summary>
		internal int index_limbaj=0;
		/// <summary>
		/// Owning list supplied to the constructor.
		/// </summary>
		private ListaPuncte_centrale parinte = null;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The children are built before setlanguage because translation compares the Text of
		/// existing controls.
		/// </summary>
		public PozaPunct_centrale(ListaPuncte_centrale parinte)
		{
			InitializeComponent();

            this.setlanguage(0, "", "");

			this.parinte = parinte;
		}

        /// <summary>
        /// Disposes the components container when present, then the base class disposes the child
        /// controls.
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
	 
		#region Designer generated code

		/// <summary>
		/// The picture takes 100 by 100 at the top, the caption the next 20 rows, and the checkbox
		/// at x 42, 16 wide, is centred on the 100-pixel width at rows 122 to 138; cod starts
		/// invisible.
		/// </summary>
		private void InitializeComponent()
		{
            this.imagine = new System.Windows.Forms.PictureBox();
            this.denumire = new System.Windows.Forms.Label();
            this.CheckBox = new Joaqs.UI.XpCheckBox();
            this.cod = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // imagine
            // 
            this.imagine.Location = new System.Drawing.Point(0, 0);
            this.imagine.Name = "imagine";
            this.imagine.Size = new System.Drawing.Size(100, 100);
            this.imagine.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imagine.TabIndex = 0;
            this.imagine.TabStop = false;
            // 
            // denumire
            // 
            this.denumire.Location = new System.Drawing.Point(0, 100);
            this.denumire.Name = "denumire";
            this.denumire.Size = new System.Drawing.Size(100, 20);
            this.denumire.TabIndex = 1;
            this.denumire.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CheckBox
            // 
            this.CheckBox.Location = new System.Drawing.Point(42, 122);
            this.CheckBox.Name = "CheckBox";
            this.CheckBox.Size = new System.Drawing.Size(16, 16);
            this.CheckBox.TabIndex = 2;
            this.CheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cod
            // 
            this.cod.Location = new System.Drawing.Point(80, 120);
            this.cod.Name = "cod";
            this.cod.Size = new System.Drawing.Size(16, 16);
            this.cod.TabIndex = 3;
            this.cod.Visible = false;
            // 
            // PozaPunct
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cod);
            this.Controls.Add(this.CheckBox);
            this.Controls.Add(this.denumire);
            this.Controls.Add(this.imagine);
            this.Name = "PozaPunct";
            this.Size = new System.Drawing.Size(100, 140);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Starts with ctrl's own Text, then descends through all children; only exact,
        /// case-sensitive matches of oldt are replaced, so "Cod" becomes the new text but "Cod
        /// punct" stays.
        /// </summary>
        public void ProcessControls(Control ctrl, string oldt, string newt)
		{
		   if (ctrl.Text==oldt)
			  ctrl.Text=newt;
 		   foreach(Control c in ctrl.Controls)
			 {
				if (c.Text==oldt)
				   c.Text=newt;
				// MenuStrip items live outside Controls, so they are walked separately; the match
				// is on the lowercased full type name containing "menustrip".
				if (c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
					SetToolStripItems( (((MenuStrip)(object)c).Items), oldt, newt);
				// ListView column headers are not controls, so each header's Text is checked here.
				if (c.GetType().ToString().ToLower().IndexOf("listview")>=0)
				{
				   foreach (ColumnHeader ch in ((ListView)(object)c).Columns)
				   {
					  if (ch.Text==oldt)
						 ch.Text=newt;
				   }
				}
				// Recursion handles the children of c and deeper levels.
				ProcessControls(c, oldt, newt);
			 }
		}
        /// <summary>
        /// Recurses through menu items, comparing only ToolStripMenuItem entries and entering
        /// submenus through DropDownItems; other item kinds are skipped.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
            try
            {
                foreach (object item in dropDownItems)
                {
                    ToolStripMenuItem dropDownMenuItem = item as ToolStripMenuItem;
                    if (dropDownMenuItem != null)
                    {

                        if (dropDownMenuItem.Text == oldt)
                            dropDownMenuItem.Text = newt;
                        if (dropDownMenuItem.HasDropDownItems == true)
                        {
                            SetToolStripItems(dropDownMenuItem.DropDownItems, oldt, newt);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // On any exception the walk of this collection stops after a message box; a
                // calling level continues with its remaining items.
                MessageBox.Show(e.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;

            }

        }
        /// <summary>
        /// Mode 0 translates from column 3 of meniu.txt into the column of the configured language;
        /// any other mode converts from oldL to newL. Steps whose file is absent are skipped.
        /// </summary>
        internal void setlanguage(int tip, string oldL, string newL)
        {
            if (tip == 0)
            {
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt"))
                {
                    StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt");
                    string linie = null;
                    while ((linie = sr.ReadLine()) != null) // citesc din fisier cat timp nu ajung la sfarsitul acestuia
                    {
                        // Length > 8 needs at least two characters after the 7-character prefix;
                        // "Limbaj: franceza" yields "franceza" after Substring(7) and Trim.
                        if (linie.IndexOf("Limbaj:") == 0 && linie.Length > 8)
                        {
                            this.limbaj = linie.Substring(7).Trim().Trim(new char[] { '\t' });
                            if (this.limbaj != "romana")
                            {
                                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                                {
                                    StreamReader sli = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
                                    string lini = null;
                                    string[] infolin = null;
                                    while ((lini = sli.ReadLine()) != null)
                                    {
                                        infolin = lini.Split(new char[] { '\t' });
                                        // The first row whose second field equals the language
                                        // supplies its number; "3\tfranceza" gives index_limbaj 3.
                                        // A non-numeric first field makes Int32.Parse throw,
                                        // uncaught here.
                                        if ((infolin.Length > 1) && (infolin[1] == this.limbaj))
                                        {
                                            this.index_limbaj = Int32.Parse(infolin[0]);
                                            break;
                                        }
                                    }
                                    sli.Close();
                                }
                                if (this.index_limbaj > 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                                {
                                    // With index_limbaj 3, field 3 of each row is replaced by
                                    // field 6, with one full tree walk per row.
                                    StreamReader srn = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
                                    string liniemeniu = null;
                                    string[] infolme = null;
                                    while ((liniemeniu = srn.ReadLine()) != null)
                                    {
                                        infolme = liniemeniu.Split(new char[] { '\t' });
                                        // Column 3 holds the Romanian text and column
                                        // index_limbaj+3 the translation; a short line is skipped.
                                        if (infolme.Length > this.index_limbaj + 3) this.ProcessControls(this, infolme[3], infolme[this.index_limbaj + 3]);
                                    }
                                    srn.Close();
                                }
                            }
                        }
                    }
                    sr.Close();
                }
            }
            else
            {
                // Equal names mean nothing to convert.
                if (oldL != newL)
                {
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                    {
                        StreamReader sli = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
                        string lini = null;
                        string[] infolin = null;
                        int indexvechi = -1;
                        int indexnou = -1;
                        // The whole file is scanned and the last matching row wins; continue stops
                        // a row matched as oldL from also being checked against newL.
                        while ((lini = sli.ReadLine()) != null)
                        {
                            infolin = lini.Split(new char[] { '\t' });
                            if ((infolin.Length > 1) && (infolin[1] == oldL))
                            {
                                indexvechi = Int32.Parse(infolin[0]);
                                continue;
                            }
                            if ((infolin.Length > 1) && (infolin[1] == newL))
                            {
                                indexnou = Int32.Parse(infolin[0]);
                                continue;
                            }
                        }
                        sli.Close();
                        // Both names must have been found, since -1 means absent; column 0 is
                        // valid here.
                        if (indexvechi >= 0 && indexnou >= 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                        {
                            StreamReader srn = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
                            string liniemeniu = null;
                            string[] infolme = null;
                            while ((liniemeniu = srn.ReadLine()) != null)
                            {
                                infolme = liniemeniu.Split(new char[] { '\t' });
                                // Taking the larger index guarantees both fields exist: with
                                // indexvechi 3 and indexnou 1, a row needs more than 6 fields and
                                // field 6 is replaced by field 4.
                                if (infolme.Length > Math.Max(indexvechi, indexnou) + 3) this.ProcessControls(this, infolme[indexvechi + 3], infolme[indexnou + 3]);
                            }
                            srn.Close();
                        }
                    }
                }
            }
        }



    }
}
