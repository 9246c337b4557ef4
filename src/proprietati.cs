/*
 * Manages up to ten property slots, coded P1 to P10, for the geofpuncte form passed to the
 * constructor, and shows them in the props list as code, name and type. Add and Edit fill an
 * adedprop dialog with the free or selected code. Delete blanks that property's column in the
 * parent's listView1 and rewrites clienti.txt and proprietati.txt in the working directory. At
 * construction, setlanguage reads files under config and relabels controls through ProcessControls
 * by matching texts from one column of meniu.txt against another.
 */
namespace SELNODEX
{
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

public class proprietati : System.Windows.Forms.Form
{
	private Joaqs.UI.XpButton xpButton1;
	private Joaqs.UI.XpButton xpButton2;
	private Joaqs.UI.XpButton xpButton3;
	private System.Windows.Forms.ColumnHeader columnHeader1;
	private System.Windows.Forms.ColumnHeader columnHeader2;
	private System.Windows.Forms.ColumnHeader columnHeader3;
	/// <summary>
	/// Each item holds the code in subitem 0, the name in subitem 1 and the type in subitem 2; the
	/// Edit and Delete handlers and the proprietati.txt writer index these positions directly.
	/// </summary>
	internal System.Windows.Forms.ListView props;
	internal string limbaj="romana";
	/// <summary>
	/// Stays 0 unless limbaje.txt names the configured language; setlanguage only translates when
	/// this is above 0.
	/// </summary>
	internal int index_limbaj=0;
	/// <summary>
	/// Delete writes to this form's Column1 to Column10 and listView1, so it must be the form those
	/// columns belong to.
	/// </summary>
	internal geofpuncte parinte=null;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;

