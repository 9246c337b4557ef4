/*
 * Edits one row of the parent window's point list. Save validates the fields and checks that the
 * name is unique, both in the list and, on rename, through the parent's
 * verificare_existenta_client. It recomputes latitude and longitude only when the map or x/y
 * changed, writes 21 columns back into the row, rewrites clienti_centrali.txt from every row, then
 * calls the parent's edit_client. Double-clicking a property whose detail label starts with
 * "Stoc(" opens a stock editor, and the "+" button downloads localities for the chosen county into
 * an address picker. The caller must set indexul to the edited row before Save is pressed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SELNODEX
{
	// editarea unui punct din lista (deschisa din geofpunctecentrale)
	public class Edit_puncte_centrale : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		internal System.Windows.Forms.TextBox nume;
		private System.Windows.Forms.Label label2;
		internal System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label3;
		internal System.Windows.Forms.ComboBox judet;
		internal System.Windows.Forms.TextBox adresa;
		private Joaqs.UI.XpButton xpButton3;
		private System.Windows.Forms.Label label4;
		internal System.Windows.Forms.TextBox x;
		private System.Windows.Forms.Label label5;
		internal System.Windows.Forms.TextBox y;
		private System.Windows.Forms.Label label6;
		internal System.Windows.Forms.TextBox distanta;
		private System.Windows.Forms.Label label7;
		internal System.Windows.Forms.TextBox timp;
		private System.Windows.Forms.Label label8;
		internal System.Windows.Forms.RichTextBox detalii;
		private System.Windows.Forms.Label label10;
		internal System.Windows.Forms.ComboBox tippunct;
		private System.Windows.Forms.PictureBox photo;
		internal System.Windows.Forms.Label label_p1;
		internal System.Windows.Forms.TextBox p1;
		internal System.Windows.Forms.Label det_p1;
		internal System.Windows.Forms.Label label_p2;
		internal System.Windows.Forms.TextBox p2;
		internal System.Windows.Forms.Label det_p2;
		internal System.Windows.Forms.Label label_p3;
		internal System.Windows.Forms.TextBox p3;
		internal System.Windows.Forms.Label det_p3;
		internal System.Windows.Forms.Label label_p4;
		internal System.Windows.Forms.TextBox p4;
		internal System.Windows.Forms.Label det_p4;
		internal System.Windows.Forms.Label label_p5;
		internal System.Windows.Forms.TextBox p5;
		internal System.Windows.Forms.Label det_p5;
		internal System.Windows.Forms.Label label_p6;
		internal System.Windows.Forms.TextBox p6;
		internal System.Windows.Forms.Label det_p6;
		internal System.Windows.Forms.Label label_p7;
		internal System.Windows.Forms.TextBox p7;
		internal System.Windows.Forms.Label det_p7;
		internal System.Windows.Forms.Label label_p8;
		internal System.Windows.Forms.TextBox p8;
		internal System.Windows.Forms.Label det_p8;
		internal System.Windows.Forms.Label label_p9;
		internal System.Windows.Forms.TextBox p9;
		internal System.Windows.Forms.Label det_p9;
		internal System.Windows.Forms.Label label_p10;
		internal System.Windows.Forms.TextBox p10;
		internal System.Windows.Forms.Label det_p10;
		private Joaqs.UI.XpButton xpButton1;
		private Joaqs.UI.XpButton xpButton2;
		/// <summary>
		/// Current language name; stays "romana" unless setlanguage(0,...) finds a "Limbaj:" line
		/// in the settings file.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Number of the current language in limbaje.txt; written only by setlanguage with tip 0
		/// and a language other than romana.
		/// </summary>
		internal int index_limbaj=0;
		/// <summary>
		/// Owning list window; every handler except Cancel dereferences it.
		/// </summary>
		internal geofpunctecentrale parinte=null;
		/// <summary>
		/// Randul editat din parinte.listView1.
		/// </summary>
		internal int indexul=-1;
		/// <summary>
		/// Latitudinea si longitudinea randului (coloanele 9 si 10), pastrate cat timp harta si x/y
		/// nu se schimba.
		/// </summary>
		internal string plat="0";
		internal string plon="0";
		/// <summary>
		/// 1 cand proprietatile "cod" si "supravegheat" exista amandoua (punct de dispecerat);
		/// icod..icodalarma sunt numerele Pn ale proprietatilor, fost_* valorile de la deschidere.
		/// </summary>
		internal int dispecerat=0;
		internal string fost_cod="";
		internal string fost_supravegheat="";
		internal int icod=0;
		internal int isupravegheat=0;
		internal int itelefon=0;
		internal int iperscon=0;
		internal int iparola=0;
		internal int icodalarma=0;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Captions are translated before parinte is stored; setlanguage does not touch parinte, so
		/// this order is harmless.
		/// </summary>
		public Edit_puncte_centrale(geofpunctecentrale parinte)
		{
			InitializeComponent();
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
			this.nume = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.judet = new System.Windows.Forms.ComboBox();
			this.adresa = new System.Windows.Forms.TextBox();
			this.xpButton3 = new Joaqs.UI.XpButton();
			this.label4 = new System.Windows.Forms.Label();
			this.x = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.y = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.distanta = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.timp = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.detalii = new System.Windows.Forms.RichTextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.tippunct = new System.Windows.Forms.ComboBox();
			this.photo = new System.Windows.Forms.PictureBox();
			this.label_p1 = new System.Windows.Forms.Label();
			this.p1 = new System.Windows.Forms.TextBox();
			this.det_p1 = new System.Windows.Forms.Label();
			this.label_p2 = new System.Windows.Forms.Label();
			this.p2 = new System.Windows.Forms.TextBox();
			this.det_p2 = new System.Windows.Forms.Label();
			this.label_p3 = new System.Windows.Forms.Label();
			this.p3 = new System.Windows.Forms.TextBox();
			this.det_p3 = new System.Windows.Forms.Label();
			this.label_p4 = new System.Windows.Forms.Label();
			this.p4 = new System.Windows.Forms.TextBox();
			this.det_p4 = new System.Windows.Forms.Label();
			this.label_p5 = new System.Windows.Forms.Label();
			this.p5 = new System.Windows.Forms.TextBox();
			this.det_p5 = new System.Windows.Forms.Label();
			this.label_p6 = new System.Windows.Forms.Label();
			this.p6 = new System.Windows.Forms.TextBox();
			this.det_p6 = new System.Windows.Forms.Label();
			this.label_p7 = new System.Windows.Forms.Label();
			this.p7 = new System.Windows.Forms.TextBox();
			this.det_p7 = new System.Windows.Forms.Label();
			this.label_p8 = new System.Windows.Forms.Label();
			this.p8 = new System.Windows.Forms.TextBox();
			this.det_p8 = new System.Windows.Forms.Label();
			this.label_p9 = new System.Windows.Forms.Label();
			this.p9 = new System.Windows.Forms.TextBox();
			this.det_p9 = new System.Windows.Forms.Label();
			this.label_p10 = new System.Windows.Forms.Label();
			this.p10 = new System.Windows.Forms.TextBox();
			this.det_p10 = new System.Windows.Forms.Label();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.xpButton2 = new Joaqs.UI.XpButton();
			((System.ComponentModel.ISupportInitialize)(this.photo)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 16);
			this.label1.Text = "Name";
			// 
			// nume
			// 
			this.nume.Location = new System.Drawing.Point(100, 8);
			this.nume.Name = "nume";
			this.nume.Size = new System.Drawing.Size(260, 20);
			this.nume.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 16);
			this.label2.Text = "Map";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(100, 34);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(200, 16);
			this.label9.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 58);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(90, 16);
			this.label3.Text = "Address";
			// 
			// judet
			// 
			this.judet.Location = new System.Drawing.Point(100, 56);
			this.judet.Name = "judet";
			this.judet.Size = new System.Drawing.Size(60, 21);
			this.judet.TabIndex = 3;
			this.judet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// adresa
			// 
			this.adresa.Location = new System.Drawing.Point(162, 56);
			this.adresa.Name = "adresa";
			this.adresa.Size = new System.Drawing.Size(174, 20);
			this.adresa.TabIndex = 4;
			// 
			// xpButton3
			// 
			this.xpButton3.Location = new System.Drawing.Point(338, 55);
			this.xpButton3.Name = "xpButton3";
			this.xpButton3.Size = new System.Drawing.Size(22, 22);
			this.xpButton3.TabIndex = 5;
			this.xpButton3.Text = "+";
			this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 82);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(90, 16);
			this.label4.Text = "X";
			// 
			// x
			// 
			this.x.Location = new System.Drawing.Point(100, 80);
			this.x.Name = "x";
			this.x.Size = new System.Drawing.Size(80, 20);
			this.x.TabIndex = 6;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(190, 82);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(20, 16);
			this.label5.Text = "Y";
			// 
			// y
			// 
			this.y.Location = new System.Drawing.Point(212, 80);
			this.y.Name = "y";
			this.y.Size = new System.Drawing.Size(80, 20);
			this.y.TabIndex = 7;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 106);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(90, 16);
			this.label6.Text = "Distance(m)";
			// 
			// distanta
			// 
			this.distanta.Location = new System.Drawing.Point(100, 104);
			this.distanta.Name = "distanta";
			this.distanta.Size = new System.Drawing.Size(80, 20);
			this.distanta.TabIndex = 8;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(190, 106);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(70, 16);
			this.label7.Text = "Time(sec)";
			// 
			// timp
			// 
			this.timp.Location = new System.Drawing.Point(262, 104);
			this.timp.Name = "timp";
			this.timp.Size = new System.Drawing.Size(98, 20);
			this.timp.TabIndex = 9;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 130);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(90, 16);
			this.label8.Text = "Details";
			// 
			// detalii
			// 
			this.detalii.Location = new System.Drawing.Point(100, 128);
			this.detalii.Name = "detalii";
			this.detalii.Size = new System.Drawing.Size(260, 36);
			this.detalii.TabIndex = 10;
			this.detalii.Text = "";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 172);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(90, 16);
			this.label10.Text = "Type";
			// 
			// tippunct
			// 
			this.tippunct.Location = new System.Drawing.Point(100, 170);
			this.tippunct.Name = "tippunct";
			this.tippunct.Size = new System.Drawing.Size(210, 21);
			this.tippunct.TabIndex = 11;
			this.tippunct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tippunct.SelectedIndexChanged += new System.EventHandler(this.tippunct_SelectedIndexChanged);
			// 
			// photo
			// 
			this.photo.Location = new System.Drawing.Point(318, 170);
			this.photo.Name = "photo";
			this.photo.Size = new System.Drawing.Size(40, 40);
			this.photo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.photo.TabStop = false;
			// 
			// label_p1
			// 
			this.label_p1.Location = new System.Drawing.Point(380, 10);
			this.label_p1.Name = "label_p1";
			this.label_p1.Size = new System.Drawing.Size(90, 16);
			this.label_p1.Text = "P1";
			// 
			// p1
			// 
			this.p1.Location = new System.Drawing.Point(472, 8);
			this.p1.Name = "p1";
			this.p1.Size = new System.Drawing.Size(180, 20);
			this.p1.TabIndex = 12;
			this.p1.DoubleClick += new System.EventHandler(this.p_DoubleClick);
			// 
			// det_p1
			// 
			this.det_p1.Location = new System.Drawing.Point(654, 10);
			this.det_p1.Name = "det_p1";
			this.det_p1.Size = new System.Drawing.Size(92, 16);
			this.det_p1.Text = "";
			// 
			// label_p2
			// 
			this.label_p2.Location = new System.Drawing.Point(380, 34);
			this.label_p2.Name = "label_p2";
			this.label_p2.Size = new System.Drawing.Size(90, 16);
			this.label_p2.Text = "P2";
			// 
			// p2
			// 
			this.p2.Location = new System.Drawing.Point(472, 32);
			this.p2.Name = "p2";
			this.p2.Size = new System.Drawing.Size(180, 20);
			this.p2.TabIndex = 13;
			this.p2.DoubleClick += new System.EventHandler(this.p_DoubleClick);
			// 
			// det_p2
			// 
			this.det_p2.Location = new System.Drawing.Point(654, 34);
			this.det_p2.Name = "det_p2";
			this.det_p2.Size = new System.Drawing.Size(92, 16);
			this.det_p2.Text = "";
			// 
			// label_p3
			// 
			this.label_p3.Location = new System.Drawing.Point(380, 58);
			this.label_p3.Name = "label_p3";
			this.label_p3.Size = new System.Drawing.Size(90, 16);
			this.label_p3.Text = "P3";
			// 
			// p3
			// 
			this.p3.Location = new System.Drawing.Point(472, 56);
			this.p3.Name = "p3";
			this.p3.Size = new System.Drawing.Size(180, 20);
			this.p3.TabIndex = 14;
			this.p3.DoubleClick += new System.EventHandler(this.p_DoubleClick);
			// 
			// det_p3
			// 
			this.det_p3.Location = new System.Drawing.Point(654, 58);
			this.det_p3.Name = "det_p3";
			this.det_p3.Size = new System.Drawing.Size(92, 16);
			this.det_p3.Text = "";
			// 
			// label_p4
			// 
			this.label_p4.Location = new System.Drawing.Point(380, 82);
			this.label_p4.Name = "label_p4";
			this.label_p4.Size = new System.Drawing.Size(90, 16);
			this.label_p4.Text = "P4";
			// 
			// p4
			// 
			this.p4.Location = new System.Drawing.Point(472, 80);
			this.p4.Name = "p4";
			this.p4.Size = new System.Drawing.Size(180, 20);
			this.p4.TabIndex = 15;
			this.p4.DoubleClick += new System.EventHandler(this.p_DoubleClick);
			// 
			// det_p4
			// 
			this.det_p4.Location = new System.Drawing.Point(654, 82);
			this.det_p4.Name = "det_p4";
			this.det_p4.Size = new System.Drawing.Size(92, 16);
			this.det_p4.Text = "";
			// 
			// label_p5
			// 
			this.label_p5.Location = new System.Drawing.Point(380, 106);
			this.label_p5.Name = "label_p5";
			this.label_p5.Size = new System.Drawing.Size(90, 16);
			this.label_p5.Text = "P5";
			// 
			// p5
			// 
			this.p5.Location = new System.Drawing.Point(472, 104);
			this.p5.Name = "p5";
			this.p5.Size = new System.Drawing.Size(180, 20);
			this.p5.TabIndex = 16;
			this.p5.DoubleClick += new System.EventHandler(this.p_DoubleClick);
			// 
			// det_p5
			// 
			this.det_p5.Location = new System.Drawing.Point(654, 106);
			this.det_p5.Name = "det_p5";
			this.det_p5.Size = new System.Drawing.Size(92, 16);
			this.det_p5.Text = "";
			// 
			// label_p6
			// 
			this.label_p6.Location = new System.Drawing.Point(380, 130);
			this.label_p6.Name = "label_p6";
			this.label_p6.Size = new System.Drawing.Size(90, 16);
			this.label_p6.Text = "P6";
			// 
			// p6
			// 
			this.p6.Location = new System.Drawing.Point(472, 128);
			this.p6.Name = "p6";
			this.p6.Size = new System.Drawing.Size(180, 20);
			this.p6.TabIndex = 17;
			this.p6.DoubleClick += new System.EventHandler(this.p_DoubleClick);
			// 
			// det_p6
			// 
			this.det_p6.Location = new System.Drawing.Point(654, 130);
			this.det_p6.Name = "det_p6";
			this.det_p6.Size = new System.Drawing.Size(92, 16);
			this.det_p6.Text = "";
			// 
			// label_p7
			// 
			this.label_p7.Location = new System.Drawing.Point(380, 154);
			this.label_p7.Name = "label_p7";
			this.label_p7.Size = new System.Drawing.Size(90, 16);
			this.label_p7.Text = "P7";
			// 
			// p7
			// 
			this.p7.Location = new System.Drawing.Point(472, 152);
			this.p7.Name = "p7";
			this.p7.Size = new System.Drawing.Size(180, 20);
			this.p7.TabIndex = 18;
			this.p7.DoubleClick += new System.EventHandler(this.p_DoubleClick);
			// 
			// det_p7
			// 
			this.det_p7.Location = new System.Drawing.Point(654, 154);
			this.det_p7.Name = "det_p7";
			this.det_p7.Size = new System.Drawing.Size(92, 16);
			this.det_p7.Text = "";
			// 
			// label_p8
			// 
			this.label_p8.Location = new System.Drawing.Point(380, 178);
			this.label_p8.Name = "label_p8";
			this.label_p8.Size = new System.Drawing.Size(90, 16);
			this.label_p8.Text = "P8";
			// 
			// p8
			// 
			this.p8.Location = new System.Drawing.Point(472, 176);
			this.p8.Name = "p8";
			this.p8.Size = new System.Drawing.Size(180, 20);
			this.p8.TabIndex = 19;
			this.p8.DoubleClick += new System.EventHandler(this.p_DoubleClick);
			// 
			// det_p8
			// 
			this.det_p8.Location = new System.Drawing.Point(654, 178);
			this.det_p8.Name = "det_p8";
			this.det_p8.Size = new System.Drawing.Size(92, 16);
			this.det_p8.Text = "";
			// 
			// label_p9
			// 
			this.label_p9.Location = new System.Drawing.Point(380, 202);
			this.label_p9.Name = "label_p9";
			this.label_p9.Size = new System.Drawing.Size(90, 16);
			this.label_p9.Text = "P9";
			// 
			// p9
			// 
			this.p9.Location = new System.Drawing.Point(472, 200);
			this.p9.Name = "p9";
			this.p9.Size = new System.Drawing.Size(180, 20);
			this.p9.TabIndex = 20;
			this.p9.DoubleClick += new System.EventHandler(this.p_DoubleClick);
			// 
			// det_p9
			// 
			this.det_p9.Location = new System.Drawing.Point(654, 202);
			this.det_p9.Name = "det_p9";
			this.det_p9.Size = new System.Drawing.Size(92, 16);
			this.det_p9.Text = "";
			// 
			// label_p10
			// 
			this.label_p10.Location = new System.Drawing.Point(380, 226);
			this.label_p10.Name = "label_p10";
			this.label_p10.Size = new System.Drawing.Size(90, 16);
			this.label_p10.Text = "P10";
			// 
			// p10
			// 
			this.p10.Location = new System.Drawing.Point(472, 224);
			this.p10.Name = "p10";
			this.p10.Size = new System.Drawing.Size(180, 20);
			this.p10.TabIndex = 21;
			this.p10.DoubleClick += new System.EventHandler(this.p_DoubleClick);
			// 
			// det_p10
			// 
			this.det_p10.Location = new System.Drawing.Point(654, 226);
			this.det_p10.Name = "det_p10";
			this.det_p10.Size = new System.Drawing.Size(92, 16);
			this.det_p10.Text = "";
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(472, 250);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(90, 22);
			this.xpButton1.TabIndex = 30;
			this.xpButton1.Text = "Save";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// xpButton2
			// 
			this.xpButton2.Location = new System.Drawing.Point(570, 250);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(90, 22);
			this.xpButton2.TabIndex = 31;
			this.xpButton2.Text = "Cancel";
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			// 
			// Edit_puncte_centrale
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(752, 280);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.nume);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.judet);
			this.Controls.Add(this.adresa);
			this.Controls.Add(this.xpButton3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.x);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.y);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.distanta);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.timp);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.detalii);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.tippunct);
			this.Controls.Add(this.photo);
			this.Controls.Add(this.label_p1);
			this.Controls.Add(this.p1);
			this.Controls.Add(this.det_p1);
			this.Controls.Add(this.label_p2);
			this.Controls.Add(this.p2);
			this.Controls.Add(this.det_p2);
			this.Controls.Add(this.label_p3);
			this.Controls.Add(this.p3);
			this.Controls.Add(this.det_p3);
			this.Controls.Add(this.label_p4);
			this.Controls.Add(this.p4);
			this.Controls.Add(this.det_p4);
			this.Controls.Add(this.label_p5);
			this.Controls.Add(this.p5);
			this.Controls.Add(this.det_p5);
			this.Controls.Add(this.label_p6);
			this.Controls.Add(this.p6);
			this.Controls.Add(this.det_p6);
			this.Controls.Add(this.label_p7);
			this.Controls.Add(this.p7);
			this.Controls.Add(this.det_p7);
			this.Controls.Add(this.label_p8);
			this.Controls.Add(this.p8);
			this.Controls.Add(this.det_p8);
			this.Controls.Add(this.label_p9);
			this.Controls.Add(this.p9);
			this.Controls.Add(this.det_p9);
			this.Controls.Add(this.label_p10);
			this.Controls.Add(this.p10);
			this.Controls.Add(this.det_p10);
			this.Controls.Add(this.xpButton1);
			this.Controls.Add(this.xpButton2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "Edit_puncte_centrale";
			this.Text = "Edit point";
			((System.ComponentModel.ISupportInitialize)(this.photo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Recursively replaces any text exactly equal to oldt with newt on the control, its
		/// children, menu strip items and list view column headers. Menu strips and list views are
		/// recognised by their lowercased full type name containing "menustrip" or "listview".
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
		/// Walks menu items depth first; items that are not ToolStripMenuItem, such as separators,
		/// are skipped. Any exception is shown in a message box, not passed to the caller.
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
		/// With tip 0 the saved language is read and, unless it is romana, every caption is
		/// translated from romana to it. Otherwise captions go from oldL to newL.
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
					while((s=sr.ReadLine())!=null)
						if (s.IndexOf("Limbaj:")==0 && s.Length>8) limbaj=s.Substring(7).Trim().Trim('\t');
					sr.Close();
				}
				if (limbaj=="romana") return;
				newL=limbaj;
				oldL="romana";
			}
			// Nothing to translate when both languages are the same.
			if (oldL==newL) return;
			if (!File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt")) return;
			// Each limbaje.txt line is "number<TAB>name". iold and inew receive the numbers of the
			// two languages, or stay -1 if absent. A non-numeric first field makes int.Parse
			// throw.
			int iold=-1, inew=-1;
			StreamReader sl=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
			string l;
			while((l=sl.ReadLine())!=null)
			{
				string[] t=l.Split('\t');
				if (t.Length>1 && t[1]==oldL) iold=int.Parse(t[0]);
				else if (t.Length>1 && t[1]==newL) inew=int.Parse(t[0]);
			}
			sl.Close();
			// With tip 0 the source column is fixed at 0 whatever limbaje.txt says for romana, and
			// the target number is remembered.
			if (tip==0) { iold=0; index_limbaj=inew; }
			if (iold<0 || inew<0 || !File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt")) return;
			StreamReader sm=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
			while((l=sm.ReadLine())!=null)
			{
				string[] t=l.Split('\t');
				// Each meniu.txt line holds one caption per language, and language n sits in field
				// n+3. With iold 0 and inew 2 a line needs at least 6 fields, and t[3] is replaced
				// by t[5]. Shorter lines are skipped.
				if (t.Length>Math.Max(iold,inew)+3) ProcessControls(this,t[iold+3],t[inew+3]);
			}
			sm.Close();
		}

		/// <summary>
		/// The ten property boxes in order; index i corresponds to property P(i+1) and to
		/// det_p(i+1).
		/// </summary>
		private TextBox[] proprietati()
		{
			return new TextBox[]{p1,p2,p3,p4,p5,p6,p7,p8,p9,p10};
		}

		private void tippunct_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Finds the first PointTypeList row whose first column equals the chosen type. It then
			// loads image/GIF/<second column>.gif. If the file is missing, the previous picture
			// stays.
			if (tippunct.Text.Length>0)
				for (int i=0;i<parinte.PointTypeList.Items.Count;i++)
					if (parinte.PointTypeList.Items[i].SubItems[0].Text==tippunct.Text)
					{
						string gif=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"image"+Path.DirectorySeparatorChar+"GIF"+Path.DirectorySeparatorChar+parinte.PointTypeList.Items[i].SubItems[1].Text+".gif";
						if (File.Exists(gif))
						{
							photo.Image=Image.FromFile(gif);
							photo.SizeMode=PictureBoxSizeMode.StretchImage;
						}
						break;
					}
		}

		/// <summary>
		/// O proprietate de tip "Stoc(obiect,um;obiect,um)" se editeaza in fereastra de stoc; valoarea
		/// ei este "obiect~um~cantitate~valoare~detalii#...".
		/// </summary>
		private void p_DoubleClick(object sender, System.EventArgs e)
		{
			TextBox[] pp=proprietati();
			Label[] dd=new Label[]{det_p1,det_p2,det_p3,det_p4,det_p5,det_p6,det_p7,det_p8,det_p9,det_p10};
			int n=Array.IndexOf(pp,sender);
			// Proceeds only for one of the ten boxes whose detail text begins with "Stoc(" and has
			// a ")" at index 5 or later, so the Substring length below is never negative.
			if (n<0 || dd[n].Text.IndexOf("Stoc(")!=0 || dd[n].Text.IndexOf(")")<5) return;
			detstoc_central ds=new detstoc_central(this);
			// The stock window gets the 1-based property number.
			ds.proprietate=n+1;
			// An empty value yields no saved entries, so every object keeps its defaults.
			string[] valori=(pp[n].Text.Length>0)?pp[n].Text.Split('#'):new string[0];
			// The text between "Stoc(" and the first ")" is split on ';' into "obiect,um" pairs;
			// empty pairs are skipped.
			string[] structura=dd[n].Text.Substring(5,dd[n].Text.IndexOf(")")-5).Split(';');
			for (int i=0;i<structura.Length;i++)
			{
				if (structura[i].Length<1) continue;
				string[] ob=structura[i].Split(',');
				// The default row is object, unit (empty if missing), quantity 0, value 0 and
				// empty details. A saved entry with the same object and at least five '~' fields
				// replaces it, and the last such entry wins. "Stoc(A,kg;B,l)" with value
				// "A~kg~3~10~x" gives rows A,kg,3,10,x and B,l,0,0,"".
				string[] rand=new string[]{ob[0],ob.Length>1?ob[1]:"","0","0",""};
				for (int j=0;j<valori.Length;j++)
				{
					string[] v=valori[j].Split('~');
					if (v.Length>4 && v[0]==ob[0]) rand=new string[]{v[0],v[1],v[2],v[3],v[4]};
				}
				ds.listView1.Items.Add(new ListViewItem(rand));
			}
			ds.ShowDialog();
		}

		private void xpButton3_Click(object sender, System.EventArgs e)
		{
			// The locality list is requested per county, so a county must be selected first.
			if (judet.SelectedIndex<0)
			{
				MessageBox.Show("Alegeti mai intai judetul!");
				return;
			}
			// Al treilea camp din upsloggeofpuncte este serverul.
			string[] iy=parinte.upsloggeofpuncte.Split('\t');
			string fisier=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"codloco.txt";
			string text;
			try
			{
				System.Net.WebClient wc=new System.Net.WebClient();
				// The downloaded file overwrites temp/codloco.txt, and carriage returns are
				// stripped so that only '\n' separates lines.
				wc.DownloadFile("http://"+iy[2]+"/gps/codloco.php?judet="+judet.Text,fisier);
				text=File.ReadAllText(fisier).Replace("\r","");
			}
			catch (Exception ex)
			{
				MessageBox.Show("Server sau pagina indisponibila\n  Eroare:\r\n\r\n"+ex.Message);
				return;
			}
			// The server reports database failures inside the page body with the word "Errors".
			if (text.IndexOf("Errors")>=0)
			{
				MessageBox.Show("Eroare de comunicare cu baza de date\r\n\tEroare:\r\n\r\n"+text.Replace("Errors:",""));
				return;
			}
			// Localities are separated by "<>" or newlines. Trimming '\n' avoids an empty first or
			// last entry.
			string[] loc=text.Replace("<>","\n").Trim('\n').Split('\n');
			adresa_centrala ad=new adresa_centrala(null,this);
			ad.server=iy[2];
			ad.judet.Text=judet.Text;
			// The current address is passed as the picker's Text.
			ad.Text=adresa.Text;
			ad.localitati.Items.Clear();
			for (int i=0;i<loc.Length;i++) ad.localitati.Items.Add(loc[i]);
			// "2": adresa aleasa se scrie in campul adresa al acestei ferestre.
			ad.cineeparinte="2";
			ad.ShowDialog();
		}

		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			// Each check shows a message and returns without changing the row or the file.
			if (nume.Text.Length<1) { MessageBox.Show("The name field is empty"); return; }
			if (nume.Text.IndexOf("\t")>=0 || nume.Text.IndexOf("\n")>=0) { MessageBox.Show("The name cannot contain tabs or enter"); return; }
			if (adresa.Text.IndexOf("\t")>=0 || adresa.Text.IndexOf("\n")>=0 || adresa.Text.IndexOf("#")>=0) { MessageBox.Show("The address field cannot contain tabs, enter or #"); return; }
			int distanta_int=0;
			// Distance and time must parse as positive integers, but the raw text is stored.
			// int.Parse accepts " 50", so " 50" is saved with its space.
			try { distanta_int=int.Parse(distanta.Text); }
			catch { MessageBox.Show("The distance must be integer (in meters)!"); return; }
			if (distanta_int<=0) { MessageBox.Show("The distance must be over zero!"); return; }
			int timp_int=0;
			try { timp_int=int.Parse(timp.Text); }
			catch { MessageBox.Show("The time interval must be integer (in seconds)!"); return; }
			if (timp_int<=0) { MessageBox.Show("The time interval must be over zero!"); return; }
			if (tippunct.Text.Length<1) { MessageBox.Show("You have no point type selected"); return; }
			if (detalii.Text.IndexOf("\t")>=0 || detalii.Text.IndexOf("\n")>=0) { MessageBox.Show("The details cannot contain tabs or enter"); return; }
			// x and y are only checked for being non-empty here. double.Parse runs later, and only
			// when the map or x/y changed.
			if (x.Text.Length<1 || y.Text.Length<1) { MessageBox.Show("x and y are not set"); return; }
			TextBox[] pp=proprietati();
			for (int i=0;i<10;i++)
				if (pp[i].Text.IndexOf("\t")>=0 || pp[i].Text.IndexOf("\n")>=0) { MessageBox.Show("The properties cannot contain tabs or enter"); return; }
			// The edited row itself is excluded, so saving without renaming passes.
			for (int i=0;i<parinte.listView1.Items.Count;i++)
				if (i!=indexul && parinte.listView1.Items[i].SubItems[0].Text==nume.Text)
				{
					MessageBox.Show("There is already a point with this name.\nSet another name and save again");
					return;
				}
			// indexul must be a valid row of parinte.listView1.
			ListViewItem rand=parinte.listView1.Items[indexul];
			string oldname=rand.SubItems[0].Text;
			// The server is asked only on rename. A reply containing "R:DA" means the name is
			// taken. A reply lacking "R:NU" is treated as a connection failure.
			if (nume.Text!=oldname)
			{
				string r=parinte.verificare_existenta_client(nume.Text);
				if (r.IndexOf("R:DA")>=0) { MessageBox.Show("There is already a central point with this name at this firm.\nSet another name and save again"); return; }
				if (r.IndexOf("R:NU")<0) { MessageBox.Show("Conection error! Try again later"); return; }
			}
			// Latitudinea si longitudinea se recalculeaza doar cand harta sau x/y s-au schimbat.
			string lat=plat, lon=plon;
			// Columns 1, 3 and 4 hold the map, x and y. If all three are unchanged, the stored
			// plat/plon are reused.
			if (rand.SubItems[1].Text!=label9.Text || rand.SubItems[3].Text!=x.Text || rand.SubItems[4].Text!=y.Text)
			{
				double[] ll=parinte.latlon_from_xy(double.Parse(x.Text),double.Parse(y.Text),label9.Text);
				lat=ll[0].ToString();
				lon=ll[1].ToString();
			}
			// Row layout: name, map, county#address, x, y, distance, time, details, type, lat,
			// lon, P1..P10. The '#' joining county and address is why '#' is refused in the
			// address.
			string[] datele=new string[]{nume.Text,label9.Text,judet.Text+"#"+adresa.Text,x.Text,y.Text,distanta.Text,timp.Text,detalii.Text,tippunct.Text,lat,lon,
				p1.Text,p2.Text,p3.Text,p4.Text,p5.Text,p6.Text,p7.Text,p8.Text,p9.Text,p10.Text};
			// The row must already have at least 21 subitems.
			for (int k=0;k<21;k++) rand.SubItems[k].Text=datele[k];
			parinte.listView1.Refresh();
			// The whole file is rebuilt from the list in row order, one tab-separated line per
			// row. Tabs or newlines in a field would therefore break its columns or lines, which
			// is why they are refused above.
			using (StreamWriter writer=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti_centrali.txt"))
			{
				for (int i=0;i<parinte.listView1.Items.Count;i++)
				{
					string linie=parinte.listView1.Items[i].SubItems[0].Text;
					for (int k=1;k<21;k++) linie+="\t"+parinte.listView1.Items[i].SubItems[k].Text;
					writer.WriteLine(linie);
				}
			}
			// edit_client receives the new columns and the name from before the edit. Its returned
			// text is shown to the user.
			MessageBox.Show("The date was successfully saved:\r\n"+parinte.edit_client(datele,oldname));
			Close();
		}
	}
}
