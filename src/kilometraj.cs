/*
 * Records a new odometer reading for one car and sends it to two HTTP endpoints. The caller passes
 * an EditGroup and can fill the internal fields (car, last_date, last_km, kmgps) with the car and
 * its previous reading. The Save handler checks that the new moment and km are not older or
 * smaller than the previous ones, where "-" means there is no previous value. It then requests
 * each endpoint in turn, loads each response through the parent's container control, shows both
 * texts together and closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Joaqs.UI;

namespace SELNODEX
{
	/// <summary>
	/// Summary description for kilometraj.
	/// </summary>
	public class kilometraj : System.Windows.Forms.Form
	{
		private Joaqs.UI.XpTextBox xpTextBox2;
		internal Joaqs.UI.XpTextBox car;
		private Joaqs.UI.XpTextBox xpTextBox1;
		private Joaqs.UI.XpTextBox xpTextBox3;
		internal Joaqs.UI.XpDateTimePicker moment;
		internal System.Windows.Forms.NumericUpDown km;
		private Joaqs.UI.XpTextBox xpTextBox4;
		internal Joaqs.UI.XpTextBox last_date;
		private Joaqs.UI.XpTextBox xpTextBox6;
		internal Joaqs.UI.XpTextBox last_km;
		private Joaqs.UI.XpButton xpButton1;
		private Joaqs.UI.XpTextBox xpTextBox5;
		private Joaqs.UI.XpTextBox xpTextBox7;
		private Joaqs.UI.XpTextBox xpTextBox8;
		internal Joaqs.UI.XpTextBox kmgps;
		private Joaqs.UI.XpTextBox xpTextBox9;
		private Joaqs.UI.XpTextBox xpTextBox10;
		/// <summary>
		/// Assigned by the constructor and used for MySQL date text conversion and as the control
		/// that reads downloaded responses.
		/// </summary>
		internal EditGroup parinte = null;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public kilometraj(EditGroup parinte)
		{
			InitializeComponent();
			this.parinte = parinte;
		}

		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			// last_date must hold text that the parent can parse, and last_km must hold a number
			// in the current culture, unless either is "-".
			if (last_date.Text!="-" && parinte.StringMySQLToDateTime(last_date.Text)>moment.Value)
				MessageBox.Show("Data aleasa e mai veche decat cea anterioara!");
			else if (last_km.Text!="-" && decimal.Parse(last_km.Text)>km.Value)
				MessageBox.Show("Kilometrajul ales e mai mic decat cel anterior!");
			else
			{
				// One WebClient serves both requests, which run in sequence on the UI thread.
				System.Net.WebClient client= new System.Net.WebClient();
			
				// The MySQL date text has its '-', ':' and space characters stripped so that only
				// digits go into the query. km uses the invariant culture, so 1234.5 is sent as
				// "1234.5" even under a culture that writes "1234,5". The temp folder under the
				// current directory must already exist.
				client.DownloadFile("http://203.0.113.10/demo/kilometraj.php?car="+car.Text+"&moment="+
					parinte.DateTimeToStringMySQL(moment.Value).Replace("-","").Replace(":","").Replace(" ","")+"&km="+km.Value.ToString(System.Globalization.CultureInfo.InvariantCulture),
					System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"temp"+System.IO.Path.DirectorySeparatorChar.ToString()+"kmtraj.txt");

				// The response file is loaded as plain text into the parent's container, which
				// replaces that control's contents, and its Text is then read back.
				parinte.container.LoadFile(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"temp"+System.IO.Path.DirectorySeparatorChar.ToString()+"kmtraj.txt",
					System.Windows.Forms.RichTextBoxStreamType.PlainText);
				string s=parinte.container.Text;
			
				// The second request overwrites the same temp file, so the first response must
				// already be saved in s.
				client.DownloadFile("http://203.0.113.11/demo/kilometraj.php?car="+car.Text+"&moment="+
					parinte.DateTimeToStringMySQL(moment.Value).Replace("-","").Replace(":","").Replace(" ","")+"&km="+km.Value.ToString(System.Globalization.CultureInfo.InvariantCulture),
					System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"temp"+System.IO.Path.DirectorySeparatorChar.ToString()+"kmtraj.txt");

				parinte.container.LoadFile(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar.ToString()+"temp"+System.IO.Path.DirectorySeparatorChar.ToString()+"kmtraj.txt",
					System.Windows.Forms.RichTextBoxStreamType.PlainText);
				s=s+"\r\n"+parinte.container.Text;

				MessageBox.Show(s);
				// The form closes only after both requests succeed; when validation fails, a
				// message is shown and the form stays open.
				this.Close();
			}
		}






		#region Windows Form Designer generated code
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
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.car = new Joaqs.UI.XpTextBox();
			this.xpTextBox2 = new Joaqs.UI.XpTextBox();
			this.xpTextBox1 = new Joaqs.UI.XpTextBox();
			this.xpTextBox3 = new Joaqs.UI.XpTextBox();
			this.moment = new Joaqs.UI.XpDateTimePicker();
			this.km = new System.Windows.Forms.NumericUpDown();
			this.xpTextBox4 = new Joaqs.UI.XpTextBox();
			this.last_date = new Joaqs.UI.XpTextBox();
			this.xpTextBox6 = new Joaqs.UI.XpTextBox();
			this.last_km = new Joaqs.UI.XpTextBox();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.xpTextBox5 = new Joaqs.UI.XpTextBox();
			this.xpTextBox7 = new Joaqs.UI.XpTextBox();
			this.xpTextBox8 = new Joaqs.UI.XpTextBox();
			this.kmgps = new Joaqs.UI.XpTextBox();
			this.xpTextBox9 = new Joaqs.UI.XpTextBox();
			this.xpTextBox10 = new Joaqs.UI.XpTextBox();
			((System.ComponentModel.ISupportInitialize)(this.km)).BeginInit();
			this.SuspendLayout();
			// 
			// car
			// 
			this.car.Location = new System.Drawing.Point(81, 193);
			this.car.Name = "car";
			this.car.ReadOnly = true;
			this.car.Size = new System.Drawing.Size(191, 20);
			this.car.TabIndex = 0;
			// 
			// xpTextBox2
			// 
			this.xpTextBox2.Location = new System.Drawing.Point(12, 193);
			this.xpTextBox2.Name = "xpTextBox2";
			this.xpTextBox2.ReadOnly = true;
			this.xpTextBox2.Size = new System.Drawing.Size(51, 20);
			this.xpTextBox2.TabIndex = 0;
			this.xpTextBox2.Text = "Masina:";
			// 
			// xpTextBox1
			// 
			this.xpTextBox1.Location = new System.Drawing.Point(12, 219);
			this.xpTextBox1.Name = "xpTextBox1";
			this.xpTextBox1.ReadOnly = true;
			this.xpTextBox1.Size = new System.Drawing.Size(51, 20);
			this.xpTextBox1.TabIndex = 0;
			this.xpTextBox1.Text = "Data:";
			// 
			// xpTextBox3
			// 
			this.xpTextBox3.Location = new System.Drawing.Point(12, 245);
			this.xpTextBox3.Name = "xpTextBox3";
			this.xpTextBox3.ReadOnly = true;
			this.xpTextBox3.Size = new System.Drawing.Size(51, 20);
			this.xpTextBox3.TabIndex = 0;
			this.xpTextBox3.Text = "Kilometraj:";
			// 
			// moment
			// 
			this.moment.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
			this.moment.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.moment.Location = new System.Drawing.Point(81, 219);
			this.moment.Name = "moment";
			this.moment.RightToLeftLayout = true;
			this.moment.Size = new System.Drawing.Size(191, 20);
			this.moment.TabIndex = 1;
			// 
			// km
			// 
			this.km.DecimalPlaces = 3;
			this.km.Increment = new System.Decimal(new int[] {
																 1,
																 0,
																 0,
																 196608});
			this.km.Location = new System.Drawing.Point(81, 246);
			this.km.Maximum = new System.Decimal(new int[] {
															   10000000,
															   0,
															   0,
															   0});
			this.km.Name = "km";
			this.km.Size = new System.Drawing.Size(132, 20);
			this.km.TabIndex = 2;
			this.km.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// xpTextBox4
			// 
			this.xpTextBox4.Location = new System.Drawing.Point(219, 246);
			this.xpTextBox4.Name = "xpTextBox4";
			this.xpTextBox4.ReadOnly = true;
			this.xpTextBox4.Size = new System.Drawing.Size(29, 20);
			this.xpTextBox4.TabIndex = 0;
			this.xpTextBox4.Text = "km";
			// 
			// last_date
			// 
			this.last_date.Location = new System.Drawing.Point(81, 37);
			this.last_date.Name = "last_date";
			this.last_date.ReadOnly = true;
			this.last_date.Size = new System.Drawing.Size(191, 20);
			this.last_date.TabIndex = 0;
			// 
			// xpTextBox6
			// 
			this.xpTextBox6.Location = new System.Drawing.Point(12, 12);
			this.xpTextBox6.Name = "xpTextBox6";
			this.xpTextBox6.ReadOnly = true;
			this.xpTextBox6.Size = new System.Drawing.Size(84, 20);
			this.xpTextBox6.TabIndex = 0;
			this.xpTextBox6.Text = "Ultimul introdus:";
			// 
			// last_km
			// 
			this.last_km.Location = new System.Drawing.Point(81, 63);
			this.last_km.Name = "last_km";
			this.last_km.ReadOnly = true;
			this.last_km.Size = new System.Drawing.Size(191, 20);
			this.last_km.TabIndex = 0;
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(111, 288);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(63, 21);
			this.xpButton1.TabIndex = 3;
			this.xpButton1.Text = "Save";
			this.xpButton1.UseVisualStyleBackColor = true;
			this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// xpTextBox5
			// 
			this.xpTextBox5.Location = new System.Drawing.Point(12, 37);
			this.xpTextBox5.Name = "xpTextBox5";
			this.xpTextBox5.ReadOnly = true;
			this.xpTextBox5.Size = new System.Drawing.Size(51, 20);
			this.xpTextBox5.TabIndex = 0;
			this.xpTextBox5.Text = "Moment:";
			// 
			// xpTextBox7
			// 
			this.xpTextBox7.Location = new System.Drawing.Point(12, 63);
			this.xpTextBox7.Name = "xpTextBox7";
			this.xpTextBox7.ReadOnly = true;
			this.xpTextBox7.Size = new System.Drawing.Size(51, 20);
			this.xpTextBox7.TabIndex = 0;
			this.xpTextBox7.Text = "Km:";
			// 
			// xpTextBox8
			// 
			this.xpTextBox8.Location = new System.Drawing.Point(12, 89);
			this.xpTextBox8.Name = "xpTextBox8";
			this.xpTextBox8.ReadOnly = true;
			this.xpTextBox8.Size = new System.Drawing.Size(219, 20);
			this.xpTextBox8.TabIndex = 0;
			this.xpTextBox8.Text = "Kilometraj actual probabil, tinand cont de gps";
			// 
			// kmgps
			// 
			this.kmgps.Location = new System.Drawing.Point(81, 114);
			this.kmgps.Name = "kmgps";
			this.kmgps.ReadOnly = true;
			this.kmgps.Size = new System.Drawing.Size(156, 20);
			this.kmgps.TabIndex = 0;
			this.kmgps.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// xpTextBox9
			// 
			this.xpTextBox9.Location = new System.Drawing.Point(12, 166);
			this.xpTextBox9.Name = "xpTextBox9";
			this.xpTextBox9.ReadOnly = true;
			this.xpTextBox9.Size = new System.Drawing.Size(131, 20);
			this.xpTextBox9.TabIndex = 0;
			this.xpTextBox9.Text = "Introducere kilometraj citit";
			// 
			// xpTextBox10
			// 
			this.xpTextBox10.Location = new System.Drawing.Point(243, 114);
			this.xpTextBox10.Name = "xpTextBox10";
			this.xpTextBox10.ReadOnly = true;
			this.xpTextBox10.Size = new System.Drawing.Size(29, 20);
			this.xpTextBox10.TabIndex = 0;
			this.xpTextBox10.Text = "km";
			// 
			// kilometraj
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 316);
			this.Controls.Add(this.xpButton1);
			this.Controls.Add(this.km);
			this.Controls.Add(this.moment);
			this.Controls.Add(this.xpTextBox10);
			this.Controls.Add(this.xpTextBox4);
			this.Controls.Add(this.xpTextBox3);
			this.Controls.Add(this.xpTextBox1);
			this.Controls.Add(this.xpTextBox9);
			this.Controls.Add(this.xpTextBox8);
			this.Controls.Add(this.xpTextBox6);
			this.Controls.Add(this.xpTextBox7);
			this.Controls.Add(this.xpTextBox5);
			this.Controls.Add(this.xpTextBox2);
			this.Controls.Add(this.kmgps);
			this.Controls.Add(this.last_km);
			this.Controls.Add(this.last_date);
			this.Controls.Add(this.car);
			this.Name = "kilometraj";
			this.Text = "kilometraj";
			((System.ComponentModel.ISupportInitialize)(this.km)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion



	}
}
