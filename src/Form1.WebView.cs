/*
 * Fills the dezarm grid from a tab-separated list inside an HTML-like text file and connects the
 * form to its WebView2 control. UpdateUI reads that file through the container rich text box when
 * its first argument is "1". runjava2 sends script to the page; it needs InitializeAsync to have
 * finished, since CoreWebView2 exists only after that, and InitializeAsync also routes the page's
 * web messages to receptiemesaj.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Windows.Forms;
using SELNODEX.Properties;
using Joaqs.UI;
using Microsoft.Web.WebView2.Core;
using MySQLDriverCS;
using System.Net.Sockets;
using System.Web;
using System.Web.UI.WebControls;

namespace SELNODEX
{
    public partial class Form1 : Form
    {
        private void UpdateUI(object[] arguments)
        {
            var se = (string)arguments[0];
            switch (se)
            {
                case "1":
                    dezarm.Rows.Clear();
                    dezarm.Visible = false;
                    container.LoadFile(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString()+ "dezarm.txt", RichTextBoxStreamType.PlainText);
                    // The +6 skips the six characters of the body start tag. If the tag is absent,
                    // no text is taken.
                    var bodyStart = container.Text.IndexOf("<body>");
                    // A br tag ends a row and the empty tag separates columns, so "a<>30<br>"
                    // gives one row, a, due 30 seconds from now.
                    var escape = bodyStart < 0 ? "" : container.Text.Substring(bodyStart + 6).Replace("</body></html>", "").Replace("<br>", "\n").Replace("<>", "\t");
                    if (escape.Length > 0)
                    {
                        var splt = escape.Split('\n');
                        for(int i = 0; i < splt.Length; i++)
                        {
                            var splt2 = splt[i].Split('\t');
                            // Only lines with exactly two fields become rows; the trailing empty
                            // line is skipped.
                            if(splt2.Length == 2)
                            {
                                dezarm.Visible = true;
                                // double.Parse throws if the second field is not a number.
                                dezarm.Rows.Add(splt2[0], DateTimeToString(DateTime.Now.AddSeconds(double.Parse(splt2[1]))));
                            }
                        }
                    }
                    if (dezarm.Rows.Count > 0)
                    {
                        // The height starts at 44, grows by 18 per row and stops at 206, so 3 rows
                        // give 98 and 9 or more rows give 206.
                        dezarm.Size = new Size(390, Math.Min(44 + 18 * dezarm.Rows.Count, 206));
                    }
                    break;
            }

        }

        


        public string runjava2(string function, string argument)
        {
            // The argument is stored in the page variable argsula, escaped for a single-quoted
            // string, and then the function is called with no arguments.
            var processed = "argsula='"+HttpUtility.JavaScriptStringEncode(argument)+"';"+function+"()";
            var ret = "pix";
            // The script is not awaited, so the returned text never holds its result.
            webView21.CoreWebView2.ExecuteScriptAsync(processed);
            return ret;
        }

        private void EnsureHttps(object sender, CoreWebView2NavigationStartingEventArgs args)
        {
            String uri = args.Uri;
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
                return;
            }
            // Initialization succeeded, so CoreWebView2 is available here.
            webView21.CoreWebView2.WebMessageReceived += receptiemesaj;
        }

        

    }
}
