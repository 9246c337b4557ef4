/*
 * A dialog that adds a new point type or edits an existing one. A point type is a name typed into
 * denumire, paired with a code shown in the hidden CodeLabel. The caller sets tipecran to "add" or
 * "edit" and, for edits, fostadenumire. On OK the form updates its owner's lists and the owner's
 * parent's lists, then overwrites image\puncte_definite.txt. A rename also rewrites clienti.txt.
 * The constructor translates control captions once, using tab-separated files in the config
 * folder. Nothing in this form sets CodeLabel; the Select button opens ListaPuncte and passes this
 * form to it.
 */
namespace SELNODEX
{
	using Joaqs.UI;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;

	public class Add_tippunct : Form
	{
		private XpButton xpButton1;

		private Label label1;

		private XpButton xpButton2;

		private XpButton xpButton3;

		internal PictureBox imagine;

		internal Label CodeLabel;

		internal InputTextBox denumire;

		/// <summary>
		/// Language name read from setari_curente.txt. While it stays "romana", the constructor
		/// translates nothing.
		/// </summary>
		internal string limbaj = "romana";

		/// <summary>
		/// Language number looked up in limbaje.txt for limbaj. It stays 0 for romana or an
		/// unlisted language, and 0 turns translation off.
		/// </summary>
		internal int index_limbaj = 0;

		/// <summary>
		/// Owning Tipuri_puncte. On OK its puncteexistente list is edited, along with tippunct,
		/// PointTypeList and listView1 on its own parinte.
		/// </summary>
		private Tipuri_puncte parinte = null;

		/// <summary>
		/// Any value other than "add" or "edit" makes OK validate the inputs and then just close.
		/// </summary>
		internal string tipecran = "";

		/// <summary>
		/// In edit mode this must hold the old name and old code joined by a tab, because both
		/// halves are indexed after the split.
		/// </summary>
		internal string fostadenumire = "";

		private Container components = null;

