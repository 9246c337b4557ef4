namespace SELNODEX
{
	public partial class Form1
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.RefreshTimerD = new System.Timers.Timer();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.administrareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.backupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.conflicteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.redenumireMasiniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.grupuriToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.soferiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.crearePuncteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.puncteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.grupuriDeZoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.grupuriDePuncteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.programeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.evenimenteDeRaportatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.rapoarteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.raportDeLucruToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.foiDeParcursToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.foiFiscaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.consumuriToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.vizitareLocalitatiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.regimDeMersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.activitatePeZoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.activitatePeClientiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.activitatePeProgrameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.traseeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sintezeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dispeceratToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.automateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.senzoriToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.temperaturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sondaCombustibilToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contoareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.analogiciToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.digitaliToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mobilEyeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.graficeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sondaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.temperaturaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.vitezaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.acceleratieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.depasiriVitezaLegalaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ziuaAnterioaraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ziuaCurentaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.generaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.oBDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.routeOptimisationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.vederiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.flashToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.hartaGoogleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.googleEarthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ruteGoogleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.obiecteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.capturiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zonaVizibilaHartaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.trackingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.hideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.preferinteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.limbajToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.romanaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.englezaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.germanaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.francezaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.spaniolaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.arabaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.culoriTrackingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.utilizareProgramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.paginaWebToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.despreNoiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.updateProgramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.button1 = new Joaqs.UI.XpButton();
			this.button6 = new Joaqs.UI.XpButton();
			this.geofencing = new Joaqs.UI.XpButton();
			this.button3 = new Joaqs.UI.XpButton();
			this.button4 = new Joaqs.UI.XpButton();
			this.button2 = new Joaqs.UI.XpButton();
			this.xpButton12 = new Joaqs.UI.XpButton();
			this.gmap = new Joaqs.UI.XpButton();
			this.rutare = new Joaqs.UI.XpButton();
			this.xpButton11 = new Joaqs.UI.XpButton();
			this.xpButton7 = new Joaqs.UI.XpButton();
			this.xpButton8 = new Joaqs.UI.XpButton();
			this.xpButton10 = new Joaqs.UI.XpButton();
			this.xpButton14 = new Joaqs.UI.XpButton();
			this.xpButton1 = new Joaqs.UI.XpButton();
			this.xpButton3 = new Joaqs.UI.XpButton();
			this.xpButton2 = new Joaqs.UI.XpButton();
			this.button5 = new Joaqs.UI.XpButton();
			this.label3 = new System.Windows.Forms.Label();
			this.harti = new Joaqs.UI.XpComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.showtb = new System.Windows.Forms.Button();
			this.hidetb = new System.Windows.Forms.Button();
			this.webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
			this.label1 = new System.Windows.Forms.Label();
			this.labelerr = new System.Windows.Forms.Label();
			this.pze = new System.Windows.Forms.Panel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.lst_tip = new System.Windows.Forms.ListView();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.xpButton4 = new Joaqs.UI.XpButton();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.xpButton5 = new Joaqs.UI.XpButton();
			this.lst_ev = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.xpButton6 = new Joaqs.UI.XpButton();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.xpButton9 = new Joaqs.UI.XpButton();
			this.lst_geof = new System.Windows.Forms.ListView();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.xpButton13 = new Joaqs.UI.XpButton();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.xpButton16 = new Joaqs.UI.XpButton();
			this.lst_gr = new System.Windows.Forms.ListView();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.xpButton15 = new Joaqs.UI.XpButton();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.xpButton18 = new Joaqs.UI.XpButton();
			this.lst_pr = new System.Windows.Forms.ListView();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.xpButton17 = new Joaqs.UI.XpButton();
			this.dezarm = new System.Windows.Forms.DataGridView();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.igpss = new System.Windows.Forms.ListView();
			this.columnHeader166 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader167 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader168 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader169 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader170 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader182 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader183 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader184 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader185 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader186 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader187 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader188 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader189 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader190 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader191 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader192 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader193 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader194 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader195 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader196 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader197 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.pozs = new System.Windows.Forms.ListView();
			this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
			this.gtext = new System.Windows.Forms.RichTextBox();
			this.container2 = new System.Windows.Forms.RichTextBox();
			this.gmes = new Joaqs.UI.InputTextBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.RefreshTimerD)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.webView21)).BeginInit();
			this.pze.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.tabPage5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dezarm)).BeginInit();
			this.SuspendLayout();
			// 
			// RefreshTimerD
			// 
			this.RefreshTimerD.Interval = 1000D;
			this.RefreshTimerD.Elapsed += new System.Timers.ElapsedEventHandler(this.DisplayTimeEvent);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.administrareToolStripMenuItem,
			this.rapoarteToolStripMenuItem,
			this.vederiToolStripMenuItem,
			this.preferinteToolStripMenuItem,
			this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1016, 24);
			this.menuStrip1.TabIndex = 0;
			// 
			// administrareToolStripMenuItem
			// 
			this.administrareToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.backupToolStripMenuItem,
			this.redenumireMasiniToolStripMenuItem,
			this.grupuriToolStripMenuItem,
			this.soferiToolStripMenuItem,
			this.crearePuncteToolStripMenuItem,
			this.evenimenteDeRaportatToolStripMenuItem,
			this.exitToolStripMenuItem});
			this.administrareToolStripMenuItem.Name = "administrareToolStripMenuItem";
			this.administrareToolStripMenuItem.Text = "Administrare";
			// 
			// backupToolStripMenuItem
			// 
			this.backupToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.dateToolStripMenuItem,
			this.conflicteToolStripMenuItem});
			this.backupToolStripMenuItem.Name = "backupToolStripMenuItem";
			this.backupToolStripMenuItem.Text = "Backup";
			// 
			// dateToolStripMenuItem
			// 
			this.dateToolStripMenuItem.Name = "dateToolStripMenuItem";
			this.dateToolStripMenuItem.Text = "Date";
			this.dateToolStripMenuItem.Click += new System.EventHandler(this.dateToolStripMenuItem_Click);
			// 
			// conflicteToolStripMenuItem
			// 
			this.conflicteToolStripMenuItem.Name = "conflicteToolStripMenuItem";
			this.conflicteToolStripMenuItem.Text = "Conflicte";
			this.conflicteToolStripMenuItem.Click += new System.EventHandler(this.conflicteToolStripMenuItem_Click);
			// 
			// redenumireMasiniToolStripMenuItem
			// 
			this.redenumireMasiniToolStripMenuItem.Name = "redenumireMasiniToolStripMenuItem";
			this.redenumireMasiniToolStripMenuItem.Text = "Redenumire masini";
			this.redenumireMasiniToolStripMenuItem.Click += new System.EventHandler(this.redenumireMasiniToolStripMenuItem_Click);
			// 
			// grupuriToolStripMenuItem
			// 
			this.grupuriToolStripMenuItem.Name = "grupuriToolStripMenuItem";
			this.grupuriToolStripMenuItem.Text = "Grupuri";
			this.grupuriToolStripMenuItem.Click += new System.EventHandler(this.button6_Click);
			// 
			// soferiToolStripMenuItem
			// 
			this.soferiToolStripMenuItem.Name = "soferiToolStripMenuItem";
			this.soferiToolStripMenuItem.Text = "Soferi";
			this.soferiToolStripMenuItem.Click += new System.EventHandler(this.soferiToolStripMenuItem_Click);
			// 
			// crearePuncteToolStripMenuItem
			// 
			this.crearePuncteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.puncteToolStripMenuItem,
			this.zoneToolStripMenuItem,
			this.grupuriDeZoneToolStripMenuItem,
			this.grupuriDePuncteToolStripMenuItem,
			this.programeToolStripMenuItem});
			this.crearePuncteToolStripMenuItem.Name = "crearePuncteToolStripMenuItem";
			this.crearePuncteToolStripMenuItem.Text = "Creare puncte";
			// 
			// puncteToolStripMenuItem
			// 
			this.puncteToolStripMenuItem.Name = "puncteToolStripMenuItem";
			this.puncteToolStripMenuItem.Text = "Puncte";
			this.puncteToolStripMenuItem.Click += new System.EventHandler(this.puncteToolStripMenuItem_Click);
			// 
			// zoneToolStripMenuItem
			// 
			this.zoneToolStripMenuItem.Name = "zoneToolStripMenuItem";
			this.zoneToolStripMenuItem.Text = "Zone";
			this.zoneToolStripMenuItem.Click += new System.EventHandler(this.geofencing_Click);
			// 
			// grupuriDeZoneToolStripMenuItem
			// 
			this.grupuriDeZoneToolStripMenuItem.Name = "grupuriDeZoneToolStripMenuItem";
			this.grupuriDeZoneToolStripMenuItem.Text = "Grupuri de zone";
			this.grupuriDeZoneToolStripMenuItem.Click += new System.EventHandler(this.grupuriDeZoneToolStripMenuItem_Click);
			// 
			// grupuriDePuncteToolStripMenuItem
			// 
			this.grupuriDePuncteToolStripMenuItem.Name = "grupuriDePuncteToolStripMenuItem";
			this.grupuriDePuncteToolStripMenuItem.Text = "Grupuri de puncte";
			this.grupuriDePuncteToolStripMenuItem.Click += new System.EventHandler(this.grupuriDePuncteToolStripMenuItem_Click);
			// 
			// programeToolStripMenuItem
			// 
			this.programeToolStripMenuItem.Name = "programeToolStripMenuItem";
			this.programeToolStripMenuItem.Text = "Programe";
			this.programeToolStripMenuItem.Click += new System.EventHandler(this.programeToolStripMenuItem_Click);
			// 
			// evenimenteDeRaportatToolStripMenuItem
			// 
			this.evenimenteDeRaportatToolStripMenuItem.Name = "evenimenteDeRaportatToolStripMenuItem";
			this.evenimenteDeRaportatToolStripMenuItem.Text = "Evenimente de raportat";
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// rapoarteToolStripMenuItem
			// 
			this.rapoarteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.raportDeLucruToolStripMenuItem,
			this.foiDeParcursToolStripMenuItem,
			this.foiFiscaleToolStripMenuItem,
			this.consumuriToolStripMenuItem,
			this.vizitareLocalitatiToolStripMenuItem,
			this.regimDeMersToolStripMenuItem,
			this.activitatePeZoneToolStripMenuItem,
			this.activitatePeClientiToolStripMenuItem,
			this.activitatePeProgrameToolStripMenuItem,
			this.traseeToolStripMenuItem,
			this.sintezeToolStripMenuItem,
			this.dispeceratToolStripMenuItem,
			this.automateToolStripMenuItem,
			this.senzoriToolStripMenuItem,
			this.graficeToolStripMenuItem,
			this.depasiriVitezaLegalaToolStripMenuItem,
			this.generaleToolStripMenuItem,
			this.oBDToolStripMenuItem,
			this.routeOptimisationToolStripMenuItem});
			this.rapoarteToolStripMenuItem.Name = "rapoarteToolStripMenuItem";
			this.rapoarteToolStripMenuItem.Text = "Rapoarte";
			// 
			// raportDeLucruToolStripMenuItem
			// 
			this.raportDeLucruToolStripMenuItem.Name = "raportDeLucruToolStripMenuItem";
			this.raportDeLucruToolStripMenuItem.Text = "Raport de lucru";
			this.raportDeLucruToolStripMenuItem.Click += new System.EventHandler(this.xpButton12_Click);
			// 
			// foiDeParcursToolStripMenuItem
			// 
			this.foiDeParcursToolStripMenuItem.Name = "foiDeParcursToolStripMenuItem";
			this.foiDeParcursToolStripMenuItem.Text = "Foi de parcurs";
			this.foiDeParcursToolStripMenuItem.Click += new System.EventHandler(this.xpButton12_Click);
			// 
			// foiFiscaleToolStripMenuItem
			// 
			this.foiFiscaleToolStripMenuItem.Name = "foiFiscaleToolStripMenuItem";
			this.foiFiscaleToolStripMenuItem.Text = "Foi fiscale";
			this.foiFiscaleToolStripMenuItem.Click += new System.EventHandler(this.foiFiscaleToolStripMenuItem_Click);
			// 
			// consumuriToolStripMenuItem
			// 
			this.consumuriToolStripMenuItem.Name = "consumuriToolStripMenuItem";
			this.consumuriToolStripMenuItem.Text = "Consumuri";
			this.consumuriToolStripMenuItem.Click += new System.EventHandler(this.consumuriToolStripMenuItem_Click);
			// 
			// vizitareLocalitatiToolStripMenuItem
			// 
			this.vizitareLocalitatiToolStripMenuItem.Name = "vizitareLocalitatiToolStripMenuItem";
			this.vizitareLocalitatiToolStripMenuItem.Text = "Vizitare localitati";
			this.vizitareLocalitatiToolStripMenuItem.Click += new System.EventHandler(this.xpButton12_Click);
			// 
			// regimDeMersToolStripMenuItem
			// 
			this.regimDeMersToolStripMenuItem.Name = "regimDeMersToolStripMenuItem";
			this.regimDeMersToolStripMenuItem.Text = "Regim de mers";
			this.regimDeMersToolStripMenuItem.Click += new System.EventHandler(this.xpButton12_Click);
			// 
			// activitatePeZoneToolStripMenuItem
			// 
			this.activitatePeZoneToolStripMenuItem.Name = "activitatePeZoneToolStripMenuItem";
			this.activitatePeZoneToolStripMenuItem.Text = "Activitate pe zone";
			this.activitatePeZoneToolStripMenuItem.Click += new System.EventHandler(this.xpButton12_Click);
			// 
			// activitatePeClientiToolStripMenuItem
			// 
			this.activitatePeClientiToolStripMenuItem.Name = "activitatePeClientiToolStripMenuItem";
			this.activitatePeClientiToolStripMenuItem.Text = "Activitate pe clienti";
			// 
			// activitatePeProgrameToolStripMenuItem
			// 
			this.activitatePeProgrameToolStripMenuItem.Name = "activitatePeProgrameToolStripMenuItem";
			this.activitatePeProgrameToolStripMenuItem.Text = "Activitate pe programe";
			this.activitatePeProgrameToolStripMenuItem.Click += new System.EventHandler(this.activitatePeProgrameToolStripMenuItem_Click);
			// 
			// traseeToolStripMenuItem
			// 
			this.traseeToolStripMenuItem.Name = "traseeToolStripMenuItem";
			this.traseeToolStripMenuItem.Text = "Trasee";
			this.traseeToolStripMenuItem.Click += new System.EventHandler(this.xpButton12_Click);
			// 
			// sintezeToolStripMenuItem
			// 
			this.sintezeToolStripMenuItem.Name = "sintezeToolStripMenuItem";
			this.sintezeToolStripMenuItem.Text = "Sinteze";
			this.sintezeToolStripMenuItem.Click += new System.EventHandler(this.xpButton12_Click);
			// 
			// dispeceratToolStripMenuItem
			// 
			this.dispeceratToolStripMenuItem.Name = "dispeceratToolStripMenuItem";
			this.dispeceratToolStripMenuItem.Text = "Dispecerat";
			this.dispeceratToolStripMenuItem.Click += new System.EventHandler(this.xpButton12_Click);
			// 
			// automateToolStripMenuItem
			// 
			this.automateToolStripMenuItem.Name = "automateToolStripMenuItem";
			this.automateToolStripMenuItem.Text = "Automate";
			this.automateToolStripMenuItem.Click += new System.EventHandler(this.xpButton12_Click);
			// 
			// senzoriToolStripMenuItem
			// 
			this.senzoriToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.temperaturaToolStripMenuItem,
			this.sondaCombustibilToolStripMenuItem,
			this.contoareToolStripMenuItem,
			this.analogiciToolStripMenuItem,
			this.digitaliToolStripMenuItem,
			this.mobilEyeToolStripMenuItem});
			this.senzoriToolStripMenuItem.Name = "senzoriToolStripMenuItem";
			this.senzoriToolStripMenuItem.Text = "Senzori";
			// 
			// temperaturaToolStripMenuItem
			// 
			this.temperaturaToolStripMenuItem.Name = "temperaturaToolStripMenuItem";
			this.temperaturaToolStripMenuItem.Text = "Temperatura";
			this.temperaturaToolStripMenuItem.Click += new System.EventHandler(this.xpButton12_Click);
			// 
			// sondaCombustibilToolStripMenuItem
			// 
			this.sondaCombustibilToolStripMenuItem.Name = "sondaCombustibilToolStripMenuItem";
			this.sondaCombustibilToolStripMenuItem.Text = "Sonda combustibil";
			this.sondaCombustibilToolStripMenuItem.Click += new System.EventHandler(this.xpButton12_Click);
			// 
			// contoareToolStripMenuItem
			// 
			this.contoareToolStripMenuItem.Name = "contoareToolStripMenuItem";
			this.contoareToolStripMenuItem.Text = "Contoare";
			this.contoareToolStripMenuItem.Click += new System.EventHandler(this.xpButton12_Click);
			// 
			// analogiciToolStripMenuItem
			// 
			this.analogiciToolStripMenuItem.Name = "analogiciToolStripMenuItem";
			this.analogiciToolStripMenuItem.Text = "Analogici";
			this.analogiciToolStripMenuItem.Click += new System.EventHandler(this.xpButton12_Click);
			// 
			// digitaliToolStripMenuItem
			// 
			this.digitaliToolStripMenuItem.Name = "digitaliToolStripMenuItem";
			this.digitaliToolStripMenuItem.Text = "Digitali";
			this.digitaliToolStripMenuItem.Click += new System.EventHandler(this.xpButton12_Click);
			// 
			// mobilEyeToolStripMenuItem
			// 
			this.mobilEyeToolStripMenuItem.Name = "mobilEyeToolStripMenuItem";
			this.mobilEyeToolStripMenuItem.Text = "MobilEye";
			this.mobilEyeToolStripMenuItem.Click += new System.EventHandler(this.xpButton12_Click);
			// 
			// graficeToolStripMenuItem
			// 
			this.graficeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.sondaToolStripMenuItem,
			this.temperaturaToolStripMenuItem1,
			this.vitezaToolStripMenuItem,
			this.acceleratieToolStripMenuItem});
			this.graficeToolStripMenuItem.Name = "graficeToolStripMenuItem";
			this.graficeToolStripMenuItem.Text = "Grafice";
			// 
			// sondaToolStripMenuItem
			// 
			this.sondaToolStripMenuItem.Name = "sondaToolStripMenuItem";
			this.sondaToolStripMenuItem.Text = "Sonda";
			this.sondaToolStripMenuItem.Click += new System.EventHandler(this.xpButton12_Click);
			// 
			// temperaturaToolStripMenuItem1
			// 
			this.temperaturaToolStripMenuItem1.Name = "temperaturaToolStripMenuItem1";
			this.temperaturaToolStripMenuItem1.Text = "Temperatura";
			this.temperaturaToolStripMenuItem1.Click += new System.EventHandler(this.xpButton12_Click);
			// 
			// vitezaToolStripMenuItem
			// 
			this.vitezaToolStripMenuItem.Name = "vitezaToolStripMenuItem";
			this.vitezaToolStripMenuItem.Text = "Viteza";
			this.vitezaToolStripMenuItem.Click += new System.EventHandler(this.graficeConsum_Click);
			// 
			// acceleratieToolStripMenuItem
			// 
			this.acceleratieToolStripMenuItem.Name = "acceleratieToolStripMenuItem";
			this.acceleratieToolStripMenuItem.Text = "Acceleratie";
			this.acceleratieToolStripMenuItem.Click += new System.EventHandler(this.graficeConsum_Click);
			// 
			// depasiriVitezaLegalaToolStripMenuItem
			// 
			this.depasiriVitezaLegalaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ziuaAnterioaraToolStripMenuItem,
			this.ziuaCurentaToolStripMenuItem});
			this.depasiriVitezaLegalaToolStripMenuItem.Name = "depasiriVitezaLegalaToolStripMenuItem";
			this.depasiriVitezaLegalaToolStripMenuItem.Text = "Depasiri viteza legala";
			// 
			// ziuaAnterioaraToolStripMenuItem
			// 
			this.ziuaAnterioaraToolStripMenuItem.Name = "ziuaAnterioaraToolStripMenuItem";
			this.ziuaAnterioaraToolStripMenuItem.Text = "Ziua anterioara";
			this.ziuaAnterioaraToolStripMenuItem.Click += new System.EventHandler(this.xpButton12_Click);
			// 
			// ziuaCurentaToolStripMenuItem
			// 
			this.ziuaCurentaToolStripMenuItem.Name = "ziuaCurentaToolStripMenuItem";
			this.ziuaCurentaToolStripMenuItem.Text = "Ziua curenta";
			this.ziuaCurentaToolStripMenuItem.Click += new System.EventHandler(this.xpButton12_Click);
			// 
			// generaleToolStripMenuItem
			// 
			this.generaleToolStripMenuItem.Name = "generaleToolStripMenuItem";
			this.generaleToolStripMenuItem.Text = "Generale";
			this.generaleToolStripMenuItem.Click += new System.EventHandler(this.xpButton12_Click);
			// 
			// oBDToolStripMenuItem
			// 
			this.oBDToolStripMenuItem.Name = "oBDToolStripMenuItem";
			this.oBDToolStripMenuItem.Text = "OBD";
			this.oBDToolStripMenuItem.Click += new System.EventHandler(this.oBDToolStripMenuItem_Click);
			// 
			// routeOptimisationToolStripMenuItem
			// 
			this.routeOptimisationToolStripMenuItem.Name = "routeOptimisationToolStripMenuItem";
			this.routeOptimisationToolStripMenuItem.Text = "Route optimisation";
			// 
			// vederiToolStripMenuItem
			// 
			this.vederiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.flashToolStripMenuItem,
			this.hartaGoogleToolStripMenuItem,
			this.googleEarthToolStripMenuItem,
			this.ruteGoogleToolStripMenuItem,
			this.obiecteToolStripMenuItem,
			this.capturiToolStripMenuItem,
			this.zonaVizibilaHartaToolStripMenuItem,
			this.trackingToolStripMenuItem,
			this.viewToolStripMenuItem,
			this.hideToolStripMenuItem});
			this.vederiToolStripMenuItem.Name = "vederiToolStripMenuItem";
			this.vederiToolStripMenuItem.Text = "Vederi";
			// 
			// flashToolStripMenuItem
			// 
			this.flashToolStripMenuItem.Name = "flashToolStripMenuItem";
			this.flashToolStripMenuItem.Text = "Flash";
			this.flashToolStripMenuItem.Click += new System.EventHandler(this.flashToolStripMenuItem_Click);
			// 
			// hartaGoogleToolStripMenuItem
			// 
			this.hartaGoogleToolStripMenuItem.Name = "hartaGoogleToolStripMenuItem";
			this.hartaGoogleToolStripMenuItem.Text = "Harta Google";
			this.hartaGoogleToolStripMenuItem.Click += new System.EventHandler(this.gmap_Click);
			// 
			// googleEarthToolStripMenuItem
			// 
			this.googleEarthToolStripMenuItem.Name = "googleEarthToolStripMenuItem";
			this.googleEarthToolStripMenuItem.Text = "Google Earth";
			// 
			// ruteGoogleToolStripMenuItem
			// 
			this.ruteGoogleToolStripMenuItem.Name = "ruteGoogleToolStripMenuItem";
			this.ruteGoogleToolStripMenuItem.Text = "Rute Google";
			this.ruteGoogleToolStripMenuItem.Click += new System.EventHandler(this.rutare_Click);
			// 
			// obiecteToolStripMenuItem
			// 
			this.obiecteToolStripMenuItem.Name = "obiecteToolStripMenuItem";
			this.obiecteToolStripMenuItem.Text = "Obiecte";
			// 
			// capturiToolStripMenuItem
			// 
			this.capturiToolStripMenuItem.Name = "capturiToolStripMenuItem";
			this.capturiToolStripMenuItem.Text = "Capturi";
			// 
			// zonaVizibilaHartaToolStripMenuItem
			// 
			this.zonaVizibilaHartaToolStripMenuItem.Name = "zonaVizibilaHartaToolStripMenuItem";
			this.zonaVizibilaHartaToolStripMenuItem.Text = "Zona vizibila harta";
			// 
			// trackingToolStripMenuItem
			// 
			this.trackingToolStripMenuItem.Name = "trackingToolStripMenuItem";
			this.trackingToolStripMenuItem.Text = "Tracking";
			this.trackingToolStripMenuItem.Click += new System.EventHandler(this.trackingToolStripMenuItem_Click);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Text = "View";
			this.viewToolStripMenuItem.Click += new System.EventHandler(this.viewToolStripMenuItem_Click);
			// 
			// hideToolStripMenuItem
			// 
			this.hideToolStripMenuItem.Name = "hideToolStripMenuItem";
			this.hideToolStripMenuItem.Text = "Hide";
			this.hideToolStripMenuItem.Click += new System.EventHandler(this.hideToolStripMenuItem_Click);
			// 
			// preferinteToolStripMenuItem
			// 
			this.preferinteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.limbajToolStripMenuItem,
			this.culoriTrackingToolStripMenuItem});
			this.preferinteToolStripMenuItem.Name = "preferinteToolStripMenuItem";
			this.preferinteToolStripMenuItem.Text = "Preferinte";
			// 
			// limbajToolStripMenuItem
			// 
			this.limbajToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.romanaToolStripMenuItem,
			this.englezaToolStripMenuItem,
			this.germanaToolStripMenuItem,
			this.francezaToolStripMenuItem,
			this.spaniolaToolStripMenuItem,
			this.arabaToolStripMenuItem});
			this.limbajToolStripMenuItem.Name = "limbajToolStripMenuItem";
			this.limbajToolStripMenuItem.Text = "Limbaj";
			// 
			// romanaToolStripMenuItem
			// 
			this.romanaToolStripMenuItem.Name = "romanaToolStripMenuItem";
			this.romanaToolStripMenuItem.Text = "Romana";
			this.romanaToolStripMenuItem.Click += new System.EventHandler(this.romanaToolStripMenuItem_Click);
			// 
			// englezaToolStripMenuItem
			// 
			this.englezaToolStripMenuItem.Name = "englezaToolStripMenuItem";
			this.englezaToolStripMenuItem.Text = "Engleza";
			this.englezaToolStripMenuItem.Click += new System.EventHandler(this.englezaToolStripMenuItem_Click);
			// 
			// germanaToolStripMenuItem
			// 
			this.germanaToolStripMenuItem.Name = "germanaToolStripMenuItem";
			this.germanaToolStripMenuItem.Text = "Germana";
			this.germanaToolStripMenuItem.Click += new System.EventHandler(this.germanaToolStripMenuItem_Click);
			// 
			// francezaToolStripMenuItem
			// 
			this.francezaToolStripMenuItem.Name = "francezaToolStripMenuItem";
			this.francezaToolStripMenuItem.Text = "Franceza";
			// 
			// spaniolaToolStripMenuItem
			// 
			this.spaniolaToolStripMenuItem.Name = "spaniolaToolStripMenuItem";
			this.spaniolaToolStripMenuItem.Text = "Spaniola";
			// 
			// arabaToolStripMenuItem
			// 
			this.arabaToolStripMenuItem.Name = "arabaToolStripMenuItem";
			this.arabaToolStripMenuItem.Text = "Araba";
			this.arabaToolStripMenuItem.Click += new System.EventHandler(this.arabaToolStripMenuItem_Click);
			// 
			// culoriTrackingToolStripMenuItem
			// 
			this.culoriTrackingToolStripMenuItem.Name = "culoriTrackingToolStripMenuItem";
			this.culoriTrackingToolStripMenuItem.Text = "Culori tracking";
			this.culoriTrackingToolStripMenuItem.Click += new System.EventHandler(this.culoriTrackingToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.utilizareProgramToolStripMenuItem,
			this.paginaWebToolStripMenuItem,
			this.despreNoiToolStripMenuItem,
			this.updateProgramToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Text = "Help";
			// 
			// utilizareProgramToolStripMenuItem
			// 
			this.utilizareProgramToolStripMenuItem.Name = "utilizareProgramToolStripMenuItem";
			this.utilizareProgramToolStripMenuItem.Text = "Utilizare program";
			this.utilizareProgramToolStripMenuItem.Click += new System.EventHandler(this.utilizareProgramToolStripMenuItem_Click);
			// 
			// paginaWebToolStripMenuItem
			// 
			this.paginaWebToolStripMenuItem.Name = "paginaWebToolStripMenuItem";
			this.paginaWebToolStripMenuItem.Text = "Pagina web";
			this.paginaWebToolStripMenuItem.Click += new System.EventHandler(this.paginaWebToolStripMenuItem_Click);
			// 
			// despreNoiToolStripMenuItem
			// 
			this.despreNoiToolStripMenuItem.Name = "despreNoiToolStripMenuItem";
			this.despreNoiToolStripMenuItem.Text = "Despre noi";
			this.despreNoiToolStripMenuItem.Click += new System.EventHandler(this.despreNoiToolStripMenuItem_Click);
			// 
			// updateProgramToolStripMenuItem
			// 
			this.updateProgramToolStripMenuItem.Name = "updateProgramToolStripMenuItem";
			this.updateProgramToolStripMenuItem.Text = "Update program";
			this.updateProgramToolStripMenuItem.Click += new System.EventHandler(this.updateProgramToolStripMenuItem_Click);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.flowLayoutPanel1.Controls.Add(this.button1);
			this.flowLayoutPanel1.Controls.Add(this.button6);
			this.flowLayoutPanel1.Controls.Add(this.geofencing);
			this.flowLayoutPanel1.Controls.Add(this.button3);
			this.flowLayoutPanel1.Controls.Add(this.button4);
			this.flowLayoutPanel1.Controls.Add(this.button2);
			this.flowLayoutPanel1.Controls.Add(this.xpButton12);
			this.flowLayoutPanel1.Controls.Add(this.gmap);
			this.flowLayoutPanel1.Controls.Add(this.rutare);
			this.flowLayoutPanel1.Controls.Add(this.xpButton11);
			this.flowLayoutPanel1.Controls.Add(this.xpButton7);
			this.flowLayoutPanel1.Controls.Add(this.xpButton8);
			this.flowLayoutPanel1.Controls.Add(this.xpButton10);
			this.flowLayoutPanel1.Controls.Add(this.xpButton14);
			this.flowLayoutPanel1.Controls.Add(this.label3);
			this.flowLayoutPanel1.Controls.Add(this.harti);
			this.flowLayoutPanel1.Controls.Add(this.xpButton1);
			this.flowLayoutPanel1.Controls.Add(this.xpButton3);
			this.flowLayoutPanel1.Controls.Add(this.xpButton2);
			this.flowLayoutPanel1.Controls.Add(this.button5);
			this.flowLayoutPanel1.Controls.Add(this.label2);
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 24);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(988, 30);
			this.flowLayoutPanel1.TabIndex = 1;
			// 
			// button1
			// 
			this.button1.AutoSize = true;
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 24);
			this.button1.TabIndex = 0;
			this.button1.Text = "Puncte";
			this.button1.Visible = false;
			// 
			// button6
			// 
			this.button6.AutoSize = true;
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(75, 24);
			this.button6.TabIndex = 1;
			this.button6.Text = "Grupuri";
			this.button6.Click += new System.EventHandler(this.button6_Click);
			this.button6.Visible = false;
			// 
			// geofencing
			// 
			this.geofencing.AutoSize = true;
			this.geofencing.Name = "geofencing";
			this.geofencing.Size = new System.Drawing.Size(75, 24);
			this.geofencing.TabIndex = 2;
			this.geofencing.Text = "Geofencing";
			this.geofencing.Click += new System.EventHandler(this.geofencing_Click);
			this.geofencing.Visible = false;
			// 
			// button3
			// 
			this.button3.AutoSize = true;
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(75, 24);
			this.button3.TabIndex = 3;
			this.button3.Text = "Consum";
			this.button3.Visible = false;
			// 
			// button4
			// 
			this.button4.AutoSize = true;
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(75, 24);
			this.button4.TabIndex = 4;
			this.button4.Text = "Foi parcurs";
			this.button4.Visible = false;
			// 
			// button2
			// 
			this.button2.AutoSize = true;
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 24);
			this.button2.TabIndex = 5;
			this.button2.Text = "Backup";
			this.button2.Visible = false;
			// 
			// xpButton12
			// 
			this.xpButton12.AutoSize = true;
			this.xpButton12.Name = "xpButton12";
			this.xpButton12.Size = new System.Drawing.Size(75, 24);
			this.xpButton12.TabIndex = 6;
			this.xpButton12.Text = "Alte rapoarte";
			this.xpButton12.Click += new System.EventHandler(this.xpButton12_Click);
			// 
			// gmap
			// 
			this.gmap.AutoSize = true;
			this.gmap.Name = "gmap";
			this.gmap.Size = new System.Drawing.Size(75, 24);
			this.gmap.TabIndex = 7;
			this.gmap.Text = "Google";
			this.gmap.Click += new System.EventHandler(this.gmap_Click);
			// 
			// rutare
			// 
			this.rutare.AutoSize = true;
			this.rutare.Name = "rutare";
			this.rutare.Size = new System.Drawing.Size(75, 24);
			this.rutare.TabIndex = 8;
			this.rutare.Text = "Rutare";
			this.rutare.Click += new System.EventHandler(this.rutare_Click);
			// 
			// xpButton11
			// 
			this.xpButton11.AutoSize = true;
			this.xpButton11.Name = "xpButton11";
			this.xpButton11.Size = new System.Drawing.Size(75, 24);
			this.xpButton11.TabIndex = 9;
			this.xpButton11.Text = "ERP";
			this.xpButton11.Click += new System.EventHandler(this.xpButton11_Click);
			// 
			// xpButton7
			// 
			this.xpButton7.AutoSize = true;
			this.xpButton7.Name = "xpButton7";
			this.xpButton7.Size = new System.Drawing.Size(75, 24);
			this.xpButton7.TabIndex = 10;
			this.xpButton7.Text = "Reguli";
			this.xpButton7.Click += new System.EventHandler(this.xpButton7_Click);
			// 
			// xpButton8
			// 
			this.xpButton8.AutoSize = true;
			this.xpButton8.Name = "xpButton8";
			this.xpButton8.Size = new System.Drawing.Size(75, 24);
			this.xpButton8.TabIndex = 11;
			this.xpButton8.Text = "xpButton8";
			this.xpButton8.Visible = false;
			this.xpButton8.Click += new System.EventHandler(this.xpButton8_Click);
			// 
			// xpButton10
			// 
			this.xpButton10.AutoSize = true;
			this.xpButton10.Name = "xpButton10";
			this.xpButton10.Size = new System.Drawing.Size(75, 24);
			this.xpButton10.TabIndex = 12;
			this.xpButton10.Text = "xpButton10";
			this.xpButton10.Visible = false;
			this.xpButton10.Click += new System.EventHandler(this.xpButton10_Click);
			// 
			// xpButton14
			// 
			this.xpButton14.AutoSize = true;
			this.xpButton14.Name = "xpButton14";
			this.xpButton14.Size = new System.Drawing.Size(75, 24);
			this.xpButton14.TabIndex = 13;
			this.xpButton14.Text = "View";
			this.xpButton14.Click += new System.EventHandler(this.xpButton14_Click);
			// 
			// xpButton1
			// 
			this.xpButton1.AutoSize = true;
			this.xpButton1.Name = "xpButton1";
			this.xpButton1.Size = new System.Drawing.Size(75, 24);
			this.xpButton1.TabIndex = 14;
			this.xpButton1.Text = "Load";
			this.xpButton1.Visible = false;
			// 
			// xpButton3
			// 
			this.xpButton3.AutoSize = true;
			this.xpButton3.Name = "xpButton3";
			this.xpButton3.Size = new System.Drawing.Size(75, 24);
			this.xpButton3.TabIndex = 15;
			this.xpButton3.Text = "Points";
			this.xpButton3.Visible = false;
			// 
			// xpButton2
			// 
			this.xpButton2.AutoSize = true;
			this.xpButton2.Name = "xpButton2";
			this.xpButton2.Size = new System.Drawing.Size(75, 24);
			this.xpButton2.TabIndex = 16;
			this.xpButton2.Text = "Help";
			this.xpButton2.Visible = false;
			// 
			// button5
			// 
			this.button5.AutoSize = true;
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(75, 24);
			this.button5.TabIndex = 17;
			this.button5.Text = "Exit";
			this.button5.Visible = false;
			// 
			// label3
			// 
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 24);
			this.label3.Text = "Harta";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// harti
			// 
			this.harti.Name = "harti";
			this.harti.Size = new System.Drawing.Size(140, 21);
			this.harti.TabIndex = 20;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(0, 13);
			// 
			// showtb
			// 
			this.showtb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.showtb.Location = new System.Drawing.Point(990, 26);
			this.showtb.Name = "showtb";
			this.showtb.Size = new System.Drawing.Size(24, 24);
			this.showtb.Text = ">";
			this.showtb.Visible = false;
			this.showtb.Click += new System.EventHandler(this.showtb_Click);
			// 
			// hidetb
			// 
			this.hidetb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.hidetb.Location = new System.Drawing.Point(990, 26);
			this.hidetb.Name = "hidetb";
			this.hidetb.Size = new System.Drawing.Size(24, 24);
			this.hidetb.Text = "<";
			this.hidetb.Click += new System.EventHandler(this.hidetb_Click);
			// 
			// webView21
			// 
			this.webView21.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.webView21.CreationProperties = null;
			this.webView21.DefaultBackgroundColor = System.Drawing.Color.White;
			this.webView21.Location = new System.Drawing.Point(0, 54);
			this.webView21.Name = "webView21";
			this.webView21.Size = new System.Drawing.Size(1016, 680);
			this.webView21.TabIndex = 2;
			this.webView21.ZoomFactor = 1D;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(400, 300);
			this.label1.Name = "label1";
			this.label1.Text = "Connecting ...";
			// 
			// labelerr
			// 
			this.labelerr.AutoSize = true;
			this.labelerr.ForeColor = System.Drawing.Color.Red;
			this.labelerr.Location = new System.Drawing.Point(400, 330);
			this.labelerr.Name = "labelerr";
			this.labelerr.Visible = false;
			// 
			// pze
			// 
			this.pze.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pze.Controls.Add(this.tabControl1);
			this.pze.Location = new System.Drawing.Point(10, 64);
			this.pze.Name = "pze";
			this.pze.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
			this.pze.Size = new System.Drawing.Size(300, 330);
			this.pze.Visible = false;
			this.pze.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pze_MouseDown);
			this.pze.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pze_MouseMove);
			this.pze.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pze_MouseUp);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.lst_tip);
			this.tabPage1.Controls.Add(this.xpButton4);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Text = "Puncte";
			// 
			// lst_tip
			// 
			this.lst_tip.CheckBoxes = true;
			this.lst_tip.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader9,
			this.columnHeader4});
			this.lst_tip.FullRowSelect = true;
			this.lst_tip.HideSelection = false;
			this.lst_tip.Location = new System.Drawing.Point(3, 3);
			this.lst_tip.Name = "lst_tip";
			this.lst_tip.Size = new System.Drawing.Size(282, 239);
			this.lst_tip.UseCompatibleStateImageBehavior = false;
			this.lst_tip.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "Tip punct";
			this.columnHeader9.Width = 150;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Cod";
			this.columnHeader4.Width = 60;
			// 
			// xpButton4
			// 
			this.xpButton4.Location = new System.Drawing.Point(3, 245);
			this.xpButton4.Name = "xpButton4";
			this.xpButton4.Size = new System.Drawing.Size(75, 24);
			this.xpButton4.Text = "Afisare";
			this.xpButton4.Click += new System.EventHandler(this.xpButton4_Click);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.xpButton5);
			this.tabPage2.Controls.Add(this.lst_ev);
			this.tabPage2.Controls.Add(this.xpButton6);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Text = "Evenimente";
			// 
			// xpButton5
			// 
			this.xpButton5.Location = new System.Drawing.Point(3, 3);
			this.xpButton5.Name = "xpButton5";
			this.xpButton5.Size = new System.Drawing.Size(75, 24);
			this.xpButton5.Text = "View";
			this.xpButton5.Click += new System.EventHandler(this.xpButton5_Click);
			// 
			// lst_ev
			// 
			this.lst_ev.CheckBoxes = true;
			this.lst_ev.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3});
			this.lst_ev.FullRowSelect = true;
			this.lst_ev.HideSelection = false;
			this.lst_ev.Location = new System.Drawing.Point(3, 30);
			this.lst_ev.Name = "lst_ev";
			this.lst_ev.Size = new System.Drawing.Size(282, 212);
			this.lst_ev.UseCompatibleStateImageBehavior = false;
			this.lst_ev.View = System.Windows.Forms.View.Details;
			this.lst_ev.Visible = false;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Cod";
			this.columnHeader1.Width = 50;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Eveniment";
			this.columnHeader2.Width = 150;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Stare";
			this.columnHeader3.Width = 60;
			// 
			// xpButton6
			// 
			this.xpButton6.Location = new System.Drawing.Point(3, 245);
			this.xpButton6.Name = "xpButton6";
			this.xpButton6.Size = new System.Drawing.Size(75, 24);
			this.xpButton6.Text = "Afisare";
			this.xpButton6.Visible = false;
			this.xpButton6.Click += new System.EventHandler(this.xpButton6_Click);
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.xpButton9);
			this.tabPage3.Controls.Add(this.lst_geof);
			this.tabPage3.Controls.Add(this.xpButton13);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Text = "Geofencing";
			// 
			// xpButton9
			// 
			this.xpButton9.Location = new System.Drawing.Point(3, 3);
			this.xpButton9.Name = "xpButton9";
			this.xpButton9.Size = new System.Drawing.Size(75, 24);
			this.xpButton9.Text = "View";
			this.xpButton9.Click += new System.EventHandler(this.xpButton9_Click);
			// 
			// lst_geof
			// 
			this.lst_geof.CheckBoxes = true;
			this.lst_geof.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader5,
			this.columnHeader6});
			this.lst_geof.FullRowSelect = true;
			this.lst_geof.HideSelection = false;
			this.lst_geof.Location = new System.Drawing.Point(3, 30);
			this.lst_geof.Name = "lst_geof";
			this.lst_geof.Size = new System.Drawing.Size(282, 212);
			this.lst_geof.UseCompatibleStateImageBehavior = false;
			this.lst_geof.View = System.Windows.Forms.View.Details;
			this.lst_geof.Visible = false;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Zona";
			this.columnHeader5.Width = 200;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Cale";
			this.columnHeader6.Width = 0;
			// 
			// xpButton13
			// 
			this.xpButton13.Location = new System.Drawing.Point(3, 245);
			this.xpButton13.Name = "xpButton13";
			this.xpButton13.Size = new System.Drawing.Size(75, 24);
			this.xpButton13.Text = "Set";
			this.xpButton13.Visible = false;
			this.xpButton13.Click += new System.EventHandler(this.xpButton13_Click);
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.xpButton16);
			this.tabPage4.Controls.Add(this.lst_gr);
			this.tabPage4.Controls.Add(this.xpButton15);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Text = "Grupuri";
			// 
			// xpButton16
			// 
			this.xpButton16.Location = new System.Drawing.Point(3, 3);
			this.xpButton16.Name = "xpButton16";
			this.xpButton16.Size = new System.Drawing.Size(75, 24);
			this.xpButton16.Text = "View";
			this.xpButton16.Click += new System.EventHandler(this.xpButton16_Click);
			// 
			// lst_gr
			// 
			this.lst_gr.CheckBoxes = true;
			this.lst_gr.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader7,
			this.columnHeader8});
			this.lst_gr.FullRowSelect = true;
			this.lst_gr.HideSelection = false;
			this.lst_gr.Location = new System.Drawing.Point(3, 30);
			this.lst_gr.Name = "lst_gr";
			this.lst_gr.Size = new System.Drawing.Size(282, 212);
			this.lst_gr.UseCompatibleStateImageBehavior = false;
			this.lst_gr.View = System.Windows.Forms.View.Details;
			this.lst_gr.Visible = false;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Grup";
			this.columnHeader7.Width = 200;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "";
			this.columnHeader8.Width = 0;
			// 
			// xpButton15
			// 
			this.xpButton15.Location = new System.Drawing.Point(3, 245);
			this.xpButton15.Name = "xpButton15";
			this.xpButton15.Size = new System.Drawing.Size(75, 24);
			this.xpButton15.Text = "Afisare";
			this.xpButton15.Visible = false;
			this.xpButton15.Click += new System.EventHandler(this.xpButton15_Click);
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.xpButton18);
			this.tabPage5.Controls.Add(this.lst_pr);
			this.tabPage5.Controls.Add(this.xpButton17);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Text = "Programe";
			// 
			// xpButton18
			// 
			this.xpButton18.Location = new System.Drawing.Point(3, 3);
			this.xpButton18.Name = "xpButton18";
			this.xpButton18.Size = new System.Drawing.Size(75, 24);
			this.xpButton18.Text = "View";
			this.xpButton18.Click += new System.EventHandler(this.xpButton18_Click);
			// 
			// lst_pr
			// 
			this.lst_pr.CheckBoxes = true;
			this.lst_pr.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader10,
			this.columnHeader11});
			this.lst_pr.FullRowSelect = true;
			this.lst_pr.HideSelection = false;
			this.lst_pr.Location = new System.Drawing.Point(3, 30);
			this.lst_pr.Name = "lst_pr";
			this.lst_pr.Size = new System.Drawing.Size(282, 212);
			this.lst_pr.UseCompatibleStateImageBehavior = false;
			this.lst_pr.View = System.Windows.Forms.View.Details;
			this.lst_pr.Visible = false;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "Program";
			this.columnHeader10.Width = 200;
			// 
			// columnHeader11
			// 
			this.columnHeader11.Text = "";
			this.columnHeader11.Width = 0;
			// 
			// xpButton17
			// 
			this.xpButton17.Location = new System.Drawing.Point(3, 245);
			this.xpButton17.Name = "xpButton17";
			this.xpButton17.Size = new System.Drawing.Size(75, 24);
			this.xpButton17.Text = "Afisare";
			this.xpButton17.Visible = false;
			this.xpButton17.Click += new System.EventHandler(this.xpButton17_Click);
			// 
			// dezarm
			// 
			this.dezarm.AllowUserToAddRows = false;
			this.dezarm.AllowUserToDeleteRows = false;
			this.dezarm.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Column1,
			this.Column2});
			this.dezarm.Location = new System.Drawing.Point(600, 64);
			this.dezarm.Name = "dezarm";
			this.dezarm.ReadOnly = true;
			this.dezarm.RowHeadersVisible = false;
			this.dezarm.Size = new System.Drawing.Size(390, 62);
			this.dezarm.Visible = false;
			this.dezarm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dezarm_MouseDown_1);
			this.dezarm.MouseLeave += new System.EventHandler(this.dezarm_MouseLeave_1);
			this.dezarm.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dezarm_MouseMove_1);
			this.dezarm.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dezarm_MouseUp_1);
			// 
			// Column1
			// 
			this.Column1.HeaderText = "Masina";
			this.Column1.Name = "Column1";
			this.Column1.Width = 180;
			// 
			// Column2
			// 
			this.Column2.HeaderText = "Dezarmat pana la";
			this.Column2.Name = "Column2";
			this.Column2.Width = 190;
			// 
			// igpss
			// 
			this.igpss.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader166,
			this.columnHeader167,
			this.columnHeader168,
			this.columnHeader169,
			this.columnHeader170,
			this.columnHeader182,
			this.columnHeader183,
			this.columnHeader184,
			this.columnHeader185,
			this.columnHeader186,
			this.columnHeader187,
			this.columnHeader188,
			this.columnHeader189,
			this.columnHeader190,
			this.columnHeader191,
			this.columnHeader192,
			this.columnHeader193,
			this.columnHeader194,
			this.columnHeader195,
			this.columnHeader196,
			this.columnHeader197,
			this.columnHeader12});
			this.igpss.Location = new System.Drawing.Point(320, 94);
			this.igpss.Name = "igpss";
			this.igpss.Size = new System.Drawing.Size(121, 97);
			this.igpss.UseCompatibleStateImageBehavior = false;
			this.igpss.View = System.Windows.Forms.View.Details;
			this.igpss.Visible = false;
			// 
			// pozs
			// 
			this.pozs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader13,
			this.columnHeader14,
			this.columnHeader15});
			this.pozs.Location = new System.Drawing.Point(450, 94);
			this.pozs.Name = "pozs";
			this.pozs.Size = new System.Drawing.Size(121, 97);
			this.pozs.UseCompatibleStateImageBehavior = false;
			this.pozs.View = System.Windows.Forms.View.Details;
			this.pozs.Visible = false;
			// 
			// columnHeader13
			// 
			this.columnHeader13.Text = "from";
			// 
			// columnHeader14
			// 
			this.columnHeader14.Text = "to";
			// 
			// columnHeader15
			// 
			this.columnHeader15.Text = "latlon";
			// 
			// gtext
			// 
			this.gtext.Location = new System.Drawing.Point(320, 200);
			this.gtext.Name = "gtext";
			this.gtext.Size = new System.Drawing.Size(26, 16);
			this.gtext.Text = "";
			this.gtext.Visible = false;
			// 
			// container2
			// 
			this.container2.Location = new System.Drawing.Point(320, 230);
			this.container2.Name = "container2";
			this.container2.Size = new System.Drawing.Size(26, 16);
			this.container2.Text = "";
			this.container2.Visible = false;
			// 
			// gmes
			// 
			this.gmes.Location = new System.Drawing.Point(320, 260);
			this.gmes.Name = "gmes";
			this.gmes.Size = new System.Drawing.Size(26, 20);
			this.gmes.Visible = false;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1016, 734);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelerr);
			this.Controls.Add(this.dezarm);
			this.Controls.Add(this.pze);
			this.Controls.Add(this.igpss);
			this.Controls.Add(this.pozs);
			this.Controls.Add(this.gtext);
			this.Controls.Add(this.container2);
			this.Controls.Add(this.gmes);
			this.Controls.Add(this.webView21);
			this.Controls.Add(this.showtb);
			this.Controls.Add(this.hidetb);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "Form1";
			this.Text = "SELNODEX";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.RefreshTimerD)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.webView21)).EndInit();
			this.pze.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dezarm)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
