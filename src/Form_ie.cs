/*
 * Shows a web page in an embedded WebView2 browser and lets the user turn a route's stops, listed
 * tab-separated in temp/stationari.txt, into numbered "PunctN" entries in clienti.txt. The
 * constructor builds the controls, translates their captions from the config files, then starts
 * the browser core without waiting for it. Once the core is ready, messages posted by the page
 * reach receptiemesaj, which opens a prefilled newpoint dialog for one stop. The Capture button
 * appends every stop longer than the nms threshold to clienti.txt and deletes the temp file. The
 * Google button writes those stops as KML placemarks and opens Google Earth. Every path is built
 * from the process's current directory, not from the executable's folder.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace SELNODEX
{
	public class Form_ie : System.Windows.Forms.Form
	{
		internal Joaqs.UI.XpButton button1;
		/// <summary>
		/// Threshold in seconds, between 120 and 18000. A stationari.txt row is captured or
		/// exported only if its column 4 is strictly greater than this value.
		/// </summary>
		internal System.Windows.Forms.NumericUpDown nms;
		internal Joaqs.UI.InputTextBox inputTextBox1;
		internal Joaqs.UI.InputTextBox inputTextBox2;
		/// <summary>
		/// Hidden list of rows holding "from", "to" and a "lat;lon" text. receptiemesaj matches
		/// "po" messages against these rows.
		/// </summary>
		internal System.Windows.Forms.ListView pozs;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		internal Joaqs.UI.XpButton xpButton1;
		internal Microsoft.Web.WebView2.WinForms.WebView2 webView21;

		/// <summary>
		/// While this is "romana", captions stay as designed. Any other name is looked up in
		/// config/limbaje.txt to find its translation column.
		/// </summary>
		internal string limbaj="romana";
		internal int index_limbaj=0;
		/// <summary>
		/// Set once Capture has appended points, so a second press on the same window only shows a
		/// message instead of adding duplicate rows.
		/// </summary>
		internal bool salvat=false;

		/// <summary>
		/// Passed on to each newpoint dialog. It also supplies zonazoster and xy_from_latlon, which
		/// turn a stop's latitude and longitude into rounded x and y values.
		/// </summary>
		internal Form1 parinte=null;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run before setlanguage, because ProcessControls walks the
		/// controls it creates. InitializeAsync returns at its first await, so the constructor
		/// finishes while CoreWebView2 is still null. Calling runjava before initialization
		/// completes would throw a NullReferenceException.
		/// </summary>
		public Form_ie(Form1 parinte)
		{
			this.parinte=parinte;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			setlanguage(0,"","");
			webView21.NavigationStarting += EnsureHttps;
			InitializeAsync();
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
			button1 = new Joaqs.UI.XpButton();
			nms = new System.Windows.Forms.NumericUpDown();
			inputTextBox1 = new Joaqs.UI.InputTextBox();
			inputTextBox2 = new Joaqs.UI.InputTextBox();
			pozs = new System.Windows.Forms.ListView();
			columnHeader1 = new System.Windows.Forms.ColumnHeader();
			columnHeader2 = new System.Windows.Forms.ColumnHeader();
			columnHeader3 = new System.Windows.Forms.ColumnHeader();
			xpButton1 = new Joaqs.UI.XpButton();
			webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
			((System.ComponentModel.ISupportInitialize)nms).BeginInit();
			((System.ComponentModel.ISupportInitialize)webView21).BeginInit();
			SuspendLayout();
			// 
			// button1
			// 
			button1.Location = new System.Drawing.Point(900, 0);
			button1.Name = "button1";
			button1.Size = new System.Drawing.Size(92, 24);
			button1.TabIndex = 1;
			button1.Text = "Capture";
			button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// nms
			// 
			nms.Location = new System.Drawing.Point(800, 2);
			nms.Maximum = new decimal(new int[] { 18000, 0, 0, 0 });
			nms.Minimum = new decimal(new int[] { 120, 0, 0, 0 });
			nms.Name = "nms";
			nms.Size = new System.Drawing.Size(72, 20);
			nms.TabIndex = 2;
			nms.Value = new decimal(new int[] { 120, 0, 0, 0 });
			// 
			// inputTextBox1
			// 
			inputTextBox1.Location = new System.Drawing.Point(870, 2);
			inputTextBox1.Name = "inputTextBox1";
			inputTextBox1.Size = new System.Drawing.Size(24, 20);
			inputTextBox1.TabIndex = 3;
			inputTextBox1.Text = "sec";
			// 
			// inputTextBox2
			// 
			inputTextBox2.Location = new System.Drawing.Point(776, 2);
			inputTextBox2.Name = "inputTextBox2";
			inputTextBox2.Size = new System.Drawing.Size(24, 20);
			inputTextBox2.TabIndex = 3;
			inputTextBox2.Text = "min";
			// 
			// pozs
			// 
			pozs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3 });
			pozs.HideSelection = false;
			pozs.Location = new System.Drawing.Point(792, 126);
			pozs.Name = "pozs";
			pozs.Size = new System.Drawing.Size(121, 97);
			pozs.TabIndex = 4;
			pozs.UseCompatibleStateImageBehavior = false;
			pozs.View = System.Windows.Forms.View.Details;
			pozs.Visible = false;
			// 
			// columnHeader1
			// 
			columnHeader1.Text = "from";
			// 
			// columnHeader2
			// 
			columnHeader2.Text = "to";
			// 
			// columnHeader3
			// 
			columnHeader3.Text = "latlon";
			// 
			// xpButton1
			// 
			xpButton1.Location = new System.Drawing.Point(900, 26);
			xpButton1.Name = "xpButton1";
			xpButton1.Size = new System.Drawing.Size(92, 24);
			xpButton1.TabIndex = 1;
			xpButton1.Text = "Google";
			xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
			// 
			// webView21
			// 
			webView21.CreationProperties = null;
			webView21.DefaultBackgroundColor = System.Drawing.Color.White;
			webView21.Dock = System.Windows.Forms.DockStyle.Fill;
			webView21.Location = new System.Drawing.Point(0, 0);
			webView21.Name = "webView21";
			webView21.Size = new System.Drawing.Size(992, 673);
			webView21.TabIndex = 5;
			webView21.ZoomFactor = 1D;
			// 
			// Form_ie
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(992, 673);
			Controls.Add(xpButton1);
			Controls.Add(pozs);
			Controls.Add(inputTextBox2);
			Controls.Add(inputTextBox1);
			Controls.Add(nms);
			Controls.Add(button1);
			Controls.Add(webView21);
			Name = "Form_ie";
			Text = "GPS Navigator";
			Closed += new System.EventHandler(this.Form_ie_Closed);
			((System.ComponentModel.ISupportInitialize)nms).EndInit();
			((System.ComponentModel.ISupportInitialize)webView21).EndInit();
			ResumeLayout(false);
			PerformLayout();

		}

		#endregion

		public string runjava(string function, string argument)
		{string code;

			code="argsula='"+EscapeJsString(argument)+"';"+function+"()";

			string result="pix";

			webView21.CoreWebView2.ExecuteScriptAsync(code);


			return result;
		}

		private static string EscapeJsString(string value)
		{
			if(value==null) return "";
			System.Text.StringBuilder sb=new System.Text.StringBuilder(value.Length);
			foreach(char ch in value)
			{
				if(ch=='\\' || ch=='\'' || ch=='"' || ch<0x20 || ch=='<' || ch=='>' || ch=='&' || ch=='\u2028' || ch=='\u2029')
					sb.Append("\\u").Append(((int)ch).ToString("x4"));
				else
					sb.Append(ch);
			}
			return sb.ToString();
		}

		private  void EnsureHttps(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationStartingEventArgs args)
		{string server;

			server=args.Uri;
		}
      /// <summary>
      /// If EnsureCoreWebView2Async fails, the error is shown and the handler is never attached, so
      /// page messages go unhandled. The handler can only be attached after the await, because
      /// CoreWebView2 is null until the core exists.
      /// </summary>
      async void InitializeAsync()
        {
            try
            {
                await webView21.EnsureCoreWebView2Async(null);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                return;
            } 
			webView21.CoreWebView2.WebMessageReceived +=receptiemesaj;
	}
		/// <summary>
		/// The message is split on ';', and field 0, compared case-insensitively, picks the branch.
		/// "stationare;A;B" opens a dialog for each stationari.txt line whose columns 5 and 6 equal
		/// A and B. "po;kind;..." opens one for each matching pozs row.
		/// </summary>
		private void receptiemesaj(object sender, Microsoft.Web.WebView2.Core.CoreWebView2WebMessageReceivedEventArgs args)
		{string s;

			s=args.TryGetWebMessageAsString();
			string[] m=s.Split( new Char [] {';'});
			if(m[0].ToLower()=="stationare") {  //update list at click
				if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"temp"+System.IO.Path.DirectorySeparatorChar+"stationari.txt"))
				{
					System.IO.StreamReader stream=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"temp"+System.IO.Path.DirectorySeparatorChar+"stationari.txt");
					string s1;
					
					while((s1=stream.ReadLine())!=null)
					{
						string[] y=s1.Split( new Char [] {'\t'});
						// Every matching line opens its own modal dialog, so duplicate rows bring
						// up several dialogs one after another.
						if(y[5]==m[1] && y[6]==m[2])
						{
							newpoint frm=new newpoint(parinte);
							frm.lat=y[7];
							frm.lon=y[8];
							if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt"))
							{int maxp;
								System.IO.StreamReader stream1=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt");
								string s2;
								// Starting at -1, the suggested name is one past the highest
								// numeric suffix of "Punct" names in lines with more than five
								// fields. For example, Punct3 and Punct7 give Punct8, and a file
								// with none gives Punct0. Suffixes that are not numbers are
								// skipped by the empty catch.
								maxp=-1;

								while((s2=stream1.ReadLine())!=null)
								{
									string[] x=s2.Split( new Char [] {'\t'});
									if(x.Length>5 && x[0].Length>5)
									{
										if(x[0].Substring(0,5).ToLower()=="punct")
										{
											try
											{int cpct=int.Parse(x[0].Substring(5));

												if(cpct>maxp) maxp=cpct;
											}
											catch
											{
											}
										}
									}
								}
								stream1.Close();

								frm.nume.Text="Punct"+(maxp+1).ToString();

								frm.tippunct.Items.Clear();
								frm.lst_tip.Items.Clear();
								// Column 0 of each line fills both the type combo and the first
								// column of lst_tip. Column 1 fills the second column of lst_tip.
								if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"image"+System.IO.Path.DirectorySeparatorChar+"puncte_definite.txt"))
								{
									System.IO.StreamReader str=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"image"+System.IO.Path.DirectorySeparatorChar+"puncte_definite.txt");
									string s3;
									while((s3=str.ReadLine())!=null)
									{
										string[] z=s3.Split( new Char [] {'\t'});
										frm.tippunct.Items.Add(z[0]);
										frm.lst_tip.Items.Add(new ListViewItem(new string[] {z[0],z[1]}));

									}
									str.Close();
								}
								else 
								{
									MessageBox.Show("The puncte_definite.txt file was moved, removed or renamed unauthorised!");
								}
								frm.tippunct.Text="generic";
					
								if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"judete.txt"))
								{
									System.IO.StreamReader str1=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"judete.txt");
									string s4;
									while((s4=str1.ReadLine())!=null)
										frm.judet.Items.Add(s4.Split( new Char [] {'\t'})[0]);
									str1.Close();
								}
								else 
								{
									MessageBox.Show("The judete.txt file was moved, removed or renamed unauthorised!");
								}
								frm.judet.SelectedIndex=0;

								// The coordinates from columns 7 and 8 are parsed with the current
								// culture, projected in the zone named by zonazoster and rounded
								// to whole numbers.
								frm.label9.Text=parinte.zonazoster;
								double[] xy;
								xy=parinte.xy_from_latlon(parinte.zonazoster,double.Parse(y[7]),double.Parse(y[8]));
								frm.x.Text=System.Math.Round(xy[0],0).ToString();
								frm.y.Text=System.Math.Round(xy[1],0).ToString();
								frm.detalii.Text=y[1]+"("+y[5]+"~"+y[6]+")";
							}
						
							// The dialog opens even when clienti.txt is missing. In that case only
							// lat and lon are filled in.
							frm.ShowDialog();
						}
					}
					stream.Close();
				}
				else
				{
					MessageBox.Show("You can do captures only from backup (from reports on yesterday or before).");
				}
			}
			else if(m[0].ToLower()=="po")
			{int i;

				// Kind "1" compares m[2] with the "to" column, and kind "3" compares m[3] with the
				// "from" column. The "latlon" column is expected as "lat;lon".
				for(i=0;i<pozs.Items.Count;i++)
				{
					if((m[1]=="1" && pozs.Items[i].SubItems[1].Text==m[2]) || (m[1]=="3" && pozs.Items[i].SubItems[0].Text==m[3]))
					{
						string[] c1=pozs.Items[i].SubItems[2].Text.Split( new Char [] {';'});

						newpoint frm=new newpoint(parinte);
						frm.lat=c1[0];
						frm.lon=c1[1];
						if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt"))
						{int maxp;
							System.IO.StreamReader stream1=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt");
							string s2;
							maxp=-1;

							while((s2=stream1.ReadLine())!=null)
							{
								string[] x=s2.Split( new Char [] {'\t'});
								if(x.Length>5 && x[0].Length>5)
								{
									if(x[0].Substring(0,5).ToLower()=="punct")
									{
										try
										{int cpct=int.Parse(x[0].Substring(5));

											if(cpct>maxp) maxp=cpct;
										}
										catch
										{
										}
									}
								}
							}
							stream1.Close();

							frm.nume.Text="Punct"+(maxp+1).ToString();

							frm.tippunct.Items.Clear();
							frm.lst_tip.Items.Clear();
							if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"image"+System.IO.Path.DirectorySeparatorChar+"puncte_definite.txt"))
							{
								System.IO.StreamReader str=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"image"+System.IO.Path.DirectorySeparatorChar+"puncte_definite.txt");
								string s3;
								while((s3=str.ReadLine())!=null)
								{
									string[] z=s3.Split( new Char [] {'\t'});
									frm.tippunct.Items.Add(z[0]);
									frm.lst_tip.Items.Add(new ListViewItem(new string[] {z[0],z[1]}));

								}
								str.Close();
							}
							else 
							{
								MessageBox.Show("The puncte_definite.txt file was moved, removed or renamed unauthorised!");
							}
							frm.tippunct.Text="generic";
					
							if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"judete.txt"))
							{
								System.IO.StreamReader str1=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"judete.txt");
								string s4;
								while((s4=str1.ReadLine())!=null)
									frm.judet.Items.Add(s4.Split( new Char [] {'\t'})[0]);
								str1.Close();
							}
							else 
							{
								MessageBox.Show("The judete.txt file was moved, removed or renamed unauthorised!");
							}
							frm.judet.SelectedIndex=0;

							frm.label9.Text=parinte.zonazoster;
							double[] xy;
							xy=parinte.xy_from_latlon(parinte.zonazoster,double.Parse(c1[0]),double.Parse(c1[1]));
							frm.x.Text=System.Math.Round(xy[0],0).ToString();
							frm.y.Text=System.Math.Round(xy[1],0).ToString();
							frm.detalii.Text=pozs.Items[i].SubItems[2].Text+"("+pozs.Items[i].SubItems[0].Text+"~"+pozs.Items[i].SubItems[1].Text+")";
									
							// Each marker is searched for in what remains after the previous one,
							// so they must appear in the order nr, jud, loc, la. For example, "X
							// nr. 12, jud. Y, loc. Z la W" gives ant "X", jud "12", loc "Y" and
							// strada "Z". adresa becomes "Z~X~12~~" and judet shows "Y".
							if(m[1]=="1" && m[4].IndexOf(" nr. ")>0 && m[4].IndexOf(", jud. ")>0 && m[4].IndexOf(", loc. ")>0 && m[4].IndexOf(" la ")>0)
							{string ant,nr,jud,loc,strada;

								ant=m[4].Substring(0,m[4].IndexOf(" nr. "));

								nr=m[4].Substring(m[4].IndexOf(" nr. ")+5);
								jud=nr.Substring(0,nr.IndexOf(", jud. "));

								nr=nr.Substring(nr.IndexOf(", jud. ")+7);
								loc=nr.Substring(0,nr.IndexOf(", loc. "));

								nr=nr.Substring(nr.IndexOf(", loc. ")+7);
								strada=nr.Substring(0,nr.IndexOf(" la "));
								frm.adresa.Text=strada+"~"+ant+"~"+jud+"~~";
								frm.judet.Text=loc;
							}
							else if(m[1]=="3" && m[5].IndexOf(" nr. ")>0 && m[5].IndexOf(", jud. ")>0 && m[5].IndexOf(", loc. ")>0 && m[5].IndexOf(" la ")>0)
							{string ant,nr,jud,loc,strada;

								ant=m[5].Substring(0,m[5].IndexOf(" nr. "));

								nr=m[5].Substring(m[5].IndexOf(" nr. ")+5);
								jud=nr.Substring(0,nr.IndexOf(", jud. "));

								nr=nr.Substring(nr.IndexOf(", jud. ")+7);
								loc=nr.Substring(0,nr.IndexOf(", loc. "));

								nr=nr.Substring(nr.IndexOf(", loc. ")+7);
								strada=nr.Substring(0,nr.IndexOf(" la "));
								frm.adresa.Text=strada+"~"+ant+"~"+jud+"~~";
								frm.judet.Text=loc;
							}
						}

						
						// Opens for every matching row, whether or not clienti.txt exists.
						frm.ShowDialog();
					}
				}
			}
		}

		/// <summary>
		/// Walks the control tree recursively and replaces only captions that exactly equal oldt.
		/// Menu strips and list views are recognized by their type name. Their menu items and
		/// column headers are searched as well, because those are not child controls.
		/// </summary>
		public void ProcessControls(Control ctrl,string oldt,string newt)
		{
			if (ctrl.Text == oldt)
			{
				ctrl.Text = newt; 
			}
			foreach (Control c in ctrl.Controls)
			{
				if(c.Text==oldt) 
				{
					c.Text=newt;
				}
				if (c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
				{
					SetToolStripItems(((MenuStrip)c).Items,oldt,newt);
				}
				if (c.GetType().ToString().ToLower().IndexOf("listview")>=0)
				{
					foreach(ColumnHeader col in ((ListView)c).Columns)
					{
						if(col.Text==oldt)
							col.Text=newt;
					}
				}

				ProcessControls(c,oldt,newt);
			}
		}


		/// <summary>
		/// Descends into each menu item's drop-down. Items that are not ToolStripMenuItem, such as
		/// separators, are skipped along with their children. Any exception is shown in a message
		/// box rather than thrown.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems,string oldt,string newt) 
		{   
			try
			{
				foreach (object item in dropDownItems) 
				{       
					ToolStripMenuItem menuItem = item as ToolStripMenuItem;      
					if (menuItem != null) 
					{
						if (menuItem.Text==oldt) 
						{
							menuItem.Text=newt; 							
						}
						if (menuItem.HasDropDownItems) 
						{
							SetToolStripItems(menuItem.DropDownItems,oldt,newt);
						}
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"SetToolStripItems",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// With tip 0, it reads the saved language from config/setari_curente.txt and translates
		/// from column 3 of meniu.txt into that language's column. With any other tip, it
		/// translates from oldL's column into newL's column. limbaje.txt lines are "index\tname",
		/// and language n uses meniu.txt column n+3.
		/// </summary>
		internal void setlanguage(int tip,string oldL,string newL)
		{
			
			if(tip==0)
			{
				if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"setari_curente.txt"))
				{
					System.IO.StreamReader sr=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"setari_curente.txt");
					string t;

					while((t=sr.ReadLine())!=null)
					{
						// "Limbaj:" is 7 characters long, so Substring(7) keeps the rest. For
						// example, "Limbaj:\tenglish" gives "english" after trimming. Length > 8
						// requires at least two characters after the colon.
						if (t.IndexOf("Limbaj:")==0 && t.Length>8)
						{
							limbaj=t.Substring(7).Trim().Trim(new char[] {'\t'});
							if(limbaj!="romana")
							{
								if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt"))
								{
									System.IO.StreamReader ss=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt");
									string u;
									string[] vect=null;

									while((u=ss.ReadLine())!=null)
									{
										vect=u.Split( new Char [] {'\t'});
										if(vect.Length>1 && vect[1]==limbaj)
										{
											// The first matching line wins. If no line matches,
											// index_limbaj stays 0, and the check below skips
											// translation.
											index_limbaj=int.Parse(vect[0]);
											break;
										}
									}
									ss.Close();
								}

								if(index_limbaj>0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt"))
								{
									System.IO.StreamReader ss=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt");
									string u;
									string[] vect=null;

									while((u=ss.ReadLine())!=null)
									{
										vect=u.Split( new Char [] {'\t'});
										// Column 3 of meniu.txt is the base text, and column
										// index+3 holds that text in the chosen language. A line
										// with fewer than index+4 fields is skipped.
										if (vect.Length > index_limbaj + 3) ProcessControls(this,vect[3],vect[index_limbaj+3]);
									}
									ss.Close();
								}
							}
						}
					}
					sr.Close();
				}
			}
			else
			{
				if(oldL!=newL)
				{
					if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt"))
					{
						System.IO.StreamReader ss=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"limbaje.txt");
						string u;
						string[] vect=null;
						int iold,inew;

						// A value of -1 means the language is missing from limbaje.txt, and then
						// nothing is translated. Switching to or from the design-time captions
						// works only if that language's index is 0, which points at column 3. This
						// branch leaves limbaj and index_limbaj unchanged.
						iold=-1;inew=-1;
						while((u=ss.ReadLine())!=null)
						{
							vect=u.Split( new Char [] {'\t'});
							if(vect.Length>1 && vect[1]==oldL)
							{
								iold=int.Parse(vect[0]);
							}
							else if(vect.Length>1 && vect[1]==newL)
							{
								inew=int.Parse(vect[0]);
							}
						}
						ss.Close();

						if(iold>=0 && inew>=0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt"))
						{
							System.IO.StreamReader s9=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"config"+System.IO.Path.DirectorySeparatorChar+"meniu.txt");
							string uu;
							
							while((uu=s9.ReadLine())!=null)
							{
								string[] vec=uu.Split( new Char [] {'\t'});
								if (vec.Length > Math.Max(iold, inew) + 3) ProcessControls(this,vec[iold+3],vec[inew+3]);
							}
							s9.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// After confirmation, it reads the property column from proprietati.txt. It then stages
		/// the stationari.txt rows whose duration exceeds nms and appends them to clienti.txt,
		/// numbered after the highest existing Punct. Finally it sets salvat and deletes the temp
		/// file.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			if(System.Windows.Forms.MessageBox.Show("Acest buton genereaza pentru fiecare stationare din traseul curent un client(punct de interes). Doriti intr-adevar sa faceti acest lucru?", "My Application",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question)==System.Windows.Forms.DialogResult.Yes)
			{
				int k,j;

				k=-1;
				if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"proprietati.txt"))
				{
					System.IO.StreamReader sr=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"proprietati.txt");
					string s;

					while((s=sr.ReadLine())!=null)
					{
						string[] v=s.Split('\t');
						if(v[1].ToLower()=="capturat")
						{
							// Column 0 of the "capturat" line, minus its first character, is the
							// column number. For example, "P4" gives k = 4. If there is no such
							// line or no file, k stays -1.
							k=int.Parse(v[0].Substring(1));
							break;
						}
					}
					sr.Close();
				}

				string[] c;
				string str;

				str="";
				if(salvat)
				{
					MessageBox.Show("You already saved these points");
				}
				else
				{
					if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"temp"+System.IO.Path.DirectorySeparatorChar+"stationari.txt"))
					{
						System.IO.StreamReader sr=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"temp"+System.IO.Path.DirectorySeparatorChar+"stationari.txt");
						string s;
					
						while((s=sr.ReadLine())!=null)
						{
							string[] m=s.Split( new Char [] {'\t'});
							// Staged row layout: m0, m2, m3, m4, "m1;m5;m6", m7, m8. These later
							// become v[0] through v[6]. The duration in m[4] is parsed with the
							// current culture.
							if(decimal.Parse(m[4])>nms.Value)
								str+=m[0]+"\t"+m[2]+"\t"+m[3]+"\t"+m[4]+"\t"+m[1]+";"+m[5]+";"+m[6]+"\t"+m[7]+"\t"+m[8]+"\n";
						}
						sr.Close();
						
					}
					else 
					{
						MessageBox.Show("You can do captures only from backup (from reports on yesterday or before).");
						return;
					}
				

					// Each staged row ends with '\n', so the last element is always empty, and the
					// loop stops one short of it. If no row passes, nothing is written, but salvat
					// is still set and the temp file is still deleted.
					c=str.Split( new Char [] {'\n'});

					// The new names go on from the highest "PunctN" already in clienti.txt.
					int maxp=0;
					// Starting at 0 here means the first name in an empty file is Punct1, whereas
					// the dialog suggestion in receptiemesaj would be Punct0.
					if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt"))
						foreach(string r in System.IO.File.ReadAllLines(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt"))
						{
							string[] x=r.Split('\t');
							int cpct;
							if(x.Length>5 && x[0].Length>5 && x[0].Substring(0,5).ToLower()=="punct" && int.TryParse(x[0].Substring(5),out cpct) && cpct>maxp) maxp=cpct;
						}

					using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt"))
					{
						for(int i=0;i<c.Length-1;i++)
						{
							string[] v=c[i].Split('\t');

							// For k from 1 to 10, k tabs are followed by "1" and then by 10-k more
							// tabs, so the marker sits in the k-th trailing field. For example, k
							// = 3 gives "\t\t\t1\t\t\t\t\t\t\t".
							if(k>0 && k<11)
							{string sp;

								sp="";
								for(j=0;j<k;j++)
									sp=sp+"\t";
								sp=sp+"1";
								for(j=k;j<10;j++)
									sp=sp+"\t";
					
								// Written fields: name, v0, "-#-", v1, v2, "50", v3 (duration), v4
								// ("m1;m5;m6"), "generic", v5, v6.
								outputFile.WriteLine("Punct"+(maxp+i+1).ToString()+"\t"+v[0]+"\t"+"-#-"+"\t"+v[1]+"\t"+v[2]+"\t"+"50"+"\t"+v[3]+"\t"+v[4]+"\t"+"generic"+"\t"+v[5]+"\t"+v[6]+sp);
							}
							else
							{
								outputFile.WriteLine("Punct"+(maxp+i+1).ToString()+"\t"+v[0]+"\t"+"-#-"+"\t"+v[1]+"\t"+v[2]+"\t"+"50"+"\t"+v[3]+"\t"+v[4]+"\t"+"generic"+"\t"+v[5]+"\t"+v[6]+"\t"+"\t"+"\t"+"\t"+"\t"+"\t"+"\t"+"\t"+"\t"+"\t"+"\t");
							}
							outputFile.Flush();
						}
						outputFile.Close();
					}
					salvat=true;

					// After this deletion, the stationare message and the Google button both
					// report that the file is missing.
					System.IO.File.Delete(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"temp"+System.IO.Path.DirectorySeparatorChar+"stationari.txt");
					System.Windows.Forms.MessageBox.Show("The point was added!");
				}
			}
		}

		private void Form_ie_Closed(object sender, System.EventArgs e)
		{
			try
			{
				// File.Delete does not throw for a missing file. The catch swallows other errors,
				// such as a locked file.
				System.IO.File.Delete(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"temp"+System.IO.Path.DirectorySeparatorChar+"stationari.txt");
			}
			catch
			{
			}
		}

		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			
			if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"temp"+System.IO.Path.DirectorySeparatorChar+"stationari.txt"))
			{
				// The output starts with a Folder element, and the goog folder must already exist
				// for CreateText to succeed.
				using (System.IO.StreamWriter g=System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"goog"+System.IO.Path.DirectorySeparatorChar+"stationari.kml"))
				{int pp;

					pp=0;
					g.Write("<Folder><name>Stationari</name>\n<open>1</open>\n");
					g.Flush();

					System.IO.StreamReader stream=System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"temp"+System.IO.Path.DirectorySeparatorChar+"stationari.txt");
					string s1;
					
					while((s1=stream.ReadLine())!=null)
					{
						string[] y=s1.Split( new Char [] {'\t'});
						if(decimal.Parse(y[4])>nms.Value)
						{
							pp++;
							string lat,lon;

							// The values in columns 7 and 8 are divided by 3600 and rounded to 12
							// places. For example, 162000 becomes 45. The invariant culture keeps
							// '.' as the decimal point that KML needs.
							lat=(System.Math.Round(double.Parse(y[7])/3600,12)).ToString(System.Globalization.CultureInfo.InvariantCulture);
							lon=(System.Math.Round(double.Parse(y[8])/3600,12)).ToString(System.Globalization.CultureInfo.InvariantCulture);

							// pp is incremented before the name is built, so the first placemark
							// is named S2. The description holds column 1, the duration followed
							// by "s", and "col5~col6".
							g.Write("<Placemark>\n"+
								"<name>S"+(pp+1).ToString()+"</name>\n"+
								"<description><![CDATA["+y[1]+"<br>"+y[4]+"s<br>"+y[5]+"~"+y[6]+"]]></description>\n"+
								"<LookAt>\n"+
								"<longitude>"+lon+"</longitude>\n"+
								"<latitude>"+lat+"</latitude>\n"+
								"<range>1000</range>\n"+
								"<tilt>12.99787999810844</tilt>\n"+
								"<heading>0</heading>\n"+
								"</LookAt>\n"+
								"<Style><IconStyle><Icon><href>"+System.IO.Directory.GetCurrentDirectory().Replace("\\","/")+"/goog/verde.gif</href></Icon></IconStyle></Style>"+
								"<Point><coordinates>"+lon+","+lat+",0</coordinates>\n</Point>\n</Placemark>\n");
							g.Flush();
						}
					}
					stream.Close();
					g.Write("</Folder>");
					g.Flush();
					g.Close();
				}

				// Tries the first install path, and if Start throws, tries the second. The message
				// appears only when both fail.
				Process p=new Process();
				try
				{
					p.StartInfo.FileName="C:\\Program Files\\Google\\Google Earth\\client\\googleearth.exe";
					p.StartInfo.Arguments="\""+System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"goog"+System.IO.Path.DirectorySeparatorChar+"stationari.kml"+"\"";
					p.Start();
				}
				catch
				{
					try
					{
						p.StartInfo.FileName="C:\\Program Files\\Google\\Google Earth\\GoogleEarth.exe";
						p.StartInfo.Arguments="\""+System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"goog"+System.IO.Path.DirectorySeparatorChar+"stationari.kml"+"\"";
						p.Start();

					}
					catch
					{
						MessageBox.Show("Nu aveti instalat programul GoogleEarth sau nu ati facut instalarea standard a acestuia");
					}
				}
			}
			else
			{
				MessageBox.Show("You can do this only from backup (from reports on yesterday or before).");
			}
				

		}
	}

}
