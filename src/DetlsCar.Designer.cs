namespace SELNODEX
{
    using System.Windows.Forms;
    using System;
    using System.Drawing;
    using System.IO;
    using Joaqs.UI;
    using Microsoft.Win32;
    using System.Net;


    /// <summary>
    /// Summary description for DetlsCar.
    /// </summary>
    public class DetlsCar : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		internal System.Windows.Forms.TextBox car;
		private System.Windows.Forms.Label label2;
		internal System.Windows.Forms.TextBox cod;
		private System.Windows.Forms.Label label3;
		internal System.Windows.Forms.TextBox adresa;
		internal System.Windows.Forms.TextBox contact;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		internal System.Windows.Forms.TextBox telefon;
		private System.Windows.Forms.Label label7;
		internal System.Windows.Forms.TextBox parola;
		internal System.Windows.Forms.TextBox tipmasina;
		private System.Windows.Forms.Label label8;
		internal System.Windows.Forms.TextBox codalarma;
		internal System.Windows.Forms.TextBox echipaj;
		private System.Windows.Forms.Label label9;
		internal Joaqs.UI.XpButton save;
        internal Joaqs.UI.XpButton exit;
        private RichTextBox container;
        internal XpButton xpButton1;

        internal string limbaj = "romana";
        internal int index_limbaj = 0;
        internal string server = "";


        geof parinte = null;

        private System.ComponentModel.Container components = null;
	
		public DetlsCar(geof parinte)
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            setlanguage(0, "", "");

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
            this.car = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cod = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.adresa = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.contact = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.telefon = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.parola = new System.Windows.Forms.TextBox();
            this.tipmasina = new System.Windows.Forms.TextBox();
            this.codalarma = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.echipaj = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.save = new Joaqs.UI.XpButton();
            this.exit = new Joaqs.UI.XpButton();
            this.container = new System.Windows.Forms.RichTextBox();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.SuspendLayout();
            // 
            // car
            // 
            this.car.BackColor = System.Drawing.Color.Tan;
            this.car.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.car.Location = new System.Drawing.Point(187, 8);
            this.car.Name = "car";
            this.car.ReadOnly = true;
            this.car.Size = new System.Drawing.Size(220, 20);
            this.car.TabIndex = 24;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(24, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(157, 18);
            this.label1.TabIndex = 10;
            this.label1.Text = "Car";
            // 
            // cod
            // 
            this.cod.BackColor = System.Drawing.Color.PapayaWhip;
            this.cod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cod.Location = new System.Drawing.Point(187, 33);
            this.cod.Name = "cod";
            this.cod.Size = new System.Drawing.Size(220, 20);
            this.cod.TabIndex = 23;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(24, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(157, 18);
            this.label2.TabIndex = 12;
            this.label2.Text = "Car code";
            // 
            // adresa
            // 
            this.adresa.BackColor = System.Drawing.Color.PapayaWhip;
            this.adresa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.adresa.Location = new System.Drawing.Point(187, 58);
            this.adresa.Name = "adresa";
            this.adresa.Size = new System.Drawing.Size(220, 20);
            this.adresa.TabIndex = 26;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(24, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(157, 18);
            this.label3.TabIndex = 11;
            this.label3.Text = "Contact";
            // 
            // contact
            // 
            this.contact.BackColor = System.Drawing.Color.PapayaWhip;
            this.contact.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.contact.Location = new System.Drawing.Point(187, 83);
            this.contact.Name = "contact";
            this.contact.Size = new System.Drawing.Size(220, 20);
            this.contact.TabIndex = 25;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(24, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(157, 18);
            this.label4.TabIndex = 13;
            this.label4.Text = "Address";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(24, 183);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(159, 18);
            this.label5.TabIndex = 14;
            this.label5.Text = "Alarm code";
            // 
            // telefon
            // 
            this.telefon.BackColor = System.Drawing.Color.PapayaWhip;
            this.telefon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.telefon.Location = new System.Drawing.Point(187, 158);
            this.telefon.Name = "telefon";
            this.telefon.Size = new System.Drawing.Size(220, 20);
            this.telefon.TabIndex = 22;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(24, 158);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(157, 18);
            this.label6.TabIndex = 9;
            this.label6.Text = "Phone";
            // 
            // parola
            // 
            this.parola.BackColor = System.Drawing.Color.PapayaWhip;
            this.parola.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.parola.Location = new System.Drawing.Point(187, 108);
            this.parola.Name = "parola";
            this.parola.Size = new System.Drawing.Size(220, 20);
            this.parola.TabIndex = 20;
            // 
            // tipmasina
            // 
            this.tipmasina.BackColor = System.Drawing.Color.PapayaWhip;
            this.tipmasina.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tipmasina.Location = new System.Drawing.Point(187, 133);
            this.tipmasina.Name = "tipmasina";
            this.tipmasina.Size = new System.Drawing.Size(220, 20);
            this.tipmasina.TabIndex = 21;
            // 
            // codalarma
            // 
            this.codalarma.BackColor = System.Drawing.Color.PapayaWhip;
            this.codalarma.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.codalarma.Location = new System.Drawing.Point(187, 183);
            this.codalarma.Name = "codalarma";
            this.codalarma.Size = new System.Drawing.Size(220, 20);
            this.codalarma.TabIndex = 18;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(24, 108);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(157, 18);
            this.label7.TabIndex = 16;
            this.label7.Text = "Password";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(24, 133);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(157, 18);
            this.label8.TabIndex = 17;
            this.label8.Text = "Car type";
            // 
            // echipaj
            // 
            this.echipaj.BackColor = System.Drawing.Color.PapayaWhip;
            this.echipaj.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.echipaj.Location = new System.Drawing.Point(187, 208);
            this.echipaj.Name = "echipaj";
            this.echipaj.Size = new System.Drawing.Size(220, 20);
            this.echipaj.TabIndex = 19;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(24, 208);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(157, 18);
            this.label9.TabIndex = 15;
            this.label9.Text = "Crew";
            // 
            // save
            // 
            this.save.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.save.Location = new System.Drawing.Point(145, 238);
            this.save.Name = "save";
            this.save.Size = new System.Drawing.Size(118, 24);
            this.save.TabIndex = 27;
            this.save.Text = "Save";
            this.save.Click += new System.EventHandler(this.save_Click);
            // 
            // exit
            // 
            this.exit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.exit.Location = new System.Drawing.Point(264, 238);
            this.exit.Name = "exit";
            this.exit.Size = new System.Drawing.Size(118, 24);
            this.exit.TabIndex = 28;
            this.exit.Text = "Exit";
            this.exit.Click += new System.EventHandler(this.exit_Click);
            // 
            // container
            // 
            this.container.Location = new System.Drawing.Point(381, 258);
            this.container.Name = "container";
            this.container.Size = new System.Drawing.Size(26, 16);
            this.container.TabIndex = 29;
            this.container.Text = "";
            this.container.Visible = false;
            // 
            // xpButton1
            // 
            this.xpButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.xpButton1.Location = new System.Drawing.Point(26, 238);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(118, 24);
            this.xpButton1.TabIndex = 27;
            this.xpButton1.Text = "Report";
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // DetlsCar
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(409, 273);
            this.Controls.Add(this.container);
            this.Controls.Add(this.exit);
            this.Controls.Add(this.save);
            this.Controls.Add(this.car);
            this.Controls.Add(this.cod);
            this.Controls.Add(this.adresa);
            this.Controls.Add(this.contact);
            this.Controls.Add(this.telefon);
            this.Controls.Add(this.parola);
            this.Controls.Add(this.tipmasina);
            this.Controls.Add(this.codalarma);
            this.Controls.Add(this.echipaj);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.xpButton1);
            this.Name = "DetlsCar";
            this.Text = "Details";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion


        public void ProcessControls(Control ctrl, string oldt, string newt)
        {
            if (ctrl.Text == oldt)
                ctrl.Text = newt;
            foreach (Control c in ctrl.Controls)
            {
                if (c.Text == oldt)
                    c.Text = newt;

                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                {
                    SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
                }
                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    foreach (ColumnHeader x in ((ListView)c).Columns)
                        if (x.Text == oldt)
                            x.Text = newt;
                }

                ProcessControls(c, oldt, newt);

            }
        }

        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
            try
            {
                foreach (var item in dropDownItems)
                {
                    ToolStripMenuItem toolStripMenuItem = item as ToolStripMenuItem;

                    if (toolStripMenuItem != null)
                    {
                        if (toolStripMenuItem.Text == oldt)
                            toolStripMenuItem.Text = newt;

                        if (toolStripMenuItem.HasDropDownItems)
                            this.SetToolStripItems(toolStripMenuItem.DropDownItems, oldt, newt);
                    }
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        internal void setlanguage(int tip,string oldL,string newL)
        {
            if (tip == 0)
            {

                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt"))
                {
                    StreamReader file = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt");
                    string line = null;
                    while ((line = file.ReadLine()) != null)
                    {
                        if (line.IndexOf("Limbaj:") == 0 && line.Length > "Limbaj:".Length + 1)
                        {
                            limbaj = line.Substring("Limbaj:".Length).Trim().Trim(new char[] { '\t' });
                            if (limbaj != "romana")
                            {
                                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                                {
                                    StreamReader file1 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
                                    string line1 = null;
                                    string[] a1 = null;
                                    while ((line1 = file1.ReadLine()) != null)
                                    {
                                        a1 = line1.Split(new char[] { '\t' });
                                        if (a1.Length > 1 && a1[1] == limbaj)
                                        {
                                            index_limbaj = int.Parse(a1[0]);
                                            break;
                                        }
                                    }
                                    file1.Close();
                                }
                                if (index_limbaj > 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                                {
                                    StreamReader file2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
                                    string line2 = null;
                                    string[] a2 = null;
                                    while ((line2 = file2.ReadLine()) != null)
                                    {
                                        a2 = line2.Split(new char[] { '\t' });
                                        if (a2.Length > index_limbaj + 3) ProcessControls(this, a2[3], a2[index_limbaj + 3]);
                                    }
                                    file2.Close();
                                }
                            }
                        }
                    }
                    file.Close();
                }
            }
            else
            {
                if (oldL != newL)
                {
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                    {
                        StreamReader file1 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
                        string line1 = null;
                        string[] a1 = null;
                        int inold=-1;
                        int innew = -1;
                        while ((line1 = file1.ReadLine()) != null)
                        {
                            a1 = line1.Split(new char[] { '\t' });
                            if (a1.Length > 1 && a1[1] == oldL)
                            {
                                inold = int.Parse(a1[0]);
                            }
                            else
                            if (a1.Length > 1 && a1[1] == newL)
                            {
                                innew = int.Parse(a1[0]);
                            }
                        }
                        file1.Close();
                        if (inold >=0 && innew >= 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                        {
                            StreamReader file2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
                            string line2 = null;
                            string[] a2 = null;
                            while ((line2 = file2.ReadLine()) != null)
                            {
                                a2 = line2.Split(new char[] { '\t' });
                                if (a2.Length > Math.Max(inold, innew) + 3) ProcessControls(this, a2[inold + 3], a2[innew + 3]);
                            }
                            file2.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows a car of a dispatcher's list (car, server, details
        /// cod~adresa~contact~parola~tipmasina~telefon~codalarma~echipaj).
        /// </summary>
        internal void arata(ListViewItem masina)
        {
            string[] detalii = masina.SubItems[2].Text.Split('~');
            if (detalii.Length == 8)
            {
                cod.Text = detalii[0];
                adresa.Text = detalii[1];
                contact.Text = detalii[2];
                parola.Text = detalii[3];
                tipmasina.Text = detalii[4];
                telefon.Text = detalii[5];
                codalarma.Text = detalii[6];
                echipaj.Text = detalii[7];
            }
            server = masina.SubItems[1].Text;
            car.Text = masina.SubItems[0].Text;
        }

        private void exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void save_Click(object sender, EventArgs e)
        {
            if (cod.Text.IndexOf("~") >= 0)
            {
                MessageBox.Show("Codul masinii nu poate contine caracterul ~");
            }
            else
            if (adresa.Text.IndexOf("~") >= 0)
            {
                MessageBox.Show("Adresa nu poate contine caracterul ~");
            }
            else
            if (contact.Text.IndexOf("~") >= 0)
            {
                MessageBox.Show("Persoana de contact nu poate contine caracterul ~");
            }
            else
            if (parola.Text.IndexOf("~") >= 0)
            {
                MessageBox.Show("Parola nu poate contine caracterul ~");
            }
            else
            if (tipmasina.Text.IndexOf("~") >= 0)
            {
                MessageBox.Show("Tipul masinii nu poate contine caracterul ~");
            }
            else
            if (telefon.Text.IndexOf("~") >= 0)
            {
                MessageBox.Show("Numarul de telefon nu poate contine caracterul ~");
            }
            else
            if (codalarma.Text.IndexOf("~") >= 0)
            {
                MessageBox.Show("Codul alarmei nu poate contine caracterul ~");
            }
            else
            if (echipaj.Text.IndexOf("~") >= 0)
            {
                MessageBox.Show("Denumirea echipajului nu poate contine caracterul ~");
            }
            else
            {
                string detls = cod.Text.Trim() + "~" + adresa.Text.Trim() + "~" + contact.Text.Trim() + "~" + parola.Text.Trim() + "~" + tipmasina.Text.Trim() + "~" + telefon.Text.Trim() + "~" + codalarma.Text.Trim() + "~" + echipaj.Text.Trim();

                WebClient client = new WebClient();
                try
                {
                    client.DownloadFile("http://" + server + "/gps/updetcar.php?car=" + Uri.EscapeDataString(car.Text) + "&detls=" + Uri.EscapeDataString(detls), Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "resdet.txt");
                }
                catch (Exception xxx)
                {
                    MessageBox.Show("Server sau pagina indisponibila\n  Eroare:\r\n\r\n" + xxx.ToString());
                    return;
                }

                container.LoadFile(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "temp" + Path.DirectorySeparatorChar + "resdet.txt", RichTextBoxStreamType.PlainText);
                string result = container.Text.Substring(container.Text.IndexOf("<body>") + "<body>".Length);
                if (result.IndexOf("Eroare") >= 0)
                {
                    MessageBox.Show(result.Replace("</body></html>", ""));
                }
                else
                {
                    parinte.lst_overcars.SelectedItems[0].SubItems[2].Text = detls;
                    MessageBox.Show("Detaliile masini au fost updatate");
                }
            }
        }

        private void xpButton1_Click(object sender, EventArgs e)
        {
                help help1 = new help(null, null);
           
                help1.webView21.Source = new Uri("http://" + server + "/gps/disccar.php?car=" + car.Text + "&randm="+ DateTime.Now.ToString());
                 help1.Show();
           
        }

    }


	}
