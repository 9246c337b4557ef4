/*
 * Shows a two-column window that lists cars and alarms, each column a scrolling panel under a
 * header of column labels, with buttons that open further windows, a map and a log viewer. Rows
 * are kept in two fixed arrays of detdisper whose used lengths are carCount and nral. apeldispecer
 * flattens those rows into a semicolon-separated string and sends it to the map window only when
 * the string has changed. At construction, setlanguage walks every control and swaps label texts
 * using tab-separated tables under config, and it can be called again later to switch from one
 * language to another. Closing the window clears a disp flag on whichever parent cineeparinte
 * selects.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SELNODEX
{
	public class disper : System.Windows.Forms.Form
	{
      internal System.Windows.Forms.Panel cars;
      private Joaqs.UI.InputTextBox inputTextBox1;
      private Joaqs.UI.InputTextBox inputTextBox7;
      internal System.Windows.Forms.Panel alarms;
      /// <summary>
      /// Language name read from setari_curente.txt; "romana" is the default and means no text
      /// replacement at startup.
      /// </summary>
      internal string limbaj = "romana";
      /// <summary>
      /// Becomes 1 once the map window has been opened successfully; apeldispecer does nothing
      /// while it is 0, and the GMAP button only acts while it is 0.
      /// </summary>
      internal int gmap = 0;
      /// <summary>
      /// Column index from limbaje.txt for the startup language; 0 leaves the labels unchanged.
      /// </summary>
      internal int index_limbaj = 0;
      /// <summary>
      /// Chooses which parent's disp flag is cleared on close: 1 means parinte1, any other value
      /// means parinte2.
      /// </summary>
      internal int cineeparinte = 0;

      /// <summary>
      /// Capacities of masini and alarme; carCount and nral count how many leading entries are in
      /// use and must stay within these sizes.
      /// </summary>
      internal int MaxNrMs = 300;
      internal int MaxNrAl = 300;
      internal int carCount = 0;
      internal int nral = 0;
      /// <summary>
      /// apeldispecer reads entries 0 to carCount-1 of masini and 0 to nral-1 of alarme, so those
      /// slots must be filled.
      /// </summary>
      internal detdisper[] masini = null;
      internal detdisper[] alarme = null;
      internal Form1 parinte1 = null;
      internal Form_swf parinte2 = null;
      /// <summary>
      /// Created by the GMAP button and null until then, which is why apeldispecer checks gmap
      /// before touching it.
      /// </summary>
      internal dispec_gmap dgmap = null;
      private Joaqs.UI.InputTextBox inputTextBox2;
      private Joaqs.UI.InputTextBox inputTextBox3;
      private Joaqs.UI.InputTextBox inputTextBox4;
      private Joaqs.UI.InputTextBox inputTextBox5;
      private Joaqs.UI.InputTextBox inputTextBox6;
      private Joaqs.UI.InputTextBox inputTextBox16;
      private Joaqs.UI.XpButton xpButton1;
      private Joaqs.UI.InputTextBox inputTextBox8;
      private Joaqs.UI.InputTextBox inputTextBox9;
      private Joaqs.UI.InputTextBox inputTextBox10;
      private Joaqs.UI.InputTextBox inputTextBox11;
      private Joaqs.UI.InputTextBox inputTextBox12;
      private Joaqs.UI.InputTextBox inputTextBox13;
      private Joaqs.UI.XpButton xpButton2;
      private Joaqs.UI.XpButton xpButton3;
      private System.Windows.Forms.Panel panel1;
      private System.Windows.Forms.Panel panel2;
      private System.Windows.Forms.Splitter splitter1;
      private System.Windows.Forms.Splitter splitter2;
      private System.Windows.Forms.Panel panel3;
      private System.Windows.Forms.Panel panel4;
      private System.Windows.Forms.Panel panel5;
      private Joaqs.UI.XpButton xpButton4;
      private Joaqs.UI.XpButton xpButton5;
      internal Joaqs.UI.XpButton xpButton6;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public disper(Form1 parinte1,Form_swf parinte2)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Runs after InitializeComponent because it replaces the text of controls that must
            // already exist; passing 0 selects the startup path that reads the saved language.
            setlanguage(0, "", "");
            masini = new detdisper[MaxNrMs];
            alarme = new detdisper[MaxNrAl];
            this.parinte1 = parinte1;
            this.parinte2 = parinte2;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on explicit disposal, not when called during
			// finalization.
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
            this.cars = new System.Windows.Forms.Panel();
            this.inputTextBox1 = new Joaqs.UI.InputTextBox();
            this.alarms = new System.Windows.Forms.Panel();
            this.inputTextBox7 = new Joaqs.UI.InputTextBox();
            this.inputTextBox2 = new Joaqs.UI.InputTextBox();
            this.inputTextBox3 = new Joaqs.UI.InputTextBox();
            this.inputTextBox4 = new Joaqs.UI.InputTextBox();
            this.inputTextBox5 = new Joaqs.UI.InputTextBox();
            this.inputTextBox6 = new Joaqs.UI.InputTextBox();
            this.inputTextBox16 = new Joaqs.UI.InputTextBox();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.inputTextBox8 = new Joaqs.UI.InputTextBox();
            this.inputTextBox9 = new Joaqs.UI.InputTextBox();
            this.inputTextBox10 = new Joaqs.UI.InputTextBox();
            this.inputTextBox11 = new Joaqs.UI.InputTextBox();
            this.inputTextBox12 = new Joaqs.UI.InputTextBox();
            this.inputTextBox13 = new Joaqs.UI.InputTextBox();
            this.xpButton2 = new Joaqs.UI.XpButton();
            this.xpButton3 = new Joaqs.UI.XpButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.xpButton6 = new Joaqs.UI.XpButton();
            this.xpButton5 = new Joaqs.UI.XpButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.xpButton4 = new Joaqs.UI.XpButton();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // cars
            // 
            this.cars.AutoScroll = true;
            this.cars.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cars.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cars.Location = new System.Drawing.Point(0, 56);
            this.cars.Name = "cars";
            this.cars.Size = new System.Drawing.Size(472, 517);
            this.cars.TabIndex = 0;
            // 
            // inputTextBox1
            // 
            this.inputTextBox1.BackColor = System.Drawing.Color.White;
            this.inputTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.inputTextBox1.ForeColor = System.Drawing.Color.Black;
            this.inputTextBox1.Location = new System.Drawing.Point(4, 8);
            this.inputTextBox1.Name = "inputTextBox1";
            this.inputTextBox1.Size = new System.Drawing.Size(173, 21);
            this.inputTextBox1.TabIndex = 1;
            this.inputTextBox1.Text = "Intervention units";
            // 
            // alarms
            // 
            this.alarms.AutoScroll = true;
            this.alarms.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.alarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alarms.Location = new System.Drawing.Point(0, 56);
            this.alarms.Name = "alarms";
            this.alarms.Size = new System.Drawing.Size(472, 517);
            this.alarms.TabIndex = 2;
            // 
            // inputTextBox7
            // 
            this.inputTextBox7.BackColor = System.Drawing.Color.White;
            this.inputTextBox7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.inputTextBox7.ForeColor = System.Drawing.Color.Black;
            this.inputTextBox7.Location = new System.Drawing.Point(4, 6);
            this.inputTextBox7.Name = "inputTextBox7";
            this.inputTextBox7.Size = new System.Drawing.Size(99, 21);
            this.inputTextBox7.TabIndex = 1;
            this.inputTextBox7.Text = "Alarms";
            // 
            // inputTextBox2
            // 
            this.inputTextBox2.BackColor = System.Drawing.Color.White;
            this.inputTextBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.inputTextBox2.ForeColor = System.Drawing.Color.Black;
            this.inputTextBox2.Location = new System.Drawing.Point(4, 32);
            this.inputTextBox2.Name = "inputTextBox2";
            this.inputTextBox2.Size = new System.Drawing.Size(78, 21);
            this.inputTextBox2.TabIndex = 6;
            this.inputTextBox2.Text = "Car";
            this.inputTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // inputTextBox3
            // 
            this.inputTextBox3.BackColor = System.Drawing.Color.White;
            this.inputTextBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.inputTextBox3.ForeColor = System.Drawing.Color.Black;
            this.inputTextBox3.Location = new System.Drawing.Point(150, 32);
            this.inputTextBox3.Name = "inputTextBox3";
            this.inputTextBox3.Size = new System.Drawing.Size(94, 21);
            this.inputTextBox3.TabIndex = 7;
            this.inputTextBox3.Text = "Older";
            this.inputTextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // inputTextBox4
            // 
            this.inputTextBox4.BackColor = System.Drawing.Color.White;
            this.inputTextBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.inputTextBox4.ForeColor = System.Drawing.Color.Black;
            this.inputTextBox4.Location = new System.Drawing.Point(118, 32);
            this.inputTextBox4.Multiline = true;
            this.inputTextBox4.Name = "inputTextBox4";
            this.inputTextBox4.Size = new System.Drawing.Size(32, 21);
            this.inputTextBox4.TabIndex = 5;
            this.inputTextBox4.Text = "!+v";
            this.inputTextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // inputTextBox5
            // 
            this.inputTextBox5.BackColor = System.Drawing.Color.White;
            this.inputTextBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.inputTextBox5.ForeColor = System.Drawing.Color.Black;
            this.inputTextBox5.Location = new System.Drawing.Point(244, 32);
            this.inputTextBox5.Name = "inputTextBox5";
            this.inputTextBox5.Size = new System.Drawing.Size(174, 21);
            this.inputTextBox5.TabIndex = 3;
            this.inputTextBox5.Text = "Assigned/from/approach";
            this.inputTextBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // inputTextBox6
            // 
            this.inputTextBox6.BackColor = System.Drawing.Color.White;
            this.inputTextBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.inputTextBox6.ForeColor = System.Drawing.Color.Red;
            this.inputTextBox6.Location = new System.Drawing.Point(418, 32);
            this.inputTextBox6.Name = "inputTextBox6";
            this.inputTextBox6.Size = new System.Drawing.Size(52, 21);
            this.inputTextBox6.TabIndex = 4;
            this.inputTextBox6.Text = "Actions";
            this.inputTextBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // inputTextBox16
            // 
            this.inputTextBox16.BackColor = System.Drawing.Color.White;
            this.inputTextBox16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.inputTextBox16.ForeColor = System.Drawing.Color.Black;
            this.inputTextBox16.Location = new System.Drawing.Point(2, 32);
            this.inputTextBox16.Name = "inputTextBox16";
            this.inputTextBox16.Size = new System.Drawing.Size(78, 21);
            this.inputTextBox16.TabIndex = 6;
            this.inputTextBox16.Text = "Car/Point";
            this.inputTextBox16.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // xpButton1
            // 
            this.xpButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xpButton1.Location = new System.Drawing.Point(765, 4);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(88, 22);
            this.xpButton1.TabIndex = 8;
            this.xpButton1.Text = "Point";
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // inputTextBox8
            // 
            this.inputTextBox8.BackColor = System.Drawing.Color.White;
            this.inputTextBox8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.inputTextBox8.ForeColor = System.Drawing.Color.Black;
            this.inputTextBox8.Location = new System.Drawing.Point(80, 32);
            this.inputTextBox8.Multiline = true;
            this.inputTextBox8.Name = "inputTextBox8";
            this.inputTextBox8.Size = new System.Drawing.Size(38, 21);
            this.inputTextBox8.TabIndex = 5;
            this.inputTextBox8.Text = "Code";
            this.inputTextBox8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // inputTextBox9
            // 
            this.inputTextBox9.BackColor = System.Drawing.Color.White;
            this.inputTextBox9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.inputTextBox9.ForeColor = System.Drawing.Color.Black;
            this.inputTextBox9.Location = new System.Drawing.Point(78, 32);
            this.inputTextBox9.Multiline = true;
            this.inputTextBox9.Name = "inputTextBox9";
            this.inputTextBox9.Size = new System.Drawing.Size(38, 21);
            this.inputTextBox9.TabIndex = 5;
            this.inputTextBox9.Text = "Cod";
            this.inputTextBox9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // inputTextBox10
            // 
            this.inputTextBox10.BackColor = System.Drawing.Color.White;
            this.inputTextBox10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.inputTextBox10.ForeColor = System.Drawing.Color.Red;
            this.inputTextBox10.Location = new System.Drawing.Point(416, 32);
            this.inputTextBox10.Name = "inputTextBox10";
            this.inputTextBox10.Size = new System.Drawing.Size(52, 21);
            this.inputTextBox10.TabIndex = 4;
            this.inputTextBox10.Text = "Actions";
            this.inputTextBox10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // inputTextBox11
            // 
            this.inputTextBox11.BackColor = System.Drawing.Color.White;
            this.inputTextBox11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.inputTextBox11.ForeColor = System.Drawing.Color.Black;
            this.inputTextBox11.Location = new System.Drawing.Point(242, 32);
            this.inputTextBox11.Name = "inputTextBox11";
            this.inputTextBox11.Size = new System.Drawing.Size(174, 21);
            this.inputTextBox11.TabIndex = 3;
            this.inputTextBox11.Text = "Assigned/from/approach";
            this.inputTextBox11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // inputTextBox12
            // 
            this.inputTextBox12.BackColor = System.Drawing.Color.White;
            this.inputTextBox12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.inputTextBox12.ForeColor = System.Drawing.Color.Black;
            this.inputTextBox12.Location = new System.Drawing.Point(116, 32);
            this.inputTextBox12.Multiline = true;
            this.inputTextBox12.Name = "inputTextBox12";
            this.inputTextBox12.Size = new System.Drawing.Size(32, 21);
            this.inputTextBox12.TabIndex = 5;
            this.inputTextBox12.Text = "!+v";
            this.inputTextBox12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // inputTextBox13
            // 
            this.inputTextBox13.BackColor = System.Drawing.Color.White;
            this.inputTextBox13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.inputTextBox13.ForeColor = System.Drawing.Color.Black;
            this.inputTextBox13.Location = new System.Drawing.Point(148, 32);
            this.inputTextBox13.Name = "inputTextBox13";
            this.inputTextBox13.Size = new System.Drawing.Size(94, 21);
            this.inputTextBox13.TabIndex = 7;
            this.inputTextBox13.Text = "Older";
            this.inputTextBox13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // xpButton2
            // 
            this.xpButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xpButton2.Location = new System.Drawing.Point(677, 4);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(88, 22);
            this.xpButton2.TabIndex = 8;
            this.xpButton2.Text = "Car";
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // xpButton3
            // 
            this.xpButton3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xpButton3.Location = new System.Drawing.Point(589, 4);
            this.xpButton3.Name = "xpButton3";
            this.xpButton3.Size = new System.Drawing.Size(88, 22);
            this.xpButton3.TabIndex = 8;
            this.xpButton3.Text = "Address";
            this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cars);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(472, 573);
            this.panel1.TabIndex = 9;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.xpButton6);
            this.panel4.Controls.Add(this.xpButton5);
            this.panel4.Controls.Add(this.inputTextBox8);
            this.panel4.Controls.Add(this.inputTextBox1);
            this.panel4.Controls.Add(this.inputTextBox6);
            this.panel4.Controls.Add(this.inputTextBox5);
            this.panel4.Controls.Add(this.inputTextBox4);
            this.panel4.Controls.Add(this.inputTextBox3);
            this.panel4.Controls.Add(this.inputTextBox2);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(472, 56);
            this.panel4.TabIndex = 8;
            // 
            // xpButton6
            // 
            this.xpButton6.Location = new System.Drawing.Point(361, 5);
            this.xpButton6.Name = "xpButton6";
            this.xpButton6.Size = new System.Drawing.Size(51, 20);
            this.xpButton6.TabIndex = 9;
            this.xpButton6.Text = "LOG";
            this.xpButton6.UseVisualStyleBackColor = true;
            this.xpButton6.Click += new System.EventHandler(this.xpButton6_Click);
            // 
            // xpButton5
            // 
            this.xpButton5.Location = new System.Drawing.Point(418, 5);
            this.xpButton5.Name = "xpButton5";
            this.xpButton5.Size = new System.Drawing.Size(51, 20);
            this.xpButton5.TabIndex = 8;
            this.xpButton5.Text = "GMAP";
            this.xpButton5.UseVisualStyleBackColor = true;
            this.xpButton5.Click += new System.EventHandler(this.xpButton5_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.alarms);
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(475, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(472, 573);
            this.panel2.TabIndex = 10;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.inputTextBox7);
            this.panel5.Controls.Add(this.inputTextBox16);
            this.panel5.Controls.Add(this.inputTextBox13);
            this.panel5.Controls.Add(this.inputTextBox12);
            this.panel5.Controls.Add(this.inputTextBox11);
            this.panel5.Controls.Add(this.inputTextBox10);
            this.panel5.Controls.Add(this.inputTextBox9);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(472, 56);
            this.panel5.TabIndex = 8;
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter1.Location = new System.Drawing.Point(472, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 573);
            this.splitter1.TabIndex = 11;
            this.splitter1.TabStop = false;
            // 
            // splitter2
            // 
            this.splitter2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter2.Location = new System.Drawing.Point(947, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(3, 573);
            this.splitter2.TabIndex = 12;
            this.splitter2.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(475, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(467, 573);
            this.panel3.TabIndex = 13;
            // 
            // xpButton4
            // 
            this.xpButton4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xpButton4.Location = new System.Drawing.Point(853, 4);
            this.xpButton4.Name = "xpButton4";
            this.xpButton4.Size = new System.Drawing.Size(88, 22);
            this.xpButton4.TabIndex = 8;
            this.xpButton4.Text = "Tracker";
            this.xpButton4.Click += new System.EventHandler(this.xpButton4_Click);
            // 
            // disper
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(942, 573);
            this.Controls.Add(this.xpButton4);
            this.Controls.Add(this.xpButton3);
            this.Controls.Add(this.xpButton2);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Name = "disper";
            this.Opacity = 0.9D;
            this.Text = "Command center";
            this.Closed += new System.EventHandler(this.disper_Closed);
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.ResumeLayout(false);

        }
      #endregion
               public void ProcessControls(System.Windows.Forms.Control ctrl, string oldt, string newt)
        {
            // Matching is by exact whole text, so "Car" does not match "Car/Point".
            if (ctrl.Text == oldt) ctrl.Text = newt;
            // Each child is compared here and again as ctrl in the recursive call; after the first
            // replacement its text no longer equals oldt unless oldt and newt are the same.
            foreach (System.Windows.Forms.Control c in ctrl.Controls)
            {
                if (c.Text == oldt) c.Text = newt;
                // Menu strips and list views keep texts outside the Controls collection, so their
                // items and column headers are handled separately; the kind is recognised by the
                // lowercased type name.
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                {
                    SetToolStripItems(((System.Windows.Forms.MenuStrip)c).Items, oldt, newt);
                }
                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    foreach (System.Windows.Forms.ColumnHeader y in ((System.Windows.Forms.ListView)c).Columns)
                        if (y.Text == oldt) y.Text = newt;
                }
                ProcessControls(c,oldt,newt);
            }
        }
       public void apeldispecer()
       {
           // Both strings start with a separator so each row can be appended with a trailing ';'
           // and the ends trimmed afterwards.
           string locati = ";";
           string alarm = ";";
           string rest_date = "";
           if (gmap == 1)
           {
               string[] parole;
               for (int i = 0; i < carCount; i++)
               {
                   // rest_date fields are separated by '#'; fields 0, 1, 2 and 4 are copied, so
                   // each car's rest_date needs at least five fields. Example: car B10 with
                   // "44.4#26.1#12:00#x#ok" adds "C,B10,44.4,26.1,12:00,ok;".
                   parole = masini[i].rest_date.Split('#');
                   locati = locati + "C," + masini[i].car.Text + "," + parole[0] + "," + parole[1] + "," + parole[2] + "," + parole[4] + ";";
               }
               string[] parole2;
               for (int i = 0; i < nral; i++)
               {
                   parole = alarme[i].rest_date.Split('#');
                   // The alarm's car text is split at '/'; when its second part is "car", field 5
                   // of rest_date is taken, otherwise field 7, so the text must contain a '/' and
                   // rest_date must have enough fields for the branch chosen.
                   parole2 = alarme[i].car.Text.Split('/');
                   alarm = alarm + "A," + alarme[i].car.Text + "," + parole[0] + "," + parole[1] + "," + parole[2] + "," + (parole2[1] == "car" ? parole[5] : parole[7]) + ";";
               }
               // Removes the leading and trailing separators; with no cars locati becomes empty,
               // and the final Trim drops the extra ';' that joins the two parts.
               locati = locati.Trim(';');
               alarm = alarm.Trim(';');
               rest_date=(locati + ";" + alarm).Trim(';');
               // The map is only updated when the combined text differs from the last text sent,
               // so repeated calls with unchanged data do nothing.
               if (dgmap.rest_date != rest_date)
               {
                   if (dgmap.nralocari > 0)
                   {
                       string[] s_car = locati.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                       string[] s_ala = alarm.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                       string pmc = "#"; string det_pmc = ""; string pma = "";string det_pma  = "";
                       for (int i = 0; i < dgmap.nralocari; i++)
                       {
                           // Each cecuce entry is "car;alarm"; a part of one character or less is
                           // not looked up.
                           string[] c=dgmap.cecuce[i].Split(';');
                           if (c[0].Length > 1)
                           {
                               for (int k = 0; k < s_car.Length; k++)
                               {
                                   string[] x = s_car[k].Split(',');
                                   // Cars are matched on their car text, field 1 of the row, and
                                   // det_pmc keeps the four fields after it.
                                   if (x[1] == c[0])
                                   {
                                       pmc = c[0]; det_pmc = (x[2] + "," + x[3] + "," + x[4] + "," + x[5]);
                                       break;
                                   }
                               }
                           }
                           if (c[1].Length > 1)
                           {
                               for (int k = 0; k < s_ala.Length; k++)
                               {
                                   string[] x = s_ala[k].Split(',');
                                   // Alarm rows are matched on the part of their car text before
                                   // '/', and det_pma starts with the part after it.
                                   string[] y = x[1].Split('/');
                                   if (y[0] == c[1])
                                   {
                                       pma = c[1]; det_pma = (y[1] + "," + x[2] + "," + x[3] + "," + x[4] + "," + x[5]);
                                       break;
                                   }
                               }
                           }
                           // pmc, pma and both details are declared outside the loop and keep
                           // their values from earlier entries; an entry is refreshed through
                           // falocare only when the found names rebuild cecuce[i] exactly and the
                           // details differ from those stored in detaliat[i].
                           if ((pmc + ";" + pma == dgmap.cecuce[i]) && (det_pmc + ";" + det_pma != dgmap.detaliat[i]))
                           {
                               dgmap.falocare(dgmap.cecuce[i],det_pmc + ";" + det_pma);
                           }
                       }
                   }
                   // Stored before runjava so the next call compares against the text just sent.
                   dgmap.rest_date = rest_date;
                   dgmap.runjava("search_local", rest_date);
               }
           }
       }
       /// <summary>
       /// Only ToolStripMenuItem entries are renamed; other item kinds are skipped, and submenus
       /// are handled recursively. Any exception is reported in a message box instead of
       /// propagating to the caller.
       /// </summary>
       private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
    {
        try
        {
            foreach (object item in dropDownItems)
            {
                ToolStripMenuItem toolStripMenuItem = item as ToolStripMenuItem;
                if (toolStripMenuItem != null)
                {
                    if (toolStripMenuItem.Text == oldt) toolStripMenuItem.Text = newt;
                    if (toolStripMenuItem.HasDropDownItems)
                    {
                        SetToolStripItems(toolStripMenuItem.DropDownItems, oldt, newt);
                    }
                }
            }
        }
        catch(Exception ee)
        {
            MessageBox.Show(ee.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

      /// <summary>
      /// tip 0 is the startup path, which translates from the built-in texts to the saved language;
      /// any other tip translates from oldL to newL.
      /// </summary>
      internal void setlanguage(int tip, string oldL, string newL)
      {
         if (tip == 0)
         {
            //sunt la pornirea aplicatiei si trebuie sa vad in fisierul setari_curente.txt daca am de-a face cu o institutie ce va avea alte limbi definite
            if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+@"config"+System.IO.Path.DirectorySeparatorChar+"setari_curente.txt"))
            {
               System.IO.StreamReader f = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+@"config"+System.IO.Path.DirectorySeparatorChar+"setari_curente.txt");
               string sir = null;
               while ((sir = f.ReadLine())!=null)
               {
                  // The line must start with "Limbaj:" and be longer than 8 characters; the value
                  // is everything after the colon, with spaces and tabs trimmed.
                  if (sir.IndexOf("Limbaj:")==0 && sir.Length > 8) //daca am gasit exact ce trebuie
                  {
                     limbaj = sir.Substring(7).Trim().Trim('\t');
                     if (limbaj != "romana")
                     {
                        if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+@"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt"))
                        {
                           System.IO.StreamReader k = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+@"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt");
                           string kir = null;
                           string[] kars = null;
                           while ((kir = k.ReadLine())!=null)
                           {
                              kars = kir.Split('\t');
                              // limbaje.txt lines are index, tab, name; the first line whose name
                              // matches gives the index, and a non-numeric index makes int.Parse
                              // throw.
                              if (kars.Length > 1  && kars[1] == limbaj)
                              {
                                 index_limbaj = int.Parse(kars[0]);
                                 break;
                              }
                           }
                           k.Close();
                        }
                        if (index_limbaj > 0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+@"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt"))
                        {
                           System.IO.StreamReader f1 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+@"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt");
                           string sir1 = null;
                           string[] pars = null;
                           while ((sir1 = f1.ReadLine()) != null)
                           {
                              pars = sir1.Split('\t');
                              // In meniu.txt, column 3 holds the text the controls are built with
                              // and column index+3 holds its translation; for index 2 the text in
                              // column 3 is replaced by column 5. Lines without enough columns are
                              // skipped.
                              if (pars.Length > index_limbaj + 3) ProcessControls(this, pars[3], pars[index_limbaj + 3]);
                           }
                           f1.Close();
                        }
                     }
                  }
               }
               f.Close();
            }
         }
         else //apare din diferenta de limbaj, in meniu
         {
            // Nothing is done when the language does not change or limbaje.txt is missing.
            if ((oldL != newL) && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+@"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt"))
            {
               System.IO.StreamReader f = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+@"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt");
               string sir = null;
               string[] parole = null;
               int oldI = -1;
               int limbI = -1;
               while ((sir = f.ReadLine())!=null)
               {
                  parole = sir.Split('\t');
                  // The whole file is scanned; a line matching oldL is not tested against newL,
                  // and since the two names differ no line can match both.
                  if (parole.Length > 1 && parole[1] == oldL)
                  {
                     oldI = int.Parse(parole[0]);
                  }
                  else if (parole.Length > 1 && parole[1] == newL)
                  {
                     limbI = int.Parse(parole[0]);
                  }
               }
               f.Close();
               // Both languages must be found; here index 0 is accepted, unlike the startup path,
               // which needs an index above 0.
               if (oldI >= 0 && limbI >= 0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+@"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt"))
               {
                  System.IO.StreamReader f1 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+@"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt");
                  string sir1 = null;
                  string[] pars = null;
                  while ((sir1=f1.ReadLine())!=null)
                  {
                     pars = sir1.Split('\t');
                     // Example: oldI 1 and limbI 3 replace texts from column 4 with texts from
                     // column 6; a line needs more than max(oldI, limbI)+3 columns.
                     if (pars.Length > Math.Max(oldI, limbI) + 3) ProcessControls(this, pars[oldI + 3], pars[limbI + 3]);
                  }
                  f1.Close();
               }
            }
         }
      }
      private void disper_Closed(object sender, System.EventArgs e)
      {
         if (cineeparinte ==1)
            parinte1.disp = 0;
         else
            parinte2.disp = 0;
      }

      private void xpButton1_Click(object sender, System.EventArgs e)
      {
          // Every click opens a new, separate window that is given this form; the Car and Tracker
          // buttons work the same way.
          AlarmarePunct zz = new AlarmarePunct(this);
          zz.Show();
      }

      private void xpButton2_Click(object sender, System.EventArgs e)
      {
          AlarmareMasina zz = new AlarmareMasina(this);
          zz.Show();
      }

      private void xpButton4_Click(object sender, System.EventArgs e)
      {
          AlarmareTracker zz = new AlarmareTracker(this);
          zz.Show();
      }

      private void xpButton3_Click(object sender, System.EventArgs e)
      {
          
      }

      private void xpButton5_Click(object sender, System.EventArgs e)
      {
          // Opens the map at most once: gmap is set to 1 only after the page has been downloaded
          // and the window shown, so a failure leaves it at 0 and another click retries.
          if (gmap == 0)
          {
              try
              {
                  System.Net.WebClient w = new System.Net.WebClient();
                  // The page is saved as dispg.html in the temp folder under the current directory
                  // and then loaded from that local file.
                  w.DownloadFile("http://www.dispatch-maps.example/demo/alarme/dispg.txt", System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + @"temp" + System.IO.Path.DirectorySeparatorChar + "dispg.html");
                  w.Dispose();
                  dgmap = new dispec_gmap(this);
                  dgmap.webView21.Source = new Uri(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + @"temp" + System.IO.Path.DirectorySeparatorChar + "dispg.html");
                  dgmap.Show();
                  gmap = 1;
              }
              catch (Exception ee)
              {
                  MessageBox.Show("Eroare de acces internet:\r\n\r\n" + ee.Message);
              }
          }
      }

      private void xpButton6_Click(object sender, System.EventArgs e)
      {
          // Resets the button to the form's background colour before showing the log.
          xpButton6.BackColor = Color.Gainsboro;
          if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "logdisp.txt"))
          {
              viewlog q = new viewlog();
              System.IO.StreamReader w = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "logdisp.txt");
              // The whole log file is read into the viewer at once; when the file is missing, only
              // a message is shown.
              q.richTextBox1.Text = w.ReadToEnd();
              w.Close();
              q.Show();
          }
          else
          {
              MessageBox.Show("Nu aveti log-uri.");
          }
      }

      private void xpButton7_Click(object sender, System.EventArgs e)
      {
          
      }
	}
}
