/*
 * Shows one item's name, unit, quantity, value per unit and details in a small dialog, and lets
 * the user edit the last three. Clicking Save checks the edited values and writes them back into
 * the selected row of the parent form's listView1. At construction, setlanguage reads the current
 * language from config/setari_curente.txt. Unless that language is "romana", it relabels the
 * controls using a column from config/meniu.txt, whose number it looks up in config/limbaje.txt.
 * ProcessControls does the relabeling by walking the control tree and replacing exact text
 * matches, including menu items and list view column headers.
 */
using System.ComponentModel;
using System;
using System.Windows.Forms;
using System.Net.Mail;
using System.Drawing;
using System.Net.Mime;
using System.Security;
using GlacialComponents.Controls;
using Microsoft.Win32;
using System.IO;
using Joaqs.UI;

namespace SELNODEX
{
	/// <summary>
	/// Descriere detaliata obiect central
	/// </summary>
	public class detobiect_central : System.Windows.Forms.Form
	{
		/// <summary>
		/// Read-only boxes with fixed captions act as labels on the left; their texts are what the
		/// language tables match against.
		/// </summary>
		private Joaqs.UI.InputTextBox inputTextBox1;
		private Joaqs.UI.InputTextBox inputTextBox3;
		private Joaqs.UI.InputTextBox inputTextBox5;
		private Joaqs.UI.InputTextBox inputTextBox6;
		private Joaqs.UI.InputTextBox inputTextBox10;
		private Joaqs.UI.XpButton xpButton1;
		private Joaqs.UI.XpButton xpButton2;
		/// <summary>
		/// Value boxes: denumire and um are read-only, while cantitate, valoare and detalii are
		/// editable and get a distinct background color.
		/// </summary>
		internal Joaqs.UI.InputTextBox denumire;
		internal Joaqs.UI.InputTextBox um;
		internal Joaqs.UI.InputTextBox valoare;
		internal Joaqs.UI.InputTextBox cantitate;
		internal Joaqs.UI.InputTextBox detalii;
		/// <summary>
		/// limbaj defaults to "romana", which setlanguage treats as needing no relabeling;
		/// index_limbaj stays 0 until a matching line in limbaje.txt sets it.
		/// </summary>
		internal string limbaj= "romana";
		internal int index_limbaj=0;
		/// <summary>
		/// Must be non-null and have a selected row in listView1 before Save is clicked, because
		/// xpButton1_Click reads SelectedItems[0] directly.
		/// </summary>
		internal detstoc_central parinte = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public detobiect_central(detstoc_central parinte)
		{
			InitializeComponent();

			// Runs after InitializeComponent so the designer captions exist to be matched and
			// replaced.
			setlanguage(0, "", "");

			this.parinte = parinte;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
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
			this.inputTextBox1.Size = new System.Drawing.Size(201, 20);
			this.inputTextBox1.TabIndex = 0;
			this.inputTextBox1.Text = "Denumire";
			// 
			// denumire
			// 
			this.denumire.Location = new System.Drawing.Point(206, 16);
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
			this.inputTextBox3.Size = new System.Drawing.Size(201, 20);
			this.inputTextBox3.TabIndex = 0;
			this.inputTextBox3.Text = "Unitate de masura";
			// 
			// um
			// 
			this.um.Location = new System.Drawing.Point(206, 40);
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
			this.inputTextBox5.Size = new System.Drawing.Size(201, 20);
			this.inputTextBox5.TabIndex = 0;
			this.inputTextBox5.Text = "Valoare/unitate";
			// 
			// inputTextBox6
			// 
			this.inputTextBox6.Location = new System.Drawing.Point(2, 64);
			this.inputTextBox6.Name = "inputTextBox6";
			this.inputTextBox6.ReadOnly = true;
			this.inputTextBox6.Size = new System.Drawing.Size(201, 20);
			this.inputTextBox6.TabIndex = 0;
			this.inputTextBox6.Text = "Cantitate";
			// 
			// valoare
			// 
			this.valoare.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(229)));
			this.valoare.Location = new System.Drawing.Point(206, 88);
			this.valoare.Name = "valoare";
			this.valoare.Size = new System.Drawing.Size(216, 20);
			this.valoare.TabIndex = 0;
			// 
			// cantitate
			// 
			this.cantitate.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(229)));
			this.cantitate.Location = new System.Drawing.Point(206, 64);
			this.cantitate.Name = "cantitate";
			this.cantitate.Size = new System.Drawing.Size(216, 20);
			this.cantitate.TabIndex = 0;
			// 
			// detalii
			// 
			this.detalii.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(229)));
			this.detalii.Location = new System.Drawing.Point(206, 112);
			this.detalii.Name = "detalii";
			this.detalii.Size = new System.Drawing.Size(216, 20);
			this.detalii.TabIndex = 0;
			// 
			// inputTextBox10
			// 
			this.inputTextBox10.Location = new System.Drawing.Point(2, 112);
			this.inputTextBox10.Name = "inputTextBox10";
			this.inputTextBox10.ReadOnly = true;
			this.inputTextBox10.Size = new System.Drawing.Size(201, 20);
			this.inputTextBox10.TabIndex = 0;
			this.inputTextBox10.Text = "Detalii";
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(77, 138);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(128, 24);
			this.xpButton1.TabIndex = 1;
			this.xpButton1.Text = "Save";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// xpButton2
			// 
			this.xpButton2.Location = new System.Drawing.Point(206, 138);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(128, 24);
			this.xpButton2.TabIndex = 1;
			this.xpButton2.Text = "Close";
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			// 
			// detobiect_central
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(424, 169);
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
			this.Name = "detobiect_central";
			this.Text = "Detalii situatie obiect";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		/// <summary>
		/// Matches whole texts only, starting with ctrl itself and recursing into every child.
		/// Types are detected by a lowercase substring of the full type name, and the cast that
		/// follows assumes the control really is a MenuStrip or ListView.
		/// </summary>
		public void ProcessControls(System.Windows.Forms.Control ctrl, String oldt, String newt)
		{
			if(ctrl.Text == oldt)
			{
				ctrl.Text = newt;
			}

			foreach(Control x in ctrl.Controls)
			{
				if(x.Text == oldt)
				{
					x.Text = newt;
				}

				if(x.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
				{
					SetToolStripItems(((System.Windows.Forms.MenuStrip)x).Items, oldt, newt);
				}

				if(x.GetType().ToString().ToLower().IndexOf("listview") >= 0)
				{
					foreach(ColumnHeader ch in ((System.Windows.Forms.ListView)x).Columns)
					{
						if(ch.Text == oldt)
						{
							ch.Text = newt;
						}
					}
				}

				ProcessControls(x, oldt, newt);
			}
		}

		/// <summary>
		/// Non-menu items such as separators fail the as-cast and are skipped. Any exception is
		/// shown in a message box rather than passed to the caller.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems, String oldt, String newt)
		{
			try
			{
				foreach (var item in dropDownItems)
				{
					var t = item as ToolStripMenuItem;

					if (t != null)
					{
						if(t.Text == oldt)
						{
							t.Text = newt;
						}

						if (t.HasDropDownItems)
						{
							this.SetToolStripItems(t.DropDownItems, oldt, newt);
						}
					}
				}
			}
			catch(Exception c)
			{
				MessageBox.Show(c.Message,"SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// With tip 0, loads the saved language at startup and ignores oldL and newL; any other tip
		/// switches the labels directly from oldL to newL.
		/// </summary>
		internal void setlanguage(Int32 tip, String oldL, String newL)
		{
			if(tip == 0)
			{
				if(System.IO.File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "setari_curente.txt") == true)
				{
					StreamReader f = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "setari_curente.txt");
					string s;
			
					while((s = f.ReadLine()) != null)
					{				
						// Requires at least two characters after "Limbaj:". The name is the rest
						// of the line, trimmed of spaces and tabs, so "Limbaj:\tenglish" gives
						// "english".
						if(s.IndexOf("Limbaj:") == 0 && s.Length > 8)
						{
							limbaj = s.Substring(7).Trim().Trim('\t');
							if(limbaj != "romana")
							{
								if(System.IO.File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt"))
								{
									StreamReader sf = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt");
									string ss;
									string[] sw;
			
									while((ss = sf.ReadLine()) != null)
									{				
										// limbaje.txt lines are number, tab, name; the first line
										// whose name matches sets index_limbaj, and a non-numeric
										// number makes Int32.Parse throw.
										sw = ss.Split('\t');
										if(sw.Length > 1 && sw[1] == limbaj)
										{
											index_limbaj = Int32.Parse(sw[0]);
											break;
										}
									}

									sf.Close();
								}
								// An index of 0 means no language matched, so no relabeling
								// happens.
								if(index_limbaj > 0 && System.IO.File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt") == true)
								{
									StreamReader sf = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt");
									string ss;
									string[] sw;
			
									while((ss = sf.ReadLine()) != null)
									{				
										sw = ss.Split('\t');
										// Each meniu.txt line holds tab-separated labels whose
										// language columns start at index 3; index_limbaj + 3
										// picks the translation. For example, index 2 reads column
										// 5. A line with too few columns is skipped.
										if(sw.Length > index_limbaj + 3)
										{
											if (sw.Length > index_limbaj + 3) ProcessControls(this, sw[3], sw[index_limbaj + 3]);
										}
									}

									sf.Close();
								
								}
							}
						}
					}
					f.Close();
				}
			}
			else
			{
				// Equal names make this a no-op.
				if(oldL != newL)
				{	
					if(System.IO.File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt"))
					{
						StreamReader sf = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt");
						string ss;
						string[] sw;
						Int32 oldLi = -1;
						Int32 newLi = -1;
		
						while((ss = sf.ReadLine()) != null)
						{				
							sw = ss.Split('\t');
							// Because of the else-if, a line whose name matches oldL is never also
							// checked against newL; an index left at -1 skips the relabeling
							// below.
							if(sw.Length > 1 && sw[1] == oldL)
							{
								oldLi = Int32.Parse(sw[0]);
							}
							else
								if(sw.Length > 1 && sw[1] == newL)
							{
								newLi = Int32.Parse(sw[0]);
							}
						}

						sf.Close();

						if(oldLi >= 0 && newLi >= 0 && System.IO.File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt") == true)
						{
							StreamReader sff = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt");
							string sss;
							string[] sww;
			
							while((sss = sff.ReadLine()) != null)
							{				
								sww = sss.Split('\t');
								// Column oldLi + 3 holds the text currently shown and column newLi
								// + 3 its replacement; for example, oldLi 1 and newLi 2 map column
								// 4 to column 5, so the line needs at least 6 columns.
								if (sww.Length > Math.Max(oldLi, newLi) + 3) ProcessControls(this, sww[oldLi + 3], sww[newLi + 3]);
							}

							sff.Close();

						}
					}
				}
			}
		}

		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			// Checks run in order, and each failure shows a message and returns, leaving the
			// parent row unchanged.
			Int32 i=0;
			Double v=0;

			cantitate.Text = cantitate.Text.Trim();
			valoare.Text = valoare.Text.Trim();

			try
			{
				// Only integers in the current culture's format are accepted, so "2.5" is
				// rejected; zero passes the check below.
				i = Int32.Parse(cantitate.Text);
			}
			catch
			{
				MessageBox.Show("Cantitatea trebuie sa fie numar intreg");
				return;
			}
			if(i < 0)
			{
				MessageBox.Show("Cantitatea trebuie sa fie mai mare sau egala cu 0");
				return;
			}

			try
			{
				// The parsed v only validates the text; the trimmed text itself is what gets
				// stored.
				v = Double.Parse(valoare.Text);
			}
			catch
			{
				MessageBox.Show("Valoarea trebuie sa fie numar");
				return;
			}

			if(detalii.Text.IndexOf("#") >= 0)
			{
				MessageBox.Show("Detaliile nu trebuie sa contina caracterul `#`");
				return;
			}
		
			if(detalii.Text.IndexOf("~") >= 0)
			{
				MessageBox.Show("Detaliile nu trebuie sa contina caracterul `~`");
				return;
			}


			// Writes into subitems 2 to 4 of the first selected row; the dialog stays open after
			// saving.
			this.parinte.listView1.SelectedItems[0].SubItems[2].Text = cantitate.Text;
			this.parinte.listView1.SelectedItems[0].SubItems[3].Text = valoare.Text;
			this.parinte.listView1.SelectedItems[0].SubItems[4].Text = detalii.Text;
		}

		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
