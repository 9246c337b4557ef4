/*
 * Holds the field declarations of the main window class: a System.Timers.Timer, shared XML node
 * references, the form's WinForms controls (buttons, list views with their column headers, a data
 * grid, tab pages, a menu strip and its items, an image list, rich text boxes, a flow panel and a
 * WebView2 browser), and a P/Invoke import of BitBlt from gdi32. None of these fields has an
 * initializer, so each one stays null until it is assigned, and every control must be created
 * before it is used. The XML fields are form-level state, so nodes created in one step stay
 * reachable from the next.
 */
using System;
using System.ComponentModel;
using System.Timers;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using System.Threading;
using Microsoft.Web.WebView2.Core;
using ControlInvoker = SELNODEX.ControlInvoker;
using ListView = System.Windows.Forms.ListView;


namespace SELNODEX
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread unless its
        /// SynchronizingObject is set, so a handler that touches any control on this form must
        /// marshal back to the UI thread first. Because the field is internal, other types in the
        /// same assembly can start, stop or retune it.
        /// </summary>
        internal System.Timers.Timer RefreshTimerD;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The short name resolves to SELNODEX.ControlInvoker through the alias among the using
        /// directives, so it cannot clash with a type of the same name from another imported
        /// namespace.
        /// </summary>
        private ControlInvoker controlInvoker;
        /// <summary>
        /// All nodes built with this document's CreateElement and CreateTextNode belong to it.
        /// Appending them to a different XmlDocument throws ArgumentException unless ImportNode is
        /// called first.
        /// </summary>
        XmlDocument xmldoc;
        XmlNode xmlnode;
        /// <summary>
        /// These element and text references keep their last assigned node between calls. Code that
        /// builds a fresh tree must reassign each one before appending through it, or the new child
        /// lands under a node from the earlier tree.
        /// </summary>
        XmlElement date, firme, firm, elemente; XmlText xmltext;
        XmlElement puncte, punct;
        XmlElement events, eventu;
        private Joaqs.UI.XpButton geofencing;
        private System.Windows.Forms.Label label2;
        private Joaqs.UI.XpButton button1;
        private Joaqs.UI.XpButton button2;
        private Joaqs.UI.XpButton button3;
        private Joaqs.UI.XpButton button4;
        private Joaqs.UI.XpButton button5;
        private Joaqs.UI.XpButton button6;
        private Joaqs.UI.XpButton xpButton1;
        private System.Windows.Forms.Label label3;
        private Joaqs.UI.XpComboBox harti;
        private Joaqs.UI.XpButton xpButton2;
        private Joaqs.UI.XpButton xpButton3;
        /// <summary>
        /// A ListView shows the columns of its ColumnHeader fields only when its View is Details;
        /// in the other views each item shows just its text.
        /// </summary>
        private System.Windows.Forms.ListView lst_tip;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private Joaqs.UI.XpButton xpButton4;
        private Joaqs.UI.XpButton xpButton5;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private Joaqs.UI.XpButton xpButton6;
        private System.Windows.Forms.ListView lst_ev;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private Joaqs.UI.XpButton xpButton7;
        private Joaqs.UI.XpButton xpButton8;
        private System.Windows.Forms.RichTextBox gtext;
        private Joaqs.UI.InputTextBox gmes;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private Joaqs.UI.XpButton xpButton9;
        private System.Windows.Forms.Label labelerr;
        private Joaqs.UI.XpButton xpButton10;
        private Joaqs.UI.XpButton xpButton11;
        private Joaqs.UI.XpButton xpButton12;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private Joaqs.UI.XpButton gmap;
        private System.Windows.Forms.ListView lst_geof;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private Joaqs.UI.XpButton xpButton13;
        private System.Windows.Forms.Panel pze;
        /// <summary>
        /// A TabPage becomes visible only after it is added to tabControl1.TabPages, so declaring
        /// the tabPage fields alone displays nothing.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private Joaqs.UI.XpButton xpButton14;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.ListView lst_gr;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private Joaqs.UI.XpButton xpButton15;
        private Joaqs.UI.XpButton xpButton16;
        private System.Windows.Forms.ListView lst_pr;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private Joaqs.UI.XpButton xpButton17;
        private Joaqs.UI.XpButton xpButton18;
        private Joaqs.UI.XpButton rutare;
        /// <summary>
        /// This field is internal, like pozs and container2 further down, so other classes in the
        /// assembly can read or fill it directly. Like every WinForms control, it must only be
        /// touched on the thread that created its handle.
        /// </summary>
        internal System.Windows.Forms.ListView igpss;
        private System.Windows.Forms.ColumnHeader columnHeader166;
        private System.Windows.Forms.ColumnHeader columnHeader167;
        private System.Windows.Forms.ColumnHeader columnHeader168;
        private System.Windows.Forms.ColumnHeader columnHeader169;
        private System.Windows.Forms.ColumnHeader columnHeader170;
        private System.Windows.Forms.ColumnHeader columnHeader182;
        private System.Windows.Forms.ColumnHeader columnHeader183;
        private System.Windows.Forms.ColumnHeader columnHeader184;
        private System.Windows.Forms.ColumnHeader columnHeader185;
        private System.Windows.Forms.ColumnHeader columnHeader186;
        private System.Windows.Forms.ColumnHeader columnHeader187;
        private System.Windows.Forms.ColumnHeader columnHeader188;
        private System.Windows.Forms.ColumnHeader columnHeader189;
        private System.Windows.Forms.ColumnHeader columnHeader190;
        private System.Windows.Forms.ColumnHeader columnHeader191;
        private System.Windows.Forms.ColumnHeader columnHeader192;
        private System.Windows.Forms.ColumnHeader columnHeader193;
        private System.Windows.Forms.ColumnHeader columnHeader194;
        private System.Windows.Forms.ColumnHeader columnHeader195;
        private System.Windows.Forms.ColumnHeader columnHeader196;
        private System.Windows.Forms.ColumnHeader columnHeader197;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        /// <summary>
        /// The two text-box columns declared next give this grid its cells, and each cell shows its
        /// value as text.
        /// </summary>
        private System.Windows.Forms.DataGridView dezarm;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        /// <summary>
        /// A ToolStripMenuItem appears only once it is added to menuStrip1.Items or to a parent
        /// item's DropDownItems, so the nesting of the menu fields below is set by those
        /// collections and not by the order of declaration.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem administrareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redenumireMasiniToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem grupuriToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem crearePuncteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem puncteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem grupuriDePuncteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem programeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem consumuriToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rapoarteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem routeOptimisationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem senzoriToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem temperaturaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sondaCombustibilToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contoareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem raportDeLucruToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem foiDeParcursToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vizitareLocalitatiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem regimDeMersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem activitatePeZoneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sintezeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vederiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem flashToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hartaGoogleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem obiecteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem googleEarthToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ruteGoogleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem capturiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preferinteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem limbajToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem romanaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englezaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem germanaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem utilizareProgramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem paginaWebToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem despreNoiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateProgramToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// A FlowLayoutPanel places its children in the order of its Controls collection, wrapping
        /// by default, so the order of Controls.Add calls decides where each child sits on screen.
        /// </summary>
        internal System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.ToolStripMenuItem zonaVizibilaHartaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem trackingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem grupuriDeZoneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem soferiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem evenimenteDeRaportatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mobilEyeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dispeceratToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem automateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem analogiciToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem graficeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sondaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem temperaturaToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem vitezaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem acceleratieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem digitaliToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem activitatePeClientiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem activitatePeProgrameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem conflicteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem traseeToolStripMenuItem;
        private System.Windows.Forms.Button showtb;
        private System.Windows.Forms.Button hidetb;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem culoriTrackingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem depasiriVitezaLegalaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ziuaAnterioaraToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ziuaCurentaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generaleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem arabaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem francezaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spaniolaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem foiFiscaleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oBDToolStripMenuItem;
        internal System.Windows.Forms.ListView pozs;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        internal System.Windows.Forms.RichTextBox container2;
        /// <summary>
        /// CoreWebView2 on this control stays null until EnsureCoreWebView2Async completes, so
        /// navigation or script calls through it must wait for that initialization. The Core
        /// namespace imported above supplies the CoreWebView2 types used with it.
        /// </summary>
        private Microsoft.Web.WebView2.WinForms.WebView2 webView21;
        /// <summary>
        /// Components added to this container are disposed together when the container's Dispose is
        /// called.
        /// </summary>
        private System.ComponentModel.IContainer components;

        

        /// <summary>
        /// Copies a width-by-height block of pixels from the source device context, starting at
        /// (nXSrc, nYSrc), to the destination context at (nXDest, nYDest). dwRop picks the raster
        /// operation; for example, SRCCOPY (0x00CC0020) copies source pixels unchanged. The call
        /// returns false on failure, and because SetLastError is not set on this import,
        /// Marshal.GetLastWin32Error does not give the cause. The caller obtains both handles, for
        /// example from Graphics.GetHdc, and must release them with ReleaseHdc, or the Graphics
        /// stays locked.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool BitBlt(IntPtr hdcDest, // handle to destination DC
            int nXDest,  // x-coord of destination upper-left corner
            int nYDest,  // y-coord of destination upper-left corner
            int nWidth,  // width of destination rectangle
            int nHeight, // height of destination rectangle
            IntPtr hdcSrc,  // handle to source DC
            int nXSrc,   // x-coordinate of source upper-left corner
            int nYSrc,   // y-coordinate of source upper-left corner
            int dwRop);
    }
}
