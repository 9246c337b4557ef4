/*
 * Manages per-day sheets for the Programe_centrale form: picking a day, loading its rows into
 * def_fp, saving, deleting, and turning a day into a dialog or a printable HTML page. Each day is
 * a tab-separated text file named by DateToStringMySQL of the date, kept under points/fp_centrale
 * in the current directory and mirrored on the server at pb[1] (when non-empty) and at
 * server_selnodex. Reads first try a download, then read whatever local copy exists. The
 * xpButton65 caption and date_fp.Enabled together record whether a day is loaded, and saving
 * depends on that state.
 */
using System;
using System.Windows.Forms;
using Joaqs.UI;
using System.Web;
using System.IO;
using System.Net;
using SELNODEX;
namespace SELNODEX
{
  public partial class Programe_centrale : Form
  {
      /// <summary>
      /// Toggles between loading a day ("Sel") and releasing it ("Alt"). The list is cleared on
      /// both paths, so releasing a day also empties the grid.
      /// </summary>
      private void xpButton65_Click(object sender, EventArgs e)
      {
        this.def_fp.Items.Clear();
        if (this.xpButton65.Text == "Sel")
        {
          // Locking the date picker marks the day as chosen; xpButton63 refuses to save while the
          // picker is enabled.
          this.date_fp.Enabled = false;
          this.xpButton65.Text = "Alt";
          // When the folder is missing, the else branch only creates it, so a day's first load
          // leaves the list empty and attempts no download.
          if (Directory.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale"))
          {
            WebClient client = new WebClient();
            try
            {
              // Download source: pb[1] when it is non-empty, otherwise server_selnodex. The local
              // file for the day is overwritten on success.
              if (this.pb[1].Length > 0)
                client.DownloadFile(this.pb[1] + "/central/upload/fp/" + this.parinte.DateToStringMySQL(this.date_fp.Value) + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale" + Path.DirectorySeparatorChar.ToString() + this.parinte.DateToStringMySQL(this.date_fp.Value) + ".txt");
              else
                client.DownloadFile(this.server_selnodex + "/central/upload/fp/" + this.parinte.DateToStringMySQL(this.date_fp.Value) + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale" + Path.DirectorySeparatorChar.ToString() + this.parinte.DateToStringMySQL(this.date_fp.Value) + ".txt");
            }
            catch
            {              
            }
            // Download errors are ignored above, so this reads the freshly downloaded file, an
            // older local copy, or nothing if neither exists.
            if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale" + Path.DirectorySeparatorChar.ToString() + this.parinte.DateToStringMySQL(this.date_fp.Value) + ".txt"))
            {
              StreamReader streamReader = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale" + Path.DirectorySeparatorChar.ToString() + this.parinte.DateToStringMySQL(this.date_fp.Value) + ".txt");
              string line;
              while ((line = streamReader.ReadLine()) != null)
              {
                // Each line is expected to hold at least five tab-separated fields; only the first
                // five become the row's columns, and extra fields are dropped.
                string[] strArray = line.Split(new char[1]
                {
                  '\t'
                });
                this.def_fp.Items.Add(new ListViewItem(new string[5]
                {
                  strArray[0],
                  strArray[1],
                  strArray[2],
                  strArray[3],
                  strArray[4]
                }));
              }
              streamReader.Close();
            }
          }
          else
            Directory.CreateDirectory(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale");
        }
        else
        {
          // Unlocking the picker and resetting it to today returns the form to the "no day chosen"
          // state.
          this.date_fp.Enabled = true;
          this.date_fp.Value = DateTime.Now;
          this.xpButton65.Text = "Sel";
        }

      }

      /// <summary>
      /// Caches the file of the program selected in progs_group as
      /// points/programe_centrale/&lt;selected text&gt;.txt. The cached file is what xpButton71
      /// later reads for each row of a day.
      /// </summary>
      private void progs_group_SelectedIndexChanged(object sender, EventArgs e)
      {
      WebClient webClient = new WebClient();
      // getidprog returns a four-part array: index 1 == "1" means pb[1] serves the program under
      // id index 0; index 3 == "1" means server_selnodex serves it under id index 2. pb[1] wins
      // when both are flagged.
      string[] strArray = this.getidprog(this.progs_group.Text);
      string progDir = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "programe_centrale";
      string progTarget = progDir + Path.DirectorySeparatorChar.ToString() + this.progs_group.Text + ".txt";
      // The target path is built from user-visible text, so the download goes ahead only when that
      // path resolves inside programe_centrale.
      bool targetInside = IsInsideFolder(progDir, progTarget);
      if (strArray[1] == "1")
      {
        if (targetInside)
          webClient.DownloadFile(this.pb[1] + "/central/upload/programe/" + strArray[0] + ".txt", progTarget);
      }
      else if (strArray[3] == "1")
      {
        if (targetInside)
          webClient.DownloadFile(this.server_selnodex + "/central/upload/programe/" + strArray[2] + ".txt", progTarget);
      }
      // Reports a failure when neither id is a positive number, e.g. ids "" and "0". This runs
      // whether or not a download happened above.
      if ((strArray[0].Length == 0 || int.Parse(strArray[0]) <= 0) && (strArray[2].Length == 0 || int.Parse(strArray[2]) <= 0))
        MessageBox.Show("Eroare de comunicare cu serverele centrale");

      }


      /// <summary>
      /// Writes the grid back to the day's file and uploads it. It requires a day to have been
      /// loaded with Sel first.
      /// </summary>
      private void xpButton63_Click(object sender, EventArgs e)
      {
        if (this.date_fp.Enabled)
        {
          int num = (int)MessageBox.Show("Nu ati ales nici o zi pentru a fi salvata (cu butonul Sel)");
        }
        else
        {
          // File.CreateText truncates any existing file, so the saved file holds exactly the rows
          // now in def_fp, in grid order.
          StreamWriter text = File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale" + Path.DirectorySeparatorChar.ToString() + this.parinte.DateToStringMySQL(this.date_fp.Value) + ".txt");
          try
          {
            for (int index = 0; index < this.def_fp.Items.Count; index++)
            {
              // Rows are written in the same five-field tab-separated layout that the loaders
              // split, so a save followed by a load round-trips the columns.
              text.WriteLine(this.def_fp.Items[index].SubItems[0].Text + "\t" + this.def_fp.Items[index].SubItems[1].Text + "\t" + this.def_fp.Items[index].SubItems[2].Text + "\t" + this.def_fp.Items[index].SubItems[3].Text + "\t" + this.def_fp.Items[index].SubItems[4].Text);
              text.Flush();
            }
            text.Close();
          }
          finally
          {
            if (text != null)
              text.Dispose();
          }
          // Unlike the download, which picks one server, the upload goes to pb[1] when it is set
          // and always to server_selnodex.
          if (this.pb[1].Length > 0)
          {
            string web_site = this.pb[1] + "/central/upload.php?updir=fp";
            string upload_file = this.parinte.DateToStringMySQL(this.date_fp.Value) + ".txt";
            string str2 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale";
            this.UploadFilesToRemoteUrl(web_site, upload_file, str2);
          }
          string web_site1 = this.server_selnodex + "/central/upload.php?updir=fp";
          string upload_file1 = this.parinte.DateToStringMySQL(this.date_fp.Value) + ".txt";
          string str5 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale";
          this.UploadFilesToRemoteUrl(web_site1, upload_file1, str5);
          int num3 = (int) MessageBox.Show("Ziua a fost salvata");
        }

      }

      /// <summary>
      /// Deletes the selected day after confirmation, removing it from the servers before removing
      /// the local file.
      /// </summary>
      private void xpButton64_Click(object sender, EventArgs e)
      {
        if (MessageBox.Show("Vreti intr-adevar sa stergeti aceasta zi?", "My Application", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
          return;
        // Without a local file the servers are not contacted at all, yet the form still resets and
        // reports the day as deleted.
        if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale" + Path.DirectorySeparatorChar.ToString() + this.parinte.DateToStringMySQL(this.date_fp.Value) + ".txt"))
        {
          string str = "";
          // The replies are joined as "SC:<reply>,SP:<reply>", with the SC part only when pb[1] is
          // set.
          if (this.pb[1].Length > 0)
            str = "SC:" + this.postPage(this.pb[1] + "/central/delfp.php", "fp=" + this.parinte.DateToStringMySQL(this.date_fp.Value));
          string input = str + ",SP:" + this.postPage(this.server_selnodex + "/central/delfp.php", "fp=" + this.parinte.DateToStringMySQL(this.date_fp.Value));
          // Finding "R:DA" anywhere in the combined text counts as success, so a positive reply
          // from either server is enough to delete the local copy.
          if (input.IndexOf("R:DA") >= 0)
            File.Delete(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale" + Path.DirectorySeparatorChar.ToString() + this.parinte.DateToStringMySQL(this.date_fp.Value) + ".txt");
          else
          {
            // On failure the local file and the selected day stay as they were.
            int num = (int) MessageBox.Show("Eroare de comunicare cu serverele centrale!");
            return;
          }
        }
        // These three steps mirror the "Alt" branch of xpButton65 and unlock the picker for a new
        // choice.
        this.date_fp.Value = DateTime.Now;
        this.xpButton65.Text = "Sel";
        this.date_fp.Enabled = true;
        int num1 = (int) MessageBox.Show("Ziua a fost stearsa");

      }

      /// <summary>
      /// Opens the rapfp_centrale dialog for the day in date_genfp, refreshing the local file by
      /// download first, as xpButton65 does for date_fp.
      /// </summary>
      private void xpButton69_Click(object sender, EventArgs e)
      {
        if (Directory.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale"))
        {
          WebClient client = new WebClient();
          try
          {
            if (this.pb[1].Length > 0)
              client.DownloadFile(this.pb[1] + "/central/upload/fp/" + this.parinte.DateToStringMySQL(this.date_genfp.Value) + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale" + Path.DirectorySeparatorChar.ToString() + this.parinte.DateToStringMySQL(this.date_genfp.Value) + ".txt");
            else
              client.DownloadFile(this.server_selnodex + "/central/upload/fp/" + this.parinte.DateToStringMySQL(this.date_genfp.Value) + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale" + Path.DirectorySeparatorChar.ToString() + this.parinte.DateToStringMySQL(this.date_genfp.Value) + ".txt");
          }
          catch
          {
          }
          // The fallback rules match xpButton65: a failed download still shows an existing local
          // copy.
          if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale" + Path.DirectorySeparatorChar.ToString() + this.parinte.DateToStringMySQL(this.date_genfp.Value) + ".txt"))
          {
            rapfp_centrale rapfpCentrale = new rapfp_centrale(this);
            // def_stat and def_progs are only cleared here; def_fp is the only list filled from
            // the day file.
            rapfpCentrale.def_fp.Items.Clear();
            rapfpCentrale.def_stat.Items.Clear();
            rapfpCentrale.def_progs.Items.Clear();
            // day receives the same date string that names the file, so the dialog can tell which
            // day it is showing.
            rapfpCentrale.day.Text = this.parinte.DateToStringMySQL(this.date_genfp.Value);
            StreamReader streamReader = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale" + Path.DirectorySeparatorChar.ToString() + this.parinte.DateToStringMySQL(this.date_genfp.Value) + ".txt");
            string line;
            while ((line = streamReader.ReadLine()) != null)
            {
              string[] strArray = line.Split(new char[1]
              {
                '\t'
              });
              rapfpCentrale.def_fp.Items.Add(new ListViewItem(new string[5]
              {
                strArray[0],
                strArray[1],
                strArray[2],
                strArray[3],
                strArray[4]
              }));
            }
            streamReader.Close();
            // ShowDialog blocks until the dialog closes; its result is not used.
            int num1 = (int) rapfpCentrale.ShowDialog();
          }
          else
          {
            int num = (int) MessageBox.Show("Nu exista foaie de parcurs definita pentru aceasta zi");
          }
        }
        else
        {
          // A missing folder is created so later downloads have a place to land, but this call
          // still reports that the day has no sheet.
          Directory.CreateDirectory(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale");
          int num1 = (int) MessageBox.Show("Nu exista foaie de parcurs definita pentru aceasta zi");
        }

      }

      /// <summary>
      /// Builds an HTML page for the day in date_genfp and shows it in the help form. Each day row
      /// starts a new printed page followed by a table of the program's entries.
      /// </summary>
      private void xpButton71_Click(object sender, EventArgs e)
      {
        if (Directory.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale"))
        {
          WebClient client = new WebClient();
          try
          {
            if (this.pb[1].Length > 0)
              client.DownloadFile(this.pb[1] + "/central/upload/fp/" + this.parinte.DateToStringMySQL(this.date_genfp.Value) + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale" + Path.DirectorySeparatorChar.ToString() + this.parinte.DateToStringMySQL(this.date_genfp.Value) + ".txt");
            else
              client.DownloadFile(this.server_selnodex + "/central/upload/fp/" + this.parinte.DateToStringMySQL(this.date_genfp.Value) + ".txt", Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale" + Path.DirectorySeparatorChar.ToString() + this.parinte.DateToStringMySQL(this.date_genfp.Value) + ".txt");
          }
          catch
          {
          }
          if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale" + Path.DirectorySeparatorChar.ToString() + this.parinte.DateToStringMySQL(this.date_genfp.Value) + ".txt"))
          {
            string s1 = this.parinte.DateToStringMySQL(this.date_genfp.Value);
            // The temp folder must already exist; no code in this group creates it. Each run
            // overwrites the same programare_programe.html.
            StreamWriter text = File.CreateText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "programare_programe.html");
            try
            {
              // setpagelang turns each label key into text for the language chosen by
              // index_limbaj; the heading shows the title twice around nothing but the date.
              text.Write("<html><head><title>" + this.setpagelang("Programare", this.index_limbaj) + "</title></head><body><br><br><br><center>" + this.setpagelang("Programare", this.index_limbaj) + "<br>" + s1 + "</center>");
              text.Flush();
              StreamReader streamReader = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale" + Path.DirectorySeparatorChar.ToString() + s1 + ".txt");
              string line;
              while ((line = streamReader.ReadLine()) != null)
              {
                string[] strArray = line.Split(new char[1]
                {
                  '\t'
                });
                // Day row fields map as: 0 program name (also the cache file name), 1 after
                // "Masina", 2 after "Geofencing", 3 and 4 as the two ends of "Interval orar".
                // page-break-before starts each program on a new printed page.
                text.Write("<p style=\"text-align: 'center'; font: '16pt'; courier; color: 'blue';page-break-before: always\">" + this.setpagelang("Program", this.index_limbaj) + ": " + strArray[0] + " " + this.setpagelang("din", this.index_limbaj) + " " + s1 + "</p>" + this.setpagelang("Masina", this.index_limbaj) + ": " + strArray[1] + "<br>" + this.setpagelang("Geofencing", this.index_limbaj) + ": " + strArray[2] + "<br>" + this.setpagelang("Interval orar", this.index_limbaj) + ": " + strArray[3] + " <-> " + strArray[4] + "<br><table border='1' cellspacing='0' cellpadding='0'><tr><th>" + this.setpagelang("Obiectiv", this.index_limbaj) + "</th><th>" + this.setpagelang("Adresa", this.index_limbaj) + "</th><th>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + this.setpagelang("Actiune", this.index_limbaj) + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</th><th>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + this.setpagelang("Observatii", this.index_limbaj) + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</th></tr>");
                text.Flush();
                string progDir = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "programe_centrale";
                string progFile = progDir + Path.DirectorySeparatorChar.ToString() + strArray[0] + ".txt";
                // Programs never cached by progs_group, or names that resolve outside
                // programe_centrale, get an empty table with only its header row.
                if (IsInsideFolder(progDir, progFile) && File.Exists(progFile))
                {
                  StreamReader streamReader1 = File.OpenText(progFile);
                  string line1;
                  while ((line1 = streamReader1.ReadLine()) != null)
                  {
                    string[] strArray1 = line1.Split(new char[1]
                    {
                      '\t'
                    });
                    // From each program line only fields 0 and 2 are printed; the last two columns
                    // stay blank for hand-written entries on the printout.
                    text.Write("<tr><td><p style=\"text-align: 'left'; font: '10pt'; courier; color: 'red'\">" + strArray1[0] + "</p></td><td><p style=\"text-align: 'left'; font: '10pt'; courier; color: 'green'\">" + strArray1[2] + "</p></td><td>&nbsp;</td><td>&nbsp;</td></tr>");
                    text.Flush();
                  }
                  streamReader1.Close();
                }
                // The table is closed even when no program file was read, keeping the page
                // well-formed for the next row.
                text.Write("</table>");
                text.Flush();
              }
              streamReader.Close();
              text.Write("</body></html>");
              text.Flush();
              text.Close();
            }
            finally
            {
              if (text != null)
                text.Dispose();
            }
            string str3 = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "temp" + Path.DirectorySeparatorChar.ToString() + "programare_programe.html";
            // help is constructed with two nulls and reused only as a viewer: its two buttons are
            // hidden and webView21 loads the generated file through a file URI.
            help helpForm = new help(null, null);
            helpForm.webView21.Source = new Uri(str3);
            helpForm.xpButton1.Visible = false;
            helpForm.xpButton2.Visible = false;
            helpForm.Show();
          }
          else
          {
            int num = (int) MessageBox.Show("Nu exista foaie de parcurs definita pentru aceasta zi");
          }
        }
        else
        {
          Directory.CreateDirectory(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar.ToString() + "points" + Path.DirectorySeparatorChar.ToString() + "fp_centrale");
          int num1 = (int) MessageBox.Show("Nu exista foaie de parcurs definita pentru aceasta zi");
        }

      }

      /// <summary>
      /// Checks that path, once resolved, lies inside folder, case-insensitively. Example: folder
      /// "C:\a\points\programe_centrale" gives base "C:\a\points\programe_centrale\";
      /// "...\programe_centrale\X.txt" passes, while "...\programe_centrale\..\X.txt" resolves to
      /// "C:\a\points\X.txt" and fails.
      /// </summary>
      private static bool IsInsideFolder(string folder, string path)
      {
        // Trimming then re-adding one separator makes the base end in exactly one separator, so a
        // sibling such as "programe_centrale2" cannot pass by sharing the prefix.
        string baseDir = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar.ToString();
        return Path.GetFullPath(path).StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
      }

  }
}
