/*
 * Loads the geofpuncte form's lists and settings from plain-text files in the current working
 * directory. The constructor builds the controls and then reads the files in a fixed order.
 * harta.txt is created with defaults if it is absent. harti.txt and zone.txt fill cbx_harta,
 * clienti.txt fills listView1, proprietati.txt renames the custom columns,
 * image/puncte_definite.txt fills the point-type controls, and judete.txt fills judet. A missing
 * required file shows a message and closes the form, and Dispose releases the designer component
 * container.
 */
using System;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using System .Xml;
using System .Collections.Specialized;
using System .Net.Mail;
using System .IO;
using System .Resources;
using System .Net .NetworkInformation;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Joaqs.UI;

namespace SELNODEX
{
	public partial class geofpuncte : System.Windows.Forms.Form
	{
		private System.Xml.XmlDocument xmldoc;
		private System.Xml.XmlNode xmlnode;
		private System.Xml.XmlElement date, firme, firm, elemente;
		private System.Xml.XmlText xmltext;			
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Receives one 21-column row per qualifying clienti.txt line and is sorted through
		/// m_sortMgr.
		/// </summary>
		internal System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private Label label5;
		private Label label6;
		private Label label7;
		private XpButton button3;
		private XpButton button4;
		private XpButton button5;
		private Panel panel3;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private ColumnHeader columnHeader5;
		private ColumnHeader columnHeader6;
		private ColumnHeader columnHeader7;
		private TextBox nume;
		internal TextBox adresa;
		internal TextBox XCoordinateBox;
		internal TextBox YCoordinateBox;
		private TextBox distanta;
		private TextBox timp;
		private RichTextBox detalii;
		private XpButton save;
		private ComboBox cbx_harta;
		private Label label8;
		private Label label9;
		private XpButton load;
		private Label label10;
		internal Label label11;
		private ColumnHeader columnHeader8;
		private XpButton view;
		private Label label12;
		/// <summary>
		/// Holds the same point-type names as PointTypeList, one per puncte_definite.txt line and
		/// in the same order.
		/// </summary>
		internal ComboBox tippunct;
		private PictureBox photo;
		private ColumnHeader TypeHeader;
		private Label label13;
		private TrackBar trackBar1;
		/// <summary>
		/// Assigned twice in the constructor; the second instance, created after all rows are
		/// loaded, is the one kept.
		/// </summary>
		private ListViewSortManager m_sortMgr;
		internal ListView PointTypeList;
		private ColumnHeader columnHeader9;
		private ComboBox judet;
		private XpButton xpButton1;
        private ColumnHeader columnHeader10;
		private ColumnHeader columnHeader11;
		private ColumnHeader columnHeader12;
		private XpButton xpButton2;
        internal ColumnHeader Column1;
		internal ColumnHeader Column2;
		internal ColumnHeader Column3;
		internal ColumnHeader Column4;
		internal ColumnHeader Column5;
		internal ColumnHeader Column6;
		internal ColumnHeader Column7;
		internal ColumnHeader Column8;
		internal ColumnHeader Column9;
		internal ColumnHeader Column10;
		private XpButton xpButton3;
		private RichTextBox gtext;
		private XpButton xpButton4;
		private XpButton xpButton5;
		private XpButton xpButton6;
		private XpButton xpButton7;

