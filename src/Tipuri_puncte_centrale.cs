/*
 * A Windows Forms dialog that lists central point types as name and id pairs, shows the GIF of the
 * selected type, and opens other dialogs to add, edit or import and export types. At construction
 * it relabels its own controls for the language named in config/setari_curente.txt, using
 * config/limbaje.txt and config/meniu.txt. Deleting a type first checks and updates lists on the
 * owning geofpunctecentrale form, calls its deltip, and then rewrites
 * image/puncte_definite_centrale.txt from the rows left in the list. The id column is hidden but
 * supplies the GIF file name, so the two columns of each row must stay paired.
 */
namespace SELNODEX
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	using System.Drawing.Printing;

	/// <summary>
	/// Lists the defined central point types.
	/// </summary>
	public class Tipuri_puncte_centrale : System.Windows.Forms.Form
	{
		/// <summary>
		/// Starts hidden; when shown, its text picks the display mode of puncteexistente.
		/// </summary>
		private Joaqs.UI.XpComboBox xpComboBox1;
		/// <summary>
		/// Column 0 holds the type name and column 1 the id; the id column has width 0, so only the
		/// name is visible.
		/// </summary>
		internal System.Windows.Forms.ListView puncteexistente;
		private Joaqs.UI.XpButton xpButton1;
		private Joaqs.UI.XpButton xpButton2;
		private Joaqs.UI.XpButton xpButton3;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		internal System.Windows.Forms.PictureBox imagine;
		private Joaqs.UI.XpButton xpButton4;
		private Joaqs.UI.XpButton xpButton5;
		/// <summary>
		/// Language name read by setlanguage; "romana" is the default and leaves the designer
		/// labels unchanged.
		/// </summary>
		internal String limbaj="romana";
		/// <summary>
		/// Column offset into meniu.txt taken from limbaje.txt; 0 means no relabelling happens.
		/// </summary>
		internal int index_limbaj=0;



		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Owning form whose lists are checked and edited on delete; it is assigned only after
		/// setlanguage has run.
		/// </summary>
		internal geofpunctecentrale parinte=null;

		public Tipuri_puncte_centrale(geofpunctecentrale parinte)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Mode 0 reads the current language from the config files; it touches only this form's
			// controls, so it does not need parinte yet.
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
			this.xpButton5 = new Joaqs.UI.XpButton();
			((System.ComponentModel.ISupportInitialize)(this.imagine)).BeginInit();
			this.SuspendLayout();
			// 
			// xpComboBox1
			// 
			this.xpComboBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(229)));
			this.xpComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.xpComboBox1.Items.AddRange(new object[] {
															 "LargeIcon",
															 "SmallIcon",
															 "List",
															 "Details"});
			this.xpComboBox1.Location = new System.Drawing.Point(248, 204);
			this.xpComboBox1.Name = "xpComboBox1";
			this.xpComboBox1.Size = new System.Drawing.Size(100, 21);
			this.xpComboBox1.TabIndex = 1;
			this.xpComboBox1.Visible = false;
			this.xpComboBox1.SelectedIndexChanged += new System.EventHandler(this.xpComboBox1_SelectedIndexChanged);
			// 
			// puncteexistente
			// 
			this.puncteexistente.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(229)));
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
			this.puncteexistente.UseCompatibleStateImageBehavior = false;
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
			this.imagine.Location = new System.Drawing.Point(248, 104);
			this.imagine.Name = "imagine";
			this.imagine.Size = new System.Drawing.Size(100, 100);
			this.imagine.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imagine.TabIndex = 3;
			this.imagine.TabStop = false;
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(257, 6);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(86, 24);
			this.xpButton1.TabIndex = 4;
			this.xpButton1.Text = "Add";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// xpButton2
			// 
			this.xpButton2.Location = new System.Drawing.Point(257, 30);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(86, 24);
			this.xpButton2.TabIndex = 4;
			this.xpButton2.Text = "Edit";
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			// 
			// xpButton3
			// 
			this.xpButton3.Location = new System.Drawing.Point(257, 54);
			this.xpButton3.Name = "xpButton3";
			this.xpButton3.Size = new System.Drawing.Size(86, 24);
			this.xpButton3.TabIndex = 4;
			this.xpButton3.Text = "Delete";
			this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
			// 
			// xpButton4
			// 
			this.xpButton4.Location = new System.Drawing.Point(257, 248);
			this.xpButton4.Name = "xpButton4";
			this.xpButton4.Size = new System.Drawing.Size(86, 24);
			this.xpButton4.TabIndex = 4;
			this.xpButton4.Text = "Close";
			this.xpButton4.Click += new System.EventHandler(this.xpButton4_Click);
			// 
			// xpButton5
			// 
			this.xpButton5.Location = new System.Drawing.Point(257, 78);
			this.xpButton5.Name = "xpButton5";
			this.xpButton5.Size = new System.Drawing.Size(86, 24);
			this.xpButton5.TabIndex = 5;
			this.xpButton5.Text = "Imp-Exp";
			this.xpButton5.Click += new System.EventHandler(this.xpButton5_Click);
			// 
			// Tipuri_puncte_centrale
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(360, 273);
			this.Controls.Add(this.xpButton5);
			this.Controls.Add(this.xpButton1);
			this.Controls.Add(this.imagine);
			this.Controls.Add(this.puncteexistente);
			this.Controls.Add(this.xpComboBox1);
			this.Controls.Add(this.xpButton2);
			this.Controls.Add(this.xpButton3);
			this.Controls.Add(this.xpButton4);
			this.Name = "Tipuri_puncte_centrale";
			this.Text = "Central point types";
			((System.ComponentModel.ISupportInitialize)(this.imagine)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Replaces every text exactly equal to oldt with newt on ctrl, its children, the items of
		/// any MenuStrip and the column headers of any ListView. Child texts are checked here and
		/// again in the recursive call, which is harmless because the second match finds the text
		/// already changed. Types are recognised by a lowercase search in their full type name.
		/// </summary>
		public  void ProcessControls(Control ctrl, string oldt, string newt)
		{
			if (ctrl.Text==oldt)
			{
				ctrl.Text=newt;
			}
			
			foreach (Control c in ctrl.Controls) 
			{ 
				if (c.Text==oldt)
				{
					c.Text=newt;
				}
				if (c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
				{
					SetToolStripItems((((MenuStrip)c).Items),oldt,newt );
				}
				if (c.GetType().ToString().ToLower().IndexOf("listview")>=0)
				{
					foreach (ColumnHeader chh in ((ListView)c).Columns)
					{
						if (chh.Text==oldt)
						{
							chh.Text=newt;
						}
					}
				}
				// include a recursive call here
				ProcessControls(c, oldt,newt);
			}
			
		}
		/// <summary>
		/// Walks menu items depth first; entries that are not ToolStripMenuItem, such as
		/// separators, are skipped, and any exception is shown in a message box instead of being
		/// thrown.
		/// </summary>
		private  void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
		{
			try
			{
				foreach (object obj in dropDownItems)
				{
					// process the item here
					ToolStripMenuItem item = obj as ToolStripMenuItem;
					if (item != null)
					{
						if (item.Text==oldt)
						{
							item.Text=newt;
						}
						if (item.HasDropDownItems)
						{
							// Recurse and process all children
							SetToolStripItems(
								item.DropDownItems,oldt,newt
								);
						}
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		
		/// <summary>
		/// With tip 0 it relabels from the designer labels to the configured language. With any
		/// other tip it relabels from language oldL to newL by looking up both column offsets.
		/// </summary>
		internal void setlanguage(int tip, String oldL, String newL)
		{
			
			if (tip==0)
			{
				
				if (System.IO.File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt")==true)
				{
					StreamReader SR=	File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
					String Line;
					while((Line=SR.ReadLine())!=null)
					{
						
						
						// "Limbaj:" is 7 characters, so Length>8 requires at least two more. For
						// example, "Limbaj:X" has length 8 and is skipped, while "Limbaj: X"
						// passes and Substring(7) trimmed gives "X".
						if (Line.IndexOf("Limbaj:")==0 && Line.Length>8)
						{
							limbaj=Line.Substring(7).Trim().Trim('\t');

							if(limbaj!="romana")
							{
								if (System.IO.File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt")==true)
								{
									StreamReader SRlimbi=	File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
									String Linelimbi;String[] vect;
									while((Linelimbi=SRlimbi.ReadLine())!=null)
									{
										// Each limbaje.txt line is index, tab, name; the first
										// matching name wins, and int.Parse throws if the index is
										// not a number.
										vect=Linelimbi.Split('\t');
										if (vect.Length>1)
										{
											if (vect[1]==limbaj)
											{
												index_limbaj=int.Parse(vect[0]);
												break;
											}
										}
								
									}
									SRlimbi.Close();
								}
								// If the language was not found, index_limbaj stays 0 and
								// meniu.txt is not read.
								if (index_limbaj>0)
								{
									if (System.IO.File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt")==true)
									{
										StreamReader SRlimbi=	File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
										String Linelimbi;String[] vect;
										while((Linelimbi=SRlimbi.ReadLine())!=null)
										{
											vect=Linelimbi.Split('\t');
											// meniu.txt holds the base label in column 3 and each
											// language's label at column 3 plus its index, so for
											// index 2 column 5 replaces column 3. A line with too
											// few columns is skipped.
											if (vect.Length > index_limbaj + 3) this.ProcessControls(this,vect[3],vect[3+index_limbaj]);
											
										}
										SRlimbi.Close();
									}
								}
							}
						}

	

			
					}
					SR.Close();
				}
			}
			else
			{
				// Equal languages need no relabelling.
				if (oldL!=newL)
				{
					if (System.IO.File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt")==true)
					{
						StreamReader SRlimbi=	File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
						String Linelimbi;String[] vect;
						// -1 marks a language that has not been found yet. There is no break, so a
						// later line with the same name overrides an earlier one, and because of
						// the else-if one line can set only one of the two indices.
						int index_oldL=-1;int index_newL=-1;
						while((Linelimbi=SRlimbi.ReadLine())!=null)
						{
							vect=Linelimbi.Split('\t');
							if (vect.Length>1)
							{
								if (vect[1]==oldL)
								{
									index_oldL=int.Parse(vect[0]);
								}
								else if (vect[1]==newL)
								{
									index_newL=int.Parse(vect[0]);
								}
							}
								
						}
						SRlimbi.Close();
						// Both languages must be known, otherwise nothing is relabelled.
						if (index_oldL>=0 && index_newL>=0)
						{
							if (System.IO.File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt")==true)
							{
								StreamReader SRlimbi2=	File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
								String Linelimbi2;String[] vect2;
								while((Linelimbi2=SRlimbi2.ReadLine())!=null)
								{
									vect2=Linelimbi2.Split('\t');
									// For example, with index_oldL 1 and index_newL 2, any text
									// equal to column 4 is replaced by column 5.
									if (vect2.Length > Math.Max(index_oldL, index_newL) + 3) this.ProcessControls(this,vect2[index_oldL+3],vect2[index_newL+3]);
											
								}
								SRlimbi2.Close();
							}
						}
					}
				}
			}
		}

		#region Form events
		

		private void xpComboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Text is empty when nothing is selected, and any other value leaves the view
			// unchanged.
			if (this.xpComboBox1.Text.Length>0)
			{
				switch (this.xpComboBox1.Text)
				{
					case "Details":
						this.puncteexistente.View=View.Details;
						break;
					case "LargeIcon":
						this.puncteexistente.View=View.LargeIcon;
						break;
					case "List":
						this.puncteexistente.View=View.List;
						break;
					case "SmallIcon":
						this.puncteexistente.View=View.SmallIcon;
						break;
				}
			}
		}

		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Any exception from creating or showing the add dialog is swallowed silently.
				Add_tippunct_centrale x=new Add_tippunct_centrale(this);
				x.tipecran="add";
				x.Text="Tip nou de punct";
				x.ShowDialog(this);
			}
			catch
			{

			}
		}

		private void puncteexistente_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The event also fires when the selection is cleared, hence the guard. The id names
			// the file, so id 7 loads image/GIF/7.gif, and Image.FromFile throws if that file is
			// missing.
			if (this.puncteexistente.SelectedItems.Count>0)
			{
				this.imagine.Image=Image.FromFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"image"+Path.DirectorySeparatorChar+"GIF"+Path.DirectorySeparatorChar+this.puncteexistente.Items[this.puncteexistente.SelectedIndices[0]].SubItems[1].Text+".gif");
			}
		}

		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			if (this.puncteexistente.SelectedItems.Count>0)
			{
				Add_tippunct_centrale x=new Add_tippunct_centrale(this);
				x.tipecran="edit";
				x.Text="Editare tip punct";
				// Stored as name, tab, id, the same layout used for the lines of
				// puncte_definite_centrale.txt.
				x.fostadenumire=(this.puncteexistente.Items[this.puncteexistente.SelectedIndices[0]].SubItems[0].Text)+"\t"+(this.puncteexistente.Items[this.puncteexistente.SelectedIndices[0]].SubItems[1].Text);
				x.denumire.Text=this.puncteexistente.Items[this.puncteexistente.SelectedIndices[0]].SubItems[0].Text;
				x.codeLabel.Text=this.puncteexistente.Items[this.puncteexistente.SelectedIndices[0]].SubItems[1].Text;
				x.imagine.Image=Image.FromFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"image"+Path.DirectorySeparatorChar+"GIF"+Path.DirectorySeparatorChar+this.puncteexistente.Items[this.puncteexistente.SelectedIndices[0]].SubItems[1].Text+".gif");
				x.ShowDialog(this);
			}
			else
			{
				MessageBox.Show("Nu ati selectat nici un tip de punct pentru a fi editat!");
			}
		}

		private void xpButton3_Click(object sender, System.EventArgs e)
		{
			if (this.puncteexistente.SelectedItems.Count>0)
			{
				// Deleting is refused if any row of the parent's listView1 has this type name in
				// column 8.
				for(int i=0;i<this.parinte.listView1.Items.Count;i++)
				{
					if(this.parinte.listView1.Items[i].SubItems[8].Text==this.puncteexistente.Items[this.puncteexistente.SelectedIndices[0]].SubItems[0].Text)
					{
						MessageBox.Show("Mai exista inca puncte de acest tip. Nu puteti sterge acest tip de punct cat timp mai exista puncte de acest tip!");
						return;
					}
				}
				// Only the first combo entry whose text equals the name is removed.
				for(int i=0;i<parinte.tippunct.Items.Count;i++)
				{
					if(parinte.tippunct.Items[i].ToString()==this.puncteexistente.Items[puncteexistente.SelectedIndices[0]].SubItems[0].Text)
					{
						parinte.tippunct.Items.RemoveAt(i);
						break;
					}
				}
				// Only the first row matching both name and id is removed.
				for(int i=0;i<this.parinte.PointTypeList.Items.Count;i++)
				{
					if(this.parinte.PointTypeList.Items[i].SubItems[0].Text==
						this.puncteexistente.Items[this.puncteexistente.SelectedIndices[0]].SubItems[0].Text &&
						this.parinte.PointTypeList.Items[i].SubItems[1].Text==
						this.puncteexistente.Items[this.puncteexistente.SelectedIndices[0]].SubItems[1].Text)
					{
						this.parinte.PointTypeList.Items.RemoveAt(i);
						break;
					}
				}
				// The selected row is read for deltip before it is removed on the next line, after
				// which SelectedIndices no longer points to it.
				parinte.deltip(this.puncteexistente.Items[this.puncteexistente.SelectedIndices[0]].SubItems[0].Text,this.puncteexistente.Items[this.puncteexistente.SelectedIndices[0]].SubItems[1].Text);
				this.puncteexistente.Items.RemoveAt(this.puncteexistente.SelectedIndices[0]);
				// File.CreateText truncates the file, so it ends up holding exactly the remaining
				// rows, one name and tab and id per line.
				using (StreamWriter SW1 =File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"image"+Path.DirectorySeparatorChar+"puncte_definite_centrale.txt"))
				{
					for (int i=0;i<puncteexistente.Items.Count;i++)
					{
						SW1.WriteLine(puncteexistente.Items[i].SubItems[0].Text+"\t"+puncteexistente.Items[i].SubItems[1].Text);SW1.Flush();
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
			this.Close();
		}
		#endregion

		private void xpButton5_Click(object sender, System.EventArgs e)
		{
			Import_Export_TipuriPuncte x=new Import_Export_TipuriPuncte(this);
			// The external list is filled from this form's rows and the internal list from
			// image/puncte_definite.txt.
			x.puncteexistente_ext.Items.Clear();
			for(int i=0;i<this.puncteexistente.Items.Count;i++)
				x.puncteexistente_ext.Items.Add(new ListViewItem(new string[]{this.puncteexistente.Items[i].SubItems[0].Text,this.puncteexistente.Items[i].SubItems[1].Text}));
			x.puncteexistente_int.Items.Clear();
			if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"image"+Path.DirectorySeparatorChar+"puncte_definite.txt")==true)
			{
				StreamReader SR1 =File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"image"+Path.DirectorySeparatorChar+"puncte_definite.txt");
				String S1;
				while ((S1=SR1.ReadLine())!=null)
				{
					// Each line needs at least one tab; a line without one makes vect[1] throw.
					string[] vect=S1.Split('\t');
					x.puncteexistente_int.Items.Add(new ListViewItem(new string[]{vect[0],vect[1]}));
				}
				SR1.Close();
			}
			else
			{
				MessageBox.Show("The puncte_definite.txt file was moved, removed or renamed unauthorised!");
				this.Close();
			}
			x.ShowDialog();
		}
	}
}
