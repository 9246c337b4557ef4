/*
 * Shows a page in a browser control and links it to the program both ways. After the constructor's
 * unawaited InitializeAsync has created the browser core, each string the page posts is handed to
 * a new PopulateClass2 built on this window, and runjava sends script back into the page.
 * index_limbaj copies the main window's value once, at construction, and stays 0 when there is no
 * main window.
 */
using System;
using System.Web;
using System.Windows.Forms;

namespace SELNODEX
{
	/// <summary>
	/// Page viewer. The page's messages go to PopulateClass2; parinte1 is the main window and
	/// parinte2 the group window whose zone the page edits, either may be null.
	/// </summary>
	public class help : System.Windows.Forms.Form
	{
		internal Joaqs.UI.XpButton xpButton1;
		internal Joaqs.UI.XpButton xpButton2;
		internal Microsoft.Web.WebView2.WinForms.WebView2 webView21;
		internal Form1 parinte1 = null;
		internal EditGroup parinte2 = null;
		internal RichTextBox container = new RichTextBox();
		internal string argumente_vizualizare = "";
		internal int index_limbaj = 0;
		private System.ComponentModel.Container components = null;

		public help(Form1 parinte1, EditGroup parinte2)
		{
			this.parinte1 = parinte1;
			this.parinte2 = parinte2;
			InitializeComponent();
			if (parinte1 != null) index_limbaj = parinte1.index_limbaj;
			// This call is not awaited, so the constructor returns before CoreWebView2 exists, and
			// runjava called that early meets a null CoreWebView2.
			InitializeAsync();
		}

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
		private void InitializeComponent()
		{
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.xpButton2 = new Joaqs.UI.XpButton();
			this.webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
			((System.ComponentModel.ISupportInitialize)(this.webView21)).BeginInit();
			this.SuspendLayout();
			// 
			// xpButton1
			// 
			this.xpButton1.Location = new System.Drawing.Point(2, 2);
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(75, 24);
			this.xpButton1.TabIndex = 0;
			this.xpButton1.Text = "Inapoi";
			// 
			// xpButton2
			// 
			this.xpButton2.Location = new System.Drawing.Point(79, 2);
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(75, 24);
			this.xpButton2.TabIndex = 1;
			this.xpButton2.Text = "Inainte";
			// 
			// webView21
			// 
			this.webView21.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.webView21.CreationProperties = null;
			this.webView21.DefaultBackgroundColor = System.Drawing.Color.White;
			this.webView21.Location = new System.Drawing.Point(0, 28);
			this.webView21.Name = "webView21";
			this.webView21.Size = new System.Drawing.Size(992, 645);
			this.webView21.TabIndex = 2;
			this.webView21.ZoomFactor = 1D;
			// 
			// help
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(992, 673);
			this.Controls.Add(this.webView21);
			this.Controls.Add(this.xpButton2);
			this.Controls.Add(this.xpButton1);
			this.Name = "help";
			this.Text = "Help";
			((System.ComponentModel.ISupportInitialize)(this.webView21)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// These pass-throughs dereference parinte1 on every call, so on a window built with a null
		/// parinte1 they throw NullReferenceException.
		/// </summary>
		internal double abatere_limita { get { return parinte1.abatere_limita; } }
		internal double stationare_limita { get { return parinte1.stationare_limita; } }
		internal string DateToStringMySQL(DateTime date) { return parinte1.DateToStringMySQL(date); }
		internal double ll_s(string ll) { return parinte1.ll_s(ll); }
		internal string setpagelang(string textul, int indlim) { return parinte1.setpagelang(textul, indlim); }

		/// <summary>
		/// Sets the page-global argsula and calls the named page function, as Form1.runjava2 does;
		/// the script is not awaited, so the result is always "pix".
		/// </summary>
		public string runjava(string function, string argument)
		{
			// argument is escaped for a single-quoted script string, while function is pasted as
			// it stands, so runjava("putold", "1,2") sends argsula='1,2';putold().
			webView21.CoreWebView2.ExecuteScriptAsync("argsula='"+HttpUtility.JavaScriptStringEncode(argument)+"';"+function+"()");
			return "pix";
		}

		private async void InitializeAsync()
		{
			try
			{
				await webView21.EnsureCoreWebView2Async(null);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				// When the browser fails to start, the message handler is never attached, so
				// messages from the page are then dropped.
				return;
			}
			webView21.CoreWebView2.WebMessageReceived += receptiemesaj;
		}

		private void receptiemesaj(object sender, Microsoft.Web.WebView2.Core.CoreWebView2WebMessageReceivedEventArgs args)
		{
			// A new PopulateClass2 is made for each message, so it keeps no state between
			// messages.
			new PopulateClass2(this).PopulateWindow(args.TryGetWebMessageAsString());
		}
	}
}
