/*
 * Shows the defined point types as name and code rows, previews each type's GIF image, opens an
 * Add_tippunct dialog to add or edit one, and deletes a type only when no point in the parent form
 * still uses it. On construction, setlanguage translates the form's captions using three
 * tab-separated files under the config folder, and ProcessControls applies each caption pair by
 * exact text match. Deleting a type updates the parent's lists and then rewrites
 * image/puncte_definite.txt from the rows left in this form's list.
 */
namespace SELNODEX
{
    #region Using directives

    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.IO;


    #endregion

    public class Tipuri_puncte : System.Windows.Forms.Form
    {
        private Joaqs.UI.XpComboBox xpComboBox1;
        /// <summary>
        /// Column 0 holds the type name and column 1 its code; the code column has width 0, so it
        /// is hidden but still read. The code is also the GIF file name, and rows are kept sorted
        /// by name.
        /// </summary>
        internal System.Windows.Forms.ListView puncteexistente;
        private Joaqs.UI.XpButton xpButton1;
        private Joaqs.UI.XpButton xpButton2;
        private Joaqs.UI.XpButton xpButton3;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        internal System.Windows.Forms.PictureBox imagine;
        private Joaqs.UI.XpButton xpButton4;
        /// <summary>
        /// Holds the language name read from setari_curente.txt; with the default "romana" no
        /// caption lookup is done.
        /// </summary>
        internal string limbaj="romana";
		/// <summary>
		/// Column offset of the current language in meniu.txt, looked up from limbaje.txt; 0 means
		/// no translation is applied.
		/// </summary>
		internal int	index_limbaj=0;
		/// <summary>
		/// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
		/// <summary>
		/// Parent form, read by the delete handler for its listView1, tippunct and PointTypeList.
		/// </summary>
		internal geofpuncte parinte=null;
        public Tipuri_puncte(geofpuncte  parinte)
        {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs before parinte is assigned, which works because setlanguage only touches this
			// form's own controls.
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
			this.xpComboBox1 = new Joaqs.UI.XpComboBox();
			this.puncteexistente = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.imagine = new System.Windows.Forms.PictureBox();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.xpButton2 = new Joaqs.UI.XpButton();
			this.xpButton3 = new Joaqs.UI.XpButton();
			this.xpButton4 = new Joaqs.UI.XpButton();
			((System.ComponentModel.ISupportInitialize)(this.imagine)).BeginInit();
			this.SuspendLayout();
			// 
			// xpComboBox1
			// 
			this.xpComboBox1.BackColor = System.Drawing.Color.PapayaWhip;
			this.xpComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.xpComboBox1.Items.AddRange(new object[] {
															 "LargeIcon",
															 "SmallIcon",
															 "List",
															 "Details"});
			this.xpComboBox1.Location = new System.Drawing.Point(248, 202);
			this.xpComboBox1.Name = "xpComboBox1";
			this.xpComboBox1.Size = new System.Drawing.Size(100, 21);
			this.xpComboBox1.TabIndex = 1;
			this.xpComboBox1.Visible = false;
			this.xpComboBox1.SelectedIndexChanged += new System.EventHandler(this.xpComboBox1_SelectedIndexChanged);
			// 
			// puncteexistente
			// 
			this.puncteexistente.BackColor = System.Drawing.Color.PapayaWhip;
			this.puncteexistente.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.columnHeader1,
																							  this.columnHeader2});
			this.puncteexistente.FullRowSelect = true;
			this.puncteexistente.GridLines = true;
			this.puncteexistente.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.puncteexistente.Location = new System.Drawing.Point(4, 6);
			this.puncteexistente.MultiSelect = false;
			this.puncteexistente.Name = "puncteexistente";
			this.puncteexistente.Size = new System.Drawing.Size(232, 264);
			this.puncteexistente.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.puncteexistente.TabIndex = 2;
			this.puncteexistente.UseCompatibleStateImageBehavior=false;
			this.puncteexistente.View = System.Windows.Forms.View.Details;
			this.puncteexistente.SelectedIndexChanged += new System.EventHandler(this.puncteexistente_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Denumire";
			this.columnHeader1.Width = 200;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Id";
			this.columnHeader2.Width = 0;
			// 
			// imagine
			// 
			this.imagine.BackColor = System.Drawing.Color.White;
			this.imagine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.imagine.Location = new System.Drawing.Point(248, 102);
			this.imagine.Name = "imagine";
			this.imagine.Size = new System.Drawing.Size(100, 100);
			this.imagine.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imagine.TabIndex = 3;
			this.imagine.TabStop = false;
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(255, 6);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(86, 24);
			this.xpButton1.TabIndex = 4;
			this.xpButton1.Text = "Add";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// xpButton2
			// 
			this.xpButton2.Location = new System.Drawing.Point(255, 38);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(86, 24);
			this.xpButton2.TabIndex = 4;
			this.xpButton2.Text = "Edit";
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			// 
			// xpButton3
			// 
			this.xpButton3.Location = new System.Drawing.Point(255, 70);
			this.xpButton3.Name = "xpButton3";
			this.xpButton3.Size = new System.Drawing.Size(86, 24);
			this.xpButton3.TabIndex = 4;
			this.xpButton3.Text = "Delete";
			this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
			// 
			// xpButton4
			// 
			this.xpButton4.Location = new System.Drawing.Point(255, 246);
			this.xpButton4.Name = "xpButton4";
			this.xpButton4.Size = new System.Drawing.Size(86, 24);
			this.xpButton4.TabIndex = 4;
			this.xpButton4.Text = "Close";
			this.xpButton4.Click += new System.EventHandler(this.xpButton4_Click);
			// 
			// Tipuri_puncte
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(360, 273);
			this.Controls.Add(this.xpButton1);
			this.Controls.Add(this.imagine);
			this.Controls.Add(this.puncteexistente);
			this.Controls.Add(this.xpComboBox1);
			this.Controls.Add(this.xpButton2);
			this.Controls.Add(this.xpButton3);
			this.Controls.Add(this.xpButton4);
			this.Name = "Tipuri_puncte";
			this.Text = "Point types";
			((System.ComponentModel.ISupportInitialize)(this.imagine)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Walks the control tree depth-first and replaces any caption exactly equal to oldt with
		/// newt. This covers control text, menu strip items and list view column headers, which are
		/// found by checking the lowercased type name.
		/// </summary>
		public  void ProcessControls(Control ctrl,String oldt,String newt)
		{
			if (ctrl.Text==oldt) ctrl.Text=newt;
			foreach (Control c in ctrl.Controls)
			{
				// set title
				if (c.Text==oldt) c.Text=newt;
				// set menu title
				if (c.GetType().ToString().ToLower().IndexOf("menustrip")>-1)
					SetToolStripItems(((MenuStrip)c).Items,oldt,newt);
				
				if (c.GetType().ToString().ToLower().IndexOf("listview")>-1)
				{
                    foreach (ColumnHeader h in ((ListView)c).Columns)
                    {
                        if (h.Text==oldt) h.Text=newt;
                    }				
				}
                ProcessControls(c,oldt,newt);
			}
		}
		/// <summary>
		/// Recurses into nested drop-downs. Items that are not ToolStripMenuItem are skipped, and
		/// any exception is reported in a message box instead of being thrown.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems,String oldt,String newt)
		{
			try
			{
                foreach (Object item in dropDownItems)
                {
                    ToolStripMenuItem ts = item as ToolStripMenuItem;
                    if (ts != null)
                    {
                        if (ts.Text == oldt) ts.Text = newt;

                        // Is this sub-item also a pull-down menu?

                        // If so, then recurse to process all sub-sub-items
                        if (ts.HasDropDownItems)
                        {
                            SetToolStripItems(ts.DropDownItems, oldt, newt);
                        }
                    }
                }
            }
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message, "SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Error) ;
			}
		}
		/// <summary>
		/// With tip 0 the language is read from the configuration files at start-up. With any other
		/// tip, captions are switched from oldL to newL, and nothing happens when the two are
		/// equal.
		/// </summary>
		internal void setlanguage(int tip,string oldL,string newL)
		{
			
			if (tip==0)
			{
				{
					if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"setari_curente.txt"))
					{
						StreamReader sr=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"setari_curente.txt");
						string linie=null;
						while ((linie=sr.ReadLine())!=null)
						{
							// The line must start with "Limbaj:" and have at least two characters
							// after the colon; the value is then trimmed of spaces and tabs. For
							// example, "Limbaj:\tX1" gives "X1".
							if (linie.IndexOf("Limbaj:")==0 && linie.Length>8)
							{
								limbaj=linie.Substring(7).Trim().Trim(new char[] {'\t'});
						
								if (limbaj !="romana")
								{
									if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt"))
									{
										StreamReader sr2=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt");
										string linie2=null;
										string[] items=null;
										while ((linie2=sr2.ReadLine())!=null)
										{
											items=linie2.Split(new char[] {'\t'});
											// Each line of limbaje.txt is an index, a tab, then a
											// language name. int.Parse throws if the first field
											// is not a number.
											if (items.Length>1 && items[1]==limbaj)
											{
												index_limbaj=int.Parse(items[0]);
												break;

											}

										}
										sr2.Close();
									}
								
									// In meniu.txt, field 3 is the caption to match and field
									// index_limbaj+3 is its replacement. For example, with
									// index_limbaj 2, items[3] is replaced by items[5], and only
									// lines with at least 6 fields are used.
									if (index_limbaj>0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt"))
									{

		
										StreamReader sr2=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt");
										string linie2=null;
										string[] items=null;
										while ((linie2=sr2.ReadLine())!=null)
										{
											items=linie2.Split(new char[] {'\t'});
											if (items.Length > index_limbaj + 3) ProcessControls(this,items[3],items[index_limbaj+3]);
										}
										sr2.Close();

									}

								}
							}
							
						}
						sr.Close();
					}
			
				}



		}
			else
			{
				// Both indices start at -1, so the menu pass only runs if both language names were
				// found in limbaje.txt.
				if (oldL!=newL)
				{
					if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt"))
					{
						StreamReader sr2=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt");
						string linie2=null;
						string[] items=null;
						int indexOld=-1;
						int indexNew=-1;
						while ((linie2=sr2.ReadLine())!=null)
						{
							items=linie2.Split(new char[] {'\t'});
							if (items.Length>1 && items[1]==oldL)
							{
								indexOld=int.Parse(items[0]);

							}
							else if (items.Length>1 && items[1]==newL)
							{
								indexNew=int.Parse(items[0]);
							}

						}
						sr2.Close();
				
						if (indexOld>=0 && indexNew>=0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt"))
						{

		
							StreamReader sr3=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt");
							string linie3=null;
							string[] items2=null;
							while ((linie3=sr3.ReadLine())!=null)
							{
								items2=linie3.Split(new char[] {'\t'});
								// For example, with indexOld 1 and indexNew 0, text equal to
								// items2[4] becomes items2[3]. The length check uses the larger
								// index, so both fields exist.
								if (items2.Length > Math.Max(indexOld, indexNew) + 3) ProcessControls(this,items2[indexOld+3],items2[indexNew+3]);
							}
							sr3.Close();

						}
					}
				}
			}
	
		}

