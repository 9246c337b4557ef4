/*
 * Event handlers for the central point-groups form that edit point templates and defined point
 * groups, both stored as tab-separated text files under the working directory. A template is the
 * row set in temp_point, written with nine columns per row to sabloane/central_points/<name>.txt.
 * Saving or deleting a template also pushes the change to up to two remote servers, chosen by the
 * id and flag pairs from getidtgrup. Defined groups live in def_points and in
 * points/central_points/<name>.txt; rows are added from allpoints or from the current template,
 * removed by checkbox, and refreshed from allpoints. Another handler fills the advanced dialog's
 * lists from geofencing folders and text files before showing it modally.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GlacialComponents.Controls;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace SELNODEX
{
	public partial class point_groups_centrale : System.Windows.Forms.Form
	{
		/// <summary>
		/// Saves the current template locally, adds its name to the combo box, then copies the file
		/// to the enabled servers. A template counts as chosen only once temp_cbx_point has been
		/// disabled, so while the combo box is enabled the save stops with a message.
		/// </summary>
		private void xpButton33_Click(object sender, System.EventArgs e)
			{
                if(temp_cbx_point.Enabled)
				MessageBox.Show("Nu ati ales nici un sablon");
			else
			{
				// CreateText replaces any existing file of that name. Each row becomes nine
				// tab-joined sub-item texts, so every item needs at least nine sub-items.
				using (StreamWriter file = System.IO.File.CreateText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"sabloane"+Path.DirectorySeparatorChar+"central_points"+Path.DirectorySeparatorChar+temp_cbx_point.Text+".txt"))
				{
					for(int ii=0;ii<this.temp_point.Items.Count;ii++)
					{
						file.WriteLine(this.temp_point.Items[ii].SubItems[0].Text+"\t"+
							this.temp_point.Items[ii].SubItems[1].Text+"\t"+
							this.temp_point.Items[ii].SubItems[2].Text+"\t"+
							this.temp_point.Items[ii].SubItems[3].Text+"\t"+
							this.temp_point.Items[ii].SubItems[4].Text+"\t"+
							this.temp_point.Items[ii].SubItems[5].Text+"\t"+
							this.temp_point.Items[ii].SubItems[6].Text+"\t"+
							this.temp_point.Items[ii].SubItems[7].Text+"\t"+
							this.temp_point.Items[ii].SubItems[8].Text);
						file.Flush();
					}
				}
				// gasit_ stays true when the typed name is not yet an item, so a new template name
				// is added once and a re-saved one is not listed twice.
				bool gasit_=true;
				for(int jj=0;jj<this.temp_cbx_point.Items.Count;jj++)
				{
					if(this.temp_cbx_point.Text==this.temp_cbx_point.Items[jj].ToString())
					{
						gasit_=false;
						break;
					}
				}
				if(gasit_)
				{
					this.temp_cbx_point.Items.Add(this.temp_cbx_point.Text);
				}
					// idtg carries one id and flag pair for each server. Index 1 set to "1"
					// enables the pb[1] server with id idtg[0]; index 3 set to "1" enables
					// server_selnodex with id idtg[2]. When the id is positive the file is
					// uploaded under that id. When it is 0 the template is first created remotely
					// and then uploaded. A negative id does nothing on that server.
					string[] idtg=getidtgrup(temp_cbx_point.Text);
					// rpcsm and rpcsa hold the last reply from pb[1] and server_selnodex
					// respectively.
					string rpcsm="";
					string rpcsa="";
					if(idtg[1]=="1")
					{
						if(int.Parse(idtg[0])>0)
						{
							string upswo = Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"sabloane"+Path.DirectorySeparatorChar+"central_points"+Path.DirectorySeparatorChar+temp_cbx_point.Text+".txt";
							// The upload helper takes a file name and a folder, so the template is
							// copied into temp under its numeric id, which becomes the remote file
							// name. The copy is deleted after the upload, and overwrite true
							// replaces any leftover file of that name.
							System.IO.File.Copy(upswo,Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+idtg[0]+".txt", true);
							rpcsm =  UploadFilesToRemoteUrl(pb[1]+"/central/upload.php?updir=tgrupuri",
								idtg[0]+".txt",Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp");
							System.IO.File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+idtg[0]+".txt");
							MessageBox.Show("The template was successfuly updated on your central server");
						}
						else
							if(int.Parse(idtg[0])==0)
						{
						
							// upsloggeofpuncte holds the user and the password separated by a tab:
							// index 0 is the user and index 1 the password.
							string[] ups=upsloggeofpuncte.Split('\t');
							rpcsm=postPage(pb[1]+"/central/addtgrup.php","nume="+Uri.EscapeDataString(temp_cbx_point.Text)+"&firma="+Uri.EscapeDataString(firma)+"&user="+Uri.EscapeDataString(ups[0])+"&pass="+Uri.EscapeDataString(ups[1]));
							// A new id is taken from the reply only when the reply has no
							// transmission-error text and has a '(' followed later by a ')'.
							// Otherwise nothing is uploaded and no message is shown.
							if(rpcsm.IndexOf("Eroare de transmisie")<0 && rpcsm.IndexOf("(")>=0)
								if(rpcsm.IndexOf(")")>rpcsm.IndexOf("("))
							{
								// Takes the text between the first '(' and the first ')'. For the
								// reply "OK(42)" the brackets sit at 2 and 5, so Substring(3, 2)
								// gives "42", which then names the uploaded file.
								string idoggi = rpcsm.Substring(rpcsm.IndexOf("(")+1,rpcsm.IndexOf(")") - rpcsm.IndexOf("(")-1);
								string upswo = Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"sabloane"+Path.DirectorySeparatorChar+"central_points"+Path.DirectorySeparatorChar+temp_cbx_point.Text+".txt";
								System.IO.File.Copy(upswo,Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+idoggi+".txt", true);
								rpcsm =  UploadFilesToRemoteUrl(pb[1]+"/central/upload.php?updir=tgrupuri",
									idoggi+".txt",Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp");
								System.IO.File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+idoggi+".txt");
							}
						}
					}
					// Repeats the same steps for server_selnodex with the second id and flag pair.
					// It runs independently of the pb[1] branch, so one save can update both
					// servers.
					if(idtg[3]=="1")
					{
						if(int.Parse(idtg[2])>0)
						{
							string upswo = Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"sabloane"+Path.DirectorySeparatorChar+"central_points"+Path.DirectorySeparatorChar+temp_cbx_point.Text+".txt";
							System.IO.File.Copy(upswo,Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+idtg[2]+".txt", true);
							rpcsa =  UploadFilesToRemoteUrl(server_selnodex+"/central/upload.php?updir=tgrupuri",
								idtg[2]+".txt",Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp");
							System.IO.File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+idtg[2]+".txt");
							MessageBox.Show("The template was successfuly updated on central server");
						}
						else
							if(int.Parse(idtg[2])==0)
						{
						
							string[] ups=upsloggeofpuncte.Split('\t');
							rpcsa=postPage(server_selnodex+"/central/addtgrup.php","nume="+Uri.EscapeDataString(temp_cbx_point.Text)+"&firma="+Uri.EscapeDataString(firma)+"&user="+Uri.EscapeDataString(ups[0])+"&pass="+Uri.EscapeDataString(ups[1]));
							if(rpcsa.IndexOf("Eroare de transmisie")<0 && rpcsa.IndexOf("(")>=0)
								if(rpcsa.IndexOf(")")>rpcsa.IndexOf("("))
							{
								string idoggi = rpcsa.Substring(rpcsa.IndexOf("(")+1,rpcsa.IndexOf(")") - rpcsa.IndexOf("(")-1);
								string upswo = Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"sabloane"+Path.DirectorySeparatorChar+"central_points"+Path.DirectorySeparatorChar+temp_cbx_point.Text+".txt";
								System.IO.File.Copy(upswo,Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+idoggi+".txt", true);
								rpcsa =  UploadFilesToRemoteUrl(server_selnodex+"/central/upload.php?updir=tgrupuri",
									idoggi+".txt",Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp");
								System.IO.File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+idoggi+".txt");
							}
						}
					}
					// Shown after the server steps whatever their replies were.
					MessageBox.Show("Sablonul a fost salvat");
			}
		}

		/// <summary>
		/// After a Yes confirmation, deletes the template named in the combo box: first the remote
		/// copies, then the local file, then the combo entry and the editor state.
		/// </summary>
		private void xpButton35_Click(object sender, System.EventArgs e)
		{
			DialogResult result = MessageBox.Show("Vreti intr-adevar sa stergeti acest sablon?","My Application",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
			if (result == DialogResult.Yes)
			{
				for(int bh=0;bh<this.temp_cbx_point.Items.Count;bh++)
					if(this.temp_cbx_point.Items[bh].ToString()==temp_cbx_point.Text)
				{
					// When no local file exists, the servers are not contacted and only the combo
					// entry and the editor are cleared.
					if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"sabloane"+Path.DirectorySeparatorChar+"central_points"+Path.DirectorySeparatorChar+temp_cbx_point.Text+".txt"))
					{
						string[] idtgg=getidtgrup(temp_cbx_point.Text);
						string raspsters="";
						if(idtgg[1]=="1")
							if(int.Parse(idtgg[0])>0)
						{
							// Each reply is tagged, SC: for the pb[1] server and SP: for
							// server_selnodex, so both replies can sit in one string.
							raspsters = "SC:"+postPage(pb[1]+"/central/deltgrup.php","idg="+idtgg[0]);                                                                                                                           
						}
						// When only this server is enabled, raspsters starts with a comma; the
						// success check below still works because it only searches the string.
						if(idtgg[3]=="1")
							if(int.Parse(idtgg[2])>0)
						{
							raspsters = raspsters+",SP:"+postPage(server_selnodex+"/central/deltgrup.php","idg="+idtgg[2]);                                                                                                                           
						}
						// One "R:DA" anywhere in the joined replies is enough, so success on
						// either server deletes the local file. When neither server is enabled,
						// raspsters stays empty and the method stops with the error message,
						// leaving the combo entry in place.
						if(raspsters.IndexOf("R:DA")>=0)
						{
							
							File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"sabloane"+Path.DirectorySeparatorChar+"central_points"+Path.DirectorySeparatorChar+temp_cbx_point.Text+".txt");
						}
						else
						{
							MessageBox.Show("Eroare de comunicare cu serverele centrale!");
							return;
						}
					}
					// Text is set to empty just below, so the remaining passes of the loop compare
					// items against an empty name.
					this.temp_cbx_point.Items.RemoveAt(bh);
					this.temp_point.Items.Clear();
					this.temp_cbx_point.Text="";
					// Puts the selection controls back to their initial state so another template
					// can be chosen.
					this.sel.Text="SEL";
					this.sel.Enabled=true;
					this.temp_cbx_point.Enabled=true;
					MessageBox.Show("Sablonul a fost sters");
				}
			}
		}

		/// <summary>
		/// Refreshes every defined group file. For each name in def_cbx_points it loads the file
		/// into def_points, copies columns 3 and 4 from the allpoints row that matches on columns 0
		/// to 2, and writes the file back. def_points is cleared for each group, so afterwards it
		/// shows only the last group.
		/// </summary>
		private void button5_Click(object sender, System.EventArgs e)
		{
            for (int a = 0; a < this.def_cbx_points.Items.Count; a++)
            {
                this.def_points.Items.Clear();
                // OpenText throws when a group has no file, and any line with fewer than nine
                // tab-separated fields throws on the field indexing below.
                using (System.IO.StreamReader fileout1 = System.IO.File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "points" + Path.DirectorySeparatorChar + "central_points" + Path.DirectorySeparatorChar + def_cbx_points.Items[a].ToString() + ".txt"))
                {
                    string data_out1 = null;
                    while ((data_out1 = fileout1.ReadLine()) != null)
                    {
                        this.def_points.Items.Add(new ListViewItem(new string[] {														data_out1.Split('\t')[0],														data_out1.Split('\t')[1],														data_out1.Split('\t')[2],														data_out1.Split('\t')[3],														data_out1.Split('\t')[4],														data_out1.Split('\t')[5],														data_out1.Split('\t')[6],														data_out1.Split('\t')[7],														data_out1.Split('\t')[8]}));
                    }
                    fileout1.Close();
                }
                for (int c = 0; c < this.def_points.Items.Count; c++)
                {
                    for (int d = 0; d < this.allpoints.Items.Count; d++)
                    {
                        // The first allpoints row that matches on columns 0, 1 and 2 is used. Rows
                        // with no match keep their stored columns 3 and 4.
                        if (this.def_points.Items[c].SubItems[0].Text == this.allpoints.Items[d].SubItems[0].Text && this.def_points.Items[c].SubItems[1].Text == this.allpoints.Items[d].SubItems[1].Text && this.def_points.Items[c].SubItems[2].Text == this.allpoints.Items[d].SubItems[2].Text)
                        {
                            this.def_points.Items[c].SubItems[3].Text = this.allpoints.Items[d].SubItems[3].Text;
                            this.def_points.Items[c].SubItems[4].Text = this.allpoints.Items[d].SubItems[4].Text;
                            break;
                        }
                    }
                }
                using (StreamWriter file = System.IO.File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "points" + Path.DirectorySeparatorChar + "central_points" + Path.DirectorySeparatorChar + def_cbx_points.Items[a].ToString() + ".txt"))
                {
                    for (int b = 0; b < this.def_points.Items.Count; b++)
                    {
                        file.WriteLine(this.def_points.Items[b].SubItems[0].Text + "\t" +
                            this.def_points.Items[b].SubItems[1].Text + "\t" +
                            this.def_points.Items[b].SubItems[2].Text + "\t" +
                            this.def_points.Items[b].SubItems[3].Text + "\t" +
                            this.def_points.Items[b].SubItems[4].Text + "\t" +
                            this.def_points.Items[b].SubItems[5].Text + "\t" +
                            this.def_points.Items[b].SubItems[6].Text + "\t" +
                            this.def_points.Items[b].SubItems[7].Text + "\t" +
                            this.def_points.Items[b].SubItems[8].Text);
                        file.Flush();
                    }
                    file.Close();
                }
            }
        }

		/// <summary>
		/// Appends each checked allpoints row to def_points unless a row with the same columns 0
		/// and 1 is already there. The check also sees rows added earlier in this loop, so of two
		/// checked rows with equal keys only the first is added.
		/// </summary>
		private void xpButton38_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<this.allpoints.Items.Count;i++)
				if(this.allpoints.Items[i].Checked)
			{
				bool gasit_=true;
				for(int j=0;j<this.def_points.Items.Count;j++)
				{
					if(this.allpoints.Items[i].SubItems[0].Text==this.def_points.Items[j].SubItems[0].Text &&
						this.allpoints.Items[i].SubItems[1].Text==this.def_points.Items[j].SubItems[1].Text)
					{
						gasit_=false;
						break;
					}
				}
				if(gasit_)
					this.def_points.Items.Add(new ListViewItem(new string[] {this.allpoints.Items[i].SubItems[0].Text,this.allpoints.Items[i].SubItems[1].Text,this.allpoints.Items[i].SubItems[2].Text,this.allpoints.Items[i].SubItems[3].Text,this.allpoints.Items[i].SubItems[4].Text,this.allpoints.Items[i].SubItems[5].Text,this.allpoints.Items[i].SubItems[6].Text,this.allpoints.Items[i].SubItems[7].Text,this.allpoints.Items[i].SubItems[8].Text}));
			}
		}

		private void xpButton42_Click(object sender, System.EventArgs e)
		{
			// Walks backward so that RemoveAt does not shift the indexes still to be visited.
			for(int i=this.def_points.Items.Count-1;i>=0;i--)
				if(def_points.Items[i].Checked)
				def_points.Items.RemoveAt(i);
		}

		/// <summary>
		/// Merges every row of the loaded template into def_points, using the same column 0 and 1
		/// duplicate rule as the checked-rows handler. Nothing is written to disk here.
		/// </summary>
		private void xpButton39_Click(object sender, System.EventArgs e)
		{
				for(int i=0;i<this.temp_point.Items.Count;i++)
				{
					bool gasit_=true;
					for(int j=0;j<this.def_points.Items.Count;j++)
					{
						if(this.temp_point.Items[i].SubItems[0].Text==this.def_points.Items[j].SubItems[0].Text &&
							this.temp_point.Items[i].SubItems[1].Text==this.def_points.Items[j].SubItems[1].Text)
						{
							gasit_=false;
							break;
						}
					}
						if(gasit_)
							this.def_points.Items.Add(new ListViewItem(new string[] {this.temp_point.Items[i].SubItems[0].Text,this.temp_point.Items[i].SubItems[1].Text,this.temp_point.Items[i].SubItems[2].Text,this.temp_point.Items[i].SubItems[3].Text,this.temp_point.Items[i].SubItems[4].Text,this.temp_point.Items[i].SubItems[5].Text,this.temp_point.Items[i].SubItems[6].Text,this.temp_point.Items[i].SubItems[7].Text,this.temp_point.Items[i].SubItems[8].Text}));
				}
		}

		/// <summary>
		/// Builds the advanced dialog, fills its geofence, type and map lists, and shows it
		/// modally.
		/// </summary>
		private void xpButton1_Click(object sender, System.EventArgs e)
		{
			advanced_pointsgroup_centrale f = new advanced_pointsgroup_centrale(this);
			f.geof.Items.Clear();
			// georeze and georezeh are shared fields reset before ProcessDirectory scans
			// geofencing_centrale. The code below reads georeze as ';'-separated entries of
			// tab-separated fields.
			georeze = "";
			georezeh = "";
			ProcessDirectory(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale","tif","");

			string[] allgeof;
			allgeof= georeze.Split(';');
			for(int k=0;k<allgeof.Length;k++)
			{
				string[] insidegeof;
				insidegeof = allgeof[k].Split('\t');
				// Entries with fewer than two fields, such as the empty piece after a trailing
				// ';', are skipped.
				if(insidegeof.Length >1)
				{
					string thetype = "Area";
					// A geofence is listed as a Line when a .lnl file named after field 1 exists
					// in the folder named after field 0; otherwise it is listed as an Area.
					if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+insidegeof[0]+Path.DirectorySeparatorChar+insidegeof[1]+".lnl"))
						thetype="Line";
					f.geof.Items.Add(new ListViewItem(new string[]{insidegeof[0],insidegeof[1],thetype,""}));
				}
			}
			f.types.Items.Clear();
			if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"image"+Path.DirectorySeparatorChar+"puncte_definite_centrale.txt"))
			{
				using (StreamReader vr_=System.IO.File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"image"+Path.DirectorySeparatorChar+"puncte_definite_centrale.txt"))
				{
  					string vt_; 
					while((vt_ = vr_.ReadLine()) != null)
					{
						string[] vt=vt_.Split('\t');
						// Only the first tab-separated column of each line becomes a type.
						f.types.Items.Add(vt[0]);
					}
					vr_.Close();
				}
			}
			else
			{
				MessageBox.Show("The puncte_definite.txt file was moved, removed or renamed unauthorised!");
				// The method keeps running after Close, so the steps below still run.
				this.Close();
			}
			f.maps.Items.Clear();
			if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"harti.txt"))
			{
				using (StreamReader vr_ = System.IO.File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"harti.txt"))
				{
  					string vt_; 
					while((vt_ = vr_.ReadLine()) != null)
					{
						f.maps.Items.Add(vt_);
					}
					vr_.Close();
				}
			}
			else
			{
				MessageBox.Show("The harti.txt file was moved, removed or renamed unauthorised!");
				this.Close();
			}
			// zone.txt lines are added to the same maps list after the harti.txt lines, without
			// clearing it first.
			if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"zone.txt"))
			{
				using (StreamReader vr_ = System.IO.File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"zone.txt"))
				{
  					string vt_; 
					while((vt_ = vr_.ReadLine()) != null)
					{
						f.maps.Items.Add(vt_);
					}
					vr_.Close();
				}
			}
			else
			{
				MessageBox.Show("The zone.txt file was moved, removed or renamed unauthorised!");
				this.Close();
			}
			f.ShowDialog();
		}

		/// <summary>
		/// This handler and the selection handler both reset xpButton43 to SELECT and enable it
		/// only while the combo box text is non-empty, so typing a name and picking one behave the
		/// same.
		/// </summary>
		private void def_cbx_points_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			this.xpButton43.Text="SELECT";
			this.xpButton43.Enabled = this.def_cbx_points.Text.Length>0;
		}

		private void def_cbx_points_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.xpButton43.Text="SELECT";
			this.xpButton43.Enabled = this.def_cbx_points.Text.Length>0;
		}

	}
}