	public proprietati(geofpuncte parinte)
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
		// InitializeComponent runs first because setlanguage walks the controls it creates and
		// would find nothing to relabel otherwise.
		this.parinte=parinte;
		// THIS IS THE PLACE WHERE TO SET THEE FORM'S LANGUAGE
		this.setlanguage(0,"","");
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
		this.props = new System.Windows.Forms.ListView();
		this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
		this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
		this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
		this.xpButton1 = new Joaqs.UI.XpButton();
		this.xpButton2 = new Joaqs.UI.XpButton();
		this.xpButton3 = new Joaqs.UI.XpButton();
		this.SuspendLayout();
		// 
		// props
		// 
		this.props.BackColor = System.Drawing.Color.PapayaWhip;
		this.props.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																				this.columnHeader1,
																				this.columnHeader2,
																				this.columnHeader3});
		this.props.FullRowSelect = true;
		this.props.GridLines = true;
		this.props.Location = new System.Drawing.Point(0, 16);
		this.props.MultiSelect = false;
		this.props.Name = "props";
		this.props.Size = new System.Drawing.Size(214, 182);
		this.props.Sorting = System.Windows.Forms.SortOrder.Ascending;
		this.props.TabIndex = 0;
		this.props.UseCompatibleStateImageBehavior = false;
		this.props.View = System.Windows.Forms.View.Details;
		// 
		// columnHeader1
		// 
		this.columnHeader1.Text = "Nr.";
		this.columnHeader1.Width = 30;
		// 
		// columnHeader2
		// 
		this.columnHeader2.Text = "Name";
		this.columnHeader2.Width = 120;
		// 
		// columnHeader3
		// 
		this.columnHeader3.Text = "Type";
		// 
		// xpButton1
		// 
		this.xpButton1.Location = new System.Drawing.Point(216, 34);
		this.xpButton1.Name = "xpButton1";
		this.xpButton1.Size = new System.Drawing.Size(77, 22);
		this.xpButton1.TabIndex = 1;
		this.xpButton1.Text = "Add";
		this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
		// 
		// xpButton2
		// 
		this.xpButton2.Location = new System.Drawing.Point(216, 58);
		this.xpButton2.Name = "xpButton2";
		this.xpButton2.Size = new System.Drawing.Size(77, 22);
		this.xpButton2.TabIndex = 1;
		this.xpButton2.Text = "Edit";
		this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
		// 
		// xpButton3
		// 
		this.xpButton3.Location = new System.Drawing.Point(216, 82);
		this.xpButton3.Name = "xpButton3";
		this.xpButton3.Size = new System.Drawing.Size(77, 22);
		this.xpButton3.TabIndex = 1;
		this.xpButton3.Text = "Del";
		this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
		// 
		// proprietati
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.BackColor = System.Drawing.Color.Gainsboro;
		this.ClientSize = new System.Drawing.Size(295, 199);
		this.Controls.Add(this.xpButton1);
		this.Controls.Add(this.props);
		this.Controls.Add(this.xpButton2);
		this.Controls.Add(this.xpButton3);
		this.Name = "proprietati";
		this.Text = "Properties";
		this.ResumeLayout(false);
	}
	#endregion

	/// <summary>
	/// Replaces any text exactly equal to oldt with newt, depth first, on ctrl, each child control,
	/// MenuStrip items and ListView column headers; texts that differ in any character, case
	/// included, are left unchanged.
	/// </summary>
	public void ProcessControls(Control ctrl, string oldt, string newt)
	{
		if (ctrl.Text==oldt) ctrl.Text=newt;
		foreach(Control c in ctrl.Controls)
		{
			if (c.Text==oldt) c.Text=newt;
			// Control kinds are detected by searching the lower-cased full type name, and the cast
			// that follows assumes any match really is a MenuStrip.
			if (c.GetType().ToString().ToLower().IndexOf("menustrip") >=0)
			{
				SetToolStripItems(((MenuStrip)c).Items,oldt,newt);
			}
			if (c.GetType().ToString().ToLower().IndexOf("listview") >=0) 
			{ 
				foreach(ColumnHeader ch in ((ListView)c).Columns)
				{
					if (ch.Text==oldt) ch.Text=newt;
				}
			}
			ProcessControls(c,oldt,newt);
		}
	}

	/// <summary>
	/// Only ToolStripMenuItem entries are renamed and descended into, so other item kinds in the
	/// collection are skipped. An exception is shown in a message box and ends the walk of that
	/// collection.
	/// </summary>
	private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
      {
        try
        {
            foreach (object item in dropDownItems)
            {
                ToolStripMenuItem child = item as ToolStripMenuItem;
                if (child != null)
                {
					if (child.Text==oldt) child.Text=newt;
                    if (child.HasDropDownItems)
                    {
                        SetToolStripItems(child.DropDownItems, oldt, newt);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
	}

	/// <summary>
	/// With tip 0, reads the language from config and translates from the base texts; with any
	/// other tip, translates control texts from language oldL to newL. All paths are built from the
	/// current working directory.
	/// </summary>
	internal void setlanguage(int tip, string oldL,string newL)
	{  // TIP=0 INITIALIZARE //1 SCHIMBARE DINAMICA
		if (tip==0)
		{// TREBUIE GASIT LIMBAJUL in SETARI CURENTE
			if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+((char)System.IO.Path.DirectorySeparatorChar).ToString()+"config"+((char)System.IO.Path.DirectorySeparatorChar).ToString()+"setari_curente.txt"))
			{
				System.IO.StreamReader f = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+((char)System.IO.Path.DirectorySeparatorChar).ToString()+"config"+((char)System.IO.Path.DirectorySeparatorChar).ToString()+"setari_curente.txt");
				String linef;
				while ((linef = f.ReadLine()) != null)
				{
					// The line must start with "Limbaj:" and be longer than 8 characters. For
					// example, "Limbaj:\tenglish" gives Substring(7) = "\tenglish", trimmed to
					// "english".
					if (linef.IndexOf("Limbaj:")==0 && linef.Length>8) 
					{
						limbaj=linef.Substring(7).Trim().Trim('\t');
						if (limbaj!="romana")
						{
							if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+((char)System.IO.Path.DirectorySeparatorChar).ToString()+"config"+((char)System.IO.Path.DirectorySeparatorChar).ToString()+"limbaje.txt"))
							{
								System.IO.StreamReader fl = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+((char)System.IO.Path.DirectorySeparatorChar).ToString()+"config"+((char)System.IO.Path.DirectorySeparatorChar).ToString()+"limbaje.txt");
								String linefl;string[] spfl = null;
								while ((linefl = fl.ReadLine()) != null)
								{
									spfl=linefl.Split('\t');
									// limbaje.txt lines are read as "index<TAB>name", and the
									// first line whose name matches sets index_limbaj. int.Parse
									// throws if that index field is not a whole number.
									if (spfl.Length>1 && spfl[1]==limbaj) {index_limbaj=int.Parse(spfl[0]);break;}
								}
								fl.Close();
							}
							if(index_limbaj>0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+((char)System.IO.Path.DirectorySeparatorChar).ToString()+"config"+((char)System.IO.Path.DirectorySeparatorChar).ToString()+"meniu.txt"))
							{
								System.IO.StreamReader fm = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+((char)System.IO.Path.DirectorySeparatorChar).ToString()+"config"+((char)System.IO.Path.DirectorySeparatorChar).ToString()+"meniu.txt");
								String linefm;string[] spfm = null;
								while ((linefm = fm.ReadLine()) != null)
								{
									spfm=linefm.Split('\t');
									// Column 3 of a meniu.txt line is treated as the text to find
									// and column index_limbaj+3 as its replacement; with index 2
									// that is column 5, so the line needs at least 6 fields. Each
									// line triggers a full walk of the form's controls.
									if (spfm.Length>index_limbaj+3) this.ProcessControls(this,spfm[3],spfm[index_limbaj+3]);
								}
								fm.Close();
							}
						}
					}
				}
				f.Close();
			}
		}// IN RAPORT CU LIMBAJUL DEJA EXISTENT
		else
		{
			// When both names are equal nothing is read or changed.
			if (oldL!=newL)
			{
				if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+((char)System.IO.Path.DirectorySeparatorChar).ToString()+"config"+((char)System.IO.Path.DirectorySeparatorChar).ToString()+"limbaje.txt"))
				{
					System.IO.StreamReader fl = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+((char)System.IO.Path.DirectorySeparatorChar).ToString()+"config"+((char)System.IO.Path.DirectorySeparatorChar).ToString()+"limbaje.txt");
					String linefl;string[] spfl = null;int oldindex=-1,newindex=-1;
					while ((linefl = fl.ReadLine()) != null)
					{
						spfl=linefl.Split('\t');
						// There is no break here, so if a name appears on several lines, the last
						// matching line sets its index.
						if (spfl.Length>1 && spfl[1]==oldL) {oldindex=int.Parse(spfl[0]);}
						else if (spfl.Length>1 && spfl[1]==newL) {newindex=int.Parse(spfl[0]);}
					}
					fl.Close();
					if(oldindex>=0 && newindex>=0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+((char)System.IO.Path.DirectorySeparatorChar).ToString()+"config"+((char)System.IO.Path.DirectorySeparatorChar).ToString()+"meniu.txt"))
					{
						System.IO.StreamReader fm = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+((char)System.IO.Path.DirectorySeparatorChar).ToString()+"config"+((char)System.IO.Path.DirectorySeparatorChar).ToString()+"meniu.txt");
						String linefm;string[] spfm = null;
						while ((linefm = fm.ReadLine()) != null)
						{
							spfm=linefm.Split('\t');
							// The text in column oldindex+3 is replaced by the text in column
							// newindex+3, and the line is used only if both columns exist.
							if (spfm.Length>Math.Max(oldindex,newindex)+3) this.ProcessControls(this,spfm[oldindex+3],spfm[newindex+3]);
						}
						fm.Close();
					}
				}
			}
		}
	}

	private void xpButton1_Click(object sender, System.EventArgs e)
	{
		// Ten items means every code from P1 to P10 is used, so no free code is left to offer.
		if(props.Items.Count==10)
		{
			MessageBox.Show("Nu mai exista nici o proprietate nedefinita inca");
			return;
		}
		adedprop ad=new adedprop(this);
		// Offers only the codes not already present, in ascending order, so SelectedIndex 0
		// selects the lowest free code. For example, with P1 and P3 used, the list is P2, P4
		// through P10, and P2 is selected.
		for(int i=1;i<11;i++)
		{
			bool ok=true;
			for(int j=0;j<props.Items.Count;j++)
			{
				if(props.Items[j].SubItems[0].Text=="P"+i.ToString()) {ok=false;break;}
			}
			if(ok) ad.cbx_cod.Items.Add("P"+i.ToString());
		}
		ad.cbx_cod.SelectedIndex=0;
		ad.txt_name.Text="";
		ad.cbx_type.SelectedIndex=0;
		ad.ShowDialog();
	}

	private void xpButton2_Click(object sender, System.EventArgs e)
	{
		// Edit works on the first selected item only.
		if(props.SelectedItems.Count<1)
		{
			MessageBox.Show("Nu ati selectat nici o proprietate spre a fi editata");
			return;
		}
		adedprop ad=new adedprop(this);
		// Only the selected code is offered, and the box is disabled so that Edit cannot move a
		// property to another slot.
		ad.cbx_cod.Items.Add(props.Items[props.SelectedIndices[0]].SubItems[0].Text);
		ad.cbx_cod.SelectedIndex=0;
		ad.cbx_cod.Enabled=false;
		ad.txt_name.Text=props.Items[props.SelectedIndices[0]].SubItems[1].Text;
		// A type of the form "Stoc(details)" shows as "Stoc" with the text inside the parentheses
		// placed in detalii. For example, "Stoc(abc)" has ")" at 8, so Substring(5, 3) gives
		// "abc". "Stoc()" fails the ">5" test and leaves detalii unchanged.
		if (props.Items[props.SelectedIndices[0]].SubItems[2].Text.IndexOf("Stoc(")==0)
		{
			ad.cbx_type.Text="Stoc";
			if (props.Items[props.SelectedIndices[0]].SubItems[2].Text.IndexOf("(")==4 && props.Items[props.SelectedIndices[0]].SubItems[2].Text.IndexOf(")")>5)
			{
				ad.detalii.Text=props.Items[props.SelectedIndices[0]].SubItems[2].Text.Substring(5,props.Items[props.SelectedIndices[0]].SubItems[2].Text.IndexOf(")")-5);
			}
		}
		else
		{
			ad.cbx_type.Text=props.Items[props.SelectedIndices[0]].SubItems[2].Text;
		}
		ad.ShowDialog();
	}

	private void xpButton3_Click(object sender, System.EventArgs e)
	{
		if(props.SelectedItems.Count<1)
		{
			MessageBox.Show("Nu ati selectat nici o proprietate spre a fi stearsa");
			return;
		}
		// With the YesNo buttons only No can stop the deletion; Yes continues.
		if(MessageBox.Show("Vreti intr-adevar sa stergeti proprietatea selectata?","My Application",MessageBoxButtons.YesNo ,MessageBoxIcon.Question)==DialogResult.No) return;
		// Property code Pn maps to the parent's ColumnN and to subitem 10+n of every listView1
		// row. The header is reset to the code and given width 0, and that subitem is blanked in
		// each row.
		switch(props.Items[props.SelectedIndices[0]].SubItems[0].Text)
		{
			case("P1"):
				parinte.Column1.Text="P1";
				parinte.Column1.Width=0;
				for(int j=0;j<parinte.listView1.Items.Count;j++)
				{
					parinte.listView1.Items[j].SubItems[11].Text="";
				}
					break;
			case("P2"):
				parinte.Column2.Text="P2";
				parinte.Column2.Width=0;
				for(int j=0;j<parinte.listView1.Items.Count;j++)
				{
					parinte.listView1.Items[j].SubItems[12].Text="";
				}
				break;
			case("P3"):
				parinte.Column3.Text="P3";
				parinte.Column3.Width=0;
				for(int j=0;j<parinte.listView1.Items.Count;j++)
				{
					parinte.listView1.Items[j].SubItems[13].Text="";
				}
				break;
			case("P4"):
				parinte.Column4.Text="P4";
				parinte.Column4.Width=0;
				for(int j=0;j<parinte.listView1.Items.Count;j++)
				{
					parinte.listView1.Items[j].SubItems[14].Text="";
				}
				break;
			case("P5"):
				parinte.Column5.Text="P5";
				parinte.Column5.Width=0;
				for(int j=0;j<parinte.listView1.Items.Count;j++)
				{
					parinte.listView1.Items[j].SubItems[15].Text="";
				}
				break;
			case("P6"):
				parinte.Column6.Text="P6";
				parinte.Column6.Width=0;
				for(int j=0;j<parinte.listView1.Items.Count;j++)
				{
					parinte.listView1.Items[j].SubItems[16].Text="";
				}
				break;
			case("P7"):
				parinte.Column7.Text="P7";
				parinte.Column7.Width=0;
				for(int j=0;j<parinte.listView1.Items.Count;j++)
				{
					parinte.listView1.Items[j].SubItems[17].Text="";
				}
				break;
			case("P8"):
				parinte.Column8.Text="P8";
				parinte.Column8.Width=0;
				for(int j=0;j<parinte.listView1.Items.Count;j++)
				{
					parinte.listView1.Items[j].SubItems[18].Text="";
				}
				break;
			case("P9"):
				parinte.Column9.Text="P9";
				parinte.Column9.Width=0;
				for(int j=0;j<parinte.listView1.Items.Count;j++)
				{
					parinte.listView1.Items[j].SubItems[19].Text="";
				}
				break;
			case("P10"):
				parinte.Column10.Text="P10";
				parinte.Column10.Width=0;
				for(int j=0;j<parinte.listView1.Items.Count;j++)
				{
					parinte.listView1.Items[j].SubItems[20].Text="";
				}
				break;
		}
		// CreateText overwrites clienti.txt with one line per row of the parent list. Each line
		// holds subitems 0 through 20, tab-separated, so every row must have at least 21 subitems.
		using(System.IO.StreamWriter scl=System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory()+((char)System.IO.Path.DirectorySeparatorChar).ToString()+"clienti.txt"))
		{
			for (int i=0;i<parinte.listView1.Items.Count;i++)
			{
				scl.WriteLine(parinte.listView1.Items[i].SubItems[0].Text+"\t"+parinte.listView1.Items[i].SubItems[1].Text+"\t"+parinte.listView1.Items[i].SubItems[2].Text+"\t"+parinte.listView1.Items[i].SubItems[3].Text+"\t"+parinte.listView1.Items[i].SubItems[4].Text+"\t"+parinte.listView1.Items[i].SubItems[5].Text+"\t"+parinte.listView1.Items[i].SubItems[6].Text+"\t"+parinte.listView1.Items[i].SubItems[7].Text+"\t"+parinte.listView1.Items[i].SubItems[8].Text+"\t"+parinte.listView1.Items[i].SubItems[9].Text+"\t"+parinte.listView1.Items[i].SubItems[10].Text+"\t"+parinte.listView1.Items[i].SubItems[11].Text+"\t"+parinte.listView1.Items[i].SubItems[12].Text+"\t"+parinte.listView1.Items[i].SubItems[13].Text+"\t"+parinte.listView1.Items[i].SubItems[14].Text+"\t"+parinte.listView1.Items[i].SubItems[15].Text+"\t"+parinte.listView1.Items[i].SubItems[16].Text+"\t"+parinte.listView1.Items[i].SubItems[17].Text+"\t"+parinte.listView1.Items[i].SubItems[18].Text+"\t"+parinte.listView1.Items[i].SubItems[19].Text+"\t"+parinte.listView1.Items[i].SubItems[20].Text);
				scl.Flush();
			}
		}
		// The item is removed only after the switch has read its code through SelectedIndices[0];
		// removing it earlier would clear the selection that the switch depends on.
		props.Items.RemoveAt(props.SelectedIndices[0]);
		// proprietati.txt is rewritten from the remaining items as code, name and type,
		// tab-separated, in the list's current sorted order.
		using(System.IO.StreamWriter sw=System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory()+((char)System.IO.Path.DirectorySeparatorChar).ToString()+"proprietati.txt"))
		{
			for (int i=0;i<props.Items.Count;i++)
			{
				sw.WriteLine(props.Items[i].SubItems[0].Text+"\t"+props.Items[i].SubItems[1].Text+"\t"+props.Items[i].SubItems[2].Text);
				sw.Flush();
			}
		}
		
	}
}
}
