// Stand-in for the WebView2 browser control (Microsoft.Web.WebView2), which needs the Edge
// runtime of Windows. A plain control: it keeps the address it is given and the scripts run in
// it, shows the address, and raises no events by itself.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2Environment { }

    public class CoreWebView2NavigationStartingEventArgs : EventArgs
    {
        public CoreWebView2NavigationStartingEventArgs(string uri) { Uri = uri; }

        public string Uri { get; }

        public bool Cancel { get; set; }
    }

    public class CoreWebView2WebMessageReceivedEventArgs : EventArgs
    {
        private readonly string message;

        public CoreWebView2WebMessageReceivedEventArgs(string message) { this.message = message; }

        public string TryGetWebMessageAsString() { return message; }
    }

    public class CoreWebView2
    {
        public List<string> Scripts { get; } = new List<string>();

        public event EventHandler<CoreWebView2WebMessageReceivedEventArgs> WebMessageReceived;

        /// <summary>
        /// Records the script and always gives "null", unlike WebView2, which runs the script in
        /// the page and gives its result as JSON.
        /// </summary>
        public Task<string> ExecuteScriptAsync(string script)
        {
            Scripts.Add(script);
            return Task.FromResult("null");
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class CoreWebView2CreationProperties { }

    public class WebView2 : Control, ISupportInitialize
    {
        private Uri source;

        public event EventHandler<CoreWebView2NavigationStartingEventArgs> NavigationStarting;

        public CoreWebView2 CoreWebView2 { get; private set; }

        public CoreWebView2CreationProperties CreationProperties { get; set; }

        public Color DefaultBackgroundColor { get; set; }

        public double ZoomFactor { get; set; } = 1;

        public Uri Source
        {
            get { return source; }
            set
            {
                // Only stores the address and repaints; WebView2 navigates to it.
                source = value;
                Invalidate();
            }
        }

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            if (CoreWebView2 == null) CoreWebView2 = new CoreWebView2();
            return Task.CompletedTask;
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawString(source?.ToString() ?? "", Font, SystemBrushes.ControlText, 4, 4);
        }
    }
}
