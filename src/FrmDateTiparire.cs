/*
 * Shows a print-setup dialog and prints the rows of a caller-supplied ListView as a paged table
 * with a fixed header, a title, an optional block of labelled values and a page-number footer. The
 * caller sets ListaInregistrari and the fields titlu, lungimi, alinieri, altedate and h before
 * showing the form. Load fills the printer, paper and orientation lists and creates the brushes,
 * pens and default fonts. The fonts are kept on the Format tab's labels, and the font buttons
 * change them. Print or View drives printDocument: BeginPrint computes page size, rows per page
 * and column geometry once, then PrintPage draws one page per call and advances pagina. The
 * constructor also translates control texts from tab-separated files under a config folder.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using Joaqs.UI;

namespace SELNODEX
{
	/// <summary>
	/// Summary description for FrmDateTiparire.
	/// </summary>
	public class FrmDateTiparire : System.Windows.Forms.Form
	{
		private Joaqs.UI.XpButton btnInchide;
		private Joaqs.UI.XpButton btnTipareste;
		internal System.Drawing.Printing.PrintDocument printDocument;
		private Joaqs.UI.XpButton btnVizualizare;
		private System.Windows.Forms.Label lblCopii;
		private System.Windows.Forms.TextBox tbxCopii;
		private System.Windows.Forms.ComboBox cbxImprimante;
		private System.Windows.Forms.ComboBox cbxDimensiuniPagina;
		private System.Windows.Forms.Label lblFormat;
		private System.Windows.Forms.Label lblImprimante;
		private System.Windows.Forms.Label lblOrientare;
		private System.Windows.Forms.ComboBox cbxOrientare;
		private System.Windows.Forms.TabControl tbcConfiguratie;
		private System.Windows.Forms.TabPage tbpDate;
		private System.Windows.Forms.TabPage tbpImprimanta;
		private System.Windows.Forms.ListView lstColoane;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.FontDialog fontDialog;
		private Joaqs.UI.XpButton btnFontSubsol;
		private Joaqs.UI.XpButton btnFontCelule;
		private Joaqs.UI.XpButton btnFontCapTabel;
		private Joaqs.UI.XpButton btnFontTitlu;
		private Joaqs.UI.XpButton btnFontAntet;
		internal System.Windows.Forms.Label lblFontCapTabel;
		internal System.Windows.Forms.Label lblFontTitlu;
		internal System.Windows.Forms.Label lblFontAntet;
		private System.Windows.Forms.TabPage tbpFormat;
		internal System.Windows.Forms.Label lblFontSubsol;
		internal System.Windows.Forms.Label lblFontCelule;
		/// <summary>
		/// Language name read from the "Limbaj:" line of setari_curente.txt; the value "romana"
		/// leaves the control texts untouched.
		/// </summary>
		internal string limbaj="romana";
		/// <summary>
		/// Row index of the language in limbaje.txt; the start-up translation runs only when this
		/// is above 0.
		/// </summary>
		internal int index_limbaj=0;

		/// <summary>
		/// Source of the printed columns and rows; BeginPrint and PrintPage read it directly, so it
		/// must be set through ListaInregistrari before printing or previewing.
		/// </summary>
		private System.Windows.Forms.ListView lstInregistrari = null;
		/// <summary>
		/// Drawn under the fixed header on every page and used as the print job's document name.
		/// </summary>
		internal string titlu = "";
		/// <summary>
		/// Fixed widths as "column,length" pairs joined by ';', each length multiplied by 7; for
		/// example "0,20;3,10" makes column 0 140 units wide and column 3 70 units wide.
		/// </summary>
		internal string lungimi = "";
		/// <summary>
		/// Alignments as "column,letter" pairs joined by ';'; "L" gives left (Near), any other
		/// letter right (Far), and unlisted columns stay centered.
		/// </summary>
		internal string alinieri = "";
		/// <summary>
		/// Values joined by ';' whose first element picks a labelled block (pvcabina,
		/// bonconsumabil, boncarburant or situatieconsumabile) and whose later elements fill its
		/// values in order.
		/// </summary>
		internal string altedate = "";
		/// <summary>
		/// Height of a table row in cell-font lines; it scales row height in PrintPage and divides
		/// the usable height in BeginPrint, so 0 makes BeginPrint throw a division by zero.
		/// </summary>
		internal int h = 1;


		/// <summary>
		/// Width of each column, filled by BeginPrint from lungimi or an equal share of the free
		/// width.
		/// </summary>
		private int[] latimiColoana = null;
		/// <summary>
		/// Left offset of each column from the table's left edge, one slot longer than the column
		/// count; the last slot is the whole table width.
		/// </summary>
		private int[] distante = null;
		/// <summary>
		/// Rows that fit on one page, computed in BeginPrint.
		/// </summary>
		private int liniiPePagina = 0;
		/// <summary>
		/// Zero-based number of the page PrintPage draws next; reset in Load and BeginPrint so each
		/// print or preview starts at the first row.
		/// </summary>
		private int pagina = 0;
		/// <summary>
		/// Paper width and height with landscape already applied, so both always describe the page
		/// as printed.
		/// </summary>
		private int latimePagina = 0;
		private int inaltimePagina = 0;

		/// <summary>
		/// Brushes, pens and the title format are created in Load and used only by PrintPage, so
		/// printing relies on Load having run.
		/// </summary>
		private System.Drawing.Brush brsAlb = null;
		private System.Drawing.Brush brsNegru = null;
		private System.Drawing.Brush brsGri = null;
		private System.Drawing.Pen penAlb = null;
		private System.Drawing.Pen penNegru = null;
		/// <summary>
		/// Shared format for the header, title, footer and the labelled block; PrintPage changes
		/// its alignment inside the block and sets it back to Center afterwards.
		/// </summary>
		private System.Drawing.StringFormat formatTextTitlu = null;
		/// <summary>
		/// One format per column, rebuilt in BeginPrint with centered, single-line,
		/// ellipsis-trimmed text.
		/// </summary>
		private System.Drawing.StringFormat[] formatText = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmDateTiparire()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent because the translation matches controls by the texts
			// the designer has just set.
			setlanguage(0,"","");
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
			this.btnInchide = new Joaqs.UI.XpButton();
			this.btnTipareste = new Joaqs.UI.XpButton();
			this.lblImprimante = new System.Windows.Forms.Label();
			this.cbxImprimante = new System.Windows.Forms.ComboBox();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.btnVizualizare = new Joaqs.UI.XpButton();
			this.lblCopii = new System.Windows.Forms.Label();
			this.tbxCopii = new System.Windows.Forms.TextBox();
			this.cbxDimensiuniPagina = new System.Windows.Forms.ComboBox();
			this.lblFormat = new System.Windows.Forms.Label();
			this.lblOrientare = new System.Windows.Forms.Label();
			this.cbxOrientare = new System.Windows.Forms.ComboBox();
			this.tbcConfiguratie = new System.Windows.Forms.TabControl();
			this.tbpDate = new System.Windows.Forms.TabPage();
			this.lstColoane = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.tbpFormat = new System.Windows.Forms.TabPage();
			this.btnFontSubsol = new Joaqs.UI.XpButton();
			this.btnFontCelule = new Joaqs.UI.XpButton();
			this.btnFontCapTabel = new Joaqs.UI.XpButton();
			this.btnFontTitlu = new Joaqs.UI.XpButton();
			this.btnFontAntet = new Joaqs.UI.XpButton();
			this.lblFontSubsol = new System.Windows.Forms.Label();
			this.lblFontCelule = new System.Windows.Forms.Label();
			this.lblFontCapTabel = new System.Windows.Forms.Label();
			this.lblFontTitlu = new System.Windows.Forms.Label();
			this.lblFontAntet = new System.Windows.Forms.Label();
			this.tbpImprimanta = new System.Windows.Forms.TabPage();
			this.fontDialog = new System.Windows.Forms.FontDialog();
			this.tbcConfiguratie.SuspendLayout();
			this.tbpDate.SuspendLayout();
			this.tbpFormat.SuspendLayout();
			this.tbpImprimanta.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnInchide
			// 
			this.btnInchide.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnInchide.ForeColor = System.Drawing.Color.Black;
			this.btnInchide.Location = new System.Drawing.Point(180, 208);
			this.btnInchide.Name = "btnInchide";
			this.btnInchide.Size = new System.Drawing.Size(75, 23);
			this.btnInchide.TabIndex = 6;
			this.btnInchide.Text = "&Close";
			// 
			// btnTipareste
			// 
			this.btnTipareste.ForeColor = System.Drawing.Color.Black;
			this.btnTipareste.Location = new System.Drawing.Point(100, 208);
			this.btnTipareste.Name = "btnTipareste";
			this.btnTipareste.Size = new System.Drawing.Size(75, 23);
			this.btnTipareste.TabIndex = 5;
			this.btnTipareste.Text = "&Print";
			this.btnTipareste.Click += new System.EventHandler(this.btnTipareste_Click);
			// 
			// lblImprimante
			// 
			this.lblImprimante.Location = new System.Drawing.Point(8, 40);
			this.lblImprimante.Name = "lblImprimante";
			this.lblImprimante.Size = new System.Drawing.Size(72, 15);
			this.lblImprimante.TabIndex = 3;
			this.lblImprimante.Text = "Printer";
			// 
			// cbxImprimante
			// 
			this.cbxImprimante.BackColor = System.Drawing.Color.PapayaWhip;
			this.cbxImprimante.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxImprimante.DropDownWidth = 300;
			this.cbxImprimante.ForeColor = System.Drawing.Color.Black;
			this.cbxImprimante.Location = new System.Drawing.Point(88, 40);
			this.cbxImprimante.Name = "cbxImprimante";
			this.cbxImprimante.Size = new System.Drawing.Size(150, 21);
			this.cbxImprimante.TabIndex = 0;
			this.cbxImprimante.SelectedIndexChanged += new System.EventHandler(this.cbxImprimante_SelectedIndexChanged);
			// 
			// printDocument
			// 
			this.printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_BeginPrint);
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// btnVizualizare
			// 
			this.btnVizualizare.ForeColor = System.Drawing.Color.Black;
			this.btnVizualizare.Location = new System.Drawing.Point(20, 208);
			this.btnVizualizare.Name = "btnVizualizare";
			this.btnVizualizare.Size = new System.Drawing.Size(75, 23);
			this.btnVizualizare.TabIndex = 4;
			this.btnVizualizare.Text = "&View";
			this.btnVizualizare.Click += new System.EventHandler(this.btnVizualizare_Click);
			// 
			// lblCopii
			// 
			this.lblCopii.Location = new System.Drawing.Point(8, 112);
			this.lblCopii.Name = "lblCopii";
			this.lblCopii.Size = new System.Drawing.Size(72, 15);
			this.lblCopii.TabIndex = 5;
			this.lblCopii.Text = "&Copies";
			// 
			// tbxCopii
			// 
			this.tbxCopii.BackColor = System.Drawing.Color.PapayaWhip;
			this.tbxCopii.ForeColor = System.Drawing.Color.Black;
			this.tbxCopii.Location = new System.Drawing.Point(88, 112);
			this.tbxCopii.Name = "tbxCopii";
			this.tbxCopii.Size = new System.Drawing.Size(30, 20);
			this.tbxCopii.TabIndex = 3;
			this.tbxCopii.Text = "1";
			this.tbxCopii.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// cbxDimensiuniPagina
			// 
			this.cbxDimensiuniPagina.BackColor = System.Drawing.Color.PapayaWhip;
			this.cbxDimensiuniPagina.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxDimensiuniPagina.ForeColor = System.Drawing.Color.Black;
			this.cbxDimensiuniPagina.Location = new System.Drawing.Point(88, 64);
			this.cbxDimensiuniPagina.Name = "cbxDimensiuniPagina";
			this.cbxDimensiuniPagina.Size = new System.Drawing.Size(150, 21);
			this.cbxDimensiuniPagina.TabIndex = 1;
			this.cbxDimensiuniPagina.SelectedIndexChanged += new System.EventHandler(this.cbxDimensiuniPagina_SelectedIndexChanged);
			// 
			// lblFormat
			// 
			this.lblFormat.Location = new System.Drawing.Point(8, 64);
			this.lblFormat.Name = "lblFormat";
			this.lblFormat.Size = new System.Drawing.Size(72, 15);
			this.lblFormat.TabIndex = 8;
			this.lblFormat.Text = "&Format";
			// 
			// lblOrientare
			// 
			this.lblOrientare.Location = new System.Drawing.Point(8, 88);
			this.lblOrientare.Name = "lblOrientare";
			this.lblOrientare.Size = new System.Drawing.Size(72, 15);
			this.lblOrientare.TabIndex = 9;
			this.lblOrientare.Text = "&Orientation";
			// 
			// cbxOrientare
			// 
			this.cbxOrientare.BackColor = System.Drawing.Color.PapayaWhip;
			this.cbxOrientare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxOrientare.ForeColor = System.Drawing.Color.Black;
			this.cbxOrientare.Location = new System.Drawing.Point(88, 88);
			this.cbxOrientare.Name = "cbxOrientare";
			this.cbxOrientare.Size = new System.Drawing.Size(150, 21);
			this.cbxOrientare.TabIndex = 2;
			this.cbxOrientare.SelectedIndexChanged += new System.EventHandler(this.cbxOrientare_SelectedIndexChanged);
			// 
			// tbcConfiguratie
			// 
			this.tbcConfiguratie.Controls.Add(this.tbpDate);
			this.tbcConfiguratie.Controls.Add(this.tbpFormat);
			this.tbcConfiguratie.Controls.Add(this.tbpImprimanta);
			this.tbcConfiguratie.Location = new System.Drawing.Point(8, 8);
			this.tbcConfiguratie.Name = "tbcConfiguratie";
			this.tbcConfiguratie.SelectedIndex = 0;
			this.tbcConfiguratie.Size = new System.Drawing.Size(256, 192);
			this.tbcConfiguratie.TabIndex = 10;
			// 
			// tbpDate
			// 
			this.tbpDate.Controls.Add(this.lstColoane);
			this.tbpDate.Location = new System.Drawing.Point(4, 22);
			this.tbpDate.Name = "tbpDate";
			this.tbpDate.Size = new System.Drawing.Size(248, 166);
			this.tbpDate.TabIndex = 0;
			this.tbpDate.Text = "Data";
			// 
			// lstColoane
			// 
			this.lstColoane.BackColor = System.Drawing.Color.PapayaWhip;
			this.lstColoane.CheckBoxes = true;
			this.lstColoane.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.columnHeader1});
			this.lstColoane.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstColoane.ForeColor = System.Drawing.Color.Black;
			this.lstColoane.Location = new System.Drawing.Point(0, 0);
			this.lstColoane.Name = "lstColoane";
			this.lstColoane.Size = new System.Drawing.Size(248, 166);
			this.lstColoane.TabIndex = 0;
			this.lstColoane.UseCompatibleStateImageBehavior = false;
			this.lstColoane.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Column";
			this.columnHeader1.Width = 150;
			// 
			// tbpFormat
			// 
			this.tbpFormat.BackColor = System.Drawing.Color.LightGray;
			this.tbpFormat.Controls.Add(this.btnFontSubsol);
			this.tbpFormat.Controls.Add(this.btnFontCelule);
			this.tbpFormat.Controls.Add(this.btnFontCapTabel);
			this.tbpFormat.Controls.Add(this.btnFontTitlu);
			this.tbpFormat.Controls.Add(this.btnFontAntet);
			this.tbpFormat.Controls.Add(this.lblFontSubsol);
			this.tbpFormat.Controls.Add(this.lblFontCelule);
			this.tbpFormat.Controls.Add(this.lblFontCapTabel);
			this.tbpFormat.Controls.Add(this.lblFontTitlu);
			this.tbpFormat.Controls.Add(this.lblFontAntet);
			this.tbpFormat.ForeColor = System.Drawing.Color.Black;
			this.tbpFormat.Location = new System.Drawing.Point(4, 22);
			this.tbpFormat.Name = "tbpFormat";
			this.tbpFormat.Size = new System.Drawing.Size(248, 166);
			this.tbpFormat.TabIndex = 1;
			this.tbpFormat.Text = "Format";
			// 
			// btnFontSubsol
			// 
			this.btnFontSubsol.Location = new System.Drawing.Point(160, 136);
			this.btnFontSubsol.Name = "btnFontSubsol";
			this.btnFontSubsol.Size = new System.Drawing.Size(48, 23);
			this.btnFontSubsol.TabIndex = 13;
			this.btnFontSubsol.Text = "Select";
			this.btnFontSubsol.Click += new System.EventHandler(this.btnFontSubsol_Click);
			// 
			// btnFontCelule
			// 
			this.btnFontCelule.Location = new System.Drawing.Point(160, 104);
			this.btnFontCelule.Name = "btnFontCelule";
			this.btnFontCelule.Size = new System.Drawing.Size(48, 23);
			this.btnFontCelule.TabIndex = 12;
			this.btnFontCelule.Text = "Select";
			this.btnFontCelule.Click += new System.EventHandler(this.btnFontCelule_Click);
			// 
			// btnFontCapTabel
			// 
			this.btnFontCapTabel.Location = new System.Drawing.Point(160, 72);
			this.btnFontCapTabel.Name = "btnFontCapTabel";
			this.btnFontCapTabel.Size = new System.Drawing.Size(48, 23);
			this.btnFontCapTabel.TabIndex = 11;
			this.btnFontCapTabel.Text = "Select";
			this.btnFontCapTabel.Click += new System.EventHandler(this.btnFontCapTabel_Click);
			// 
			// btnFontTitlu
			// 
			this.btnFontTitlu.Location = new System.Drawing.Point(160, 40);
			this.btnFontTitlu.Name = "btnFontTitlu";
			this.btnFontTitlu.Size = new System.Drawing.Size(48, 23);
			this.btnFontTitlu.TabIndex = 10;
			this.btnFontTitlu.Text = "Select";
			this.btnFontTitlu.Click += new System.EventHandler(this.btnFontTitlu_Click);
			// 
			// btnFontAntet
			// 
			this.btnFontAntet.Location = new System.Drawing.Point(160, 8);
			this.btnFontAntet.Name = "btnFontAntet";
			this.btnFontAntet.Size = new System.Drawing.Size(48, 23);
			this.btnFontAntet.TabIndex = 9;
			this.btnFontAntet.Text = "Select";
			this.btnFontAntet.Click += new System.EventHandler(this.btnAlegeFontAntet_Click);
			// 
			// lblFontSubsol
			// 
			this.lblFontSubsol.Location = new System.Drawing.Point(32, 136);
			this.lblFontSubsol.Name = "lblFontSubsol";
			this.lblFontSubsol.Size = new System.Drawing.Size(120, 23);
			this.lblFontSubsol.TabIndex = 8;
			this.lblFontSubsol.Text = "&Footer";
			this.lblFontSubsol.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblFontCelule
			// 
			this.lblFontCelule.Location = new System.Drawing.Point(32, 104);
			this.lblFontCelule.Name = "lblFontCelule";
			this.lblFontCelule.Size = new System.Drawing.Size(120, 23);
			this.lblFontCelule.TabIndex = 7;
			this.lblFontCelule.Text = "C&ell";
			this.lblFontCelule.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblFontCapTabel
			// 
			this.lblFontCapTabel.Location = new System.Drawing.Point(32, 72);
			this.lblFontCapTabel.Name = "lblFontCapTabel";
			this.lblFontCapTabel.Size = new System.Drawing.Size(120, 23);
			this.lblFontCapTabel.TabIndex = 6;
			this.lblFontCapTabel.Text = "&Column header";
			this.lblFontCapTabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblFontTitlu
			// 
			this.lblFontTitlu.Location = new System.Drawing.Point(32, 40);
			this.lblFontTitlu.Name = "lblFontTitlu";
			this.lblFontTitlu.Size = new System.Drawing.Size(120, 23);
			this.lblFontTitlu.TabIndex = 5;
			this.lblFontTitlu.Text = "&Title";
			// 
			// lblFontAntet
			// 
			this.lblFontAntet.Location = new System.Drawing.Point(32, 8);
			this.lblFontAntet.Name = "lblFontAntet";
			this.lblFontAntet.Size = new System.Drawing.Size(120, 23);
			this.lblFontAntet.TabIndex = 4;
			this.lblFontAntet.Text = "&Header";
			this.lblFontAntet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbpImprimanta
			// 
			this.tbpImprimanta.BackColor = System.Drawing.Color.LightGray;
			this.tbpImprimanta.Controls.Add(this.cbxOrientare);
			this.tbpImprimanta.Controls.Add(this.lblOrientare);
			this.tbpImprimanta.Controls.Add(this.lblFormat);
			this.tbpImprimanta.Controls.Add(this.cbxDimensiuniPagina);
			this.tbpImprimanta.Controls.Add(this.tbxCopii);
			this.tbpImprimanta.Controls.Add(this.lblCopii);
			this.tbpImprimanta.Controls.Add(this.lblImprimante);
			this.tbpImprimanta.Controls.Add(this.cbxImprimante);
			this.tbpImprimanta.Location = new System.Drawing.Point(4, 22);
			this.tbpImprimanta.Name = "tbpImprimanta";
			this.tbpImprimanta.Size = new System.Drawing.Size(248, 166);
			this.tbpImprimanta.TabIndex = 2;
			this.tbpImprimanta.Text = "Printer";
			// 
			// FrmDateTiparire
			// 
			this.AcceptButton = this.btnTipareste;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.CancelButton = this.btnInchide;
			this.ClientSize = new System.Drawing.Size(274, 239);
			this.Controls.Add(this.tbcConfiguratie);
			this.Controls.Add(this.btnVizualizare);
			this.Controls.Add(this.btnTipareste);
			this.Controls.Add(this.btnInchide);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmDateTiparire";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Date tiparire";
			this.Load += new System.EventHandler(this.FrmDateTiparire_Load);
			this.tbcConfiguratie.ResumeLayout(false);
			this.tbpDate.ResumeLayout(false);
			this.tbpFormat.ResumeLayout(false);
			this.tbpImprimanta.ResumeLayout(false);
			this.tbpImprimanta.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Recursively replaces every text exactly equal to oldt with newt on ctrl, each nested
		/// control, MenuStrip items and ListView column headers; partial matches are left alone.
		/// </summary>
		public void ProcessControls(Control ctrl, string oldt, string newt)
		{
			if (ctrl.Text == oldt) ctrl.Text=newt;
			foreach(Control c_ in ctrl.Controls)
			{
				if(c_.Text == oldt) c_.Text=newt;

				// Controls are recognised by their lowercase full type name, so any type whose
				// name contains "menustrip" is cast to MenuStrip.
				if (c_.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
				{
					SetToolStripItems(((MenuStrip)c_).Items, oldt, newt);
				}
				if (c_.GetType().ToString().ToLower().IndexOf("listview")>=0)
				{
					foreach(ColumnHeader li_ in ((ListView)c_).Columns)
					{
						if(li_.Text == oldt) li_.Text=newt;
					}
				}
				// Recursing into the child re-checks its own text first, which finds nothing more
				// once it has already been replaced.
				ProcessControls(c_, oldt, newt);
			}
		}

		/// <summary>
		/// Walks a menu item tree and renames items whose text equals oldt.
		/// </summary>
		private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
		{
			ToolStripMenuItem tool;			

			try{
				foreach (object obj in dropDownItems)
				{
					// Items that are not ToolStripMenuItem, such as separators, give null here and
					// are skipped together with anything below them.
					tool = obj as ToolStripMenuItem;

					if (tool != null)
					{
						if(tool.Text == oldt) tool.Text=newt;

						if (tool.HasDropDownItems)
						{							
							SetToolStripItems(tool.DropDownItems, oldt, newt);
						}
					}
				}
			}
			catch(Exception ex){
				// Any exception during the walk is shown in a message box and not passed to the
				// caller, so the remaining items stay unrenamed.
				System.Windows.Forms.MessageBox.Show(ex.Message,"SetToolStripItems", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// With tip 0 it reads the current language from the settings file and translates from
		/// column 3 of meniu.txt to that language's column; any other tip translates from the oldL
		/// column to the newL column. All files are looked up under "config" in the current working
		/// directory, and a missing file skips that step silently.
		/// </summary>
		internal void setlanguage(int tip, string oldL, string newL)
		{
			if(tip == 0)
			{
				if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" +
					System.IO.Path.DirectorySeparatorChar.ToString() + "setari_curente.txt"))

				{
					System.IO.StreamReader sf_ = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" +
						System.IO.Path.DirectorySeparatorChar.ToString() + "setari_curente.txt");

					string Linie_ = null;

					while((Linie_ = sf_.ReadLine()) != null)
					{
						// Length above 8 needs at least two characters after "Limbaj:"; for
						// "Limbaj: en" Substring(7) gives " en", which trims to "en".
						if(Linie_.IndexOf("Limbaj:") == 0 && Linie_.Length > 8)
						{
							limbaj = Linie_.Substring(7).Trim().Trim(new char[]{'\t'});
							if(limbaj != "romana")
							{
								if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" +
									System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt"))
								{
									System.IO.StreamReader sr_3 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" +
										System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
									string linie_3 = null;
									string[] elem_3 = null;
									while ((linie_3 = sr_3.ReadLine()) != null)
									{
										elem_3 = linie_3.Split(new char[]{'\t'});
										// limbaje.txt lines are "index<TAB>name"; the first line
										// naming the language wins, and a non-numeric index makes
										// Int32.Parse throw.
										if (elem_3.Length > 1 && elem_3[1] == limbaj)
										{
											index_limbaj = Int32.Parse(elem_3[0]);
											break;
										}
									}
									sr_3.Close();
								}

								if (index_limbaj>0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt"))
								{
									System.IO.StreamReader sr_4 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt");
									string linie_4 = null;
									string[] elem_4 = null;
									while ((linie_4 = sr_4.ReadLine()) != null)
									{
										// Each line of meniu.txt is tab-separated. Column 3 holds
										// the Romanian text, and the language with index k sits in
										// column k + 3. Lines with too few columns are skipped.
										elem_4 = linie_4.Split(new char[]{'\t'});
										if (elem_4.Length > index_limbaj + 3) ProcessControls(this, elem_4[3],elem_4[index_limbaj + 3]);
									}
									sr_4.Close();
								}
							}
						}
					}
					// Every later "Limbaj:" line in the settings file repeats the lookup and
					// translation.
					sf_.Close();
				}
			}else
			{
				// Equal language names skip all file reading.
				if(oldL != newL)
				{
					if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + 	System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt"))
					{
						System.IO.StreamReader sr_ = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + 	System.IO.Path.DirectorySeparatorChar.ToString() + "limbaje.txt");

						string linie_ = null;
						string[] elem_ = null;
						int index_veche=-1;
						int index_noua=-1;

						while ((linie_ = sr_.ReadLine()) != null)
						{
							elem_ = linie_.Split(new char[]{'\t'});
							// No break here, so the last line naming each language supplies its
							// index; a line matching oldL is never also checked against newL.
							if (elem_.Length > 1 && elem_[1]==oldL)
							{
								index_veche=Int32.Parse(elem_[0]);
							}
							else if(elem_.Length>1 && elem_[1]==newL)
							{
								index_noua=Int32.Parse(elem_[0]);
							}
						}

						sr_.Close();

						// Both languages must have been found; index 0 is accepted here, unlike
						// the start-up path.
						if (index_veche>=0 && index_noua>=0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt"))
						{
							System.IO.StreamReader sr_1 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + "config" + System.IO.Path.DirectorySeparatorChar.ToString() + "meniu.txt");

							string linie_1 = null;
							string[] elem_1 = null;

							while ((linie_1 = sr_1.ReadLine()) != null)
							{
								elem_1 = linie_1.Split(new char[]{'\t'});
								// With index_veche 0 and index_noua 2 a line needs more than 5
								// columns, and the text in column 3 is replaced by the text in
								// column 5.
								if (elem_1.Length > Math.Max(index_veche, index_noua) + 3) ProcessControls(this, elem_1[index_veche + 3],elem_1[index_noua + 3]);
							}

							sr_1.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Setting the list also rebuilds lstColoane with one checked entry per source column
		/// header; a null value throws when Columns is read.
		/// </summary>
		public ListView ListaInregistrari
		{
			get
			{
				return lstInregistrari;
			}
			set
			{
				lstInregistrari = value;
				lstColoane.Items.Clear();
				for(int i = 0; i < lstInregistrari.Columns.Count; i++)
				{
					ListViewItem lvi = new ListViewItem(new string[] { lstInregistrari.Columns[i].Text });
					lvi.Checked = true;
					lstColoane.Items.Add(lvi);
				}
			}
		}

		private void FrmDateTiparire_Load(object sender, System.EventArgs e)
		{
			// The current printer name is then put in the box, which selects the matching entry so
			// its SelectedIndexChanged handler can update the paper list.
			foreach (string sPrinter in PrinterSettings.InstalledPrinters)
				cbxImprimante.Items.Add(sPrinter);
			cbxImprimante.Text = printDocument.PrinterSettings.PrinterName;

			cbxDimensiuniPagina.Items.Clear();
			// Paper names are added in the order of PrinterSettings.PaperSizes, so a combo index
			// is also an index into that collection, as the preview and paper handlers expect.
			foreach (PaperSize sPaperSize in printDocument.PrinterSettings.PaperSizes)
				cbxDimensiuniPagina.Items.Add(sPaperSize.PaperName);
			cbxDimensiuniPagina.Text = printDocument.DefaultPageSettings.PaperSize.PaperName;

			// These two strings are compared in lowercase at preview and orientation change;
			// renaming them means changing both comparisons.
			cbxOrientare.Items.AddRange(new object[] {"verticala", "orizontala"});
			cbxOrientare.Text = printDocument.DefaultPageSettings.Landscape ? "orizontala" : "verticala";

			brsAlb = new SolidBrush(Color.White);
			brsNegru = new SolidBrush(Color.Black);
			brsGri = new SolidBrush(Color.Gray);
			penAlb = new Pen(Color.White, 1);
			penNegru = new Pen(Color.Black, 1);
			formatTextTitlu = new StringFormat();
			formatTextTitlu.Trimming = StringTrimming.EllipsisCharacter;
			formatTextTitlu.Alignment = StringAlignment.Center;
			formatTextTitlu.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;

			// The label fonts double as the print fonts: BeginPrint and PrintPage read them, and
			// the font buttons replace them.
			lblFontAntet.Font = new Font("Microsoft Sans Serif", (float)12, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(00)));
			lblFontTitlu.Font = new Font("Microsoft Sans Serif", (float)14.25, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(00)));
			lblFontCapTabel.Font = new Font("Microsoft Sans Serif", (float)8.5, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(00)));
			lblFontCelule.Font = new Font("Microsoft Sans Serif", (float)8.5, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(00)));
			lblFontSubsol.Font = new Font("Microsoft Sans Serif", (float)8.5, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(00)));

			pagina = 0;
		}

		/// <summary>
		/// The preview shares printDocument, so the choices copied onto it here also apply to a
		/// later Print, and the preview's own BeginPrint resets pagina.
		/// </summary>
		private void btnVizualizare_Click(object sender, System.EventArgs e)
		{
			FrmVizualizareTiparire frm = new FrmVizualizareTiparire();
			frm.printPreviewControl.Document = printDocument;
			frm.printPreviewControl.Document.DefaultPageSettings.PrinterSettings.PrinterName = cbxImprimante.Text;
			// A paper size is copied only when one is selected; with no selection the document
			// keeps its current paper.
			if (cbxDimensiuniPagina.SelectedIndex >= 0)
				frm.printPreviewControl.Document.DefaultPageSettings.PaperSize = printDocument.PrinterSettings.PaperSizes[cbxDimensiuniPagina.SelectedIndex];
			frm.printPreviewControl.Document.DefaultPageSettings.Landscape = cbxOrientare.Text.ToLower() == "orizontala";
			frm.ShowDialog(this);
			// Mono's preview leaves its own controller on the document: Print would preview again.
			printDocument.PrintController = new StandardPrintController();
		}

		/// <summary>
		/// Prints only when a paper name is shown and the copies box is not empty, then closes the
		/// dialog; otherwise nothing happens and it stays open.
		/// </summary>
		private void btnTipareste_Click(object sender, System.EventArgs e)
		{
			if (cbxDimensiuniPagina.Text.Length > 0 && tbxCopii.Text.Length > 0)
			{
				printDocument.Print();
				Close();
			}
		}

		/// <summary>
		/// Draws one page from the top-left margin downwards, moving pozitie.Y past each part:
		/// fixed header, title, optional labelled block, then the table slice for pagina and the
		/// footer.
		/// </summary>
		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			Point pozitie = new Point(printDocument.DefaultPageSettings.Margins.Left, printDocument.DefaultPageSettings.Margins.Top);

			e.Graphics.DrawString("Administrare FIRMA", lblFontAntet.Font, brsGri,
				new RectangleF(pozitie.X, pozitie.Y, latimePagina - pozitie.X - printDocument.DefaultPageSettings.Margins.Right, lblFontAntet.Font.Height),
				formatTextTitlu);
			pozitie.Y += lblFontAntet.Font.Height + 10;

			e.Graphics.DrawString(titlu, lblFontTitlu.Font, brsNegru,
				new RectangleF(pozitie.X, pozitie.Y, latimePagina - pozitie.X - printDocument.DefaultPageSettings.Margins.Right, lblFontTitlu.Font.Size + 10),
				formatTextTitlu);
			pozitie.Y += lblFontTitlu.Font.Height + 10;

			// The block is drawn again on every page; each kind reads a fixed number of elements
			// (6 for pvcabina, 7 for bonconsumabil and situatieconsumabile, 9 for boncarburant),
			// and fewer make indexing throw.
			if(altedate.Length > 0)
			{
				string[] p = altedate.Split(new char[]{';'});

				if(p[0] == "pvcabina")
				{
					pozitie.Y += 50;
					
					// Labels are right-aligned in a 200-wide box at X+20 so they end where the
					// left-aligned values begin at X+220.
					formatTextTitlu.Alignment = StringAlignment.Far;
					e.Graphics.DrawString("Proces verbal nr.: ",lblFontTitlu.Font, brsGri, new RectangleF(pozitie.X + 20, pozitie.Y, 200, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(p[1],lblFontTitlu.Font, brsNegru, new RectangleF(pozitie.X + 220, pozitie.Y, 400, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					pozitie.Y += lblFontTitlu.Font.Height + 10;

					formatTextTitlu.Alignment = StringAlignment.Far;
					e.Graphics.DrawString("Data: ",lblFontTitlu.Font, brsGri, new RectangleF(pozitie.X + 20, pozitie.Y, 200, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(p[2], lblFontTitlu.Font, brsNegru, new RectangleF(pozitie.X + 220, pozitie.Y, 400, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					pozitie.Y += lblFontTitlu.Font.Height + 10;

					formatTextTitlu.Alignment = StringAlignment.Far;
					e.Graphics.DrawString("Miscare: ",lblFontTitlu.Font, brsGri, new RectangleF(pozitie.X + 20, pozitie.Y, 200, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(p[3], lblFontTitlu.Font, brsNegru, new RectangleF(pozitie.X + 220, pozitie.Y, 400, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					pozitie.Y += lblFontTitlu.Font.Height + 10;

					formatTextTitlu.Alignment = StringAlignment.Far;
					e.Graphics.DrawString("Angajat: ",lblFontTitlu.Font, brsGri, new RectangleF(pozitie.X + 20, pozitie.Y, 200, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(p[4], lblFontTitlu.Font, brsNegru, new RectangleF(pozitie.X + 220, pozitie.Y, 400, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					pozitie.Y += lblFontTitlu.Font.Height + 60;

					formatTextTitlu.Alignment = StringAlignment.Near;
					// The remarks are drawn 200 units below the current position, and pozitie.Y is
					// not advanced for them.
					e.Graphics.DrawString("Observatii:",lblFontCelule.Font, brsNegru, new RectangleF(pozitie.X + 20, pozitie.Y + 200, 200, pozitie.Y + 200 + lblFontTitlu.Font.Size + 10),formatTextTitlu);
					// Dropping NoWrap lets the remarks text wrap over several lines inside its
					// wider rectangle.
					formatTextTitlu.FormatFlags = StringFormatFlags.LineLimit;
					e.Graphics.DrawString("         " + p[5],lblFontCelule.Font, brsNegru, new RectangleF(pozitie.X + 20, pozitie.Y + 200 + lblFontTitlu.Font.Size + 10, 600, pozitie.Y + 200 + lblFontTitlu.Font.Size * 4 + 10),formatTextTitlu);
					// Restoring Center keeps the footer and later pages' header and title
					// centered.
					formatTextTitlu.Alignment = StringAlignment.Center;
				}
				else if(p[0] == "bonconsumabil")
				{
					pozitie.Y += 50;
					
					formatTextTitlu.Alignment = StringAlignment.Far;
					e.Graphics.DrawString("Bon nr.: ",lblFontTitlu.Font, brsGri, new RectangleF(pozitie.X + 20, pozitie.Y, 200, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(p[1],lblFontTitlu.Font, brsNegru, new RectangleF(pozitie.X + 220, pozitie.Y, 400, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					pozitie.Y += lblFontTitlu.Font.Height + 10;

					formatTextTitlu.Alignment = StringAlignment.Far;
					e.Graphics.DrawString("Masina: ",lblFontTitlu.Font, brsGri, new RectangleF(pozitie.X + 20, pozitie.Y, 200, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(p[2], lblFontTitlu.Font, brsNegru, new RectangleF(pozitie.X + 220, pozitie.Y, 400, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					pozitie.Y += lblFontTitlu.Font.Height + 10;

					formatTextTitlu.Alignment = StringAlignment.Far;
					e.Graphics.DrawString("Sofer: ",lblFontTitlu.Font, brsGri, new RectangleF(pozitie.X + 20, pozitie.Y, 200, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(p[3], lblFontTitlu.Font, brsNegru, new RectangleF(pozitie.X + 220, pozitie.Y, 400, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					pozitie.Y += lblFontTitlu.Font.Height + 10;

					formatTextTitlu.Alignment = StringAlignment.Far;
					e.Graphics.DrawString("Data: ",lblFontTitlu.Font, brsGri, new RectangleF(pozitie.X + 20, pozitie.Y, 200, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(p[4], lblFontTitlu.Font, brsNegru, new RectangleF(pozitie.X + 220, pozitie.Y, 400, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					pozitie.Y += lblFontTitlu.Font.Height + 10;

					formatTextTitlu.Alignment = StringAlignment.Far;
					e.Graphics.DrawString("Angajat: ",lblFontTitlu.Font, brsGri, new RectangleF(pozitie.X + 20, pozitie.Y, 200, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(p[5], lblFontTitlu.Font, brsNegru, new RectangleF(pozitie.X + 220, pozitie.Y, 400, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					pozitie.Y += lblFontTitlu.Font.Height + 60;

					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString("Observatii:",lblFontCelule.Font, brsNegru, new RectangleF(pozitie.X + 20, pozitie.Y + 200, 200, pozitie.Y + 200 + lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.FormatFlags = StringFormatFlags.LineLimit;
					e.Graphics.DrawString("         " + p[6],lblFontCelule.Font, brsNegru, new RectangleF(pozitie.X + 20, pozitie.Y + 200 + lblFontTitlu.Font.Size + 10, 600, pozitie.Y + 200 + lblFontTitlu.Font.Size * 4 + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Center;
				}
				else if(p[0] == "boncarburant")
				{
					pozitie.Y += 50;
					
					formatTextTitlu.Alignment = StringAlignment.Far;
					e.Graphics.DrawString("Bon nr.: ",lblFontTitlu.Font, brsGri, new RectangleF(pozitie.X + 20, pozitie.Y, 200, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(p[1],lblFontTitlu.Font, brsNegru, new RectangleF(pozitie.X + 220, pozitie.Y, 400, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					pozitie.Y += lblFontTitlu.Font.Height + 10;

					formatTextTitlu.Alignment = StringAlignment.Far;
					e.Graphics.DrawString("Masina: ",lblFontTitlu.Font, brsGri, new RectangleF(pozitie.X + 20, pozitie.Y, 200, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(p[2], lblFontTitlu.Font, brsNegru, new RectangleF(pozitie.X + 220, pozitie.Y, 400, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					pozitie.Y += lblFontTitlu.Font.Height + 10;

					formatTextTitlu.Alignment = StringAlignment.Far;
					e.Graphics.DrawString("Sofer: ",lblFontTitlu.Font, brsGri, new RectangleF(pozitie.X + 20, pozitie.Y, 200, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(p[3], lblFontTitlu.Font, brsNegru, new RectangleF(pozitie.X + 220, pozitie.Y, 400, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					pozitie.Y += lblFontTitlu.Font.Height + 10;

					formatTextTitlu.Alignment = StringAlignment.Far;
					e.Graphics.DrawString("Tip carburant: ",lblFontTitlu.Font, brsGri, new RectangleF(pozitie.X + 20, pozitie.Y, 200, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(p[4], lblFontTitlu.Font, brsNegru, new RectangleF(pozitie.X + 220, pozitie.Y, 400, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					pozitie.Y += lblFontTitlu.Font.Height + 10;

					formatTextTitlu.Alignment = StringAlignment.Far;
					e.Graphics.DrawString("Cantitate: ",lblFontTitlu.Font, brsGri, new RectangleF(pozitie.X + 20, pozitie.Y, 200, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(p[5], lblFontTitlu.Font, brsNegru, new RectangleF(pozitie.X + 220, pozitie.Y, 400, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					pozitie.Y += lblFontTitlu.Font.Height + 10;

					formatTextTitlu.Alignment = StringAlignment.Far;
					e.Graphics.DrawString("Pret unitar: ",lblFontTitlu.Font, brsGri, new RectangleF(pozitie.X + 20, pozitie.Y, 200, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(p[6], lblFontTitlu.Font, brsNegru, new RectangleF(pozitie.X + 220, pozitie.Y, 400, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					pozitie.Y += lblFontTitlu.Font.Height + 10;

					formatTextTitlu.Alignment = StringAlignment.Far;
					e.Graphics.DrawString("Data: ",lblFontTitlu.Font, brsGri, new RectangleF(pozitie.X + 20, pozitie.Y, 200, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(p[7], lblFontTitlu.Font, brsNegru, new RectangleF(pozitie.X + 220, pozitie.Y, 400, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					pozitie.Y += lblFontTitlu.Font.Height + 10;

					formatTextTitlu.Alignment = StringAlignment.Far;
					e.Graphics.DrawString("Angajat: ",lblFontTitlu.Font, brsGri, new RectangleF(pozitie.X + 20, pozitie.Y, 200, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(p[8], lblFontTitlu.Font, brsNegru, new RectangleF(pozitie.X + 220, pozitie.Y, 400, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					pozitie.Y += lblFontTitlu.Font.Height + 60;

					formatTextTitlu.Alignment = StringAlignment.Center;
				}
				else if(p[0] == "situatieconsumabile")
				{
					pozitie.Y += 50;
					
					formatTextTitlu.Alignment = StringAlignment.Far;
					e.Graphics.DrawString("Bon nr.: ",lblFontTitlu.Font, brsGri, new RectangleF(pozitie.X + 20, pozitie.Y, 200, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(p[1],lblFontTitlu.Font, brsNegru, new RectangleF(pozitie.X + 220, pozitie.Y, 400, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					pozitie.Y += lblFontTitlu.Font.Height + 10;

					formatTextTitlu.Alignment = StringAlignment.Far;
					e.Graphics.DrawString("Masina: ",lblFontTitlu.Font, brsGri, new RectangleF(pozitie.X + 20, pozitie.Y, 200, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(p[2], lblFontTitlu.Font, brsNegru, new RectangleF(pozitie.X + 220, pozitie.Y, 400, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					pozitie.Y += lblFontTitlu.Font.Height + 10;

					formatTextTitlu.Alignment = StringAlignment.Far;
					e.Graphics.DrawString("Sofer: ",lblFontTitlu.Font, brsGri, new RectangleF(pozitie.X + 20, pozitie.Y, 200, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(p[3], lblFontTitlu.Font, brsNegru, new RectangleF(pozitie.X + 220, pozitie.Y, 400, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					pozitie.Y += lblFontTitlu.Font.Height + 10;

					formatTextTitlu.Alignment = StringAlignment.Far;
					e.Graphics.DrawString("Data: ",lblFontTitlu.Font, brsGri, new RectangleF(pozitie.X + 20, pozitie.Y, 200, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(p[4], lblFontTitlu.Font, brsNegru, new RectangleF(pozitie.X + 220, pozitie.Y, 400, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					pozitie.Y += lblFontTitlu.Font.Height + 10;

					formatTextTitlu.Alignment = StringAlignment.Far;
					e.Graphics.DrawString("Angajat: ",lblFontTitlu.Font, brsGri, new RectangleF(pozitie.X + 20, pozitie.Y, 200, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString(p[5], lblFontTitlu.Font, brsNegru, new RectangleF(pozitie.X + 220, pozitie.Y, 400, lblFontTitlu.Font.Size + 10),formatTextTitlu);
					pozitie.Y += lblFontTitlu.Font.Height + 60;

					formatTextTitlu.Alignment = StringAlignment.Near;
					e.Graphics.DrawString("Observatii:",lblFontCelule.Font, brsNegru, new RectangleF(pozitie.X + 20, pozitie.Y + 200, 200, pozitie.Y + 200 + lblFontTitlu.Font.Size + 10),formatTextTitlu);
					formatTextTitlu.FormatFlags = StringFormatFlags.LineLimit;
					e.Graphics.DrawString("         " + p[6],lblFontCelule.Font, brsNegru, new RectangleF(pozitie.X + 20, pozitie.Y + 200 + lblFontTitlu.Font.Size + 10, 600, pozitie.Y + 200 + lblFontTitlu.Font.Size * 4 + 10),formatTextTitlu);
					formatTextTitlu.Alignment = StringAlignment.Center;
				}
			}

			// A gray bar across the full table width forms the column header row; header text is
			// drawn on it in white.
			e.Graphics.FillRectangle(brsGri, pozitie.X, pozitie.Y, distante[lstInregistrari.Columns.Count], lblFontCapTabel.Font.Height);
			// r is the number of rows on this page; with 45 items, 20 rows per page and pagina 2,
			// it is min(45 - 40, 20) = 5.
			int i, j, r = Math.Min(lstInregistrari.Items.Count - liniiPePagina * pagina, liniiPePagina);
			for (i = 0; i < lstInregistrari.Columns.Count; i++)
			{
				// Each column's left border runs from the top of the header bar down to the bottom
				// of the last row on this page.
				e.Graphics.DrawLine(penNegru, pozitie.X + distante[i], pozitie.Y,
					pozitie.X + distante[i], pozitie.Y + lblFontCapTabel.Font.Height + r * (h * lblFontCelule.Font.Height));
				e.Graphics.DrawString(lstInregistrari.Columns[i].Text, lblFontCapTabel.Font, brsAlb,
					new RectangleF(pozitie.X + distante[i], pozitie.Y, latimiColoana[i], lblFontCapTabel.Font.Height),
					formatText[i]);
			}
			// The right border sits at distante[Count], the total table width.
			e.Graphics.DrawLine(penNegru, pozitie.X + distante[lstInregistrari.Columns.Count], pozitie.Y,
				pozitie.X + distante[lstInregistrari.Columns.Count], pozitie.Y + lblFontCapTabel.Font.Height + r * (h * lblFontCelule.Font.Height));
			e.Graphics.DrawLine(penNegru, pozitie.X, pozitie.Y,
				pozitie.X + distante[lstInregistrari.Columns.Count], pozitie.Y);
				
			// Row j shows item pagina * liniiPePagina + j, and every item needs at least as many
			// subitems as there are columns.
			for (j = 0; j < r; j++)
			{
				e.Graphics.DrawLine(penNegru, pozitie.X, pozitie.Y + lblFontCapTabel.Font.Height + j * (h * lblFontCelule.Font.Height),
					pozitie.X + distante[lstInregistrari.Columns.Count], pozitie.Y + lblFontCapTabel.Font.Height + j * (h * lblFontCelule.Font.Height));
				for (i = 0; i < lstInregistrari.Columns.Count; i++)
					e.Graphics.DrawString(lstInregistrari.Items[pagina * liniiPePagina + j].SubItems[i].Text, lblFontCelule.Font, brsNegru,
						new RectangleF(pozitie.X + distante[i], pozitie.Y + lblFontCapTabel.Font.Height + j * (h * lblFontCelule.Font.Height),
						latimiColoana[i], h * lblFontCelule.Font.Height), formatText[i]);
			}
			// Closes the table with a line under its last row; with no rows it lies right under
			// the header bar.
			e.Graphics.DrawLine(penNegru, pozitie.X, pozitie.Y + lblFontCapTabel.Font.Height + r * (h * lblFontCelule.Font.Height),
				pozitie.X + distante[lstInregistrari.Columns.Count], pozitie.Y + lblFontCapTabel.Font.Height + r * (h * lblFontCelule.Font.Height));

			e.Graphics.DrawLine(penNegru, pozitie.X, pozitie.Y + lblFontCapTabel.Font.Height + r * (h * lblFontCelule.Font.Height),
				pozitie.X + distante[lstInregistrari.Columns.Count], pozitie.Y + lblFontCapTabel.Font.Height + r * (h * lblFontCelule.Font.Height));

			// The 1-based page number is centered between the side margins, just above the bottom
			// margin.
			e.Graphics.DrawString("Pagina " + (pagina + 1).ToString(), lblFontSubsol.Font, brsGri,
				new RectangleF(printDocument.DefaultPageSettings.Margins.Left, inaltimePagina - printDocument.DefaultPageSettings.Margins.Bottom - lblFontSubsol.Font.Height,
				latimePagina - printDocument.DefaultPageSettings.Margins.Left - printDocument.DefaultPageSettings.Margins.Right, lblFontSubsol.Font.Height),
				formatTextTitlu);

			// Another page is requested while rows remain; 45 items at 20 per page give pages for
			// pagina 0, 1 and 2, since 45 > 60 stops after the third.
			pagina++;
			if (lstInregistrari.Items.Count > pagina * liniiPePagina)
				e.HasMorePages = true;
		}

		/// <summary>
		/// Runs once before the first page of each print or preview and sets up all state PrintPage
		/// needs.
		/// </summary>
		private void printDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			// Int16.Parse throws on non-numeric copies text.
			printDocument.DefaultPageSettings.PrinterSettings.Copies = Int16.Parse(tbxCopii.Text);
			printDocument.DocumentName = titlu;
			// Paper sizes are stored portrait, so landscape swaps width and height.
			latimePagina = printDocument.DefaultPageSettings.Landscape ?
				printDocument.DefaultPageSettings.PaperSize.Height : printDocument.DefaultPageSettings.PaperSize.Width;
			inaltimePagina = printDocument.DefaultPageSettings.Landscape ?
				printDocument.DefaultPageSettings.PaperSize.Width : printDocument.DefaultPageSettings.PaperSize.Height;
			// Usable height minus the header, title, column header and footer font heights and 30
			// units, divided by row height; 1100 high paper with 100 margins, font heights 20, 23,
			// 14 and 13, cell height 13 and h 1 give (900 - 70 - 30) / 13 = 61 rows.
			liniiPePagina = (inaltimePagina - printDocument.DefaultPageSettings.Margins.Top - printDocument.DefaultPageSettings.Margins.Bottom
				- lblFontAntet.Font.Height - lblFontTitlu.Font.Height - lblFontCapTabel.Font.Height - lblFontSubsol.Font.Height - 30)
				/ (h * lblFontCelule.Font.Height);
			latimiColoana = new int[lstInregistrari.Columns.Count];
			distante = new int[lstInregistrari.Columns.Count + 1];
			formatText = new StringFormat[lstInregistrari.Columns.Count];
			for(int i = 0; i < latimiColoana.Length; i++)
			{
				latimiColoana[i] = 0;
				distante[i] = 0;
				formatText[i] = new StringFormat();
				formatText[i].Trimming = StringTrimming.EllipsisCharacter;
				formatText[i].Alignment = StringAlignment.Center;
				formatText[i].FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;
			}
			distante[lstInregistrari.Columns.Count] = 0;

			int latimeLibera = latimePagina - printDocument.DefaultPageSettings.Margins.Left - printDocument.DefaultPageSettings.Margins.Right;
			int nrLatimiSpecificate = 0;
			// Each listed width is subtracted from the free width; a column listed twice loses its
			// width twice and counts twice toward nrLatimiSpecificate, and an index outside the
			// columns throws.
			if (lungimi.Length > 0)
			{
				string[] elem = lungimi.Split(new char[]{';'});
				for(int i = 0; i < elem.Length; i++)
				{
					string[] subelem = elem[i].Split(new char[]{','});
					latimiColoana[Int32.Parse(subelem[0])] = Int32.Parse(subelem[1]) * 7;
					latimeLibera -= Int32.Parse(subelem[1]) * 7;
				}
				nrLatimiSpecificate = elem.Length;
			}
			if (alinieri.Length > 0)
			{
				string[] elem = alinieri.Split(new char[]{';'});
				for(int i = 0; i < elem.Length; i++)
				{
					string[] subelem = elem[i].Split(new char[]{','});
					formatText[Int32.Parse(subelem[0])].Alignment = subelem[1] == "L" ? StringAlignment.Near : StringAlignment.Far;
				}
			}

			// Columns without a width share what is left equally; free width 650 minus 210 for two
			// fixed columns leaves 440, so three other columns get 146 each, and distante becomes
			// 0, 140, 286, 432, 502, 648 for widths 140, 146, 146, 70, 146.
			for (int i = 0; i < latimiColoana.Length; i++)
			{
				if (latimiColoana[i] == 0)
					latimiColoana[i] = latimeLibera / (lstInregistrari.Columns.Count - (lungimi.Length > 0 ? nrLatimiSpecificate : 0));
				distante[i + 1] = distante[i] + latimiColoana[i];
			}

			// Resetting here lets a preview followed by Print start again from the first row.
			pagina = 0;
		}

		/// <summary>
		/// A new printer gets its own paper list, and its default paper name is shown.
		/// </summary>
		private void cbxImprimante_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			printDocument.DefaultPageSettings.PrinterSettings.PrinterName = cbxImprimante.Text;
			cbxDimensiuniPagina.Items.Clear();
			foreach (PaperSize sPaperSize in printDocument.DefaultPageSettings.PrinterSettings.PaperSizes)
				cbxDimensiuniPagina.Items.Add(sPaperSize.PaperName);
			cbxDimensiuniPagina.Text = printDocument.DefaultPageSettings.PaperSize.PaperName;
		}

		private void cbxDimensiuniPagina_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The combo index is used as an index into the same PaperSizes collection the list was
			// built from.
			printDocument.DefaultPageSettings.PaperSize = printDocument.PrinterSettings.PaperSizes[cbxDimensiuniPagina.SelectedIndex];
		}

		private void cbxOrientare_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Any text other than "orizontala" means portrait.
			printDocument.DefaultPageSettings.Landscape = cbxOrientare.Text.ToLower() == "orizontala";
		}

		/// <summary>
		/// The dialog opens on the current font; only OK replaces it, and the new font is used from
		/// the next print or preview.
		/// </summary>
		private void btnAlegeFontAntet_Click(object sender, System.EventArgs e)
		{
			fontDialog.Font = lblFontAntet.Font;
			if (fontDialog.ShowDialog(this) == DialogResult.OK)
				lblFontAntet.Font = fontDialog.Font;
		}

		/// <summary>
		/// The title font is also used for the labels and values of the labelled block.
		/// </summary>
		private void btnFontTitlu_Click(object sender, System.EventArgs e)
		{
			fontDialog.Font = lblFontTitlu.Font;
			if (fontDialog.ShowDialog(this) == DialogResult.OK)
				lblFontTitlu.Font = fontDialog.Font;
		}

		/// <summary>
		/// The column header font sets the height of the gray bar and reduces the rows per page.
		/// </summary>
		private void btnFontCapTabel_Click(object sender, System.EventArgs e)
		{
			fontDialog.Font = lblFontCapTabel.Font;
			if (fontDialog.ShowDialog(this) == DialogResult.OK)
				lblFontCapTabel.Font = fontDialog.Font;
		}

		/// <summary>
		/// The cell font sets the row height (times h), so a larger one gives fewer rows per page.
		/// </summary>
		private void btnFontCelule_Click(object sender, System.EventArgs e)
		{
			fontDialog.Font = lblFontCelule.Font;
			if (fontDialog.ShowDialog(this) == DialogResult.OK)
				lblFontCelule.Font = fontDialog.Font;
		}

		/// <summary>
		/// The footer font's height is also taken from the usable height when rows per page are
		/// counted.
		/// </summary>
		private void btnFontSubsol_Click(object sender, System.EventArgs e)
		{
			fontDialog.Font = lblFontSubsol.Font;
			if (fontDialog.ShowDialog(this) == DialogResult.OK)
				lblFontSubsol.Font = fontDialog.Font;
		}
	}
}
