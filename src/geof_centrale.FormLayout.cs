/*
 * Lays out the central geofencing window: a left-docked panel of controls beside a Flash control
 * filling the rest, with events wired to this class. ProcessControls then swaps caption texts
 * across the control tree.
 */
using System;
using System.Windows.Forms;

namespace SELNODEX
{
	public partial class geof_centrale : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.axShockwaveFlash1 = new AxShockwaveFlashObjects.AxShockwaveFlash();
			this.label1 = new System.Windows.Forms.Label();
			this.cbx_harta = new System.Windows.Forms.ComboBox();
			this.load = new Joaqs.UI.XpButton();
			this.label2 = new System.Windows.Forms.Label();
			this.cbx_geof = new System.Windows.Forms.ComboBox();
			this.xpButton3 = new Joaqs.UI.XpButton();
			this.xpButton4 = new Joaqs.UI.XpButton();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.preview = new Joaqs.UI.XpButton();
			this.save = new Joaqs.UI.XpButton();
			this.delete = new Joaqs.UI.XpButton();
			this.label3 = new System.Windows.Forms.Label();
			this.cbx_masina = new System.Windows.Forms.ComboBox();
			this.add = new Joaqs.UI.XpButton();
			this.del = new Joaqs.UI.XpButton();
			this.lst_masini = new System.Windows.Forms.ListBox();
			this.label6 = new System.Windows.Forms.Label();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.lst_tip = new System.Windows.Forms.ListView();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.xpButton7 = new Joaqs.UI.XpButton();
			this.label7 = new System.Windows.Forms.Label();
			this.lst_grup = new System.Windows.Forms.ListView();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
			this.xpButton8 = new Joaqs.UI.XpButton();
			this.label8 = new System.Windows.Forms.Label();
			this.lst_prog = new System.Windows.Forms.ListView();
			this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
			this.xpButton9 = new Joaqs.UI.XpButton();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.xpButton2 = new Joaqs.UI.XpButton();
			this.close = new Joaqs.UI.XpButton();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(50, 16);
			this.label1.Text = "Map";
			// 
			// cbx_harta
			// 
			this.cbx_harta.Location = new System.Drawing.Point(60, 8);
			this.cbx_harta.Name = "cbx_harta";
			this.cbx_harta.Size = new System.Drawing.Size(130, 21);
			this.cbx_harta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbx_harta.SelectedIndexChanged += new System.EventHandler(this.cbx_harta_SelectedIndexChanged);
			// 
			// load
			// 
			this.load.Location = new System.Drawing.Point(194, 7);
			this.load.Name = "load";
			this.load.Size = new System.Drawing.Size(60, 22);
			this.load.Text = "Load";
			this.load.Click += new System.EventHandler(this.load_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 36);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(50, 16);
			this.label2.Text = "Geofence";
			// 
			// cbx_geof
			// 
			this.cbx_geof.Location = new System.Drawing.Point(60, 34);
			this.cbx_geof.Name = "cbx_geof";
			this.cbx_geof.Size = new System.Drawing.Size(130, 21);
			this.cbx_geof.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbx_geof.SelectedIndexChanged += new System.EventHandler(this.cbx_geof_SelectedIndexChanged);
			// 
			// xpButton3
			// 
			this.xpButton3.Location = new System.Drawing.Point(194, 33);
			this.xpButton3.Name = "xpButton3";
			this.xpButton3.Size = new System.Drawing.Size(28, 22);
			this.xpButton3.Text = "+";
			this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
			// 
			// xpButton4
			// 
			this.xpButton4.Location = new System.Drawing.Point(226, 33);
			this.xpButton4.Name = "xpButton4";
			this.xpButton4.Size = new System.Drawing.Size(28, 22);
			this.xpButton4.Text = "R";
			this.xpButton4.Click += new System.EventHandler(this.xpButton4_Click);
			// 
			// comboBox1
			// 
			this.comboBox1.Location = new System.Drawing.Point(60, 60);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(80, 21);
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			this.comboBox1.Items.AddRange(new object[] { "Area", "Line" });
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new System.Drawing.Point(146, 60);
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(44, 20);
			this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
			// 
			// preview
			// 
			this.preview.Location = new System.Drawing.Point(8, 86);
			this.preview.Name = "preview";
			this.preview.Size = new System.Drawing.Size(78, 22);
			this.preview.Text = "Preview";
			this.preview.Click += new System.EventHandler(this.preview_Click);
			// 
			// save
			// 
			this.save.Location = new System.Drawing.Point(90, 86);
			this.save.Name = "save";
			this.save.Size = new System.Drawing.Size(78, 22);
			this.save.Text = "Save";
			this.save.Click += new System.EventHandler(this.save_Click);
			// 
			// delete
			// 
			this.delete.Location = new System.Drawing.Point(172, 86);
			this.delete.Name = "delete";
			this.delete.Size = new System.Drawing.Size(82, 22);
			this.delete.Text = "Delete";
			this.delete.Click += new System.EventHandler(this.delete_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 116);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(50, 16);
			this.label3.Text = "Car";
			// 
			// cbx_masina
			// 
			this.cbx_masina.Location = new System.Drawing.Point(60, 114);
			this.cbx_masina.Name = "cbx_masina";
			this.cbx_masina.Size = new System.Drawing.Size(130, 21);
			this.cbx_masina.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbx_masina.SelectedIndexChanged += new System.EventHandler(this.cbx_masina_SelectedIndexChanged);
			// 
			// add
			// 
			this.add.Location = new System.Drawing.Point(194, 113);
			this.add.Name = "add";
			this.add.Size = new System.Drawing.Size(28, 22);
			this.add.Text = "+";
			this.add.Click += new System.EventHandler(this.add_Click);
			// 
			// del
			// 
			this.del.Location = new System.Drawing.Point(226, 113);
			this.del.Name = "del";
			this.del.Size = new System.Drawing.Size(28, 22);
			this.del.Text = "-";
			this.del.Click += new System.EventHandler(this.del_Click);
			// 
			// lst_masini
			// 
			this.lst_masini.Location = new System.Drawing.Point(60, 140);
			this.lst_masini.Name = "lst_masini";
			this.lst_masini.Size = new System.Drawing.Size(194, 56);
			this.lst_masini.SelectedIndexChanged += new System.EventHandler(this.lst_masini_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 204);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 16);
			this.label6.Text = "Point types";
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(120, 202);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(134, 18);
			this.checkBox1.Text = "All";
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// lst_tip
			// 
			this.lst_tip.Location = new System.Drawing.Point(8, 222);
			this.lst_tip.Name = "lst_tip";
			this.lst_tip.Size = new System.Drawing.Size(246, 90);
			this.lst_tip.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader10, this.columnHeader11 });
			this.lst_tip.CheckBoxes = true;
			this.lst_tip.FullRowSelect = true;
			this.lst_tip.GridLines = true;
			this.lst_tip.HideSelection = false;
			this.lst_tip.MultiSelect = false;
			this.lst_tip.View = System.Windows.Forms.View.Details;
			this.columnHeader10.Text = "tip";
			this.columnHeader10.Width = 150;
			this.columnHeader11.Text = "Cod";
			this.columnHeader11.Width = 60;
			// 
			// xpButton7
			// 
			this.xpButton7.Location = new System.Drawing.Point(8, 314);
			this.xpButton7.Name = "xpButton7";
			this.xpButton7.Size = new System.Drawing.Size(246, 22);
			this.xpButton7.Text = "Points";
			this.xpButton7.Click += new System.EventHandler(this.xpButton7_Click);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 342);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 16);
			this.label7.Text = "Groups";
			// 
			// lst_grup
			// 
			this.lst_grup.Location = new System.Drawing.Point(8, 360);
			this.lst_grup.Name = "lst_grup";
			this.lst_grup.Size = new System.Drawing.Size(246, 70);
			this.lst_grup.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader12, this.columnHeader13 });
			this.lst_grup.FullRowSelect = true;
			this.lst_grup.GridLines = true;
			this.lst_grup.HideSelection = false;
			this.lst_grup.MultiSelect = false;
			this.lst_grup.View = System.Windows.Forms.View.Details;
			this.columnHeader12.Text = "Group";
			this.columnHeader12.Width = 150;
			this.columnHeader13.Text = "";
			this.columnHeader13.Width = 60;
			// 
			// xpButton8
			// 
			this.xpButton8.Location = new System.Drawing.Point(8, 432);
			this.xpButton8.Name = "xpButton8";
			this.xpButton8.Size = new System.Drawing.Size(246, 22);
			this.xpButton8.Text = "View group";
			this.xpButton8.Click += new System.EventHandler(this.xpButton8_Click);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 460);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(100, 16);
			this.label8.Text = "Programs";
			// 
			// lst_prog
			// 
			this.lst_prog.Location = new System.Drawing.Point(8, 478);
			this.lst_prog.Name = "lst_prog";
			this.lst_prog.Size = new System.Drawing.Size(246, 70);
			this.lst_prog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader14, this.columnHeader15 });
			this.lst_prog.FullRowSelect = true;
			this.lst_prog.GridLines = true;
			this.lst_prog.HideSelection = false;
			this.lst_prog.MultiSelect = false;
			this.lst_prog.View = System.Windows.Forms.View.Details;
			this.columnHeader14.Text = "Program";
			this.columnHeader14.Width = 150;
			this.columnHeader15.Text = "";
			this.columnHeader15.Width = 60;
			// 
			// xpButton9
			// 
			this.xpButton9.Location = new System.Drawing.Point(8, 550);
			this.xpButton9.Name = "xpButton9";
			this.xpButton9.Size = new System.Drawing.Size(246, 22);
			this.xpButton9.Text = "View program";
			this.xpButton9.Click += new System.EventHandler(this.xpButton9_Click);
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(8, 580);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(78, 22);
			this.xpButton1.Text = "Concatenate";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// xpButton2
			// 
			this.xpButton2.Location = new System.Drawing.Point(90, 580);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(78, 22);
			this.xpButton2.Text = "Save cars";
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			// 
			// close
			// 
			this.close.Location = new System.Drawing.Point(172, 580);
			this.close.Name = "close";
			this.close.Size = new System.Drawing.Size(82, 22);
			this.close.Text = "Close";
			this.close.Click += new System.EventHandler(this.close_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.cbx_harta);
			this.panel1.Controls.Add(this.load);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.cbx_geof);
			this.panel1.Controls.Add(this.xpButton3);
			this.panel1.Controls.Add(this.xpButton4);
			this.panel1.Controls.Add(this.comboBox1);
			this.panel1.Controls.Add(this.numericUpDown1);
			this.panel1.Controls.Add(this.preview);
			this.panel1.Controls.Add(this.save);
			this.panel1.Controls.Add(this.delete);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.cbx_masina);
			this.panel1.Controls.Add(this.add);
			this.panel1.Controls.Add(this.del);
			this.panel1.Controls.Add(this.lst_masini);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.checkBox1);
			this.panel1.Controls.Add(this.lst_tip);
			this.panel1.Controls.Add(this.xpButton7);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.lst_grup);
			this.panel1.Controls.Add(this.xpButton8);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.lst_prog);
			this.panel1.Controls.Add(this.xpButton9);
			this.panel1.Controls.Add(this.xpButton1);
			this.panel1.Controls.Add(this.xpButton2);
			this.panel1.Controls.Add(this.close);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(262, 610);
			// 
			// axShockwaveFlash1
			// 
			this.axShockwaveFlash1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axShockwaveFlash1.Enabled = true;
			this.axShockwaveFlash1.Name = "axShockwaveFlash1";
			this.axShockwaveFlash1.FSCommand += new AxShockwaveFlashObjects._IShockwaveFlashEvents_FSCommandEventHandler(this.axShockwaveFlash1_FSCommand);
			// 
			// geof_centrale
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(900, 610);
			this.Controls.Add(this.axShockwaveFlash1);
			this.Controls.Add(this.panel1);
			this.Name = "geof_centrale";
			this.Text = "Central geofencing";
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Depth-first over the control, its children, menu strip items and list view headers; only
		/// exact, case-sensitive matches of oldt change.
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

				ProcessControls(c,oldt,newt);
			}
		}

		/// <summary>
		/// Descends only through ToolStripMenuItem entries; any exception is shown in a message
		/// box, not rethrown.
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
	}
}
