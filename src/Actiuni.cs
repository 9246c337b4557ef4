/*
 * Shows one alarm taken from a parent detdisper and lets the operator act on it. The operator can
 * assign a checked car from listView1, release the assigned car, close the alarm through the MR
 * dialog, pass it on through the CD dialog, or, for point alarms, fetch a camera list. Every
 * action first checks parinte.alocate.Text, where "-" means no car is assigned. It then reports to
 * actiune_dispecerat.php with a numeric tip code, going through parinte.parinte.parinte1 or
 * parinte2 as cineeparinte selects, and repeats the change on dgmap when gmap is 1. Alarm data is
 * parsed from '#'-separated detal.Text or parinte.rest_date and '/'-separated parinte.car.Text, so
 * the caller must fill these before any button is used.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Net;
using Joaqs.UI;

namespace SELNODEX
{
	public class Actiuni : System.Windows.Forms.Form
	{
		private Joaqs.UI.XpButton rezolvata;
		private Joaqs.UI.XpButton alocare;
		internal System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		/// <summary>
		/// Sorts listView1 when a column header is clicked; the constructor gives it one comparer
		/// type per column.
		/// </summary>
		private SELNODEX.ListViewSortManager m_sortMgr;
		internal Joaqs.UI.InputTextBox informatii;
		internal Label detal;
		private Joaqs.UI.XpButton xpButton1;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		internal Joaqs.UI.InputTextBox cod;
        internal Joaqs.UI.InputTextBox adresa;
        internal Joaqs.UI.InputTextBox tippunct;
        internal Joaqs.UI.InputTextBox telefon;
        private Joaqs.UI.InputTextBox inputTextBox8;
        private Joaqs.UI.InputTextBox inputTextBox10;
        private Joaqs.UI.InputTextBox inputTextBox11;
        private Joaqs.UI.InputTextBox inputTextBox12;
        internal Joaqs.UI.InputTextBox harta;
        private Joaqs.UI.InputTextBox inputTextBox2;
        private Joaqs.UI.InputTextBox inputTextBox1;
        internal Joaqs.UI.InputTextBox nume;
		internal Joaqs.UI.InputTextBox codalarma;
		private Joaqs.UI.InputTextBox inputTextBox5;
		private Joaqs.UI.InputTextBox inputTextBox6;
		internal Joaqs.UI.InputTextBox contact;
		internal Joaqs.UI.InputTextBox echipaj;
		private Joaqs.UI.InputTextBox inputTextBox15;
		internal Joaqs.UI.InputTextBox parola;
		private Joaqs.UI.InputTextBox inputTextBox17;
		private Joaqs.UI.XpButton xpButton2;
		internal System.Windows.Forms.ComboBox geofs;
		private Joaqs.UI.XpButton xpButton9;
		private System.Windows.Forms.RichTextBox container;

		/// <summary>
		/// Name of the active language; "romana" is the text the designer strings already carry, so
		/// it needs no translation.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Row number of limbaj in limbaje.txt; its translations sit in column index_limbaj+3 of
		/// meniu.txt, and 0 means none was found.
		/// </summary>
		internal int index_limbaj=0;

		/// <summary>
		/// Every handler dereferences parinte and parinte.parinte, so the constructor must receive
		/// a non-null owner.
		/// </summary>
		internal detdisper parinte=null;
		/// <summary>
		/// Newline-separated lines of "car&lt;TAB&gt;geo1;geo2;...", read by
		/// geofs_SelectedIndexChanged; an empty string turns that handler into a no-op.
		/// </summary>
		internal string geocar="";
		/// <summary>
		/// Read by rezolvata_Click after the MR dialog, which is given this form, closes; a
		/// non-empty value confirms the resolution and is cleared afterwards.
		/// </summary>
		internal string motiv_rezolvare="";
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Actiuni(detdisper parinte)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Runs after InitializeComponent so that the controls whose text it rewrites already
            // exist.
            this.setlanguage(0, "", "");

			this.parinte=parinte;
			// The five types follow the column order Car, Geo, D(m), Last Position, Alocate to.
			// D(m) is compared as an integer so that 100 sorts after 20. The list starts sorted by
			// column 0, ascending.
			this.m_sortMgr=new ListViewSortManager(this.listView1,new Type[] {  typeof(ListViewTextSort), 
																				typeof(ListViewTextSort),
																				typeof(ListViewInt32Sort),
																				typeof(ListViewTextSort),
																				typeof(ListViewTextSort) } ,0,SortOrder.Ascending);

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
            this.rezolvata = new Joaqs.UI.XpButton();
            this.alocare = new Joaqs.UI.XpButton();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.informatii = new Joaqs.UI.InputTextBox();
            this.detal = new System.Windows.Forms.Label();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.cod = new Joaqs.UI.InputTextBox();
            this.adresa = new Joaqs.UI.InputTextBox();
            this.tippunct = new Joaqs.UI.InputTextBox();
            this.telefon = new Joaqs.UI.InputTextBox();
            this.inputTextBox8 = new Joaqs.UI.InputTextBox();
            this.inputTextBox10 = new Joaqs.UI.InputTextBox();
            this.inputTextBox11 = new Joaqs.UI.InputTextBox();
            this.inputTextBox12 = new Joaqs.UI.InputTextBox();
            this.harta = new Joaqs.UI.InputTextBox();
            this.inputTextBox2 = new Joaqs.UI.InputTextBox();
            this.inputTextBox1 = new Joaqs.UI.InputTextBox();
            this.nume = new Joaqs.UI.InputTextBox();
            this.codalarma = new Joaqs.UI.InputTextBox();
            this.inputTextBox5 = new Joaqs.UI.InputTextBox();
            this.inputTextBox6 = new Joaqs.UI.InputTextBox();
            this.contact = new Joaqs.UI.InputTextBox();
            this.echipaj = new Joaqs.UI.InputTextBox();
            this.inputTextBox15 = new Joaqs.UI.InputTextBox();
            this.parola = new Joaqs.UI.InputTextBox();
            this.inputTextBox17 = new Joaqs.UI.InputTextBox();
            this.xpButton2 = new Joaqs.UI.XpButton();
            this.geofs = new System.Windows.Forms.ComboBox();
            this.xpButton9 = new Joaqs.UI.XpButton();
            this.container = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // rezolvata
            // 
            this.rezolvata.ForeColor = System.Drawing.Color.Black;
            this.rezolvata.Location = new System.Drawing.Point(510, 86);
            this.rezolvata.Name = "rezolvata";
            this.rezolvata.Size = new System.Drawing.Size(68, 24);
            this.rezolvata.TabIndex = 0;
            this.rezolvata.Text = "Solve";
            this.rezolvata.Click += new System.EventHandler(this.rezolvata_Click);
            // 
            // alocare
            // 
            this.alocare.ForeColor = System.Drawing.Color.Black;
            this.alocare.Location = new System.Drawing.Point(510, 34);
            this.alocare.Name = "alocare";
            this.alocare.Size = new System.Drawing.Size(68, 24);
            this.alocare.TabIndex = 0;
            this.alocare.Text = "Assign to";
            this.alocare.Click += new System.EventHandler(this.alocare_Click);
            // 
            // listView1
            // 
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader5,
            this.columnHeader4,
            this.columnHeader2,
            this.columnHeader3});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.listView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView1.ForeColor = System.Drawing.Color.Black;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(0, 170);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(582, 219);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Car";
            this.columnHeader1.Width = 80;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Geo";
            this.columnHeader5.Width = 80;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "D(m)";
            this.columnHeader4.Width = 50;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Last Position";
            this.columnHeader2.Width = 130;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Alocate to";
            this.columnHeader3.Width = 200;
            // 
            // informatii
            // 
            this.informatii.Location = new System.Drawing.Point(2, 8);
            this.informatii.Name = "informatii";
            this.informatii.Size = new System.Drawing.Size(576, 20);
            this.informatii.TabIndex = 2;
            // 
            // detal
            // 
            this.detal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.detal.Location = new System.Drawing.Point(552, 140);
            this.detal.Name = "detal";
            this.detal.Size = new System.Drawing.Size(26, 18);
            this.detal.TabIndex = 3;
            this.detal.Visible = false;
            // 
            // xpButton1
            // 
            this.xpButton1.ForeColor = System.Drawing.Color.Black;
            this.xpButton1.Location = new System.Drawing.Point(510, 60);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(68, 24);
            this.xpButton1.TabIndex = 0;
            this.xpButton1.Text = "Disjoin";
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // cod
            // 
            this.cod.Location = new System.Drawing.Point(92, 56);
            this.cod.Name = "cod";
            this.cod.ReadOnly = true;
            this.cod.Size = new System.Drawing.Size(160, 20);
            this.cod.TabIndex = 17;
            // 
            // adresa
            // 
            this.adresa.Location = new System.Drawing.Point(92, 78);
            this.adresa.Name = "adresa";
            this.adresa.ReadOnly = true;
            this.adresa.Size = new System.Drawing.Size(160, 20);
            this.adresa.TabIndex = 18;
            // 
            // tippunct
            // 
            this.tippunct.Location = new System.Drawing.Point(346, 56);
            this.tippunct.Name = "tippunct";
            this.tippunct.ReadOnly = true;
            this.tippunct.Size = new System.Drawing.Size(160, 20);
            this.tippunct.TabIndex = 16;
            // 
            // telefon
            // 
            this.telefon.Location = new System.Drawing.Point(346, 78);
            this.telefon.Name = "telefon";
            this.telefon.ReadOnly = true;
            this.telefon.Size = new System.Drawing.Size(160, 20);
            this.telefon.TabIndex = 14;
            // 
            // inputTextBox8
            // 
            this.inputTextBox8.Location = new System.Drawing.Point(2, 56);
            this.inputTextBox8.Name = "inputTextBox8";
            this.inputTextBox8.ReadOnly = true;
            this.inputTextBox8.Size = new System.Drawing.Size(90, 20);
            this.inputTextBox8.TabIndex = 15;
            this.inputTextBox8.Text = "Code";
            // 
            // inputTextBox10
            // 
            this.inputTextBox10.Location = new System.Drawing.Point(256, 56);
            this.inputTextBox10.Name = "inputTextBox10";
            this.inputTextBox10.ReadOnly = true;
            this.inputTextBox10.Size = new System.Drawing.Size(90, 20);
            this.inputTextBox10.TabIndex = 22;
            this.inputTextBox10.Text = "Type";
            // 
            // inputTextBox11
            // 
            this.inputTextBox11.Location = new System.Drawing.Point(2, 78);
            this.inputTextBox11.Name = "inputTextBox11";
            this.inputTextBox11.ReadOnly = true;
            this.inputTextBox11.Size = new System.Drawing.Size(90, 20);
            this.inputTextBox11.TabIndex = 23;
            this.inputTextBox11.Text = "Address";
            // 
            // inputTextBox12
            // 
            this.inputTextBox12.Location = new System.Drawing.Point(256, 78);
            this.inputTextBox12.Name = "inputTextBox12";
            this.inputTextBox12.ReadOnly = true;
            this.inputTextBox12.Size = new System.Drawing.Size(90, 20);
            this.inputTextBox12.TabIndex = 21;
            this.inputTextBox12.Text = "Phone";
            // 
            // harta
            // 
            this.harta.Location = new System.Drawing.Point(346, 34);
            this.harta.Name = "harta";
            this.harta.ReadOnly = true;
            this.harta.Size = new System.Drawing.Size(160, 20);
            this.harta.TabIndex = 19;
            // 
            // inputTextBox2
            // 
            this.inputTextBox2.Location = new System.Drawing.Point(256, 34);
            this.inputTextBox2.Name = "inputTextBox2";
            this.inputTextBox2.ReadOnly = true;
            this.inputTextBox2.Size = new System.Drawing.Size(90, 20);
            this.inputTextBox2.TabIndex = 20;
            this.inputTextBox2.Text = "Map";
            // 
            // inputTextBox1
            // 
            this.inputTextBox1.Location = new System.Drawing.Point(2, 34);
            this.inputTextBox1.Name = "inputTextBox1";
            this.inputTextBox1.ReadOnly = true;
            this.inputTextBox1.Size = new System.Drawing.Size(90, 20);
            this.inputTextBox1.TabIndex = 7;
            this.inputTextBox1.Text = "Name";
            // 
            // nume
            // 
            this.nume.Location = new System.Drawing.Point(92, 34);
            this.nume.Name = "nume";
            this.nume.ReadOnly = true;
            this.nume.Size = new System.Drawing.Size(160, 20);
            this.nume.TabIndex = 8;
            // 
            // codalarma
            // 
            this.codalarma.Location = new System.Drawing.Point(346, 100);
            this.codalarma.Name = "codalarma";
            this.codalarma.ReadOnly = true;
            this.codalarma.Size = new System.Drawing.Size(160, 20);
            this.codalarma.TabIndex = 6;
            // 
            // inputTextBox5
            // 
            this.inputTextBox5.Location = new System.Drawing.Point(2, 122);
            this.inputTextBox5.Name = "inputTextBox5";
            this.inputTextBox5.ReadOnly = true;
            this.inputTextBox5.Size = new System.Drawing.Size(90, 20);
            this.inputTextBox5.TabIndex = 4;
            this.inputTextBox5.Text = "Password";
            // 
            // inputTextBox6
            // 
            this.inputTextBox6.Location = new System.Drawing.Point(2, 100);
            this.inputTextBox6.Name = "inputTextBox6";
            this.inputTextBox6.ReadOnly = true;
            this.inputTextBox6.Size = new System.Drawing.Size(90, 20);
            this.inputTextBox6.TabIndex = 5;
            this.inputTextBox6.Text = "Contact";
            // 
            // contact
            // 
            this.contact.Location = new System.Drawing.Point(92, 100);
            this.contact.Name = "contact";
            this.contact.ReadOnly = true;
            this.contact.Size = new System.Drawing.Size(160, 20);
            this.contact.TabIndex = 12;
            // 
            // echipaj
            // 
            this.echipaj.Location = new System.Drawing.Point(346, 122);
            this.echipaj.Name = "echipaj";
            this.echipaj.ReadOnly = true;
            this.echipaj.Size = new System.Drawing.Size(160, 20);
            this.echipaj.TabIndex = 13;
            // 
            // inputTextBox15
            // 
            this.inputTextBox15.Location = new System.Drawing.Point(256, 122);
            this.inputTextBox15.Name = "inputTextBox15";
            this.inputTextBox15.ReadOnly = true;
            this.inputTextBox15.Size = new System.Drawing.Size(90, 20);
            this.inputTextBox15.TabIndex = 11;
            this.inputTextBox15.Text = "Crew";
            // 
            // parola
            // 
            this.parola.Location = new System.Drawing.Point(92, 122);
            this.parola.Name = "parola";
            this.parola.ReadOnly = true;
            this.parola.Size = new System.Drawing.Size(160, 20);
            this.parola.TabIndex = 9;
            // 
            // inputTextBox17
            // 
            this.inputTextBox17.Location = new System.Drawing.Point(256, 100);
            this.inputTextBox17.Name = "inputTextBox17";
            this.inputTextBox17.ReadOnly = true;
            this.inputTextBox17.Size = new System.Drawing.Size(90, 20);
            this.inputTextBox17.TabIndex = 10;
            this.inputTextBox17.Text = "Alarm code";
            // 
            // xpButton2
            // 
            this.xpButton2.ForeColor = System.Drawing.Color.Black;
            this.xpButton2.Location = new System.Drawing.Point(510, 112);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(68, 24);
            this.xpButton2.TabIndex = 0;
            this.xpButton2.Text = "Send to";
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // geofs
            // 
            this.geofs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.geofs.DropDownWidth = 152;
            this.geofs.Location = new System.Drawing.Point(82, 148);
            this.geofs.Name = "geofs";
            this.geofs.Size = new System.Drawing.Size(98, 21);
            this.geofs.TabIndex = 24;
            this.geofs.SelectedIndexChanged += new System.EventHandler(this.geofs_SelectedIndexChanged);
            // 
            // xpButton9
            // 
            this.xpButton9.ForeColor = System.Drawing.Color.Black;
            this.xpButton9.Location = new System.Drawing.Point(256, 146);
            this.xpButton9.Name = "xpButton9";
            this.xpButton9.Size = new System.Drawing.Size(190, 23);
            this.xpButton9.TabIndex = 30;
            this.xpButton9.Text = "Vizualizare camere";
            this.xpButton9.UseVisualStyleBackColor = true;
            this.xpButton9.Click += new System.EventHandler(this.xpButton9_Click);
            // 
            // container
            // 
            this.container.Location = new System.Drawing.Point(510, 140);
            this.container.Name = "container";
            this.container.Size = new System.Drawing.Size(26, 16);
            this.container.TabIndex = 31;
            this.container.Text = "";
            this.container.Visible = false;
            // 
            // Actiuni
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(582, 389);
            this.Controls.Add(this.container);
            this.Controls.Add(this.xpButton9);
            this.Controls.Add(this.geofs);
            this.Controls.Add(this.cod);
            this.Controls.Add(this.adresa);
            this.Controls.Add(this.tippunct);
            this.Controls.Add(this.telefon);
            this.Controls.Add(this.inputTextBox8);
            this.Controls.Add(this.inputTextBox10);
            this.Controls.Add(this.inputTextBox11);
            this.Controls.Add(this.inputTextBox12);
            this.Controls.Add(this.harta);
            this.Controls.Add(this.inputTextBox2);
            this.Controls.Add(this.inputTextBox1);
            this.Controls.Add(this.nume);
            this.Controls.Add(this.codalarma);
            this.Controls.Add(this.inputTextBox5);
            this.Controls.Add(this.inputTextBox6);
            this.Controls.Add(this.contact);
            this.Controls.Add(this.echipaj);
            this.Controls.Add(this.inputTextBox15);
            this.Controls.Add(this.parola);
            this.Controls.Add(this.inputTextBox17);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.detal);
            this.Controls.Add(this.informatii);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.rezolvata);
            this.Controls.Add(this.alocare);
            this.Controls.Add(this.xpButton2);
            this.ForeColor = System.Drawing.Color.Gainsboro;
            this.Name = "Actiuni";
            this.Text = "Features";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion


		/// <summary>
		/// Walks the control tree depth first and replaces text only where it equals oldt exactly.
		/// Menu strip items and list view column headers are not child controls, so they are found
		/// by type-name substring and handled separately.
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
		/// Recurses through nested drop-downs. Items that are not ToolStripMenuItem, such as
		/// separators, are skipped. Any exception shows a message box and ends the walk.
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
		/// Reads three tab-separated tables under the config folder of the current directory:
		/// setari_curente.txt holds a "Limbaj:" line, limbaje.txt maps "index&lt;TAB&gt;name", and
		/// meniu.txt holds the source text in column 3 and each language in column index+3.
		/// </summary>
		internal void setlanguage(int tip,string oldL, string newL)
		{
			//daca tip==0 => se doreste aplicarea pentru prima data a limbii curente
			//daca tip==1 => se doreste schimbarea limbii curente

			//verificare daca exista fisierul cu setari curente
			if (tip==0)
			{
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt")==true)
				{
					StreamReader fs=File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt");
					string fc;
					while ((fc=fs.ReadLine())!=null)
					{
						//se cauta randul cu setarea privind limba
						if (fc.IndexOf("Limbaj:")==0 && fc.Length>8)
						{
							// Substring(7) drops "Limbaj:" and the trims remove spaces and tabs,
							// so "Limbaj:\tenglish" gives "english". The Length>8 test requires at
							// least two characters after the colon.
							limbaj=fc.Substring(7).Trim().Trim('\t');
							if (limbaj!="romana")
							{
                                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt") == true)
								{
                                    StreamReader fm = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
									string fl;
									string [] DBString=null;
									while ((fl=fm.ReadLine())!=null)
									{
										DBString=fl.Split(new Char [] {'\t'});
										// The first matching name wins. Int32.Parse throws if its
										// first column is not numeric.
										if (DBString.Length>1 && DBString[1]==limbaj){index_limbaj=Int32.Parse(DBString[0]);break;}
									}
									fm.Close();
								}
                                // A row is used only when it reaches the target column; with index
                                // 2 it needs at least 6 fields, and column 3 is replaced by column
                                // 5.
                                if (index_limbaj > 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt") == true)
								{
                                    StreamReader fm = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
									string fl;
									string [] DBString=null;
									while ((fl=fm.ReadLine())!=null)
									{
										DBString=fl.Split(new Char [] {'\t'});
										if (DBString.Length>index_limbaj+3) ProcessControls((Control)this,DBString[3],DBString[index_limbaj+3]);
									}
									fm.Close();
								}
							}
						}
					}
					fs.Close();
				}
			}
			else
			{
				// Controls already show oldL text, so matching uses column oldLi+3 and writes
				// column newLi+3. If either name is absent from limbaje.txt, nothing is renamed.
				if (oldL!=newL) 
				{
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt") == true)
					{
                        StreamReader fm = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
						string fl;
						string [] DBString=null;
						int oldLi=-1;
						int newLi=-1;
						while ((fl=fm.ReadLine())!=null)
						{
							DBString=fl.Split(new Char [] {'\t'});
							if (DBString.Length>1 && DBString[1]==oldL){oldLi=Int32.Parse(DBString[0]);}
							else
								if (DBString.Length>1 && DBString[1]==newL){newLi=Int32.Parse(DBString[0]);}						
						}
						fm.Close();
                        if (oldLi >= 0 && newLi >= 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt") == true)
						{
                            StreamReader fm2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
                            string fl2;
                            string[] DBString2 = null;
							while ((fl2=fm2.ReadLine())!=null)
							{
								DBString2=fl2.Split(new Char [] {'\t'});
                                // With oldLi 1 and newLi 2, column 4 is replaced by column 5, and
                                // rows with fewer than 6 fields are skipped.
                                if (DBString2.Length > Math.Max(oldLi, newLi) + 3) ProcessControls((Control)this, DBString2[oldLi + 3], DBString2[newLi + 3]);
							}
							fm2.Close();
						}
					}
				}
			}
		}


		/// <summary>
		/// detal.Text must hold at least four '#' fields, parinte.car.Text must contain a '/', and
		/// informatii.Text must contain a '/', or the splits and substrings below throw.
		/// </summary>
		private void alocare_Click(object sender, System.EventArgs e)
		{
			string[] det2=detal.Text.Split(new Char [] {'#'});
			string[] detcar=parinte.car.Text.Split(new Char [] {'/'});
			if (parinte.alocate.Text!="-")
			{
				MessageBox.Show("Alarma e deja alocata");
				return;
			}

			if (listView1.CheckedItems.Count<1)
			{
				MessageBox.Show("Nu ati bifat nici o masina spre a fi alocata acestei alarme!");
				return;
			}

			if (listView1.CheckedItems.Count>1)
			{
				MessageBox.Show("Nu puteti aloca mai mult de o masina la o alarma!");
				return;
			}
			
			// Column 4 is "Alocate to", where "-" marks a free car.
			if (listView1.CheckedItems[0].SubItems[4].Text!="-")
			{
				MessageBox.Show("Masina este deja alocata la o alta alarma!");
				return;
			}
			if (parinte.parinte.cineeparinte==1)
			{
				// tip=4 registers an assignment; nume joins alarm code, name, kind and detal field
				// 3 with '~', and random varies the URL on every call.
				string rs=parinte.parinte.parinte1.getPage("http://" + parinte.parinte.parinte1.server + "/gps/actiune_dispecerat.php","user="+parinte.parinte.parinte1.user+"&pass="+parinte.parinte.parinte1.pass+"&idd="+parinte.parinte.parinte1.iddisp+"&tip=4&nume=" + cod.Text+"~"+nume.Text+"~"+detcar[1]+"~"+det2[3] + "&random=" + DateTime.Now.Millisecond.ToString()+"&altedetalii=AlocareLa"+listView1.CheckedItems[0].SubItems[0].Text);
			}
			else
			{
				// The alarm key is the part of informatii.Text before the first '/'. The data
				// variables temp and temp2 are set before _root.evente becomes "gata".
				parinte.parinte.parinte2.axShockwaveFlash1.SetVariable("_root.temp",listView1.CheckedItems[0].SubItems[0].Text+";"+informatii.Text.Substring(0,informatii.Text.IndexOf("/")));
				parinte.parinte.parinte2.axShockwaveFlash1.SetVariable("_root.temp2","alocare");
				parinte.parinte.parinte2.axShockwaveFlash1.SetVariable("_root.evente","gata");
				parinte.parinte.parinte2.getPage("http://" + parinte.parinte.parinte2.server + "/gps/actiune_dispecerat.php","user="+parinte.parinte.parinte2.user+"&pass="+parinte.parinte.parinte2.pass+"&idd="+parinte.parinte.parinte2.iddisp+"&tip=4&nume=" + cod.Text+"~"+nume.Text+"~"+detcar[1]+"~"+det2[3] + "&random=" + DateTime.Now.Millisecond.ToString()+"&altedetalii=AlocareLa"+listView1.CheckedItems[0].SubItems[0].Text);
			}
			// Looks up the checked car among the first carCount entries of masini and takes
			// rest_date fields 0, 1, 2 and 4. If the car is not found, asd stays empty.
			if (parinte.parinte.gmap==1)
			{
				string asd="";
				for (int i=0;i<parinte.parinte.carCount;i++)
				{
					if (listView1.CheckedItems[0].SubItems[0].Text==parinte.parinte.masini[i].car.Text)
					{
						string[] temp=parinte.parinte.masini[i].rest_date.Split(new Char [] {'#'});
						asd=temp[0]+","+temp[1]+","+temp[2]+","+temp[4];
						break;
					}
				}
				// The last value is detal field 5 for "car" alarms and field 7 for any other kind.
				parinte.parinte.dgmap.falocare(listView1.CheckedItems[0].SubItems[0].Text+";"+detcar[0],asd+";"+detcar[1] + "," + det2[0] + "," + det2[1] + "," + det2[2] + "," + (detcar[1] == "car" ? det2[5] : det2[7]));
			}

			MessageBox.Show("Alarma a fost alocata");
		}

		/// <summary>
		/// Releases the assigned car. parinte.alocate.Text must contain '/', since the car name is
		/// the part before it.
		/// </summary>
		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			if (parinte.alocate.Text=="-")
			{
				MessageBox.Show("Alarma nu este alocata nici unei masini.");
				return;
			}
			//dezalocare si reactualizare alerta
			if (parinte.parinte.cineeparinte==1)
			{
				// tip=5 records the release, and altedetalii names the released car.
				string rs=parinte.parinte.parinte1.getPage("http://" + parinte.parinte.parinte1.server + "/gps/actiune_dispecerat.php","user="+parinte.parinte.parinte1.user+"&pass="+parinte.parinte.parinte1.pass+"&idd="+parinte.parinte.parinte1.iddisp+"&tip=5&nume=" + cod.Text+"~"+nume.Text + "&random=" + DateTime.Now.Millisecond.ToString()+"&altedetalii=DezalocareDeLa"+parinte.alocate.Text.Substring(0,parinte.alocate.Text.IndexOf("/")));
			}
			else
			{
				parinte.parinte.parinte2.axShockwaveFlash1.SetVariable("_root.temp",parinte.alocate.Text.Substring(0,parinte.alocate.Text.IndexOf("/"))+";"+informatii.Text.Substring(0,informatii.Text.IndexOf("/")));
				parinte.parinte.parinte2.axShockwaveFlash1.SetVariable("_root.temp2","dezalocare");
				parinte.parinte.parinte2.axShockwaveFlash1.SetVariable("_root.evente","gata");
				parinte.parinte.parinte2.getPage("http://" + parinte.parinte.parinte2.server + "/gps/actiune_dispecerat.php","user="+parinte.parinte.parinte2.user+"&pass="+parinte.parinte.parinte2.pass+"&idd="+parinte.parinte.parinte2.iddisp+"&tip=5&nume=" + cod.Text+"~"+nume.Text + "&random=" + DateTime.Now.Millisecond.ToString()+"&altedetalii=DezalocareDeLa"+parinte.alocate.Text.Substring(0,parinte.alocate.Text.IndexOf("/")));
			}
			if (parinte.parinte.gmap==1)
			{
				string[] det2=parinte.rest_date.Split(new Char [] {'#'});
				string[] detcar=parinte.car.Text.Split(new Char [] {'/'});
				parinte.parinte.dgmap.falocare("-;"+detcar[0],"-;"+detcar[1] + "," + det2[0] + "," + det2[1] + "," + det2[2] + "," + (detcar[1] == "car" ? det2[5] : det2[7]));
			}
			// Clears the "Alocate to" cell of every row assigned to this alarm. IndexOf(...)>0
			// skips "-" and any text that starts with '/'.
			for (int i=0;i<listView1.Items.Count;i++)
				if (listView1.Items[i].SubItems[4].Text.IndexOf("/")>0 && listView1.Items[i].SubItems[4].Text.Substring(0,listView1.Items[i].SubItems[4].Text.IndexOf("/"))==informatii.Text.Substring(0,informatii.Text.IndexOf("/")))
					listView1.Items[i].SubItems[4].Text="-";
			// Checks run before alocate is reset to "-". The kind is compared in lower case: "car"
			// takes rest_date field 6 and "point" field 8.
			if (parinte.alocate.Text!="-")
			{
				//verificare daca trebuie modificat punctul unde situatia a disparut
				string[] detcar=parinte.car.Text.Split(new Char [] {'/'});
				if (detcar[1].ToLower()=="car")
				{
					parinte.moment_alocare=parinte.DateTimeToStringMySQL(DateTime.Parse(parinte.rest_date.Split(new Char [] {'#'})[6]));
				}
				if (detcar[1].ToLower()=="point")
				{
					parinte.moment_alocare=parinte.DateTimeToStringMySQL(DateTime.Parse(parinte.rest_date.Split(new Char [] {'#'})[8]));
				}
			}
			parinte.alocate.Text="-";
			MessageBox.Show("Alarma a fost dezalocata");
		}

		/// <summary>
		/// Reads a fixed "YYYY-MM-DD hh:mm:ss" layout by position: year at 0-3, month 5-6, day 8-9,
		/// hour 11-12, minute 14-15, second 17-18. Text shorter than 19 characters throws.
		/// </summary>
		internal DateTime StringMySQLToDateTime(string text)
		{
			return new DateTime(Int32.Parse(text.Substring(0,4)),Int32.Parse(text.Substring(5,2)),Int32.Parse(text.Substring(8,2)),Int32.Parse(text.Substring(11,2)),Int32.Parse(text.Substring(14,2)),Int32.Parse(text.Substring(17,2)));
		}


		/// <summary>
		/// Resolving is refused while a car is still assigned, so the operator must release it
		/// first.
		/// </summary>
		private void rezolvata_Click(object sender, System.EventArgs e)
		{
			if (parinte.alocate.Text!="-")
			{
				MessageBox.Show("Alarma este inca alocata unei masini. Dezalocati mai intai masina!");
				return;
			}
			MR mr=new MR(this);
			mr.nume.Text=cod.Text+"~"+nume.Text;
			mr.arrived_date.Value=parinte.moment_creare;
			// Only strings longer than 10 characters are parsed as a full timestamp; shorter ones
			// leave allocate_date at the fixed value below.
			if (parinte.moment_alocare.Length>10)
			{
				mr.allocate_date.Value=StringMySQLToDateTime(parinte.moment_alocare);
			}
			else
			{
				mr.allocate_date.Value=new DateTime(8000,01,01,0,0,0);
			}			
			if (parinte.parinte.cineeparinte==1) mr.intocmitde_user.Text=parinte.parinte.parinte1.user;else mr.intocmitde_user.Text=parinte.parinte.parinte2.user;
			// Defaults placed in the MR dialog before it opens.
			mr.persoane_if.Text="NU";
			mr.politia_an.Text="NEANUNTATA";
			mr.beneficiar_an.Text="NEANUNTAT";
			mr.motiv.Text="FALSA";
			// ShowDialog blocks until MR closes; only then is motiv_rezolvare inspected.
			mr.ShowDialog();
			if (motiv_rezolvare.Length>0)
			{
				if (parinte.parinte.cineeparinte==1)
				{
					// tip=6 records the resolution together with the reason text.
					string rs=parinte.parinte.parinte1.getPage("http://" + parinte.parinte.parinte1.server + "/gps/actiune_dispecerat.php","user="+parinte.parinte.parinte1.user+"&pass="+parinte.parinte.parinte1.pass+"&idd="+parinte.parinte.parinte1.iddisp+"&tip=6&nume=" + cod.Text+"~"+nume.Text+"&motiv="+motiv_rezolvare + "&random=" + DateTime.Now.Millisecond.ToString()+"&altedetalii=");
				}
				else
				{
					parinte.parinte.parinte2.axShockwaveFlash1.SetVariable("_root.temp",informatii.Text.Substring(0,informatii.Text.IndexOf("/")));
					parinte.parinte.parinte2.axShockwaveFlash1.SetVariable("_root.temp2","rezolvare");
					parinte.parinte.parinte2.axShockwaveFlash1.SetVariable("_root.evente","gata");
					parinte.parinte.parinte2.getPage("http://" + parinte.parinte.parinte2.server + "/gps/actiune_dispecerat.php","user="+parinte.parinte.parinte2.user+"&pass="+parinte.parinte.parinte2.pass+"&idd="+parinte.parinte.parinte2.iddisp+"&tip=6&nume=" + cod.Text+"~"+nume.Text+"&motiv="+motiv_rezolvare + "&random=" + DateTime.Now.Millisecond.ToString()+"&altedetalii=");
				}
				if (parinte.parinte.gmap==1)
				{
					parinte.parinte.dgmap.desfalocare("-;"+informatii.Text.Substring(0,informatii.Text.IndexOf("/")));
				}
				// The reason is cleared so it cannot confirm a later resolution. The parent is
				// then repainted grey and this form closes; with no reason, the form stays open.
				motiv_rezolvare="";
				parinte.BackColor=Color.Gainsboro;
				parinte.Refresh();
				this.Close();
			}
		}

		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			if (parinte.alocate.Text!="-")
			{
				MessageBox.Show("Alarma este inca alocata unei masini. Dezalocati mai intai masina!");
				return;
			}
			// The CD dialog receives this form and the raw detal.Text, and its car field is filled
			// with informatii.Text.
			CD cd=new CD(this,detal.Text);
			cd.car.Text=informatii.Text;
			cd.ShowDialog();
		}

		/// <summary>
		/// For each geocar line whose geofence list contains the selected name, writes the 1-based
		/// position of that name into the Geo column of the matching car row. With "B10\tA;B;C" and
		/// "B" selected, row B10 gets "2". Every non-empty line, a trailing one included, must
		/// contain a tab.
		/// </summary>
		private void geofs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (geofs.Text.Length>0)
			{
				if (geocar.Length>0)
				{
					string [] DBString=geocar.Split(new Char [] {'\n'});
					for (int j=0;j<DBString.Length;j++)
					{
						string[] DBS1=DBString[j].Split(new Char [] {'\t'});
						string[] DBS2=DBS1[1].Split(new Char [] {';'});
						for (int i=0;i<DBS2.Length;i++) 
							if (DBS2[i]==geofs.Text) 
							{
								for (int k=0;k<listView1.Items.Count;k++)
								{
									if (listView1.Items[k].SubItems[0].Text==DBS1[0])
									{
										listView1.Items[k].SubItems[1].Text=((int)(i+1)).ToString();
										break;
									}
								}
							}
					}
				}
			}
		}

		/// <summary>
		/// Acts only on "point" alarms; for any other kind the click does nothing.
		/// </summary>
		private void xpButton9_Click(object sender, System.EventArgs e)
		{
			//verificare daca alarma alocata e gen "point"
			string [] det2=parinte.car.Text.Split(new Char [] {'/'});
			if (det2[1].ToLower()=="point")
			{
				// The part of parinte.car.Text before '/' must hold the name and code separated by
				// '~'.
				string [] DBString=det2[0].Split(new Char [] {'~'});
				//executare script php si tratare raspuns
				WebClient M = new WebClient();
				string [] upslog=null;
				string ser="";
				// upslog is split on tabs into user and pass. For parinte2, the host is taken from
				// adresa by dropping its first 7 characters and cutting at the next '/'.
				if (parinte.parinte.cineeparinte==1) {upslog=parinte.parinte.parinte1.upslog.Split(new Char [] {'\t'});ser=parinte.parinte.parinte1.server;}
				else {upslog=parinte.parinte.parinte2.upslog.Split(new Char [] {'\t'});ser=parinte.parinte.parinte2.adresa.Substring(7);ser=ser.Substring(0,ser.IndexOf("/"));}
				// Fewer than two fields is treated as having no connection to the server.
				if (upslog.Length<2)
				{
					MessageBox.Show("Nu aveti conexiune cu serverul\r\nUn punct poate fi vizualizat doar daca aveti conexiune.");
					return;
				}

				//se face request
				try
				{
					// Saves the reply to temp/camere.txt, so the temp folder must exist. A failed
					// download skips the tip=21 report and the reading step.
					M.DownloadFile("http://" + ser + "/gps/camere.php?user=" + upslog[0] + "&pass=" + upslog[1] + "&numep=" + DBString[0] + "&cod="+DBString[1] ,Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"camere.txt");
					if (parinte.parinte.cineeparinte==1) {	string rs=parinte.parinte.parinte1.getPage("http://" + parinte.parinte.parinte1.server + "/gps/actiune_dispecerat.php","user="+parinte.parinte.parinte1.user+"&pass="+parinte.parinte.parinte1.pass+"&idd="+parinte.parinte.parinte1.iddisp+"&tip=21&nume=" + nume.Text+"&cod="+cod.Text + "&random=" + DateTime.Now.Millisecond.ToString()+"&altedetalii=");}
					else {	string rs=parinte.parinte.parinte2.getPage("http://" + parinte.parinte.parinte2.server + "/gps/actiune_dispecerat.php","user="+parinte.parinte.parinte2.user+"&pass="+parinte.parinte.parinte2.pass+"&idd="+parinte.parinte.parinte2.iddisp+"&tip=21&nume=" + nume.Text+"&cod="+cod.Text + "&random=" + DateTime.Now.Millisecond.ToString()+"&altedetalii=");}
				}
				catch (Exception ex)
				{
					MessageBox.Show("Server or address unavailable \n  Error:\r\n\r\n"+ex.ToString());
					return;
				}
				// The hidden RichTextBox is used only to read the saved file as plain text.
				container.LoadFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"camere.txt",RichTextBoxStreamType.PlainText);
				string rasp=container.Text.Replace("<html><body>","").Replace("</body></html>","");
				// A reply beginning with "ERROR" is shown as it stands.
				if (rasp.Length>4 && rasp.Substring(0,5)=="ERROR")
				{
					MessageBox.Show(rasp);
					return;
				}
				// "DA" is followed by '~'-separated entries, each "first,second", and every entry
				// must contain a comma; any other reply is ignored.
				if (rasp.Length>1 && rasp.Substring(0,2)=="DA")
				{
					//afisare rasp
					string [] DBString2=rasp.Substring(2).Split(new Char [] {'~'});
					camere cm=new camere();
					for (int i=0;i<DBString2.Length;i++)
					{
						string [] DBString3=DBString2[i].Split(new Char [] {','});
						cm.listView1.Items.Add(new ListViewItem(new string [] {DBString3[0],DBString3[1]}));
					}
					cm.Show();
					return;
				}
				else
				{
					return;
				}
			}
		}
	}
}
