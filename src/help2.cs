/*
 * Builds only its layout, a browser below a hidden Day-by-Day button; nothing here attaches a
 * handler or starts the browser core, and the page address and both lists stay unset until
 * something assigns them.
 */
using System;
using System.Windows.Forms;

namespace SELNODEX
{
	/// <summary>
	/// Plain page viewer. points_list and points_car are the lists of the window that opened it.
	/// </summary>
	public class help2 : System.Windows.Forms.Form
	{
		internal Microsoft.Web.WebView2.WinForms.WebView2 webView21;
		internal Joaqs.UI.XpButton xpButton45;
		internal ListView points_list = null;
		internal ListView points_car = null;
		private System.ComponentModel.Container components = null;

		public help2()
		{
			InitializeComponent();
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
			this.xpButton45 = new Joaqs.UI.XpButton();
			this.webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
			((System.ComponentModel.ISupportInitialize)(this.webView21)).BeginInit();
			this.SuspendLayout();
			// 
			// xpButton45
			// 
			this.xpButton45.Location = new System.Drawing.Point(2, 2);
			this.xpButton45.Name = "xpButton45";
			this.xpButton45.Size = new System.Drawing.Size(75, 24);
			this.xpButton45.TabIndex = 0;
			this.xpButton45.Text = "Day-by-Day";
			this.xpButton45.Visible = false;
			// 
			// webView21
			// 
			this.webView21.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.webView21.CreationProperties = null;
			this.webView21.DefaultBackgroundColor = System.Drawing.Color.White;
			this.webView21.Location = new System.Drawing.Point(0, 28);
			this.webView21.Name = "webView21";
			this.webView21.Size = new System.Drawing.Size(992, 645);
			this.webView21.TabIndex = 1;
			this.webView21.ZoomFactor = 1D;
			// 
			// help2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(992, 673);
			this.Controls.Add(this.webView21);
			this.Controls.Add(this.xpButton45);
			this.Name = "help2";
			this.Text = "Raport";
			((System.ComponentModel.ISupportInitialize)(this.webView21)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
