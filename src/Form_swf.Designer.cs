namespace SELNODEX
{
	public partial class Form_swf
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.axShockwaveFlash1 = new AxShockwaveFlashObjects.AxShockwaveFlash();
			this.button1 = new Joaqs.UI.XpButton();
			this.button6 = new Joaqs.UI.XpButton();
			this.geofencing = new Joaqs.UI.XpButton();
			this.button3 = new Joaqs.UI.XpButton();
			this.button4 = new Joaqs.UI.XpButton();
			this.button2 = new Joaqs.UI.XpButton();
			this.xpButton3 = new Joaqs.UI.XpButton();
			this.xpButton5 = new Joaqs.UI.XpButton();
			this.xpButton2 = new Joaqs.UI.XpButton();
			this.button5 = new Joaqs.UI.XpButton();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.xpButton7 = new Joaqs.UI.XpButton();
			this.xpButton10 = new Joaqs.UI.XpButton();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.harti = new Joaqs.UI.XpComboBox();
			this.lst_tip = new System.Windows.Forms.ListView();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.xpButton4 = new Joaqs.UI.XpButton();
			this.lst_ev = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.xpButton6 = new Joaqs.UI.XpButton();
			this.gtext = new System.Windows.Forms.RichTextBox();
			this.gmes = new Joaqs.UI.InputTextBox();
			((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).BeginInit();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(2, 2);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 24);
			this.button1.TabIndex = 0;
			this.button1.Text = "Puncte";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button6
			// 
			this.button6.Location = new System.Drawing.Point(79, 2);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(75, 24);
			this.button6.TabIndex = 1;
			this.button6.Text = "Grupuri";
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// geofencing
			// 
			this.geofencing.Location = new System.Drawing.Point(156, 2);
			this.geofencing.Name = "geofencing";
			this.geofencing.Size = new System.Drawing.Size(75, 24);
			this.geofencing.TabIndex = 2;
			this.geofencing.Text = "Geofencing";
			this.geofencing.Click += new System.EventHandler(this.geofencing_Click);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(233, 2);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(75, 24);
			this.button3.TabIndex = 3;
			this.button3.Text = "Consum";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(310, 2);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(75, 24);
			this.button4.TabIndex = 4;
			this.button4.Text = "Foi parcurs";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(387, 2);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 24);
			this.button2.TabIndex = 5;
			this.button2.Text = "Backup";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// xpButton3
			// 
			this.xpButton3.Location = new System.Drawing.Point(464, 2);
			this.xpButton3.Name = "xpButton3";
			this.xpButton3.Size = new System.Drawing.Size(75, 24);
			this.xpButton3.TabIndex = 6;
			this.xpButton3.Text = "Points";
			this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
			// 
			// xpButton5
			// 
			this.xpButton5.Location = new System.Drawing.Point(541, 2);
			this.xpButton5.Name = "xpButton5";
			this.xpButton5.Size = new System.Drawing.Size(75, 24);
			this.xpButton5.TabIndex = 7;
			this.xpButton5.Text = "Events";
			this.xpButton5.Click += new System.EventHandler(this.xpButton5_Click);
			// 
			// xpButton2
			// 
			this.xpButton2.Location = new System.Drawing.Point(618, 2);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(75, 24);
			this.xpButton2.TabIndex = 8;
			this.xpButton2.Text = "Help";
			this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(695, 2);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(75, 24);
			this.button5.TabIndex = 9;
			this.button5.Text = "Exit";
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(772, 2);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 24);
			this.label3.Text = "Harta";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// harti
			// 
			this.harti.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.harti.Location = new System.Drawing.Point(814, 4);
			this.harti.Name = "harti";
			this.harti.Size = new System.Drawing.Size(120, 21);
			this.harti.TabIndex = 20;
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(936, 2);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(60, 24);
			this.xpButton1.TabIndex = 21;
			this.xpButton1.Text = "Load";
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// xpButton7
			// 
			this.xpButton7.Location = new System.Drawing.Point(998, 2);
			this.xpButton7.Name = "xpButton7";
			this.xpButton7.Size = new System.Drawing.Size(60, 24);
			this.xpButton7.TabIndex = 22;
			this.xpButton7.Text = "xpButton7";
			this.xpButton7.Visible = false;
			// 
			// xpButton10
			// 
			this.xpButton10.Location = new System.Drawing.Point(1060, 2);
			this.xpButton10.Name = "xpButton10";
			this.xpButton10.Size = new System.Drawing.Size(60, 24);
			this.xpButton10.TabIndex = 23;
			this.xpButton10.Text = "xpButton10";
			this.xpButton10.Visible = false;
			// 
			// axShockwaveFlash1
			// 
			this.axShockwaveFlash1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.axShockwaveFlash1.Location = new System.Drawing.Point(0, 30);
			this.axShockwaveFlash1.Name = "axShockwaveFlash1";
			this.axShockwaveFlash1.Size = new System.Drawing.Size(1016, 704);
			this.axShockwaveFlash1.TabIndex = 30;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(400, 300);
			this.label1.Name = "label1";
			this.label1.Text = "Connecting ...";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(400, 330);
			this.label2.Name = "label2";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(400, 350);
			this.label4.Name = "label4";
			// 
			// lst_tip
			// 
			this.lst_tip.CheckBoxes = true;
			this.lst_tip.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader9});
			this.lst_tip.HideSelection = false;
			this.lst_tip.Location = new System.Drawing.Point(2, 32);
			this.lst_tip.Name = "lst_tip";
			this.lst_tip.Size = new System.Drawing.Size(200, 260);
			this.lst_tip.UseCompatibleStateImageBehavior = false;
			this.lst_tip.View = System.Windows.Forms.View.Details;
			this.lst_tip.Visible = false;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "Tip punct";
			this.columnHeader9.Width = 170;
			// 
			// xpButton4
			// 
			this.xpButton4.Location = new System.Drawing.Point(2, 294);
			this.xpButton4.Name = "xpButton4";
			this.xpButton4.Size = new System.Drawing.Size(75, 24);
			this.xpButton4.Text = "Afisare";
			this.xpButton4.Visible = false;
			this.xpButton4.Click += new System.EventHandler(this.xpButton4_Click);
			// 
			// lst_ev
			// 
			this.lst_ev.CheckBoxes = true;
			this.lst_ev.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2});
			this.lst_ev.HideSelection = false;
			this.lst_ev.Location = new System.Drawing.Point(206, 32);
			this.lst_ev.Name = "lst_ev";
			this.lst_ev.Size = new System.Drawing.Size(220, 260);
			this.lst_ev.UseCompatibleStateImageBehavior = false;
			this.lst_ev.View = System.Windows.Forms.View.Details;
			this.lst_ev.Visible = false;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Cod";
			this.columnHeader1.Width = 50;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Eveniment";
			this.columnHeader2.Width = 150;
			// 
			// xpButton6
			// 
			this.xpButton6.Location = new System.Drawing.Point(206, 294);
			this.xpButton6.Name = "xpButton6";
			this.xpButton6.Size = new System.Drawing.Size(75, 24);
			this.xpButton6.Text = "Afisare";
			this.xpButton6.Visible = false;
			// 
			// gtext
			// 
			this.gtext.Location = new System.Drawing.Point(440, 400);
			this.gtext.Name = "gtext";
			this.gtext.Size = new System.Drawing.Size(26, 16);
			this.gtext.Text = "";
			this.gtext.Visible = false;
			// 
			// gmes
			// 
			this.gmes.Location = new System.Drawing.Point(440, 420);
			this.gmes.Name = "gmes";
			this.gmes.Size = new System.Drawing.Size(26, 20);
			this.gmes.Visible = false;
			// 
			// Form_swf
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1016, 734);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lst_tip);
			this.Controls.Add(this.xpButton4);
			this.Controls.Add(this.lst_ev);
			this.Controls.Add(this.xpButton6);
			this.Controls.Add(this.gtext);
			this.Controls.Add(this.gmes);
			this.Controls.Add(this.axShockwaveFlash1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button6);
			this.Controls.Add(this.geofencing);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.xpButton3);
			this.Controls.Add(this.xpButton5);
			this.Controls.Add(this.xpButton2);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.harti);
			this.Controls.Add(this.xpButton1);
			this.Controls.Add(this.xpButton7);
			this.Controls.Add(this.xpButton10);
			this.Name = "Form_swf";
			this.Text = "SELNODEX";
			((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
