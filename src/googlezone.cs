/*
 * A Windows Forms window that puts a WebView2 map page beside a side panel and keeps named
 * geofences as files under goog/geof in the current directory. Each geofence has one shape file
 * (.txt for an area, .lnl for a line) and a .mas file that lists the cars assigned to it. C#
 * drives the page through runjava, which sets the script global argsula and calls a named page
 * function; the page answers with web messages that receptiemesaj splits on semicolons. Saving
 * takes two steps: save_Click asks the page for its shape with getgeof, and the page's
 * "salvaregeof" reply writes the files. Outgoing puttip sends "1" for Area and "2" for Line, while
 * the incoming changetip and salvaregeof messages treat "2" as Area and "1" as Line.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Joaqs.UI;
using System.IO;
using System.Web;
using System.Collections.Generic;
using Microsoft.Web;

using Microsoft.Web.WebView2;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
namespace SELNODEX
{
	public class googlezone : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		internal System.Windows.Forms.ComboBox comboBox1;
		internal System.Windows.Forms.ListBox lst_masini;
		private XpButton preview;
		internal System.Windows.Forms.ComboBox cbx_geof;
		private System.Windows.Forms.Label label2;
		private XpButton save;
		private XpButton delete;
		private System.Windows.Forms.Label label3;
		internal System.Windows.Forms.ComboBox cbx_masina;
		private XpButton add;
		private XpButton del;
		private XpButton xpButton2;
		private XpButton xpButton11;
		private XpButton xpButton12;
		/// <summary>
		/// Current UI language name; it starts as "romana" and setlanguage replaces it with the
		/// value from config/setari_curente.txt.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Column offset into meniu.txt for the active language, read from limbaje.txt; it stays 0
		/// when no translation applies.
		/// </summary>
		internal int index_limbaj=0;
		private System.Windows.Forms.Panel panel2;
		internal WebView2 webView21;
		internal geof parinte=null;
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// InitializeComponent must run before setlanguage, because setlanguage walks the controls
		/// it creates. InitializeAsync is not awaited, so the constructor returns before the
		/// browser core exists.
		/// </summary>
		public googlezone(geof parinte)
		{
			InitializeComponent();
			setlanguage(0,"","");
			this.parinte=parinte;
			
			// The handler only reads the URI and returns without cancelling, so every navigation
			// proceeds unchanged.
			webView21.NavigationStarting += EnsureHttps;
			InitializeAsync();
			

		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#region Windows Forms Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.lst_masini = new System.Windows.Forms.ListBox();
            this.preview = new Joaqs.UI.XpButton();
            this.cbx_geof = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.save = new Joaqs.UI.XpButton();
            this.delete = new Joaqs.UI.XpButton();
            this.label3 = new System.Windows.Forms.Label();
            this.cbx_masina = new System.Windows.Forms.ComboBox();
            this.add = new Joaqs.UI.XpButton();
            this.del = new Joaqs.UI.XpButton();
            this.xpButton2 = new Joaqs.UI.XpButton();
            this.xpButton11 = new Joaqs.UI.XpButton();
            this.xpButton12 = new Joaqs.UI.XpButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Controls.Add(this.lst_masini);
            this.panel1.Controls.Add(this.preview);
            this.panel1.Controls.Add(this.cbx_geof);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.save);
            this.panel1.Controls.Add(this.delete);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.cbx_masina);
            this.panel1.Controls.Add(this.add);
            this.panel1.Controls.Add(this.del);
            this.panel1.Controls.Add(this.xpButton2);
            this.panel1.Controls.Add(this.xpButton11);
            this.panel1.Controls.Add(this.xpButton12);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(950, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(242, 741);
            this.panel1.TabIndex = 0;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Items.AddRange(new object[] {
            "Area",
            "Line"});
            this.comboBox1.Location = new System.Drawing.Point(181, 2);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(58, 21);
            this.comboBox1.TabIndex = 22;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // lst_masini
            // 
            this.lst_masini.BackColor = System.Drawing.Color.PapayaWhip;
            this.lst_masini.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lst_masini.ForeColor = System.Drawing.Color.Black;
            this.lst_masini.Location = new System.Drawing.Point(61, 50);
            this.lst_masini.Name = "lst_masini";
            this.lst_masini.Size = new System.Drawing.Size(178, 82);
            this.lst_masini.TabIndex = 21;
            this.lst_masini.SelectedIndexChanged += new System.EventHandler(this.lst_masini_SelectedIndexChanged);
            // 
            // preview
            // 
            this.preview.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.preview.Location = new System.Drawing.Point(1, 134);
            this.preview.Name = "preview";
            this.preview.Size = new System.Drawing.Size(60, 24);
            this.preview.TabIndex = 18;
            this.preview.Text = "View";
            this.preview.Click += new System.EventHandler(this.preview_Click);
            // 
            // cbx_geof
            // 
            this.cbx_geof.BackColor = System.Drawing.Color.PapayaWhip;
            this.cbx_geof.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_geof.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbx_geof.ForeColor = System.Drawing.Color.Black;
            this.cbx_geof.Location = new System.Drawing.Point(61, 2);
            this.cbx_geof.Name = "cbx_geof";
            this.cbx_geof.Size = new System.Drawing.Size(118, 21);
            this.cbx_geof.TabIndex = 8;
            this.cbx_geof.SelectedIndexChanged += new System.EventHandler(this.cbx_geof_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(2, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 16);
            this.label2.TabIndex = 10;
            this.label2.Text = "Geof.";
            // 
            // save
            // 
            this.save.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.save.Location = new System.Drawing.Point(90, 160);
            this.save.Name = "save";
            this.save.Size = new System.Drawing.Size(60, 24);
            this.save.TabIndex = 19;
            this.save.Text = "Save";
            this.save.Click += new System.EventHandler(this.save_Click);
            // 
            // delete
            // 
            this.delete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.delete.Location = new System.Drawing.Point(178, 134);
            this.delete.Name = "delete";
            this.delete.Size = new System.Drawing.Size(60, 24);
            this.delete.TabIndex = 20;
            this.delete.Text = "Del";
            this.delete.Click += new System.EventHandler(this.delete_Click);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(2, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 16);
            this.label3.TabIndex = 11;
            this.label3.Text = "Car";
            // 
            // cbx_masina
            // 
            this.cbx_masina.BackColor = System.Drawing.Color.PapayaWhip;
            this.cbx_masina.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_masina.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbx_masina.ForeColor = System.Drawing.Color.Black;
            this.cbx_masina.Location = new System.Drawing.Point(61, 26);
            this.cbx_masina.Name = "cbx_masina";
            this.cbx_masina.Size = new System.Drawing.Size(178, 21);
            this.cbx_masina.TabIndex = 9;
            this.cbx_masina.SelectedIndexChanged += new System.EventHandler(this.cbx_masina_SelectedIndexChanged);
            // 
            // add
            // 
            this.add.Enabled = false;
            this.add.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.add.Location = new System.Drawing.Point(1, 48);
            this.add.Name = "add";
            this.add.Size = new System.Drawing.Size(58, 24);
            this.add.TabIndex = 12;
            this.add.Text = "Add";
            this.add.Click += new System.EventHandler(this.add_Click);
            // 
            // del
            // 
            this.del.Enabled = false;
            this.del.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.del.Location = new System.Drawing.Point(1, 72);
            this.del.Name = "del";
            this.del.Size = new System.Drawing.Size(58, 24);
            this.del.TabIndex = 17;
            this.del.Text = "Del";
            this.del.Click += new System.EventHandler(this.del_Click);
            // 
            // xpButton2
            // 
            this.xpButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xpButton2.Location = new System.Drawing.Point(1, 96);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(58, 24);
            this.xpButton2.TabIndex = 13;
            this.xpButton2.Text = "Save";
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // xpButton11
            // 
            this.xpButton11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xpButton11.Location = new System.Drawing.Point(60, 134);
            this.xpButton11.Name = "xpButton11";
            this.xpButton11.Size = new System.Drawing.Size(60, 24);
            this.xpButton11.TabIndex = 15;
            this.xpButton11.Text = "Add";
            this.xpButton11.Click += new System.EventHandler(this.xpButton11_Click);
            // 
            // xpButton12
            // 
            this.xpButton12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xpButton12.Location = new System.Drawing.Point(119, 134);
            this.xpButton12.Name = "xpButton12";
            this.xpButton12.Size = new System.Drawing.Size(60, 24);
            this.xpButton12.TabIndex = 14;
            this.xpButton12.Text = "Ren";
            this.xpButton12.Click += new System.EventHandler(this.xpButton12_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.webView21);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(950, 741);
            this.panel2.TabIndex = 1;
            // 
            // webView21
            // 
            this.webView21.CreationProperties = null;
            this.webView21.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webView21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webView21.Location = new System.Drawing.Point(0, 0);
            this.webView21.Name = "webView21";
            this.webView21.Size = new System.Drawing.Size(950, 741);
            this.webView21.TabIndex = 2;
            this.webView21.ZoomFactor = 1D;
            // 
            // googlezone
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1192, 741);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "googlezone";
            this.Text = "googlezone";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion


		/// <summary>
		/// Builds a script that first assigns the JavaScript-encoded argument to argsula and then
		/// calls the function with no parameters. For example, runjava("puttip","1") runs
		/// "argsula='1';puttip()". The script is started without awaiting, so the returned "pix" is
		/// a constant and not a script result. It relies on InitializeAsync having finished,
		/// because CoreWebView2 is not available before that.
		/// </summary>
		public string runjava(string function, string argument){
			string startforjava = "argsula='"+HttpUtility.JavaScriptStringEncode(argument)+"';"+function+"()";
			string pix="pix";
			webView21.CoreWebView2.ExecuteScriptAsync(startforjava);
			return pix;
        }


		
        void EnsureHttps(object sender,CoreWebView2NavigationStartingEventArgs args)
        {
            String uri = args.Uri;
            return;

        }
        /// <summary>
        /// async void: any failure to create the browser core is caught here and shown in a message
        /// box. In that case the message handler is never attached.
        /// </summary>
        private async void InitializeAsync()
        {
            try
            {
                await webView21.EnsureCoreWebView2Async(null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            // This subscription runs only after the browser core has been created.
            webView21.CoreWebView2.WebMessageReceived += receptiemesaj;
        }




        /// <summary>
        /// Messages are "command;field;field". The payload in thedata[2] therefore ends at the next
        /// semicolon. Commands that read thedata[1] or thedata[2] expect at least that many fields.
        /// Command names are compared case-insensitively.
        /// </summary>
        private void receptiemesaj(object sender, CoreWebView2WebMessageReceivedEventArgs args)

		{
            string message=args.TryGetWebMessageAsString();
			string[] thedata=message.Split(new char[] {';'});


            if (thedata[0].ToLower() == "resize")
            {
                // Each "resize" message grows the form by one pixel in each dimension.
                Size=new Size(Size.Width + 1, Size.Height + 1);
                
            }
            // The page reports its shape type as "2" for Area and "1" for Line. Any other value
            // leaves comboBox1 unchanged.
            if (thedata[0].ToLower()=="changetip")
            {
				if (thedata[1]=="2") comboBox1.Text="Area";
				else if (thedata[1]=="1") comboBox1.Text="Line";
			}
			if(thedata[0].ToLower()=="salvaregeof")
			{
                // Both possible shape files are removed first, so only the type written below
                // remains. This matters because preview and delete check .txt before .lnl.
                if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"+Path.DirectorySeparatorChar+cbx_geof.Text+".txt")) File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"+Path.DirectorySeparatorChar+cbx_geof.Text+".txt");
				if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"+Path.DirectorySeparatorChar+cbx_geof.Text+".lnl")) File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"+Path.DirectorySeparatorChar+cbx_geof.Text+".lnl");
				
				// Example: "salvaregeof;2;<coords>" writes <coords> as the single line of
				// <name>.txt, and any other type value writes <name>.lnl.
				if(thedata[1]=="2")
				{
					using(StreamWriter sw=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"+Path.DirectorySeparatorChar+cbx_geof.Text+".txt"))
					{
						sw.WriteLine(thedata[2]);
						sw.Flush();
						sw.Close();
                
					}
				}
				else{
					using(StreamWriter sw=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"+Path.DirectorySeparatorChar+cbx_geof.Text+".lnl"))
					{
						sw.WriteLine(thedata[2]);
						sw.Flush();
					}
				}
				// The car list is rewritten from lst_masini on every shape save. That creates the
				// .mas file that xpButton2_Click requires.
				using(StreamWriter sw=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"+Path.DirectorySeparatorChar+cbx_geof.Text+".mas"))
				{
					for(int i=0;i<lst_masini.Items.Count;i++){
						sw.WriteLine(lst_masini.Items[i].ToString());
						sw.Flush();
					}
				}
				MessageBox.Show("The geofence was saved");
			}
		}
		
		/// <summary>
		/// Parcurge controalele si sub-controalele unei forme schimband textul in cel specificat
		/// </summary>
		/// <param name="ctrl">Formularul ce trebuie procesat</param>
		public void ProcessControls(Control ctrl, string oldt, string newt)
		{
			// Replaces every control text that exactly equals oldt, recursing into child controls.
			// Menu strip items and list view column headers are handled separately because they
			// are not in Controls.
			if(ctrl.Text==oldt) ctrl.Text=newt;
			foreach (Control c in ctrl.Controls)
			{	
				if(c.Text==oldt) c.Text=newt;

				if(c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
				{
					SetToolStripItems(((MenuStrip)c).Items,oldt,newt);
				}
				if(c.GetType().ToString().ToLower().IndexOf("listview")>=0)
				{
					foreach(ColumnHeader ch in ((ListView)c).Columns){
						if(ch.Text==oldt) ch.Text=newt;
					}
				}
				ProcessControls(c, oldt, newt);
			}
		}
        /// <summary>
        /// Walks menu items recursively through their drop-downs and skips items that are not
        /// ToolStripMenuItem. Any exception is shown in a message box rather than propagated.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
        	try{
            foreach (object dropDownItem in dropDownItems)
            {
            	
                ToolStripMenuItem t = dropDownItem as ToolStripMenuItem;
                if (t != null)
                {
                    if (t.Text == oldt) t.Text = newt;
                    if (t.HasDropDownItems)
                    	SetToolStripItems(t.DropDownItems,oldt,newt);
                }
            }
        	}catch(Exception ex){
        		MessageBox.Show(ex.Message,"SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Error);
        	}
        }
		/// <summary>
		/// With tip 0, it reads the "Limbaj:" line from setari_curente.txt ("Limbaj:" is 7
		/// characters, hence Substring(7)). If the language is not "romana", it finds that
		/// language's index in limbaje.txt (tab-separated "index&lt;TAB&gt;name"). It then maps
		/// each meniu.txt column 3 text to column index+3; for example, index 2 replaces items[3]
		/// with items[5]. With any other tip, it translates from oldL's column to newL's column
		/// instead. An index of 0 is allowed here and selects column 3.
		/// </summary>
		internal void setlanguage(int tip, string oldL, string newL)
		{
			if(tip==0)
			{
				if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt")){
					StreamReader s=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
					string line;
					while( (line=s.ReadLine()) != null){
						if(line.IndexOf("Limbaj:")==0 && line.Length>8){
							limbaj=line.Substring(7).Trim().Trim(new char[]{'\t'});
							if(limbaj!="romana") {
								
								if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt")){
									
									StreamReader s1=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
									string linel;
									string[] words;
									while( (linel=s1.ReadLine()) != null){
										words=linel.Split('\t');
										if(words.Length>1 && words[1]==limbaj)
										{
											// int.Parse throws if the first column is not an
											// integer.
											index_limbaj=int.Parse(words[0]);
											break;
										}
									}
									s1.Close();
								}
								if(index_limbaj>0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt"))
								{
									StreamReader s2=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
									string linem;
									string[] items;
									while( (linem=s2.ReadLine()) != null){
										items=linem.Split('\t');
										// Lines too short to contain the target column are
										// skipped.
										if (items.Length > index_limbaj + 3) ProcessControls(this,items[3],items[index_limbaj+3]);
									}
									s2.Close();	
								}
							}
						}
					}
					s.Close();
				}
			}else{
				if(oldL!=newL){
					if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt")){
						StreamReader s1=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
						string linel;
						string[] words;
						int vechi=-1, nou=-1;
						while( (linel=s1.ReadLine()) != null){
							words=linel.Split('\t');
							if(words.Length>1 && words[1]==oldL)
							{
								vechi=int.Parse(words[0]);
							}else if(words.Length>1 && words[1]==newL)
							{
								nou=int.Parse(words[0]);
							}
						}
						s1.Close();
						if(vechi>=0 && nou>=0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt"))
						{
							StreamReader s2=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
							string linem;
							string[] items;
							while( (linem=s2.ReadLine()) != null){
								items=linem.Split('\t');
								// The length check covers the larger of the two columns, so both
								// lookups stay in range.
								if (items.Length > Math.Max(vechi, nou) + 3) ProcessControls(this,items[vechi+3],items[nou+3]);
							}
							s2.Close();	
						}
					}
				}
			}
		}

		/// <summary>
		/// Produces year-month-day with month and day padded to two digits; for example, month 3
		/// becomes "03". The year is written unpadded.
		/// </summary>
		internal string DateToStringMySQL(DateTime date)
		{
			return date.Year.ToString()+"-"+(date.Month<10?"0":"")+date.Month.ToString()+"-"+(date.Day<10?"0":"")+date.Day.ToString();

		}

		/// <summary>
		/// Splits the magnitude into an integer part above one million and a remainder divided by
		/// 10000, then returns sign*(grd*3600+min*60). Example: "45301234" gives grd=45 and
		/// min=30.1234, so the result is 162000+1807.404=163807.404. The sign is taken before Abs,
		/// so "-45301234" gives -163807.404. double.Parse uses the current culture.
		/// </summary>
		internal double ll_s(string ll)
		{
			double val=double.Parse(ll);
			double sign=val>=0?1:-1;
			val=Math.Abs(val);


			double grd=Math.Floor(val/1000000);
			double min=(val-grd*1000000)/10000;
			return sign*(grd*3600+min*60);
		}

		/// <summary>
		/// Creates the storage folder if it is missing, then loads a saved shape, preferring .txt
		/// (Area) over .lnl (Line). puttip is sent before putold so the page knows the type before
		/// receiving the coordinates. Only the first line of the file is sent.
		/// </summary>
		private void preview_Click(object sender, System.EventArgs e)
		{
			if(cbx_geof.Text.Length<1){
				MessageBox.Show("You have no selected geofence");
				return;
			}
			if(!Directory.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"))
			{
				Directory.CreateDirectory(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof");
					
			}
			if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"+Path.DirectorySeparatorChar+cbx_geof.Text+".txt")){
				comboBox1.Text="Area";
				runjava("puttip","1");
				StreamReader s=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"+Path.DirectorySeparatorChar+cbx_geof.Text+".txt");
				string ll;
				if( (ll=s.ReadLine()) != null){
					runjava("putold",ll);
				}
				s.Close();
			}else{
				if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"+Path.DirectorySeparatorChar+cbx_geof.Text+".lnl"))
				{
					comboBox1.Text="Line";
					runjava("puttip","2");
					StreamReader s=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"+Path.DirectorySeparatorChar+cbx_geof.Text+".lnl");
					string ll;
					if( (ll=s.ReadLine()) != null){
						runjava("putold",ll);
					}
					s.Close();
				}
				else{
                    System.Windows.Forms.MessageBox.Show("There is no saved geofence with this name!");
				}
			}
		}

		private void xpButton11_Click(object sender, System.EventArgs e)
		{
			newgeofgoog newgeof=new newgeofgoog(this);
			newgeof.ShowDialog();
		}

		/// <summary>
		/// The rename dialog starts with the currently selected geofence name.
		/// </summary>
		private void xpButton12_Click(object sender, System.EventArgs e)
		{
			rengeofgoog rengeof=new rengeofgoog(this);
			rengeof.oldnume.Text=cbx_geof.Text;
			rengeof.ShowDialog();
		}

		/// <summary>
		/// This only asks the page for its geometry; the files are written later, when the page
		/// replies with "salvaregeof".
		/// </summary>
		private void save_Click(object sender, System.EventArgs e)
		{
			if(cbx_geof.Text.Length<1){
				MessageBox.Show("No geofence is selected");
				return;
			}
			runjava("getgeof","");
		}

		/// <summary>
		/// Deletes the shape file and the .mas file, clears the page's overlays, removes the name
		/// from cbx_geof and empties the car list. File.Delete does nothing when the .mas file is
		/// absent.
		/// </summary>
		private void delete_Click(object sender, System.EventArgs e)
		{
			if(cbx_geof.Text.Length<1){
				MessageBox.Show("No geofence selected!");
				return;
			}
			if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"+Path.DirectorySeparatorChar+cbx_geof.Text+".txt")){
				File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"+Path.DirectorySeparatorChar+cbx_geof.Text+".txt");
				File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"+Path.DirectorySeparatorChar+cbx_geof.Text+".mas");
				runjava("deleteOverlays","");
				cbx_geof.Items.Remove(cbx_geof.SelectedItem);
				cbx_geof.Text="";
				lst_masini.Items.Clear();
			}else{
				if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"+Path.DirectorySeparatorChar+cbx_geof.Text+".lnl"))
				{
					File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"+Path.DirectorySeparatorChar+cbx_geof.Text+".lnl");
					File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"+Path.DirectorySeparatorChar+cbx_geof.Text+".mas");
					runjava("deleteOverlays","");
					cbx_geof.Items.Remove(cbx_geof.SelectedItem);
					cbx_geof.Text="";
					lst_masini.Items.Clear();
				}
				else{
					MessageBox.Show("There is no saved geofence with this name on this map!");
				}
			}
		}

		/// <summary>
		/// Adds the car named in cbx_masina unless it is blank or already listed. Items are
		/// compared as strings.
		/// </summary>
		private void add_Click(object sender, System.EventArgs e)
		{
			if(cbx_masina.Text.Length==0) return;
			foreach(object o in lst_masini.Items) if(o.Equals(cbx_masina.Text)) return;
			lst_masini.Items.Add(cbx_masina.Text);
		}

		private void del_Click(object sender, System.EventArgs e)
		{
			if(lst_masini.SelectedIndex>-1) {
				lst_masini.Items.RemoveAt(lst_masini.SelectedIndex);
				// Recomputes the Del button's state from the selection left after the removal.
				del.Enabled=lst_masini.SelectedIndex>-1;
			}
		}

		/// <summary>
		/// Rewrites the car list only when the .mas file already exists. That file is created by
		/// the first shape save, so a geofence must be saved before cars can be assigned to it.
		/// </summary>
		private void xpButton2_Click(object sender, System.EventArgs e)
		{
			if(cbx_geof.Text.Length<1){
				MessageBox.Show("You have no selected geofence");
				return;
			}
			if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"+Path.DirectorySeparatorChar+cbx_geof.Text+".mas")){
				using(StreamWriter sw=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"+Path.DirectorySeparatorChar+cbx_geof.Text+".mas"))
				{
					for(int i=0;i<lst_masini.Items.Count;i++){
						sw.WriteLine(lst_masini.Items[i].ToString());
						sw.Flush();
					}
					sw.Close();
				}
				MessageBox.Show("The car was successfuly allocated to selected geofencing");
			}
			else{
				MessageBox.Show("This geofencing was not saved yet so you cannot make car allocation.");
			}
		}

		/// <summary>
		/// Runs only when a name is selected and the combo box is visible. It reloads cars from the
		/// first tab-separated field of each .mas line. Setting comboBox1.Text can fire
		/// comboBox1_SelectedIndexChanged, which then sends the matching type to the page.
		/// </summary>
		private void cbx_geof_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cbx_geof.Text.Length>0 && cbx_geof.Visible)
			{
				lst_masini.Items.Clear();
				if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"+Path.DirectorySeparatorChar+cbx_geof.Text+".mas")){
					StreamReader s=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"+Path.DirectorySeparatorChar+cbx_geof.Text+".mas");
					string ll;
					while( (ll=s.ReadLine()) != null) lst_masini.Items.Add(ll.Split('\t')[0]);
					s.Close();
				}
	
				if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"goog"+Path.DirectorySeparatorChar+"geof"+Path.DirectorySeparatorChar+cbx_geof.Text+".lnl"))
				{
					comboBox1.Text="Line";
					
				}else{
					comboBox1.Text="Area";
					
				}
			}
		}

		private void cbx_masina_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Add is enabled whenever cbx_masina has any items, regardless of which one is
			// selected.
			add.Enabled=cbx_masina.Items.Count>0;
		}

		private void lst_masini_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			del.Enabled=lst_masini.SelectedItems.Count>0;
		}

		/// <summary>
		/// Pushes the chosen shape type to the page: "1" for Area and "2" for Line. An empty text
		/// sends nothing.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(comboBox1.Text.Length>0)
			{
				if(comboBox1.Text=="Area") runjava("puttip","1");
				if(comboBox1.Text=="Line") runjava("puttip","2");
			}
		}
	}
}
