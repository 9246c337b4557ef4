/*
 * Turns the main window's buttons and menu items into actions: building an XML list of points from
 * a tab-separated program file, opening other windows and pages, dragging a control with the
 * mouse, switching the interface language, and re-running conflicts for backed-up days. show_prog
 * writes its XML into temp\puncte.xml and loads it as plain text into the shared container
 * RichTextBox, resolving each point's type code through the lst_tip rows filled at startup. The
 * three language handlers rewrite config\setari_curente.txt through a temporary file, then call
 * setlanguage with the old and new value before updating limbaj. The drag handlers share
 * ListIsDraged and the grab point ListControl_X/ListControl_Y: mouse down sets them, and mouse up
 * or leave clears the flag.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml;
namespace SELNODEX
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Builds a Data/Puncte XML document from points\programe\&lt;nume&gt;.txt, one
		/// tab-separated record per line, and hands it to container. If the file is missing, the
		/// document still holds an empty Puncte element and is saved and loaded the same way.
		/// </summary>
		void show_prog(string nume)
		{
			// argumente_vizualizare is a list of key=value pairs joined by '&'; each pair is cut
			// at its first '=', and a pair with no '=' makes IndexOf return -1, which Substring
			// rejects with an exception.
			string[] argument = argumente_vizualizare.Split('&');
			DateTime dela=new DateTime();
			DateTime panala=new DateTime();
			double lat_min=0;
			double lat_max=0;
			double long_min=0;
			double long_max=0;
			string userr="";
			string grup="";
			string subgrup="";
			string nr="";
			// oras starts as the zone read from harta.txt at startup and is replaced by an "oras"
			// pair; it is the zone passed to xy_from_latlon for every point.
			string oras=zonazoster;
			if(argumente_vizualizare.Length>1)
				for(int i=0;i<argument.Length;i++)
				{
					// In date values '~' stands for a space and '_' for a colon, so a time written
					// 08_30_00 reaches DateTime.Parse as 08:30:00.
					if(argument[i].Substring(0,argument[i].IndexOf("="))=="dela")dela=DateTime.Parse(argument[i].Substring(argument[i].IndexOf("=")+1).Replace("~"," ").Replace("_",":"));
					if(argument[i].Substring(0,argument[i].IndexOf("="))=="panala")panala=DateTime.Parse(argument[i].Substring(argument[i].IndexOf("=")+1).Replace("~"," ").Replace("_",":"));
					// Bounds are parsed as whole numbers and then widened to double, so a value
					// such as 44.5 fails int.Parse.
					if(argument[i].Substring(0,argument[i].IndexOf("="))=="lat_min")lat_min=(double)(int.Parse(argument[i].Substring(argument[i].IndexOf("=")+1)));
					if(argument[i].Substring(0,argument[i].IndexOf("="))=="lat_max")lat_max=(double)(int.Parse(argument[i].Substring(argument[i].IndexOf("=")+1)));
					if(argument[i].Substring(0,argument[i].IndexOf("="))=="long_min")long_min=(double)(int.Parse(argument[i].Substring(argument[i].IndexOf("=")+1)));
					if(argument[i].Substring(0,argument[i].IndexOf("="))=="long_max")long_max=(double)(int.Parse(argument[i].Substring(argument[i].IndexOf("=")+1)));
					if(argument[i].Substring(0,argument[i].IndexOf("="))=="Id_user")userr=argument[i].Substring(argument[i].IndexOf("=")+1);
					if(argument[i].Substring(0,argument[i].IndexOf("="))=="Id_grup")grup=argument[i].Substring(argument[i].IndexOf("=")+1);
					if(argument[i].Substring(0,argument[i].IndexOf("="))=="Id_subgrup")subgrup=argument[i].Substring(argument[i].IndexOf("=")+1);
					if(argument[i].Substring(0,argument[i].IndexOf("="))=="nr_masina")nr=argument[i].Substring(argument[i].IndexOf("=")+1);
					if(argument[i].Substring(0,argument[i].IndexOf("="))=="oras")oras=argument[i].Substring(argument[i].IndexOf("=")+1);
				}
					// The document is rebuilt from scratch into the form-level fields on every
					// call, replacing whatever xmldoc held before.
					xmldoc=new XmlDocument();
					xmlnode=xmldoc.CreateNode(XmlNodeType.XmlDeclaration,"","");
					xmldoc.AppendChild(xmlnode);
					date=xmldoc.CreateElement("","Data","");
					xmldoc.AppendChild(date);
			
			
					puncte=xmldoc.CreateElement("","Puncte","");
					date.AppendChild(puncte);
					if(System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"points"+Path.DirectorySeparatorChar+"programe"+Path.DirectorySeparatorChar+nume+".txt"))
					{
								StreamReader m=File.OpenText(System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"points"+Path.DirectorySeparatorChar+"programe"+Path.DirectorySeparatorChar+nume+".txt");
								string line1=null;
								int p=0;
								while((line1=m.ReadLine())!=null)
								{
									p+=1;
									string[] arr=line1.Split('\t');
									// A record needs at least nine columns (indices 0 to 8); a
									// shorter line shows one message naming its 1-based position p
									// and is skipped, so the other lines still load.
									if(arr.Length<9)
									{
										MessageBox.Show("Linia "+p+" din fisierul "+nume+".txt este prost formatata. Pana la remedierea acestui fapt nu pot fi vizualizati grupul. Daca nu puteti remedia acest fapt apelati la furnizorul soft-ului");
										continue;
									}
									bool doit=false;
									string x="";
									string y="";
									// Columns 3 and 4 are parsed and projected for the zone in
									// oras; a parse or projection failure is swallowed and leaves
									// doit false, so that point is left out without a message.
									try{
										double[] xy=this.xy_from_latlon(oras,double.Parse(arr[3]),double.Parse(arr[4]));
										// Only points within 76800 units of the origin on both
										// axes are kept, and their coordinates are rounded to
										// whole numbers, e.g. 123.6 becomes "124".
										if(xy[0]>=-76800 && xy[0]<=76800 && xy[1]>=-76800 && xy[1]<=76800)
										{
											x=Math.Round(xy[0]).ToString();
											y=Math.Round(xy[1]).ToString();
											doit=true;
										}
									
									}catch{}
									if(doit==true)
									{
										// The type in column 8 is matched against the first column
										// of lst_tip, and the second column becomes the
										// element-name suffix: a type mapped to 005 yields
										// Punct005, an unmatched type falls back to Punct001, and
										// the FP row added at startup, whose second column is
										// empty, yields a bare Punct.
										string sigla="001";
										for(int k=0;k<lst_tip.Items.Count;k++)
										{
											if(lst_tip.Items[k].SubItems[0].Text==arr[8])
											{
												sigla=lst_tip.Items[k].SubItems[1].Text;
												break;
											}
										}
										punct=xmldoc.CreateElement("","Punct"+sigla,"");
										puncte.AppendChild(punct);
										elemente=xmldoc.CreateElement("","X","");
										xmltext=xmldoc.CreateTextNode(x);
										elemente.AppendChild(xmltext);
										punct.AppendChild(elemente);
										elemente=xmldoc.CreateElement("","Y","");
										xmltext=xmldoc.CreateTextNode(y);
										elemente.AppendChild(xmltext);
										punct.AppendChild(elemente);
										elemente=xmldoc.CreateElement("","Adresa","");
										// Adresa is column 2 with a fixed ";;4;" suffix, Nume is
										// column 0 and Tip repeats column 8.
										xmltext=xmldoc.CreateTextNode(arr[2]+";;4;");
										elemente.AppendChild(xmltext);
										punct.AppendChild(elemente);
										elemente=xmldoc.CreateElement("","Nume","");
										xmltext=xmldoc.CreateTextNode(arr[0]);
										elemente.AppendChild(xmltext);
										punct.AppendChild(elemente);
										elemente=xmldoc.CreateElement("","Tip","");
										xmltext=xmldoc.CreateTextNode(arr[8]);
										elemente.AppendChild(xmltext);
										punct.AppendChild(elemente);
										elemente=xmldoc.CreateElement("","Telefon","");
										// Columns 5 and 6 are packed into one value, e.g. 123 and
										// 456 give d=123;t=456.
										xmltext=xmldoc.CreateTextNode("d="+arr[5]+";"+"t="+arr[6]);
										elemente.AppendChild(xmltext);
										punct.AppendChild(elemente);
										elemente=xmldoc.CreateElement("","Id","");
										// Id and Sigla are the constant "1" for every point;
										// detalii below carries column 7.
										xmltext=xmldoc.CreateTextNode("1");
										elemente.AppendChild(xmltext);
										punct.AppendChild(elemente);
										elemente=xmldoc.CreateElement("","Sigla","");
										xmltext=xmldoc.CreateTextNode("1");
										elemente.AppendChild(xmltext);
										punct.AppendChild(elemente);
										elemente=xmldoc.CreateElement("","WWW","");
										xmltext=xmldoc.CreateTextNode("www.vendor-site.example");
										elemente.AppendChild(xmltext);
										punct.AppendChild(elemente);
										elemente=xmldoc.CreateElement("","detalii","");
										xmltext=xmldoc.CreateTextNode(arr[7]);
										elemente.AppendChild(xmltext);
										punct.AppendChild(elemente);
									}
								}
								m.Close();
							
					}
					try
					{
						// container is loaded as plain text, so it holds the XML markup itself;
						// any failure, such as a missing temp folder, is swallowed and leaves
						// container as it was.
						xmldoc.Save(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"puncte.xml");
						container.LoadFile(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"puncte.xml",RichTextBoxStreamType.PlainText);
					}catch{}
			
		}
		
		private void xpButton15_Click(object sender, System.EventArgs e)
		{
			// Shows the first selected group through show_grup; its first column is the file name
			// without .txt, as listed at startup.
			if(lst_gr.SelectedItems.Count<1)
			{
				MessageBox.Show("Nu ati selectat nici un grup pentru a fi vizualizat");
				return;
			}
			else
				show_grup(lst_gr.SelectedItems[0].SubItems[0].Text);
		}
		private void xpButton17_Click(object sender, System.EventArgs e)
		{
			// Same as the group button, but for lst_pr and show_prog.
			if(lst_pr.SelectedItems.Count<1)
			{
				MessageBox.Show("Nu ati selectat nici un program pentru a fi vizualizat");
				return;
			}
			else
				show_prog(lst_pr.SelectedItems[0].SubItems[0].Text);
		}

		private void rutare_Click(object sender, System.EventArgs e)
		{
			string url="http://www.selnodex.ro/demo/europa3.html";
			// The help window serves as a plain browser here: it is pointed at a fixed page, and
			// both of its buttons are hidden.
			help help_inst=new help(this,null);
			help_inst.webView21.Source=new Uri(url);
			help_inst.xpButton1.Visible=false;
			help_inst.xpButton2.Visible=false;
			help_inst.Show();
		}

		private void dezarm_MouseMove_1(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Moves the dragged control by the cursor's offset from the grab point; because e.X
			// and e.Y are relative to the control that moves, the offset stays the same after each
			// move, e.g. a grab at (10,5) and a reading at (14,5) shift it 4 pixels right.
			if (e.Button == MouseButtons.Left)
			{
				Control ctrl=(Control)sender;
				if(ListIsDraged)
				{
					ctrl.Left+=e.X-ListControl_X;
					ctrl.Top+=e.Y-ListControl_Y;
				}
			}
		}

		private void dezarm_MouseUp_1(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Releasing the button ends the drag.
			ListIsDraged=false;
		}

		private void dezarm_MouseLeave_1(object sender, System.EventArgs e)
		{
			// Leaving the control also ends the drag, so a move fast enough to escape the control
			// drops it.
			ListIsDraged=false;
		}

		private void dezarm_MouseDown_1(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// The grab point is stored in control coordinates for the move handler to
				// subtract.
				ListIsDraged=true;
				ListControl_X=e.X;
				ListControl_Y=e.Y;
			}
		}

		private void paginaWebToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.selnodex.ro");
		}

		private void utilizareProgramToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Opens help\hlpb.chm from the working folder through the shell's default handler.
			System.Diagnostics.Process.Start(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"help"+Path.DirectorySeparatorChar+"hlpb.chm");
		}

		private void updateProgramToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Detineti ultima versiune de program.");
		}

		private void redenumireMasiniToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			rencar rcar = new rencar();
			rcar.ShowDialog();
		}

		// The login of the points and zones windows, as Form_swf's Puncte button asks for it: once,
		// then the windows open while loggeofpuncte stays "OK".
		internal bool autentificare_puncte()
		{
			// Only the exact string "OK" counts as logged in. The dialog receives this form, and
			// the result is read back from loggeofpuncte after it closes, so a dialog that throws
			// or leaves the field unchanged yields false.
			if (loggeofpuncte != "OK")
			{
				autentificare a = new autentificare(this, null);
				try
				{ a.ShowDialog(); }
				catch { }
			}
			return loggeofpuncte == "OK";
		}

		// Administrare -> Creare puncte -> Puncte: the points window, as Form_swf's Puncte button
		// opens it, once logged in.
		private void puncteToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (!autentificare_puncte())
				return;
			geofpuncte f = new geofpuncte();
			try
			{
				// The company string taken from the server at startup and the points login are
				// handed over before Show.
				f.firma = firma;
				f.upsloggeofpuncte = upsloggeofpuncte;
				f.Show();
			}
			catch { }
		}

		private void flashToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Both tracking pages come from the server stored at startup and open in the default
			// browser.
			System.Diagnostics.Process.Start("http://"+server+"/gps/harta.html");
		}

		private void trackingToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://"+server+"/gps/tracking.html");
		}

		private void showtb_Click(object sender, System.EventArgs e)
		{
			// The show and hide buttons swap visibility, so only the one that applies is visible.
			flowLayoutPanel1.Visible=true;
			hidetb.Visible=true;
			showtb.Visible=false;
		}

		private void hidetb_Click(object sender, System.EventArgs e)
		{
			flowLayoutPanel1.Visible=false;
			hidetb.Visible=false;
			showtb.Visible=true;
		}

		private void viewToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// xpButton14's text doubles as the state of pze, with "View" meaning hidden; each menu
			// item acts only when the state differs, so the button and the menu stay in step.
			if(xpButton14.Text=="View")
			{
				pze.Visible=true;
				xpButton14.Text="Hide";
			}
		}

		private void hideToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if(xpButton14.Text=="Hide")
			{
				pze.Visible=false;
				xpButton14.Text="View";
			}
		}

		private void romanaToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Persists the choice: a new settings file holds only the Limbaj line, while an
			// existing one is copied to setari_curente_tmp.txt with every line starting with
			// "Limbaj" replaced and then swapped in by delete and move, so other settings survive.
			// If no line starts with Limbaj, none is added.
			if(limbaj!="romana")
			{
				if(!(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt")))
				{
					using(StreamWriter sw=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt"))
					{

						sw.WriteLine("Limbaj:\tromana");
						
						sw.Flush();
						sw.Close();
					}
				}
				else
				{
					using(StreamWriter sw = File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente_tmp.txt"))
					{
						StreamReader m=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
						string line=null;
						while((line=m.ReadLine())!=null)
						{
							if(line.IndexOf("Limbaj")==0)
							{
								sw.WriteLine("Limbaj:\tromana");
								sw.Flush();
							}
							else
							{
								sw.WriteLine(line);
								sw.Flush();
							}

						}
						m.Close();
						sw.Close();
					}
					File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
					File.Move(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente_tmp.txt",Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
				}
				// setlanguage receives the current limbaj as the old language, so limbaj must only
				// be updated afterwards; reversing the two lines would pass the new language
				// twice.
				setlanguage(1,limbaj,"romana");
				limbaj="romana";
			}
		}

		private void englezaToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Same steps as romanaToolStripMenuItem_Click, writing "engleza".
			if(limbaj!="engleza")
			{
				if(!(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt")))
				{
					using(StreamWriter sw=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt"))
					{

						sw.WriteLine("Limbaj:\tengleza");
						
						sw.Flush();
						sw.Close();
					}
				}
				else
				{
					using(StreamWriter sw = File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente_tmp.txt"))
					{
						StreamReader m=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
						string line=null;
						while((line=m.ReadLine())!=null)
						{
							if(line.IndexOf("Limbaj")==0)
							{
								sw.WriteLine("Limbaj:\tengleza");
								sw.Flush();
							}
							else
							{
								sw.WriteLine(line);
								sw.Flush();
							}

						}
						m.Close();
						sw.Close();
					}
					File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
					File.Move(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente_tmp.txt",Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
				}
				setlanguage(1,limbaj,"engleza");
				limbaj="engleza";
			}
		}

		private void germanaToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Same steps as romanaToolStripMenuItem_Click, writing "germana".
			if(limbaj!="germana")
			{
				if(!(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt")))
				{
					using(StreamWriter sw=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt"))
					{

						sw.WriteLine("Limbaj:\tgermana");
						
						sw.Flush();
						sw.Close();
					}
				}
				else
				{
					using(StreamWriter sw = File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente_tmp.txt"))
					{
						StreamReader m=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
						string line=null;
						while((line=m.ReadLine())!=null)
						{
							if(line.IndexOf("Limbaj")==0)
							{
								sw.WriteLine("Limbaj:\tgermana");
								sw.Flush();
							}
							else
							{
								sw.WriteLine(line);
								sw.Flush();
							}

						}
						m.Close();
						sw.Close();
					}
					File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
					File.Move(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente_tmp.txt",Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"config"+Path.DirectorySeparatorChar+"setari_curente.txt");
				}
				setlanguage(1,limbaj,"germana");
				limbaj="germana";
			}
		}

		private void Form1_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Closing the main window ends the whole application, including any other open forms
			// such as disper1 or a Backup window.
			Application.Exit();
		}

		private void despreNoiToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Despre despr=new Despre();
			despr.ShowDialog(this);
		}

		private void dateToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Backup bk=new Backup(this);
			bk.Show();
		}

		private void conflicteToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The conflicts of every backed-up day (date\Y\M\D), again from its positions.
			string date=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"date";
			// Without a date folder nothing is run and lastconflict keeps its value.
			if(!Directory.Exists(date)) return;
			System.Collections.Generic.List<DateTime> zile=new System.Collections.Generic.List<DateTime>();
			// Only folders three levels deep that hold at least one .txt file count; their names
			// Y, M and D become new DateTime(Y,M,D), so a non-numeric or out-of-range name throws
			// from int.Parse or the DateTime constructor.
			foreach(string y in Directory.GetDirectories(date))
				foreach(string m in Directory.GetDirectories(y))
					foreach(string d in Directory.GetDirectories(m))
						if(Directory.GetFiles(d,"*.txt").Length>0)
							zile.Add(new DateTime(int.Parse(Path.GetFileName(y)),int.Parse(Path.GetFileName(m)),int.Parse(Path.GetFileName(d))));
			// Sorting runs conflicts oldest day first and makes the last entry the latest day.
			zile.Sort();
			foreach(DateTime zi in zile)
				Backup.conflicte(this,zi);
			// lastconflict becomes the latest processed day in the form DateToStringMySQL
			// produces.
			if(zile.Count>0) lastconflict=DateToStringMySQL(zile[zile.Count-1]);
		}

		private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void culoriTrackingToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			coltrack colt=new coltrack(this);

			// The reply is a ';'-separated list of comma pairs, with outer ';' trimmed; an entry
			// without exactly two fields is skipped, e.g. "a,1;b,2,3;c,4" adds rows for a and c
			// only.
			string get_date=getPage("http://"+server+"/gps/trcarcol.php","user="+user+"&pass="+pass).Trim(';');
			if(get_date.Length>0)
			{
				string[] p_int=get_date.Split(';');
				for(int i=0;i<p_int.Length;i++)
				{
					string[] t_p_int=p_int[i].Split(',');
					if(t_p_int.Length==2)
					{
						colt.CarListView.Items.Add(new ListViewItem(new string[]{t_p_int[0],t_p_int[1]}));
					}
				}
			}
			// The dialog opens even when the reply is empty, with an empty list.
			colt.ShowDialog();
		}
	}
}
