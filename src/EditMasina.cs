/*
 * A small dialog that sends the values of two text fields to a server chosen in the parent
 * EditGroup form, and relabels its own controls in the configured language. On construction
 * setlanguage reads config/setari_curente.txt, finds the language's column number in
 * config/limbaje.txt, and then walks config/meniu.txt, handing each text pair to ProcessControls,
 * which replaces exactly matching Text values throughout the control tree. Saving checks both
 * fields through the parent's VerificareCaractere and requests update_detcar.php on the selected
 * server. It saves the reply to temp/updates.txt, reads it back through the parent's container
 * control and shows either "Update OK" or the reply with its html wrapper removed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Joaqs.UI;

namespace SELNODEX {
    public class EditMasina : Form {
        private Joaqs.UI.XpButton xpButton2;
        private Label label1;
        private Joaqs.UI.XpButton SaveButton;
        /// <summary>
        /// Owning form that supplies the server list, the server selection, the character check and
        /// the container control used to read the server reply.
        /// </summary>
        private EditGroup parinte;
        internal Joaqs.UI.XpTextBox Descriere;
        internal XpTextBox CarText;
        private Label label3;
        private Label label2;
        internal String limbaj = "romana";
        /// <summary>
        /// Column number of the current language in limbaje.txt; it stays 0 when the language is
        /// "romana" or is not found, and then no relabeling happens at startup.
        /// </summary>
        internal int index_limbaj = 0;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// setlanguage must run after InitializeComponent, because it can only relabel controls
        /// that already exist.
        /// </summary>
        public EditMasina( EditGroup parinte ) {
            this.parinte = parinte;
            InitializeComponent();
            setlanguage(0,"","");
        }

        protected override void Dispose(bool disposing) {
            if(disposing) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.SaveButton = new Joaqs.UI.XpButton();
            this.xpButton2 = new Joaqs.UI.XpButton();
            this.CarText = new Joaqs.UI.XpTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Descriere = new Joaqs.UI.XpTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // SaveButton
            // 
            this.SaveButton.BackColor = System.Drawing.Color.White;
            this.SaveButton.ForeColor = System.Drawing.Color.Black;
            this.SaveButton.Location = new System.Drawing.Point(62, 86);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(95, 23);
            this.SaveButton.TabIndex = 0;
            this.SaveButton.Text = "Save";
            this.SaveButton.UseVisualStyleBackColor = false;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // xpButton2
            // 
            this.xpButton2.ForeColor = System.Drawing.Color.Black;
            this.xpButton2.Location = new System.Drawing.Point(172, 86);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(95, 23);
            this.xpButton2.TabIndex = 0;
            this.xpButton2.Text = "Exit";
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // CarText
            // 
            this.CarText.BackColor = System.Drawing.Color.PapayaWhip;
            this.CarText.ForeColor = System.Drawing.Color.Black;
            this.CarText.Location = new System.Drawing.Point(95, 12);
            this.CarText.Name = "CarText";
            this.CarText.ReadOnly = true;
            this.CarText.Size = new System.Drawing.Size(230, 20);
            this.CarText.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(4, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "Car";
            // 
            // Descriere
            // 
            this.Descriere.BackColor = System.Drawing.Color.PapayaWhip;
            this.Descriere.ForeColor = System.Drawing.Color.Black;
            this.Descriere.Location = new System.Drawing.Point(95, 44);
            this.Descriere.MaxLength = 100;
            this.Descriere.Name = "Descriere";
            this.Descriere.Size = new System.Drawing.Size(230, 20);
            this.Descriere.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(4, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 14);
            this.label2.TabIndex = 6;
            this.label2.Text = "Details";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(95, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(224, 14);
            this.label3.TabIndex = 6;
            this.label3.Text = "(To view on map)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // EditMasina
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(328, 115);
            this.Controls.Add(this.Descriere);
            this.Controls.Add(this.CarText);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.xpButton2);
            this.Controls.Add(this.label3);
            this.Name = "EditMasina";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Subgroups";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Replaces Text with newt wherever it equals oldt exactly, on ctrl and recursively on
        /// every descendant, including menu items and ListView column headers.
        /// </summary>
        public void ProcessControls(Control ctrl, String oldt, String newt) {
            if(ctrl.Text==oldt) {
                ctrl.Text=newt;
            }
            foreach( Control c in ctrl.Controls ) {
                if(c.Text==oldt) {
                    c.Text=newt;
                }

                // The type is recognised by its lowercased full type name containing the text, so
                // a subclass whose own name lacks it is not matched.
                if(c.GetType().ToString().ToLower().IndexOf("menustrip")>=0) {
                    SetToolStripItems(((MenuStrip) c).Items,oldt,newt);
                }

                if(c.GetType().ToString().ToLower().IndexOf("listview")>=0) {
                    foreach( ColumnHeader ch in ((ListView) c).Columns ) {
                        if(ch.Text==oldt) {
                            ch.Text=newt;
                        }
                    }
                }

                ProcessControls(c,oldt,newt);
            }
        }


        /// <summary>
        /// Only ToolStripMenuItem entries are renamed and descended into; other item kinds such as
        /// separators are skipped. Errors are shown in a message box instead of being thrown.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, String oldt, String newt) {
            try {
                foreach( object c in dropDownItems ) {
                    ToolStripMenuItem d = c as ToolStripMenuItem;

                    if(d!=null) {
                        if(d.Text==oldt) {
                            d.Text=newt;
                        }

                        if(d.HasDropDownItems) {
                            SetToolStripItems(d.DropDownItems,oldt,newt);
                        }
                    }
                }
            } catch( Exception ec ) {
                MessageBox.Show(ec.Message,"SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }



        /// <summary>
        /// With tip 0 the language is read from the config file and the texts are translated from
        /// the default column. With any other tip the texts are translated directly from language
        /// oldL to language newL.
        /// </summary>
        internal void setlanguage(int tip,string oldL,string newL) {
            if(tip==0) {
                if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt")) {
                    StreamReader objReader = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
		            string sLine=null;
                    
                    while ((sLine = objReader.ReadLine()) != null) {
                        // The prefix "Limbaj:" is 7 characters long, so Substring(7) keeps the
                        // value; for example "Limbaj:\tenglish" gives "english". The length check
                        // requires at least two characters after the prefix.
                        if(sLine.IndexOf("Limbaj:")==0 && sLine.Length>8) {
                            limbaj=sLine.Substring(7).Trim().Trim('\t');

                            
                            if(limbaj!="romana") {
                                if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt")) {
                                    StreamReader objReader2 = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
		                            string sLine2=null;
                                    string[] linebits;
                                    
                                    while ((sLine2 = objReader2.ReadLine()) != null) {
                                        linebits=sLine2.Split('\t');

                                        // Each limbaje.txt line is expected as "number<tab>name";
                                        // the first matching line wins, and int.Parse throws if
                                        // the number column is not numeric.
                                        if(linebits.Length>1 && linebits[1]==limbaj) {
                                            index_limbaj=int.Parse(linebits[0]); break;
                                        }
                                    }

                                    objReader2.Close();
                                }

                                if(index_limbaj>0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt")) {
                                    StreamReader objReader2 = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
		                            string sLine2=null;
                                    string[] linebits;
                                    
                                    while ((sLine2 = objReader2.ReadLine()) != null) {
                                        linebits=sLine2.Split('\t');
                                        // Column 3 holds the default-language text and column
                                        // index_limbaj+3 the translation; with index 2 the code
                                        // reads column 5, so the line needs at least 6 columns.
                                        if(linebits.Length>index_limbaj+3) {
                                            ProcessControls(this,linebits[3],linebits[index_limbaj+3]);
                                        }
                                    }

                                    objReader2.Close();
                                }
                            }
                        }
                    }

                    objReader.Close();
                }
            }
            else {
                // Switching to the same language does nothing.
                if(oldL!=newL) {
                    if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt")) {
                        StreamReader objReader2 = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
		                string sLine2=null;
                        string[] linebits;
                        int index1=-1,index2=-1;
                                    
                        while ((sLine2 = objReader2.ReadLine()) != null) {
                            linebits=sLine2.Split('\t');

                            // Because of the else-if, a line matching oldL is never tested against
                            // newL. A later matching line overwrites an earlier one, and an
                            // unmatched name leaves -1, which skips the relabeling.
                            if(linebits.Length>1 && linebits[1]==oldL) {
                                index1=int.Parse(linebits[0]);
                            }
                            else if(linebits.Length>1 && linebits[1]==newL) {
                                index2=int.Parse(linebits[0]);
                            }
                        }

                        objReader2.Close();

                        if(index1>=0 && index2>=0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt")) {
                            StreamReader objReader1 = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
		                    string sLine1=null;
                            
                            while ((sLine1 = objReader1.ReadLine()) != null) {
                                linebits=sLine1.Split('\t');
                                // Math.Max makes sure both the old and the new columns exist
                                // before they are indexed.
                                if(linebits.Length>Math.Max(index1,index2)+3) {
                                    ProcessControls(this,linebits[index1+3],linebits[index2+3]);
                                }
                            }

                            objReader1.Close();
                        }
                    }
                }
            }
        }

        private void SaveButton_Click(object sender, EventArgs e) {
            // VerificareCaractere is called with mode 1 on each field, and a false result aborts
            // the save with no message from this form.
            if(!parinte.VerificareCaractere(CarText.Text,1)) return;
            if(!parinte.VerificareCaractere(Descriere.Text,1)) return;
            
            // servere is a tab-separated list indexed by the parent's current server selection.
            // The field values are appended to the query string without URL encoding.
            String[] servere=parinte.servere.Split('\t');
            using(System.Net.WebClient wc=new System.Net.WebClient()) {
                try {
                    wc.DownloadFile("http://"+servere[parinte.server.SelectedIndex]+"/gps/update_detcar.php?car="+CarText.Text+"&descriere="+Descriere.Text,Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"updates.txt");
                } catch( System.Net.WebException ex ) {
                    MessageBox.Show(ex.Message,"Save",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    return;
                }
            }

            // The parent's container is used as a scratch area to load the downloaded reply as
            // plain text, which replaces its previous content.
            parinte.container.LoadFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"updates.txt",RichTextBoxStreamType.PlainText);
            String ggh=parinte.container.Text;
            
            // Only this exact reply counts as success; any other text is shown with its html and
            // body tags removed.
            if(parinte.container.Text!="<html><body>OK</body></html>") {
                MessageBox.Show(ggh.Replace("<html><body>","").Replace("</body></html>",""));
            }
            else {
                MessageBox.Show("Update OK");
            }
        }

        /// <summary>
        /// Closes the dialog without saving.
        /// </summary>
        private void xpButton2_Click(object sender, EventArgs e) {
            this.Close();
        }
    }
}