		/// <summary>
		/// The combo box is hidden, so this only takes effect if it is shown; any text outside the
		/// four cases leaves the view unchanged.
		/// </summary>
		private void xpComboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (xpComboBox1.Text.Length>0)
			{
				switch(xpComboBox1.Text)
				{
					case "Details":
						puncteexistente.View=System.Windows.Forms.View.Details;
						break;

					case "LargeIcon":
						puncteexistente.View=System.Windows.Forms.View.LargeIcon;
						break;

					case "List":
						puncteexistente.View=System.Windows.Forms.View.List;
						break;

					case "SmallIcon":
						puncteexistente.View=System.Windows.Forms.View.SmallIcon;
						break;
				}
			}
		}

		/// <summary>
		/// Any exception from building or showing the dialog is silently ignored.
		/// </summary>
		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			try
			{
		
				Add_tippunct add=new Add_tippunct(this);
				add.tipecran="add";
				add.Text="Tip nou de punct";
				add.ShowDialog(this);
			}
			catch{}
		}

		private void puncteexistente_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (puncteexistente.SelectedItems.Count>0)
			{
				
				// Loads image/GIF/<code>.gif for the selected row. Image.FromFile throws if that
				// file is missing, and nothing here catches it.
				imagine.Image=Image.FromFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"image"+Path.DirectorySeparatorChar.ToString()+"GIF"+Path.DirectorySeparatorChar.ToString()+puncteexistente.Items[puncteexistente.SelectedIndices[0]].SubItems[1].Text+".gif");
	
			}

		}

		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			if (puncteexistente.SelectedItems.Count>0)
			{
				Add_tippunct edit=new Add_tippunct(this);
				edit.tipecran="edit";
				edit.Text="Editare tip punct";
				// Stores the original row as name, tab, code, the same format used for lines of
				// puncte_definite.txt.
				edit.fostadenumire=puncteexistente.Items[puncteexistente.SelectedIndices[0]].SubItems[0].Text+"\t"+puncteexistente.Items[puncteexistente.SelectedIndices[0]].SubItems[1].Text;
				edit.denumire.Text=puncteexistente.Items[puncteexistente.SelectedIndices[0]].SubItems[0].Text;
				edit.CodeLabel.Text=puncteexistente.Items[puncteexistente.SelectedIndices[0]].SubItems[1].Text;
				edit.imagine.Image=Image.FromFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"image"+Path.DirectorySeparatorChar.ToString()+"GIF"+Path.DirectorySeparatorChar.ToString()+puncteexistente.Items[puncteexistente.SelectedIndices[0]].SubItems[1].Text+".gif");
			
				edit.ShowDialog(this);
			}
			else
			{
				MessageBox.Show("Nu ati selectat nici un tip de punct pentru a fi editat!");
			}
		}

		/// <summary>
		/// The usage check runs before anything is removed, so a type still in use leaves every
		/// list and the file untouched. A point uses a type when sub-item 8 of its row in the
		/// parent's listView1 equals the type name.
		/// </summary>
		private void xpButton3_Click(object sender, System.EventArgs e)
		{
			if (puncteexistente.SelectedItems.Count>0)
			{
				for (int i=0;i<parinte.listView1.Items.Count;i++)
				{
					if (parinte.listView1.Items[i].SubItems[8].Text==puncteexistente.Items[puncteexistente.SelectedIndices[0]].SubItems[0].Text)
					{
						MessageBox.Show("Mai exista inca puncte de acest tip. Nu puteti sterge acest tip de punct cat timp mai exista puncte de acest tip!");
						return;
					}
				}
				for (int i=0;i<parinte.tippunct.Items.Count;i++)
				{
					if (parinte.tippunct.Items[i].ToString()==puncteexistente.Items[puncteexistente.SelectedIndices[0]].SubItems[0].Text)
					{
						parinte.tippunct.Items.RemoveAt(i);
						break;
					}
				}
				// Only the first row matching both name and code is removed.
				for (int i=0;i<parinte.PointTypeList.Items.Count;i++)
				{
					if (parinte.PointTypeList.Items[i].SubItems[0].Text==puncteexistente.Items[puncteexistente.SelectedIndices[0]].SubItems[0].Text && parinte.PointTypeList.Items[i].SubItems[1].Text==puncteexistente.Items[puncteexistente.SelectedIndices[0]].SubItems[1].Text)
					{
						parinte.PointTypeList.Items.RemoveAt(i);
						break;
					}
				}
				puncteexistente.Items.RemoveAt(puncteexistente.SelectedIndices[0]);
				// File.CreateText overwrites the whole file, writing one name-tab-code line for
				// each remaining row.
				using (StreamWriter sw=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"image"+Path.DirectorySeparatorChar.ToString()+"puncte_definite.txt"))
				{
					for (int i=0;i<puncteexistente.Items.Count;i++)
					{
						sw.WriteLine(puncteexistente.Items[i].SubItems[0].Text+"\t"+puncteexistente.Items[i].SubItems[1].Text);
						sw.Flush();
					}

				}
				
			}
			else
			{
				MessageBox.Show("Nu ati selectat nici un tip punct pentru a fi sters!");
			}
		}

		private void xpButton4_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
