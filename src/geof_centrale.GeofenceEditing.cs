/*
 * Event handlers for a form that lets a user pick a map, load and preview saved geofences, build a
 * list of vehicles and delete a geofence both on central servers and on disk, plus a converter
 * from map pixel coordinates to latitude and longitude. Geofences live as files under
 * geofencing_centrale/<map>/<geofence> in the working directory, and the list of geofence names
 * per map comes from temp/geozone_centrale.txt. The handlers drive the embedded Flash map by
 * setting a data variable such as _root.textul first and then a trigger variable to "gata" or
 * "sterge". Choosing a map, loading it or previewing a geofence sets the shared field oras, which
 * save_Click checks before asking Flash to save.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.IO;

namespace SELNODEX
{
	public partial class geof_centrale : System.Windows.Forms.Form
	{
		/// <summary>
		/// Converts a point xx, yy on the named map into a two-element array; every named map
		/// delegates to inv_rototrans with its own fixed constants and a final "S" or "D" argument,
		/// passed through as they stand.
		/// </summary>
		internal double[] latlon_from_xy(double xx,double yy,string harta)
		{
			switch(harta)
			{
				case "Romania":			return inv_rototrans(xx,yy,90200.06,165414.52,4.466,   6.42,    0,   0,0,"S");
				case "Moldova":			return inv_rototrans(xx,yy,102600,169200,8.5333333,12.8, 0,   0,0,"S");
				case "Austria":			return inv_rototrans(xx,yy,48600,170400,5.333333333, 8,     0,   0,0,"S");
				case "AlbaIulia":		return inv_rototrans(xx,yy,84877,165885.5,538,777,64, 39, 60, "D");
				case "Arad":			return inv_rototrans(xx,yy,76743.70957,166235.6887,307.0527077,439.6496919,0,0,0,"S");
				
				case "Bacau":			return inv_rototrans(xx,yy,96871,167632.4,519,755,31,0,0,"D");
				case "BaiaMare":		return inv_rototrans(xx,yy,84871,171563.5,472,700,0,0,0,"S");
				case "Botosani":		return inv_rototrans(xx,yy,95970,171902.4,569,847,8,0,0,"D");
				case "Braila":			return inv_rototrans(xx,yy,100651,162989,376,535,90,22,0,"D");
				case "Brasov":			return inv_rototrans(xx,yy,92194.26,164303.62,430,608,0,30,0,"S");
				case "Bucharest":		return inv_rototrans(xx,yy,93975.2,159980.48,141.3,196,0,0,0,"S");
				case "Buzau":			return inv_rototrans(xx,yy,96520,162538,473,670,17,0,0,"S");
				case "Calarasi":		return inv_rototrans(xx,yy,98391.23,159120.9,489.15,489.15,0,0,0,"S");
				case "Cluj":			return inv_rototrans(xx,yy,85013,168348,238,348,2,0,0,"S");
				case "Constanta":		return inv_rototrans(xx,yy,103056.76,159003.3592,336.1167252,336.097092,0,0,0,"S");
				case "Craiova":			return inv_rototrans(xx,yy,85672.5,159550.2,493,620,3,0,0,"D");
				case "Deva":			return inv_rototrans(xx,yy,82467.4,165160.021,   559.02,557.1,0,0,0,"S");
				case "DrobetaTurnuSeverin":	return inv_rototrans(xx,yy,81575.3,160669.5,880,1190,0,30,0,"D");
				case "Focsani":			return inv_rototrans(xx,yy,97860.5,164509.5,710,1017,0,0,0,"S");
				case "Galati":			return inv_rototrans(xx,yy,100968.34,163572.65,216.754,310.894,0,30,0,"S");
				case "Iasi":			return inv_rototrans(xx,yy,99320,169776,352,520,1,0,0,"S");
				case "Medgidia":		return inv_rototrans(xx,yy,101812.3,159288.8,665,928,1,50,0,"S");
				case "MiercureaCiuc":	return inv_rototrans(xx,yy,92901.6,166882.8,469,680,0,40,0,"S");
				case "Oradea":			return inv_rototrans(xx,yy,78980,169438,330,485,1,0,0,"S");
				case "PiatraNeamt":		return inv_rototrans(xx,yy,94958,168947,536,785,1,25,0,"S");
				case "Pitesti":			return inv_rototrans(xx,yy,89591.8,161424.6,269,379,0,0,0,"S");
				case "Ploiesti":		return inv_rototrans(xx,yy,93680.2,161775,478,675,1,0,0,"S");
				case "Resita":			return inv_rototrans(xx,yy,78868.5,163110.89,376,535,1,50,0,"D");
				case "SatuMare":		return inv_rototrans(xx,yy,82361,172021,527,785,1,0,0,"D");
				case "SfantuGheorghe":	return inv_rototrans(xx,yy,92834.5,165118.5,623,895,0,25,0,"S");
				case "Sibiu":			return inv_rototrans(xx,yy,86930.6,164845.2,516,740,0,0,0,"S");
				case "Suceava":			return inv_rototrans(xx,yy,94560.9,171601,393,584,2,0,0,"S");
				case "Targoviste":		return inv_rototrans(xx,yy,91672,161737,616,870,0,0,0,"S");
				case "TarguJiu":		return inv_rototrans(xx,yy,83782.06,162144.6,448.04,448,0,0,0,"S");
				case "TarguMures":		return inv_rototrans(xx,yy,88403,167559,413,600,1,45,0,"D");
				case "Timisoara":		return inv_rototrans(xx,yy,76402.20605,164694.6711,302.9206741,436.7967853,0,0,0,"S");
				case "Tulcea":			return inv_rototrans(xx,yy,103678.83,162640.92,670.459928,1300.863419,2,0,0,"D");
				case "Vaslui":			return inv_rototrans(xx,yy,99817,167894,1202,1750,5,0,0,"D");
				case "Zalau":			return inv_rototrans(xx,yy,83018,169870,676,995,2,0,0,"S");
				
				case "Giurgiu":			return inv_rototrans(xx,yy,93460.88398,158052.5464,557.812,557.5,0,0,0,"S");
				case "Campina":			return inv_rototrans(xx,yy,92622.39377,162466.231,672.2834375,671.641791,0,0,0,"S");
				case "Mangalia":		return inv_rototrans(xx,yy,102874.0674,157745.8802,675.884682,671.3985279,0,0,0,"S");
				case "RamnicuValcea":	return inv_rototrans(xx,yy,87787.4214,162340.6751,448.1321839,447.8096021,0,0,0,"S");			
				case "Alexandria":		return inv_rototrans(xx,yy,91183.14,158310.54,767.71,768.16,0,0,0,"S");
				case "Cernavoda" :		return inv_rototrans(xx,yy,100896.83,159620.39,669.49,672.38,0,0,0,"S");
				case "EforieNord" :		return inv_rototrans(xx,yy,103091.17,158603.33,1119.88,1119.18,0,0,0,"S");
				case "EforieSud" :		return inv_rototrans(xx,yy,103125.68,158500.43  ,1138.07,1122.11,0,0,0,"S");
				case "Navodari" :		return inv_rototrans(xx,yy,102976.86,159562.71,661.05,672.68,0,0,0,"S");
				case "Bistrita" :		return inv_rototrans(xx,yy,88186.21,169692.49,447.87,447.86,0,0,0,"S");

				case "Babadag" :		return inv_rototrans(xx,yy,103388.28,161632.08,672.05,671.84,0,0,0,"S");

				
				// Names not in the list must be at least two characters long, or Substring throws;
				// a name whose second character is '-' is treated as a zone grid, and any other
				// name yields {0, 0}.
				default :
					if(harta.Substring(1,1)=="-")
					{
						// Zone maps scale linearly from the point returned by centru_zona: for
						// xx=256, yy=128 the result is {cent[0]-1, cent[1]+3}, so y lowers the
						// first value and x raises the second.
						double[] cent=centru_zona(harta,1);
						return new double[]{cent[0]-(yy/128),(xx*3/256)+cent[1]};
					}
					else
						return new double[2];
			}		
		}		


		/// <summary>
		/// Shows a saved geofence on the Flash map and restores its type: a .lnl file beside the
		/// .txt marks a line geofence whose width is stored there, otherwise it is an area.
		/// </summary>
		private void preview_Click(object sender, System.EventArgs e)
		{
			if(cbx_harta.Text.Length<1)
			{
				MessageBox.Show("You have no map selected");
				return;
			}
			if(cbx_geof.Text.Length<1)
			{
				MessageBox.Show("You have no selected geofence");
				return;
			}
			if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+cbx_harta.Text+Path.DirectorySeparatorChar+cbx_geof.Text+".txt"))
			{
				StreamReader f=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+cbx_harta.Text+Path.DirectorySeparatorChar+cbx_geof.Text+".txt");
				String s;
				// Only the first line of the .txt is sent; the text goes into _root.textul before
				// _root.geof is set to "gata", so Flash reads the new data when the flag changes.
				if((s = f.ReadLine()) != null)
				{
					axShockwaveFlash1.SetVariable("_root.textul",s);
					axShockwaveFlash1.SetVariable("_root.geof","gata");
				}
				// oras is updated only once the geofence file exists, so a failed preview leaves
				// the current map unchanged.
				f.Close();
				oras=cbx_harta.Text;
			}
			else
			{
				MessageBox.Show("There is no saved geofence with this name!");
				return;
			}
			if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+cbx_harta.Text+Path.DirectorySeparatorChar+cbx_geof.Text+".lnl"))
			{
				comboBox1.Text="Line";
				StreamReader lineHnd=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+cbx_harta.Text+Path.DirectorySeparatorChar+cbx_geof.Text+".lnl");
				// The first line of the .lnl must parse as a decimal that numericUpDown1 accepts,
				// otherwise this line throws.
				numericUpDown1.Value=Decimal.Parse(lineHnd.ReadLine());
				lineHnd.Close();
			}
			else
			{
				comboBox1.Text="Area";
				numericUpDown1.Value=0;
			}
		}

		/// <summary>
		/// Reacts to a new map by clearing the geofence and vehicle selections, creating the map's
		/// folder when it does not exist yet, and filling cbx_geof with that map's geofence names
		/// before loading the map in Flash.
		/// </summary>
		private void cbx_harta_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cbx_harta.Text.Length>0)
			{
				cbx_geof.Items.Clear();
				cbx_geof.Text="";
				lst_masini.Items.Clear();
				if(Directory.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale")==false)
					Directory.CreateDirectory(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale");
				if(Directory.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+cbx_harta.Text)==false)
					Directory.CreateDirectory(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+cbx_harta.Text);
				if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"geozone_centrale.txt"))
				{
					StreamReader harti=File.OpenText(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"temp"+Path.DirectorySeparatorChar+"geozone_centrale.txt");
					string ss=null;
					while( (ss = harti.ReadLine()) != null)
					{
						// Each index line holds three tab-separated fields: geofence name, map
						// name and a third value that is not used here; lines with another number
						// of fields are skipped, and duplicate names are added again.
						string[] linie=ss.Split('\t');
						if(linie.Length==3)
						{
							if(linie[1]==cbx_harta.Text)	cbx_geof.Items.Add(linie[0]);
						}
					}
					harti.Close();
				}
				// The map name goes into _root.textul before the _root.naharta flag, using the
				// same order as the preview.
				oras=cbx_harta.Text;
				axShockwaveFlash1.SetVariable("_root.textul",cbx_harta.Text);
				axShockwaveFlash1.SetVariable("_root.naharta","gata");
			}
		}

		/// <summary>
		/// Reloads the selected map in Flash and sets oras without touching the geofence or vehicle
		/// lists, unlike cbx_harta_SelectedIndexChanged.
		/// </summary>
		private void load_Click(object sender, System.EventArgs e)
		{
			if(cbx_harta.Text.Length<1)
			{
				MessageBox.Show("No map selected");
				return;
			}
			else
			{
				oras=cbx_harta.Text;
				axShockwaveFlash1.SetVariable("_root.textul",cbx_harta.Text);
				axShockwaveFlash1.SetVariable("_root.naharta","gata");
			}
		}
		/// <summary>
		/// Adds the typed or chosen vehicle name to lst_masini only if it is non-empty and not
		/// already listed; items are strings, so Equals compares their text.
		/// </summary>
		private void add_Click(object sender, System.EventArgs e)
		{
			if(cbx_masina.Text.Length==0)
				return;
			foreach(Object o in lst_masini.Items)
				if(o.Equals(cbx_masina.Text))
					return;
			lst_masini.Items.Add(cbx_masina.Text);
		}
		private void del_Click(object sender, System.EventArgs e)
		{
			if(lst_masini.SelectedIndex > -1)
			{
				lst_masini.Items.RemoveAt(lst_masini.SelectedIndex);
				// After the removal the Delete button stays enabled only if the list still reports
				// a selected index.
				del.Enabled=(lst_masini.SelectedIndex > -1);
			}
		}

		private void cbx_masina_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Enables Add whenever the combo holds any vehicles, whether or not one is chosen.
			add.Enabled=(cbx_masina.Items.Count>0);
		}

		private void lst_masini_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			del.Enabled=(lst_masini.SelectedItems.Count >0 );
		}

		/// <summary>
		/// Checks that a map was loaded through oras and that a geofence name is given, then only
		/// sets the _root.sssharta flag; no file is written by this method.
		/// </summary>
		private void save_Click(object sender, System.EventArgs e)
		{
			if(oras.Length<1)
			{
				MessageBox.Show("No map is loaded");
				return;
			}
			if(cbx_geof.Text.Length<1)
			{
				MessageBox.Show("No geofence is selected");
				return;
			}
			axShockwaveFlash1.SetVariable("_root.sssharta","gata");
		}

		/// <summary>
		/// Deletes the selected geofence on each central server where getidzona marks it as stored,
		/// and removes its local files only after a server confirms.
		/// </summary>
		private void delete_Click(object sender, System.EventArgs e)
		{
			if(cbx_harta.Text.Length<1)
			{
				MessageBox.Show("No map selected!");
				return;
			}
			if(cbx_geof.Text.Length<1)
			{
				MessageBox.Show("No geofence selected!");
				return;
			}

			string res="";
			string file=Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+cbx_harta.Text+Path.DirectorySeparatorChar+cbx_geof.Text+".txt";
			if(File.Exists(file))
			{
				// getidzona's result is read by position: index 0 and 2 are the id and the "1"
				// flag for the server at pb[1], index 3 and 5 the same for server_selnodex; ids
				// must parse as integers or int.Parse throws.
				string[] actiuni=getidzona(cbx_geof.Text,cbx_harta.Text);
				if(actiuni[2]=="1" && int.Parse(actiuni[0])>0)
				{
					res="SC:"+postPage(pb[1]+"/central/delgeozona.php","idz="+actiuni[0]);
				}
				if(actiuni[5]=="1" && int.Parse(actiuni[3])>0)
				{
					res+=",SP:"+postPage(server_selnodex+"/central/delgeozona.php","idz="+actiuni[3]);
				}
				// One "R:DA" in either reply is enough to delete locally; if no request was sent,
				// res stays empty and the error message is shown instead.
				if(res.IndexOf("R:DA")>=0) //sterg din fisier
				{
					// File.Delete does nothing for a missing .mas or .tif file, while .lnl is
					// checked first because only line geofences have one.
					File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+cbx_harta.Text+Path.DirectorySeparatorChar+cbx_geof.Text+".txt");
					File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+cbx_harta.Text+Path.DirectorySeparatorChar+cbx_geof.Text+".mas");
					File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+cbx_harta.Text+Path.DirectorySeparatorChar+cbx_geof.Text+".tif");
					if(File.Exists(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+cbx_harta.Text+Path.DirectorySeparatorChar+cbx_geof.Text+".lnl"))
						File.Delete(Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"geofencing_centrale"+Path.DirectorySeparatorChar+cbx_harta.Text+Path.DirectorySeparatorChar+cbx_geof.Text+".lnl");
					axShockwaveFlash1.SetVariable("_root.delharta","sterge");
					
					// The combo is hidden while the deleted name is removed and the selection
					// cleared, and shown again afterwards; Remove drops the first item equal to
					// the selected one.
					cbx_geof.Visible=false;
					cbx_geof.Items.Remove(cbx_geof.SelectedItem);
					cbx_geof.SelectedIndex=-1;
					cbx_geof.Visible=true;

					lst_masini.Items.Clear();
				}
				else
				{
					MessageBox.Show("Eroare de comunicare cu serverele centrale!");
				}
			}
			else
			{
				MessageBox.Show("There is no saved geofence with this name on this map!");
				return;
			}
		}




		private void close_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
