/*
 * Dialog for editing the driver row currently selected in the drivers list of the object passed to
 * the constructor. At construction it translates its own captions using the config files in the
 * working directory. Save trims and checks the name fields and rejects a name pair that another
 * row already uses. It then writes the values into the selected row and rewrites soferi.txt from
 * every row. Save and Exit both read SelectedItems[0], so a row must stay selected while the
 * dialog is open.
 */
using System;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Net.Mail;
using System.IO;

//customcontrol
using Joaqs.UI;





namespace SELNODEX
{
	public class edit_driver : System.Windows.Forms.Form
	{
		private Joaqs.UI.XpButton button15;
		private Joaqs.UI.XpButton button16;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		internal System.Windows.Forms.TextBox nume;
		internal System.Windows.Forms.TextBox prenume;
		private System.Windows.Forms.Label label3;
		internal System.Windows.Forms.TextBox rfid;


		/********** Limba de afisare *************/
		internal string limbaj = "romana";

		/** Index-ul limbajului curent **/
		internal int index_limbaj = 0;

		/// <summary>
		/// Stays null until the constructor assigns it; both button handlers dereference it.
		/// </summary>
		private FP parinte=null;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public edit_driver(FP parinte)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Called before parinte is set, which is fine because setlanguage never uses it; with
			// tip 0 the two language arguments are ignored.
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
            this.button15 = new Joaqs.UI.XpButton();
            this.button16 = new Joaqs.UI.XpButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.nume = new System.Windows.Forms.TextBox();
            this.prenume = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.rfid = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // button15
            // 
            this.button15.BackColor = System.Drawing.Color.LightGray;
            this.button15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button15.ForeColor = System.Drawing.Color.Black;
            this.button15.Location = new System.Drawing.Point(68, 77);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(84, 22);
            this.button15.TabIndex = 3;
            this.button15.Text = "Save";
            this.button15.UseVisualStyleBackColor = false;
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // button16
            // 
            this.button16.BackColor = System.Drawing.Color.LightGray;
            this.button16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button16.ForeColor = System.Drawing.Color.Black;
            this.button16.Location = new System.Drawing.Point(152, 77);
            this.button16.Name = "button16";
            this.button16.Size = new System.Drawing.Size(84, 22);
            this.button16.TabIndex = 2;
            this.button16.Text = "Exit";
            this.button16.UseVisualStyleBackColor = false;
            this.button16.Click += new System.EventHandler(this.button16_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.LightGray;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Name";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.LightGray;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(4, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "First name";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nume
            // 
            this.nume.BackColor = System.Drawing.Color.PapayaWhip;
            this.nume.ForeColor = System.Drawing.Color.Black;
            this.nume.Location = new System.Drawing.Point(112, 2);
            this.nume.Name = "nume";
            this.nume.Size = new System.Drawing.Size(190, 20);
            this.nume.TabIndex = 5;
            // 
            // prenume
            // 
            this.prenume.BackColor = System.Drawing.Color.PapayaWhip;
            this.prenume.ForeColor = System.Drawing.Color.Black;
            this.prenume.Location = new System.Drawing.Point(112, 24);
            this.prenume.Name = "prenume";
            this.prenume.Size = new System.Drawing.Size(190, 20);
            this.prenume.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.LightGray;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(4, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "RFID";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rfid
            // 
            this.rfid.BackColor = System.Drawing.Color.PapayaWhip;
            this.rfid.ForeColor = System.Drawing.Color.Black;
            this.rfid.Location = new System.Drawing.Point(112, 46);
            this.rfid.Name = "rfid";
            this.rfid.Size = new System.Drawing.Size(190, 20);
            this.rfid.TabIndex = 5;
            // 
            // edit_driver
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(304, 109);
            this.ControlBox = false;
            this.Controls.Add(this.nume);
            this.Controls.Add(this.rfid);
            this.Controls.Add(this.prenume);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button15);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.button16);
            this.Controls.Add(this.label2);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "edit_driver";
            this.Text = "Edit driver";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		//modifica text
		public void ProcessControls(Control ctrl,string oldt,string newt)
		{
			// Exact, case-sensitive match replacement applied to this control and then to its
			// whole child tree by recursion; menu items and list view column headers are handled
			// separately because they are not in Controls.
			if(ctrl.Text==oldt) ctrl.Text=newt;
			foreach(Control c in ctrl.Controls)
			{
				if(c.Text == oldt) c.Text=newt;

				if(c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
					SetToolStripItems(((MenuStrip)c).Items,oldt,newt);
				
				if(c.GetType().ToString().ToLower().IndexOf("listview")>=0)
					foreach(ColumnHeader n in ((ListView)c).Columns) if(n.Text == oldt) n.Text=newt;
				ProcessControls(c,oldt,newt); 
			}		
		}

		/// <summary>
		/// Only ToolStripMenuItem entries are renamed, and their drop-downs are walked recursively;
		/// any exception is shown in a message box instead of being thrown to the caller.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems,string oldt,string newt)
		{
			try
			{
				foreach (object item in dropDownItems)
				{
					ToolStripMenuItem tsmi = item as ToolStripMenuItem;
					if (tsmi != null)
					{
						if(tsmi.Text == oldt) tsmi.Text=newt;
						if (tsmi.HasDropDownItems) SetToolStripItems(tsmi.DropDownItems,oldt,newt);
					}
				}
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message,"SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Error);
				
			}
		}

		/// <summary>
		/// With tip 0 the captions go from the base language to the language saved in
		/// setari_curente.txt; with any other tip they go from oldL to newL, using the column
		/// indexes listed in limbaje.txt.
		/// </summary>
		internal void setlanguage(int tip,string oldL,string newL)
		{
			//alegem setarile
			if(tip==0)
			{
				//setarile generale curente
				if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt"))
				{
					StreamReader sr5 = File.OpenText(Directory.GetCurrentDirectory()
						+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
					string s5=null;

					while ((s5=sr5.ReadLine())!=null)
					{
						//limbajul
						if(s5.IndexOf("Limbaj:")==0 && s5.Length>8)
						{
							// Substring(7) drops the "Limbaj:" prefix, so "Limbaj:\tenglish"
							// yields "english" after trimming.
							limbaj=s5.Substring(7).Trim().Trim(new Char[] {'\t'});
							// "romana" is the language the designer captions are written in, so no
							// translation is needed.
							if(limbaj!="romana")
							{
								// citim lista cu  limbaje
							
								if(File.Exists(Directory.GetCurrentDirectory()+
									Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+
									"limbaje.txt"))
								{
									StreamReader sr3 = File.OpenText(Directory.GetCurrentDirectory()+
										Path.DirectorySeparatorChar+"config"+
										Path.DirectorySeparatorChar+"limbaje.txt");
									string s3=null;
									string[] sor3=null;
							
									while ((s3=sr3.ReadLine())!=null)
									{
										sor3=s3.Split(new Char[] {'\t'});
										// limbaje.txt lines are "index<TAB>name"; the first
										// matching name wins, and a non-numeric index makes
										// int.Parse throw.
										if(sor3.Length>1 && sor3[1]==limbaj)
										{
											index_limbaj=int.Parse(sor3[0]);
											break;
										}
									}
									sr3.Close();
								}

								// Index 0 means the base column itself, so translation runs only
								// for a positive index.
								if(index_limbaj>0 && File.Exists(Directory.GetCurrentDirectory()+
									Path.DirectorySeparatorChar+"config"+
									Path.DirectorySeparatorChar+"meniu.txt"))
								{
									StreamReader sr4 = File.OpenText(Directory.GetCurrentDirectory()
										+Path.DirectorySeparatorChar+"config"+
										Path.DirectorySeparatorChar+"meniu.txt");
									string s4=null;
									string[] sor4=null;
							
									while((s4=sr4.ReadLine())!=null)
									{
										sor4=s4.Split(new Char[] {'\t'});
										// Each line of meniu.txt is tab-separated; column 3 holds
										// the base-language text and column index_limbaj+3 the
										// translation. Example: with index_limbaj 2 the text in
										// column 3 is replaced by column 5. A line with too few
										// columns is skipped.
										if (sor4.Length > index_limbaj + 3) ProcessControls(this,sor4[3],sor4[index_limbaj+3]);
									}
									sr4.Close();
								}
							}
						}
					}
					sr5.Close();
				}
			}
			//setarile anterioare si cele curente
			else
			{
				// The same language on both sides would replace every text with itself, so the
				// work is skipped.
				if(oldL!=newL)
				{
					// citim lista cu  limbaje
					if(File.Exists(Directory.GetCurrentDirectory()+
						Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+
						"limbaje.txt"))
					{
						StreamReader sr6 = File.OpenText(Directory.GetCurrentDirectory()+
							Path.DirectorySeparatorChar+"config"+
							Path.DirectorySeparatorChar+"limbaje.txt");
						string s6=null;
						string[] sor6=null;
						string[] s7=null;
						// -1 marks "not found"; both languages must be listed in limbaje.txt
						// before meniu.txt is read.
						int oldli=-1,newli=-1;

						while ((s6=sr6.ReadLine())!=null)
						{
							s7=s6.Split(new Char[] {'\t'});
							
							if(s7.Length>1 && s7[1]==oldL)
							{
								oldli=int.Parse(s7[0]);
							}
							else
								if(s7.Length>1 && s7[1]==newL)
							{
								newli=int.Parse(s7[0]);
							}
						}
						sr6.Close();

						if(oldli>=0 && newli>=0 && File.Exists(Directory.GetCurrentDirectory()+
							Path.DirectorySeparatorChar+"config"+
							Path.DirectorySeparatorChar+"meniu.txt"))
						{
							StreamReader sr7 = File.OpenText(Directory.GetCurrentDirectory()
								+Path.DirectorySeparatorChar+"config"+
								Path.DirectorySeparatorChar+"meniu.txt");
							string s8=null;
							string[] sor8=null;
							
							while((s8=sr7.ReadLine())!=null)
							{
								sor8=s8.Split(new Char[] {'\t'});
								// For example, with oldli 1 and newli 0, each text equal to column
								// 4 becomes column 3's value. Lines too short for either column
								// are skipped.
								if (sor8.Length > Math.Max(oldli, newli) + 3) ProcessControls(this,sor8[oldli+3],sor8[newli+3]);
							}
							sr7.Close();
						}
					}
				}
			}
			
		}


		/// <summary>
		/// RFID is saved as typed, without trimming or checks; only name and first name must be
		/// non-empty.
		/// </summary>
		private void button15_Click(object sender, System.EventArgs e)
		{
			nume.Text=nume.Text.Trim();
			prenume.Text=prenume.Text.Trim();

			if(nume.Text.Length<1)
			{
				MessageBox.Show("Nu ati introdus nimic la nume");
				return;
			}
			if(prenume.Text.Length<1)
			{
				MessageBox.Show("Nu ati introdus nimic la prenume");
				return;
			}
			

			for(int i=0;i<parinte.drivers.Items.Count;i++)
			{
				// The selected row is excluded so that saving it unchanged does not count as a
				// duplicate; the comparison is exact and case-sensitive.
				if(!parinte.drivers.Items[i].Equals(parinte.drivers.SelectedItems[0]))
					if(nume.Text==parinte.drivers.Items[i].SubItems[0].Text
						&& prenume.Text==parinte.drivers.Items[i].SubItems[1].Text)
					{
						MessageBox.Show("Exista deja un sofer cu acelasi nume si acelasi prenume");
						return;
					}
			}

			//salvam modificarile
			parinte.drivers.SelectedItems[0].SubItems[0].Text=nume.Text;
			parinte.drivers.SelectedItems[0].SubItems[1].Text=prenume.Text;
			parinte.drivers.SelectedItems[0].SubItems[2].Text=rfid.Text;

			// CreateText truncates soferi.txt in the working directory, and the whole list is then
			// written back as one tab-separated line per row. The dialog stays open after saving.
			StreamWriter sw=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+
				"soferi.txt");

			try
			{
				for(int i=0;i<parinte.drivers.Items.Count;i++)
				{
					sw.WriteLine(parinte.drivers.Items[i].SubItems[0].Text+"\t"+
						parinte.drivers.Items[i].SubItems[1].Text+"\t"+
						parinte.drivers.Items[i].SubItems[2].Text);
					sw.Flush();
				}
			}
			finally
			{
				if(sw!=null) sw.Close();
			}
					
		}

		/// <summary>
		/// Closes the dialog, then gives focus back to the list and scrolls the edited row into
		/// view.
		/// </summary>
		private void button16_Click(object sender, System.EventArgs e)
		{
			Close();
			parinte.drivers.Focus();
			parinte.drivers.SelectedItems[0].EnsureVisible();

		}
	}
}
