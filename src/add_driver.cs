/*
 * A small Windows Forms dialog that takes a nume, a prenume and an RFID text, adds them as a row
 * to the parent form's drivers list view and rewrites soferi.txt with every row of that list. At
 * construction, setlanguage(0,...) translates the designer texts: it reads the current language
 * from config/setari_curente.txt, finds that language's column in limbaje.txt, and passes text
 * pairs from meniu.txt to ProcessControls. ProcessControls applies each pair across the control
 * tree, menu items and list view headers. Exit closes the dialog and selects the matching row in
 * the parent list.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SELNODEX
{
	public class add_driver : Form
	{
		private Joaqs.UI.XpButton button15;
		private Joaqs.UI.XpButton button16;
		private Label label1;
		private Label label2;
		private TextBox nume;
		private TextBox prenume;
		private Label label3;
		private TextBox rfid;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Language name read from setari_curente.txt; the default "romana" skips translation
		/// entirely.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Column offset of the chosen language in meniu.txt, taken from limbaje.txt; while it
		/// stays 0, no translation is applied.
		/// </summary>
		internal int index_limbaj=0;
		/// <summary>
		/// Both button handlers use parinte.drivers, so the form needs a non-null parent.
		/// </summary>
		private FP parinte=null;

		public add_driver(FP parinte)
		{
			InitializeComponent();
			// Can run before parinte is assigned, because setlanguage only touches this form's own
			// controls.
			setlanguage(0,"","");
			this.parinte=parinte;
		}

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

		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.button15 = new Joaqs.UI.XpButton();
			this.button16 = new Joaqs.UI.XpButton();
			this.label1 = new Label();
			this.label2 = new Label();
			this.nume = new TextBox();
			this.prenume = new TextBox();
			this.label3 = new Label();
			this.rfid = new TextBox();
			this.SuspendLayout();
			// 
			// button15
			// 
			this.button15.BackColor = System.Drawing.Color.LightGray;
			this.button15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button15.ForeColor = System.Drawing.Color.Black;
			this.button15.Location = new System.Drawing.Point(61, 78);
			this.button15.Name = "button15";
			this.button15.Size = new System.Drawing.Size(88, 22);
			this.button15.TabIndex = 3;
			this.button15.Text = "Save";
			this.button15.UseVisualStyleBackColor = false;
			this.button15.Click += new System.EventHandler(this.button15_Click);
			// 
			// button16
			// 
			this.button16.BackColor = System.Drawing.Color.LightGray;
			this.button16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button16.ForeColor = System.Drawing.Color.Black;
			this.button16.Location = new System.Drawing.Point(150, 78);
			this.button16.Name = "button16";
			this.button16.Size = new System.Drawing.Size(88, 22);
			this.button16.TabIndex = 2;
			this.button16.Text = "Exit";
			this.button16.UseVisualStyleBackColor = false;
			this.button16.Click += new System.EventHandler(this.button16_Click);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(0, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(81, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "Name";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(0, 30);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(81, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "First name";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nume
			// 
			this.nume.BackColor = System.Drawing.Color.PapayaWhip;
			this.nume.ForeColor = System.Drawing.Color.Black;
			this.nume.Location = new System.Drawing.Point(86, 4);
			this.nume.Name = "nume";
			this.nume.Size = new System.Drawing.Size(202, 20);
			this.nume.TabIndex = 5;
			// 
			// prenume
			// 
			this.prenume.BackColor = System.Drawing.Color.PapayaWhip;
			this.prenume.ForeColor = System.Drawing.Color.Black;
			this.prenume.Location = new System.Drawing.Point(86, 28);
			this.prenume.Name = "prenume";
			this.prenume.Size = new System.Drawing.Size(202, 20);
			this.prenume.TabIndex = 5;
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Location = new System.Drawing.Point(0, 54);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(81, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "RFID";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// rfid
			// 
			this.rfid.BackColor = System.Drawing.Color.PapayaWhip;
			this.rfid.ForeColor = System.Drawing.Color.Black;
			this.rfid.Location = new System.Drawing.Point(86, 52);
			this.rfid.Name = "rfid";
			this.rfid.Size = new System.Drawing.Size(202, 20);
			this.rfid.TabIndex = 5;
			// 
			// add_driver
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(290, 101);
			this.ControlBox = false;
			this.Controls.Add(this.nume);
			this.Controls.Add(this.rfid);
			this.Controls.Add(this.prenume);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button15);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.button16);
			this.Controls.Add(this.label2);
			this.Name = "add_driver";
			this.Text = "Add driver";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		/// <summary>
		/// Walks the tree depth-first and replaces any text exactly equal to oldt with newt;
		/// matching is whole-string and case-sensitive. Menu strips hand their items to
		/// SetToolStripItems, and list views have their column headers checked as well.
		/// </summary>
		public void ProcessControls(Control ctrl,string oldt,string newt){
			if (ctrl.Text==oldt)
					ctrl.Text=newt;
			foreach (Control c in ctrl.Controls){
				if (c.Text==oldt)
					c.Text=newt;
				if (c.GetType().ToString().ToLower().IndexOf("menustrip")>=0){
					this.SetToolStripItems(((MenuStrip)c).Items,oldt,newt);
				}
				if (c.GetType().ToString().ToLower().IndexOf("listview")>=0){
					foreach (ColumnHeader ch in ((ListView)c).Columns){
						if (ch.Text==oldt)
							ch.Text=newt;
					}
				}
				this.ProcessControls(c,oldt,newt);
			}
		}
		/// <summary>
		/// Recurses into submenus and changes only ToolStripMenuItem entries, so other item types
		/// keep their text. Any exception is shown in a message box instead of being passed on.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems,string oldt,string newt)
		{
			try
			{
				foreach (object o in dropDownItems)
				{
					ToolStripMenuItem item = o as ToolStripMenuItem;
					if (item != null)
					{
						if (item.Text==oldt)
							item.Text=newt;
						if (item.HasDropDownItems)
						{
							this.SetToolStripItems(item.DropDownItems,oldt,newt);
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,"SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		internal void setlanguage(int tip,string oldL,string newL){
			if (tip==0){
				if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"setari_curente.txt")){
					System.IO.StreamReader sr=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"setari_curente.txt");
					string line=null;
					while ((line=sr.ReadLine())!=null){
						// Length>8 requires at least two characters after the 7-character prefix.
						// For example, "Limbaj: abc" gives limbaj "abc".
						if (line.IndexOf("Limbaj:")==0 && line.Length>8){
							this.limbaj=line.Substring(7).Trim().Trim('\t');
							if (this.limbaj!="romana"){
								if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt")){
									System.IO.StreamReader srl=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt");
									string linel=null;
									string[]arrl=null;
									while ((linel=srl.ReadLine())!=null){
										arrl=linel.Split('\t');
										// Each limbaje.txt line is index, tab, name. The first
										// line whose name matches sets index_limbaj, and int.Parse
										// throws if that index is not numeric.
										if (arrl.Length>1 && arrl[1]==this.limbaj){
											this.index_limbaj=int.Parse(arrl[0]);
											break;
										}
									}
									srl.Close();
								}
								// A language that was not found, or that maps to 0, leaves the
								// designer texts unchanged.
								if (this.index_limbaj>0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt")){
									System.IO.StreamReader sr2=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt");
									string line2=null;
									string[]arr=null;
									while ((line2=sr2.ReadLine())!=null){
										arr=line2.Split('\t');
										// Column 3 holds the text the designer sets; column
										// index_limbaj+3 holds the same label in the chosen
										// language. A line with fewer columns is skipped.
										if (arr.Length>index_limbaj+3)
											this.ProcessControls(this,arr[3],arr[index_limbaj+3]);
									}
									sr2.Close();
								}
							}
						}
					}
					sr.Close();
				}
			}
			else{
				// Switches text from oldL to newL. Both are looked up in limbaje.txt, and if
				// either is not found its index stays -1 and nothing changes. Example: old=0 and
				// nou=2 replace each arr2[3] text with arr2[5], but only on lines with more than 5
				// columns.
				if (oldL!=newL){
					if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt")){
						System.IO.StreamReader sr=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt");
						string line=null;
						string[]arr=null;
						int old=-1;
						int nou=-1;
						while ((line=sr.ReadLine())!=null){
							arr=line.Split('\t');
							if (arr.Length>1 && arr[1]==oldL)
								old=int.Parse(arr[0]);
							else
								if (arr.Length>1 && arr[1]==newL)
									nou=int.Parse(arr[0]);
						}
						sr.Close();
						if (old>=0 && nou>=0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt")){
							System.IO.StreamReader sr2=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt");
							string line2=null;
							string[]arr2=null;
							while ((line2=sr2.ReadLine())!=null){
								arr2=line2.Split('\t');
								if (arr2.Length > Math.Max(old, nou) + 3) this.ProcessControls(this,arr2[old+3],arr2[nou+3]);
							}
							sr2.Close();
						}
					}
				}
			}
		}

		private void button15_Click(object sender, EventArgs e)
		{
			// The trimmed text is written back to the boxes, so the empty check, the duplicate
			// check and the saved row all see the same value.
			this.nume.Text=this.nume.Text.Trim();
			this.prenume.Text=this.prenume.Text.Trim();
			if (this.nume.Text.Length<1)
				MessageBox.Show("Nu ati introdus nimic la nume");
			else
				if (this.prenume.Text.Length<1)
					MessageBox.Show("Nu ati introdus nimic la prenume");
				else{
					// A duplicate means the same nume and prenume, compared exactly against the
					// first two columns; RFID is not compared.
					for (int i=0;i<this.parinte.drivers.Items.Count;i++)
						if (this.nume.Text==this.parinte.drivers.Items[i].SubItems[0].Text && this.prenume.Text==this.parinte.drivers.Items[i].SubItems[1].Text){
							MessageBox.Show("Exista deja un sofer cu acelasi nume si acelasi prenume");
							return;
						}
					this.parinte.drivers.Items.Add(new ListViewItem(new string[]{this.nume.Text,this.prenume.Text,this.rfid.Text}));
					// CreateText empties soferi.txt and then writes every list row, including the
					// new one, as tab-separated columns in list order. The dialog stays open
					// afterwards.
					System.IO.StreamWriter sw = System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"soferi.txt");
					try{
						for (int i=0;i<this.parinte.drivers.Items.Count;i++)
						{
							sw.WriteLine(this.parinte.drivers.Items[i].SubItems[0].Text+"\t"+this.parinte.drivers.Items[i].SubItems[1].Text+"\t"+this.parinte.drivers.Items[i].SubItems[2].Text);
							sw.Flush();
						}
					}finally
					{
						sw.Dispose();
					}
				}
		}

		private void button16_Click(object sender, EventArgs e)
		{
			this.Close();
			// Although Close has already run, the handler keeps working on the parent list. It
			// selects the first row matching the current nume and prenume, such as a driver just
			// saved.
			for (int i=0;i<this.parinte.drivers.Items.Count;i++)
				if (this.nume.Text==this.parinte.drivers.Items[i].SubItems[0].Text && this.prenume.Text==this.parinte.drivers.Items[i].SubItems[1].Text)
				{
					this.parinte.drivers.Items[i].Selected=true;
					break;
				}
			// SelectedItems[0] is the first selected row in list order, which may be a row
			// selected earlier rather than the one just set.
			if (this.parinte.drivers.SelectedItems.Count>0)
				this.parinte.drivers.SelectedItems[0].EnsureVisible();
			this.parinte.drivers.Focus();
			this.parinte.drivers.Refresh();
		}
	}
}
