/*
 * Shows a window that filters the records of clienti_centrali.txt by point type, by map and by
 * whether a point falls inside a chosen zone. It lists the matching records in listView1 and
 * copies them into the owner form's def_progs list. The constructor builds the controls and
 * translates their captions through setlanguage. The Found handler runs the filters, and the zone
 * test p_ingeof uses a coordinate conversion on the owner's own parinte together with a
 * black-and-white mask image. The class reads geof, types and maps but never adds items to them
 * itself.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Joaqs.UI;
using System.IO;
namespace SELNODEX
{
public class advanced_progsgroup_centrale:Form
{internal string limbaj="romana";
 internal int index_limbaj=0;
 /// <summary>
 /// Owner form: its def_progs list receives rows from the ADD button, and its own parinte provides
 /// xy_from_latlon for the zone test.
 /// </summary>
 internal Programe_centrale parinte=null;
 CheckBox zona;
 CheckBox tippunct;
 CheckBox harta;
 XpButton xpButton1;
 XpButton xpButton2;
 XpButton xpButton3;
 internal ComboBox types;
 internal ComboBox maps;
 /// <summary>
 /// Each row must hold the map folder in SubItems[0] and the zone file name in SubItems[1], because
 /// the Found handler passes both to p_ingeof.
 /// </summary>
 internal ListView geof;
 ColumnHeader columnHeader9;
 ColumnHeader columnHeader10;
 ColumnHeader columnHeader13;
 ColumnHeader columnHeader23;
 PictureBox photo;
 /// <summary>
 /// Its 21 columns follow the first 21 tab fields of a record; lat, lon and P1–P10 have width 0, so
 /// they stay hidden but are still available to the ADD handler.
 /// </summary>
 internal ListView listView1;
 ColumnHeader columnHeader1;
 ColumnHeader columnHeader8;
 ColumnHeader columnHeader2;
 ColumnHeader columnHeader3;
 ColumnHeader columnHeader4;
 ColumnHeader columnHeader5;
 ColumnHeader columnHeader6;
 ColumnHeader columnHeader7;
 ColumnHeader tip;
 ColumnHeader columnHeader11;
 ColumnHeader columnHeader12;
 internal ColumnHeader P1;
 internal ColumnHeader P2;
 internal ColumnHeader P3;
 internal ColumnHeader P4;
 internal ColumnHeader P5;
 internal ColumnHeader P6;
 internal ColumnHeader P7;
 internal ColumnHeader P8;
 internal ColumnHeader P9;
 internal ColumnHeader P10;
 private System.ComponentModel.Container components=null;
 public advanced_progsgroup_centrale(Programe_centrale parinte)
  {
   InitializeComponent();
   // Translation runs after InitializeComponent, because ProcessControls can only rename captions
   // that already exist; it does not use parinte, so parinte can be set afterwards.
   setlanguage(0, "","");
   this.parinte=parinte;
  }
 protected override void Dispose(bool disposing)
  {if(disposing)
    {if (components!=null)
      {components.Dispose();}}
   base.Dispose(disposing);}
 private void InitializeComponent()
   {zona = new CheckBox();
    tippunct = new CheckBox();
    types = new ComboBox();
    harta = new CheckBox();
    maps = new ComboBox();
    xpButton1 = new XpButton();
    xpButton2 = new XpButton();
    xpButton3 = new XpButton();
    this.geof = new System.Windows.Forms.ListView();
    columnHeader9 = new System.Windows.Forms.ColumnHeader();
    columnHeader10 = new System.Windows.Forms.ColumnHeader();
    columnHeader13 = new System.Windows.Forms.ColumnHeader();
    columnHeader23 = new System.Windows.Forms.ColumnHeader();
    this.photo = new System.Windows.Forms.PictureBox();
    this.listView1 = new System.Windows.Forms.ListView();
    this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
    this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
    this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
    this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
    this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
    this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
    this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
    this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
    this.tip = new System.Windows.Forms.ColumnHeader();
    this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
    this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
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
    ((System.ComponentModel.ISupportInitialize)(this.photo)).BeginInit();
    this.SuspendLayout();
    // 
    // zona
    // 
    this.zona.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.zona.Location = new System.Drawing.Point(2, 2);
    this.zona.Name = "zona";
    this.zona.Size = new System.Drawing.Size(94, 24);
    this.zona.TabIndex = 43;
    this.zona.Text = "Zona";
    // 
    // tippunct
    // 
    this.tippunct.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.tippunct.Location = new System.Drawing.Point(408, 2);
    this.tippunct.Name = "tippunct";
    this.tippunct.Size = new System.Drawing.Size(116, 24);
    this.tippunct.TabIndex = 44;
    this.tippunct.Text = "Tip";
    // 
    // types
    // 
    this.types.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
    this.types.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.types.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.types.ForeColor = System.Drawing.Color.Black;
    this.types.Location = new System.Drawing.Point(530, 2);
    this.types.Name = "types";
    this.types.Size = new System.Drawing.Size(148, 21);
    this.types.TabIndex = 2;
    this.types.SelectedIndexChanged += new System.EventHandler(this.types_SelectedIndexChanged);
    // 
    // harta
    // 
    this.harta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.harta.Location = new System.Drawing.Point(410, 64);
    this.harta.Name = "harta";
    this.harta.Size = new System.Drawing.Size(118, 24);
    this.harta.TabIndex = 45;
    this.harta.Text = "Harta";
    // 
    // maps
    // 
    this.maps.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
    this.maps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.maps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.maps.ForeColor = System.Drawing.Color.Black;
    this.maps.Location = new System.Drawing.Point(530, 66);
    this.maps.Name = "maps";
    this.maps.Size = new System.Drawing.Size(148, 21);
    this.maps.TabIndex = 2;
    // 
    // xpButton1
    // 
    this.xpButton1.Location = new System.Drawing.Point(570, 88);
    this.xpButton1.Name = "xpButton1";
    this.xpButton1.Size = new System.Drawing.Size(107, 23);
    this.xpButton1.TabIndex = 4;
    this.xpButton1.Text = "Found";
    this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
    // 
    // xpButton2
    // 
    this.xpButton2.Location = new System.Drawing.Point(322, 510);
    this.xpButton2.Name = "xpButton2";
    this.xpButton2.Size = new System.Drawing.Size(107, 23);
    this.xpButton2.TabIndex = 4;
    this.xpButton2.Text = "ADD";
    this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
    // 
    // xpButton3
    // 
    this.xpButton3.Location = new System.Drawing.Point(570, 510);
    this.xpButton3.Name = "xpButton3";
    this.xpButton3.Size = new System.Drawing.Size(107, 23);
    this.xpButton3.TabIndex = 4;
    this.xpButton3.Text = "Close";
    this.xpButton3.Click += new System.EventHandler(this.xpButton3_Click);
    // 
    // geof
    // 
    this.geof.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
    this.geof.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader13,
            this.columnHeader23});
    this.geof.ForeColor = System.Drawing.Color.Black;
    this.geof.FullRowSelect = true;
    this.geof.GridLines = true;
    this.geof.HideSelection = false;
    this.geof.Location = new System.Drawing.Point(102, 2);
    this.geof.MultiSelect = false;
    this.geof.Name = "geof";
    this.geof.Size = new System.Drawing.Size(304, 106);
    this.geof.TabIndex = 41;
    this.geof.UseCompatibleStateImageBehavior = false;
    this.geof.View = System.Windows.Forms.View.Details;
    // 
    // columnHeader9
    // 
    this.columnHeader9.Text = "Map";
    this.columnHeader9.Width = 80;
    // 
    // columnHeader10
    // 
    this.columnHeader10.Text = "Name";
    this.columnHeader10.Width = 100;
    // 
    // columnHeader13
    // 
    this.columnHeader13.Text = "Type";
    // 
    // columnHeader23
    // 
    this.columnHeader23.Text = "";
    // 
    // photo
    // 
    this.photo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
    this.photo.Location = new System.Drawing.Point(588, 24);
    this.photo.Name = "photo";
    this.photo.Size = new System.Drawing.Size(40, 40);
    this.photo.TabIndex = 42;
    this.photo.TabStop = false;
    // 
    // listView1
    // 
    this.listView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(229)))));
    this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader8,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.tip,
            this.columnHeader11,
            this.columnHeader12,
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
    this.listView1.ForeColor = System.Drawing.Color.Black;
    this.listView1.FullRowSelect = true;
    this.listView1.GridLines = true;
    this.listView1.Location = new System.Drawing.Point(0, 112);
    this.listView1.MultiSelect = false;
    this.listView1.Name = "listView1";
    this.listView1.Size = new System.Drawing.Size(677, 396);
    this.listView1.TabIndex = 46;
    this.listView1.UseCompatibleStateImageBehavior = false;
    this.listView1.View = System.Windows.Forms.View.Details;
    // 
    // columnHeader1
    // 
    this.columnHeader1.Text = "Name";
    // 
    // columnHeader8
    // 
    this.columnHeader8.Text = "Map";
    // 
    // columnHeader2
    // 
    this.columnHeader2.Text = "Address";
    // 
    // columnHeader3
    // 
    this.columnHeader3.Text = "X";
    this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
    // 
    // columnHeader4
    // 
    this.columnHeader4.Text = "Y";
    this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
    // 
    // columnHeader5
    // 
    this.columnHeader5.Text = "Distance";
    this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
    this.columnHeader5.Width = 58;
    // 
    // columnHeader6
    // 
    this.columnHeader6.Text = "Time";
    this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
    // 
    // columnHeader7
    // 
    this.columnHeader7.Text = "Details";
    // 
    // tip
    // 
    this.tip.Text = "type";
    // 
    // columnHeader11
    // 
    this.columnHeader11.Text = "lat";
    this.columnHeader11.Width = 0;
    // 
    // columnHeader12
    // 
    this.columnHeader12.Text = "lon";
    this.columnHeader12.Width = 0;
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
    // advanced_progsgroup_centrale
    // 
    this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
    this.BackColor = System.Drawing.Color.White;
    this.ClientSize = new System.Drawing.Size(680, 533);
    this.Controls.Add(this.listView1);
    this.Controls.Add(this.photo);
    this.Controls.Add(this.geof);
    this.Controls.Add(this.xpButton1);
    this.Controls.Add(this.zona);
    this.Controls.Add(this.tippunct);
    this.Controls.Add(this.types);
    this.Controls.Add(this.harta);
    this.Controls.Add(this.maps);
    this.Controls.Add(this.xpButton2);
    this.Controls.Add(this.xpButton3);
    this.Name = "advanced_progsgroup_centrale";
    this.Text = "advanced_pointsgroup";
    ((System.ComponentModel.ISupportInitialize)(this.photo)).EndInit();
    this.ResumeLayout(false);
   }
 /// <summary>
 /// Walks the control tree depth first and replaces any caption that equals oldt exactly; the root
 /// control is checked as well as its children.
 /// </summary>
 public void ProcessControls(Control ctrl, string oldt, string newt)
  {if(ctrl.Text==oldt) {ctrl.Text=newt;}
   foreach(Control c in ctrl.Controls)
    { if(c.Text==oldt){c.Text=newt;}
      // Menu items and list columns are not child controls, so their texts are reached separately;
      // the type is matched by a substring of its lower-cased full name.
      if(c.GetType().ToString().ToLower().IndexOf("menustrip")>=0)
       { SetToolStripItems(((MenuStrip)c).Items, oldt, newt); }
      if(c.GetType().ToString().ToLower().IndexOf("listview")>=0)
       { foreach(ColumnHeader coloana in ((ListView)c).Columns){if(coloana.Text==oldt){coloana.Text=newt;}}}
      ProcessControls(c,oldt,newt);
     }
  }
 /// <summary>
 /// Recurses through nested drop-downs; entries that are not ToolStripMenuItem, such as separators,
 /// are skipped, and any exception is shown in a message box instead of being rethrown.
 /// </summary>
 private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
  { try
     { foreach (object item in dropDownItems)
        {ToolStripMenuItem menuItem = item as ToolStripMenuItem;
         if(menuItem!=null)
          {if(menuItem.Text==oldt) {menuItem.Text=newt;}
           if(menuItem.HasDropDownItems)
            { SetToolStripItems(menuItem.DropDownItems, oldt, newt);
             }
           }
          }
      }
   catch(Exception xc)
    { MessageBox.Show(xc.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error); }
  }
  /// <summary>
  /// When tip is 0, the window is opening and translates from the base text into the saved
  /// language; any other tip translates from oldL to newL.
  /// </summary>
  internal void setlanguage(int tip, string oldL, string newL)
  {if(tip==0) //de deschidere
   { //determinare limbaj curent
     if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt"))
     {StreamReader sr = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
       string s = null;
       while ((s = sr.ReadLine()) != null)
       {if (s.IndexOf("Limbaj:") == 0 && s.Length>8)
         { limbaj = s.Substring(7).Trim().Trim('\t'); if (limbaj != "romana")
           {if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt"))
            { StreamReader sr1 = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
              string s1 = null; string[] linie1 = null;
              // limbaje.txt lines are "index<TAB>name"; the first line whose name matches sets
              // index_limbaj, and a non-numeric index makes Int32.Parse throw.
              while ((s1 = sr1.ReadLine()) != null)
              {linie1=s1.Split('\t'); if (linie1.Length>1 && linie1[1] == limbaj) {index_limbaj=Int32.Parse(linie1[0]); break;}
              }
              sr1.Close();
             }
            if (index_limbaj > 0)
             { if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt"))
                {StreamReader sr1 = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
                 string s1 = null; string[] linie1 = null;
                 while ((s1 = sr1.ReadLine()) != null)
                  {
                   linie1=s1.Split('\t');
                   // In meniu.txt, column 3 holds the base text and language n sits at column n+3.
                   // A line with fewer columns is skipped.
                   if (linie1.Length > index_limbaj+3) ProcessControls(this, linie1[3], linie1[index_limbaj+3]);
                  }
                 sr1.Close();
                }
             }
           }
         }
      }
      sr.Close();
     }
    }
    else
     { //trecere de pe un limbaj pe altul
      // Same old and new language means nothing to replace.
      if (oldL != newL)
       {if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt"))
         { StreamReader sr = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"limbaje.txt");
           string s = null; string[] linie = null; int index_vechi=-1, index_nou=-1;
           // Both indexes start at -1 and keep the last matching line; a line that matches oldL is
           // never also checked against newL.
           while ((s = sr.ReadLine()) != null)
             {linie=s.Split('\t');
              if (linie.Length>1 && linie[1] == oldL) {index_vechi=Int32.Parse(linie[0]);}
              else if (linie.Length>1 && linie[1] == newL)  {index_nou=Int32.Parse(linie[0]);}
             }
           sr.Close();
           if (index_vechi >= 0 && index_nou >= 0)
            {if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt"))
             {StreamReader sr1 = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"meniu.txt");
              string s1 = null; string[] linie1 = null;
              while ((s1 = sr1.ReadLine()) != null)
               {
                 linie1=s1.Split('\t');
                 // Example: with index_vechi 1 and index_nou 2, a line needs at least 6 columns,
                 // and every caption equal to column 4 becomes column 5.
                 if (linie1.Length > Math.Max(index_vechi, index_nou) + 3) ProcessControls(this, linie1[index_vechi+3], linie1[index_nou+3]);
               }
              sr1.Close();
             }
           }
         }
       }
     }
  }
 /// <summary>
 /// Close button.
 /// </summary>
 private void xpButton3_Click(object sender, EventArgs e)
  { this.Close(); }
 /// <summary>
 /// Shows the icon for the chosen type: the first line of puncte_definite_centrale.txt whose first
 /// field equals the type supplies the GIF name in its second field, and the image is stretched to
 /// 40×40.
 /// </summary>
 private void types_SelectedIndexChanged(object sender, EventArgs e)
    { if(types.Text.Length >0)
        {
            if (System.IO.File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "image" + Path.DirectorySeparatorChar + "puncte_definite_centrale.txt"))
            {
                StreamReader sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "image" + Path.DirectorySeparatorChar + "puncte_definite_centrale.txt");
                string s = null;
                while ((s = sr.ReadLine()) != null)
                {
                    string[] linie1 = s.Split('\t');
                    if (linie1[0] == types.Text)
                    {
                        this.photo.Image = Image.FromFile(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "image" + Path.DirectorySeparatorChar + "GIF" + Path.DirectorySeparatorChar + linie1[1] + ".gif");
                        this.photo.Size = new Size(40, 40);
                        this.photo.SizeMode = PictureBoxSizeMode.StretchImage;
                        break;
                    }
                }
                sr.Close();
            }
        }
    }
 /// <summary>
 /// Returns true only if the point lies in the zone's square box and its mask pixel there is pure
 /// black (R, G and B all 0).
 /// </summary>
 internal bool p_ingeof(double lati, double longi, string harta, string numegeof)
  { double x1geof, y1geof, x2geof, y2geof;
    string line=null;
    StreamReader bor=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+harta+Path.DirectorySeparatorChar+numegeof+".txt");
    // Only the first line of the zone file is used; after its last ';' it holds x, y and zoom,
    // separated by commas.
    line = bor.ReadLine(); bor.Close(); //citire rand unic, cel cu coordonatele geo plus detalii
    string[] toate=null;
    double[] xy;
    bool rasp=false;
    System.Drawing.Bitmap limitemap=null;
    toate = line.Substring(line.LastIndexOf(";") + 1).Split(',');
    // The box spans the centre ±300, multiplied by 256/2^((zoom-100)/2). Example: zoom 100 gives a
    // factor of 256 and zoom 102 gives 128. The halving is done in Decimal, so an odd zoom such as
    // 101 uses 2^0.5.
    x1geof=(Double.Parse(toate[0])-300)*(256/Math.Pow(2, (Double)((Decimal.Parse(toate[2])-100)/2)));
    x2geof = (Double.Parse(toate[0])+300) * (256/Math.Pow(2, (Double)((Decimal.Parse(toate[2])-100)/2)));
    y1geof = (Double.Parse(toate[1])-300) * (256/Math.Pow(2, (Double)((Decimal.Parse(toate[2])-100)/2)));
    y2geof = (Double.Parse(toate[1])+300) * (256/Math.Pow(2, (Double)((Decimal.Parse(toate[2])-100)/2)));
    xy = parinte.parinte.xy_from_latlon(harta, lati, longi); //locatia punctului
    // The box is half-open, so a point on the lower edge counts as inside and one on the upper
    // edge does not; the mask file is opened only in this case.
    if ((xy[0] >= x1geof && xy[0] < x2geof) && (xy[1] >= y1geof && xy[1] < y2geof))
     {limitemap=new System.Drawing.Bitmap(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+harta+Path.DirectorySeparatorChar+numegeof+".tif");
      // The offset inside the box is scaled to 0..1199, which assumes a 1200×1200 mask; a point at
      // the box centre reads pixel (600, 600).
      if(limitemap.GetPixel((int)Math.Floor((xy[0]-x1geof)*1200/(x2geof-x1geof)), (int)Math.Floor((xy[1]-y1geof)*1200/(y2geof-y1geof))).R==0 && limitemap.GetPixel((int)Math.Floor((xy[0]-x1geof)*1200/(x2geof-x1geof)), (int)Math.Floor((xy[1]-y1geof)*1200/(y2geof-y1geof))).G==0 && limitemap.GetPixel((int)Math.Floor((xy[0]-x1geof)*1200/(x2geof-x1geof)), (int)Math.Floor((xy[1]-y1geof)*1200/(y2geof-y1geof))).B==0)
       {rasp=true;}
      // The bitmap is released at once, so each call reopens the mask file.
      limitemap.Dispose(); limitemap=null;
     }
    return rasp;
  }
 /// <summary>
 /// Found button: clears the results, checks that each ticked filter has a selection, and then
 /// scans the record file.
 /// </summary>
 private void xpButton1_Click(object sender, EventArgs e)
   { listView1.Items.Clear();
     if (zona.Checked && geof.SelectedItems.Count==0) { MessageBox.Show("Ati ales filtru dupa zona dar nu ati selectat nicio zona!"); }
     else if(zona.Checked && geof.SelectedItems.Count==0) { MessageBox.Show("Ati ales filtru dupa zona dar nu ati selectat zona!"); }
     else if(tippunct.Checked && types.SelectedIndex==-1){ MessageBox.Show("Ati ales filtru dupa tip punct dar nu ati selectat tipul!"); }
     else if(harta.Checked && maps.SelectedIndex==-1){ MessageBox.Show("Ati ales filtru dupa harta dar nu ati selectat harta!"); }
     else
       {
         if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti_centrali.txt"))
          {StreamReader srp = File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"clienti_centrali.txt");
           string liniep=null;
           string[] cuvintep=null;
           while ((liniep = srp.ReadLine()) != null)
            {
             cuvintep=liniep.Split('\t');
             if(cuvintep.Length>20) //P10 e pe pozitia 20 cu index null
              {   int meet=1;
                  // Filters run from cheapest to costliest, and meet short-circuits the rest;
                  // field 8 is the type and field 1 the map.
                  if(meet==1 && tippunct.Checked && types.Text != cuvintep[8]) {meet=0;}
                  if(meet==1 && harta.Checked && maps.Text != cuvintep[1]) {meet=0;}
                  // Fields 9 and 10 are latitude and longitude; the zone test reads two files for
                  // each record, so it runs last.
                  if(meet==1 && zona.Checked && !p_ingeof(Double.Parse(cuvintep[9]), Double.Parse(cuvintep[10]), geof.SelectedItems[0].SubItems[0].Text, geof.SelectedItems[0].SubItems[1].Text)) {meet=0;}
                if(meet==1)
                {listView1.Items.Add(new System.Windows.Forms.ListViewItem(new string[] {cuvintep[0],cuvintep[1],cuvintep[2],cuvintep[3],cuvintep[4],cuvintep[5],cuvintep[6],cuvintep[7],cuvintep[8],cuvintep[9],cuvintep[10],cuvintep[11],cuvintep[12],cuvintep[13],cuvintep[14],cuvintep[15],cuvintep[16],cuvintep[17],cuvintep[18],cuvintep[19],cuvintep[20]}));}
              }
            } srp.Close();
          }
         else { MessageBox.Show("The clienti_centrali.txt file was moved, removed or renamed unauthorised!"); Close();}
       }
   }
 /// <summary>
 /// ADD button: copies every result row, not only the selected ones, into def_progs unless a row
 /// with the same name and map (SubItems 0 and 1) is already there.
 /// </summary>
 private void xpButton2_Click(object sender, EventArgs e)
   {bool alegbun=true;
     for(int a=0;a<listView1.Items.Count;a++)
      { alegbun=true;
        for(int b=0;b<parinte.def_progs.Items.Count;b++)
         { if(listView1.Items[a].SubItems[0].Text==parinte.def_progs.Items[b].SubItems[0].Text && listView1.Items[a].SubItems[1].Text==parinte.def_progs.Items[b].SubItems[1].Text)
            { alegbun=false;break;}
          }
        if(alegbun)
        parinte.def_progs.Items.Add(new System.Windows.Forms.ListViewItem(new string[] {listView1.Items[a].SubItems[0].Text,listView1.Items[a].SubItems[1].Text,listView1.Items[a].SubItems[2].Text,listView1.Items[a].SubItems[9].Text,listView1.Items[a].SubItems[10].Text,listView1.Items[a].SubItems[5].Text, listView1.Items[a].SubItems[6].Text,listView1.Items[a].SubItems[7].Text,listView1.Items[a].SubItems[8].Text}));
      }
   }
}
}
