namespace SELNODEX
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Joaqs.UI;
    using System.Net.Sockets;
    using Microsoft.Win32;
    using Microsoft.Web.WebView2.WinForms;
    using System.Timers;
    
    /// <summary>
    /// Summary description for add_point.
    /// </summary>
    public class add_point : System.Windows.Forms.Form
    {
        internal FP parinte;
        internal string limbaj = "romana";
        internal int index_limbaj = 0;
        private Joaqs.UI.XpButton alege;
        internal System.Windows.Forms.ComboBox punct;
        private Joaqs.UI.XpButton save1;
        internal System.Windows.Forms.ComboBox harta;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        internal System.Windows.Forms.ComboBox adresa;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public add_point(FP parinte)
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
            this.alege = new Joaqs.UI.XpButton();
            this.punct = new System.Windows.Forms.ComboBox();
            this.save1 = new Joaqs.UI.XpButton();
            this.harta = new System.Windows.Forms.ComboBox();
            this.adresa = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // alege
            // 
            this.alege.BackColor = System.Drawing.Color.LightGray;
            this.alege.Location = new System.Drawing.Point(169, 88);
            this.alege.Name = "alege";
            this.alege.Size = new System.Drawing.Size(81, 22);
            this.alege.TabIndex = 8;
            this.alege.Text = "Exit";
            this.alege.UseVisualStyleBackColor = false;
            this.alege.Click += new System.EventHandler(this.alege_Click);
            // 
            // punct
            // 
            this.punct.BackColor = System.Drawing.Color.PapayaWhip;
            this.punct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.punct.DropDownWidth = 300;
            this.punct.Location = new System.Drawing.Point(99, 30);
            this.punct.Name = "punct";
            this.punct.Size = new System.Drawing.Size(238, 21);
            this.punct.Sorted = true;
            this.punct.TabIndex = 6;
            this.punct.SelectedIndexChanged += new System.EventHandler(this.punct_SelectedIndexChanged);
            // 
            // save1
            // 
            this.save1.BackColor = System.Drawing.Color.LightGray;
            this.save1.Location = new System.Drawing.Point(88, 88);
            this.save1.Name = "save1";
            this.save1.Size = new System.Drawing.Size(81, 22);
            this.save1.TabIndex = 7;
            this.save1.Text = "Save";
            this.save1.UseVisualStyleBackColor = false;
            this.save1.Click += new System.EventHandler(this.save1_Click);
            // 
            // harta
            // 
            this.harta.BackColor = System.Drawing.Color.PapayaWhip;
            this.harta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.harta.DropDownWidth = 300;
            this.harta.Location = new System.Drawing.Point(99, 6);
            this.harta.Name = "harta";
            this.harta.Size = new System.Drawing.Size(238, 21);
            this.harta.Sorted = true;
            this.harta.TabIndex = 6;
            this.harta.SelectedIndexChanged += new System.EventHandler(this.harta_SelectedIndexChanged);
            // 
            // adresa
            // 
            this.adresa.BackColor = System.Drawing.Color.PapayaWhip;
            this.adresa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.adresa.DropDownWidth = 300;
            this.adresa.Location = new System.Drawing.Point(99, 54);
            this.adresa.Name = "adresa";
            this.adresa.Size = new System.Drawing.Size(238, 21);
            this.adresa.Sorted = true;
            this.adresa.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(2, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "Point";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(2, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 16);
            this.label2.TabIndex = 9;
            this.label2.Text = "Map";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(2, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 16);
            this.label3.TabIndex = 9;
            this.label3.Text = "Address";
            // 
            // add_point
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(339, 113);
            this.Controls.Add(this.alege);
            this.Controls.Add(this.punct);
            this.Controls.Add(this.save1);
            this.Controls.Add(this.harta);
            this.Controls.Add(this.adresa);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Name = "add_point";
            this.Text = "Add points";
            this.ResumeLayout(false);

        }
        #endregion
        public void ProcessControls(Control ctrl, string oldt, string newt)
        {
            if (ctrl.Text == oldt)
            {
                ctrl.Text = newt;
            }

            foreach (Control c in ctrl.Controls)
            {
                if ((c.Text == oldt))
                {
                    c.Text = newt;
                }

                if ((c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0))
                {
                    SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
                }

                if ((c.GetType().ToString().ToLower().IndexOf("listview") >= 0))
                {
                    foreach (ColumnHeader n in ((ListView)c).Columns)
                    {
                        if (n.Text == oldt)
                        {
                            n.Text = newt;
                        }
                    }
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
                        {
                            toolStripMenuItem.Text = newt;
                        }

                        if (toolStripMenuItem.HasDropDownItems)
                        {
                            SetToolStripItems(toolStripMenuItem.DropDownItems, oldt, newt);
                        }
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        internal void setlanguage(int tip, string oldL, string newL)
        {
            if (tip == 0)
            {
                if ((System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "setari_curente.txt")))
                {
                    System.IO.StreamReader f = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "setari_curente.txt");
                    string s;
                    while ((s = f.ReadLine()) != null)
                    {
                        if ((s.IndexOf("Limbaj:") == 0) && (s.Length > 8))
                        {
                            this.limbaj = s.Substring(7).Trim().Trim('\t');
                            if (this.limbaj != "romana")
                            {
                                if ((System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt")))
                                {
                                    System.IO.StreamReader n = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
                                    string m;
                                    string[] b;
                                    while ((m = n.ReadLine()) != null)
                                    {
                                        b = m.Split('\t');
                                        if ((b.Length > 1) && (b[1] == this.limbaj))
                                        {
                                            this.index_limbaj = Int32.Parse(b[0]);
                                            break;
                                        }
                                    }

                                    n.Close();
                                }

                                if ((this.index_limbaj > 0) && (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt")))
                                {
                                    System.IO.StreamReader n = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt");
                                    string m;
                                    string[] b;
                                    while ((m = n.ReadLine()) != null)
                                    {
                                        b = m.Split('\t');
                                        if (b.Length > this.index_limbaj + 3) this.ProcessControls(this, b[3], b[(this.index_limbaj + 3)]);
                                    }

                                    n.Close();
                                }
                            }
                        }
                    }

                    f.Close();
                }
            }
            else if (oldL != newL)
            {
                if ((System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt")))
                {
                    System.IO.StreamReader n = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
                    string m;
                    string[] b;
                    int index_l = -1;
                    int index_n = -1;
                    while ((m = n.ReadLine()) != null)
                    {
                        b = m.Split('\t');
                        if ((b.Length > 1) && (b[1] == oldL))
                        {
                            index_l = Int32.Parse(b[0]);
                        }
                        else if ((b.Length > 1) && (b[1] == newL))
                        {
                            index_n = Int32.Parse(b[0]);
                        }
                    }

                    n.Close();
                    if ((index_l >= 0) && (index_n >= 0) && (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt")))
                    {
                        System.IO.StreamReader k = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt");
                        string s;
                        while ((s = k.ReadLine()) != null)
                        {
                            b = s.Split('\t');
                            if (b.Length > Math.Max(index_l, index_n) + 3) this.ProcessControls(this, b[(index_l + 3)], b[(index_n + 3)]);
                        }

                        k.Close();
                    }
                }
            }
        }

        private void punct_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (punct.SelectedItem.ToString().Length > 0)
            {
                if ((System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "clienti.txt")))
                {
                    this.adresa.Items.Clear();
                    System.IO.StreamReader n = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "clienti.txt");
                    string m;
                    string[] b;
                    while ((m = n.ReadLine()) != null)
                    {
                        b = m.Split('\t');
                        if ((b[1] == harta.Text) && ((b[0] == punct.Text)))
                        {
                            this.adresa.Items.Add(b[2]);
                        }
                    }

                    n.Close();
                    if (this.adresa.Items.Count > 0) this.adresa.SelectedIndex = 0;
                }
                else
                {
                    MessageBox.Show("Fisierul clienti.txt a fost sters neautorizat. Contactati furnizorul programului");
                }
            }
        }

        private void harta_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (harta.SelectedItem.ToString().Length > 0)
            {
                if ((System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "clienti.txt")))
                {
                    punct.Items.Clear();
                    System.IO.StreamReader n = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "clienti.txt");
                    string m;
                    string[] b;
                    while ((m = n.ReadLine()) != null)
                    {
                        b = m.Split('\t');
                        if ((b[1] == harta.Text))
                        {
                            punct.Items.Add(b[0]);
                        }
                    }

                    n.Close();
                    if (punct.Items.Count > 0) punct.SelectedIndex = 0;
                }
                else
                {
                    MessageBox.Show("Fisierul clienti.txt a fost sters neautorizat. Contactati furnizorul programului");
                }
            }
        }

        private void save1_Click(object sender, System.EventArgs e)
        {
            if (harta.Text.Length < 1)
            {
                MessageBox.Show("Nu ati selectat nici o harta");
                return;
            }
            else if (punct.Text.Length < 1)
            {
                MessageBox.Show("Nu ati selectat nici o punct");
                return;
            }
            else if (adresa.Text.Length < 1)
            {
                MessageBox.Show("Nu ati selectat nici o adresa");
                return;
            }

            if ((System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "clienti.txt")))
            {
                System.IO.StreamReader n = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "clienti.txt");
                string m;
                string[] b;
                while ((m = n.ReadLine()) != null)
                {
                    b = m.Split('\t');
                    if ((b[1] == harta.Text) && (b[0] == punct.Text) && (b[2] == adresa.Text))
                    {
                        parinte.listView1.Items.Add(new ListViewItem(new string[] {b[0],b[1],b[2],"00:00:00","23:59:59","Nealocata","Nealocat","-","-","-","-",b[3],b[4],b[5],b[6]}));
                        break;
                    }
                }

                n.Close();
            }
            else
            {
                MessageBox.Show("Fisierul clienti.txt a fost sters neautorizat. Contactati furnizorul programului");
            }

        }

        private void alege_Click(object sender, System.EventArgs e)
        {
            Close();
        }

    }
}
