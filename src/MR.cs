/*
 * Shows an event report dialog and, when confirmed, packs the entered values into one
 * "<>"-separated string stored on the owning Actiuni object. The constructor builds the controls,
 * then setlanguage relabels them: it reads the language chosen in config/setari_curente.txt, finds
 * that language's column number in limbaje.txt, and uses meniu.txt rows to swap Romanian captions
 * for translated ones. ProcessControls and SetToolStripItems walk the control tree and replace any
 * text that exactly equals the old caption. OK fills motiv_rezolvare only after an alarm type is
 * picked. Cancel closes without writing anything.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Joaqs.UI;
using System.Web;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace SELNODEX
{
	public class MR : System.Windows.Forms.Form
	{
		/// <summary>
		/// The numbered xpTextBox fields are read-only caption boxes; their Romanian Text values
		/// are the strings setlanguage looks for in column 3 of meniu.txt.
		/// </summary>
		internal XpTextBox xpTextBox1;
		internal XpTextBox nume;
		internal XpButton xpButton1;
		internal XpButton xpButton2;
		internal XpTextBox xpTextBox3;
		internal XpComboBox motiv;
		internal XpTextBox xpTextBox4;
		internal System.Windows.Forms.RichTextBox detalii_motiv;
		internal XpTextBox txt_asset;
		internal XpTextBox xpTextBox5;
		internal XpTextBox xpTextBox6;
		internal XpTextBox txt_field;
		internal XpTextBox intocmitde_user;
		internal XpTextBox xpTextBox9;
		internal XpTextBox xpTextBox10;
		internal XpTextBox xpTextBox11;
		internal XpTextBox xpTextBox12;
		internal XpTextBox xpTextBox13;
		internal XpTextBox nr_ev;
		/// <summary>
		/// arrived_date and allocate_date are created disabled, so the user cannot change them in
		/// this form; visited_date, politia_cand and beneficiar_cand stay editable.
		/// </summary>
		internal XpDateTimePicker arrived_date;
		internal XpDateTimePicker allocate_date;
		internal XpDateTimePicker visited_date;
		internal XpTextBox xpTextBox15;
		internal XpTextBox xpTextBox18;
		internal XpTextBox xpTextBox20;
		internal XpTextBox xpTextBox22;
		internal XpComboBox persoane_if;
		internal XpComboBox politia_an;
		internal XpDateTimePicker politia_cand;
		internal XpTextBox politia_formatiune;
		internal XpTextBox politia_lucrator;
		internal XpTextBox beneficiar_nume;
		internal XpDateTimePicker beneficiar_cand;
		internal XpComboBox beneficiar_an;
		internal XpTextBox xpTextBox19;
		internal XpTextBox xpTextBox21;
		internal XpTextBox xpTextBox23;
		internal XpTextBox xpTextBox2;
		internal XpTextBox intocmitde_operator;

		/// <summary>
		/// Defaults used when setari_curente.txt is missing or has no usable "Limbaj:" line, in
		/// which case no captions are replaced.
		/// </summary>
		internal string limbaj="romana";
		internal int index_limbaj = 0;
		/// <summary>
		/// Receives the result in motiv_rezolvare, and its own parinte supplies the date formatting
		/// used on OK.
		/// </summary>
		internal Actiuni parinte = null;
		private System.ComponentModel.Container components = null;

		public MR(Actiuni parinte)
		{
			// Controls must exist before setlanguage runs, since it rewrites their Text.
			InitializeComponent();
			this.setlanguage(0,"","");
			this.parinte = parinte;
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

		private void InitializeComponent()
		{
			this.xpTextBox1 = new XpTextBox();
			this.nume = new XpTextBox();
			this.xpButton1 = new XpButton();
			this.xpButton2 = new XpButton();
			this.xpTextBox3 = new XpTextBox();
			this.motiv = new XpComboBox();
			this.xpTextBox4 = new XpTextBox();
			this.detalii_motiv = new System.Windows.Forms.RichTextBox();
			this.txt_asset = new XpTextBox();
			this.xpTextBox5 = new XpTextBox();
			this.xpTextBox6 = new XpTextBox();
			this.txt_field = new XpTextBox();
			this.intocmitde_user = new XpTextBox();
			this.xpTextBox9 = new XpTextBox();
			this.xpTextBox10 = new XpTextBox();
			this.xpTextBox11 = new XpTextBox();
			this.xpTextBox12 = new XpTextBox();
			this.xpTextBox13 = new XpTextBox();
			this.nr_ev = new XpTextBox();
			this.arrived_date = new XpDateTimePicker();
			this.allocate_date = new XpDateTimePicker();
			this.visited_date = new XpDateTimePicker();
			this.xpTextBox15 = new XpTextBox();
			this.xpTextBox18 = new XpTextBox();
			this.xpTextBox20 = new XpTextBox();
			this.xpTextBox22 = new XpTextBox();
			this.persoane_if = new XpComboBox();
			this.politia_an = new XpComboBox();
			this.politia_cand = new XpDateTimePicker();
			this.politia_formatiune = new XpTextBox();
			this.politia_lucrator = new XpTextBox();
			this.beneficiar_nume = new XpTextBox();
			this.beneficiar_cand = new XpDateTimePicker();
			this.beneficiar_an = new XpComboBox();
			this.xpTextBox19 = new XpTextBox();
			this.xpTextBox21 = new XpTextBox();
			this.xpTextBox23 = new XpTextBox();
			this.xpTextBox2 = new XpTextBox();
			this.intocmitde_operator = new XpTextBox();
			this.SuspendLayout();
			//
			// xpTextBox1
			//
			this.xpTextBox1.Location = new System.Drawing.Point(4, 104);
			this.xpTextBox1.Name = "xpTextBox1";
			this.xpTextBox1.ReadOnly = true;
			this.xpTextBox1.Size = new System.Drawing.Size(170, 20);
			this.xpTextBox1.TabIndex = 0;
			this.xpTextBox1.Text = "Intocmit de";
			//
			// nume
			//
			this.nume.Location = new System.Drawing.Point(175, 80);
			this.nume.Name = "nume";
			this.nume.ReadOnly = true;
			this.nume.Size = new System.Drawing.Size(300, 20);
			this.nume.TabIndex = 0;
			//
			// xpButton1
			//
			this.xpButton1.Location = new System.Drawing.Point(391, 544);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(85, 24);
			this.xpButton1.TabIndex = 1;
			this.xpButton1.Text = "Cancel";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			//
			// xpButton2
			//
			this.xpButton2.Location = new System.Drawing.Point(201, 544);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(85, 24);
			this.xpButton2.TabIndex = 1;
			this.xpButton2.Text = "OK";
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			//
			// xpTextBox3
			//
			this.xpTextBox3.Location = new System.Drawing.Point(4, 344);
			this.xpTextBox3.Name = "xpTextBox3";
			this.xpTextBox3.ReadOnly = true;
			this.xpTextBox3.Size = new System.Drawing.Size(170, 20);
			this.xpTextBox3.TabIndex = 0;
			this.xpTextBox3.Text = "Alarma";
			//
			// motiv
			//
			this.motiv.Items.AddRange(new object[] {"REALA","FALSA"});
			this.motiv.Location = new System.Drawing.Point(175, 344);
			this.motiv.Name = "motiv";
			this.motiv.Size = new System.Drawing.Size(104, 21);
			this.motiv.TabIndex = 2;
			//
			// xpTextBox4
			//
			this.xpTextBox4.Location = new System.Drawing.Point(4, 368);
			this.xpTextBox4.Name = "xpTextBox4";
			this.xpTextBox4.ReadOnly = true;
			this.xpTextBox4.Size = new System.Drawing.Size(170, 20);
			this.xpTextBox4.TabIndex = 0;
			this.xpTextBox4.Text = "Descriere situatie constatata";
			//
			// detalii_motiv
			//
			this.detalii_motiv.Location = new System.Drawing.Point(4, 392);
			this.detalii_motiv.Name = "detalii_motiv";
			this.detalii_motiv.Size = new System.Drawing.Size(472, 104);
			this.detalii_motiv.TabIndex = 3;
			this.detalii_motiv.Text = "";
			//
			// txt_asset
			//
			this.txt_asset.Location = new System.Drawing.Point(175, 32);
			this.txt_asset.Name = "txt_asset";
			this.txt_asset.Size = new System.Drawing.Size(300, 20);
			this.txt_asset.TabIndex = 0;
			//
			// xpTextBox5
			//
			this.xpTextBox5.Location = new System.Drawing.Point(4, 32);
			this.xpTextBox5.Name = "xpTextBox5";
			this.xpTextBox5.ReadOnly = true;
			this.xpTextBox5.Size = new System.Drawing.Size(170, 20);
			this.xpTextBox5.TabIndex = 0;
			this.xpTextBox5.Text = "Asset";
			//
			// xpTextBox6
			//
			this.xpTextBox6.Location = new System.Drawing.Point(4, 56);
			this.xpTextBox6.Name = "xpTextBox6";
			this.xpTextBox6.ReadOnly = true;
			this.xpTextBox6.Size = new System.Drawing.Size(170, 20);
			this.xpTextBox6.TabIndex = 0;
			this.xpTextBox6.Text = "Field";
			//
			// txt_field
			//
			this.txt_field.Location = new System.Drawing.Point(175, 56);
			this.txt_field.Name = "txt_field";
			this.txt_field.Size = new System.Drawing.Size(300, 20);
			this.txt_field.TabIndex = 0;
			//
			// intocmitde_user
			//
			this.intocmitde_user.Location = new System.Drawing.Point(175, 104);
			this.intocmitde_user.Name = "intocmitde_user";
			this.intocmitde_user.ReadOnly = true;
			this.intocmitde_user.Size = new System.Drawing.Size(86, 20);
			this.intocmitde_user.TabIndex = 0;
			//
			// xpTextBox9
			//
			this.xpTextBox9.Location = new System.Drawing.Point(4, 80);
			this.xpTextBox9.Name = "xpTextBox9";
			this.xpTextBox9.ReadOnly = true;
			this.xpTextBox9.Size = new System.Drawing.Size(170, 20);
			this.xpTextBox9.TabIndex = 0;
			this.xpTextBox9.Text = "Nume locatie monitorizata";
			//
			// xpTextBox10
			//
			this.xpTextBox10.Location = new System.Drawing.Point(4, 128);
			this.xpTextBox10.Name = "xpTextBox10";
			this.xpTextBox10.ReadOnly = true;
			this.xpTextBox10.Size = new System.Drawing.Size(170, 20);
			this.xpTextBox10.TabIndex = 0;
			this.xpTextBox10.Text = "Moment receptie semnal";
			//
			// xpTextBox11
			//
			this.xpTextBox11.Location = new System.Drawing.Point(4, 152);
			this.xpTextBox11.Name = "xpTextBox11";
			this.xpTextBox11.ReadOnly = true;
			this.xpTextBox11.Size = new System.Drawing.Size(170, 20);
			this.xpTextBox11.TabIndex = 0;
			this.xpTextBox11.Text = "Moment anuntare echipaj";
			//
			// xpTextBox12
			//
			this.xpTextBox12.Location = new System.Drawing.Point(4, 176);
			this.xpTextBox12.Name = "xpTextBox12";
			this.xpTextBox12.ReadOnly = true;
			this.xpTextBox12.Size = new System.Drawing.Size(170, 20);
			this.xpTextBox12.TabIndex = 0;
			this.xpTextBox12.Text = "Moment ajungere locatie";
			//
			// xpTextBox13
			//
			this.xpTextBox13.Location = new System.Drawing.Point(4, 8);
			this.xpTextBox13.Name = "xpTextBox13";
			this.xpTextBox13.ReadOnly = true;
			this.xpTextBox13.Size = new System.Drawing.Size(170, 20);
			this.xpTextBox13.TabIndex = 0;
			this.xpTextBox13.Text = "Numar eveniment";
			//
			// nr_ev
			//
			this.nr_ev.Location = new System.Drawing.Point(175, 8);
			this.nr_ev.Name = "nr_ev";
			this.nr_ev.Size = new System.Drawing.Size(300, 20);
			this.nr_ev.TabIndex = 0;
			//
			// arrived_date
			//
			this.arrived_date.CustomFormat = "dd-MMMM-yyyy,  HH:mm:ss";
			this.arrived_date.Enabled = false;
			this.arrived_date.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.arrived_date.Location = new System.Drawing.Point(175, 128);
			this.arrived_date.Name = "arrived_date";
			this.arrived_date.Size = new System.Drawing.Size(178, 20);
			this.arrived_date.TabIndex = 4;
			//
			// allocate_date
			//
			this.allocate_date.CustomFormat = "dd-MMMM-yyyy,  HH:mm:ss";
			this.allocate_date.Enabled = false;
			this.allocate_date.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.allocate_date.Location = new System.Drawing.Point(175, 152);
			this.allocate_date.Name = "allocate_date";
			this.allocate_date.Size = new System.Drawing.Size(178, 20);
			this.allocate_date.TabIndex = 4;
			//
			// visited_date
			//
			this.visited_date.CustomFormat = "dd-MMMM-yyyy,  HH:mm:ss";
			this.visited_date.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.visited_date.Location = new System.Drawing.Point(175, 176);
			this.visited_date.Name = "visited_date";
			this.visited_date.Size = new System.Drawing.Size(178, 20);
			this.visited_date.TabIndex = 4;
			//
			// xpTextBox15
			//
			this.xpTextBox15.Location = new System.Drawing.Point(4, 224);
			this.xpTextBox15.Name = "xpTextBox15";
			this.xpTextBox15.ReadOnly = true;
			this.xpTextBox15.Size = new System.Drawing.Size(170, 20);
			this.xpTextBox15.TabIndex = 0;
			this.xpTextBox15.Text = "Politia/jandarmeria";
			//
			// xpTextBox18
			//
			this.xpTextBox18.Location = new System.Drawing.Point(4, 200);
			this.xpTextBox18.Name = "xpTextBox18";
			this.xpTextBox18.ReadOnly = true;
			this.xpTextBox18.Size = new System.Drawing.Size(170, 20);
			this.xpTextBox18.TabIndex = 0;
			this.xpTextBox18.Text = "Pers. identificate/retinute*";
			//
			// xpTextBox20
			//
			this.xpTextBox20.Location = new System.Drawing.Point(4, 248);
			this.xpTextBox20.Name = "xpTextBox20";
			this.xpTextBox20.ReadOnly = true;
			this.xpTextBox20.Size = new System.Drawing.Size(170, 20);
			this.xpTextBox20.TabIndex = 0;
			this.xpTextBox20.Text = "Denumire formatiune";
			//
			// xpTextBox22
			//
			this.xpTextBox22.Location = new System.Drawing.Point(4, 272);
			this.xpTextBox22.Name = "xpTextBox22";
			this.xpTextBox22.ReadOnly = true;
			this.xpTextBox22.Size = new System.Drawing.Size(170, 20);
			this.xpTextBox22.TabIndex = 0;
			this.xpTextBox22.Text = "Nume/prenume lucrator";
			//
			// persoane_if
			//
			this.persoane_if.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.persoane_if.Items.AddRange(new object[] {"DA","NU"});
			this.persoane_if.Location = new System.Drawing.Point(175, 200);
			this.persoane_if.Name = "persoane_if";
			this.persoane_if.Size = new System.Drawing.Size(52, 21);
			this.persoane_if.TabIndex = 2;
			//
			// politia_an
			//
			this.politia_an.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.politia_an.Items.AddRange(new object[] {"ANUNTATA","NEANUNTATA"});
			this.politia_an.Location = new System.Drawing.Point(175, 224);
			this.politia_an.Name = "politia_an";
			this.politia_an.Size = new System.Drawing.Size(104, 21);
			this.politia_an.TabIndex = 2;
			//
			// politia_cand
			//
			this.politia_cand.CustomFormat = "HH:mm:ss";
			this.politia_cand.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.politia_cand.Location = new System.Drawing.Point(283, 224);
			this.politia_cand.Name = "politia_cand";
			this.politia_cand.Size = new System.Drawing.Size(80, 20);
			this.politia_cand.TabIndex = 5;
			//
			// politia_formatiune
			//
			this.politia_formatiune.Location = new System.Drawing.Point(175, 248);
			this.politia_formatiune.Name = "politia_formatiune";
			this.politia_formatiune.Size = new System.Drawing.Size(300, 20);
			this.politia_formatiune.TabIndex = 0;
			//
			// politia_lucrator
			//
			this.politia_lucrator.Location = new System.Drawing.Point(175, 272);
			this.politia_lucrator.Name = "politia_lucrator";
			this.politia_lucrator.Size = new System.Drawing.Size(300, 20);
			this.politia_lucrator.TabIndex = 0;
			//
			// beneficiar_nume
			//
			this.beneficiar_nume.Location = new System.Drawing.Point(175, 320);
			this.beneficiar_nume.Name = "beneficiar_nume";
			this.beneficiar_nume.Size = new System.Drawing.Size(300, 20);
			this.beneficiar_nume.TabIndex = 0;
			//
			// beneficiar_cand
			//
			this.beneficiar_cand.CustomFormat = "HH:mm:ss";
			this.beneficiar_cand.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.beneficiar_cand.Location = new System.Drawing.Point(283, 296);
			this.beneficiar_cand.Name = "beneficiar_cand";
			this.beneficiar_cand.Size = new System.Drawing.Size(80, 20);
			this.beneficiar_cand.TabIndex = 5;
			//
			// beneficiar_an
			//
			this.beneficiar_an.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.beneficiar_an.Items.AddRange(new object[] {"ANUNTAT","NEANUNTAT"});
			this.beneficiar_an.Location = new System.Drawing.Point(175, 296);
			this.beneficiar_an.Name = "beneficiar_an";
			this.beneficiar_an.Size = new System.Drawing.Size(104, 21);
			this.beneficiar_an.TabIndex = 2;
			//
			// xpTextBox19
			//
			this.xpTextBox19.Location = new System.Drawing.Point(4, 320);
			this.xpTextBox19.Name = "xpTextBox19";
			this.xpTextBox19.ReadOnly = true;
			this.xpTextBox19.Size = new System.Drawing.Size(170, 20);
			this.xpTextBox19.TabIndex = 0;
			this.xpTextBox19.Text = "Nume/prenume beneficiar";
			//
			// xpTextBox21
			//
			this.xpTextBox21.Location = new System.Drawing.Point(4, 296);
			this.xpTextBox21.Name = "xpTextBox21";
			this.xpTextBox21.ReadOnly = true;
			this.xpTextBox21.Size = new System.Drawing.Size(170, 20);
			this.xpTextBox21.TabIndex = 0;
			this.xpTextBox21.Text = "Beneficiar";
			//
			// xpTextBox23
			//
			this.xpTextBox23.Location = new System.Drawing.Point(6, 496);
			this.xpTextBox23.Multiline = true;
			this.xpTextBox23.Name = "xpTextBox23";
			this.xpTextBox23.ReadOnly = true;
			this.xpTextBox23.Size = new System.Drawing.Size(470, 48);
			this.xpTextBox23.TabIndex = 0;
			this.xpTextBox23.Text = "* Daca se completeaza cu \"DA\" la persoane identificate/retinute se vor trece neap" +
    "arat datele de identificare (nume,prenume,varsta,domiciliu) la descrierea situat" +
    "iei constatate";
			//
			// xpTextBox2
			//
			this.xpTextBox2.Location = new System.Drawing.Point(263, 104);
			this.xpTextBox2.Name = "xpTextBox2";
			this.xpTextBox2.ReadOnly = true;
			this.xpTextBox2.Size = new System.Drawing.Size(78, 20);
			this.xpTextBox2.TabIndex = 0;
			this.xpTextBox2.Text = "Operator";
			//
			// intocmitde_operator
			//
			this.intocmitde_operator.Location = new System.Drawing.Point(343, 104);
			this.intocmitde_operator.Name = "intocmitde_operator";
			this.intocmitde_operator.Size = new System.Drawing.Size(132, 20);
			this.intocmitde_operator.TabIndex = 0;
			//
			// MR
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(477, 567);
			this.Controls.Add(this.politia_cand);
			this.Controls.Add(this.arrived_date);
			this.Controls.Add(this.detalii_motiv);
			this.Controls.Add(this.motiv);
			this.Controls.Add(this.xpButton1);
			this.Controls.Add(this.xpTextBox1);
			this.Controls.Add(this.nume);
			this.Controls.Add(this.xpButton2);
			this.Controls.Add(this.xpTextBox3);
			this.Controls.Add(this.xpTextBox4);
			this.Controls.Add(this.txt_asset);
			this.Controls.Add(this.xpTextBox5);
			this.Controls.Add(this.xpTextBox6);
			this.Controls.Add(this.txt_field);
			this.Controls.Add(this.intocmitde_user);
			this.Controls.Add(this.xpTextBox9);
			this.Controls.Add(this.xpTextBox10);
			this.Controls.Add(this.xpTextBox11);
			this.Controls.Add(this.xpTextBox12);
			this.Controls.Add(this.xpTextBox13);
			this.Controls.Add(this.nr_ev);
			this.Controls.Add(this.allocate_date);
			this.Controls.Add(this.visited_date);
			this.Controls.Add(this.xpTextBox15);
			this.Controls.Add(this.xpTextBox18);
			this.Controls.Add(this.xpTextBox20);
			this.Controls.Add(this.xpTextBox22);
			this.Controls.Add(this.persoane_if);
			this.Controls.Add(this.politia_an);
			this.Controls.Add(this.politia_formatiune);
			this.Controls.Add(this.politia_lucrator);
			this.Controls.Add(this.beneficiar_nume);
			this.Controls.Add(this.beneficiar_cand);
			this.Controls.Add(this.beneficiar_an);
			this.Controls.Add(this.xpTextBox19);
			this.Controls.Add(this.xpTextBox21);
			this.Controls.Add(this.xpTextBox23);
			this.Controls.Add(this.xpTextBox2);
			this.Controls.Add(this.intocmitde_operator);
			this.Name = "MR";
			this.Text = "MR";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Closes without touching parinte.motiv_rezolvare, so the owner keeps whatever value it
		/// had.
		/// </summary>
		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Replaces text only on exact, case-sensitive equality with oldt, checking ctrl itself,
		/// each child, menu items under any MenuStrip and ListView column headers.
		/// </summary>
		public void ProcessControls(Control ctrl, String oldt, String newt)
		{
			if (ctrl.Text == oldt) ctrl.Text = newt;
			foreach (Control c in ctrl.Controls)
			{
				if(c.Text == oldt) c.Text = newt;
				// Matches by the lower-cased type name, so the cast only runs on controls whose
				// type name contains "menustrip".
				if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0) this.SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
				if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0) 
				{
					foreach (ColumnHeader ch in ((ListView)c).Columns)
					{
						if(ch.Text == oldt) ch.Text = newt;
					}
				}
				// Recurses into every child, so nested containers at any depth are relabeled.
				this.ProcessControls(c, oldt, newt);
			}			
		}

		/// <summary>
		/// Skips items that are not ToolStripMenuItem and descends into submenus; any exception is
		/// reported in a message box instead of propagating.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems, String oldt, String newt)
		{
			try
			{
				foreach (object t in dropDownItems)
				{
					ToolStripMenuItem m = t as ToolStripMenuItem;
					if (m != null)
					{
						if (m.Text == oldt) m.Text = newt;
						if (m.HasDropDownItems)
						{
							this.SetToolStripItems(m.DropDownItems, oldt, newt);
						}
					}
				}
			}
			catch (Exception ex) { MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error); }
		}

		/// <summary>
		/// With tip 0 it loads the saved language at startup; with any other tip it switches
		/// captions directly from language oldL to newL.
		/// </summary>
		internal void setlanguage(int tip, String oldL, String newL)
		{
			if (tip == 0)
			{
				if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "setari_curente.txt") == true)
				{
					System.IO.StreamReader r = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "setari_curente.txt");
					String line;
					while ((line = r.ReadLine()) != null)
					{
						if (line.IndexOf("Limbaj:") == 0)
						{
							// Example: "Limbaj:\tengleza" gives Substring(7) "\tengleza", trimmed
							// to "engleza"; lines of 8 characters or fewer are ignored.
							if (line.Length > 8)
							{
								limbaj = line.Substring(7).Trim().Trim(new char[] { '\t' });
								if (limbaj != "romana")
								{
									if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt") == true)
									{
										System.IO.StreamReader rl = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
										String linel;
										String[] partsl = null;
										while ((linel = rl.ReadLine()) != null)
										{
											partsl = linel.Split(new char[] { '\t' });
											// Takes the first limbaje.txt row whose second tab
											// column equals the name; a non-numeric first column
											// makes Int32.Parse throw.
											if ((partsl.Length > 1) && (partsl[1] == limbaj))
											{
												index_limbaj = Int32.Parse(partsl[0]);
												break;
											}
										}
										rl.Close();
									}
									// Index 0 or an unmatched language leaves captions as built.
									if ((index_limbaj > 0) && (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt") == true))
									{
										System.IO.StreamReader rm = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt");
										String line_meniu;
										String[] parts_meniu = null;
										while ((line_meniu = rm.ReadLine()) != null)
										{
											parts_meniu = line_meniu.Split(new char[] { '\t' });
											// Example: index_limbaj 2 needs at least 6 columns,
											// then every control whose text equals column 3 gets
											// column 5.
											if (parts_meniu.Length > index_limbaj + 3)
												this.ProcessControls(this, parts_meniu[3], parts_meniu[index_limbaj + 3]);
										}
										rm.Close();
									}
								}
							}
						}
					}
					r.Close();
				}
			}
			else
			{
				// Both names must be found in limbaje.txt, otherwise nothing changes.
				if (oldL != newL)
				{
					if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt") == true)
					{
						System.IO.StreamReader rl = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
						String linel;
						String[] partsl = null;
						int index_l = -1, index_n = -1;
						while ((linel = rl.ReadLine()) != null)
						{
							partsl = linel.Split(new char[] { '\t' });
							if ((partsl.Length > 1) && (partsl[1] == oldL))
							{
								index_l = Int32.Parse(partsl[0]);
							}
							else if ((partsl.Length > 1) && (partsl[1] == newL))
							{
								index_n = Int32.Parse(partsl[0]);
							}
						}
						rl.Close();
						if ((index_l >= 0) && (index_n >= 0) && (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt") == true))
						{
							System.IO.StreamReader rm = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt");
							String line_meniu;
							String[] parts_meniu = null;
							while ((line_meniu = rm.ReadLine()) != null)
							{
								parts_meniu = line_meniu.Split(new char[] { '\t' });
								// Example: index_l 0 and index_n 2 need more than 5 columns, and
								// column 3 text is replaced by column 5 text.
								if (parts_meniu.Length > Math.Max(index_l, index_n) + 3)
									this.ProcessControls(this, parts_meniu[index_l + 3], parts_meniu[index_n + 3]);
							}
							rm.Close();
						}
					}
				}
			}
		}

		private void xpButton2_Click(object sender, EventArgs e)
		{
			// Only the alarm type is mandatory; every other field may be empty and then yields an
			// empty segment.
			if (motiv.SelectedIndex < 0)
			{
				MessageBox.Show("Nu ati selectat nici un motiv pentru rezolvare");
			}
			else
			{
				// Joins 19 values in a fixed order with "<>": identification fields, the three
				// event times, police and beneficiary details, alarm type and the free-text
				// description; dates go through DateTimeToStringMySQL.
				parinte.motiv_rezolvare = nr_ev.Text + "<>" + txt_asset.Text + "<>" + txt_field.Text + "<>" + nume.Text + "<>" +
				intocmitde_user.Text + "<>" + intocmitde_operator.Text + "<>" + parinte.parinte.DateTimeToStringMySQL(arrived_date.Value) + "<>" +
				parinte.parinte.DateTimeToStringMySQL(allocate_date.Value) + "<>" + parinte.parinte.DateTimeToStringMySQL(visited_date.Value) + "<>" +
				persoane_if.Text + "<>" + politia_an.Text + "<>" + parinte.parinte.DateTimeToStringMySQL(politia_cand.Value) + "<>" +
				politia_formatiune.Text + "<>" + politia_lucrator.Text + "<>" + beneficiar_an.Text + "<>" + parinte.parinte.DateTimeToStringMySQL(beneficiar_cand.Value) +
				"<>" + beneficiar_nume.Text + "<>" + motiv.Text + "<>" + detalii_motiv.Text;
				this.Close();
			}
		}
	}
}
