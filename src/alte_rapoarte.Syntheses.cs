/*
 * Drives two report tabs on this form that share the same cascading selectors: picking a group
 * fills the subgroup combo, and picking a subgroup fills a checkable vehicle list. The lookups
 * join the ListViews grupuri_subgrupuri (group id, subgroup id), lst_subgrupuri (subgroup id,
 * name), subgrupuri_masini (subgroup id, plate) and lst_masini, plus the GroupSubgroupNames array.
 * On the summary tab, one button builds lista_sinteze with a row per checked vehicle and day, then
 * fills the rows from per-day raport_global.txt files on disk. A second button sends checked rows
 * of that table to a remote server, so the table must be built first.
 */
using System;
using System.Windows.Forms;
using Joaqs.UI;
namespace SELNODEX
{
	/// <summary>
	/// Summary description for alte_rapoarte.
	/// </summary>
	public partial class alte_rapoarte : System.Windows.Forms.Form
	{
		private void grup_sinteze_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The group and subgroup handlers pass their own controls so the same helpers also
			// serve the "me" tab.
			umple_subgrupuri(grup_sinteze,subgrup_sinteze);
		}

		private void subgrup_sinteze_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			umple_masini(grup_sinteze,subgrup_sinteze,masini_sinteze);
		}

		/// <summary>
		/// Fills the subgroup list for the group chosen in grup; every group/subgroup pair of the
		/// tabs calls it. Each GroupSubgroupNames entry is ';'-separated with the group id first,
		/// and it is indexed by SelectedIndex, so it must keep the same order as the group combos.
		/// "Toate" is always added last and selected.
		/// </summary>
		private void umple_subgrupuri(ComboBox grup_sinteze, ComboBox subgrup_sinteze)
		{
			// An empty group text leaves the subgroup list as it is.
			if(grup_sinteze.Text.Length>0)
				if(grup_sinteze.Text=="Toate")
				{
					subgrup_sinteze.Items.Clear();
					subgrup_sinteze.Items.Add("Toate");
					subgrup_sinteze.Text="Toate";
				}
				else
				{
					subgrup_sinteze.Items.Clear();
					// Joins the link rows whose group id matches with lst_subgrupuri to get names;
					// a subgroup linked twice is listed twice.
					for(int i=0;i<grupuri_subgrupuri.Items.Count;i++)
						if(grupuri_subgrupuri.Items[i].SubItems[0].Text==GroupSubgroupNames[grup_sinteze.SelectedIndex].Split(';')[0])
						{
							for(int a=0;a<lst_subgrupuri.Items.Count;a++)
								if(grupuri_subgrupuri.Items[i].SubItems[1].Text==lst_subgrupuri.Items[a].SubItems[0].Text)
								{
									subgrup_sinteze.Items.Add(lst_subgrupuri.Items[a].SubItems[1].Text);
								}
						}
					subgrup_sinteze.Items.Add("Toate");
					subgrup_sinteze.Text="Toate";
				}
		}

		/// <summary>
		/// Rebuilds the vehicle list masini_sinteze from the group and subgroup choice. Column 1
		/// holds the plate with dashes removed and lowercased (e.g. "AB-12-CD" becomes "ab12cd"),
		/// the key form used in raport_global.txt and the position files.
		/// </summary>
		private void umple_masini(ComboBox grup_sinteze, ComboBox subgrup_sinteze, ListView masini_sinteze)
		{
			// An empty subgroup text leaves the vehicle list unchanged.
			if(subgrup_sinteze.Text.Length>0)
				if(subgrup_sinteze.Text=="Toate")
				{
					if(grup_sinteze.Text=="Toate")
					{
						masini_sinteze.Items.Clear();
						// "Toate" in both combos lists every vehicle in lst_masini.
						for(int i=0;i<lst_masini.Items.Count;i++)
							masini_sinteze.Items.Add(new ListViewItem(new string[] { lst_masini.Items[i].SubItems[0].Text, lst_masini.Items[i].SubItems[0].Text.Replace("-","").ToLower() }));
					}
					else
					{
						// Plates from all subgroups of the group are gathered here as one
						// tab-separated string so a plate shared by two subgroups is added once.
						string markadd="";
						masini_sinteze.Items.Clear();
						for(int i=0;i<grupuri_subgrupuri.Items.Count;i++)
							if(grupuri_subgrupuri.Items[i].SubItems[0].Text==GroupSubgroupNames[grup_sinteze.SelectedIndex].Split(';')[0])
							{
								for(int a=0;a<subgrupuri_masini.Items.Count;a++)
									if(subgrupuri_masini.Items[a].SubItems[0].Text==grupuri_subgrupuri.Items[i].SubItems[1].Text)
										markadd+=(markadd.Replace(subgrupuri_masini.Items[a].SubItems[1].Text,"").Length==markadd.Length?(markadd.Length>0?"\t":"")+subgrupuri_masini.Items[a].SubItems[1].Text:"");
							}
						// If no plate matched, markadd is "" and Split returns one empty string,
						// so a single row with empty text is added.
						string[] fin=markadd.Split('\t');
						for(int i=0;i<fin.Length;i++)
						{
							masini_sinteze.Items.Add(new ListViewItem(new string[] { fin[i], fin[i].Replace("-","").ToLower() }));
						}
					}
				}
				else
				{
					// A named subgroup is found by its display text, then its id is matched
					// against subgrupuri_masini; unlike the "Toate" branch, plates are not
					// de-duplicated here.
					masini_sinteze.Items.Clear();
					for(int i=0;i<grupuri_subgrupuri.Items.Count;i++)
						if(grupuri_subgrupuri.Items[i].SubItems[0].Text==GroupSubgroupNames[grup_sinteze.SelectedIndex].Split(';')[0])
						{
							for(int a=0;a<lst_subgrupuri.Items.Count;a++)
									if(lst_subgrupuri.Items[a].SubItems[1].Text==subgrup_sinteze.Text && grupuri_subgrupuri.Items[i].SubItems[1].Text==lst_subgrupuri.Items[a].SubItems[0].Text)
									{
										for(int z=0;z<subgrupuri_masini.Items.Count;z++)
											if(lst_subgrupuri.Items[a].SubItems[0].Text==subgrupuri_masini.Items[z].SubItems[0].Text)
												masini_sinteze.Items.Add(new ListViewItem(new string[] { subgrupuri_masini.Items[z].SubItems[1].Text, subgrupuri_masini.Items[z].SubItems[1].Text.Replace("-","").ToLower() }));
									}
						}
				}
		}

		private void select_sinteze_CheckedChanged(object sender, System.EventArgs e)
		{
			// Check-all toggle: sets every vehicle row to the checkbox state.
			if(select_sinteze.Checked)
			{
				for(int i=0;i<masini_sinteze.Items.Count;i++)
					masini_sinteze.Items[i].Checked=true;
			}
			else
			{
				for(int i=0;i<masini_sinteze.Items.Count;i++)
					masini_sinteze.Items[i].Checked=false;
			}
		}

		private void xpButton34_Click(object sender, System.EventArgs e)
		{
			// Nothing is built unless at least one vehicle is checked and From is not after To.
			if(masini_sinteze.CheckedItems.Count<1)
				MessageBox.Show("There is no car checked!");
			else if(parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(dela_sinteze.Value)+" 00:00:01")>parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(panala_sinteze.Value)+" 00:00:01"))
				MessageBox.Show("\"From\" must be before or equal with \"To\"");
			else
			{
				lista_sinteze.Items.Clear();
				// Formatting only the date and reparsing it with " 00:00:01" drops the pickers'
				// time of day, so the range compares whole days.
				DateTime curdate=parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(dela_sinteze.Value)+" 00:00:01");
				for(int i=0;i<masini_sinteze.CheckedItems.Count;i++)
				{
					// Each checked vehicle gets one row per day, with both ends included; e.g.
					// days 1 to 3 give three rows. Columns 2 to 8 start as "-" until a file value
					// replaces them.
					curdate=parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(dela_sinteze.Value)+" 00:00:01");
					while(curdate<=parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(panala_sinteze.Value)+" 00:00:01"))
					{
						lista_sinteze.Items.Add(new ListViewItem(new string[] { masini_sinteze.CheckedItems[i].SubItems[0].Text,parinte.DateToStringMySQL(curdate),"-","-","-","-","-","-","-" }));
						curdate=curdate.AddDays(1);
					}
				}
				// Second pass: each day's file is read once and applied to every row of that date.
				curdate=parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(dela_sinteze.Value)+" 00:00:01");
				while(curdate<=parinte.StringMySQLToDateTime(parinte.DateToStringMySQL(panala_sinteze.Value)+" 00:00:01"))
				{
					// Month and day have no leading zero, so month 3, day 5 maps to
					// .../3/5/temp/raport_global.txt. A day without that file keeps its "-" rows.
					string fglobal=System.IO.Directory.GetCurrentDirectory()+System.IO.Path.DirectorySeparatorChar+"conflicte"+System.IO.Path.DirectorySeparatorChar+"zile"+System.IO.Path.DirectorySeparatorChar+curdate.Year.ToString()+System.IO.Path.DirectorySeparatorChar+curdate.Month.ToString()+System.IO.Path.DirectorySeparatorChar+curdate.Day.ToString()+System.IO.Path.DirectorySeparatorChar+"temp"+System.IO.Path.DirectorySeparatorChar+"raport_global.txt";
					if(!System.IO.File.Exists(fglobal)) { curdate=curdate.AddDays(1); continue; }
					System.IO.StreamReader sr=System.IO.File.OpenText(fglobal);
					string str=null;
					while((str=sr.ReadLine())!=null)
					{
						// A line is tab-separated as date, plate key, metric name, then values;
						// lines with three or fewer fields are skipped.
						string[] ptr=str.Split('\t');
						if(ptr.Length>3)
						{
							// A row matches when its plate, with dashes removed and lowercased,
							// equals field 1 and its date text equals field 0.
							for(int j=0;j<lista_sinteze.Items.Count;j++)
								if(lista_sinteze.Items[j].SubItems[0].Text.Replace("-","").ToLower()==ptr[1] && lista_sinteze.Items[j].SubItems[1].Text==ptr[0])
								{
									// The metric name picks the column; both speed metrics take
									// field 4, the rest field 3, and unknown names change nothing.
									switch(ptr[2].ToLower())
									{
										case "deplasare totala":lista_sinteze.Items[j].SubItems[2].Text=ptr[3];break;
										case "stationare totala":lista_sinteze.Items[j].SubItems[3].Text=ptr[3];break;
										case "indisponibil total":lista_sinteze.Items[j].SubItems[4].Text=ptr[3];break;
										case "distanta totala parcursa":lista_sinteze.Items[j].SubItems[5].Text=ptr[3];break;
										case "viteza totala medie":lista_sinteze.Items[j].SubItems[6].Text=ptr[4];break;
										case "viteza totala maxima":lista_sinteze.Items[j].SubItems[7].Text=ptr[4];break;
										case "consum estimat":lista_sinteze.Items[j].SubItems[8].Text=ptr[3];break;
									}
									// Only the first matching row is updated, so a vehicle checked
									// twice gets values in its first rows only.
									break;
								}
						}
					}
					sr.Close();
					curdate=curdate.AddDays(1);
				}
			}
		}

		private void xpButton35_Click(object sender, System.EventArgs e)
		{
			// The guard checks that the table has rows, but the loop only sends checked rows; with
			// none checked nothing is sent.
			if(lista_sinteze.Items.Count<1)
				MessageBox.Show("There is no car to export!");
			else
			{
				string raspuns="";
				string[] arr=null;
				string raspuns2="";
				int ok=0;
				string iddd="";
				for(int i=0;i<lista_sinteze.CheckedItems.Count;i++)
				{
					// "~#" is the value a reply is compared with below; it stays unchanged when
					// neither km nor consumption is sent.
					ok=1;raspuns2="~#";
					raspuns=parinte.getPage("http://"+parinte.server+"/gps/da_crm.php","car="+lista_sinteze.CheckedItems[i].SubItems[0].Text+"&random="+DateTime.Now.Millisecond);
					// The reply must be wrapped in parentheses and split on '~' into exactly two
					// parts, a host and an id; otherwise the row is skipped.
					if(raspuns.Substring(0,1)=="(" && raspuns.Substring(raspuns.Length-1,1)==")")
					{
						arr=raspuns.Substring(1,raspuns.Length-2).Split('~');
						if(arr.Length!=2)
							ok=0;
					}
					else
						ok=0;
					if(ok==1)
					{
						// km is sent only if km_sinteze is checked and column 5 has a value,
						// consumption likewise with column 8; an excluded value is sent empty, and
						// no request is made if both are excluded.
						if(km_sinteze.Checked && lista_sinteze.CheckedItems[i].SubItems[5].Text!="-")
							if(consum_sinteze.Checked && lista_sinteze.CheckedItems[i].SubItems[8].Text!="-")
								raspuns2=parinte.getPage("http://"+arr[0]+"/m2mkm.php","id="+arr[1]+"&zi="+lista_sinteze.CheckedItems[i].SubItems[1].Text+"&km="+lista_sinteze.CheckedItems[i].SubItems[5].Text+"&consum="+lista_sinteze.CheckedItems[i].SubItems[8].Text+"&random="+DateTime.Now.Millisecond);
							else
								raspuns2=parinte.getPage("http://"+arr[0]+"/m2mkm.php","id="+arr[1]+"&zi="+lista_sinteze.CheckedItems[i].SubItems[1].Text+"&km="+lista_sinteze.CheckedItems[i].SubItems[5].Text+"&consum=&random="+DateTime.Now.Millisecond);
						else
							if(consum_sinteze.Checked && lista_sinteze.CheckedItems[i].SubItems[8].Text!="-")
							raspuns2=parinte.getPage("http://"+arr[0]+"/m2mkm.php","id="+arr[1]+"&zi="+lista_sinteze.CheckedItems[i].SubItems[1].Text+"&km=&consum="+lista_sinteze.CheckedItems[i].SubItems[8].Text+"&random="+DateTime.Now.Millisecond);
						// Any other reply is shown and the row index recorded. Rows are unchecked
						// after the loop, since unchecking while indexing CheckedItems would shift
						// later entries and skip rows.
						if(raspuns2!="~#")
						{
							MessageBox.Show(raspuns2);
							iddd+=(iddd.Length>0?"\t":"")+lista_sinteze.CheckedItems[i].Index;
						}
					}
				}
				if(iddd.Length>0)
				{
					string[] iddd2=iddd.Split('\t');
					for(int i=0;i<iddd2.Length;i++)
						try
						{lista_sinteze.Items[int.Parse(iddd2[i])].Checked=false;}
						catch
						{}
				}
			}
		}

		private void checkBox12_CheckedChanged(object sender, System.EventArgs e)
		{
			// Check-all toggle for the summary table rows.
			if(checkBox12.Checked)
			{
				for(int i=0;i<lista_sinteze.Items.Count;i++)
					lista_sinteze.Items[i].Checked=true;
			}
			else
			{
				for(int i=0;i<lista_sinteze.Items.Count;i++)
					lista_sinteze.Items[i].Checked=false;
			}
		}

		/// <summary>
		/// Shows the first checked vehicle's activity and consumption figures for the chosen range.
		/// </summary>
		private void xpButton36_Click(object sender, System.EventArgs e)
		{
			// Only the first checked vehicle is used, over the from/to date and time range.
			if(points_car2.CheckedItems.Count<1) { MessageBox.Show("There is no car checked!"); return; }
			double[] stf=parinte.supra_activitate(points_car2.CheckedItems[0].SubItems[0].Text,parinte.DateTimeToStringMySQL(points_from.Value),parinte.DateTimeToStringMySQL(points_to.Value));
			double[] stfc=parinte.supra_consum(points_car2.CheckedItems[0].SubItems[0].Text,parinte.DateTimeToStringMySQL(points_from.Value),parinte.DateTimeToStringMySQL(points_to.Value));
			// The second line shows stfc[6] as the sum of stfc[8], stfc[9], stfc[10] and the
			// remainder; e.g. 10, 3, 2 and 1 show "10=3+2+1+4".
			MessageBox.Show(stf[6]+"\r\n"+stfc[6]+"="+stfc[8]+"+"+stfc[9]+"+"+stfc[10]+"+"+(stfc[6]-stfc[8]-stfc[9]-stfc[10]));

		}

		private void grup_me_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			umple_subgrupuri(grup_me,subgrup_me);
		}

		private void subgrup_me_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			umple_masini(grup_me,subgrup_me,carlist_me);
		}

		private void carcheck_CheckedChanged(object sender, System.EventArgs e)
		{
			// Check-all toggle for the "me" tab vehicle list.
			if(carcheck.Checked)
			{
				for(int i=0;i<carlist_me.Items.Count;i++)
					carlist_me.Items[i].Checked=true;
			}
			else
			{
				for(int i=0;i<carlist_me.Items.Count;i++)
					carlist_me.Items[i].Checked=false;
			}
		}

		private void checkBox13_CheckedChanged(object sender, System.EventArgs e)
		{
			// Check-all toggle for the events list.
			if(checkBox13.Checked)
			{
				for(int i=0;i<events_me.Items.Count;i++)
					events_me.Items[i].Checked=true;
			}
			else
			{
				for(int i=0;i<events_me.Items.Count;i++)
					events_me.Items[i].Checked=false;
			}
		}

	}
}
