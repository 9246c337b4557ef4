/*
 * Shows a dialog for one stock row. It holds read-only name and unit fields and editable quantity,
 * unit value and details fields, and writes valid edits back into the row selected in the parent
 * detstoc list view. The constructor first builds the controls, then relabels them from
 * tab-separated files under config in the current directory, and only then stores the parent.
 * Relabelling walks the whole control tree, including menu strip items and list view column
 * headers, and swaps any text equal to one column of meniu.txt for the matching text in another
 * column. Save validates before it writes, and Close discards changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SELNODEX
{
	public class detobiect : System.Windows.Forms.Form
	{
		private Joaqs.UI.InputTextBox inputTextBox1;
		internal Joaqs.UI.InputTextBox denumire;
		private Joaqs.UI.InputTextBox inputTextBox3;
		internal Joaqs.UI.InputTextBox um;
		private Joaqs.UI.InputTextBox inputTextBox5;
		private Joaqs.UI.InputTextBox inputTextBox6;
		internal Joaqs.UI.InputTextBox valoare;
		internal Joaqs.UI.InputTextBox cantitate;
		internal Joaqs.UI.InputTextBox detalii;
		private Joaqs.UI.InputTextBox inputTextBox10;
		private Joaqs.UI.XpButton xpButton1;
		private Joaqs.UI.XpButton xpButton2;
	
		/// <summary>
		/// Default language; translation at construction is skipped unless setari_curente.txt names
		/// a different one.
		/// </summary>
		internal string limbaj="romana";
        /// <summary>
        /// Column offset of the chosen language in meniu.txt, read from limbaje.txt; if it stays 0,
        /// the construction-time translation is skipped.
        /// </summary>
        internal int index_limbaj=0;

		/// <summary>
		/// Assigned only after setlanguage runs, so it is still null during translation; Save
		/// dereferences it.
		/// </summary>
		internal SELNODEX.detstoc parinte=null;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The order is InitializeComponent, then setlanguage, then storing parinte, because
		/// translation matches against the designer texts, so the controls must exist first.
		/// </summary>
		public detobiect(SELNODEX.detstoc parinte)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Mode 0 reads the saved language itself; the two empty strings are ignored in this
			// mode.
			setlanguage(0,"","");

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
			this.inputTextBox1 = new Joaqs.UI.InputTextBox();
			this.denumire = new Joaqs.UI.InputTextBox();
			this.inputTextBox3 = new Joaqs.UI.InputTextBox();
			this.um = new Joaqs.UI.InputTextBox();
			this.inputTextBox5 = new Joaqs.UI.InputTextBox();
			this.inputTextBox6 = new Joaqs.UI.InputTextBox();
			this.valoare = new Joaqs.UI.InputTextBox();
			this.cantitate = new Joaqs.UI.InputTextBox();
			this.detalii = new Joaqs.UI.InputTextBox();
			this.inputTextBox10 = new Joaqs.UI.InputTextBox();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.xpButton2 = new Joaqs.UI.XpButton();
			this.SuspendLayout();
			// 
			// inputTextBox1
			// 
			this.inputTextBox1.Location = new System.Drawing.Point(2, 16);
			this.inputTextBox1.Name = "inputTextBox1";
			this.inputTextBox1.ReadOnly = true;
			this.inputTextBox1.Size = new System.Drawing.Size(179, 20);
			this.inputTextBox1.TabIndex = 0;
			this.inputTextBox1.Text = "Denumire";
			// 
			// denumire
			// 
			this.denumire.Location = new System.Drawing.Point(182, 16);
			this.denumire.Name = "denumire";
			this.denumire.ReadOnly = true;
			this.denumire.Size = new System.Drawing.Size(216, 20);
			this.denumire.TabIndex = 0;
			// 
			// inputTextBox3
			// 
			this.inputTextBox3.Location = new System.Drawing.Point(2, 40);
			this.inputTextBox3.Name = "inputTextBox3";
			this.inputTextBox3.ReadOnly = true;
			this.inputTextBox3.Size = new System.Drawing.Size(179, 20);
			this.inputTextBox3.TabIndex = 0;
			this.inputTextBox3.Text = "Unitate de masura";
			// 
			// um
			// 
			this.um.Location = new System.Drawing.Point(182, 40);
			this.um.Name = "um";
			this.um.ReadOnly = true;
			this.um.Size = new System.Drawing.Size(216, 20);
			this.um.TabIndex = 0;
			// 
			// inputTextBox5
			// 
			this.inputTextBox5.Location = new System.Drawing.Point(2, 88);
			this.inputTextBox5.Name = "inputTextBox5";
			this.inputTextBox5.ReadOnly = true;
			this.inputTextBox5.Size = new System.Drawing.Size(179, 20);
			this.inputTextBox5.TabIndex = 0;
			this.inputTextBox5.Text = "Valoare/unitate";
			// 
			// inputTextBox6
			// 
			this.inputTextBox6.Location = new System.Drawing.Point(2, 64);
			this.inputTextBox6.Name = "inputTextBox6";
			this.inputTextBox6.ReadOnly = true;
			this.inputTextBox6.Size = new System.Drawing.Size(179, 20);
			this.inputTextBox6.TabIndex = 0;
			this.inputTextBox6.Text = "Cantitate";
			// 
			// valoare
			// 
			this.valoare.BackColor = System.Drawing.Color.PapayaWhip;
			this.valoare.Location = new System.Drawing.Point(182, 88);
			this.valoare.Name = "valoare";
			this.valoare.Size = new System.Drawing.Size(216, 20);
			this.valoare.TabIndex = 0;
			// 
			// cantitate
			// 
			this.cantitate.BackColor = System.Drawing.Color.PapayaWhip;
			this.cantitate.Location = new System.Drawing.Point(182, 64);
			this.cantitate.Name = "cantitate";
			this.cantitate.Size = new System.Drawing.Size(216, 20);
			this.cantitate.TabIndex = 0;
			// 
			// detalii
			// 
			this.detalii.BackColor = System.Drawing.Color.PapayaWhip;
			this.detalii.Location = new System.Drawing.Point(182, 112);
			this.detalii.Name = "detalii";
			this.detalii.Size = new System.Drawing.Size(216, 20);
			this.detalii.TabIndex = 0;
			// 
			// inputTextBox10
			// 
			this.inputTextBox10.Location = new System.Drawing.Point(2, 112);
			this.inputTextBox10.Name = "inputTextBox10";
			this.inputTextBox10.ReadOnly = true;
			this.inputTextBox10.Size = new System.Drawing.Size(179, 20);
			this.inputTextBox10.TabIndex = 0;
			this.inputTextBox10.Text = "Detalii";
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(86, 138);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(114, 24);
			this.xpButton1.TabIndex = 1;
			this.xpButton1.Text = "Save";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// xpButton2
			// 
			this.xpButton2.Location = new System.Drawing.Point(201, 138);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(114, 24);
			this.xpButton2.TabIndex = 1;
			this.xpButton2.Text = "Close";
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			// 
			// detobiect
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(401, 169);
			this.Controls.Add(this.xpButton1);
			this.Controls.Add(this.inputTextBox1);
			this.Controls.Add(this.denumire);
			this.Controls.Add(this.inputTextBox3);
			this.Controls.Add(this.um);
			this.Controls.Add(this.inputTextBox5);
			this.Controls.Add(this.inputTextBox6);
			this.Controls.Add(this.valoare);
			this.Controls.Add(this.cantitate);
			this.Controls.Add(this.detalii);
			this.Controls.Add(this.inputTextBox10);
			this.Controls.Add(this.xpButton2);
			this.Name = "detobiect";
			this.Text = "Detalii situatie obiect";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

        /// <summary>
        /// Replaces oldt with newt on ctrl and, depth-first, on every descendant, since each child
        /// is passed back in recursively. Menu strips and list views are found by a
        /// case-insensitive match on their type name, so their items and column headers are also
        /// relabelled.
        /// </summary>
        public void ProcessControls(System.Windows.Forms.Control ctrl,string oldt,string newt)
        {
            if(ctrl.Text==oldt) ctrl.Text=newt;
            foreach(Control c in ctrl.Controls)
            {
                if(c.Text==oldt) c.Text=newt;
                if(c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
                {
                    SetToolStripItems(((MenuStrip)c).Items,oldt,newt);
                }
                if(c.GetType().ToString().ToLower().IndexOf("listview")>=0)
                {
                    foreach(ColumnHeader ch in ((ListView)c).Columns)
                    {
                        if(ch.Text==oldt)
                        {
                            ch.Text=newt;
                        }
                    }
                }
                ProcessControls(c,oldt,newt);
            }
        }

        /// <summary>
        /// Walks menu items and their drop-downs recursively, skipping items that are not
        /// ToolStripMenuItem, such as separators. An exception ends the walk at that level and is
        /// shown in a message box, not rethrown.
        /// </summary>
        private void SetToolStripItems(System.Windows.Forms.ToolStripItemCollection dropDownItems,string oldt,string newt)
        {
            try
            {
            foreach(object o in dropDownItems)
            {
                ToolStripMenuItem md=o as ToolStripMenuItem;
                if(md!=null)
                {
                    if(md.Text==oldt)
                    {
                        md.Text=newt;
                    }
                    if(md.HasDropDownItems)
                    {
                       SetToolStripItems(md.DropDownItems,oldt,newt);
                    }
                }
            }
            }
            catch(Exception ee)
            {
                MessageBox.Show(ee.Message,"SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// tip 0 applies the language saved in setari_curente.txt. Any other tip switches the
        /// labels from language oldL to language newL, and does nothing when the two are equal.
        /// </summary>
        internal void setlanguage(int tip,string oldL,string newL)
        {
            if(tip==0)
            {
            if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+
                System.IO.Path.DirectorySeparatorChar+"setari_curente.txt"))
                {
                    System.IO.StreamReader sr=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+
                        System.IO.Path.DirectorySeparatorChar+"setari_curente.txt");
                    string s;
                    //incarc un limbaj selectat
                    while((s=sr.ReadLine())!=null)
                    {
                        // The line must start with "Limbaj:" and carry at least two more
                        // characters. For example, "Limbaj:\tenglish" yields "english" once spaces
                        // and tabs are trimmed.
                        if(s.IndexOf("Limbaj:")==0 && s.Length>8)
                        {
                            limbaj=s.Substring(7).Trim().Trim(new char[]{'\t'});
                            if(limbaj!="romana")
                            {
                                if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+
                                    System.IO.Path.DirectorySeparatorChar+"limbaje.txt"))
                                {
                                    System.IO.StreamReader sr1=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+
                                        System.IO.Path.DirectorySeparatorChar+"limbaje.txt");
                                    string s1=null;
                                    string[] result=null;
                                    while((s1=sr1.ReadLine())!=null)
                                    {
                                        // Each limbaje.txt line is an integer index, a tab, then a
                                        // language name; int.Parse throws if the first field is
                                        // not an integer.
                                        result=s1.Split(new Char [] {'\t'});
                                        if(result.Length>1 && result[1]==limbaj)
                                        {
                                            index_limbaj=int.Parse(result[0]);
                                            break;
                                        }
                                    }
                                    sr1.Close();
                                }
                                if(index_limbaj>0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+
                                    System.IO.Path.DirectorySeparatorChar+"meniu.txt"))
                                {
                                    System.IO.StreamReader sr1=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+
                                        System.IO.Path.DirectorySeparatorChar+"meniu.txt");
                                    string s1=null;
                                    string[] result=null;
                                    while((s1=sr1.ReadLine())!=null)
                                    {
                                        result=s1.Split(new Char [] {'\t'});
                                        // The line needs a field at index_limbaj+3. With
                                        // index_limbaj 2 it needs at least six fields, and each
                                        // control text equal to field 3 becomes field 5.
                                        if(result.Length>index_limbaj+3)
                                            ProcessControls(this,result[3],result[index_limbaj+3]);
                                    }
                                    sr1.Close();
                                }
                            }
                        }
                    }
                    sr.Close();
                }
            }
            else
            {
                // When the languages differ, their indexes are looked up in limbaje.txt and the
                // texts are swapped column to column.
                if(oldL!=newL)
                {
                    if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+
                        System.IO.Path.DirectorySeparatorChar+"limbaje.txt"))
                    {
                        System.IO.StreamReader sr=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+
                            System.IO.Path.DirectorySeparatorChar+"limbaje.txt");
                        string s=null;
                        string[] result=null;
                        int ioldL=-1;
                        int inewL=-1;
                        while((s=sr.ReadLine())!=null)
                        {
                            result=s.Split(new Char [] {'\t'});
                            // The else-if never matches both names on one line. If a name appears
                            // more than once, the last index read wins.
                            if(result.Length>1 && result[1]==oldL)
                            {
                                ioldL=int.Parse(result[0]);
                            }
                            else if(result.Length>1 && result[1]==newL)
                            {
                                inewL=int.Parse(result[0]);
                            }
                        }
                        sr.Close();
                        // Unlike mode 0, index 0 is accepted here; -1 means the language was not
                        // found, and then nothing is translated.
                        if(ioldL>=0 && inewL>=0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+
                            System.IO.Path.DirectorySeparatorChar+"meniu.txt"))
                        {
                            System.IO.StreamReader sr1=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+
                                System.IO.Path.DirectorySeparatorChar+"meniu.txt");
                            string s1=null;
                            string[] result1=null;
                            while((s1=sr1.ReadLine())!=null)
                            {
                                result1=s1.Split(new Char [] {'\t'});
                                // Both columns must exist. With ioldL 1 and inewL 2, a line needs
                                // more than five fields, and field 4 is replaced by field 5.
                                if(result1.Length>Math.Max(ioldL,inewL)+3)
                                    ProcessControls(this,result1[ioldL+3],result1[inewL+3]);
                            }
                            sr1.Close();
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Checks run in order and the first failure shows a message and returns, leaving the
		/// parent row untouched. The form stays open after a successful save.
		/// </summary>
		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			int cantitatei=0;
            double valoarea=0;

			// Trimming writes back to the fields, so " 5 " is both parsed and stored as "5".
			this.cantitate.Text=this.cantitate.Text.Trim();
			this.valoare.Text=this.valoare.Text.Trim();

			try
			{
				// Any parse failure lands in the catch, including decimals like "2.5" and values
				// beyond the int range.
				cantitatei=int.Parse(this.cantitate.Text);
			}
			catch
			{
				MessageBox.Show("Cantitatea trebuie sa fie numar intreg");
				return;
			}
			if(cantitatei<0)
			{
				MessageBox.Show("Cantitatea trebuie sa fie mai mare sau egala cu 0");
				return;

			}

			try
			{
				// double.Parse follows the current culture, so the decimal separator it accepts
				// depends on system settings.
				valoarea=double.Parse(this.valoare.Text);
			}
			catch
			{
				MessageBox.Show("Valoarea trebuie sa fie numar");
				return;
			}

			// Details containing '#' or '~' are rejected.
			if(this.detalii.Text.IndexOf("#")>=0)
			{
				MessageBox.Show("Detaliile nu trebuie sa contina caracterul `#`");
				return;
			}

            if(this.detalii.Text.IndexOf("~")>=0)
            {
                MessageBox.Show("Detaliile nu trebuie sa contina caracterul `~`");
                return;
            }

			// The stored values are the trimmed texts, not the parsed numbers. The parent's list
			// view must have a selected item with at least five subitems: 2 is quantity, 3 is
			// value and 4 is details.
			this.parinte.listView1.SelectedItems[0].SubItems[2].Text=this.cantitate.Text;
			this.parinte.listView1.SelectedItems[0].SubItems[3].Text=this.valoare.Text;
			this.parinte.listView1.SelectedItems[0].SubItems[4].Text=this.detalii.Text;
		}

		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			// Closes without saving; edits not already saved are lost.
			this.Close();
		}
	}
}
