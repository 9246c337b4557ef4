/*
 * Declares the fields of a Windows Forms window: an XML document with separate node, element and
 * text references, a Shockwave Flash ActiveX control, and combo boxes, list boxes, list views,
 * buttons and labels. It also imports the GDI BitBlt function for copying blocks of pixels between
 * device contexts. The class is partial, so its other declarations share these fields.
 */
using System;
using System.Windows.Forms;

namespace SELNODEX
{
	public partial class geof_centrale : System.Windows.Forms.Form
	{
		/// <summary>
		/// XmlElement and XmlText nodes belong to the XmlDocument that created them, and cannot be
		/// inserted into another document without first being imported.
		/// </summary>
		private System.Xml.XmlDocument xmldoc;
		private System.Xml.XmlNode xmlnode;
		private System.Xml.XmlElement date;
		private System.Xml.XmlElement firme;
		private System.Xml.XmlElement firm;
		private System.Xml.XmlElement elemente;
		private System.Xml.XmlText xmltext;
		private System.Windows.Forms.Panel panel1;
        private AxShockwaveFlashObjects.AxShockwaveFlash axShockwaveFlash1;
        /// <summary>
        /// These combo boxes and list views are internal rather than private, so other code in the
        /// same assembly can read and change them.
        /// </summary>
        internal System.Windows.Forms.ComboBox cbx_geof;
		internal System.Windows.Forms.ComboBox cbx_harta;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private Joaqs.UI.XpButton preview;
		private Joaqs.UI.XpButton save;
		private Joaqs.UI.XpButton delete;
		private System.Windows.Forms.ListBox lst_masini;
		private System.Windows.Forms.Label label3;
		internal System.Windows.Forms.ComboBox cbx_masina;
		private Joaqs.UI.XpButton add;
		private Joaqs.UI.XpButton del;
		private Joaqs.UI.XpButton load;
		private Joaqs.UI.XpButton close;
		private Joaqs.UI.XpButton xpButton1;
		private Joaqs.UI.XpButton xpButton2;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		internal System.Windows.Forms.ListView lst_tip;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.Label label6;
		internal System.Windows.Forms.ListView lst_grup;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		private System.Windows.Forms.ColumnHeader columnHeader13;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		internal System.Windows.Forms.ListView lst_prog;
		private System.Windows.Forms.ColumnHeader columnHeader14;
		private System.Windows.Forms.ColumnHeader columnHeader15;
		private Joaqs.UI.XpButton xpButton7;
		private Joaqs.UI.XpButton xpButton8;
		private Joaqs.UI.XpButton xpButton9;
		private System.Windows.Forms.CheckBox checkBox1;
		private Joaqs.UI.XpButton xpButton3;
		private Joaqs.UI.XpButton xpButton4;

        /// <summary>
        /// BitBlt copies an nWidth by nHeight pixel rectangle from hdcSrc at (nXSrc, nYSrc) to
        /// hdcDest at (nXDest, nYDest), combined by the raster operation dwRop. It returns false on
        /// failure, and both handles must be valid device contexts that the caller obtains and
        /// releases.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        static extern bool BitBlt(
            IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight,
            IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop
        );
    }
}
