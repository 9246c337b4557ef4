/*
 * A dialog that renames the geofence selected in its parent form. It shows the current name
 * read-only and takes a new one, which must be non-empty, differ from every entry in the parent's
 * geofence list and be valid as a file name. On save it rebuilds that list with the new name and
 * moves the geofence's files on disk. At construction it translates its own captions using text
 * files in a config folder under the current working directory. The file moves use oldnume's text,
 * which nothing in this file sets.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.IO;
using System.Resources;
using GlacialComponents.Controls;
using Joaqs.UI;
namespace SELNODEX
{
	/// <summary>
	/// Summary description for rengeof.
	/// </summary>
	public class rengeof : System.Windows.Forms.Form
	{
		private Joaqs.UI.InputTextBox inputTextBox2;
		private Joaqs.UI.XpButton xpButton1;
		private Joaqs.UI.XpButton xpButton2;
		private Joaqs.UI.InputTextBox inputTextBox1;
		/// <summary>
		/// Read-only box whose text names the files moved on save; it stays empty unless set from
		/// outside this file.
		/// </summary>
		internal Joaqs.UI.InputTextBox oldnume;
		internal Joaqs.UI.InputTextBox newnume;
		/// <summary>
		/// Current language name; "romana" is the base language that the captions are written in.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Column offset of the current language in meniu.txt; 0 means no translation is applied.
		/// </summary>
		internal int index_limbaj=0;
		/// <summary>
		/// The parent form; its cbx_geof list and cbx_harta map name are read and changed on save.
		/// </summary>
		internal geof parinte=null;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public rengeof(geof parinte)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Runs after InitializeComponent because it replaces captions of controls that must
            // already exist, and before parinte is set, so it must not touch the parent.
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
            oldnume = new InputTextBox();
            inputTextBox2 = new InputTextBox();
            xpButton1 = new XpButton();
            xpButton2 = new XpButton();
            inputTextBox1 = new InputTextBox();
            newnume = new InputTextBox();
            SuspendLayout();
            // 
            // oldnume
            // 
            oldnume.BackColor = System.Drawing.Color.PapayaWhip;

            oldnume.Location = new System.Drawing.Point(143, 4);
            oldnume.Name = "oldnume";
            oldnume.ReadOnly = true;
            oldnume.Size = new System.Drawing.Size(226, 20);
            oldnume.TabIndex = 0;
            // 
            // inputTextBox2
            // 
            inputTextBox2.Location = new System.Drawing.Point(2, 4);
            inputTextBox2.Name = "inputTextBox2";
            inputTextBox2.ReadOnly = true;
            inputTextBox2.Size = new System.Drawing.Size(140, 20);
            inputTextBox2.TabIndex = 1;
            inputTextBox2.Text = "Old name";
            // 
            // xpButton1
            // 
            xpButton1.Location = new System.Drawing.Point(185, 52);
            xpButton1.Name = "xpButton1";
            xpButton1.Size = new System.Drawing.Size(102, 24);
            xpButton1.TabIndex = 2;
            xpButton1.Text = "Cancel";
            xpButton1.Click += new System.EventHandler(xpButton1_Click);
            // 
            // xpButton2
            // 
            xpButton2.Location = new System.Drawing.Point(83, 52);
            xpButton2.Name = "xpButton2";
            xpButton2.Size = new System.Drawing.Size(102, 24);
            xpButton2.TabIndex = 2;
            xpButton2.Text = "Save";
            xpButton2.Click += new System.EventHandler(xpButton2_Click);
            // 
            // inputTextBox1
            // 
            inputTextBox1.Location = new System.Drawing.Point(2, 28);
            inputTextBox1.Name = "inputTextBox1";
            inputTextBox1.ReadOnly = true;
            inputTextBox1.Size = new System.Drawing.Size(140, 20);
            inputTextBox1.TabIndex = 1;
            inputTextBox1.Text = "New name";
            // 
            // newnume
            // 
            newnume.BackColor = System.Drawing.Color.PapayaWhip;

            newnume.Location = new System.Drawing.Point(143, 28);
            newnume.Name = "newnume";
            newnume.Size = new System.Drawing.Size(226, 20);
            newnume.TabIndex = 0;
            // 
            // rengeof
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            BackColor = System.Drawing.Color.Gainsboro;
            ClientSize = new System.Drawing.Size(371, 79);
            Controls.Add(xpButton1);
            Controls.Add(inputTextBox2);
            Controls.Add(oldnume);
            Controls.Add(xpButton2);
            Controls.Add(inputTextBox1);
            Controls.Add(newnume);
            Name = "rengeof";
            Text = "Rename a geofence";
            ResumeLayout(false);
            PerformLayout();

		}
		#endregion
        /// <summary>
        /// Recursively replaces every caption exactly equal to oldt, covering this control, each
        /// child, menu strip items and list view column headers. Types are matched by a
        /// case-insensitive search of the full type name.
        /// </summary>
        public void ProcessControls(Control ctrl, string oldt, string newt)
		{
			if(ctrl.Text==oldt)
			{
				ctrl.Text=newt;
			}
			foreach (Control ctrlChild in ctrl.Controls)
			{
				if(ctrlChild.Text==oldt) 
				{
					ctrlChild.Text=newt;
				}
				if(ctrlChild.GetType().ToString().ToLower().IndexOf("menustrip")>-1)
				{
					SetToolStripItems(((System.Windows.Forms.MenuStrip)ctrlChild).Items,oldt,newt );
				}
				if(ctrlChild.GetType().ToString().ToLower().IndexOf("listview")>-1)
				{
					foreach(ColumnHeader ch in ((System.Windows.Forms.ListView)ctrlChild).Columns)
					{
						if(ch.Text==oldt) ch.Text=newt;
					}
				}
				ProcessControls(ctrlChild,oldt,newt);
			}
		}
		/// <summary>
		/// Walks only ToolStripMenuItem entries, recursing into their drop-downs. Any exception is
		/// shown in a message box instead of being thrown to the caller.
		/// </summary>
		private void  SetToolStripItems(System.Windows.Forms.ToolStripItemCollection dropDownItems,string oldt,string newt) 
		{
			try
			{
				foreach(object item in dropDownItems) 
				{
					ToolStripMenuItem menuItem = item as ToolStripMenuItem;
					if(menuItem != null)
					{
						if(menuItem.Text==oldt) menuItem.Text=newt;
						if(menuItem.HasDropDownItems)
							SetToolStripItems(menuItem.DropDownItems,oldt,newt);
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// tip 0 applies the saved language at startup. Any other value switches the captions from
		/// language oldL to newL.
		/// </summary>
		internal void setlanguage(int tip,string oldL,string newL)
		{
			if(tip==0)	//setari initiale
			{
				if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt"))
				{
					StreamReader srd=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
					string s=null;
					while((s=srd.ReadLine())!=null)
					{
						// The key must start the line and leave at least two characters after it.
						// For "Limbaj:\tenglish", Substring(7) gives "\tenglish", and trimming
						// yields "english".
						if(s.IndexOf("Limbaj:")==0 && s.Length>8)
						{
							limbaj=s.Substring(7).Trim().Trim(Char.Parse("\t"));
							if(limbaj!="romana")
							{
								if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt"))
								{
									StreamReader srdl=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
									string sl=null;
									string[] sl_s=null;
									while((sl=srdl.ReadLine())!=null)
									{
										// Each limbaje.txt line is "index<TAB>name". The first
										// line whose name matches sets the index; a non-numeric
										// index makes Int32.Parse throw.
										sl_s=sl.Split(Char.Parse("\t"));
										if(sl_s.Length>1 && sl_s[1]==limbaj)
										{
											index_limbaj=Int32.Parse(sl_s[0]);
											break;
										}
									}
									srdl.Close();
								}
								// index_limbaj stays 0 when the language is not listed, and then
								// no captions change.
								if(index_limbaj>0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt"))
								{
									StreamReader sr=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
									string s2=null;
									string[] s2_s=null;
									while((s2=sr.ReadLine())!=null)
									{
										s2_s=s2.Split(Char.Parse("\t"));
										// Column 3 holds the Romanian caption, and language n sits
										// in column n+3; a line with fewer columns is skipped.
										if (s2_s.Length > index_limbaj + 3) ProcessControls(this,s2_s[3],s2_s[index_limbaj+3]);
									}
									sr.Close();
								}
							}
						}
					}
					srd.Close();
				}
			}
			else	//modificari
			{
				// Equal names mean nothing to change. Both indices come from one pass over
				// limbaje.txt, and -1 marks a name that was not found.
				if(oldL!=newL)
				{
					if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt"))
					{
						StreamReader srdl=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
						string sl=null;
						string[] sl_s=null;
						int oldl_index=-1;
						int newl_index=-1;
						while((sl=srdl.ReadLine())!=null)
						{
							sl_s=sl.Split(Char.Parse("\t"));
							if(sl_s.Length>1 && sl_s[1]==oldL)
							{
								oldl_index=Int32.Parse(sl_s[0]);
							}
							else if(sl_s.Length>1 && sl_s[1]==newL)
							{
								newl_index=Int32.Parse(sl_s[0]);
							}
						}
						srdl.Close();
						if(oldl_index>=0 && newl_index>=0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt"))
						{
							StreamReader sr=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
							string s2=null;
							string[] s2_s=null;
							while((s2=sr.ReadLine())!=null)
							{
								s2_s=s2.Split(Char.Parse("\t"));
								// Math.Max ensures both columns exist on the line. For oldl_index
								// 0 and newl_index 2, column 3 text is replaced by column 5 text
								// on lines with at least 6 columns.
								if (s2_s.Length > Math.Max(oldl_index, newl_index) + 3) ProcessControls(this,s2_s[oldl_index+3],s2_s[newl_index+3]);
							}
							sr.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Cancel closes the dialog without touching the list or any files.
		/// </summary>
		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			this.Close();	
		}

		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			// The trimmed text is written back, so every later check and the file names use the
			// trimmed name.
			newnume.Text=newnume.Text.Trim();
			if(newnume.Text.Length<1)
			{
				System.Windows.Forms.MessageBox.Show("Nu ati introdus nimic la noul nume noului geofence");
				return;
			}
			int i;
			// The comparison is exact and case-sensitive. The current name is also in the list, so
			// renaming to the same name is rejected.
			for(i=0;i<parinte.cbx_geof.Items.Count;i++)
			{
				if(parinte.cbx_geof.Items[i].ToString()==newnume.Text)
				{
					System.Windows.Forms.MessageBox.Show("Exista deja un geofence cu acest nume");
					return;
				}
			}
			// The new name becomes part of file names, so characters that are invalid in a file
			// name are refused.
			if(newnume.Text.IndexOfAny(Path.GetInvalidFileNameChars())>-1)
			{
				System.Windows.Forms.MessageBox.Show("Noul nume contine caractere nepermise");
				return;
			}
			// The list is hidden while it is rebuilt. Items are copied to strings, the selected
			// slot is replaced and all items are re-added, which keeps their order. A
			// SelectedIndex of -1 would make the replacement throw.
			parinte.cbx_geof.Visible=false;
			string[] s_items=new string[parinte.cbx_geof.Items.Count];
			for(i=0;i<s_items.Length;i++) s_items[i]=parinte.cbx_geof.Items[i].ToString();
			s_items[parinte.cbx_geof.SelectedIndex]=newnume.Text;
			parinte.cbx_geof.Items.Clear();
			for(i=0;i<s_items.Length;i++) parinte.cbx_geof.Items.Add(s_items[i]);
			// Sets the displayed selection to the renamed entry.
			parinte.cbx_geof.Text=newnume.Text;
			parinte.cbx_geof.Visible=true;
			// Moves the .txt, .tif, .mas and .lnl files for the geofence, all under
			// geofencing/<map name>/. Any extension whose old file does not exist is skipped.
			if(File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + oldnume.Text + ".txt"))
			{
				File.Move(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + oldnume.Text + ".txt",Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + newnume.Text + ".txt");
			}
			if(File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + oldnume.Text + ".tif"))
			{
				File.Move(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + oldnume.Text + ".tif",Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + newnume.Text + ".tif");
			}
			if(File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + oldnume.Text + ".mas"))
			{
				File.Move(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + oldnume.Text + ".mas",Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + newnume.Text + ".mas");
			}
			if(File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + oldnume.Text + ".lnl"))
			{
				File.Move(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + oldnume.Text + ".lnl",Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "geofencing" + Path.DirectorySeparatorChar + parinte.cbx_harta.Text + Path.DirectorySeparatorChar + newnume.Text + ".lnl");
			}
			this.Close();
		}
	}
}