		public Add_tippunct(Tipuri_puncte parinte)
		{
			this.InitializeComponent();
			// Translation runs before parinte is assigned; it touches only this form's own
			// controls.
			this.setlanguage(0, "", "");
			this.parinte = parinte;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.imagine = new PictureBox();
			this.xpButton1 = new XpButton();
			this.denumire = new InputTextBox();
			this.label1 = new Label();
			this.xpButton2 = new XpButton();
			this.xpButton3 = new XpButton();
			this.CodeLabel = new Label();
			((ISupportInitialize)this.imagine).BeginInit();
			base.SuspendLayout();
			this.imagine.BackColor = Color.White;
			this.imagine.BorderStyle = BorderStyle.Fixed3D;
			this.imagine.Location = new Point(99, 0);
			this.imagine.Name = "imagine";
			this.imagine.Size = new Size(228, 200);
			this.imagine.SizeMode = PictureBoxSizeMode.StretchImage;
			this.imagine.TabIndex = 0;
			this.imagine.TabStop = false;
			this.xpButton1.Location = new Point(2, 6);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new Size(91, 24);
			this.xpButton1.TabIndex = 1;
			this.xpButton1.Text = "Select";
			this.xpButton1.Click += new EventHandler(this.xpButton1_Click);
			this.denumire.AllowPaste = true;
			this.denumire.BackColor = Color.PapayaWhip;
			this.denumire.Location = new Point(99, 202);
			this.denumire.Name = "denumire";
			this.denumire.Size = new Size(228, 20);
			this.denumire.TabIndex = 2;
			this.label1.Location = new Point(4, 204);
			this.label1.Name = "label1";
			this.label1.Size = new Size(98, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Name";
			this.xpButton2.Location = new Point(79, 226);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new Size(86, 24);
			this.xpButton2.TabIndex = 1;
			this.xpButton2.Text = "OK";
			this.xpButton2.Click += new EventHandler(this.xpButton2_Click);
			this.xpButton3.Location = new Point(167, 226);
			this.xpButton3.Name = "xpButton3";
			this.xpButton3.Size = new Size(86, 24);
			this.xpButton3.TabIndex = 1;
			this.xpButton3.Text = "Cancel";
			this.xpButton3.Click += new EventHandler(this.xpButton3_Click);
			this.CodeLabel.Location = new Point(214, 36);
			this.CodeLabel.Name = "cod";
			this.CodeLabel.Size = new Size(66, 16);
			this.CodeLabel.TabIndex = 4;
			this.CodeLabel.Visible = false;
			this.AutoScaleBaseSize = new Size(5, 13);
			this.BackColor = Color.Gainsboro;
			base.ClientSize = new Size(332, 253);
			base.Controls.Add(this.imagine);
			base.Controls.Add(this.denumire);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.xpButton1);
			base.Controls.Add(this.xpButton2);
			base.Controls.Add(this.xpButton3);
			base.Controls.Add(this.CodeLabel);
			base.Name = "Add_tippunct";
			this.Text = "Add point type";
			((ISupportInitialize)this.imagine).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Walks the whole control tree depth-first and replaces any text exactly equal to oldt
		/// with newt, including MenuStrip items and ListView column headers. For example,
		/// ProcessControls(this, "OK", "X") renames xpButton2.
		/// </summary>
		public void ProcessControls(Control ctrl, string oldt, string newt)
		{
			// The root's own text is checked too, so the form's title can be translated.
			if (ctrl.Text == oldt)
			{
				ctrl.Text = newt;
			}
			foreach (Control control in ctrl.Controls)
			{
				if (control.Text == oldt)
				{
					control.Text = newt;
				}
				// Control kinds are picked by a lowercase substring of the full type name rather
				// than by a type test.
				if (control.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
				{
					this.SetToolStripItems(((MenuStrip)control).Items, oldt, newt);
				}
				if (control.GetType().ToString().ToLower().IndexOf("listview") >= 0)
				{
					foreach (ColumnHeader column in ((ListView)control).Columns)
					{
						if (column.Text == oldt)
						{
							column.Text = newt;
						}
					}
				}
				this.ProcessControls(control, oldt, newt);
			}
		}

		/// <summary>
		/// Recursively renames menu items and their submenus. Entries that are not
		/// ToolStripMenuItem, such as separators, are skipped. Any exception is shown in a message
		/// box and ends the walk at that level.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
		{
			try
			{
				foreach (object toolStripMenuItem in dropDownItems)
				{
					ToolStripMenuItem toolStripMenuItem2 = toolStripMenuItem as ToolStripMenuItem;
					if (!(toolStripMenuItem2 == null))
					{
						if (toolStripMenuItem2.Text == oldt)
						{
							toolStripMenuItem2.Text = newt;
						}
						if (toolStripMenuItem2.HasDropDownItems)
						{
							this.SetToolStripItems(toolStripMenuItem2.DropDownItems, oldt, newt);
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// With tip 0, translates from the base column (field 3) of meniu.txt into the configured
		/// language. With any other tip, translates from language oldL to language newL, using both
		/// numbers from limbaje.txt.
		/// </summary>
		internal void setlanguage(int tip, string oldL, string newL)
		{
			if (tip == 0)
			{
				string[] value = new string[]
				{
					Directory.GetCurrentDirectory(),
					"\\",
					"config",
					"\\",
					"setari_curente.txt"
				};
				string path = string.Concat(value);
				if (File.Exists(path))
				{
					string[] value2 = new string[]
					{
						Directory.GetCurrentDirectory(),
						"\\",
						"config",
						"\\",
						"setari_curente.txt"
					};
					path = string.Concat(value2);
					StreamReader streamReader = File.OpenText(path);
					string text;
					while ((text = streamReader.ReadLine()) != null)
					{
						// The line must start with "Limbaj:" and have at least two more
						// characters. The rest is trimmed of spaces and tabs, so
						// "Limbaj:\tenglish" gives "english".
						if (text.IndexOf("Limbaj:") == 0 && text.Length > 8)
						{
							this.limbaj = text.Substring(7).Trim().Trim(new char[]
							{
								'\t'
							});
							if (this.limbaj != "romana")
							{
								string[] value3 = new string[]
								{
									Directory.GetCurrentDirectory(),
									"\\",
									"config",
									"\\",
									"limbaje.txt"
								};
								path = string.Concat(value3);
								if (File.Exists(path))
								{
									string[] value4 = new string[]
									{
										Directory.GetCurrentDirectory(),
										"\\",
										"config",
										"\\",
										"limbaje.txt"
									};
									path = string.Concat(value4);
									StreamReader streamReader2 = File.OpenText(path);
									string text2;
									while ((text2 = streamReader2.ReadLine()) != null)
									{
										string[] array = text2.Split(new char[]
										{
											'\t'
										});
										// A limbaje.txt line is a number, a tab, then a name. The
										// first matching line wins, and int.Parse throws on a
										// non-numeric number, which nothing here catches.
										if (array.Length > 1 && array[1] == this.limbaj)
										{
											this.index_limbaj = int.Parse(array[0]);
											break;
										}
									}
									streamReader2.Close();
								}
								// With index 0, path still names limbaje.txt, but the check below
								// also requires index_limbaj > 0, so nothing is translated.
								if (this.index_limbaj > 0)
								{
									string[] value6 = new string[]
									{
										Directory.GetCurrentDirectory(),
										"\\",
										"config",
										"\\",
										"meniu.txt"
									};
									path = string.Concat(value6);
								}
								if (this.index_limbaj > 0 && File.Exists(path))
								{
									string[] value7 = new string[]
									{
										Directory.GetCurrentDirectory(),
										"\\",
										"config",
										"\\",
										"meniu.txt"
									};
									path = string.Concat(value7);
									StreamReader streamReader3 = File.OpenText(path);
									string text3;
									while ((text3 = streamReader3.ReadLine()) != null)
									{
										string[] array2 = text3.Split(new char[]
										{
											'\t'
										});
										// A meniu.txt line with fewer than index_limbaj + 4
										// tab-separated fields is skipped. Field 3 is matched
										// against the current control text and field index_limbaj +
										// 3 replaces it, so language 1 reads field 4.
										if (array2.Length > this.index_limbaj + 3) this.ProcessControls(this, array2[3], array2[this.index_limbaj + 3]);
									}
									streamReader3.Close();
								}
							}
						}
					}
					streamReader.Close();
				}
				// tip 0 always stops here, whether or not any translation happened.
				return;
			}
			// Translating a language into itself would change nothing.
			if (oldL == newL)
			{
				return;
			}
			string[] value8 = new string[]
			{
				Directory.GetCurrentDirectory(),
				"\\",
				"config",
				"\\",
				"limbaje.txt"
			};
			string path2 = string.Concat(value8);
			if (!File.Exists(path2))
			{
				return;
			}
			string[] value9 = new string[]
			{
				Directory.GetCurrentDirectory(),
				"\\",
				"config",
				"\\",
				"limbaje.txt"
			};
			path2 = string.Concat(value9);
			StreamReader streamReader4 = File.OpenText(path2);
			string text4;
			int num = -1;
			int num2 = -1;
			while ((text4 = streamReader4.ReadLine()) != null)
			{
				string[] array3 = text4.Split(new char[]
				{
					'\t'
				});
				// The else-if is safe because equal oldL and newL already returned. For each name,
				// the last matching line wins.
				if (array3.Length > 1 && array3[1] == oldL)
				{
					num = int.Parse(array3[0]);
				}
				else if (array3.Length > 1 && array3[1] == newL)
				{
					num2 = int.Parse(array3[0]);
				}
			}
			streamReader4.Close();
			// If either language is missing from limbaje.txt, captions stay as they are.
			if (num < 0 || num2 < 0)
			{
				return;
			}
			string[] value10 = new string[]
			{
				Directory.GetCurrentDirectory(),
				"\\",
				"config",
				"\\",
				"meniu.txt"
			};
			if (!File.Exists(string.Concat(value10)))
			{
				return;
			}
			string[] value11 = new string[]
			{
				Directory.GetCurrentDirectory(),
				"\\",
				"config",
				"\\",
				"meniu.txt"
			};
			string path3 = string.Concat(value11);
			StreamReader streamReader5 = File.OpenText(path3);
			string text5;
			while ((text5 = streamReader5.ReadLine()) != null)
			{
				string[] array4 = text5.Split(new char[]
				{
					'\t'
				});
				// With num = 1 and num2 = 2, a line needs more than 5 fields, and field 4 is
				// replaced by field 5.
				if (array4.Length > Math.Max(num, num2) + 3) this.ProcessControls(this, array4[num + 3], array4[num2 + 3]);
			}
			streamReader5.Close();
		}

		/// <summary>
		/// Cancel closes without touching the owner's lists or any file.
		/// </summary>
		private void xpButton3_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void xpButton1_Click(object sender, EventArgs e)
		{
			try
			{
				// The selection dialog is modal and owned by this form; any exception it throws is
				// swallowed.
				new ListaPuncte(this).ShowDialog(this);
			}
			catch
			{
			}
		}

		private void xpButton2_Click(object sender, EventArgs e)
		{
			// Every early return below leaves the dialog open so the user can correct the input.
			if (this.CodeLabel.Text.Length < 1)
			{
				MessageBox.Show("Nu ati selectat nici o imagine");
				return;
			}
			// The trimmed name is written back to the box, so later comparisons and saves use it.
			this.denumire.Text = this.denumire.Text.Trim();
			if (this.denumire.Text.Length < 1)
			{
				MessageBox.Show("Nu ati ales nici o denumire pentru acest punct");
				return;
			}
			if (this.tipecran == "add")
			{
				// Add mode rejects a name or a code that already exists in puncteexistente; the
				// other lists are not checked.
				for (int i = 0; i < this.parinte.puncteexistente.Items.Count; i++)
				{
					if (this.parinte.puncteexistente.Items[i].SubItems[0].Text == this.denumire.Text)
					{
						MessageBox.Show("Exista deja un tip de punct cu aceasta denumire!");
						return;
					}
					if (this.parinte.puncteexistente.Items[i].SubItems[1].Text == this.CodeLabel.Text)
					{
						MessageBox.Show("Exista deja un tip de punct cu aceasta imagine atasata:\r\n\r\n\t" + this.parinte.puncteexistente.Items[i].SubItems[0].Text);
						return;
					}
				}
				// The same type goes into three lists: puncteexistente, the parent's tippunct
				// (name only) and PointTypeList.
				this.parinte.puncteexistente.Items.Add(new ListViewItem(new string[]
				{
					this.denumire.Text,
					this.CodeLabel.Text
				}));
				this.parinte.parinte.tippunct.Items.Add(this.denumire.Text);
				this.parinte.parinte.PointTypeList.Items.Add(new ListViewItem(new string[]
				{
					this.denumire.Text,
					this.CodeLabel.Text
				}));
				string[] value = new string[]
				{
					Directory.GetCurrentDirectory(),
					"\\",
					"image",
					"\\",
					"puncte_definite.txt"
				};
				// File.CreateText overwrites the file, so every row of PointTypeList is rewritten as
				// name, tab, code.
				using (StreamWriter streamWriter = File.CreateText(string.Concat(value)))
				{
					// The file is rebuilt from PointTypeList with explicit CRLF line ends and a
					// flush after each row.
					for (int j = 0; j < this.parinte.parinte.PointTypeList.Items.Count; j++)
					{
						streamWriter.Write(this.parinte.parinte.PointTypeList.Items[j].SubItems[0].Text + "\t" + this.parinte.parinte.PointTypeList.Items[j].SubItems[1].Text + "\r\n");
						streamWriter.Flush();
					}
				}
			}
			else if (this.tipecran == "edit")
			{
				string[] array = this.fostadenumire.Split(new char[]
				{
					'\t'
				});
				// The two conditions keep the edited type from clashing with itself: keeping the
				// old name or old code is always allowed.
				for (int k = 0; k < this.parinte.puncteexistente.Items.Count; k++)
				{
					if (array[0] != this.denumire.Text && this.parinte.puncteexistente.Items[k].SubItems[0].Text == this.denumire.Text)
					{
						MessageBox.Show("Exista deja un tip de punct cu aceasta denumire!");
						return;
					}
					if (array[1] != this.CodeLabel.Text && this.parinte.puncteexistente.Items[k].SubItems[1].Text == this.CodeLabel.Text)
					{
						MessageBox.Show("Exista deja un tip de punct cu aceasta imagine atasata:\r\n\r\n\t" + this.parinte.puncteexistente.Items[k].SubItems[0].Text);
						return;
					}
				}
				// Only the first row matching both the old name and the old code is updated.
				for (int l = 0; l < this.parinte.puncteexistente.Items.Count; l++)
				{
					if (this.parinte.puncteexistente.Items[l].SubItems[0].Text == array[0] && this.parinte.puncteexistente.Items[l].SubItems[1].Text == array[1])
					{
						this.parinte.puncteexistente.Items[l].SubItems[0].Text = this.denumire.Text;
						this.parinte.puncteexistente.Items[l].SubItems[1].Text = this.CodeLabel.Text;
						break;
					}
				}
				for (int m = 0; m < this.parinte.parinte.PointTypeList.Items.Count; m++)
				{
					if (this.parinte.parinte.PointTypeList.Items[m].SubItems[0].Text == array[0] && this.parinte.parinte.PointTypeList.Items[m].SubItems[1].Text == array[1])
					{
						this.parinte.parinte.PointTypeList.Items[m].SubItems[0].Text = this.denumire.Text;
						this.parinte.parinte.PointTypeList.Items[m].SubItems[1].Text = this.CodeLabel.Text;
						break;
					}
				}
				// tippunct holds names only, so only a rename needs to touch it.
				if (array[0] != this.denumire.Text)
				{
					for (int n = 0; n < this.parinte.parinte.tippunct.Items.Count; n++)
					{
						if (this.parinte.parinte.tippunct.Items[n].ToString() == array[0])
						{
							this.parinte.parinte.tippunct.Items[n] = this.denumire.Text;
							break;
						}
					}
				}
				string[] value2 = new string[]
				{
					Directory.GetCurrentDirectory(),
					"\\",
					"image",
					"\\",
					"puncte_definite.txt"
				};
				// Edit mode rebuilds the file from puncteexistente, while add mode rebuilds it
				// from PointTypeList; both lists received the same change above.
				using (StreamWriter streamWriter2 = File.CreateText(string.Concat(value2)))
				{
					for (int num = 0; num < this.parinte.puncteexistente.Items.Count; num++)
					{
						streamWriter2.WriteLine(this.parinte.puncteexistente.Items[num].SubItems[0].Text + "\t" + this.parinte.puncteexistente.Items[num].SubItems[1].Text);
						streamWriter2.Flush();
					}
				}
				// A rename is carried into column 8 of every listView1 row that held the old name.
				// clienti.txt is then rewritten with columns 0 to 20 tab-separated, so every row
				// must have at least 21 subitems.
				if (array[0] != this.denumire.Text)
				{
					for (int num2 = 0; num2 < this.parinte.parinte.listView1.Items.Count; num2++)
					{
						if (this.parinte.parinte.listView1.Items[num2].SubItems[8].Text == array[0])
						{
							this.parinte.parinte.listView1.Items[num2].SubItems[8].Text = this.denumire.Text;
						}
					}
					string[] value3 = new string[]
					{
						Directory.GetCurrentDirectory(),
						"\\",
						"clienti.txt"
					};
					using (StreamWriter streamWriter3 = File.CreateText(string.Concat(value3)))
					{
						for (int num3 = 0; num3 < this.parinte.parinte.listView1.Items.Count; num3++)
						{
							streamWriter3.WriteLine(this.parinte.parinte.listView1.Items[num3].SubItems[0].Text + "\t" + this.parinte.parinte.listView1.Items[num3].SubItems[1].Text + "\t" + this.parinte.parinte.listView1.Items[num3].SubItems[2].Text + "\t" + this.parinte.parinte.listView1.Items[num3].SubItems[3].Text + "\t" + this.parinte.parinte.listView1.Items[num3].SubItems[4].Text + "\t" + this.parinte.parinte.listView1.Items[num3].SubItems[5].Text + "\t" + this.parinte.parinte.listView1.Items[num3].SubItems[6].Text + "\t" + this.parinte.parinte.listView1.Items[num3].SubItems[7].Text + "\t" + this.parinte.parinte.listView1.Items[num3].SubItems[8].Text + "\t" + this.parinte.parinte.listView1.Items[num3].SubItems[9].Text + "\t" + this.parinte.parinte.listView1.Items[num3].SubItems[10].Text + "\t" + this.parinte.parinte.listView1.Items[num3].SubItems[11].Text + "\t" + this.parinte.parinte.listView1.Items[num3].SubItems[12].Text + "\t" + this.parinte.parinte.listView1.Items[num3].SubItems[13].Text + "\t" + this.parinte.parinte.listView1.Items[num3].SubItems[14].Text + "\t" + this.parinte.parinte.listView1.Items[num3].SubItems[15].Text + "\t" + this.parinte.parinte.listView1.Items[num3].SubItems[16].Text + "\t" + this.parinte.parinte.listView1.Items[num3].SubItems[17].Text + "\t" + this.parinte.parinte.listView1.Items[num3].SubItems[18].Text + "\t" + this.parinte.parinte.listView1.Items[num3].SubItems[19].Text + "\t" + this.parinte.parinte.listView1.Items[num3].SubItems[20].Text);
							streamWriter3.Flush();
						}
					}
				}
			}
			// Reached after a successful add, a successful edit, or an unknown mode.
			base.Close();
		}
	}
}
