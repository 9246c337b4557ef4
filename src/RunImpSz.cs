/*
 * Loads a saved import file of visited points and the sensor report for the same vehicle and day,
 * then pairs each point with the sensor event nearest the middle of its visit window. The GET
 * button beside the file combo fills lista_puncte from the import file and lista_senzori from
 * raport_io.txt. It then builds one lista_clienti row per paired point and fills harti with every
 * candidate map name found. The GET and SET buttons below narrow each row's map list to a single
 * name, and SAVE appends the rows to clienti.txt and to the grandparent form's listView1. Map
 * candidates come from the hidden limite list, which the constructor loads from limite.txt, and
 * control captions are translated through setlanguage using tab-separated tables under config.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using Joaqs.UI;
namespace SELNODEX
{
 /// <summary>
 /// Dialog whose buttons drive the whole flow; apart from the constructor's loading, every step
 /// runs from a click handler.
 /// </summary>
 public class RunImpSz : System.Windows.Forms.Form
 {
  /// <summary>
  /// The text is split on '~': part 0 names the vehicle and part 2 is a Y-M-D date. The whole text
  /// is also the file name read from the import folder.
  /// </summary>
  internal Joaqs.UI.XpComboBox fise;
  /// <summary>
  /// Columns are name, address, type, visit window as "H:M:S~H:M:S", and other info; a checked row
  /// was paired with a sensor event.
  /// </summary>
  internal System.Windows.Forms.ListView lista_puncte;
  private System.Windows.Forms.ColumnHeader columnHeader1;
  private System.Windows.Forms.ColumnHeader columnHeader2;
  private System.Windows.Forms.ColumnHeader columnHeader3;
  private System.Windows.Forms.ColumnHeader columnHeader4;
  private System.Windows.Forms.ColumnHeader columnHeader5;
  private Joaqs.UI.XpButton xpButton6;
  private System.Windows.Forms.Label label1;
  private System.Windows.Forms.Label label2;
  private System.Windows.Forms.ColumnHeader columnHeader6;
  private System.Windows.Forms.ColumnHeader columnHeader7;
  private System.Windows.Forms.ColumnHeader columnHeader8;
  private System.Windows.Forms.ColumnHeader columnHeader9;
  private System.Windows.Forms.ColumnHeader columnHeader10;
  private System.Windows.Forms.Label comentarii;
  private System.Windows.Forms.ColumnHeader columnHeader11;
  private System.Windows.Forms.ColumnHeader columnHeader12;
  private System.Windows.Forms.ColumnHeader columnHeader13;
  private System.Windows.Forms.ColumnHeader columnHeader14;
  private System.Windows.Forms.ColumnHeader columnHeader15;
  private System.Windows.Forms.ColumnHeader columnHeader16;
  private System.Windows.Forms.ColumnHeader columnHeader17;
  private System.Windows.Forms.ColumnHeader columnHeader18;
  private System.Windows.Forms.ColumnHeader tip;
  private System.Windows.Forms.ColumnHeader columnHeader19;
  private System.Windows.Forms.ColumnHeader columnHeader20;
  internal System.Windows.Forms.ColumnHeader P1;
  internal System.Windows.Forms.ColumnHeader P2;
  internal System.Windows.Forms.ColumnHeader P3;
  internal System.Windows.Forms.ColumnHeader P4;
  internal System.Windows.Forms.ColumnHeader P5;
  internal System.Windows.Forms.ColumnHeader P6;
  internal System.Windows.Forms.ColumnHeader P7;
  internal System.Windows.Forms.ColumnHeader P8;
  internal System.Windows.Forms.ColumnHeader P9;
  internal System.Windows.Forms.ColumnHeader P10;
  private Joaqs.UI.XpButton xpButton2;
  /// <summary>
  /// The 21 subitems are name, map list, address, X, Y, distance, time, details, type, lat, lon and
  /// P1..P10. SAVE reads them by these indices, so the order must match the designer columns.
  /// </summary>
  internal System.Windows.Forms.ListView lista_clienti;
  /// <summary>
  /// Each row holds a map name, then the lower and upper bounds for the latitude value, then for
  /// the longitude value, as text that DmsToSeconds converts.
  /// </summary>
  private System.Windows.Forms.ListView limite;
  private System.Windows.Forms.ColumnHeader columnHeader21;
  private System.Windows.Forms.ColumnHeader columnHeader22;
  private System.Windows.Forms.ColumnHeader columnHeader23;
  private System.Windows.Forms.ColumnHeader columnHeader24;
  private System.Windows.Forms.ColumnHeader columnHeader25;
  private Joaqs.UI.XpButton getm;
  private Joaqs.UI.XpButton getl;
  /// <summary>
  /// Distinct map names collected from the map column of lista_clienti; the GET and SET buttons
  /// below work with its selected text.
  /// </summary>
  internal Joaqs.UI.XpComboBox harti;
  /// <summary>
  /// Columns are sensor name, latitude and longitude (both converted by gmstoseconds), type, and
  /// moment as H:M:S.
  /// </summary>
  internal System.Windows.Forms.ListView lista_senzori;
  /// <summary>
  /// Stays "romana" unless setari_curente.txt names another language.
  /// </summary>
  internal string limbaj = "romana";
  /// <summary>
  /// Index from limbaje.txt; translated captions sit in column index_limbaj+3 of meniu.txt, and 0
  /// means column 3, the base text.
  /// </summary>
  internal int index_limbaj = 0;
  /// <summary>
  /// Supplies gmstoseconds directly, and through its own parinte the coordinate helpers,
  /// zonazoster, and the listView1 that SAVE adds to.
  /// </summary>
  internal Import parinte = null;
  /// <summary>
  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.Container components = null;

  public RunImpSz(Import parinte)
  {
   //
   // Required for Windows Form Designer support
   //
   InitializeComponent();
   // Runs before parinte is set, which works because setlanguage only reads config files and
   // changes control captions.
   setlanguage(0, "", "");
   this.parinte = parinte;
   limite.Items.Clear();
   // Each line must have at least five tab-separated fields (name, then min/max of the two
   // coordinates); shorter lines are skipped.
   if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "limite.txt") == true)
   {
    StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "limite.txt");
    String s = null; String[] items = null;
    while ((s = sr.ReadLine()) != null)
    {
     items = s.Split('\t');
     if (items.Length >= 5) limite.Items.Add(new ListViewItem(new string[] { items[0], items[1], items[2], items[3], items[4] }));
    }
    sr.Close();
   }
  }

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
   if (disposing)
   {
    if (components != null)
    {
     components.Dispose();
    }
   }
   base.Dispose(disposing);
  }

  #region Windows Form Designer generated code
  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
   this.fise = new Joaqs.UI.XpComboBox();
   this.lista_puncte = new System.Windows.Forms.ListView();
   this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
   this.xpButton6 = new Joaqs.UI.XpButton();
   this.label1 = new System.Windows.Forms.Label();
   this.label2 = new System.Windows.Forms.Label();
   this.lista_senzori = new System.Windows.Forms.ListView();
   this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
   this.comentarii = new System.Windows.Forms.Label();
   this.lista_clienti = new System.Windows.Forms.ListView();
   this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
   this.tip = new System.Windows.Forms.ColumnHeader();
   this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
   this.P1 = new System.Windows.Forms.ColumnHeader();
   this.P2 = new System.Windows.Forms.ColumnHeader();
   this.P3 = new System.Windows.Forms.ColumnHeader();
   this.P4 = new System.Windows.Forms.ColumnHeader();
   this.P5 = new System.Windows.Forms.ColumnHeader();
   this.P6 = new System.Windows.Forms.ColumnHeader();
   this.P7 = new System.Windows.Forms.ColumnHeader();
   this.P8 = new System.Windows.Forms.ColumnHeader();
   this.P9 = new System.Windows.Forms.ColumnHeader();
   this.P10 = new System.Windows.Forms.ColumnHeader();
   this.xpButton2 = new Joaqs.UI.XpButton();
   this.getm = new Joaqs.UI.XpButton();
   this.limite = new System.Windows.Forms.ListView();
   this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader24 = new System.Windows.Forms.ColumnHeader();
   this.columnHeader25 = new System.Windows.Forms.ColumnHeader();
   this.harti = new Joaqs.UI.XpComboBox();
   this.getl = new Joaqs.UI.XpButton();
   this.SuspendLayout();
   // 
   // fise
   // 
   this.fise.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
   this.fise.Location = new System.Drawing.Point(84, 2);
   this.fise.Name = "fise";
   this.fise.Size = new System.Drawing.Size(212, 21);
   this.fise.TabIndex = 12;
   // 
   // lista_puncte
   // 
   this.lista_puncte.CheckBoxes = true;
   this.lista_puncte.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeader1,
        this.columnHeader2,
        this.columnHeader3,
        this.columnHeader4,
        this.columnHeader5});
   this.lista_puncte.FullRowSelect = true;
   this.lista_puncte.GridLines = true;
   this.lista_puncte.Location = new System.Drawing.Point(2, 26);
   this.lista_puncte.MultiSelect = false;
   this.lista_puncte.Name = "lista_puncte";
   this.lista_puncte.Size = new System.Drawing.Size(454, 450);
   this.lista_puncte.TabIndex = 9;
   this.lista_puncte.UseCompatibleStateImageBehavior = false;
   this.lista_puncte.View = System.Windows.Forms.View.Details;
   // 
   // columnHeader1
   // 
   this.columnHeader1.Text = "Denumire Punct";
   this.columnHeader1.Width = 138;
   // 
   // columnHeader2
   // 
   this.columnHeader2.Text = "Adresa";
   this.columnHeader2.Width = 40;
   // 
   // columnHeader3
   // 
   this.columnHeader3.Text = "Tip Punct";
   this.columnHeader3.Width = 86;
   // 
   // columnHeader4
   // 
   this.columnHeader4.Text = "Vizita";
   this.columnHeader4.Width = 162;
   // 
   // columnHeader5
   // 
   this.columnHeader5.Text = "Alte Informatii";
   this.columnHeader5.Width = 90;
   // 
   // xpButton6
   // 
   this.xpButton6.Location = new System.Drawing.Point(849, 504);
   this.xpButton6.Name = "xpButton6";
   this.xpButton6.Size = new System.Drawing.Size(63, 20);
   this.xpButton6.TabIndex = 11;
   this.xpButton6.Text = "SET";
   this.xpButton6.Click += new System.EventHandler(this.xpButton6_Click_1);
   // 
   // label1
   // 
   this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
   this.label1.Location = new System.Drawing.Point(0, 3);
   this.label1.Name = "label1";
   this.label1.Size = new System.Drawing.Size(82, 18);
   this.label1.TabIndex = 10;
   this.label1.Text = "Fisiere salvate";
   this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
   // 
   // label2
   // 
   this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
   this.label2.Location = new System.Drawing.Point(460, 8);
   this.label2.Name = "label2";
   this.label2.Size = new System.Drawing.Size(90, 18);
   this.label2.TabIndex = 10;
   this.label2.Text = "Senzori";
   this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
   // 
   // lista_senzori
   // 
   this.lista_senzori.CheckBoxes = true;
   this.lista_senzori.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeader6,
        this.columnHeader7,
        this.columnHeader8,
        this.columnHeader9,
        this.columnHeader10});
   this.lista_senzori.FullRowSelect = true;
   this.lista_senzori.GridLines = true;
   this.lista_senzori.Location = new System.Drawing.Point(458, 26);
   this.lista_senzori.MultiSelect = false;
   this.lista_senzori.Name = "lista_senzori";
   this.lista_senzori.Size = new System.Drawing.Size(454, 450);
   this.lista_senzori.TabIndex = 9;
   this.lista_senzori.UseCompatibleStateImageBehavior = false;
   this.lista_senzori.View = System.Windows.Forms.View.Details;
   // 
   // columnHeader6
   // 
   this.columnHeader6.Text = "Senzor";
   this.columnHeader6.Width = 162;
   // 
   // columnHeader7
   // 
   this.columnHeader7.Text = "latitudine";
   this.columnHeader7.Width = 86;
   // 
   // columnHeader8
   // 
   this.columnHeader8.Text = "longitudine";
   this.columnHeader8.Width = 86;
   // 
   // columnHeader9
   // 
   this.columnHeader9.Text = "Tip";
   // 
   // columnHeader10
   // 
   this.columnHeader10.Text = "Moment";
   this.columnHeader10.Width = 90;
   // 
   // comentarii
   // 
   this.comentarii.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
   this.comentarii.Location = new System.Drawing.Point(556, 8);
   this.comentarii.Name = "comentarii";
   this.comentarii.Size = new System.Drawing.Size(356, 18);
   this.comentarii.TabIndex = 10;
   this.comentarii.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
   // 
   // lista_clienti
   // 
   this.lista_clienti.BackColor = System.Drawing.Color.PapayaWhip;
   this.lista_clienti.CheckBoxes = true;
   this.lista_clienti.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeader11,
        this.columnHeader12,
        this.columnHeader13,
        this.columnHeader14,
        this.columnHeader15,
        this.columnHeader16,
        this.columnHeader17,
        this.columnHeader18,
        this.tip,
        this.columnHeader19,
        this.columnHeader20,
        this.P1,
        this.P2,
        this.P3,
        this.P4,
        this.P5,
        this.P6,
        this.P7,
        this.P8,
        this.P9,
        this.P10});
   this.lista_clienti.ForeColor = System.Drawing.Color.Black;
   this.lista_clienti.FullRowSelect = true;
   this.lista_clienti.GridLines = true;
   this.lista_clienti.Location = new System.Drawing.Point(0, 478);
   this.lista_clienti.MultiSelect = false;
   this.lista_clienti.Name = "lista_clienti";
   this.lista_clienti.Size = new System.Drawing.Size(784, 204);
   this.lista_clienti.TabIndex = 13;
   this.lista_clienti.UseCompatibleStateImageBehavior = false;
   this.lista_clienti.View = System.Windows.Forms.View.Details;
   // 
   // columnHeader11
   // 
   this.columnHeader11.Text = "Name";
   this.columnHeader11.Width = 150;
   // 
   // columnHeader12
   // 
   this.columnHeader12.Text = "Maps";
   this.columnHeader12.Width = 120;
   // 
   // columnHeader13
   // 
   this.columnHeader13.Text = "Address";
   this.columnHeader13.Width = 250;
   // 
   // columnHeader14
   // 
   this.columnHeader14.Text = "X";
   this.columnHeader14.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
   this.columnHeader14.Width = 0;
   // 
   // columnHeader15
   // 
   this.columnHeader15.Text = "Y";
   this.columnHeader15.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
   this.columnHeader15.Width = 0;
   // 
   // columnHeader16
   // 
   this.columnHeader16.Text = "Distance";
   this.columnHeader16.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
   this.columnHeader16.Width = 0;
   // 
   // columnHeader17
   // 
   this.columnHeader17.Text = "Time";
   this.columnHeader17.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
   this.columnHeader17.Width = 0;
   // 
   // columnHeader18
   // 
   this.columnHeader18.Text = "Details";
   this.columnHeader18.Width = 0;
   // 
   // tip
   // 
   this.tip.Text = "type";
   this.tip.Width = 100;
   // 
   // columnHeader19
   // 
   this.columnHeader19.Text = "lat";
   this.columnHeader19.Width = 80;
   // 
   // columnHeader20
   // 
   this.columnHeader20.Text = "lon";
   this.columnHeader20.Width = 80;
   // 
   // P1
   // 
   this.P1.Text = "P1";
   this.P1.Width = 0;
   // 
   // P2
   // 
   this.P2.Text = "P2";
   this.P2.Width = 0;
   // 
   // P3
   // 
   this.P3.Text = "P3";
   this.P3.Width = 0;
   // 
   // P4
   // 
   this.P4.Text = "P4";
   this.P4.Width = 0;
   // 
   // P5
   // 
   this.P5.Text = "P5";
   this.P5.Width = 0;
   // 
   // P6
   // 
   this.P6.Text = "P6";
   this.P6.Width = 0;
   // 
   // P7
   // 
   this.P7.Text = "P7";
   this.P7.Width = 0;
   // 
   // P8
   // 
   this.P8.Text = "P8";
   this.P8.Width = 0;
   // 
   // P9
   // 
   this.P9.Text = "P9";
   this.P9.Width = 0;
   // 
   // P10
   // 
   this.P10.Text = "P10";
   this.P10.Width = 0;
   // 
   // xpButton2
   // 
   this.xpButton2.Location = new System.Drawing.Point(835, 660);
   this.xpButton2.Name = "xpButton2";
   this.xpButton2.Size = new System.Drawing.Size(77, 20);
   this.xpButton2.TabIndex = 11;
   this.xpButton2.Text = "SAVE";
   this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
   // 
   // getm
   // 
   this.getm.Location = new System.Drawing.Point(786, 504);
   this.getm.Name = "getm";
   this.getm.Size = new System.Drawing.Size(57, 20);
   this.getm.TabIndex = 11;
   this.getm.Text = "GET";
   this.getm.Click += new System.EventHandler(this.getm_Click);
   // 
   // limite
   // 
   this.limite.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeader21,
        this.columnHeader22,
        this.columnHeader23,
        this.columnHeader24,
        this.columnHeader25});
   this.limite.FullRowSelect = true;
   this.limite.GridLines = true;
   this.limite.Location = new System.Drawing.Point(788, 526);
   this.limite.MultiSelect = false;
   this.limite.Name = "limite";
   this.limite.Size = new System.Drawing.Size(124, 92);
   this.limite.TabIndex = 14;
   this.limite.UseCompatibleStateImageBehavior = false;
   this.limite.View = System.Windows.Forms.View.Details;
   this.limite.Visible = false;
   // 
   // columnHeader21
   // 
   this.columnHeader21.Text = "H";
   this.columnHeader21.Width = 20;
   // 
   // columnHeader22
   // 
   this.columnHeader22.Text = "Lm";
   this.columnHeader22.Width = 26;
   // 
   // columnHeader23
   // 
   this.columnHeader23.Text = "LM";
   this.columnHeader23.Width = 27;
   // 
   // columnHeader24
   // 
   this.columnHeader24.Text = "lm";
   this.columnHeader24.Width = 23;
   // 
   // columnHeader25
   // 
   this.columnHeader25.Text = "lM";
   this.columnHeader25.Width = 23;
   // 
   // harti
   // 
   this.harti.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
   this.harti.Location = new System.Drawing.Point(786, 480);
   this.harti.Name = "harti";
   this.harti.Size = new System.Drawing.Size(126, 21);
   this.harti.TabIndex = 12;
   // 
   // getl
   // 
   this.getl.Location = new System.Drawing.Point(296, 2);
   this.getl.Name = "getl";
   this.getl.Size = new System.Drawing.Size(78, 20);
   this.getl.TabIndex = 11;
   this.getl.Text = "GET";
   this.getl.Click += new System.EventHandler(this.xpButton6_Click);
   // 
   // RunImpSz
   // 
   this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
   this.ClientSize = new System.Drawing.Size(912, 681);
   this.Controls.Add(this.limite);
   this.Controls.Add(this.lista_clienti);
   this.Controls.Add(this.fise);
   this.Controls.Add(this.lista_puncte);
   this.Controls.Add(this.xpButton6);
   this.Controls.Add(this.label1);
   this.Controls.Add(this.label2);
   this.Controls.Add(this.lista_senzori);
   this.Controls.Add(this.comentarii);
   this.Controls.Add(this.xpButton2);
   this.Controls.Add(this.getm);
   this.Controls.Add(this.harti);
   this.Controls.Add(this.getl);
   this.Name = "RunImpSz";
   this.Text = "RunImp";
   this.ResumeLayout(false);

  }
  #endregion
  /// <summary>
  /// Replaces every caption exactly equal to oldt with newt, depth first. This covers the control
  /// itself, its children, menu strip items and list view column headers.
  /// </summary>
  public void ProcessControls(Control ctrl, string oldt, string newt)
  {
   if (ctrl.Text == oldt) ctrl.Text = newt;
   foreach (Control c in ctrl.Controls)
   {
    if (c.Text == oldt)
    {
     c.Text = newt;
    }
    // Menu items and column headers are not in Controls, so they need their own walk; the type is
    // matched by its lowercased name.
    if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0) SetToolStripItems(((MenuStrip)c).Items, oldt, newt);
    if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0)
    {
     foreach (ColumnHeader ch in ((ListView)c).Columns) if (ch.Text == oldt) ch.Text = newt;
    }

    // Recursing handles controls nested in panels or other containers at any depth.
    ProcessControls(c, oldt, newt);
   }
  }

  /// <summary>
  /// Walks menu items recursively and renames those whose text equals oldt. Items that are not
  /// ToolStripMenuItem are skipped, and any exception is shown in a message box instead of being
  /// thrown.
  /// </summary>
  void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
  {
   try
   {
    foreach (object o in dropDownItems)
    {
     ToolStripMenuItem item = o as ToolStripMenuItem;
     if (item != null)
     {
      if (item.Text == oldt)
      {
       item.Text = newt;
      }

      if (item.HasDropDownItems)
      {
       SetToolStripItems(item.DropDownItems, oldt, newt);
      }
     }
    }
   }
   catch (Exception ex)
   {
    MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
   }
  }

  /// <summary>
  /// With tip 0, applies the saved language from setari_curente.txt at startup. With any other tip,
  /// switches captions from language oldL to newL and does nothing when they are equal.
  /// </summary>
  internal void setlanguage(int tip, string oldL, string newL)
  {
   if (tip == 0)
   {
    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "setari_curente.txt") == true)
    {
     StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "setari_curente.txt");
     String s = null; String[] items = null;
     while ((s = sr.ReadLine()) != null)
     {
      // "Limbaj:" has 7 characters, so Substring(7) keeps the value; the length test requires at
      // least two characters after the prefix.
      if (s.IndexOf("Limbaj:") == 0 && s.Length > 8)
      {
       limbaj = s.Substring(7).Trim().Trim('\t');
       // Romanian captions are the designer's own texts, so only another language needs lookup.
       if (limbaj != "romana")
       {//aflu numarul limbii si modific stirle curente
        if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt") == true)
        {
         StreamReader schb = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
         String sb = null; String[] itemsb = null;
         while ((sb = schb.ReadLine()) != null)
         {
          itemsb = sb.Split('\t');
          // The first line whose second column equals the name wins. A non-numeric first column
          // makes Int32.Parse throw out of this method.
          if (itemsb.Length > 1 && itemsb[1] == limbaj)
          {
           index_limbaj = Int32.Parse(itemsb[0]);
           break;
          }
         }
         schb.Close();
        }
        // If no language line matched, index_limbaj stays 0 and nothing is translated.
        if (index_limbaj > 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt"))
        {
         StreamReader schb = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt");
         String sb = null; String[] itemsb = null;
         while ((sb = schb.ReadLine()) != null)
         {
          itemsb = sb.Split('\t');
          // Column 3 holds the base text and column index_limbaj+3 its translation; a short line
          // is skipped.
          if (itemsb.Length > index_limbaj + 3) ProcessControls(this, itemsb[3], itemsb[index_limbaj + 3]);
         }
         schb.Close();
        }
       }
      }
     }
     sr.Close();
    }
   }
   else
   {
    if (oldL != newL)//aflu numarul limbii si modific stirle curente
    {
     if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt") == true)
     {
      StreamReader schb = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "limbaje.txt");
      String sb = null; String[] itemsb = null;
      int oldindex = -1, newindex = -1;
      while ((sb = schb.ReadLine()) != null)
      {
       itemsb = sb.Split('\t');
       // Example: lines "0\tromana" and "1\tenglish" with oldL "romana" and newL "english" give
       // oldindex 0 and newindex 1, so column 3 texts are replaced by column 4 texts.
       if (itemsb.Length > 1 && itemsb[1] == oldL) oldindex = Int32.Parse(itemsb[0]);
       else if (itemsb.Length > 1 && itemsb[1] == newL) newindex = Int32.Parse(itemsb[0]);
      }
      schb.Close();
      if (oldindex >= 0 && newindex >= 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt"))
      {
       StreamReader schb1 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "config" + Path.DirectorySeparatorChar.ToString() + "meniu.txt");
       String sb1 = null; String[] itemsb1 = null;
       while ((sb1 = schb1.ReadLine()) != null)
       {
        itemsb1 = sb1.Split('\t');
        // A line is used only if it reaches the larger of the two columns; shorter lines are
        // skipped.
        if (itemsb1.Length > Math.Max(oldindex, newindex) + 3) ProcessControls(this, itemsb1[oldindex + 3], itemsb1[newindex + 3]);
       }
       schb1.Close();
      }
     }
    }
   }
  }

  /// <summary>
  /// Parses three H:M:S strings into seconds of the day. When moment lies within the window,
  /// returns its distance in seconds from the window's midpoint; otherwise returns -1. Out-of-range
  /// parts or unparsable text also give -1.
  /// </summary>
  public int centrat(string dela1, string panala1, string moment)
  {
   try
   {
    string[] dela = dela1.Split(':');
    int actv1;//in secunde dela - validare
    int hour1 = Int32.Parse(dela[0]); int minute1 = Int32.Parse(dela[1]); int second1 = Int32.Parse(dela[2]);
    if ((hour1 >= 0 && hour1 <= 23 && minute1 >= 0 && minute1 <= 59 && second1 >= 0 && second1 <= 59) == true)
    {
     actv1 = hour1 * 3600 + minute1 * 60 + second1;
    }
    else return -1;
    string[] panala = panala1.Split(':');
    int actv2;//in secunde panala - validare
    int hour2 = Int32.Parse(panala[0]); int minute2 = Int32.Parse(panala[1]); int second2 = Int32.Parse(panala[2]);
    if ((hour2 >= 0 && hour2 <= 23 && minute2 >= 0 && minute2 <= 59 && second2 >= 0 && second2 <= 59) == true)
    {
     actv2 = hour2 * 3600 + minute2 * 60 + second2;
    }
    else return -1;

    string[] moments = moment.Split(':');
    int actvm;
    int hourm = Int32.Parse(moments[0]); int minutem = Int32.Parse(moments[1]); int secondm = Int32.Parse(moments[2]);
    if ((hourm >= 0 && hourm <= 23 && minutem >= 0 && minutem <= 59 && secondm >= 0 && secondm <= 59) == true)
    {
     actvm = hourm * 3600 + minutem * 60 + secondm;
    }
    else return -1;
    // Both ends count, so a moment equal to the start or end still matches.
    if (actv1 <= actvm && actvm <= actv2)
    {
     // Example: 10:00:00 to 10:10:00 is 36000 to 36600, with midpoint 36300; moment 10:02:00 is
     // 36120, giving 180. The midpoint uses integer division, so an odd sum rounds down.
     return (int)Math.Round((decimal)Math.Abs((actv1 + actv2) / 2 - actvm));
    }
   }
   catch { }
   return -1;
  }

  /// <summary>
  /// Returns how many seconds two H:M:S windows share. Invalid or unparsable times and windows that
  /// do not meet all give 0.
  /// </summary>
  public int suprapunere(string dela1, string panala1, string dela2, string panala2)
  {
   try
   {
    string[] dela = dela1.Split(':');
    int actv1;//in secunde dela - validare
    int hour1 = Int32.Parse(dela[0]); int minute1 = Int32.Parse(dela[1]); int second1 = Int32.Parse(dela[2]);
    if ((hour1 >= 0 && hour1 <= 23 && minute1 >= 0 && minute1 <= 59 && second1 >= 0 && second1 <= 59) == true)
    {
     actv1 = hour1 * 3600 + minute1 * 60 + second1;
    }
    else return 0;

    string[] panala = panala1.Split(':');
    int actv2;//in secunde panala - validare
    int hour2 = Int32.Parse(panala[0]); int minute2 = Int32.Parse(panala[1]); int second2 = Int32.Parse(panala[2]);
    if ((hour2 >= 0 && hour2 <= 23 && minute2 >= 0 && minute2 <= 59 && second2 >= 0 && second2 <= 59) == true)
    {
     actv2 = hour2 * 3600 + minute2 * 60 + second2;
    }
    else return 0;

    string[] delas = dela2.Split(':');
    int actvs1;//in secunde dela - validare
    int hours1 = Int32.Parse(delas[0]); int minutes1 = Int32.Parse(delas[1]); int seconds1 = Int32.Parse(delas[2]);
    if ((hours1 >= 0 && hours1 <= 23 && minutes1 >= 0 && minutes1 <= 59 && seconds1 >= 0 && seconds1 <= 59) == true)
    {
     actvs1 = hours1 * 3600 + minutes1 * 60 + seconds1;
    }
    else return 0;

    string[] panalas = panala2.Split(':');
    int actvs2;//in secunde panala - validare
    int hours2 = Int32.Parse(panalas[0]); int minutes2 = Int32.Parse(panalas[1]); int seconds2 = Int32.Parse(panalas[2]);
    if ((hours2 >= 0 && hours2 <= 23 && minutes2 >= 0 && minutes2 <= 59 && seconds2 >= 0 && seconds2 <= 59) == true)
    {
     actvs2 = hours2 * 3600 + minutes2 * 60 + seconds2;
    }
    else return 0;
    int m1 = Math.Max(actv1, actvs1);
    int m2 = Math.Min(actv2, actvs2);
    // Example: 10:00:00-10:30:00 and 10:20:00-11:00:00 give m1 37200 and m2 37800, so 600; windows
    // that only touch also give 0.
    if (m1 <= m2)
    {
     return m2 - m1;
    }
   }
   catch { }
   return 0;
  }

  /// <summary>
  /// Handler of the GET button beside the file combo. It rebuilds all three lists and the map combo
  /// from the selected saved file, and shows any exception inside the try in a message box.
  /// </summary>
  private void xpButton6_Click(object sender, System.EventArgs e)
  {
   lista_puncte.Items.Clear();
   lista_senzori.Items.Clear();
   lista_clienti.Items.Clear();
   harti.Items.Clear();
   // Rejects an empty or one-character selection before splitting it.
   if (fise.Text.Length < 2)
   {
    MessageBox.Show("Nu aveti nici un fisier salvat anterior selectat");
    return;
   }
   // This split runs outside the try, so the selected text needs at least three '~'-separated
   // parts here.
   string[] items = fise.Text.Split('~'); string[] date = items[2].Split('-');
   try
   {
    DateTime date1 = new DateTime(Int32.Parse(date[0]), Int32.Parse(date[1]), Int32.Parse(date[2]));
    StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "import" + Path.DirectorySeparatorChar.ToString() + fise.Text + ".txt");
    String s = null; String[] item = null; string s2;
    while ((s = sr.ReadLine()) != null)
    {
     item = s.Split('\t');
     // Only lines with exactly five tab fields become points, matching the five columns of
     // lista_puncte.
     if (item.Length == 5)
     {
      lista_puncte.Items.Add(new ListViewItem(new string[] { item[0], item[1], item[2], item[3], item[4] }));
     }
    }
    sr.Close();

    // The report folder uses year, month and day as plain integers, so month and day have no
    // leading zeros.
    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() +
     "conflicte" + Path.DirectorySeparatorChar.ToString() + "zile" + Path.DirectorySeparatorChar.ToString() + date1.Year.ToString() + Path.DirectorySeparatorChar.ToString() +
     date1.Month.ToString() + Path.DirectorySeparatorChar.ToString() + date1.Day.ToString() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "raport_io.txt") == false)
    {
     comentarii.Text = "Nu exista raportul de senzori la masina " + items[0] + " pe data de " + items[2] + "!";
    }
    else
    {
     sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "conflicte" + Path.DirectorySeparatorChar.ToString() +
      "zile" + Path.DirectorySeparatorChar.ToString() + date1.Year.ToString() + Path.DirectorySeparatorChar.ToString() +
      date1.Month.ToString() + Path.DirectorySeparatorChar.ToString() + date1.Day.ToString() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "raport_io.txt");
     s = null; item = null;
     while ((s = sr.ReadLine()) != null)
     {
      item = s.Split('\t');
      // A report row matches when its first field equals the date text from the file name and its
      // second equals the vehicle name lowercased with dashes removed; for example "AB-1" becomes
      // "ab1".
      if (item[0] == items[2] && item[1] == items[0].Replace("-", "").ToLower())
      {
       lista_senzori.Items.Add(new ListViewItem(new string[] { item[3], parinte.gmstoseconds(item[5]).ToString(), parinte.gmstoseconds(item[6]).ToString(), item[4], item[2] }));
      }
     }
     sr.Close();
    }
    // This also overwrites the missing-report message, because a missing report leaves the list
    // empty.
    if (lista_senzori.Items.Count < 1)
    {
     comentarii.Text = "Nu exista evenimente in raportul de senzori al masinii " + items[0] + " pe data de " + items[2] + "!";
    }
    for (int i = 0; i < lista_puncte.Items.Count; i++)
    {
     double[] minim = new double[4]; string[] sp1 = lista_puncte.Items[i].SubItems[3].Text.Split('~');
     // Sentinel above any real centrat result, which cannot exceed 86399 seconds.
     int mind = 1000000;
     for (int j = 0; j < lista_senzori.Items.Count; j++)
     {
      int actual = centrat(sp1[0], sp1[1], lista_senzori.Items[j].SubItems[4].Text);
      // A -1 from centrat (outside the window or bad text) is skipped. The strict comparison keeps
      // the earliest sensor when two are equally close.
      if (actual >= 0 && actual < mind)
      {
       minim[0] = j;
       minim[1] = Double.Parse(lista_senzori.Items[j].SubItems[1].Text);
       minim[2] = Double.Parse(lista_senzori.Items[j].SubItems[2].Text);
       minim[3] = actual; mind = actual;
      }
     }
     if (mind < 1000000)
     {

      lista_puncte.Items[i].Checked = true;
      lista_senzori.Items[(int)minim[0]].Checked = true;

      string ls = "";
      // A map qualifies when both coordinates lie strictly inside its bounds, so a point can get
      // several names joined by ';'.
      for (int i1 = 0; i1 < limite.Items.Count; i1++)
      {
       if (parinte.parinte.DmsToSeconds(limite.Items[i1].SubItems[1].Text) < minim[1] && minim[1] < parinte.parinte.DmsToSeconds(limite.Items[i1].SubItems[2].Text)
        && parinte.parinte.DmsToSeconds(limite.Items[i1].SubItems[3].Text) < minim[2] && minim[2] < parinte.parinte.DmsToSeconds(limite.Items[i1].SubItems[4].Text))
       {
        ls = ls + limite.Items[i1].SubItems[0].Text + ";";
       }
      }
      // When the zonazoster name is among the matches, the zona_gauss result is appended after the
      // trailing ';'; otherwise the trailing separator is trimmed.
      if (ls.IndexOf(parinte.parinte.zonazoster) >= 0)
      {
       string ad = parinte.parinte.zona_gauss(minim[1], minim[2]);
       ls += ad;
      }
      else ls = ls.Trim(';');
      // The row fills all 21 columns: X and Y start as "0", distance and time get fixed defaults,
      // and P1..P10 are empty. The address gets a "Bucuresti#" prefix, with '~' separators turned
      // into spaces.
      lista_clienti.Items.Add(new ListViewItem(new string[] { lista_puncte.Items[i].SubItems[0].Text, ls, "Bucuresti#" + lista_puncte.Items[i].SubItems[1].Text.Trim('~').Replace("~", " "), "0", "0", "50", "120", lista_puncte.Items[i].SubItems[4].Text, lista_puncte.Items[i].SubItems[2].Text, minim[1].ToString(), minim[2].ToString(), "", "", "", "", "", "", "", "", "", "" }));
     }
    }
    // Collects distinct map names by substring search over the newline-joined text. An empty name
    // is never added, because IndexOf("") returns 0.
    s2 = "\n";
    for (int i = 0; i < lista_clienti.Items.Count; i++)
    {
     string[] sp1 = lista_clienti.Items[i].SubItems[1].Text.Split(';');
     for (int j = 0; j < sp1.Length; j++)
      if (s2.IndexOf(sp1[j]) < 0) s2 = s2 + sp1[j] + "\n";
    }
    string[] sp = s2.Trim('\n').Split('\n');
    for (int i = 0; i < sp.Length; i++) harti.Items.Add(sp[i]);
    if (harti.Items.Count > 0) harti.SelectedIndex = 0;
   }
   catch (Exception exp)
   {
    MessageBox.Show(exp.ToString());
   }
  }

  /// <summary>
  /// Checks exactly the rows whose map list contains the selected map as a substring and unchecks
  /// all others; an empty selection checks every row.
  /// </summary>
  private void getm_Click(object sender, EventArgs e)//get intrari care contin harti
  {
   for (int i = 0; i < lista_clienti.Items.Count; i++) lista_clienti.Items[i].Checked = (lista_clienti.Items[i].SubItems[1].Text.IndexOf(harti.Text) >= 0);
  }

  private void xpButton6_Click_1(object sender, EventArgs e)//set harta intrarii bifate din combo
  {
   // Reduces each checked row's map list to the selected name, which settles rows that had several
   // candidates.
   for (int i = 0; i < lista_clienti.Items.Count; i++) if (lista_clienti.Items[i].Checked == true && lista_clienti.Items[i].SubItems[1].Text.IndexOf(harti.Text) >= 0)
     lista_clienti.Items[i].SubItems[1].Text = harti.Text;
  }

  private void xpButton2_Click(object sender, EventArgs e)
  {
   // SAVE refuses while any map column still holds several names, and reports the first such row
   // counted from 1.
   for (int i = 0; i < lista_clienti.Items.Count; i++) if (lista_clienti.Items[i].SubItems[1].Text.IndexOf(";") > 0)
    {
     MessageBox.Show("La punctul " + (i + 1).ToString() + " nu i s-a lamurit inca harta!"); return;
    }
   // Opens in append mode, so each save adds rows after those already in clienti.txt.
   StreamWriter sw = File.AppendText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "clienti.txt");
   try
   {
    for (int i = 0; i < lista_clienti.Items.Count; i++)
    {
     // Converts lat and lon to X and Y on the row's chosen map, then writes them back rounded
     // before the row is copied.
     double[] aux = parinte.parinte.xy_from_latlon(lista_clienti.Items[i].SubItems[1].Text, Double.Parse(lista_clienti.Items[i].SubItems[9].Text), Double.Parse(lista_clienti.Items[i].SubItems[10].Text));
     lista_clienti.Items[i].SubItems[3].Text = Math.Round(aux[0]).ToString();
     lista_clienti.Items[i].SubItems[4].Text = Math.Round(aux[1]).ToString();
     parinte.parinte.listView1.Items.Add(new ListViewItem(new string[] { lista_clienti.Items[i].SubItems[0].Text, lista_clienti.Items[i].SubItems[1].Text, lista_clienti.Items[i].SubItems[2].Text, lista_clienti.Items[i].SubItems[3].Text, lista_clienti.Items[i].SubItems[4].Text, lista_clienti.Items[i].SubItems[5].Text, lista_clienti.Items[i].SubItems[6].Text, lista_clienti.Items[i].SubItems[7].Text, lista_clienti.Items[i].SubItems[8].Text, lista_clienti.Items[i].SubItems[9].Text, lista_clienti.Items[i].SubItems[10].Text, lista_clienti.Items[i].SubItems[11].Text, lista_clienti.Items[i].SubItems[12].Text, lista_clienti.Items[i].SubItems[13].Text, lista_clienti.Items[i].SubItems[14].Text, lista_clienti.Items[i].SubItems[15].Text, lista_clienti.Items[i].SubItems[16].Text, lista_clienti.Items[i].SubItems[17].Text, lista_clienti.Items[i].SubItems[18].Text, lista_clienti.Items[i].SubItems[19].Text, lista_clienti.Items[i].SubItems[20].Text }));
     sw.WriteLine(lista_clienti.Items[i].SubItems[0].Text + "\t" + lista_clienti.Items[i].SubItems[1].Text + "\t" + lista_clienti.Items[i].SubItems[2].Text + "\t" + lista_clienti.Items[i].SubItems[3].Text + "\t" + lista_clienti.Items[i].SubItems[4].Text + "\t" + lista_clienti.Items[i].SubItems[5].Text + "\t" + lista_clienti.Items[i].SubItems[6].Text + "\t" + lista_clienti.Items[i].SubItems[7].Text + "\t" + lista_clienti.Items[i].SubItems[8].Text + "\t" + lista_clienti.Items[i].SubItems[9].Text + "\t" + lista_clienti.Items[i].SubItems[10].Text + "\t" + lista_clienti.Items[i].SubItems[11].Text + "\t" + lista_clienti.Items[i].SubItems[12].Text + "\t" + lista_clienti.Items[i].SubItems[13].Text + "\t" + lista_clienti.Items[i].SubItems[14].Text + "\t" + lista_clienti.Items[i].SubItems[15].Text + "\t" + lista_clienti.Items[i].SubItems[16].Text + "\t" + lista_clienti.Items[i].SubItems[17].Text + "\t" + lista_clienti.Items[i].SubItems[18].Text + "\t" + lista_clienti.Items[i].SubItems[19].Text + "\t" + lista_clienti.Items[i].SubItems[20].Text);
     // Flushing each row keeps rows written before a failure in the file. An exception skips the
     // closing message but still reaches the finally block.
     sw.Flush();
    }
   }
   finally
   {
    if (sw != null) sw.Dispose();
   }
   MessageBox.Show("Punctele au fost adaugate la fisierul clienti.txt");
  }
 }
}
