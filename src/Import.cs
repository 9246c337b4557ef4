/*
 * Builds a day's list of visit points for one vehicle and driver, saves it as a tab-separated text
 * file in the "import" folder under the current directory, and reloads or appends such files. Each
 * point is a list row with five columns: name, address, point type, visit window and other
 * information. The address and the visit window pack several fields with '~' separators, and file
 * names join vehicle, driver and date with '~', so user text has '~' replaced by '-' before use.
 * The salvat flag is shared by all handlers to track unsaved edits, and CLOSE and GET check it
 * before discarding the list. On construction, setlanguage can rewrite control texts from
 * tab-separated files in the "config" folder.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MySQLDriverCS;
using Joaqs.UI;

namespace SELNODEX
{
	public class Import : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		internal System.Windows.Forms.Label explicatii;
		internal System.Windows.Forms.TextBox sofer;
		internal System.Windows.Forms.TextBox denumire_punct;
		internal System.Windows.Forms.ComboBox tip_strada;
		internal System.Windows.Forms.TextBox denumire_strada;
		internal System.Windows.Forms.TextBox numar_strada;
		internal System.Windows.Forms.TextBox detalii_strada;
		internal System.Windows.Forms.ComboBox tip_punct;
		internal System.Windows.Forms.DateTimePicker dela;
		internal System.Windows.Forms.DateTimePicker panala;
		internal System.Windows.Forms.TextBox alte_informatii;
		private Joaqs.UI.XpButton addprop;
		private Joaqs.UI.XpButton xpButton1;
		private Joaqs.UI.XpButton xpButton3;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private Joaqs.UI.XpButton xpButton4;
		private Joaqs.UI.XpButton xpButton5;
		internal System.Windows.Forms.ListView lista_puncte;
		private Joaqs.UI.XpButton xpButton6;
		internal Joaqs.UI.XpComboBox masina;
		internal Joaqs.UI.XpComboBox fise;
		private Joaqs.UI.XpButton xpButton2;
		internal System.Windows.Forms.DateTimePicker zi;
		private System.Windows.Forms.Label label1;
		private Joaqs.UI.XpButton xpButton7;
		private System.Windows.Forms.Label label15;
		private Joaqs.UI.XpCheckBox durata_predefinita;
		private System.Windows.Forms.NumericUpDown nr_min;
		private Joaqs.UI.XpButton xpButton8;
		private Joaqs.UI.XpButton xpButton9;
		internal string limbaj="romana";
		/// <summary>
		/// Language column offset into meniu.txt. It stays 0 when the language is "romana" or is
		/// not found in limbaje.txt, and translation from the config files is then skipped.
		/// </summary>
		internal int index_limbaj = 0;
		/// <summary>
		/// Three-letter month abbreviations used by DateToString, indexed by Month-1.
		/// </summary>
		internal string[] luna = null;
		/// <summary>
		/// Cleared by ADD, DEL, EDIT and by rows read from a file, and set by SAVE. GET and CLOSE
		/// ask for confirmation while it is false.
		/// </summary>
		internal bool salvat=true;
		internal geofpuncte parinte = null;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The month table is filled and InitializeComponent runs before setlanguage, because
		/// setlanguage matches and rewrites texts of controls that must already exist.
		/// </summary>
		public Import(geofpuncte parinte)
		{
			luna = new string[12];
			luna[0] = "Ian";
			luna[1] = "Feb";
			luna[2] = "Mar";
			luna[3] = "Apr";
			luna[4] = "Mai";
			luna[5] = "Iun";
			luna[6] = "Iul";
			luna[7] = "Aug";
			luna[8] = "Sep";
			luna[9] = "Oct";
			luna[10] = "Nov";
			luna[11] = "Dec";
			InitializeComponent();
			
			setlanguage(0,"","");
			this.parinte = parinte;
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
			this.explicatii = new System.Windows.Forms.Label();
			this.lista_puncte = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.sofer = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.denumire_punct = new System.Windows.Forms.TextBox();
			this.tip_strada = new System.Windows.Forms.ComboBox();
			this.denumire_strada = new System.Windows.Forms.TextBox();
			this.numar_strada = new System.Windows.Forms.TextBox();
			this.detalii_strada = new System.Windows.Forms.TextBox();
			this.tip_punct = new System.Windows.Forms.ComboBox();
			this.dela = new System.Windows.Forms.DateTimePicker();
			this.panala = new System.Windows.Forms.DateTimePicker();
			this.alte_informatii = new System.Windows.Forms.TextBox();
			this.addprop = new Joaqs.UI.XpButton();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.xpButton3 = new Joaqs.UI.XpButton();
			this.zi = new System.Windows.Forms.DateTimePicker();
			this.xpButton4 = new Joaqs.UI.XpButton();
			this.xpButton5 = new Joaqs.UI.XpButton();
			this.fise = new Joaqs.UI.XpComboBox();
			this.xpButton6 = new Joaqs.UI.XpButton();
			this.masina = new Joaqs.UI.XpComboBox();
			this.xpButton2 = new Joaqs.UI.XpButton();
			this.label1 = new System.Windows.Forms.Label();
			this.xpButton7 = new Joaqs.UI.XpButton();
			this.durata_predefinita = new Joaqs.UI.XpCheckBox();
			this.nr_min = new System.Windows.Forms.NumericUpDown();
			this.label15 = new System.Windows.Forms.Label();
			this.xpButton8 = new Joaqs.UI.XpButton();
			this.xpButton9 = new Joaqs.UI.XpButton();
			((System.ComponentModel.ISupportInitialize)(this.nr_min)).BeginInit();
			this.SuspendLayout();
			this.explicatii.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.explicatii.Location = new System.Drawing.Point(2, 4);
			this.explicatii.Name = "explicatii";
			this.explicatii.Size = new System.Drawing.Size(798, 62);
			this.explicatii.TabIndex = 0;
			this.explicatii.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lista_puncte.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.columnHeader1,
																							this.columnHeader2,
																							this.columnHeader3,
																							this.columnHeader4,
																							this.columnHeader5});
			this.lista_puncte.FullRowSelect = true;
			this.lista_puncte.GridLines = true;
			this.lista_puncte.Location = new System.Drawing.Point(0, 202);
			this.lista_puncte.MultiSelect = false;
			this.lista_puncte.Name = "lista_puncte";
			this.lista_puncte.Size = new System.Drawing.Size(800, 260);
			this.lista_puncte.TabIndex = 1;
			this.lista_puncte.UseCompatibleStateImageBehavior = false;
			this.lista_puncte.View = System.Windows.Forms.View.Details;
			this.columnHeader1.Text = "Denumire Punct";
			this.columnHeader1.Width = 138;
			this.columnHeader2.Text = "Adresa";
			this.columnHeader2.Width = 286;
			this.columnHeader3.Text = "Tip Punct";
			this.columnHeader3.Width = 86;
			this.columnHeader4.Text = "Vizita";
			this.columnHeader4.Width = 142;
			this.columnHeader5.Text = "Alte Informatii";
			this.columnHeader5.Width = 90;
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label2.Location = new System.Drawing.Point(2, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(62, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Masina";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label3.Location = new System.Drawing.Point(2, 94);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(62, 20);
			this.label3.TabIndex = 2;
			this.label3.Text = "Sofer";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label4.Location = new System.Drawing.Point(2, 116);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(62, 20);
			this.label4.TabIndex = 2;
			this.label4.Text = "Zi";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.sofer.Location = new System.Drawing.Point(70, 94);
			this.sofer.MaxLength = 255;
			this.sofer.Name = "sofer";
			this.sofer.Size = new System.Drawing.Size(200, 20);
			this.sofer.TabIndex = 3;
			this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label5.Location = new System.Drawing.Point(4, 160);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(134, 18);
			this.label5.TabIndex = 4;
			this.label5.Text = "Denumire punct";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label6.Location = new System.Drawing.Point(142, 140);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(282, 18);
			this.label6.TabIndex = 4;
			this.label6.Text = "Adresa";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label7.Location = new System.Drawing.Point(142, 160);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(48, 18);
			this.label7.TabIndex = 4;
			this.label7.Text = "Tip st";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label8.Location = new System.Drawing.Point(192, 160);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(114, 18);
			this.label8.TabIndex = 4;
			this.label8.Text = "Denumire strada";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label9.Location = new System.Drawing.Point(308, 160);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(32, 18);
			this.label9.TabIndex = 4;
			this.label9.Text = "Nr";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label10.Location = new System.Drawing.Point(342, 160);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(82, 18);
			this.label10.TabIndex = 4;
			this.label10.Text = "Detalii";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label11.Location = new System.Drawing.Point(428, 160);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(82, 18);
			this.label11.TabIndex = 4;
			this.label11.Text = "Tip punct";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label12.Location = new System.Drawing.Point(514, 140);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(136, 18);
			this.label12.TabIndex = 4;
			this.label12.Text = "Vizita";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label13.Location = new System.Drawing.Point(514, 160);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(68, 18);
			this.label13.TabIndex = 4;
			this.label13.Text = "De la";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label14.Location = new System.Drawing.Point(584, 160);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(66, 18);
			this.label14.TabIndex = 4;
			this.label14.Text = "Pana la";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.denumire_punct.Location = new System.Drawing.Point(4, 180);
			this.denumire_punct.MaxLength = 255;
			this.denumire_punct.Name = "denumire_punct";
			this.denumire_punct.Size = new System.Drawing.Size(134, 20);
			this.denumire_punct.TabIndex = 3;
			this.tip_strada.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tip_strada.Items.AddRange(new object[] {
															"Al.",
															"Bd.",
															"Cal.",
															"Cart.",
															"Curtea",
															"DN",
															"Drum.",
															"Fnd.",
															"Inc.",
															"Int.",
															"Parc",
															"Pod",
															"Prel.",
															"Psj.",
															"Pta",
															"Sos.",
															"Spl.",
															"Str."});
			this.tip_strada.Location = new System.Drawing.Point(142, 180);
			this.tip_strada.Name = "tip_strada";
			this.tip_strada.Size = new System.Drawing.Size(48, 21);
			this.tip_strada.TabIndex = 5;
			this.denumire_strada.Location = new System.Drawing.Point(192, 180);
			this.denumire_strada.MaxLength = 255;
			this.denumire_strada.Name = "denumire_strada";
			this.denumire_strada.Size = new System.Drawing.Size(114, 20);
			this.denumire_strada.TabIndex = 3;
			this.numar_strada.Location = new System.Drawing.Point(306, 180);
			this.numar_strada.MaxLength = 255;
			this.numar_strada.Name = "numar_strada";
			this.numar_strada.Size = new System.Drawing.Size(36, 20);
			this.numar_strada.TabIndex = 3;
			this.detalii_strada.Location = new System.Drawing.Point(342, 180);
			this.detalii_strada.MaxLength = 255;
			this.detalii_strada.Name = "detalii_strada";
			this.detalii_strada.Size = new System.Drawing.Size(82, 20);
			this.detalii_strada.TabIndex = 3;
			this.tip_punct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tip_punct.Location = new System.Drawing.Point(428, 180);
			this.tip_punct.MaxLength = 255;
			this.tip_punct.Name = "tip_punct";
			this.tip_punct.Size = new System.Drawing.Size(82, 21);
			this.tip_punct.TabIndex = 3;
			this.dela.CustomFormat = "HH:mm:ss";
			this.dela.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dela.Location = new System.Drawing.Point(514, 180);
			this.dela.Name = "dela";
			this.dela.Size = new System.Drawing.Size(68, 20);
			this.dela.TabIndex = 6;
			this.panala.CustomFormat = "HH:mm:ss";
			this.panala.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.panala.Location = new System.Drawing.Point(584, 180);
			this.panala.Name = "panala";
			this.panala.Size = new System.Drawing.Size(68, 20);
			this.panala.TabIndex = 6;
			this.alte_informatii.Location = new System.Drawing.Point(656, 180);
			this.alte_informatii.MaxLength = 255;
			this.alte_informatii.Name = "alte_informatii";
			this.alte_informatii.Size = new System.Drawing.Size(82, 20);
			this.alte_informatii.TabIndex = 3;
			this.addprop.Location = new System.Drawing.Point(656, 160);
			this.addprop.Name = "addprop";
			this.addprop.Size = new System.Drawing.Size(82, 18);
			this.addprop.TabIndex = 4;
			this.addprop.Text = "Alte informatii";
			this.xpButton1.Location = new System.Drawing.Point(742, 178);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(58, 20);
			this.xpButton1.TabIndex = 7;
			this.xpButton1.Text = "ADD";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			this.xpButton3.Location = new System.Drawing.Point(742, 138);
			this.xpButton3.Name = "xpButton3";
			this.xpButton3.Size = new System.Drawing.Size(58, 20);
			this.xpButton3.TabIndex = 7;
			this.xpButton3.Text = "DEL";
			this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
			this.zi.CustomFormat = "dd-MMMM-yyyy (dddd)";
			this.zi.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.zi.Location = new System.Drawing.Point(70, 116);
			this.zi.Name = "zi";
			this.zi.Size = new System.Drawing.Size(200, 20);
			this.zi.TabIndex = 6;
			this.xpButton4.Location = new System.Drawing.Point(354, 466);
			this.xpButton4.Name = "xpButton4";
			this.xpButton4.Size = new System.Drawing.Size(95, 20);
			this.xpButton4.TabIndex = 7;
			this.xpButton4.Text = "SAVE";
			this.xpButton4.Click += new System.EventHandler(this.xpButton4_Click);
			this.xpButton5.Location = new System.Drawing.Point(706, 466);
			this.xpButton5.Name = "xpButton5";
			this.xpButton5.Size = new System.Drawing.Size(95, 20);
			this.xpButton5.TabIndex = 7;
			this.xpButton5.Text = "CLOSE";
			this.xpButton5.Click += new System.EventHandler(this.xpButton5_Click);
			this.fise.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fise.Location = new System.Drawing.Point(504, 72);
			this.fise.Name = "fise";
			this.fise.Size = new System.Drawing.Size(174, 21);
			this.fise.TabIndex = 8;
			this.xpButton6.Location = new System.Drawing.Point(680, 72);
			this.xpButton6.Name = "xpButton6";
			this.xpButton6.Size = new System.Drawing.Size(60, 20);
			this.xpButton6.TabIndex = 7;
			this.xpButton6.Text = "GET";
			this.xpButton6.Click += new System.EventHandler(this.xpButton6_Click);
			this.masina.Location = new System.Drawing.Point(70, 72);
			this.masina.Name = "masina";
			this.masina.Size = new System.Drawing.Size(200, 21);
			this.masina.TabIndex = 8;
			this.xpButton2.Location = new System.Drawing.Point(740, 72);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(60, 20);
			this.xpButton2.TabIndex = 7;
			this.xpButton2.Text = "ADD";
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Location = new System.Drawing.Point(368, 74);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(134, 18);
			this.label1.TabIndex = 4;
			this.label1.Text = "Fisiere salvate";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.xpButton7.Location = new System.Drawing.Point(742, 158);
			this.xpButton7.Name = "xpButton7";
			this.xpButton7.Size = new System.Drawing.Size(58, 20);
			this.xpButton7.TabIndex = 7;
			this.xpButton7.Text = "EDIT";
			this.xpButton7.Click += new System.EventHandler(this.xpButton7_Click);
			this.durata_predefinita.Location = new System.Drawing.Point(504, 120);
			this.durata_predefinita.Name = "durata_predefinita";
			this.durata_predefinita.Size = new System.Drawing.Size(110, 16);
			this.durata_predefinita.TabIndex = 9;
			this.durata_predefinita.Text = "Durata predefinita";
			this.nr_min.Location = new System.Drawing.Point(608, 118);
			this.nr_min.Maximum = new System.Decimal(new int[] {
																   180,
																   0,
																   0,
																   0});
			this.nr_min.Name = "nr_min";
			this.nr_min.Size = new System.Drawing.Size(42, 20);
			this.nr_min.TabIndex = 10;
			this.nr_min.Value = new System.Decimal(new int[] {
																 5,
																 0,
																 0,
																 0});
			this.label15.Location = new System.Drawing.Point(652, 120);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(24, 16);
			this.label15.TabIndex = 11;
			this.label15.Text = "min";
			this.xpButton8.Location = new System.Drawing.Point(505, 466);
			this.xpButton8.Name = "xpButton8";
			this.xpButton8.Size = new System.Drawing.Size(95, 20);
			this.xpButton8.TabIndex = 7;
			this.xpButton8.Text = "STAT";
			this.xpButton8.Click += new System.EventHandler(this.xpButton8_Click);
			this.xpButton9.Location = new System.Drawing.Point(600, 466);
			this.xpButton9.Name = "xpButton9";
			this.xpButton9.Size = new System.Drawing.Size(95, 20);
			this.xpButton9.TabIndex = 7;
			this.xpButton9.Text = "SENZ";
			this.xpButton9.Click += new System.EventHandler(this.xpButton9_Click);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(803, 489);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.nr_min);
			this.Controls.Add(this.durata_predefinita);
			this.Controls.Add(this.fise);
			this.Controls.Add(this.xpButton1);
			this.Controls.Add(this.dela);
			this.Controls.Add(this.tip_strada);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lista_puncte);
			this.Controls.Add(this.explicatii);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.sofer);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.denumire_punct);
			this.Controls.Add(this.denumire_strada);
			this.Controls.Add(this.numar_strada);
			this.Controls.Add(this.detalii_strada);
			this.Controls.Add(this.tip_punct);
			this.Controls.Add(this.panala);
			this.Controls.Add(this.alte_informatii);
			this.Controls.Add(this.addprop);
			this.Controls.Add(this.xpButton3);
			this.Controls.Add(this.zi);
			this.Controls.Add(this.xpButton4);
			this.Controls.Add(this.xpButton5);
			this.Controls.Add(this.xpButton6);
			this.Controls.Add(this.masina);
			this.Controls.Add(this.xpButton2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.xpButton7);
			this.Controls.Add(this.xpButton8);
			this.Controls.Add(this.xpButton9);
			this.Name = "Import";
			this.Text = "Import";
			((System.ComponentModel.ISupportInitialize)(this.nr_min)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Walks the control tree depth-first and replaces any text exactly equal to oldt with
		/// newt. This covers the root, every child, items of menu strips and column headers of list
		/// views. The two special cases are recognised by a substring of the lowercased type name.
		/// </summary>
		public void ProcessControls(Control ctrl, string oldt, string newt)
		{
			if (ctrl.Text==oldt)
				ctrl.Text = newt;
			foreach (Control c in ctrl.Controls)
			{
				if (c.Text==oldt)
					c.Text = newt;
				if (c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
				{
					SetToolStripItems(((MenuStrip)c).Items, oldt,newt);
				}
				if (c.GetType().ToString().ToLower().IndexOf("listview")>=0)
				{
					foreach(ColumnHeader ch in ((ListView)c).Columns)
						if (ch.Text==oldt)
							ch.Text = newt;
				}
				ProcessControls(c,oldt,newt);
			}
		}

		/// <summary>
		/// Recurses through menu items and their drop-downs. Items that are not ToolStripMenuItem,
		/// such as separators, are skipped, and any exception is shown in a message box instead of
		/// propagating.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
		{
			try
			{
				foreach (object BARI in dropDownItems)
				{
					ToolStripMenuItem TSMI = BARI as ToolStripMenuItem;
					if (TSMI != null)
					{
						if (TSMI.Text==oldt)
							TSMI.Text = newt;
						if (TSMI.HasDropDownItems)
						{
							SetToolStripItems(TSMI.DropDownItems,oldt,newt);
						}
					}
				}
			}
			catch (Exception ex)
			{MessageBox.Show(ex.Message, "SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Hand);}
		}

		/// <summary>
		/// With tip 0, reads the current language from config/setari_curente.txt and translates
		/// from the Romanian column. With any other tip, translates from language oldL to newL. In
		/// both modes limbaje.txt maps a language name (column 1) to a numeric index (column 0),
		/// and each meniu.txt line holds the texts of one control with language i in column i+3.
		/// </summary>
		internal void setlanguage(int tip, string oldL, string newL)
		{
			if (tip==0)
			{
				if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString()  + "setari_curente.txt"))
				{
					System.IO.StreamReader f = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString()  + "setari_curente.txt");
					string sir = null;
					while ((sir=f.ReadLine())!=null)
					{
						// Only a line beginning exactly with "Limbaj:" and longer than 8
						// characters counts. If several such lines exist, the last one wins.
						if (sir.IndexOf("Limbaj:")==0 && sir.Length>8)
						{
							// The value is read after the 7-character prefix and trimmed of spaces
							// and tabs, so "Limbaj:\tenglish" gives "english".
							limbaj = sir.Substring(7).Trim().Trim('\t');
							if (limbaj!="romana")
							{
								if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString()  + "limbaje.txt"))
								{
									System.IO.StreamReader f2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString()  + "limbaje.txt");
									string sir2 = null;
									string[] parts = null;
									while ((sir2=f2.ReadLine())!=null)
									{
										parts = sir2.Split('\t');
										if (parts.Length>1 && parts[1]==limbaj)
										{
											// A non-numeric index in column 0 makes int.Parse
											// throw out of setlanguage.
											index_limbaj = int.Parse(parts[0]);
											break;
										}
									}
									f2.Close();
								}
								if (index_limbaj>0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString()  + "meniu.txt"))
								{
									System.IO.StreamReader f2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString()  + "meniu.txt");
									string sir2 = null;
									string[] parts = null;
									while((sir2=f2.ReadLine())!=null)
									{
										parts = sir2.Split('\t');
										// Column 3 of meniu.txt holds the Romanian text and column
										// index+3 the text for language index. A line with fewer
										// than index_limbaj+4 tab-separated columns is skipped.
										if (parts.Length > index_limbaj + 3) ProcessControls(this,parts[3],parts[index_limbaj+3]);
									}
									f2.Close();
								}
							}
						}
					}
					f.Close();
				}
			}
			else
			{
				// Nothing happens when oldL equals newL or limbaje.txt is missing.
				if (oldL!=newL && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString()  + "limbaje.txt"))
				{
					System.IO.StreamReader f2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString()  + "limbaje.txt");
					string sir2 = null;
					string[] parts = null;
					int index1=-1,index2=-1;
					while ((sir2=f2.ReadLine())!=null)
					{
						parts = sir2.Split('\t');
						// If a language name appears on several lines, the last matching line sets
						// its index.
						if (parts.Length>1 && parts[1]==oldL)
						{
							index1 = int.Parse(parts[0]);
						}
						else
						{
							if (parts.Length>1 && parts[1]==newL)
							{
								index2 = int.Parse(parts[0]);
							}
						}
					}
					f2.Close();
					// Both languages must be found. For example, index1 0 and index2 2 need at
					// least 6 columns per line and replace parts[3] with parts[5].
					if (index1>=0 && index2>=0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString()  + "meniu.txt"))
					{
						f2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString()  + "meniu.txt");
						sir2 = null;
						parts = null;
						while((sir2=f2.ReadLine())!=null)
						{
							parts = sir2.Split('\t');
							if (parts.Length > Math.Max(index1, index2) + 3) ProcessControls(this,parts[index1+3],parts[index2+3]);
						}
						f2.Close();
					}
				}
			}
		}

		/// <summary>
		/// The day is not padded and the year is written as is, so day 5 of month 3 gives "5/Mar/"
		/// followed by the year.
		/// </summary>
		internal string DateToString(DateTime date)
		{
			return
				date.Day.ToString() + "/" + 
				luna[date.Month-1] + "/" + 
				date.Year.ToString();
		}
		/// <summary>
		/// Writes the date as year-month-day with month and day padded to two digits, so month 3
		/// and day 5 give "-03-05" after the year. StringMySQLToDate reads this layout back, and
		/// the same string forms the date part of saved file names.
		/// </summary>
		internal string DateToStringMySQL(DateTime date)
		{
			return
				date.Year.ToString() + "-" + 
				((date.Month<10)?"0":"") + date.Month.ToString() + "-" + 
				((date.Day<10)?"0":"") + date.Day.ToString();
		}
		/// <summary>
		/// Same date layout followed by a space and a 24-hour time with each part padded to two
		/// digits.
		/// </summary>
		internal string DateTimeToStringMySQL(DateTime date)
		{
			return
				date.Year.ToString() + "-" + 
				((date.Month<10)?"0":"") + date.Month.ToString() + "-" + 
				((date.Day<10)?"0":"") + date.Day.ToString() + " " +
				((date.Hour<10)?"0":"") + date.Hour.ToString() + ":" +
				((date.Minute<10)?"0":"") + date.Minute.ToString() + ":" +
				((date.Second<10)?"0":"") + date.Second.ToString();
		}
		/// <summary>
		/// This HH:mm:ss form is what the visit column of the list stores, two of them joined by
		/// '~'.
		/// </summary>
		internal string TimeToStringMySQL(DateTime date)
		{
			return
				((date.Hour<10)?"0":"") + date.Hour.ToString() + ":" +
				((date.Minute<10)?"0":"") + date.Minute.ToString() + ":" +
				((date.Second<10)?"0":"") + date.Second.ToString();
		}
		/// <summary>
		/// Expects at least three colon-separated integers, so "01:02:03" gives 3600+120+3 = 3723.
		/// Fewer parts or non-numeric parts throw.
		/// </summary>
		internal int TimeToSeconds(string time)
		{
			string [] info = time.Split(':');
			return int.Parse(info[0])*3600+int.Parse(info[1])*60+int.Parse(info[2]);
		}
		/// <summary>
		/// Inverse of TimeToSeconds: 3723 gives h=1, m=2, s=3 and so "01:02:03". Hours do not wrap
		/// at 24, so 90000 gives "25:00:00".
		/// </summary>
		internal string SecondsToTime(int seconds)
		{
			int h = seconds/3600;
			int m = (seconds-h*3600)/60;
			int s = seconds-h*3600-m*60;
			return ((h<10)?"0"+h.ToString():h.ToString())+":"+((m<10)?"0"+m.ToString():m.ToString())+":"+((s<10)?"0"+s.ToString():s.ToString());
		}


		/// <summary>
		/// Reads fixed positions 0-3, 5-6 and 8-9, matching DateToStringMySQL output. A shorter or
		/// differently laid out string throws.
		/// </summary>
		internal DateTime StringMySQLToDate(string text)
		{
			return
				new DateTime(
				int.Parse(
				text.Substring(0,4)),
				int.Parse(text.Substring(5,2)),
				int.Parse(text.Substring(8,2)));
		}
		/// <summary>
		/// Splits at the first space. The time part is read at positions 0, 3 and 6, so it must be
		/// HH:mm:ss with two-digit fields.
		/// </summary>
		internal DateTime StringMySQLToDateTime(string text)
		{
			string data = text.Substring(0,text.IndexOf(" "));
			string timp = text.Substring(text.IndexOf(" ")+1);
			return
				new DateTime(
				int.Parse(data.Substring(0,4)),
				int.Parse(data.Substring(5,2)),
				int.Parse(data.Substring(8,2)),
				int.Parse(timp.Substring(0,2)),
				int.Parse(timp.Substring(3,2)),
				int.Parse(timp.Substring(6,2)));
		}

		/// <summary>
		/// Both dates are cut to midnight, so the time of day is ignored and the result is a whole
		/// count of calendar days. It is negative when to lies before from.
		/// </summary>
		internal int day_interval(DateTime from, DateTime to)
		{
			TimeSpan Dif = new DateTime(to.Year,to.Month,to.Day,0,0,0).Subtract(new DateTime(from.Year,from.Month,from.Day,0,0,0));
			return (int)Math.Floor(Dif.TotalDays);
		}
		/// <summary>
		/// Accepts "&lt;degrees&gt;g&lt;minutes&gt;m&lt;seconds&gt;s", such as "1g2m3.5s", which
		/// gives 3600+120+3.5 = 3723.5. 'g' must not be first, 'm' must follow it, at least one
		/// character must lie between 'm' and 's', and 's' must be last. Any other shape or a
		/// number that fails to parse returns 0; the parse follows the current culture's decimal
		/// separator.
		/// </summary>
		internal double gmstoseconds(string gms)
		{
			if (gms.IndexOf("g")>0 && gms.IndexOf("m")>gms.IndexOf("g") && gms.IndexOf("s")>gms.IndexOf("m")+1 && gms.Length==gms.IndexOf("s")+1)
			{
				try
				{
					return double.Parse(gms.Substring(0,gms.IndexOf("g")))*3600 + double.Parse(gms.Substring(gms.IndexOf("g")+1,gms.IndexOf("m")-gms.IndexOf("g")-1))*60 + double.Parse(gms.Substring(gms.IndexOf("m")+1).Replace("s",""));
				}
				catch
				{
					return 0;
				}
			}
			else
				return 0;
		}


		/// <summary>
		/// adaugare punct
		/// </summary>
		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			// Fields are trimmed and '~' becomes '-' because '~' separates the address and visit
			// parts stored in the row.
			denumire_punct.Text = denumire_punct.Text.Trim().Replace("~","-");
			denumire_strada.Text = denumire_strada.Text.Trim().Replace("~","-");
			numar_strada.Text = numar_strada.Text.Trim().Replace("~","-");
			detalii_strada.Text = detalii_strada.Text.Trim().Replace("~","-");
			tip_punct.Text = tip_punct.Text.Trim().Replace("~","-");
			alte_informatii.Text = alte_informatii.Text.Trim().Replace("~","-");
			// Name, street type, street name and number are required. Point type, details and
			// other information may stay empty.
			if (denumire_punct.Text.Length<1)
				MessageBox.Show("Nu ati introdus nimic la denumirea punctului");
			else
			if (tip_strada.SelectedIndex<0)
				MessageBox.Show("Nu ati ales tipul de strada");
			else
			if (denumire_strada.Text.Length<1)
				MessageBox.Show("Nu ati introdus nimic la denumirea strazii");
			else
			if (numar_strada.Text.Length<1)
				MessageBox.Show("Nu ati introdus nimic la numarul strazii");
			else
			{
				// With a default duration, the end is start plus nr_min minutes (0 to 180, 5 at
				// start). If that crosses midnight, for example 23:58 plus 5 giving 00:03, the
				// end's time of day is no longer later than the start, so it is set to 23:59:59 on
				// the chosen day.
				if (durata_predefinita.Checked)
				{
					panala.Value = dela.Value.AddMinutes(((double)nr_min.Value));
					if (!(dela.Value.Hour*3600+dela.Value.Minute*60+dela.Value.Second<panala.Value.Hour*3600+panala.Value.Minute*60+panala.Value.Second))
					{
						panala.Value = StringMySQLToDateTime(DateToStringMySQL(zi.Value)+" 23:59:59");
					}
				}
				// Only times of day are compared, as seconds since midnight, so an end equal to
				// the start is rejected as well.
				if (!(dela.Value.Hour*3600+dela.Value.Minute*60+dela.Value.Second<panala.Value.Hour*3600+panala.Value.Minute*60+panala.Value.Second))
					MessageBox.Show("Terminarea vizitei trebuie sa fie dupa inceputul vizitei");
				else
				{
					// Names are compared case-insensitively, and the message gives the clash as a
					// 1-based position.
					for (int i=0; i<lista_puncte.Items.Count; i++)
						if (lista_puncte.Items[i].SubItems[0].Text.ToLower()==denumire_punct.Text.ToLower())
						{
							MessageBox.Show("Punctul este deja in lista la pozitia "+(i+1).ToString());
						return;
					}
					// xpButton7_Click splits the address and visit columns back on '~', so this
					// layout and that one must stay in step.
					lista_puncte.Items.Add(new ListViewItem(new string[]
					{
						denumire_punct.Text,
						tip_strada.Text + "~"+
						denumire_strada.Text + "~"+
						numar_strada.Text + "~"+
						detalii_strada.Text,
						tip_punct.Text,
						TimeToStringMySQL(dela.Value)+"~"+
						TimeToStringMySQL(panala.Value),
						alte_informatii.Text
					}));
					salvat = false;
				}
			}
		}

		/// <summary>
		/// stergere punct
		/// </summary>
		private void xpButton3_Click(object sender, System.EventArgs e)
		{
			// MultiSelect is off, so at most one row is selected.
			if (lista_puncte.SelectedIndices.Count<1)
				return;
			lista_puncte.Items.RemoveAt(lista_puncte.SelectedIndices[0]);
			salvat = false;
		}

		/// <summary>
		/// salvare lista
		/// </summary>
		private void xpButton4_Click(object sender, System.EventArgs e)
		{
			// Vehicle and driver go into the file name joined by '~', which GET splits back.
			masina.Text = masina.Text.Trim().Replace("~","-");
			sofer.Text = sofer.Text.Trim().Replace("~","-");
			if (masina.Text.Length<1)
				MessageBox.Show("Nu ati ales nici o masina");
			else
			if (lista_puncte.Items.Count<1)
				MessageBox.Show("Nu aveti nici un punct in lista");
			else
			{
				

				// The file is import/<vehicle>~<driver>~<yyyy-MM-dd>.txt, and CreateText replaces
				// any earlier file of that name. Each row becomes one line of five tab-separated
				// fields, which GET and the append button require exactly.
				System.IO.StreamWriter lista = System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "import" + System.IO.Path.DirectorySeparatorChar.ToString() + masina.Text + "~" + sofer.Text + "~" + DateToStringMySQL(zi.Value) + ".txt");
				try
				{
					for (int i=0; i<lista_puncte.Items.Count; i++)
					{
						lista.WriteLine(
							lista_puncte.Items[i].SubItems[0].Text + "\t"+
							lista_puncte.Items[i].SubItems[1].Text + "\t"+
							lista_puncte.Items[i].SubItems[2].Text + "\t"+
							lista_puncte.Items[i].SubItems[3].Text + "\t"+ 
							lista_puncte.Items[i].SubItems[4].Text);
						lista.Flush();
					}
					lista.Close();
				}
				finally{if (lista!=null)((IDisposable)lista).Dispose();}
				// Stays true only when no entry in fise already equals the new file name, and the
				// name is then added once.
				bool exist = true;
				for (int i=0; i<fise.Items.Count; i++)
				{
					if (fise.Items[i].ToString() == masina.Text + "~" + sofer.Text + "~" + DateToStringMySQL(zi.Value))
					{
						exist = false;
						break;
					}
				}
				if (exist)
				{
					fise.Items.Add(masina.Text + "~" + sofer.Text + "~" + DateToStringMySQL(zi.Value));
				}
				salvat = true;
				MessageBox.Show("Lista a fost salvata");
			}
		}

		/// <summary>
		/// deschidere lista
		/// </summary>
		private void xpButton6_Click(object sender, System.EventArgs e)
		{
			if (!salvat)
			{
				if (MessageBox.Show("Ati mai modificat lista de la ultima salvare. Doriti sa incarcati lista aleasa in locul celei existente oricum?", "My Application", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					return;
			}
			// A selection shorter than 2 characters counts as none.
			if (fise.Text.Length<2)
				MessageBox.Show("Nu aveti nici un fisier salvat anterior selectat");
			else
			{
				// The selected name splits on '~' into vehicle, driver and date. The date is
				// parsed first, so a name with a bad or missing date part is reported before the
				// list is cleared.
				string [] info = fise.Text.Split('~');
				try
				{
					zi.Value = StringMySQLToDate(info[2]);
				}
				catch
				{
					MessageBox.Show("Format incorect la numele fisierului");
					return;
				}
				masina.Text = info[0];
				sofer.Text = info[1];
				lista_puncte.Items.Clear();
				// Lines that do not have exactly five tab-separated fields are skipped.
				System.IO.StreamReader f = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "import" + System.IO.Path.DirectorySeparatorChar.ToString() + fise.Text + ".txt");
				string sir=null;
				while ((sir=f.ReadLine())!=null)
				{
					string [] det = sir.Split('\t');
					if (det.Length==5)
					{
						lista_puncte.Items.Add(new ListViewItem(new string[]
						{
							det[0],det[1],det[2],det[3],det[4]
						}));
						// A loaded list counts as changed, so CLOSE and a later GET still ask for
						// confirmation until SAVE.
						salvat = false;
					}
				}
				f.Close();
			}
		}

		/// <summary>
		/// adaugare lista in lista
		/// </summary>
		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			// Append mode: rows from the chosen file are added after the current ones without the
			// duplicate-name check that ADD uses.
			if (MessageBox.Show("Lista aleasa se va adauga la punctele deja existente in lista. Doriti intr-adevar acest lucru?", "My Application", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				return;
			if (fise.Text.Length<2)
				MessageBox.Show("Nu aveti nici un fisier salvat anterior selectat");
			else
			{
				string [] info = fise.Text.Split('~');
				try
				{
					// The chosen file's date replaces the current day, while vehicle and driver
					// are left unchanged.
					zi.Value = StringMySQLToDate(info[2]);
				}
				catch
				{
					MessageBox.Show("Format incorect la numele fisierului");
					return;
				}

				System.IO.StreamReader f = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "import" + System.IO.Path.DirectorySeparatorChar.ToString() + fise.Text + ".txt");
				string sir=null;
				while ((sir=f.ReadLine())!=null)
				{
					string [] det = sir.Split('\t');
					if (det.Length==5)
					{
						lista_puncte.Items.Add(new ListViewItem(new string[]
						{
							det[0],det[1],det[2],det[3],det[4]
						}));
						salvat = false;
					}
				}
				f.Close();
			}
		}

		/// <summary>
		/// inchidere
		/// </summary>
		private void xpButton5_Click(object sender, System.EventArgs e)
		{
			if (!salvat)
			{
				// With unsaved changes the form closes only on Yes.
				if (MessageBox.Show("Datele nu au fost inca salvate. Doriti sa inchideti oricum?", "My Application", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					Close();
			}
			else
				Close();
		}


		/// <summary>
		/// editare punct: the selected row goes back into the fields, as ADD built it, and leaves
		/// the list, so that ADD puts it back changed
		/// </summary>
		private void xpButton7_Click(object sender, System.EventArgs e)
		{
			if (lista_puncte.SelectedIndices.Count<1)
				return;
			ListViewItem rand = lista_puncte.Items[lista_puncte.SelectedIndices[0]];
			string [] adresa = rand.SubItems[1].Text.Split('~');
			string [] vizita = rand.SubItems[3].Text.Split('~');
			denumire_punct.Text = rand.SubItems[0].Text;
			tip_strada.Text = adresa[0];
			denumire_strada.Text = adresa[1];
			numar_strada.Text = adresa[2];
			detalii_strada.Text = adresa[3];
			tip_punct.Text = rand.SubItems[2].Text;
			// Each stored time is joined to the chosen day's date to rebuild the pickers' values.
			dela.Value = StringMySQLToDateTime(DateToStringMySQL(zi.Value)+" "+vizita[0]);
			panala.Value = StringMySQLToDateTime(DateToStringMySQL(zi.Value)+" "+vizita[1]);
			alte_informatii.Text = rand.SubItems[4].Text;
			// The row stays out of the list until ADD inserts the edited fields again at the end.
			lista_puncte.Items.Remove(rand);
			salvat = false;
		}

		private void xpButton8_Click(object sender, System.EventArgs e)
		{
			// Creates RunImp with this form, fills its fise combo box with the saved-file names of
			// this form as strings, and shows it modally.
			RunImp imp = new RunImp(this);
			imp.fise.Items.Clear();
			for (int i=0; i<fise.Items.Count;i++)
				imp.fise.Items.Add(fise.Items[i].ToString());
			imp.ShowDialog();
		}

		private void xpButton9_Click(object sender, System.EventArgs e)
		{
			// Same as STAT but with RunImpSz.
			RunImpSz imp = new RunImpSz(this);
			imp.fise.Items.Clear();
			for (int i=0; i<fise.Items.Count;i++)
				imp.fise.Items.Add(fise.Items[i].ToString());
			imp.ShowDialog();
		}

	}
}
