/*
 * Translates the form's captions from tab-separated tables in the config folder and edits per-car
 * speed/consumption profiles. setlanguage finds a language index, then passes each caption pair to
 * ProcessControls, which walks every control, menu item and list column and swaps exact text
 * matches. The consumption handlers build a contiguous chain of speed intervals in intervale, save
 * it with four extra values to a per-car file under consumuri, reload it when the car changes, and
 * send the saved text to the server. Other handlers send car type and details to two servers, fill
 * the receipts dialog from bonuri.txt and fetch brand, model and type for a car. Every path is
 * built from Directory.GetCurrentDirectory(), so the working directory decides which files are
 * found, and gtext is a shared scratch box that the save and lookup handlers overwrite.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Web;
using Joaqs.UI;

using System.Net;              //WebClient

namespace SELNODEX
{
	/// <summary>
	/// Summary description for Consum.
	/// </summary>
	public partial class Consum : System.Windows.Forms.Form
	{
		/// <summary>
		/// Matching is exact and case-sensitive, so only captions equal to oldt change. Menu items
		/// and list columns are not in Controls, so they are handled separately. Each child is
		/// checked in the loop and again at the top of its own recursive call, which has no effect
		/// once its text is newt.
		/// </summary>
		public void ProcessControls(System.Windows.Forms.Control ctrl, string oldt, string newt)
		{
			//replaces oldt with newt in ctrl 
			//and all its nested controls recursively

			if (ctrl.Text == oldt)
			{
				ctrl.Text = newt;
			}

			foreach (Control c in ctrl.Controls)
			{
				if (c.Text == oldt)
				{
					c.Text = newt;
				}

				// Menu strips are recognised by the lowercased name of their runtime type, and
				// their items are handed to the recursive menu walk.
				if (c.GetType().ToString().ToLower().IndexOf("menustrip") >= 0 )
				{
					SetToolStripItems (((MenuStrip)c).Items, oldt, newt);
				}

				if (c.GetType().ToString().ToLower().IndexOf("listview") >= 0 )
				{
					foreach (ColumnHeader lvc in ((ListView)c).Columns)
					{
						if (lvc.Text == oldt)
							lvc.Text = newt;
					}
				}

				ProcessControls(c, oldt, newt);
			}

		}

		/// <summary>
		/// Recurses through nested drop-downs. Entries that are not ToolStripMenuItem, such as
		/// separators, fail the cast and are skipped. An exception is reported in a message box and
		/// not rethrown, which ends only the walk of that collection level.
		/// </summary>
		private void SetToolStripItems (ToolStripItemCollection dropDownItems, string oldt, string newt)
		{
			try
			{
				foreach (Object o in dropDownItems)
				{
					ToolStripMenuItem ts = o as ToolStripMenuItem;
					if (ts != null)
					{
						if (ts.Text == oldt)
						{
							ts.Text = newt;							
						}
						if (ts.HasDropDownItems)
							SetToolStripItems(ts.DropDownItems, oldt, newt);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Hand );
			}
		}

		/// <summary>
		/// Column 0 of webmen.txt is the key, compared without case, and column indlim holds the
		/// translation. With indlim 0 or less the file is not read and textul comes back unchanged.
		/// Example: the line "Save\tA\tB" with indlim 2 returns "B". The first matching line ends
		/// the search even if it has too few columns, in which case the original text is returned.
		/// </summary>
		internal string setpagelang(string textul, int indlim)
		{	// returns text in the language with the given index
			// or the original text if there is no translation
			
			string restextul=textul;

			if (indlim>0)
			{
				if (File.Exists (Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"webmen.txt"))
				{
					StreamReader sr=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"webmen.txt");
					string ls=null;
					string[] cd=null;
					while((ls=sr.ReadLine())!=null)
					{
						cd=ls.Split('\t');
						if (textul.ToLower()==cd[0].ToLower())
						{
							if (cd.Length>indlim)
								restextul=cd[indlim];
							break;
						}
					}
					sr.Close();
				}				
			}
			return restextul;
		}

		/// <summary>
		/// With tip 0 the saved language comes from setari_curente.txt, and the form is translated
		/// from column 3 of meniu.txt into column 3+index. Any other tip translates directly
		/// between the columns of oldL and newL. limbaj and index_limbaj are fields. index_limbaj
		/// is not reset here, so when limbaje.txt has no match it keeps its earlier value.
		/// </summary>
		internal void setlanguage(int tip, string oldL, string newL)
		{	//tip==0 initializes the language

			if (tip==0)
			{
				if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"setari_curente.txt"))
				{
					StreamReader sr=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"setari_curente.txt");
					string ls=null;
					while((ls=sr.ReadLine())!=null)
					{
						// "Limbaj:" is 7 characters, so Substring(7) is the value and Length>8
						// asks for at least two characters after the colon. Example: "Limbaj:
						// english" gives "english".
						if (ls.IndexOf("Limbaj:")==0 && ls.Length>8)
						{
							limbaj=(ls.Substring(7).Trim()).Trim('\t');
							if (limbaj!="romana")
							{	// changes only if a language other than romanian is used
								if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt"))
								{
									StreamReader srld=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt");
									string read=null;
									string[] ldrw=null;
									while((read=srld.ReadLine())!=null)
									{
										ldrw=read.Split('\t');
										// Column 0 of limbaje.txt is the numeric index and column
										// 1 the language name. A non-numeric index makes int.Parse
										// throw out of this method.
										if (ldrw.Length>1 && ldrw[1]==limbaj)
										{
											index_limbaj=int.Parse(ldrw[0]);
											break;
										}
									}
									srld.Close();
								}

								if (index_limbaj>0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt"))
								{
									StreamReader srld=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt");
									string ls1=null;
									string[] ldrw=null;
									while((ls1=srld.ReadLine())!=null)
									{
										ldrw=ls1.Split('\t');

										// Rows too short for the chosen column are skipped.
										// Example: with index 2 a row needs more than 5 fields,
										// and then ldrw[3] is replaced by ldrw[5].
										if (ldrw.Length > index_limbaj + 3) this.ProcessControls(this, ldrw[3], ldrw[3+index_limbaj]);																		
									}
									srld.Close();
								}												
							}
						}						
					}
					sr.Close();
				}
			}
			else
			{	// changes the language in the open window
				if (oldL!=newL)
				{
					if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt"))
					{
						StreamReader srld=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"limbaje.txt");
						string read=null;
						string[] ldrw=null;
						int lordo=-1;
						int lnoru=-1;
						// The loop does not stop early, so a later line with the same name
						// overwrites the earlier index. Because of the else-if, a line naming oldL
						// is never also taken as newL.
						while((read=srld.ReadLine())!=null)
						{
							ldrw=read.Split('\t');
							if (ldrw.Length>1 && ldrw[1]==oldL)
							{
								lordo=int.Parse(ldrw[0]);								
							}
							else
								if (ldrw.Length>1 && ldrw[1]==newL)
							{
								lnoru=int.Parse(ldrw[0]);								
							}

						}
						srld.Close();

						// Both languages must be found. Index 0 is accepted here, so it addresses
						// column 3 itself. Example: lordo 0 and lnoru 2 need rows longer than 5
						// fields and replace mwdr[3] with mwdr[5].
						if (lordo>=0 && lnoru>=0 && File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt"))
						{
							StreamReader srld2=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"config"+Path.DirectorySeparatorChar.ToString()+"meniu.txt");
							string ls1=null;
							string[] mwdr=null;
							while((ls1=srld2.ReadLine())!=null)
							{
								mwdr=ls1.Split('\t');

								if (mwdr.Length > Math.Max(lordo, lnoru) + 3) this.ProcessControls(this, mwdr[3+lordo], mwdr[3+lnoru]);																		
							}
							srld2.Close();
						}
					}				
				}
			}
		}

		private void exit_Click(object sender, System.EventArgs e)
		{
			this.Close();		
		}

		/// <summary>
		/// Each list entry has the form "vmin ~ vmax ~ consumption". The upper limit must be
		/// greater than the lower one, and the consumption must be greater than zero.
		/// </summary>
		private void add_Click(object sender, System.EventArgs e)
		{
			int vitmin;
			try
			{
				vitmin=int.Parse(vmin.Text);
			}
			catch
			{
				MessageBox.Show("Lower speed limit must be an integer");
				return;
			}
			if (int.Parse(vmin.Text)<0)
			{
				MessageBox.Show("Lower speed limit must be a positive integer");
				return;
			}
			int vitmax;
			try
			{
				vitmax=int.Parse(vmax.Text);
			}
			catch
			{
				MessageBox.Show("Upper speed limit must be an integer");
				return;
			}
			if (int.Parse(vmax.Text)<=int.Parse(vmin.Text))
			{
				MessageBox.Show("Upper speed limit must be a positive integer");
				return;
			}
			decimal cons;
			try
			{
				cons = decimal.Parse(consumul.Text);
			}
			catch
			{
				MessageBox.Show("Consumption must be number");
				return;
			}
			if (decimal.Parse(consumul.Text)<=0)
			{
				MessageBox.Show("Consumption must be positive number");
				return;
			}
									
			// An entry identical to an existing one is ignored silently, with no message.
			foreach (Object o in intervale.Items)
				if (o.Equals (vmin.Text+" ~ "+vmax.Text+" ~ "+consumul.Text))
					return;
			
			// Keeps the intervals contiguous from zero. Example: if the last entry is "0 ~ 50 ~
			// 6.5", Split('~')[1].Trim() gives "50", so the new lower limit must be exactly the
			// text "50". The comparison is of strings, so "050" is rejected.
			if (intervale.Items.Count==0)
			{
				if (int.Parse(vmin.Text)!=0)
				{
					MessageBox.Show("At the first interval lower speed limit must be zero");
					return;
				}
			}
			else
			{
				if (vmin.Text!=intervale.Items[intervale.Items.Count-1].ToString().Split('~')[1].Trim())
				{
					MessageBox.Show("Lower speed limit must be equal with the upper speed limit of the last existing interval");
					return;
				}
			}

			intervale.Items.Add(vmin.Text+" ~ "+vmax.Text+" ~ "+consumul.Text);
		}

		private void remove_Click(object sender, System.EventArgs e)
		{
			// Only the last interval may be removed, so the chain stays contiguous from zero.
			if (intervale.SelectedIndex>=0 && intervale.SelectedIndex==intervale.Items.Count-1)
			{
				intervale.Items.RemoveAt(intervale.SelectedIndex);
				remove.Enabled=intervale.SelectedIndex==intervale.Items.Count-1;
			}
			else
			{
				MessageBox.Show("There can be erased only the last interval");
			}
		}

		private void intervale_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			remove.Enabled=intervale.SelectedIndex==intervale.Items.Count-1;
		}

		/// <summary>
		/// Idle, reference and starting-distance values must be greater than 0, and start add must
		/// be greater than 1. The file name is the car text with hyphens removed and lowercased.
		/// Example: "AB-12-XYZ" becomes consumuri/ab12xyz.txt.
		/// </summary>
		private void save_Click(object sender, System.EventArgs e)
		{
			if (intervale.Items.Count<1)
			{
				MessageBox.Show("You have no speed-consumption interval!");
				return;
			}
			if (masina.Text.Length<1)
			{
				MessageBox.Show("You have not set the car!");
				return;
			}
			decimal rt;
			try
			{
				rt = decimal.Parse(ralanti.Text);
			}
			catch
			{
				MessageBox.Show("Ralanti consumption must be number");
				return;
			}
			if (decimal.Parse(ralanti.Text)<=0)
			{
				MessageBox.Show("Ralanti consumption must be strictly positive");
				return;
			}
			decimal rf;
			try
			{
				rf = decimal.Parse(referinta.Text);
			}
			catch
			{
				MessageBox.Show("Basic consumption must be number");
				return;
			}
			if (decimal.Parse(referinta.Text)<=0)
			{
				MessageBox.Show("Basic consumption must be strictly positive");
				return;
			}
			decimal dd;
			try
			{
				dd = decimal.Parse(ddemaraj.Text);
			}
			catch
			{
				MessageBox.Show("Starting distance must be number");
				return;
			}
			if (decimal.Parse(ddemaraj.Text)<=0)
			{
				MessageBox.Show("Starting distance must be strictly positive");
				return;
			}
			decimal ds;
			try
			{
				ds = decimal.Parse(sdemaraj.Text);
			}
			catch
			{
				MessageBox.Show("Start add must be number");
				return;
			}
			if (decimal.Parse(sdemaraj.Text)<=1)
			{
				MessageBox.Show("Start add must be over 1");
				return;
			}

			// The using block closes the file before gtext.LoadFile reads it back below.
			using (StreamWriter sw=File.CreateText(
				Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+
				"consumuri"+Path.DirectorySeparatorChar.ToString()+
				masina.Text.Replace("-","").ToLower()+".txt"))
			{
				for (int i=0; i<intervale.Items.Count;i++)	
				{
					// Spaces are stripped, so "0 ~ 50 ~ 6.5" is stored as "0~50~6.5".
					// masina_SelectedIndexChanged puts the spaces back on load.
					sw.WriteLine(intervale.Items[i].ToString().Replace(" ",""));
					sw.Flush();
				}				
			
				sw.WriteLine("Ralanti="+ralanti.Text);
				sw.Flush();
			
				sw.WriteLine("Referinta="+referinta.Text);
				sw.Flush();
			
				sw.WriteLine("Demaraj="+ddemaraj.Text);
				sw.Flush();
			
				sw.WriteLine("Spor="+sdemaraj.Text);
				sw.Flush();
			}

			WebClient wc;
			
			gtext.Text="";
			gtext.LoadFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+
				"consumuri"+Path.DirectorySeparatorChar.ToString()+
				masina.Text.Replace("-","").ToLower()+".txt",
				RichTextBoxStreamType.PlainText);
			
			wc=new WebClient();
			try
			{
			// Line breaks in the saved text become ';' so the whole profile travels in the cons
			// query parameter. The server reply is saved in temp/upcons_<car>.txt.
			wc.DownloadFile(
				"http://"+server+"/gps/update_cons.php?car="+masina.Text
				+"&cons="+gtext.Text.Replace("\r\n","\n").Replace("\n",";"),
				Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+
				"temp"+Path.DirectorySeparatorChar.ToString()+
				"upcons_"+masina.Text+".txt");				
			
			}
			catch (WebException ex)
			{
				// Only WebException is caught and reported, so the saved-file message below
				// appears whether or not the upload succeeded.
				MessageBox.Show(ex.Message, "update_cons", MessageBoxButtons.OK, MessageBoxIcon.Hand );
			}
			
			MessageBox.Show("Consumption was saved in the consumuri/"+masina.Text.Replace("-","").ToLower()+".txt file");
		}

		/// <summary>
		/// All fields and the interval list are cleared first, so a car without a profile file
		/// shows an empty form.
		/// </summary>
		private void masina_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			vmax.Text="";
			vmin.Text="";
			consumul.Text="";
			intervale.Items.Clear();
			ralanti.Text="";
			referinta.Text="";
			ddemaraj.Text="";
			sdemaraj.Text="";
			if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+
				"consumuri"+Path.DirectorySeparatorChar.ToString()+
				masina.Text.Replace("-","").ToLower()+".txt"))
			{
				StreamReader sr=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+
					"consumuri"+Path.DirectorySeparatorChar.ToString()+
					masina.Text.Replace("-","").ToLower()+".txt");
				string linie=null;
				while ((linie=sr.ReadLine())!=null)
				{
					// A line counts as an interval only when '~' appears after its first
					// character. Key lines must start with their prefix, and the text after the
					// first '=' fills the field.
					if (linie.IndexOf("~")>0)
						intervale.Items.Add(linie.Replace("~"," ~ "));

					if (linie.IndexOf("Ralanti=")==0)
						ralanti.Text=linie.Substring(linie.IndexOf("=")+1);

					if (linie.IndexOf("Referinta=")==0)
						referinta.Text=linie.Substring(linie.IndexOf("=")+1);

					if (linie.IndexOf("Demaraj=")==0)
						ddemaraj.Text=linie.Substring(linie.IndexOf("=")+1);

					if (linie.IndexOf("Spor=")==0)
						sdemaraj.Text=linie.Substring(linie.IndexOf("=")+1);
				}
				sr.Close();
			}
		}

		/// <summary>
		/// Opens help/helpc.html in a non-modal help window with its two buttons hidden.
		/// </summary>
		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			string pagina1=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"help"+Path.DirectorySeparatorChar.ToString()+"helpc.html";
			help fhelp=new help(null,null);
			fhelp.webView21.Source = new Uri(pagina1);
			fhelp.xpButton1.Visible=false;
			fhelp.xpButton2.Visible=false;
			fhelp.Show();			
		}

		/// <summary>
		/// Rows of bonuri.txt with 6 tab-separated fields get "-" inserted as the fourth column, so
		/// every row shows 7 columns. Rows with 7 fields are used as they are, and any other length
		/// is skipped.
		/// </summary>
		private void bonuri_Click(object sender, System.EventArgs e)
		{
			Bonuri fbonuri=new Bonuri(this);

			
			if (File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+
				"bonuri.txt"))
			{
				StreamReader sr=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+
					"bonuri.txt");
				string linie=null;
				while ((linie=sr.ReadLine())!=null)
				{
					string[] splitul=linie.Split('\t');
					if (splitul.Length==6)
						fbonuri.listView1.Items.Add (new ListViewItem (new string[] {splitul[0], splitul[1], splitul[2], "-", splitul[3],splitul[4],splitul[5]}));
					else if (splitul.Length==7)			
						fbonuri.listView1.Items.Add (new ListViewItem (linie.Split('\t')));
				}
				sr.Close();
				sr.Dispose();
			}
	

			fbonuri.ShowDialog();
		}

		/// <summary>
		/// The same brand, model and type update is sent to two servers in turn, and each reply
		/// goes to its own file in temp. No exception is caught here, so a failed request ends the
		/// handler before the confirmation message.
		/// </summary>
		private void xpButton4_Click(object sender, System.EventArgs e)
		{
			if (masina_basic.SelectedIndex<0)
			{
				MessageBox.Show("Nu ati ales nici o masina!");
				return;
			}

			if (TypeCombo.SelectedIndex<0)
			{
				MessageBox.Show("Nu ati ales nici un tip!");
				return;
			}

			WebClient wc=new WebClient();

			wc.DownloadFile(
				"http://203.0.113.25/demo/update_marca.php?car="+masina_basic.Text+
				"&marca="+marca.Text+
				"&model="+model.Text+
				"&tip="+TypeCombo.Text,
				Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+
				"temp"+Path.DirectorySeparatorChar.ToString()+
				"upmarca25_"+masina_basic.Text+".txt");
			
			wc.DownloadFile(
				"http://203.0.113.26/demo/update_marca.php?car="+masina_basic.Text+
				"&marca="+marca.Text+
				"&model="+model.Text+
				"&tip="+TypeCombo.Text,
				Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+
				"temp"+Path.DirectorySeparatorChar.ToString()+
				"upmarca26_"+masina_basic.Text+".txt");

			MessageBox.Show("Tipul a fost salvat");
		}

		/// <summary>
		/// The tank capacity is trimmed and written back, then must parse as a double of at least
		/// zero. Four requests follow: the car details to both servers, then the tank capacity to
		/// both. detcons joins seven values with underscores.
		/// </summary>
		private void xpButton8_Click(object sender, System.EventArgs e)
		{
			if (masina_detalii.SelectedIndex<0)
			{
				MessageBox.Show("Nu ati ales nici o masina!");
				return;
			}

			rezervor.Text=rezervor.Text.Trim();
			try
			{
				Double.Parse(rezervor.Text);
			}
			catch
			{
				MessageBox.Show("Capacitatea rezervorului trebuie sa fie numar!");
				return;
			}
			if (Double.Parse(rezervor.Text)<0)
			{
				MessageBox.Show("Capacitatea rezervorului trebuie sa fie numar pozitiv!");
				return;
			}
			
			WebClient wc=new WebClient();

			wc.DownloadFile(
				"http://203.0.113.25/demo/update_cv.php?car="+masina_detalii.Text+
				"&capacitate="+capacitate.Value.ToString()+
				"&viteze="+viteze.Value.ToString()+
				"&detcons="+ralant.Text+"_"+cfroti.Text+"_"+cfaer.Text+"_"+sporstart.Text+"_"+masa.Value.ToString()+"_"+capcal.Text+"_"+randament.Text,
				Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+
				"temp"+Path.DirectorySeparatorChar.ToString()+
				"upcv25_"+masina_detalii.Text+".txt");
			
			wc.DownloadFile(
				"http://203.0.113.26/demo/update_cv.php?car="+masina_detalii.Text+
				"&capacitate="+capacitate.Value.ToString()+
				"&viteze="+viteze.Value.ToString()+
				"&detcons="+ralant.Text+"_"+cfroti.Text+"_"+cfaer.Text+"_"+sporstart.Text+"_"+masa.Value.ToString()+"_"+capcal.Text+"_"+randament.Text,
				Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+
				"temp"+Path.DirectorySeparatorChar.ToString()+
				"upcva26_"+masina_detalii.Text+".txt");

			wc.DownloadFile(
				"http://203.0.113.25/demo/update_rezervor.php?car="+masina_detalii.Text+
				"&caprez="+rezervor.Text,
				Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+
				"temp"+Path.DirectorySeparatorChar.ToString()+
				"uprez25_"+masina_detalii.Text+".txt");
			
			wc.DownloadFile(
				"http://203.0.113.26/demo/update_rezervor.php?car="+masina_detalii.Text+
				"&caprez="+rezervor.Text,
				Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+
				"temp"+Path.DirectorySeparatorChar.ToString()+
				"uprez26_"+masina_detalii.Text+".txt");

			MessageBox.Show("Detaliile au fost salvate");
		}

		/// <summary>
		/// Both lists are cleared before the lookup, so an empty car selection leaves them empty.
		/// </summary>
		private void masina_basic_SelectedIndexChanged(object sender, System.EventArgs e)
		{

			try
			{
				model.Items.Clear();
				TypeCombo.Items.Clear();

				if (masina_basic.Text.Length>0)
				{
					//download and read the file with marca, model, tip
					WebClient wc=new WebClient();

					wc.DownloadFile(
						"http://www.fleet-portal.example/demo/marca_masina.php?car="+masina_basic.Text,
						Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+
						"temp"+Path.DirectorySeparatorChar.ToString()+
						"marca_masina.txt");

					gtext.LoadFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+
						"temp"+Path.DirectorySeparatorChar.ToString()+
						"marca_masina.txt",
						RichTextBoxStreamType.PlainText);
			

					// Keeps the text after "<body>", drops the closing tags and turns "<>" into
					// line breaks. Example: "<html><body>X<>Y<>Z</body></html>" becomes "X\nY\nZ",
					// whose three parts fill brand, model and type. Any other number of parts
					// leaves those fields unchanged. If "<body>" is absent, IndexOf gives -1 and
					// the text is taken from index 5.
					string msrc=gtext.Text.Substring(gtext.Text.IndexOf("<body>")+6).Replace("</body></html>","").Replace("<>","\n");
					string[] spls=msrc.Split('\n');
					if (spls.Length==3)
					{
						marca.Text=spls[0];
						model.Text=spls[1];
						TypeCombo.Text=spls[2];
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure in the download, load or parsing is shown in full in a message box.
				MessageBox.Show(ex.ToString());
			}
		}		
	}
}