		/// <summary>
		/// These defaults sit alongside the setlanguage call, which the constructor makes with
		/// index 0.
		/// </summary>
		internal string limbaj="romana";
		internal int index_limbaj=0;
		/// <summary>
		/// Semicolon-delimited list with a leading and a trailing semicolon. This default is the
		/// same text that is written as the second line of a new harta.txt, and an existing file's
		/// second line replaces it.
		/// </summary>
		internal string zonele_desenate=";K-34-10;K-34-11;K-34-12;K-35-1;K-35-10;K-35-15;K-35-16;K-35-2;K-35-3;K-35-4;K-35-5;K-35-8;K-35-9;L-34-10;L-34-103;L-34-104;L-34-105;L-34-106;L-34-107;L-34-108;L-34-11;L-34-115;L-34-116;L-34-117;L-34-118;L-34-119;L-34-12;L-34-120;L-34-128;L-34-129;L-34-130;L-34-131;L-34-132;L-34-142;L-34-143;L-34-144;L-34-20;L-34-21;L-34-22;L-34-23;L-34-24;L-34-32;L-34-33;L-34-34;L-34-35;L-34-36;L-34-43;L-34-44;L-34-45;L-34-46;L-34-47;L-34-48;L-34-55;L-34-56;L-34-57;L-34-58;L-34-59;L-34-60;L-34-65;L-34-66;L-34-67;L-34-68;L-34-69;L-34-70;L-34-71;L-34-72;L-34-77;L-34-78;L-34-79;L-34-80;L-34-81;L-34-82;L-34-83;L-34-84;L-34-9;L-34-90;L-34-91;L-34-92;L-34-93;L-34-94;L-34-95;L-34-96;L-35-1;L-35-100;L-35-101;L-35-102;L-35-103;L-35-104;L-35-105;L-35-106;L-35-107;L-35-108;L-35-109;L-35-110;L-35-111;L-35-112;L-35-113;L-35-114;L-35-115;L-35-116;L-35-117;L-35-118;L-35-119;L-35-120;L-35-121;L-35-122;L-35-123;L-35-124;L-35-125;L-35-126;L-35-127;L-35-128;L-35-129;L-35-13;L-35-130;L-35-133;L-35-134;L-35-135;L-35-136;L-35-137;L-35-138;L-35-139;L-35-14;L-35-140;L-35-141;L-35-142;L-35-15;L-35-16;L-35-17;L-35-18;L-35-19;L-35-2;L-35-20;L-35-25;L-35-26;L-35-27;L-35-28;L-35-29;L-35-3;L-35-30;L-35-31;L-35-32;L-35-33;L-35-37;L-35-38;L-35-39;L-35-4;L-35-40;L-35-41;L-35-42;L-35-43;L-35-44;L-35-45;L-35-49;L-35-5;L-35-50;L-35-51;L-35-52;L-35-53;L-35-54;L-35-55;L-35-56;L-35-57;L-35-6;L-35-61;L-35-62;L-35-63;L-35-64;L-35-65;L-35-66;L-35-67;L-35-68;L-35-69;L-35-7;L-35-73;L-35-74;L-35-75;L-35-76;L-35-77;L-35-78;L-35-79;L-35-80;L-35-81;L-35-85;L-35-86;L-35-87;L-35-88;L-35-89;L-35-90;L-35-91;L-35-92;L-35-93;L-35-94;L-35-95;L-35-96;L-35-97;L-35-98;L-35-99;M-34-142;M-34-143;M-34-144;M-35-137;M-35-138;M-35-139;";
		internal string oras="";
		internal double MapScale=0;
		internal string firma="";
		internal string upsloggeofpuncte="";
		/// <summary>
		/// Stays -1 until a proprietati.txt line marks a column as capturat. It then holds the
		/// number after the first character of that line's key, so P4 gives 4.
		/// </summary>
		internal int icapturat=-1;
		/// <summary>
		/// This default is replaced by the first line of harta.txt when that file exists.
		/// </summary>
		internal string zonazoster="Romania";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Order matters here: controls must exist before any file fills them, and judet must have
		/// items before its selection is set.
		/// </summary>
		public geofpuncte()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs before any list is filled, with index 0 and two empty strings.
			setlanguage(0,"","");
			// This first manager uses SortOrder.None and is replaced at the end of the
			// constructor. The nine types give text sorting for columns 0 to 2 and 7 to 8, and
			// Int32 sorting for columns 3 to 6.
			m_sortMgr = new ListViewSortManager(
				  listView1,
				  new Type[] { typeof(ListViewTextSort), 
								typeof(ListViewTextSort),
								typeof(ListViewTextSort),
								typeof(ListViewInt32Sort),
								typeof(ListViewInt32Sort),
								typeof(ListViewInt32Sort),
								typeof(ListViewInt32Sort),
								typeof(ListViewTextSort),
						   typeof(ListViewTextSort)},
				  0,SortOrder.None);
			// Every data file is resolved against the current working directory, not the
			// executable's folder. Starting the program from another directory therefore takes the
			// missing-file branches.
			if(!System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"harta.txt"))
			{
				using (StreamWriter sr= System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"harta.txt"))
				{
					// A new file gets two lines: the zone name, and the same semicolon list
					// already held in zonele_desenate. A first run and later runs therefore start
					// from identical values.
					sr.Write("Romania\r\n;K-34-10;K-34-11;K-34-12;K-35-1;K-35-10;K-35-15;K-35-16;K-35-2;K-35-3;K-35-4;K-35-5;K-35-8;K-35-9;L-34-10;L-34-103;L-34-104;L-34-105;L-34-106;L-34-107;L-34-108;L-34-11;L-34-115;L-34-116;L-34-117;L-34-118;L-34-119;L-34-12;L-34-120;L-34-128;L-34-129;L-34-130;L-34-131;L-34-132;L-34-142;L-34-143;L-34-144;L-34-20;L-34-21;L-34-22;L-34-23;L-34-24;L-34-32;L-34-33;L-34-34;L-34-35;L-34-36;L-34-43;L-34-44;L-34-45;L-34-46;L-34-47;L-34-48;L-34-55;L-34-56;L-34-57;L-34-58;L-34-59;L-34-60;L-34-65;L-34-66;L-34-67;L-34-68;L-34-69;L-34-70;L-34-71;L-34-72;L-34-77;L-34-78;L-34-79;L-34-80;L-34-81;L-34-82;L-34-83;L-34-84;L-34-9;L-34-90;L-34-91;L-34-92;L-34-93;L-34-94;L-34-95;L-34-96;L-35-1;L-35-100;L-35-101;L-35-102;L-35-103;L-35-104;L-35-105;L-35-106;L-35-107;L-35-108;L-35-109;L-35-110;L-35-111;L-35-112;L-35-113;L-35-114;L-35-115;L-35-116;L-35-117;L-35-118;L-35-119;L-35-120;L-35-121;L-35-122;L-35-123;L-35-124;L-35-125;L-35-126;L-35-127;L-35-128;L-35-129;L-35-13;L-35-130;L-35-133;L-35-134;L-35-135;L-35-136;L-35-137;L-35-138;L-35-139;L-35-14;L-35-140;L-35-141;L-35-142;L-35-15;L-35-16;L-35-17;L-35-18;L-35-19;L-35-2;L-35-20;L-35-25;L-35-26;L-35-27;L-35-28;L-35-29;L-35-3;L-35-30;L-35-31;L-35-32;L-35-33;L-35-37;L-35-38;L-35-39;L-35-4;L-35-40;L-35-41;L-35-42;L-35-43;L-35-44;L-35-45;L-35-49;L-35-5;L-35-50;L-35-51;L-35-52;L-35-53;L-35-54;L-35-55;L-35-56;L-35-57;L-35-6;L-35-61;L-35-62;L-35-63;L-35-64;L-35-65;L-35-66;L-35-67;L-35-68;L-35-69;L-35-7;L-35-73;L-35-74;L-35-75;L-35-76;L-35-77;L-35-78;L-35-79;L-35-80;L-35-81;L-35-85;L-35-86;L-35-87;L-35-88;L-35-89;L-35-90;L-35-91;L-35-92;L-35-93;L-35-94;L-35-95;L-35-96;L-35-97;L-35-98;L-35-99;M-34-142;M-34-143;M-34-144;M-35-137;M-35-138;M-35-139;");
				    sr.Flush();
					sr.Close();
				}
			}
			else
			{
				// Line one replaces zonazoster and line two replaces zonele_desenate. A file with
				// fewer lines leaves the matching default in place, and further lines are not
				// read.
				StreamReader sr1=File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"harta.txt");
				string input1;
				if((input1=sr1.ReadLine())!=null)
				{
					try
					{
						zonazoster=input1;
					}
					catch{}
				}
				if((input1=sr1.ReadLine())!=null)
				{
					try
					{
						zonele_desenate=input1;
					}
					catch{}
				}
				sr1.Close();
			}
			// Only this file's existence is checked; its contents are not read here.
			if(!System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"fencing_puncte.swf"))
			{
				MessageBox.Show("The fencing_puncte.swf file was moved, removed or renamed unauthorised!");
				this.Close();
			}
			// harti.txt lines are added first and zone.txt lines after them, so item indexes in
			// cbx_harta follow that order.
			cbx_harta.Items.Clear();
			if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"harti.txt"))
			{
				StreamReader sr=File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"harti.txt");
				string input;

				// Each line becomes one item exactly as read, empty lines included.
				while((input=sr.ReadLine())!=null)
					cbx_harta.Items.Add(input);
				sr.Close();
			}
			else
			{
				MessageBox.Show("The harti.txt file was moved, removed or renamed unauthorised!");
				this.Close();
			}
			if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"zone.txt"))
			{
				StreamReader sr=File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"zone.txt");
				string input;

				while((input=sr.ReadLine())!=null)
					cbx_harta.Items.Add(input);
				sr.Close();
			}
			else
			{
				MessageBox.Show("The zone.txt file was moved, removed or renamed unauthorised!");
				this.Close();
			}
			if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt"))
			{
				StreamReader sr=File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"clienti.txt");
				string input;
				while((input=sr.ReadLine())!=null)
				{
					// Splitting on tabs yields one field per column.
					string[] iii=input.Split('\t');

					// Only lines with at least 21 fields become rows. The first 21 fields are
					// kept, any extra fields are dropped, and shorter lines are skipped without
					// notice.
					if(iii.Length>20)
						listView1.Items.Add(new ListViewItem(new string[]{iii[0],iii[1],iii[2],iii[3],iii[4],iii[5],iii[6],iii[7],iii[8],iii[9],iii[10],iii[11],iii[12],iii[13],iii[14],iii[15],iii[16],iii[17],iii[18],iii[19],iii[20]}));

				}
				sr.Close();
			}
			else
			{
				MessageBox.Show("The clienti.txt file was moved, removed or renamed unauthorised!");
				this.Close();
			}
			if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"proprietati.txt"))
			{
				StreamReader sr=File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"proprietati.txt");
				string input;
				while((input=sr.ReadLine())!=null)
				{
					// Each line needs a tab, because the second field is read. The first field is
					// a key such as P1 to P10.
					string[] iii=input.Split('\t');
					// A value of capturat in any letter case records that key's number, so
					// "P7\tCapturat" sets icapturat to 7. The key must be one character followed
					// by an integer, or Int32.Parse throws.
					if(iii[1].ToLower()=="capturat")
					{
icapturat=Int32 .Parse (iii[0].Substring (1));
					}
					// Keys P1 through P10 rename Column1 to Column10 and set their width to 60.
					// Any other key is ignored, so those columns keep their existing text and
					// width.
					switch(iii[0])
					{
						case "P1":
							Column1.Text=iii[1];
							Column1.Width=60;
							break;
						case "P2":
							Column2.Text=iii[1];
							Column2.Width=60;
							break;
						case "P3":
							Column3.Text=iii[1];
							Column3.Width=60;
							break;
						case "P4":
							Column4.Text=iii[1];
							Column4.Width=60;
							break;
						case "P5":
							Column5.Text=iii[1];
							Column5.Width=60;
							break;
						case "P6":
							Column6.Text=iii[1];
							Column6.Width=60;
							break;
						case "P7":
							Column7.Text=iii[1];
							Column7.Width=60;
							break;
						case "P8":
							Column8.Text=iii[1];
							Column8.Width=60;
							break;
						case "P9":
							Column9.Text=iii[1];
							Column9.Width=60;
							break;
						case "P10":
							Column10.Text=iii[1];
							Column10.Width=60;
							break;
					}
				}
				sr.Close();
			}
			else
			{
				MessageBox.Show("The proprietati.txt file was moved, removed or renamed unauthorised!");
				this.Close();
			}
			// Both controls are cleared first. Each line then adds its name to tippunct and a
			// two-column row (the name and the second field) to PointTypeList at the same
			// position. Each line therefore needs a tab.
			tippunct.Items.Clear();
			PointTypeList.Items.Clear();
			if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"image"+System.IO.Path.DirectorySeparatorChar+"puncte_definite.txt"))
			{
				StreamReader sr=File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"image"+System.IO.Path.DirectorySeparatorChar+"puncte_definite.txt");
				string input;
				while((input=sr.ReadLine())!=null)
				{
					string[] iii=input.Split('\t');
					tippunct.Items.Add(iii[0]);
					PointTypeList.Items.Add(new ListViewItem(new string[]{iii[0],iii[1]}));
				}
				sr.Close();
			}
			else
			{
				MessageBox.Show("The puncte_definite.txt file was moved, removed or renamed unauthorised!");
				this.Close();
			}
			// Every point type starts unchecked, whatever state the list items had.
			for(int i=0;i<PointTypeList.Items.Count;i++)
				PointTypeList.Items[i].Checked=false;
			if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"judete.txt"))
			{
				StreamReader sr=File.OpenText(System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"judete.txt");
				string input;
				// Only the first tab-separated field of each line is shown in judet.
				while((input=sr.ReadLine())!=null)
					judet.Items.Add(input.Split('\t')[0]);
				sr.Close();
			}
			else
			{
				MessageBox.Show("The judete.txt file was moved, removed or renamed unauthorised!");
				this.Close();
				// This branch returns after closing, so the selection below and the final sort
				// manager are not reached.
				return;
			}
			// Selects the first entry. If judete.txt exists but is empty, judet has no items and
			// setting index 0 throws.
			judet.SelectedIndex=0;
			// Replaces the earlier manager with the same column sort types, now sorting listView1
			// ascending on column 0 after all rows are loaded.
			m_sortMgr = new ListViewSortManager(
				listView1,
				new Type[] { typeof(ListViewTextSort),
							   typeof(ListViewTextSort),
							   typeof(ListViewTextSort),
							   typeof(ListViewInt32Sort),
							   typeof(ListViewInt32Sort),
							   typeof(ListViewInt32Sort),
							   typeof(ListViewInt32Sort),
							   typeof(ListViewTextSort),
						   typeof(ListViewTextSort)},
				0, SortOrder.Ascending);

		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit Dispose call, not during
			// finalization. The base form is disposed in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
    }
}
