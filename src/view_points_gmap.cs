/*
 * A WinForms window that hosts a WebView2 browser and exchanges data with the page it shows. The
 * constructor translates control captions from tab-separated files under the working directory's
 * config folder, then starts WebView2 setup without waiting for it. Once setup finishes, messages
 * posted by the page are handled: a message whose first ';'-separated field is "gata" makes the
 * form push xmlstring into the page by calling the page's search_local function. Two small helpers
 * format a date as year-month-day text and rescale a packed coordinate number.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Microsoft.Web.WebView2;
using GlacialComponents.Controls;

namespace SELNODEX
{
	public class view_points_gmap : System.Windows.Forms.Form
	{
		internal RichTextBox container;
		internal Microsoft.Web.WebView2.WinForms.WebView2 webView21;
		internal string limbaj="romana";
		internal int index_limbaj=0;
		internal FP parinte=null;
		internal string lang = "Ro";
		internal double abatere_limita = 3;
		internal double stationare_limita = 120;
		/// <summary>
		/// Text passed to the page when it reports "gata"; it must be assigned before that message
		/// arrives, or the page receives an empty string.
		/// </summary>
		internal string xmlstring = "";
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public view_points_gmap(FP parinte)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs before parinte is assigned, so translation cannot depend on the owner form.
			setlanguage(0,"","");
			this.parinte=parinte;

			this.webView21.NavigationStarting += new System.EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2NavigationStartingEventArgs>(this.EnsureHttps);
			// Async void: it returns at its first await, so the constructor finishes before
			// CoreWebView2 exists.
			InitializeAsync();


			lang = "Ro";
		}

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
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.container = new System.Windows.Forms.RichTextBox();
			this.webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
			((System.ComponentModel.ISupportInitialize)(this.webView21)).BeginInit();
			this.SuspendLayout();
			// 
			// container
			// 
			this.container.Location = new System.Drawing.Point(952, 2);
			this.container.Name = "container";
			this.container.Size = new System.Drawing.Size(62, 32);
			this.container.TabIndex = 2;
			this.container.Text = "";
			this.container.Visible = false;
			// 
			// webView21
			// 
			this.webView21.CreationProperties = null;
			this.webView21.DefaultBackgroundColor = System.Drawing.Color.White;
			this.webView21.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webView21.Location = new System.Drawing.Point(0, 0);
			this.webView21.Name = "webView21";
			this.webView21.Size = new System.Drawing.Size(1016, 705);
			this.webView21.TabIndex = 3;
			this.webView21.ZoomFactor = 1D;
			// 
			// view_points_gmap
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1016, 705);
			this.Controls.Add(this.container);
			this.Controls.Add(this.webView21);
			this.Name = "view_points_gmap";
			this.Text = "help";
			((System.ComponentModel.ISupportInitialize)(this.webView21)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public  string runjava(string function,string argument)
		{
			// JavaScriptStringEncode escapes quotes and backslashes, so the argument cannot end
			// the single-quoted literal; for example a'b becomes argsula='a\'b';.
			string argul="argsula='"+System.Web.HttpUtility.JavaScriptStringEncode(argument)+"';";
			// The called function takes no parameters and is expected to read the global argsula
			// set just before it.
			string script=argul+function+"()";

			string sResult = "pix";

			// CoreWebView2 is null until InitializeAsync completes. The script is started without
			// awaiting it, so the returned string never comes from the page.
			this.webView21.CoreWebView2.ExecuteScriptAsync(script);

			return sResult;
		}
		private void EnsureHttps(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationStartingEventArgs args)
		{
			String uri = args.Uri;
		}

		private async void InitializeAsync()
		{
			try {
				await this.webView21.EnsureCoreWebView2Async(null);
			}
			catch  (System.Exception ex)
			{
				MessageBox.Show(ex.Message);
				return;
			}
			// Subscribed after the await so CoreWebView2 exists; if initialization failed above,
			// the method has already returned.
			webView21.CoreWebView2.WebMessageReceived += receptiemesaj;
		}
		private void receptiemesaj(object sender, Microsoft.Web.WebView2.Core.CoreWebView2WebMessageReceivedEventArgs args)
		{
			string webmessage=args.TryGetWebMessageAsString();
			string []funcsis=webmessage.Split(';');
			// Only the first field is checked; any further ';'-separated fields are ignored.
			if(funcsis[0]=="gata")
			{
				try
				{
					this.runjava("search_local",xmlstring);
				}
				catch(Exception ex)
				{
					MessageBox.Show("Error 103.\r\n"+ex.ToString());
				}
			}
		}


		

		#region Language

		/// <summary>
		/// Walks the control tree depth-first, replacing every caption equal to oldt, including
		/// MenuStrip items and ListView column headers, which are not child controls.
		/// </summary>
		public void ProcessControls(Control ctrl, string oldt, string newt)
		{
			if (ctrl.Text == (oldt))
				ctrl.Text = (newt);
			foreach (Control c in ctrl.Controls)
			{

				if (c.Text == (oldt))
					c.Text = (newt);
				// Matches on the lowercased full type name containing "menustrip" rather than on
				// the type itself.
				if(!(c.GetType().ToString().ToLower().IndexOf("menustrip")<0))
				{
					SetToolStripItems((c as MenuStrip).Items, oldt, newt); 
				}
				if(!(c.GetType().ToString().ToLower().IndexOf("listview")<0))
				{
					foreach(ColumnHeader ch in (c as ListView).Columns)
					{
						if(ch.Text==(oldt))
							ch.Text=(newt);
					}
				}
				ProcessControls(c, oldt, newt);

			}

		}

		/// <summary>
		/// Only ToolStripMenuItem entries are renamed; separators and other item kinds are skipped
		/// but do not stop the loop.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
		{
			try 
			{
				foreach (var item in dropDownItems)
				{
					ToolStripMenuItem menuItem = (item as ToolStripMenuItem);
					if (menuItem != null)
					{
						if (menuItem.Text == (oldt))
							menuItem.Text = (newt);
						if (menuItem.HasDropDownItems)
						{
							SetToolStripItems(menuItem.DropDownItems, oldt, newt);
						}
					}
				}
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message,"SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
		}
		internal void setlanguage(int tip,string oldL,string newL)
		{
			if(tip==0)
			{
				// tip 0 translates from the built-in Romanian captions to the language named on a
				// "Limbaj:" line; any other tip swaps captions between two named languages.
				if(File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() +"setari_curente.txt"))
				{
					StreamReader fsr=File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() +"setari_curente.txt");
					string harow;
					while((harow=fsr.ReadLine())!=null)
					{
						if(harow.IndexOf("Limbaj:")==0 && harow.Length>8)
						{
							// Substring(7) drops the "Limbaj:" prefix; the length check requires
							// at least two characters after it.
							limbaj=harow.Substring(7).Trim().Trim('\t');
							if(limbaj!="romana")
							{
								if(File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() +"limbaje.txt"))
								{
									StreamReader srexp=File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() +"limbaje.txt");
									string harexp;string []vals=null;
									while((harexp=srexp.ReadLine())!=null)
									{
										vals=harexp.Split('\t');
										if(vals.Length>1 && vals[1]==limbaj) 
										{
											// limbaje.txt rows are index<TAB>name; the first row
											// matching the name wins, and a non-numeric index
											// makes Int32.Parse throw.
											index_limbaj=Int32.Parse(vals[0]);
											break;
										}
									}
									srexp.Close();
								}
								// Index 0 stands for Romanian, so no translation is applied unless
								// a positive index was found.
								if(index_limbaj>0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() +"meniu.txt"))
								{
									StreamReader sr=File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() +"meniu.txt");
									string har="";string []val=null;
									while((har=sr.ReadLine())!=null)
									{
										val=har.Split('\t');
										// Column 3 of each meniu.txt row holds the Romanian text
										// that the designer labels start with, and column
										// index_limbaj+3 holds the chosen language. A row with too
										// few tab-separated columns is skipped.
										if (val.Length > index_limbaj + 3) ProcessControls(this,val[3],val[index_limbaj+3]);
									}
									sr.Close();
								}
							}

						}
					}
					fsr.Close();
				}
			}
			else
			{
				if(oldL!=newL)
				{
					if(File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() +"limbaje.txt"))
					{
						StreamReader srexp=File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() +"limbaje.txt");
						string harexp;string []vals=null;int oldi=-1,newi=-1;
						while((harexp=srexp.ReadLine())!=null)
						{
							vals=harexp.Split('\t');
							// With else-if, a row is tested for newL only when it does not match
							// oldL; a later matching row overrides an earlier one.
							if(vals.Length>1 && vals[1]==oldL) oldi=Int32.Parse(vals[0]);
							else if(vals.Length>1 && vals[1]==newL) newi=Int32.Parse(vals[0]);
						}
						srexp.Close();
						// Unlike tip 0, index 0 is accepted here, so switching back to Romanian
						// works.
						if(oldi>=0 && newi>=0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() +"meniu.txt"))
						{
							StreamReader sr=File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() +"meniu.txt");
							string har="";string []val=null;
							while((har=sr.ReadLine())!=null)
							{
								val=har.Split('\t');
								// Each row maps column oldi+3 to column newi+3; rows too short for
								// the larger index are skipped.
								if (val.Length > Math.Max(oldi, newi) + 3) ProcessControls(this,val[oldi+3],val[newi+3]);
							}
							sr.Close();
						}
					}
				}
			}
		}
		#endregion

		internal string DateToStringMySQL(DateTime date)
		{
			// Month and day below 10 get a leading zero; the year is not padded.
			string buffer= date.Year.ToString()+"-"+(date.Month<10?"0":"")+date.Month.ToString()+"-"+(date.Day<10?"0":"")+date.Day.ToString();
			return buffer;
		}
		internal double ll_s(string ll)
		{
			double ls=0,semn=1;
			ls=Double.Parse(ll);
			if(ls<0 ) semn=-1;
			ls=Math.Abs(ls);
			// The integer part above one million is separated from the remainder. For -44123456:
			// lg=44, goms=123456, result = -(44*3600 + 12.3456*60) = -159140.736.
			double lg=Math.Floor(ls/1000000),goms=ls-lg*1000000;
			ls=semn*(lg*60*60+goms/10000*60);
			return ls;
		}
	}
}
