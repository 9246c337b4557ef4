/*
 * A dialog that creates or edits a central point type, pairing the name typed into denumire with
 * an image code held in the hidden codeLabel. The constructor localizes captions through
 * setlanguage, which maps a language name to a column index through config/limbaje.txt, then swaps
 * captions listed in config/meniu.txt by walking the control tree with ProcessControls and
 * SetToolStripItems. The OK handler branches on tipecran. In "add" mode it rejects duplicates,
 * appends the pair to the owner's list and to lists on the owner's parent, and rewrites
 * image/puncte_definite_centrale.txt. In "edit" mode it renames the pair recorded in fostadenumire
 * in those lists and the file; when the name changed, it also renames it in the client list and
 * rewrites clienti_centrali.txt.
 */
namespace SELNODEX
{
	public class Add_tippunct_centrale : System.Windows.Forms.Form
	{
		private Joaqs.UI.XpButton xpButton1;
		private System.Windows.Forms.Label label1;
		private Joaqs.UI.XpButton xpButton2;
		private Joaqs.UI.XpButton xpButton3;
		internal System.Windows.Forms.PictureBox imagine;

		/// <summary>
		/// Not shown to the user. Its text is the image code that the OK handler requires and
		/// stores beside the name.
		/// </summary>
		internal System.Windows.Forms.Label codeLabel;
		internal Joaqs.UI.InputTextBox denumire;
        /// <summary>
        /// Language name read from setari_curente.txt. The default "romana" means captions are left
        /// as designed.
        /// </summary>
        internal string limbaj="romana";
        /// <summary>
        /// Language column index from limbaje.txt. It stays 0 when the language isn't found, and 0
        /// turns caption translation off.
        /// </summary>
        internal int index_limbaj=0;
		/// <summary>
		/// Owner form. The OK handler reads its puncteexistente list and reaches through
		/// parinte.parinte to the other lists.
		/// </summary>
		private Tipuri_puncte_centrale parinte=null;
		/// <summary>
		/// Mode for the OK handler, "add" or "edit". Any other value makes OK just close the form.
		/// </summary>
		internal string tipecran="";
		/// <summary>
		/// In edit mode, the original entry as "name&lt;TAB&gt;code". It must contain a tab, or the
		/// split in the OK handler leaves no second field to index.
		/// </summary>
		internal string fostadenumire="";
		private System.ComponentModel.Container components = null;
		
		public Add_tippunct_centrale(Tipuri_puncte_centrale parinte)
		{
            // Required for Windows Form Designer support
            InitializeComponent();
			// Translation runs after InitializeComponent so that the captions exist to be matched.
			// Passing 0 reads the saved language, and the two strings are unused on that path.
			setlanguage(0,"","");

            this.parinte = parinte;
        }

