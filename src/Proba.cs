/*
 * Hosts a form holding one ActiveX control and relabels its controls at runtime from tab-separated
 * text files in a config folder under the current directory. The constructor builds the controls,
 * then calls setlanguage with tip 0. That call reads the saved language name, finds its column
 * number, and passes an old and a new text from each row of meniu.txt to ProcessControls.
 * ProcessControls walks the control tree recursively and hands menu strips to SetToolStripItems,
 * which descends through nested drop-down items. A call with any other tip swaps texts between two
 * named languages.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Net.Mail;
using GlacialComponents.Controls;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Drawing;
using AxShockwaveFlashObjects;


namespace SELNODEX
{
	/// <summary>
	/// Summary description for Proba.
	/// </summary>
	public class Proba : System.Windows.Forms.Form
    {
        private AxShockwaveFlashObjects.AxShockwaveFlash axShockwaveFlash1;
        /// <summary>
        /// Stays "romana" unless setari_curente.txt names another value, and setlanguage skips all
        /// relabeling when it stays "romana".
        /// </summary>
        internal string limbaj = "romana";                          // limba curenta
        /// <summary>
        /// Column offset into meniu.txt rows, read from limbaje.txt. Left at 0, it means no
        /// relabeling, because only values above 0 trigger the replacement loop.
        /// </summary>
        internal int index_limbaj = 0;                              // indexul asociat

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The controls must exist before setlanguage runs, because relabeling matches against the
		/// texts InitializeComponent assigned.
		/// </summary>
		public Proba()
        {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// setare limba
			setlanguage(0, "", "");			
		}

		/// <summary>
		/// Traverses the control hierarchy
		/// and changes text
		/// </summary>
		/// <param name="ctrl">top level control</param>
		/// <param name="oldt">old text</param>
		/// <param name="newt">new text</param>
		public void ProcessControls(Control ctrl, string oldt, string newt)
        {
			
			// The root is matched as well, so the form's own caption can be relabeled. Matching is
			// exact and case-sensitive.
			if (ctrl.Text == oldt)
				ctrl.Text = newt;

			foreach(Control c in ctrl.Controls)
			{
               
                if (c.Text == oldt)
                {
                    c.Text = newt;
                }
                // lucrul cu meniuri
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                {
                    // Menu strip items are not in Controls, so they are reached through
                    // SetToolStripItems. The test is a case-insensitive substring check on the
                    // full type name.
                    SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
                }                
                // lvw
                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    // Column headers are not controls either, so ListView headers are matched
                    // separately. Item and subitem texts are left unchanged.
                    foreach (ColumnHeader ch in ((ListView)c).Columns)
                    {
                        if (ch.Text == oldt)
                        {
                            ch.Text = newt;
                        }
                    }

                }
                // Recursion reaches nested containers at any depth, and the child's own text is
                // compared again at the top of that call.
                ProcessControls(c, oldt, newt);  
			}		
		}

        /// <summary>
        /// Schimbare limba meniu ToolStrip -- submeniu
        /// </summary>
        /// <param name="dropDownItems"></param>
        /// <param name="oldt">old text</param>
        /// <param name="newt">new text</param>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
            // An exception here is shown in a message box instead of propagating. The rest of this
            // collection is skipped, but the caller's walk continues.
            try
            {
                foreach (object item in dropDownItems)
                {
                    // Separators and other non-menu items give null here, so they and anything
                    // below them are skipped.
                    ToolStripMenuItem toolStripMenuItem = item as ToolStripMenuItem;
                    if (toolStripMenuItem != null)
                    {
                        if (toolStripMenuItem.Text == oldt)
                            toolStripMenuItem.Text = newt;

                        if (toolStripMenuItem.HasDropDownItems)
                        {
                            // Nested submenus are walked depth-first with the same pair of texts.
                            SetToolStripItems(toolStripMenuItem.DropDownItems, oldt, newt);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        # region "Setare limba"

        /// <summary>
        /// Setare limba
        /// </summary>
        /// <param name="tip"> 0 -- setare initiala
        /// <param name="oldL">in cazul setarii initiale ""
        /// <param name="newL"> in cazul setarii initiale ""
        /// 1 -- setare manuala -- prin apasare buton Limba din Tools / Options
        ///</param>
        internal void setlanguage(int tip, string oldL, string newL)
        {
            // tip 0 is the startup path that reads saved settings. Any other tip falls through to
            // the swap between oldL and newL.
            if (tip == 0)
            {               
                // setarea initiala
                // ---------------- 
                if (System.IO.File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" +
                            Path.DirectorySeparatorChar + "setari_curente.txt"))
                {
                    System.IO.StreamReader sr = System.IO.File.OpenText(Directory.GetCurrentDirectory() + 
                                                    Path.DirectorySeparatorChar + "config" +
                                                    Path.DirectorySeparatorChar + "setari_curente.txt");
                    string s = "";
                    while ((s = sr.ReadLine()) != null)
                    {
                        // A line qualifies only if it starts with "Limbaj:" and is longer than 8
                        // characters. Substring(7) drops the 7-character prefix, so
                        // "Limbaj:\tenglish" gives "english" after trimming.
                        if (s.IndexOf("Limbaj:")==0 && s.Length>8)
                        {
                            limbaj = s.Substring(7).Trim().Trim('\t');
                            if (limbaj != "romana")
                            {
                                if (System.IO.File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" +
                                                         Path.DirectorySeparatorChar + "limbaje.txt"))
                                {
                                    System.IO.StreamReader sr1 = System.IO.File.OpenText(Directory.GetCurrentDirectory() +
                                                                    Path.DirectorySeparatorChar + "config" +
                                                                    Path.DirectorySeparatorChar + "limbaje.txt");
                                    string s1 = null;
                                    string[] words1 = null;
                                    while ((s1 = sr1.ReadLine()) != null)
                                    {
                                        words1 = s1.Split('\t');
                                        // Each limbaje.txt row is a number, a tab, then a name,
                                        // and the first row whose name matches supplies the
                                        // number. For example, "2\tenglish" sets index_limbaj to
                                        // 2.
                                        if (words1.Length > 1 && words1[1] == limbaj)
                                        {
                                            // int.Parse throws on a non-numeric first field, and
                                            // that exception is not caught in this method.
                                            index_limbaj = int.Parse(words1[0]);
                                            break;
                                        }
                                    }
                                    sr1.Close();
                                }

                                // Only a positive number relabels. A missing file, a missing row
                                // or a row numbered 0 leaves the designer texts in place.
                                if (index_limbaj > 0)
                                {
                                    if (System.IO.File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" +
                                                        Path.DirectorySeparatorChar + "meniu.txt"))
                                    {

                                        System.IO.StreamReader sr2 = System.IO.File.OpenText(Directory.GetCurrentDirectory() + 
                                                                         Path.DirectorySeparatorChar + "config" +
                                                                         Path.DirectorySeparatorChar + "meniu.txt");
                                        string s2 = null;
                                        string[] words2 = null;
                                        while ((s2 = sr2.ReadLine()) != null)
                                        {
                                            words2 = s2.Split('\t');
                                            // Column 3 holds the text to find and column
                                            // index_limbaj + 3 holds its replacement. With index
                                            // 2, a row needs at least 6 fields, and column 5
                                            // replaces column 3. Each qualifying row runs a full
                                            // tree walk.
                                            if (words2.Length > index_limbaj + 3)
                                                ProcessControls(this, words2[3], words2[index_limbaj + 3]);
                                        }
                                        sr2.Close();
                                    }
                                }
                            }
                        }                      
                    }
                    sr.Close();
                }

				return;
			}
          

            // Equal names change nothing. Otherwise both names are looked up in a single pass over
            // limbaje.txt.
            if (oldL != newL)
            {
                // setarea manuala -- prin apasare buton Limba din Tools / Options
                // ---------------------------------------------------------------			
                if (System.IO.File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" +
                                     Path.DirectorySeparatorChar + "limbaje.txt"))
                {
                    System.IO.StreamReader sr1 = System.IO.File.OpenText(Directory.GetCurrentDirectory() + 
                                                         Path.DirectorySeparatorChar + "config" +
                                                         Path.DirectorySeparatorChar + "limbaje.txt");
                    string s1 = null;
                    string[] words1 = null;
                    int k_old = -1, k_new = -1;
                    while ((s1 = sr1.ReadLine()) != null)
                    {
                        words1 = s1.Split('\t');
                        // Because the second test is an else-if, a row matching oldL is never
                        // tested against newL. With unequal names, nothing is lost. A later
                        // matching row overwrites an earlier number.
                        if (words1.Length > 1 && words1[1] == oldL)
                        {
                            k_old = Int32.Parse(words1[0]);
                        }
                        else if (words1.Length > 1 && words1[1] == newL)
                        {
                            k_new = Int32.Parse(words1[0]);
                        }
                    }
                    sr1.Close();
                    // Both numbers must be found, and 0 is accepted here, unlike on the startup
                    // path, so column 3 can be either the source or the target.
                    if (k_old >= 0 && k_new >= 0)
                    {
                        if (System.IO.File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" +
                                             Path.DirectorySeparatorChar + "meniu.txt"))
                        {

                            System.IO.StreamReader sr2 = System.IO.File.OpenText(Directory.GetCurrentDirectory() + 
                                                             Path.DirectorySeparatorChar + "config" +
                                                             Path.DirectorySeparatorChar + "meniu.txt");
                            string s2 = null;
                            string[] words2 = null;
                            while ((s2 = sr2.ReadLine()) != null)
                            {
                                words2 = s2.Split('\t');
                                // For example, k_old 0 and k_new 2 need at least 6 fields, and the
                                // column 3 texts are replaced by the column 5 texts. A row too
                                // short for either column is skipped. Replacement only happens
                                // where a control currently shows exactly the oldL column's text.
                                if (words2.Length > Math.Max(k_old, k_new) + 3)
                                    ProcessControls(this, words2[k_old + 3], words2[k_new + 3]);
                            }
                            sr2.Close();
                        }
                    }
                }
            }			
		}
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// components is disposed only on an explicit Dispose call, not on the finalizer path
			// where disposing is false.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base call runs in both cases so the form and its child controls release their
			// own resources.
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Proba));
            this.axShockwaveFlash1 = new AxShockwaveFlashObjects.AxShockwaveFlash();
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).BeginInit();
            this.SuspendLayout();
            // 
            // axShockwaveFlash1
            // 
            this.axShockwaveFlash1.Enabled = true;
            this.axShockwaveFlash1.Location = new System.Drawing.Point(13, 13);
            this.axShockwaveFlash1.Name = "axShockwaveFlash1";
            this.axShockwaveFlash1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axShockwaveFlash1.OcxState")));
            this.axShockwaveFlash1.Size = new System.Drawing.Size(192, 192);
            this.axShockwaveFlash1.TabIndex = 0;
            // 
            // Proba
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.axShockwaveFlash1);
            this.Name = "Proba";
            this.Text = "Proba";
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
