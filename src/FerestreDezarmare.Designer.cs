#region Using directives

using System;
using System.Web;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.Odbc;
using System.IO;
using Internet;
using GlacialComponents.Controls;
using Microsoft.Win32;
using System.Net.Security;
using MySQLDriverCS;
using Microsoft.Web.WebView2.WinForms;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;

#endregion
    

namespace SELNODEX
{
    /// <summary>
    /// Summary description for FerestreDezarmare.
    /// </summary>
    public class FerestreDezarmare : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private Joaqs.UI.XpButton xpButton1;
        private Joaqs.UI.XpButton xpButton2;
        private Joaqs.UI.XpButton xpButton3;
        private Joaqs.UI.XpButton xpButton4;
        internal System.Windows.Forms.ListView intervale;
        internal string limbaj = "romana";
        internal int index_limbaj = 0;

        internal AlarmarePunct parinte = null;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        public FerestreDezarmare(AlarmarePunct parinte)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            setlanguage(0,"","");

            this.parinte = parinte;
        }

        public void ProcessControls(Control ctrl,string oldt,string newt)
        {
            if (ctrl.Text == oldt) ctrl.Text = newt;
            foreach (Control c in ctrl.Controls)
            {
                if (c.Text == oldt) c.Text = newt;
                if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                {
                    SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
                }
                if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    foreach (ColumnHeader ch in ((ListView)c).Columns)
                    {
                        if (ch.Text == oldt) ch.Text = newt;
                    }
                }
                ProcessControls(c,oldt,newt);
            }
        }

        private void SetToolStripItems(ToolStripItemCollection dropDownItems,string oldt,string newt)
        {
            try
            {
                foreach (var item in dropDownItems)
                {
                    if (item is ToolStripMenuItem)
                    {
                        ToolStripMenuItem ti = item as ToolStripMenuItem;
                        if (ti.Text == oldt) ti.Text = newt;
                        if (ti.HasDropDownItems)
                            SetToolStripItems(ti.DropDownItems, oldt, newt);
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Setarea textelor in limba selectata
        /// </summary>
        internal void setlanguage(int tip,string oldL,string newL)
        {
            if (tip == 0)
            {
                //constructorul
                //citim setarile curente
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt"))
                {
                    StreamReader tsr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt");
                    string s = null;
                    while ((s = tsr.ReadLine()) != null)
                    {
                        if (s.IndexOf("Limbaj:") == 0 && s.Length > 8)
                        {
                            limbaj = s.Substring(7).Trim().Trim(new char[] { '\t' });
                            //gasit limba, schimbam textele de cod
                            if (limbaj != "romana")
                            {
                                //cream lista cu limbaje daca exista
                                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                                {
                                    StreamReader tsrl = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
                                    string sl = null;
                                    string[] spl = null;
                                    while ((sl = tsrl.ReadLine()) != null)
                                    {
                                        spl = sl.Split(new char[] { '\t' });
                                        if (spl.Length > 1 && spl[1] == limbaj)
                                        {
                                            index_limbaj = Int32.Parse(spl[0]);
                                            break;
                                        }
                                    }
                                    tsrl.Close();
                                }
                                //citire din fisier toate controalele
                                if (index_limbaj > 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                                {
                                    StreamReader tsrm = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
                                    string sm = null;
                                    string[] spm = null;
                                    while ((sm = tsrm.ReadLine()) != null)
                                    {
                                        spm = sm.Split(new char[] { '\t' });
                                        if (spm.Length > index_limbaj + 3)
                                            ProcessControls(this,spm[3], spm[index_limbaj + 3]);
                                    }
                                    tsrm.Close();
                                }
                            }
                        }
                    }
                    tsr.Close();
                }
            }
            else
            {
                //se face switch de limbaj
                if (oldL != newL)
                {
                    int index_oldL = -1;
                    int index_newL = -1;
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                    {
                        StreamReader tsrl = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
                        string sl = null;
                        string[] spl = null;
                        while ((sl = tsrl.ReadLine()) != null)
                        {
                            spl = sl.Split(new char[] { '\t' });
                            if (spl.Length > 1 && spl[1] == oldL)
                            {
                                index_oldL = Int32.Parse(spl[0]);
                            }
                            else if (spl.Length > 1 && spl[1] == newL)
                            {
                                index_newL = Int32.Parse(spl[0]);
                            }
                        }
                        tsrl.Close();
                        //citire din fisier toate controalele
                        if (index_oldL >= 0 && index_newL >= 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                        {
                            StreamReader tsrm = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");
                            string sm = null;
                            string[] spm = null;
                            while ((sm = tsrm.ReadLine()) != null)
                            {
                                spm = sm.Split(new char[] { '\t' });
                                if (spm.Length > index_oldL + 3 && spm.Length > index_newL + 3)
                                    ProcessControls(this,spm[index_oldL + 3], spm[index_newL + 3]);
                            }
                            tsrm.Close();
                        }
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.intervale = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.xpButton2 = new Joaqs.UI.XpButton();
            this.xpButton3 = new Joaqs.UI.XpButton();
            this.xpButton4 = new Joaqs.UI.XpButton();
            this.SuspendLayout();
            // 
            // intervale
            // 
            this.intervale.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.intervale.Dock = System.Windows.Forms.DockStyle.Left;
            this.intervale.Location = new System.Drawing.Point(0, 0);
            this.intervale.Name = "intervale";
            this.intervale.Size = new System.Drawing.Size(233, 365);
            this.intervale.TabIndex = 0;
            this.intervale.UseCompatibleStateImageBehavior = false;
            this.intervale.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "De la";
            this.columnHeader1.Width = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Pana la";
            this.columnHeader2.Width = 100;
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new System.Drawing.Point(239, -1);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(93, 25);
            this.xpButton1.TabIndex = 1;
            this.xpButton1.Text = "ADD";
            this.xpButton1.UseVisualStyleBackColor = true;
            // 
            // xpButton2
            // 
            this.xpButton2.Location = new System.Drawing.Point(239, 30);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(93, 25);
            this.xpButton2.TabIndex = 1;
            this.xpButton2.Text = "EDIT";
            this.xpButton2.UseVisualStyleBackColor = true;
            // 
            // xpButton3
            // 
            this.xpButton3.Location = new System.Drawing.Point(239, 61);
            this.xpButton3.Name = "xpButton3";
            this.xpButton3.Size = new System.Drawing.Size(93, 25);
            this.xpButton3.TabIndex = 1;
            this.xpButton3.Text = "DEL";
            this.xpButton3.UseVisualStyleBackColor = true;
            // 
            // xpButton4
            // 
            this.xpButton4.Location = new System.Drawing.Point(239, 341);
            this.xpButton4.Name = "xpButton4";
            this.xpButton4.Size = new System.Drawing.Size(93, 25);
            this.xpButton4.TabIndex = 1;
            this.xpButton4.Text = "SAVE";
            this.xpButton4.UseVisualStyleBackColor = true;
            // 
            // FerestreDezarmare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 365);
            this.Controls.Add(this.xpButton4);
            this.Controls.Add(this.xpButton3);
            this.Controls.Add(this.xpButton2);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.intervale);
            this.Name = "FerestreDezarmare";
            this.Text = "Ferestre";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
