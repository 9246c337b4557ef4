/*
 * Event handlers behind the central-program screen of the form. One group saves point templates as
 * text files under sabloane/central_programs and sends them to up to two central servers. The
 * other builds an ordered point list in def_progs and rewrites the saved program files under
 * points/programe_centrale. Every file holds one point per line as nine tab-separated columns,
 * matching the nine subitems of a list row, so reading and writing need each row to have at least
 * nine subitems. Server calls go through getidtprog, postPage and UploadFilesToRemoteUrl. Before
 * each upload the template is copied into the temp folder, named after its server-side id, and the
 * copy is deleted afterwards.
 */
using System;
using System.Windows.Forms;
using Joaqs.UI;
using System.IO;

namespace SELNODEX
{
	public partial class Programe_centrale : System.Windows.Forms.Form
	{
		/// <summary>
		/// Saves the template named in temp_cbx_prog and then updates it or registers it on each
		/// server flagged for it. The combo being enabled means no template is chosen yet, so the
		/// save only runs while the combo is disabled.
		/// </summary>
		void xpButton48_Click(object sender, System.EventArgs e)
		{
			if(temp_cbx_prog.Enabled==true)
				MessageBox.Show("Nu ati ales nici un sablon");
			else
			{
				// File.CreateText replaces any earlier file of that name, so the file ends up
				// holding exactly the current rows of temp_point_p, in list order.
				using(StreamWriter m_streamWriter=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"sabloane"+Path.DirectorySeparatorChar+"central_programs"+Path.DirectorySeparatorChar+temp_cbx_prog.Text+".txt"))
				{
					for(int i=0;i<temp_point_p.Items.Count;i++)
					{
						m_streamWriter.WriteLine(temp_point_p.Items[i].SubItems[0].Text+"\t"+temp_point_p.Items[i].SubItems[1].Text+"\t"+temp_point_p.Items[i].SubItems[2].Text+"\t"+temp_point_p.Items[i].SubItems[3].Text+"\t"+temp_point_p.Items[i].SubItems[4].Text+"\t"+temp_point_p.Items[i].SubItems[5].Text+"\t"+temp_point_p.Items[i].SubItems[6].Text+"\t"+temp_point_p.Items[i].SubItems[7].Text+"\t"+temp_point_p.Items[i].SubItems[8].Text);
						m_streamWriter.Flush();
					}
				}
				// exist stays true only when the typed name is not yet in the combo, so a new
				// template name is added once and repeated saves do not duplicate it.
				bool exist=true;
				for(int i=0;i<temp_cbx_prog.Items.Count;i++)
				{
					if(temp_cbx_prog.Text==temp_cbx_prog.Items[i].ToString())
					{
						exist=false;
						break;
					}
				}
				if(exist)
				{
					temp_cbx_prog.Items.Add(temp_cbx_prog.Text);
				}

				// The code reads four fields from this array. Index 0 is the id on the pb[1]
				// server and index 1 is "1" when that server is used. Indices 2 and 3 are the same
				// pair for server_selnodex. An id above zero means the template is already
				// registered there, so only the file is uploaded. Zero means it must be registered
				// first.
				string[] id_and_loc=getidtprog(temp_cbx_prog.Text);
				string resp="";
				string resp2="";
				// The pb[1] server is touched only when its flag is "1". A negative id matches
				// neither branch and skips this server, and a non-numeric id makes int.Parse
				// throw.
				if(id_and_loc[1]=="1")
				{
					if(int.Parse(id_and_loc[0])>0)
					{
						string file2upload=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"sabloane"+Path.DirectorySeparatorChar+"central_programs"+Path.DirectorySeparatorChar+temp_cbx_prog.Text+".txt";
						// The copy is named after the server id because the upload takes a folder
						// and a file name separately. The overwrite flag replaces a copy left over
						// from an earlier run.
						File.Copy(file2upload,Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+id_and_loc[0]+".txt",true);
						string url=pb[1]+"/central/upload.php?updir=tprograme";
						string param=id_and_loc[0]+".txt";
						string file2upl=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp";
						resp=UploadFilesToRemoteUrl(url,param,file2upl);
						File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+id_and_loc[0]+".txt");
						MessageBox.Show("The template was successfuly updated on your central server");
					}
					else if(int.Parse(id_and_loc[0])==0)
					{
						// upsloggeofpuncte is expected to hold the user and the password separated
						// by a tab. With fewer than two fields, up_up[1] throws.
						string[] up_up=upsloggeofpuncte.Split('\t');
						resp=postPage(pb[1]+"/central/addtprog.php","nume="+temp_cbx_prog.Text+"&firma="+firma+"&user="+up_up[0]+"&pass="+up_up[1]);
						// A reply counts as a registration only if it lacks the error text and has
						// a "(" followed later by a ")". Otherwise nothing is uploaded, and unlike
						// the update path no message is shown.
						if(resp.IndexOf("Eroare de transmisie")<0 && resp.IndexOf("(")>=0 && resp.IndexOf(")")>resp.IndexOf("("))
						{
							// Takes the text between the first "(" and the first ")" as the new
							// id. For example, for "saved (17)", "(" is at 6 and ")" at 9, so
							// Substring(7, 2) gives "17" and the file is sent as 17.txt.
							string idprog=resp.Substring(resp.IndexOf("(")+1,resp.IndexOf(")")-resp.IndexOf("(")-1);
							string file2upload=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"sabloane"+Path.DirectorySeparatorChar+"central_programs"+Path.DirectorySeparatorChar+temp_cbx_prog.Text+".txt";
							File.Copy(file2upload,Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+idprog+".txt",true);
							string url=pb[1]+"/central/upload.php?updir=tprograme";
							string param=idprog+".txt";
							string file2upl=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp";
							resp=UploadFilesToRemoteUrl(url,param,file2upl);
							File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+idprog+".txt");
						}
					}
				}
				// The server_selnodex pair is checked on its own, after the pb[1] pair, so a
				// template flagged for both servers is sent to both.
				if(id_and_loc[3]=="1")
				{
					if(int.Parse(id_and_loc[2])>0)
					{
						string file2upload=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"sabloane"+Path.DirectorySeparatorChar+"central_programs"+Path.DirectorySeparatorChar+temp_cbx_prog.Text+".txt";
						File.Copy(file2upload,Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+id_and_loc[2]+".txt",true);
						string url=server_selnodex+"/central/upload.php?updir=tprograme";
						string param=id_and_loc[2]+".txt";
						string file2upl=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp";
						resp2=UploadFilesToRemoteUrl(url,param,file2upl);
						File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+id_and_loc[2]+".txt");
						MessageBox.Show("The template was successfuly updated on central server");
					}
					else if(int.Parse(id_and_loc[2])==0)
					{
						string[] up_up=upsloggeofpuncte.Split('\t');
						resp2=postPage(server_selnodex+"/central/addtprog.php","nume="+temp_cbx_prog.Text+"&firma="+firma+"&user="+up_up[0]+"&pass="+up_up[1]);
						if(resp2.IndexOf("Eroare de transmisie")<0 && resp2.IndexOf("(")>=0 && resp2.IndexOf(")")>resp2.IndexOf("("))
						{
							string idprog=resp2.Substring(resp2.IndexOf("(")+1,resp2.IndexOf(")")-resp2.IndexOf("(")-1);
							string file2upload=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"sabloane"+Path.DirectorySeparatorChar+"central_programs"+Path.DirectorySeparatorChar+temp_cbx_prog.Text+".txt";
							File.Copy(file2upload,Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+idprog+".txt",true);
							string url=server_selnodex+"/central/upload.php?updir=tprograme";
							string param=idprog+".txt";
							string file2upl=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp";
							resp2=UploadFilesToRemoteUrl(url,param,file2upl);
							File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+idprog+".txt");
						}
					}
				}

				// Shown whatever the servers answered, since the local file has already been
				// written at this point.
				MessageBox.Show("Sablonul a fost salvat");

			}
		}

		/// <summary>
		/// Deletes the selected template after the user confirms. The local file is removed only
		/// after a server reports success, so the template is not lost locally while the servers
		/// still hold it.
		/// </summary>
		void xpButton49_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("Vreti intr-adevar sa stergeti acest sablon?","My Application" ,MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
			{
				for(int i=0;i<temp_cbx_prog.Items.Count;i++)
					if(temp_cbx_prog.Items[i].ToString()==temp_cbx_prog.Text)
					{
						string path=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"sabloane"+Path.DirectorySeparatorChar+"central_programs"+Path.DirectorySeparatorChar+temp_cbx_prog.Text+".txt";
						// When no file exists, no server is contacted and the entry is just
						// dropped from the combo.
						if(File.Exists(path))
						{
							string[] id_and_path=getidtprog(temp_cbx_prog.Text);
							string resp="";
							if(id_and_path[1]=="1" && int.Parse(id_and_path[0])>0)
							{
								// resp gathers both answers, for example
								// "SC:<answer>,SP:<answer>". A single "R:DA" anywhere in it is
								// enough, so one server's success deletes the file even if the
								// other failed. If no server is flagged with an id above zero,
								// resp stays empty and the error branch runs.
								resp="SC:"+postPage(pb[1]+"/central/deltprog.php","idp="+id_and_path[0]);
							}
							if(id_and_path[3]=="1" && int.Parse(id_and_path[2])>0)
							{
								resp=resp+",SP:"+postPage(server_selnodex+"/central/deltprog.php","idp="+id_and_path[2]);
							}
							if(resp.IndexOf("R:DA")>=0)
							{
								File.Delete(path);
							}
							else
							{
								// Returning here keeps the entry in the combo, its points and
								// its file.
								MessageBox.Show("Eroare de comunicare cu serverele centrale!");
								return;
							}
						}
						// After the removal the loop goes on with the next index. Since the combo
						// text is cleared, no later item can match.
						temp_cbx_prog.Items.RemoveAt(i);
						temp_point_p.Items.Clear();
						temp_cbx_prog.Text="";
						selp.Text="Sel";
						// Puts the screen back in the no-template state. The combo is enabled
						// again, so a save is refused until a template is picked.
						selp.Enabled=true;
						temp_cbx_prog.Enabled=true;
					}
				// Shown whenever the user answered Yes, even if no entry matched the text.
				MessageBox.Show("Sablonul a fost sters");
			}
		}

		/// <summary>
		/// For every program named in def_cbx_progs, loads its file into def_progs and copies
		/// columns 3 and 4 from allpoints_p into it. It then writes the file back. Afterwards
		/// def_progs shows the rows of the last program in the combo.
		/// </summary>
		void button6_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<def_cbx_progs.Items.Count;i++)
			{
				// Clearing inside the loop makes each file start from an empty list. If the combo
				// has no items, def_progs is left as it was.
				def_progs.Items.Clear();
				StreamReader m_prog=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"points"+Path.DirectorySeparatorChar+"programe_centrale"+Path.DirectorySeparatorChar+def_cbx_progs.Items[i].ToString()+".txt");
				string linie=null;
				while((linie=m_prog.ReadLine())!=null)
				{
					string[] ids=linie.Split('\t');
					// A line with fewer than nine tab-separated fields throws here. Fields past
					// the ninth are dropped and are gone once the file is rewritten below.
					def_progs.Items.Add(new ListViewItem(new string[]{ids[0],ids[1],ids[2],ids[3],ids[4],ids[5],ids[6],ids[7],ids[8]}));
				}
				m_prog.Close();
				for(int j=0;j<def_progs.Items.Count;j++)
				{	
					for(int k=0;k<allpoints_p.Items.Count;k++)
					{
						// A point is matched on its first three columns, and only the first
						// matching point in allpoints_p is used.
						if(def_progs.Items[j].SubItems[0].Text==allpoints_p.Items[k].SubItems[0].Text && 
							def_progs.Items[j].SubItems[1].Text==allpoints_p.Items[k].SubItems[1].Text && 
							def_progs.Items[j].SubItems[2].Text==allpoints_p.Items[k].SubItems[2].Text)
						{
							def_progs.Items[j].SubItems[3].Text=allpoints_p.Items[k].SubItems[3].Text;
							def_progs.Items[j].SubItems[4].Text=allpoints_p.Items[k].SubItems[4].Text;
							break;
						}
					}
				}
				// The same file is rewritten in place. Rows with no match in allpoints_p keep
				// their old columns 3 and 4.
				using(StreamWriter m_prog2=File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"points"+Path.DirectorySeparatorChar+"programe_centrale"+Path.DirectorySeparatorChar+def_cbx_progs.Items[i].ToString()+".txt"))
				{
					for(int j=0;j<def_progs.Items.Count;j++)
					{
						m_prog2.WriteLine(def_progs.Items[j].SubItems[0].Text+"\t"+def_progs.Items[j].SubItems[1].Text+"\t"+def_progs.Items[j].SubItems[2].Text+"\t"+def_progs.Items[j].SubItems[3].Text+"\t"+def_progs.Items[j].SubItems[4].Text+"\t"+def_progs.Items[j].SubItems[5].Text+"\t"+def_progs.Items[j].SubItems[6].Text+"\t"+def_progs.Items[j].SubItems[7].Text+"\t"+def_progs.Items[j].SubItems[8].Text);
						m_prog2.Flush();
					}
					m_prog2.Close();
				}
			}
		}

		/// <summary>
		/// Appends each checked point of allpoints_p to def_progs. It is skipped if def_progs
		/// already has a row with the same first two columns.
		/// </summary>
		void xpButton52_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<allpoints_p.Items.Count;i++)
				if(allpoints_p.Items[i].Checked)
				{
					bool ex=true;
					for(int j=0;j<def_progs.Items.Count;j++)
					{
						// Duplicates are judged on columns 0 and 1 only, while button6_Click
						// matches on three columns.
						if(allpoints_p.Items[i].SubItems[0].Text==def_progs.Items[j].SubItems[0].Text && 
							allpoints_p.Items[i].SubItems[1].Text==def_progs.Items[j].SubItems[1].Text)
						{
							ex=false;
							break;
						}
					}
					if(ex)
						def_progs.Items.Add(new ListViewItem(new string[]{allpoints_p.Items[i].SubItems[0].Text,allpoints_p.Items[i].SubItems[1].Text,allpoints_p.Items[i].SubItems[2].Text,allpoints_p.Items[i].SubItems[3].Text,allpoints_p.Items[i].SubItems[4].Text,allpoints_p.Items[i].SubItems[5].Text,allpoints_p.Items[i].SubItems[6].Text,allpoints_p.Items[i].SubItems[7].Text,allpoints_p.Items[i].SubItems[8].Text}));
				}
		}

		void xpButton56_Click(object sender, System.EventArgs e)
		{
			// Walking backwards means RemoveAt never shifts an index that has not been visited
			// yet.
			for(int i=def_progs.Items.Count-1;i>=0;i--)
				if(def_progs.Items[i].Checked)
					def_progs.Items.RemoveAt(i);
		}

		/// <summary>
		/// Moves the first selected row of def_progs one place up by swapping it with the row
		/// above.
		/// </summary>
		void xpButton50_Click(object sender, System.EventArgs e)
		{
			// Only the first selected index counts, and the top row (index 0) cannot move up.
			if(def_progs.SelectedItems.Count>0 && def_progs.SelectedIndices[0]>0)
			{
				int index=def_progs.SelectedIndices[0];	
				string[] copy=new string[]{def_progs.Items[index].SubItems[0].Text,
											  def_progs.Items[index].SubItems[1].Text,
											  def_progs.Items[index].SubItems[2].Text,
											  def_progs.Items[index].SubItems[3].Text,
											  def_progs.Items[index].SubItems[4].Text,
											  def_progs.Items[index].SubItems[5].Text,
											  def_progs.Items[index].SubItems[6].Text,
											  def_progs.Items[index].SubItems[7].Text,
											  def_progs.Items[index].SubItems[8].Text};
				// The nine texts are swapped in place rather than the items being moved, so
				// Checked and other per-item state stay at their positions. For example, with rows
				// A at 2 and B at 3 and B selected, row 2 becomes B and row 3 becomes A.
				def_progs.Items[index].SubItems[0].Text=def_progs.Items[index-1].SubItems[0].Text;
				def_progs.Items[index].SubItems[1].Text=def_progs.Items[index-1].SubItems[1].Text;
				def_progs.Items[index].SubItems[2].Text=def_progs.Items[index-1].SubItems[2].Text;
				def_progs.Items[index].SubItems[3].Text=def_progs.Items[index-1].SubItems[3].Text;
				def_progs.Items[index].SubItems[4].Text=def_progs.Items[index-1].SubItems[4].Text;
				def_progs.Items[index].SubItems[5].Text=def_progs.Items[index-1].SubItems[5].Text;
				def_progs.Items[index].SubItems[6].Text=def_progs.Items[index-1].SubItems[6].Text;
				def_progs.Items[index].SubItems[7].Text=def_progs.Items[index-1].SubItems[7].Text;
				def_progs.Items[index].SubItems[8].Text=def_progs.Items[index-1].SubItems[8].Text;
				def_progs.Items[index-1].SubItems[0].Text=copy[0];
				def_progs.Items[index-1].SubItems[1].Text=copy[1];
				def_progs.Items[index-1].SubItems[2].Text=copy[2];
				def_progs.Items[index-1].SubItems[3].Text=copy[3];
				def_progs.Items[index-1].SubItems[4].Text=copy[4];
				def_progs.Items[index-1].SubItems[5].Text=copy[5];
				def_progs.Items[index-1].SubItems[6].Text=copy[6];
				def_progs.Items[index-1].SubItems[7].Text=copy[7];
				def_progs.Items[index-1].SubItems[8].Text=copy[8];
				// Moving the selection along with the text lets repeated clicks keep moving the
				// same point.
				def_progs.Items[index].Selected=false;
				def_progs.Items[index-1].Selected=true;
			}
		}

		/// <summary>
		/// Mirror of xpButton50_Click: swaps the first selected row with the one below, and the
		/// last row cannot move down.
		/// </summary>
		void xpButton62_Click(object sender, System.EventArgs e)
		{
			if(def_progs.SelectedItems.Count>0 && def_progs.SelectedIndices[0]<(def_progs.Items.Count-1))
			{
				int index=def_progs.SelectedIndices[0];	
				string[] copy=new string[]{def_progs.Items[index].SubItems[0].Text,
											  def_progs.Items[index].SubItems[1].Text,
											  def_progs.Items[index].SubItems[2].Text,
											  def_progs.Items[index].SubItems[3].Text,
											  def_progs.Items[index].SubItems[4].Text,
											  def_progs.Items[index].SubItems[5].Text,
											  def_progs.Items[index].SubItems[6].Text,
											  def_progs.Items[index].SubItems[7].Text,
											  def_progs.Items[index].SubItems[8].Text};
				def_progs.Items[index].SubItems[0].Text=def_progs.Items[index+1].SubItems[0].Text;
				def_progs.Items[index].SubItems[1].Text=def_progs.Items[index+1].SubItems[1].Text;
				def_progs.Items[index].SubItems[2].Text=def_progs.Items[index+1].SubItems[2].Text;
				def_progs.Items[index].SubItems[3].Text=def_progs.Items[index+1].SubItems[3].Text;
				def_progs.Items[index].SubItems[4].Text=def_progs.Items[index+1].SubItems[4].Text;
				def_progs.Items[index].SubItems[5].Text=def_progs.Items[index+1].SubItems[5].Text;
				def_progs.Items[index].SubItems[6].Text=def_progs.Items[index+1].SubItems[6].Text;
				def_progs.Items[index].SubItems[7].Text=def_progs.Items[index+1].SubItems[7].Text;
				def_progs.Items[index].SubItems[8].Text=def_progs.Items[index+1].SubItems[8].Text;
				def_progs.Items[index+1].SubItems[0].Text=copy[0];
				def_progs.Items[index+1].SubItems[1].Text=copy[1];
				def_progs.Items[index+1].SubItems[2].Text=copy[2];
				def_progs.Items[index+1].SubItems[3].Text=copy[3];
				def_progs.Items[index+1].SubItems[4].Text=copy[4];
				def_progs.Items[index+1].SubItems[5].Text=copy[5];
				def_progs.Items[index+1].SubItems[6].Text=copy[6];
				def_progs.Items[index+1].SubItems[7].Text=copy[7];
				def_progs.Items[index+1].SubItems[8].Text=copy[8];
				def_progs.Items[index].Selected=false;
				def_progs.Items[index+1].Selected=true;
			}
		}

		/// <summary>
		/// Appends every row of the template in temp_point_p to def_progs, checked or not. Rows
		/// whose first two columns already appear in def_progs are skipped, so applying a template
		/// twice adds nothing the second time.
		/// </summary>
		void xpButton53_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<temp_point_p.Items.Count;i++)
			{
				bool ex=true;
				for(int j=0;j<def_progs.Items.Count;j++)
				{
					if(temp_point_p.Items[i].SubItems[0].Text==def_progs.Items[j].SubItems[0].Text && 
						temp_point_p.Items[i].SubItems[1].Text==def_progs.Items[j].SubItems[1].Text)
					{
						ex=false;
						break;
					}
				}
				if(ex)
					def_progs.Items.Add(new ListViewItem(new string[]{temp_point_p.Items[i].SubItems[0].Text,temp_point_p.Items[i].SubItems[1].Text,temp_point_p.Items[i].SubItems[2].Text,temp_point_p.Items[i].SubItems[3].Text,temp_point_p.Items[i].SubItems[4].Text,temp_point_p.Items[i].SubItems[5].Text,temp_point_p.Items[i].SubItems[6].Text,temp_point_p.Items[i].SubItems[7].Text,temp_point_p.Items[i].SubItems[8].Text}));
			}
		}
	}
}