        #region Windows Form Designer generated code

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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.imagine = new System.Windows.Forms.PictureBox();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.denumire = new Joaqs.UI.InputTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.xpButton2 = new Joaqs.UI.XpButton();
			this.xpButton3 = new Joaqs.UI.XpButton();
			this.codeLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.imagine)).BeginInit();
			this.SuspendLayout();
			// 
			// imagine
			// 
			this.imagine.BackColor = System.Drawing.Color.White;
			this.imagine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.imagine.Location = new System.Drawing.Point(95, 0);
			this.imagine.Name = "imagine";
			this.imagine.Size = new System.Drawing.Size(228, 200);
			this.imagine.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imagine.TabIndex = 0;
			this.imagine.TabStop = false;
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(2, 6);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(87, 24);
			this.xpButton1.TabIndex = 1;
			this.xpButton1.Text = "Select";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// denumire
			// 
			this.denumire.AllowPaste = true;
			this.denumire.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(229)));
			this.denumire.Location = new System.Drawing.Point(95, 202);
			this.denumire.Name = "denumire";
			this.denumire.Size = new System.Drawing.Size(228, 20);
			this.denumire.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 204);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(86, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Name";
			// 
			// xpButton2
			// 
			this.xpButton2.Location = new System.Drawing.Point(84, 226);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(79, 24);
			this.xpButton2.TabIndex = 1;
			this.xpButton2.Text = "OK";
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			// 
			// xpButton3
			// 
			this.xpButton3.Location = new System.Drawing.Point(164, 226);
			this.xpButton3.Name = "xpButton3";
			this.xpButton3.Size = new System.Drawing.Size(79, 24);
			this.xpButton3.TabIndex = 1;
			this.xpButton3.Text = "Cancel";
			this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
			// 
			// codeLabel
			// 
			this.codeLabel.Location = new System.Drawing.Point(214, 36);
			this.codeLabel.Name = "codeLabel";
			this.codeLabel.Size = new System.Drawing.Size(66, 16);
			this.codeLabel.TabIndex = 4;
			this.codeLabel.Visible = false;
			// 
			// Add_tippunct_centrale
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(326, 253);
			this.Controls.Add(this.imagine);
			this.Controls.Add(this.denumire);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.xpButton1);
			this.Controls.Add(this.xpButton2);
			this.Controls.Add(this.xpButton3);
			this.Controls.Add(this.codeLabel);
			this.Name = "Add_tippunct_centrale";
			this.Text = "Add central point type";
			((System.ComponentModel.ISupportInitialize)(this.imagine)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
/// <summary>
/// Replaces every caption exactly equal to oldt with newt, depth first, across ctrl, its
/// descendants, the items of any MenuStrip and ListView column headers. Each child is compared here
/// and again as ctrl in the recursive call. The second test changes nothing new, because a replaced
/// text no longer matches unless oldt equals newt.
/// </summary>
public void ProcessControls(System.Windows.Forms.Control ctrl, string oldt, string newt)
		{
			if (ctrl.Text == oldt)
			{
				ctrl.Text = newt;
			}

			foreach (System.Windows.Forms.Control ctl in ctrl.Controls)
			{
				if (ctl.Text == oldt)
				{
					ctl.Text = newt;
				}

				// Menu strips and list views are detected by the lower-cased runtime type name, so
				// any control whose type name contains these words takes this branch.
				if (ctl.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
				{
					this.SetToolStripItems(((System.Windows.Forms.MenuStrip)ctl).Items, oldt, newt);
				}

				if (ctl.GetType().ToString().ToLower().IndexOf("listview") >= 0)
				{
					foreach (System.Windows.Forms.ColumnHeader header in ((System.Windows.Forms.ListView)ctl).Columns)
					{
						if (header.Text == oldt)
						{
							header.Text = newt;
						}
					}
				}

				ProcessControls(ctl, oldt, newt);
			}
		}

		/// <summary>
		/// Renames only ToolStripMenuItem entries and recurses into their drop-downs; other item
		/// kinds are skipped. Any exception is shown in a message box titled with the method name
		/// instead of propagating to the caller.
		/// </summary>
		private void SetToolStripItems(System.Windows.Forms.ToolStripItemCollection dropDownItems, string oldt, string newt)
		{
			try
			{
				foreach (object item in dropDownItems)
				{
					System.Windows.Forms.ToolStripMenuItem it = item as System.Windows.Forms.ToolStripMenuItem;
					if (it != null)
					{
						if (it.Text == oldt)
						{
							it.Text = newt;
						}

						if (it.HasDropDownItems == true)
						{
							SetToolStripItems(it.DropDownItems, oldt, newt);
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "SetToolStripItems", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}

			return;
		}
				/// <summary>
				/// With tip 0 it loads the saved language and translates from the base column.
				/// Otherwise it translates captions from language oldL to newL. Every config path
				/// is built from the current working directory.
				/// </summary>
				internal void setlanguage(int tip, string oldL, string newL)
		{
			if (tip == 0)
			{
				if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "setari_curente.txt") == true)
				{
					System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "setari_curente.txt");
					string input = null;
					while ((input = sr.ReadLine()) != null)
					{
						// The line must start with "Limbaj:" and be at least 9 characters long.
						// For "Limbaj: abc", Substring(7) gives " abc", which is trimmed to "abc".
						if (input.IndexOf("Limbaj:") == 0 && input.Length > 8)
						{
							limbaj = input.Substring(7).Trim().Trim('\t');
							if (limbaj != "romana")
							{
								if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt") == true)
								{
									System.IO.StreamReader sr1 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt");
									string input1 = null;
									string[] sect;
									while ((input1 = sr1.ReadLine()) != null)
									{
										// limbaje.txt rows are tab separated, with the numeric
										// index in column 0 and the language name in column 1. The
										// first matching row wins, and int.Parse throws if that
										// index isn't an integer.
										sect = input1.Split('\t');
										if (sect.Length > 1)
										{
											if (sect[1] == limbaj)
											{
												index_limbaj = int.Parse(sect[0]);
												break;
											}
										}
									}
									sr1.Close();
								}

								// Skipped when the language wasn't found and the index is still 0,
								// so an unknown name leaves the designer captions.
								if ((index_limbaj > 0) && (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt") == true))
								{
									System.IO.StreamReader sr1 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt");
									string input1 = null;
									string[] sect;
									while ((input1 = sr1.ReadLine()) != null)
									{
										sect = input1.Split('\t');
										// In meniu.txt, column 3 holds the base label and column
										// index+3 holds its translation. For example, index_limbaj
										// 2 reads column 5, so a row with fewer than 6 fields is skipped.
										if (sect.Length > index_limbaj + 3)
										{
											if (sect.Length > index_limbaj + 3) ProcessControls(this, sect[3], sect[index_limbaj + 3]);
										}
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
				// A request for the same language does nothing. Both indices start at -1, and a
				// language missing from the file leaves its index there, which blocks the
				// meniu.txt pass below.
				if (oldL != newL)
				{
					if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt") == true)
					{
						System.IO.StreamReader sr1 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt");
						string input1 = null;
						string[] sect;
						int index_vechi = -1;
						int index_nou = -1;
						while ((input1 = sr1.ReadLine()) != null)
						{
							sect = input1.Split('\t');
							if (sect.Length > 1)
							{
								// Rows are tested for oldL first. Since oldL differs from newL
								// here, the else branch still catches the newL row.
								if (sect[1] == oldL)
								{
									index_vechi = int.Parse(sect[0]);
								}
								else
								{
									if (sect[1] == newL)
									{
										index_nou = int.Parse(sect[0]);
									}
								}
							}
						}
						sr1.Close();

						if ((index_vechi >= 0) && (index_nou >= 0) && (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt") == true))
						{
							System.IO.StreamReader sr11 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt");
							string input11 = null;
							string[] sect11;
							while ((input11 = sr11.ReadLine()) != null)
							{
								sect11 = input11.Split('\t');
								// The row must reach the larger of the two columns. For example,
								// old index 1 and new index 2 need at least 6 fields and map
								// column 4 to column 5.
								if (sect11.Length > System.Math.Max(index_vechi, index_nou) + 3)
								{
									if (sect11.Length > System.Math.Max(index_vechi, index_nou) + 3) ProcessControls(this, sect11[index_vechi + 3], sect11[index_nou + 3]);
								}
							}
							sr11.Close();
						}
					}
				}
			}
		}
		/// <summary>
		/// Cancel closes the form without touching the owner's lists or files.
		/// </summary>
		private void xpButton3_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Opens the image picker modally, with this form passed to its constructor. Any
				// exception from creating or showing it is discarded.
				ListaPuncte_centrale i=new ListaPuncte_centrale(this);
				i.ShowDialog(this);
			}
			catch{}
		}

		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			// An image code is required before the name is even checked.
			if (this.codeLabel.Text.Length<1)
			{
				System.Windows.Forms.MessageBox.Show("Nu ati selectat nici o imagine");
				return;
			}

			// The trimmed name is written back, so the duplicate checks and the saved entry both
			// use the trimmed form.
			this.denumire.Text=this.denumire.Text.Trim();
			if (this.denumire.Text.Length<1)
			{
				System.Windows.Forms.MessageBox.Show("Nu ati ales nici o denumire pentru acest punct");
				return;
			}
			
			if (this.tipecran=="add")
			{
				// Each row of the owner's list holds the name in sub-item 0 and the image code in
				// sub-item 1, and both must be unique. The first clash aborts with a message and
				// leaves the form open.
				for (int d=0;d<this.parinte.puncteexistente.Items.Count;d++)
				{
					if (this.parinte.puncteexistente.Items[d].SubItems[0].Text==this.denumire.Text)
					{
						System.Windows.Forms.MessageBox.Show("Exista deja un tip de punct cu aceasta denumire!");
						return;
					}
	
					if (this.parinte.puncteexistente.Items[d].SubItems[1].Text==this.codeLabel.Text)
					{
						System.Windows.Forms.MessageBox.Show("Exista deja un tip de punct cu aceasta imagine atasata:\r\n\r\n\t"+this.parinte.puncteexistente.Items[d].SubItems[0].Text);
						return;
					}
				}

				// The new pair goes to four places in turn: the owner's list, then tippunct,
				// PointTypeList and addtip on the owner's parent.
				this.parinte.puncteexistente.Items.Add(new System.Windows.Forms.ListViewItem(new string[]{this.denumire.Text,this.codeLabel.Text}));

				this.parinte.parinte.tippunct.Items.Add(this.denumire.Text);
				this.parinte.parinte.PointTypeList.Items.Add(new System.Windows.Forms.ListViewItem(new string[]{this.denumire.Text,this.codeLabel.Text}));
				this.parinte.parinte.addtip(this.denumire.Text,this.codeLabel.Text);						

				// CreateText overwrites the file, which is rebuilt from PointTypeList as
				// name<TAB>code lines with CRLF endings.
				using (System.IO.StreamWriter f=System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"image"+System.IO.Path.DirectorySeparatorChar+"puncte_definite_centrale.txt"))
				{
					for (int d=0;d<this.parinte.parinte.PointTypeList.Items.Count;d++)
					{					
						f.Write(this.parinte.parinte.PointTypeList.Items[d].SubItems[0].Text+"\t"+this.parinte.parinte.PointTypeList.Items[d].SubItems[1].Text+"\r\n");
						f.Flush();
					}
				}
			}
			else
			{
				if (this.tipecran=="edit")
				{
					// param[0] is the old name and param[1] the old image code.
					string[] param=this.fostadenumire.Split('\t');

					for (int d=0;d<this.parinte.puncteexistente.Items.Count;d++)
					{
						// The name clash test runs only when the name changed, since otherwise the
						// entry's own row would match; the code test works the same way. Example:
						// renaming "A" with code c1 to "B" with c1 checks names only.
						if (param[0]!=this.denumire.Text)
						{
							if (this.parinte.puncteexistente.Items[d].SubItems[0].Text==this.denumire.Text)
							{
								System.Windows.Forms.MessageBox.Show("Exista deja un tip de punct cu aceasta denumire!");
								return;
							}
						}
	
						if (param[1]!=this.codeLabel.Text)
						{						
							if (this.parinte.puncteexistente.Items[d].SubItems[1].Text==this.codeLabel.Text)
							{
								System.Windows.Forms.MessageBox.Show("Exista deja un tip de punct cu aceasta imagine atasata:\r\n\r\n\t"+this.parinte.puncteexistente.Items[d].SubItems[0].Text);
								return;
							}
						}
					}
					// Only the first row matching both the old name and the old code is updated,
					// first in the owner's list and then in PointTypeList.
					for (int d=0;d<this.parinte.puncteexistente.Items.Count;d++)
					{
						if (this.parinte.puncteexistente.Items[d].SubItems[0].Text==param[0] && this.parinte.puncteexistente.Items[d].SubItems[1].Text==param[1])
						{
							this.parinte.puncteexistente.Items[d].SubItems[0].Text=this.denumire.Text;
							this.parinte.puncteexistente.Items[d].SubItems[1].Text=this.codeLabel.Text;	
							break;
						}
					}

					for (int d=0;d<this.parinte.parinte.PointTypeList.Items.Count;d++)
					{
						if (this.parinte.parinte.PointTypeList.Items[d].SubItems[0].Text==param[0] && this.parinte.parinte.PointTypeList.Items[d].SubItems[1].Text==param[1])
						{	
							this.parinte.parinte.PointTypeList.Items[d].SubItems[0].Text=this.denumire.Text;
							this.parinte.parinte.PointTypeList.Items[d].SubItems[1].Text=this.codeLabel.Text;	
							break;
						}
					}

					// tippunct holds bare names, so it needs updating only when the name changed.
					if (param[0]!=this.denumire.Text)
					{
						for (int d=0;d<this.parinte.parinte.tippunct.Items.Count;d++)
						{
							if (this.parinte.parinte.tippunct.Items[d].ToString()==param[0])
							{
								this.parinte.parinte.tippunct.Items[d]=this.denumire.Text;
								break;
							}
						}
					}
                    
					this.parinte.parinte.edittip(param[0],param[1],this.denumire.Text,this.codeLabel.Text);						

					// In edit mode the file is rebuilt from the owner's list, not from
					// PointTypeList, again as one name<TAB>code line per row.
					using (System.IO.StreamWriter f=System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"image"+System.IO.Path.DirectorySeparatorChar+"puncte_definite_centrale.txt"))
					{
						for (int d=0;d<this.parinte.puncteexistente.Items.Count;d++)
						{					
							f.WriteLine(this.parinte.puncteexistente.Items[d].SubItems[0].Text+"\t"+this.parinte.puncteexistente.Items[d].SubItems[1].Text);
							f.Flush();
						}
					}

					// Sub-item 8 of each client row holds its point type name, and every row with
					// the old name is renamed. clienti_centrali.txt in the working directory is
					// then rewritten with sub-items 0 through 20, tab separated, so each row needs
					// at least 21 sub-items.
					if (param[0]!=this.denumire.Text)
					{
						for (int d=0;d<this.parinte.parinte.listView1.Items.Count;d++)
						{
							if (this.parinte.parinte.listView1.Items[d].SubItems[8].Text==param[0])
							{
								this.parinte.parinte.listView1.Items[d].SubItems[8].Text=this.denumire.Text;
							}
						}
						using (System.IO.StreamWriter f=System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti_centrali.txt"))
						{
							for (int d=0;d<this.parinte.parinte.listView1.Items.Count;d++)
							{					
								f.WriteLine(this.parinte.parinte.listView1.Items[d].SubItems[0].Text+"\t"+this.parinte.parinte.listView1.Items[d].SubItems[1].Text+"\t"+this.parinte.parinte.listView1.Items[d].SubItems[2].Text+"\t"+this.parinte.parinte.listView1.Items[d].SubItems[3].Text+"\t"+
									this.parinte.parinte.listView1.Items[d].SubItems[4].Text+"\t"+this.parinte.parinte.listView1.Items[d].SubItems[5].Text+"\t"+this.parinte.parinte.listView1.Items[d].SubItems[6].Text+"\t"+this.parinte.parinte.listView1.Items[d].SubItems[7].Text+"\t"+
									this.parinte.parinte.listView1.Items[d].SubItems[8].Text+"\t"+this.parinte.parinte.listView1.Items[d].SubItems[9].Text+"\t"+this.parinte.parinte.listView1.Items[d].SubItems[10].Text+"\t"+this.parinte.parinte.listView1.Items[d].SubItems[11].Text+"\t"+
									this.parinte.parinte.listView1.Items[d].SubItems[12].Text+
									"\t"+this.parinte.parinte.listView1.Items[d].SubItems[13].Text+"\t"+this.parinte.parinte.listView1.Items[d].SubItems[14].Text+"\t"+this.parinte.parinte.listView1.Items[d].SubItems[15].Text+"\t"+this.parinte.parinte.listView1.Items[d].SubItems[16].Text+"\t"+
									this.parinte.parinte.listView1.Items[d].SubItems[17].Text+"\t"+this.parinte.parinte.listView1.Items[d].SubItems[18].Text+"\t"+this.parinte.parinte.listView1.Items[d].SubItems[19].Text+"\t"+this.parinte.parinte.listView1.Items[d].SubItems[20].Text);

								f.Flush();
							}
						}
					}
				}
			}

			// Reached after a successful add or edit, or straight away when tipecran is neither
			// mode.
			this.Close();
		}
	}
}
