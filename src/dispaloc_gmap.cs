/*
 * A WinForms window that hosts a WebView2 browser, exchanges script calls and messages with the
 * loaded page, and relabels its own controls from tab-separated files in the config folder. The
 * constructor applies the saved language, then starts WebView2 setup without waiting for it. Once
 * setup succeeds, "gata" messages from the page drive a two-step handshake tracked in opened: the
 * first runs search_local with "refresh", the second sends firstal and firstdet to putpoz. The
 * form refuses to close until closeok is set to a nonzero value.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace SELNODEX
{
	public class dispaloc_gmap : Form
	{
		internal RichTextBox container;
		internal WebView2 webView21;

		internal string limbaj = "romana";

		internal string firstal = "";

		internal string firstdet = "";

		/// <summary>
		/// Number from the first column of limbaje.txt for the current language; it stays 0 when
		/// the language is romana or has no entry, and 0 turns off menu translation.
		/// </summary>
		internal int index_limbaj = 0;

		/// <summary>
		/// While this is 0, FormClosing cancels every close attempt, so set it to nonzero before
		/// calling Close.
		/// </summary>
		internal int closeok = 0;

		/// <summary>
		/// Handshake stage: 0 before the first "gata", 1 after refresh was sent, 2 after the
		/// position was sent; at 2 further "gata" messages do nothing.
		/// </summary>
		internal int opened = 0;

		private System.ComponentModel.Container components = null;
		internal dispec_gmap parinte = null;
		internal string lang = "Ro";
		internal double abatere_limita = 3.0;
		internal double stationare_limita = 120.0;
		internal string xmlstring = "";
		/// <summary>
		/// setlanguage runs before parinte is stored. InitializeAsync is not awaited, so
		/// CoreWebView2 can still be null when the constructor returns, and runjava fails until
		/// setup completes.
		/// </summary>
		public dispaloc_gmap(dispec_gmap parinte)
		{
			this.InitializeComponent();
			this.setlanguage(0, "", "");
			this.parinte = parinte;
			this.webView21.NavigationStarting += EnsureHttps;
			this.InitializeAsync();
			this.lang = "Ro";
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.container = new System.Windows.Forms.RichTextBox();
			this.webView21 = new global::Microsoft.Web.WebView2.WinForms.WebView2();
			((System.ComponentModel.ISupportInitialize)this.webView21).BeginInit();
			base.SuspendLayout();
			this.container.Location = new System.Drawing.Point(952, 2);
			this.container.Name = "container";
			this.container.Size = new System.Drawing.Size(62, 32);
			this.container.TabIndex = 2;
			this.container.Text = "";
			this.container.Visible = false;
			this.webView21.CreationProperties = null;
			this.webView21.DefaultBackgroundColor = System.Drawing.Color.White;
			this.webView21.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webView21.Location = new System.Drawing.Point(0, 0);
			this.webView21.Name = "webView21";
			this.webView21.Size = new System.Drawing.Size(1016, 705);
			this.webView21.TabIndex = 3;
			this.webView21.ZoomFactor = 1.0;
			base.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			base.ClientSize = new System.Drawing.Size(1016, 705);
			base.Controls.Add(this.container);
			base.Controls.Add(this.webView21);
			base.Name = "dispaloc_gmap";
			this.Text = "help";
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(dispaloc_gmap_FormClosing);
			((System.ComponentModel.ISupportInitialize)this.webView21).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Assigns the JavaScript-encoded argument to the page variable argsula, then calls the
		/// named function with no arguments. For example, ("putpoz", "5_7") runs
		/// argsula='5_7';putpoz(). The function name is not encoded, so it must be a plain
		/// identifier. The script is not awaited, so the return value is always "pix", not a script
		/// result.
		/// </summary>
		public string runjava(string function, string argument)
		{
			string text = "argsula='" + System.Web.HttpUtility.JavaScriptStringEncode(argument) + "';" + function + "()";
			string text2 = "pix";
			this.webView21.CoreWebView2.ExecuteScriptAsync(text);
			return text2;
		}

		void EnsureHttps(object sender, CoreWebView2NavigationStartingEventArgs args)
		{
			String uri = args.Uri;
		}

		/// <summary>
		/// If setup throws, the error is shown and the message handler is never attached, so the
		/// handshake can never start.
		/// </summary>
		async void InitializeAsync()
        {
			try
			{
				await webView21.EnsureCoreWebView2Async();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return;
			}

			// Reached only when EnsureCoreWebView2Async succeeded, so CoreWebView2 is set here.
			webView21.CoreWebView2.WebMessageReceived += receptiemesaj;

		}

		void receptiemesaj(object sender, CoreWebView2WebMessageReceivedEventArgs args)
		{
			string text = args.TryGetWebMessageAsString();
			// Only the first ';'-separated field is checked; the rest of the message is ignored.
			string[] array = text.Split(new char[]
			{
				';'
			});
			if (array[0] == "gata")
			{
				if (this.opened == 0)
				{
					try
					{
						// opened advances only when runjava did not throw, so a failed call is
						// retried on the next "gata".
						this.runjava("search_local", "refresh");
						this.opened = 1;
					}
					catch (Exception ex)
					{
						MessageBox.Show("Error 103.\r\n" + ex.ToString());
					}
				}
				else if (this.opened == 1)
				{
					try
					{
						// For example, firstal "12" and firstdet "A" send "12_A".
						this.runjava("putpoz", this.firstal + "_" + this.firstdet);
						this.opened = 2;
					}
					catch (Exception ex3)
					{
						MessageBox.Show("Error 103_2.\r\n" + ex3.ToString());
					}
				}
			}
		}

		/// <summary>
		/// Replaces any text equal to oldt with newt on ctrl and, through recursion, on every
		/// descendant control, MenuStrip item and ListView column header. Each child is compared
		/// here and again as ctrl in its own recursive call.
		/// </summary>
		public void ProcessControls(Control ctrl, string oldt, string newt)
		{
			if (ctrl.Text == oldt)
			{
				ctrl.Text = newt;
			}
			foreach (object obj in ctrl.Controls)
			{
				Control ctrl2 = (Control)obj;
				if (ctrl2.Text == oldt)
				{
					ctrl2.Text = newt;
				}
				// The type is matched by a case-insensitive substring of its full name before the
				// cast.
				if (ctrl2.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
				{
					this.SetToolStripItems(((MenuStrip)ctrl2).Items, oldt, newt);
				}
				if (ctrl2.GetType().ToString().ToLower().IndexOf("listview") >= 0)
				{
					IEnumerator enumerator2 = ((ListView)ctrl2).Columns.GetEnumerator();
					while (enumerator2.MoveNext())
					{
						ColumnHeader col_head = (ColumnHeader)enumerator2.Current;
						if (col_head.Text == oldt)
						{
							col_head.Text = newt;
						}
					}
				}
				this.ProcessControls(ctrl2, oldt, newt);
			}
		}
		/// <summary>
		/// Only ToolStripMenuItem entries are renamed, with recursion into their submenus; other
		/// item kinds are skipped. Any exception stops the walk and shows a message box.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
		{
			try
			{
				foreach (object obj in dropDownItems)
				{
					ToolStripMenuItem toolStripMenuItem = obj as ToolStripMenuItem;
					if (toolStripMenuItem != null)
					{
						if (toolStripMenuItem.Text == oldt)
						{
							toolStripMenuItem.Text = newt;
						}
						if (toolStripMenuItem.HasDropDownItems)
						{
							this.SetToolStripItems(toolStripMenuItem.DropDownItems, oldt, newt);
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		/// <summary>
		/// tip 0 reads the language saved in config/setari_curente.txt under the current directory
		/// and translates from the base column; any other tip translates directly from language
		/// oldL to newL.
		/// </summary>
		internal void setlanguage(int tip, string oldL, string newL)
		{
			if (tip == 0)
			{
				string text = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "setari_curente.txt";
				bool flag = File.Exists(text);
				if (flag)
				{
					StreamReader streamReader = File.OpenText(text);
					for (; ; )
					{
						string text2 = streamReader.ReadLine();
						bool flag2 = text2 == null;
						if (flag2)
						{
							break;
						}
						// The line must start with "Limbaj:" and be longer than 8 characters, so
						// at least two characters follow the colon; "Limbaj:\tengleza" yields
						// "engleza".
						bool flag3 = text2.IndexOf("Limbaj:") == 0 & text2.Length > 8;
						if (flag3)
						{
							this.limbaj = text2.Substring(7).Trim().Trim(new char[]
							{
								'\t'
							});
							bool flag4 = this.limbaj != "romana";
							if (flag4)
							{
								string text3 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt";
								bool flag5 = File.Exists(text3);
								if (flag5)
								{
									StreamReader streamReader2 = File.OpenText(text3);
									for (; ; )
									{
										string text4 = streamReader2.ReadLine();
										bool flag6 = text4 == null;
										if (flag6)
										{
											break;
										}
										string[] array = text4.Split(new char[]
										{
											'\t'
										});
										// limbaje.txt lines are number, tab, name; the first
										// matching name wins, and int.Parse throws if its number
										// column is not an integer.
										bool flag7 = array.Length > 1 && array[1] == this.limbaj;
										if (flag7)
										{
											this.index_limbaj = int.Parse(array[0]);
											break;
										}
									}
									streamReader2.Close();
								}
								string text5 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt";
								bool flag8 = this.index_limbaj > 0 && File.Exists(text5);
								if (flag8)
								{
									StreamReader streamReader3 = File.OpenText(text5);
									for (; ; )
									{
										string text6 = streamReader3.ReadLine();
										bool flag9 = text6 == null;
										if (flag9)
										{
											break;
										}
										string[] array2 = text6.Split(new char[]
										{
											'\t'
										});
										// meniu.txt column 3 holds the base text and column
										// index+3 the translation, e.g. index 2 reads column 5. A
										// line with too few columns is skipped.
										if (array2.Length > this.index_limbaj + 3)
										{
											if (array2.Length > this.index_limbaj + 3) this.ProcessControls(this, array2[3], array2[this.index_limbaj + 3]);
										}
									}
									streamReader3.Close();
								}
							}
						}
					}
					streamReader.Close();
				}
			}
			else
			{
				// Equal names skip all work. A line that matches oldL is never checked against
				// newL, and a later matching line overwrites an earlier one.
				bool flag10 = oldL != newL;
				if (flag10)
				{
					string text7 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt";
					bool flag11 = File.Exists(text7);
					if (flag11)
					{
						StreamReader streamReader4 = File.OpenText(text7);
						int num = -1;
						int num2 = -1;
						for (; ; )
						{
							string text8 = streamReader4.ReadLine();
							bool flag12 = text8 == null;
							if (flag12)
							{
								break;
							}
							string[] array3 = text8.Split(new char[]
							{
								'\t'
							});
							bool flag13 = array3.Length > 1 && array3[1] == oldL;
							if (flag13)
							{
								num = int.Parse(array3[0]);
							}
							else
							{
								bool flag14 = array3.Length > 1 && array3[1] == newL;
								if (flag14)
								{
									num2 = int.Parse(array3[0]);
								}
							}
						}
						streamReader4.Close();
						// Both languages must be found, or nothing is renamed.
						bool flag15 = num >= 0 && num2 >= 0;
						if (flag15)
						{
							string text9 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt";
							bool flag16 = File.Exists(text9);
							if (flag16)
							{
								StreamReader streamReader5 = File.OpenText(text9);
								for (; ; )
								{
									string text10 = streamReader5.ReadLine();
									bool flag17 = text10 == null;
									if (flag17)
									{
										break;
									}
									string[] array4 = text10.Split(new char[]
									{
										'\t'
									});
									// For example, num 1 and num2 2 need at least 6 columns;
									// column 4 text is then replaced by column 5 text.
									if (array4.Length > Math.Max(num, num2) + 3) this.ProcessControls(this, array4[num + 3], array4[num2 + 3]);
								}
								streamReader5.Close();
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Builds year-month-day by hand, padding month and day to two digits: month 3 and day 5
		/// give "-03-05". The year is not padded.
		/// </summary>
		internal string DateToStringMySQL(DateTime date)
		{
			return date.Year.ToString() + "-" + ((date.Month < 10) ? "0" : "") + date.Month.ToString() + "-" + ((date.Day < 10) ? "0" : "") + date.Day.ToString();
		}
		/// <summary>
		/// Takes the absolute value and splits it at one million. The upper part is multiplied by
		/// 3600 and the remainder divided by 10000 is multiplied by 60, then the sign is restored.
		/// For example, 45302500 gives 45*3600 + 30.25*60 = 163815. Parsing uses the current
		/// culture.
		/// </summary>
		internal double ll_s(string ll)
		{
			double num = double.Parse(ll);
			double num2 = (num >= 0.0) ? 1.0 : (-1.0);
			num = Math.Abs(num);
			double num3 = Math.Floor(num / 1000000.0);
			double num4 = (num - num3 * 1000000.0) / 10000.0;
			return num2 * (num3 * 3600.0 + num4 * 60.0);
		}
		/// <summary>
		/// Every close reason is cancelled the same way while closeok is 0, including closes
		/// started by code.
		/// </summary>
		private void dispaloc_gmap_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.closeok == 0)
			{
				MessageBox.Show("This form will be closed only from `Actiuni` forms when you disjoin the alarm from allocated car.");
				e.Cancel = true;
			}
		}

	}
}
