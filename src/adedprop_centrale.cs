/*
 * Dialog that adds or edits one central property, with the same fields, checks and translation
 * pass as the point-property dialog, but owned by a proprietati_centrale form. Save first hands
 * the code, name and type string to the owner's parent, through addprop for a new code or editprop
 * for an existing one, and keeps the returned text. It then updates the owner's props list and
 * renames the matching PropertyColumn header. Finally it rewrites proprietati_centrale.txt from
 * the list, shows the returned text and closes. The Stoc button opens a stoc_central dialog seeded
 * from detalii.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SELNODEX
{
	// adaugare / editare proprietate a punctelor
	public class adedprop_centrale : System.Windows.Forms.Form
	{
		/// <summary>
		/// Nothing in this class fills cbx_cod. Save expects its text to be one character followed
		/// by a number from 1 to 10.
		/// </summary>
		internal System.Windows.Forms.ComboBox cbx_cod;
		internal System.Windows.Forms.TextBox txt_name;
		internal System.Windows.Forms.ComboBox cbx_type;
		internal System.Windows.Forms.TextBox detalii;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private Joaqs.UI.XpButton xpButton1;
		private Joaqs.UI.XpButton xpButton2;
		private Joaqs.UI.XpButton xpButton3;
		/// <summary>
		/// limbaj stays "romana" unless setari_curente.txt names another language. index_limbaj
		/// changes only in the start-up pass.
		/// </summary>
		internal string limbaj="romana";
		internal int index_limbaj=0;
		/// <summary>
		/// parinte and parinte.parinte must both be set before Save. The outer one supplies
		/// addprop, editprop and the PropertyColumn headers.
		/// </summary>
		internal proprietati_centrale parinte=null;
		private System.ComponentModel.Container components = null;

		public adedprop_centrale(proprietati_centrale parinte)
		{
			InitializeComponent();
			// Translation runs before parinte is assigned, while the controls still show the
			// Romanian texts matched by meniu.txt field 3.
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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.cbx_cod = new System.Windows.Forms.ComboBox();
			this.txt_name = new System.Windows.Forms.TextBox();
			this.cbx_type = new System.Windows.Forms.ComboBox();
			this.detalii = new System.Windows.Forms.TextBox();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.xpButton2 = new Joaqs.UI.XpButton();
			this.xpButton3 = new Joaqs.UI.XpButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 16);
			this.label1.Text = "Cod";
			// 
			// cbx_cod
			// 
			this.cbx_cod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbx_cod.Location = new System.Drawing.Point(80, 8);
			this.cbx_cod.Name = "cbx_cod";
			this.cbx_cod.Size = new System.Drawing.Size(80, 21);
			this.cbx_cod.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 36);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(70, 16);
			this.label2.Text = "Denumire";
			// 
			// txt_name
			// 
			this.txt_name.Location = new System.Drawing.Point(80, 34);
			this.txt_name.Name = "txt_name";
			this.txt_name.Size = new System.Drawing.Size(220, 20);
			this.txt_name.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 62);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(70, 16);
			this.label3.Text = "Tip";
			// 
			// cbx_type
			// 
			this.cbx_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbx_type.Items.AddRange(new object[] {"Text","Stoc"});
			this.cbx_type.Location = new System.Drawing.Point(80, 60);
			this.cbx_type.Name = "cbx_type";
			this.cbx_type.Size = new System.Drawing.Size(120, 21);
			this.cbx_type.TabIndex = 3;
			this.cbx_type.SelectedIndexChanged += new System.EventHandler(this.cbx_type_SelectedIndexChanged);
			// 
			// xpButton3
			// 
			this.xpButton3.Enabled = false;
			this.xpButton3.Location = new System.Drawing.Point(206, 59);
			this.xpButton3.Name = "xpButton3";
			this.xpButton3.Size = new System.Drawing.Size(94, 22);
			this.xpButton3.TabIndex = 4;
			this.xpButton3.Text = "Stoc";
			this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 88);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(70, 16);
			this.label4.Text = "Detalii";
			// 
			// detalii
			// 
			this.detalii.Location = new System.Drawing.Point(80, 86);
			this.detalii.Name = "detalii";
			this.detalii.ReadOnly = true;
			this.detalii.Size = new System.Drawing.Size(220, 20);
			this.detalii.TabIndex = 5;
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(80, 116);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(100, 22);
			this.xpButton1.TabIndex = 6;
			this.xpButton1.Text = "Save";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// xpButton2
			// 
			this.xpButton2.Location = new System.Drawing.Point(200, 116);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(100, 22);
			this.xpButton2.TabIndex = 7;
			this.xpButton2.Text = "Cancel";
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			// 
			// adedprop
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(310, 146);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cbx_cod);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txt_name);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cbx_type);
			this.Controls.Add(this.xpButton3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.detalii);
			this.Controls.Add(this.xpButton1);
			this.Controls.Add(this.xpButton2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "adedprop_centrale";
			this.Text = "Proprietate";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Swaps oldt for newt on ctrl and recursively on every nested control, ListView header and
		/// MenuStrip item. Because it runs once per meniu.txt line in order, a replaced text can be
		/// replaced again by a later line whose old text equals it.
		/// </summary>
		public void ProcessControls(Control ctrl,string oldt, string newt)
		{
			if (ctrl.Text==oldt) ctrl.Text=newt;
			foreach(Control c in ctrl.Controls)
			{
				if (c.Text==oldt) c.Text=newt;
				if (c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
					SetToolStripItems(((MenuStrip)c).Items,oldt,newt);
				if (c.GetType().ToString().ToLower().IndexOf("listview")>=0)
					foreach(ColumnHeader h in ((ListView)c).Columns)
						if (h.Text==oldt) h.Text=newt;

				// The recursive call tests the child's text once more. A child that already
				// matched now holds newt, so nothing further changes.
				ProcessControls(c,oldt,newt);
			}
		}

		/// <summary>
		/// Recurses through menu items and their drop-downs, relabelling only ToolStripMenuItem
		/// entries. Any exception is reported in a message box and stops the walk of that
		/// collection only.
		/// </summary>
		private void SetToolStripItems(System.Windows.Forms.ToolStripItemCollection dropDownItems,string oldt, string newt)
		{
			try 
			{
				foreach (object o in dropDownItems)
				{
					ToolStripMenuItem tsm = o as ToolStripMenuItem;
					if (tsm != null)
					{
						if (tsm.Text==oldt) tsm.Text=newt;
						if (tsm.HasDropDownItems == true)
						{
							SetToolStripItems(tsm.DropDownItems,oldt,newt);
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
		/// tip 0 translates from Romanian to the language named in setari_curente.txt. Other tip
		/// values swap labels from oldL to newL. The index from limbaje.txt picks field index+3 of
		/// each meniu.txt line.
		/// </summary>
		internal void setlanguage(int tip, string oldL, string newL)
		{
			//tip==0 => limba curenta din setari_curente.txt; altfel schimbare oldL -> newL
			if (tip==0)
			{
				if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt"))
				{
					StreamReader sr=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
					string s;
					// With several "Limbaj:" lines the last one counts. "Limbaj: english" becomes
					// "english" after Substring(7) and the trims.
					while((s=sr.ReadLine())!=null)
						if (s.IndexOf("Limbaj:")==0 && s.Length>8) limbaj=s.Substring(7).Trim().Trim('\t');
					sr.Close();
				}
				if (limbaj=="romana") return;
				newL=limbaj;
				oldL="romana";
			}
			if (oldL==newL) return;
			if (!File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt")) return;
			int iold=-1, inew=-1;
			StreamReader sl=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
			string l;
			while((l=sl.ReadLine())!=null)
			{
				string[] t=l.Split('\t');
				// When a language name appears twice, the later line's index is kept. A
				// non-numeric index field makes int.Parse throw.
				if (t.Length>1 && t[1]==oldL) iold=int.Parse(t[0]);
				else if (t.Length>1 && t[1]==newL) inew=int.Parse(t[0]);
			}
			sl.Close();
			// The start-up pass always treats column 0 as the source. If the target language is
			// absent, index_limbaj is -1 and the following check returns.
			if (tip==0) { iold=0; index_limbaj=inew; }
			if (iold<0 || inew<0 || !File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt")) return;
			StreamReader sm=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
			while((l=sm.ReadLine())!=null)
			{
				string[] t=l.Split('\t');
				// Example: iold 0 and inew 1 need at least 5 fields, and each text equal to field
				// 3 becomes field 4.
				if (t.Length>Math.Max(iold,inew)+3) ProcessControls(this,t[iold+3],t[inew+3]);
			}
			sm.Close();
		}

		private void cbx_type_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Numai tipul Stoc are structura (lista de obiecte) in detalii.
			xpButton3.Enabled=(cbx_type.Text=="Stoc");
		}

		private void xpButton3_Click(object sender, System.EventArgs e)
		{
			// stoc_central receives this form and is shown modally after its obiecte list is
			// filled from detalii.
			stoc_central st=new stoc_central(this);
			// detalii tine structura stocului ca "obiect,um;obiect,um"
			if (detalii.Text.Length>0)
			{
				string[] obj=detalii.Text.Split(';');
				for(int i=0;i<obj.Length;i++)
				{
					// Example: "ulei,l;filtru" gives the rows (ulei, l) and (filtru, empty).
					string[] p=obj[i].Split(',');
					st.obiecte.Items.Add(new ListViewItem(new string[]{p[0],p.Length>1?p[1]:""}));
				}
			}
			st.ShowDialog();
		}

		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			// The trimmed name is written back, so the shared store, the list, the header and the
			// file all receive it trimmed.
			txt_name.Text=txt_name.Text.Trim();
			if (txt_name.Text.Length<1)
			{
				MessageBox.Show("Nu ati introdus denumirea proprietatii");
				return;
			}
			// A tab would break the tab-separated line written to proprietati_centrale.txt, so it
			// is refused.
			if (txt_name.Text.IndexOf("\t")>=0)
			{
				MessageBox.Show("Denumirea nu poate contine tab-uri");
				return;
			}
			// An empty code or type returns without any message and without calling addprop or
			// editprop.
			if (cbx_cod.Text.Length<1 || cbx_type.Text.Length<1) return;
			// Example: type Stoc with details "ulei,l" gives "Stoc(ulei,l)", while type Text stays
			// "Text".
			string tipul=(cbx_type.Text=="Stoc")?"Stoc("+detalii.Text+")":cbx_type.Text;
			int rand=-1;
			// Scanning continues after a match, so the last row with this code decides whether
			// editprop or addprop is called.
			for(int i=0;i<parinte.props.Items.Count;i++)
				if (parinte.props.Items[i].SubItems[0].Text==cbx_cod.Text) rand=i;
			// Proprietatile centrale se salveaza si in baza comuna (addprop / editprop).
			string rez=(rand<0)?parinte.parinte.addprop(cbx_cod.Text,txt_name.Text,tipul):parinte.parinte.editprop(cbx_cod.Text,txt_name.Text,tipul);
			// The local list and the file are updated whatever text addprop or editprop returned.
			// That text is only shown at the end.
			if (rand<0)
				parinte.props.Items.Add(new ListViewItem(new string[]{cbx_cod.Text,txt_name.Text,tipul}));
			else
			{
				parinte.props.Items[rand].SubItems[1].Text=txt_name.Text;
				parinte.props.Items[rand].SubItems[2].Text=tipul;
			}
			// Coloana Pn a listei de puncte primeste denumirea, ca la incarcarea din proprietati_centrale.txt.
			ColumnHeader[] coloane=new ColumnHeader[]{parinte.parinte.PropertyColumn1,parinte.parinte.PropertyColumn2,parinte.parinte.PropertyColumn3,parinte.parinte.PropertyColumn4,parinte.parinte.PropertyColumn5,
				parinte.parinte.PropertyColumn6,parinte.parinte.PropertyColumn7,parinte.parinte.PropertyColumn8,parinte.parinte.PropertyColumn9,parinte.parinte.PropertyColumn10};
			// Example: code "P7" gives nr 7 and renames PropertyColumn7, widened to 60. Other code
			// shapes make the parse or the index throw.
			int nr=int.Parse(cbx_cod.Text.Substring(1));
			coloane[nr-1].Text=txt_name.Text;
			coloane[nr-1].Width=60;
			// File.CreateText empties proprietati_centrale.txt in the current directory, and every
			// list row is written back as code<TAB>name<TAB>type.
			using(StreamWriter sw=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"proprietati_centrale.txt"))
			{
				for (int i=0;i<parinte.props.Items.Count;i++)
				{
					sw.WriteLine(parinte.props.Items[i].SubItems[0].Text+"\t"+parinte.props.Items[i].SubItems[1].Text+"\t"+parinte.props.Items[i].SubItems[2].Text);
					sw.Flush();
				}
			}
			// The message box blocks until dismissed, so the dialog closes only after the returned
			// text has been acknowledged.
			MessageBox.Show(rez);
			Close();
		}
	}
}
