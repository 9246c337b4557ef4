/*
 * Fetches the picked group's point file from one of two central servers and saves it as
 * points/central_points/<group name>.txt under the current directory.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.IO;


namespace SELNODEX
{
	public  partial class point_groups_centrale : System.Windows.Forms.Form
	{
		private void points_group_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			WebClient Client = new WebClient ();
			string delimitator = "/";
			// punctenoi must have at least four entries: [0] and [1] are the id and flag used with
			// pb[1], and [2] and [3] are those used with server_selnodex.
			string[] punctenoi = getidgrup(this.points_group.Text);
			string cale_server = "";

			try
			{
			// The second server is tried only when the first flag is not "1", not when the first
			// download fails; with neither flag "1", nothing is fetched.
			if(punctenoi[1] == "1")
			{
				cale_server = pb[1] + delimitator +"central" + delimitator +"upload"+ delimitator +"grupuri" + delimitator +punctenoi[0]+".txt";   
				Client.DownloadFile(cale_server, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "points" +  Path.DirectorySeparatorChar + "central_points" +  Path.DirectorySeparatorChar + this.points_group.Text + ".txt");
			}
			else if(punctenoi[3] == "1")
			{
				cale_server = server_selnodex + delimitator +"central" + delimitator +"upload"+ delimitator +"grupuri" + delimitator +punctenoi[2]+".txt";   
				Client.DownloadFile(cale_server, Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "points" +  Path.DirectorySeparatorChar + "central_points" +  Path.DirectorySeparatorChar + this.points_group.Text + ".txt");
			}
			}
			catch(WebException)
			{
				System.Windows.Forms.MessageBox.Show("Eroare de comunicare cu serverele centrale");
			}


			// This check runs after any download. Length is tested first, so empty ids never reach
			// Int32.Parse, and ids "" and "0" together give the error.
			if((punctenoi[0].Length == 0 || Int32.Parse(punctenoi[0])<=0) &&   (punctenoi[2].Length == 0 || Int32.Parse(punctenoi[2])<=0))
			{
				System.Windows.Forms.MessageBox.Show("Eroare de comunicare cu serverele centrale");
			}
		}

	}
}
