/*
 * Handles text commands from the host map page, each made of a keyword and an argument joined by
 * ';', and turns them into map overlays, HTML reports or a point-entry dialog for the owning
 * Form1. Track commands walk the per-day sample files under date/<year>/<month>/<day>, filter the
 * samples by time and by coordinate bounds, and thin or classify them with a small anchor state
 * machine before passing an XML string to the owner's runjava2. Report commands fetch the vehicle
 * list from a voiture.php page, write temp/raport.html and open it in a Form_ie. All state is
 * either local to one call or lives on the owner and is reached through myOwner_F1, which the
 * constructor must supply.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;


namespace SELNODEX
{
	/// <summary>
	/// Implements IPopulateWindow_F1, so a single PopulateWindow entry point receives every command
	/// string. The class keeps no state between calls other than the owner reference; each command
	/// rebuilds its accumulators from scratch.
	/// </summary>
	public class PopulateClass_F1 : IPopulateWindow_F1
	{
		
		/// <summary>
		/// Owner form through which every handler reads settings (abatere_limita,
		/// stationare_limita, factor_distanta, index_limbaj), calls helpers and controls
		/// (container, container2), and writes argumente_vizualizare. It is set once in the
		/// constructor and never reassigned.
		/// </summary>
		private Form1 myOwner_F1;

		/// <summary>
		/// Only stores the owner; a null owner is accepted here and fails later at the first member
		/// access inside PopulateWindow.
		/// </summary>
		public PopulateClass_F1(Form1 ownerForm)
		{
			this.myOwner_F1 = ownerForm;
		}

		#region Implementation of IPopulateWindow_F1
		/// <summary>
		/// Dispatches on the lower-cased text before the first ';' to one of six handlers: pozitie,
		/// doartraseu, traseu, captura, raport_io and raport. The checks are separate ifs, but the
		/// keywords differ, so at most one handler runs; an unknown keyword runs none and only
		/// reaches the final Invalidate.
		/// </summary>
		public void PopulateWindow(string mesaj)
		{
            // v1[0] is the keyword and v1[1] its argument list. Every handler except pozitie reads
            // v1[1], so a message without ';' throws IndexOutOfRangeException there.
            string[] v1 = (mesaj).Split(';');
            // The comparison is case-insensitive because of ToLower, so "Pozitie" and "POZITIE"
            // behave the same.
            if (v1[0].ToLower() == "pozitie")
            {
                // Needs no argument; it only forwards the fixed name "undee" with an empty string
                // to the owner's runjava2.
                myOwner_F1.runjava2("undee", "");
            }
            // Builds a thinned single-vehicle path: the argument is "start,end,vehicle" and the
            // result is a list of Firma0 lat/lon points handed to runjava2 under "traseu_local".
            if (v1[0].ToLower() == "doartraseu")
            {
                // Start and end times arrive with '~' for the space and '_' for ':', so
                // "D~08_30_00" becomes "D 08:30:00" before parsing; v25[2] is the vehicle
                // identifier.
                string[] v25 = (v1[1]).Split(',');
                // Saved on the owner in the same "start;end;vehicle" form, with the time
                // separators already restored, so the owner can reuse the current query.
                myOwner_F1.argumente_vizualizare = v25[0].Replace("~", " ").Replace("_", ":") + ";" + v25[1].Replace("~", " ").Replace("_", ":") + ";" + v25[2];
                // DateTime.Parse follows the current culture, so the date part must be in a form
                // that culture accepts; a malformed value throws FormatException, which no handler
                // code here catches.
                System.DateTime dt1 = DateTime.Parse(v25[0].Replace("~", " ").Replace("_", ":"));
                System.DateTime dt2 = DateTime.Parse(v25[1].Replace("~", " ").Replace("_", ":"));
                // Fixed reference moment; every sample time is turned into seconds elapsed since
                // dt00 so that durations become plain subtractions of doubles.
                System.DateTime dt00 = new DateTime(2004, 1, 1, 0, 0, 0);
                // Bounds applied to the raw integer coordinate fields 2 and 3 of each sample row;
                // a row whose fields fall outside them is skipped.
                double minX = -90000000;
                double maxX = 90000000;
                double minY = -180000000;
                double maxY = 180000000;
                string v30 = v25[2];
                string v24 = "<Data><Firme>";
                System.DateTime index1 = default(System.DateTime);
                // index1 walks the days of the range one by one; it keeps the time of day of dt1,
                // but only its date part is used for paths and parsing.
                index1 = dt1;
                TimeSpan ts1 = dt2.Subtract(dt1);
                // Length of the requested range in seconds. When it is 900 or less the idle and
                // merge branches below are disabled, so every matching sample becomes an output
                // point.
                double d1 = ts1.TotalSeconds;

                // State of the thinning machine: 0 means no anchor yet, 1 means only the first
                // anchor (lastx, lasty) is set, 2 means the second anchor (lastx2, lasty2) is set
                // too.
                int k = 0;

                // First anchor: the earliest point not yet written out. The -1 values are
                // placeholders that are always overwritten in case 0 before they are read.
                double lastx = -1;
                double lasty = -1;

                string lastday = "";
                string lasttime = "";

                double timestart = 0;
                double len = 0;
                double status = 0;
                double idle = 0;

                // Second anchor: the newest point accepted onto the straight run that starts at
                // the first anchor; it keeps being replaced while new samples stay on that line.
                double lastx2 = -1;
                double lasty2 = -1;

                string lastday2 = "";
                string lasttime2 = "";

                double timestart2 = 0;
                double len2 = 0;
                double status2 = 0;
                double idle2 = 0;

                // Visits every calendar day whose midnight is not after dt2. For example, with dt1
                // at 22:00 on day D and dt2 at 02:00 on day D+1, days D and D+1 are read and the
                // loop ends at D+2.
                while (DateTime.Parse(myOwner_F1.DateToStringMySQL(index1) + " 00:00:00") <= dt2)
                {
                    

                    // Day folders are named without zero padding (Year, Month and Day through
                    // ToString), so month three is "3"; days without a folder or a file are
                    // skipped silently.
                    if (System.IO.Directory.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date" + System.IO.Path.DirectorySeparatorChar + index1.Year.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Month.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Day.ToString()))
                    {
                        // The file name is the vehicle identifier with dashes removed and
                        // lower-cased, so "AB-12-XYZ" is looked up as "ab12xyz.txt".
                        if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date" + System.IO.Path.DirectorySeparatorChar + index1.Year.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Month.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Day.ToString() + System.IO.Path.DirectorySeparatorChar + v30.Replace("-", "").ToLower() + ".txt"))
                        {
                            System.IO.StreamReader sr1 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date" + System.IO.Path.DirectorySeparatorChar + index1.Year.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Month.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Day.ToString() + System.IO.Path.DirectorySeparatorChar + v30.Replace("-", "").ToLower() + ".txt");
                            string stringline;
                            // Rows are read in file order, which the state machine treats as time
                            // order; nothing here sorts them.
                            while ((stringline = sr1.ReadLine()) != null)
                            {
                                // Tab-separated row: field 1 is the time of day, fields 2 and 3
                                // are coordinates, field 4 is the value written out as speed, and
                                // field 5 is a status that may carry a '~' suffix.
                                string[] v23 = stringline.Split('\t');
                                // The time of day is joined to the date of the file being read and
                                // must lie within dt1..dt2 inclusive; the && chain short-circuits,
                                // so int.Parse on the coordinates only runs for rows inside the
                                // time range and throws FormatException if a coordinate is not an
                                // integer.
                                if (DateTime.Parse(myOwner_F1.DateToStringMySQL(index1) + " " + v23[1]) >= dt1 &&
                                    DateTime.Parse(myOwner_F1.DateToStringMySQL(index1) + " " + v23[1]) <= dt2 &&
                                    minX <= int.Parse(v23[2]) &&
                                    maxX >= int.Parse(v23[2]) &&
                                    minY <= int.Parse(v23[3]) &&
                                    maxY >= int.Parse(v23[3]))
                                {
                                    switch (k)
                                    {
                                        // The first matching row sets the first anchor and moves
                                        // the machine to state 1; nothing is emitted yet.
                                        case 0:
                                            lastx = myOwner_F1.ll_s(v23[2]);
                                            lasty = myOwner_F1.ll_s(v23[3]);
                                            lastday = myOwner_F1.DateToStringMySQL(index1);
                                            lasttime = v23[1];
                                            TimeSpan tsf1 = DateTime.Parse(myOwner_F1.DateToStringMySQL(index1) + " " + v23[1]).Subtract(dt00);
                                            timestart = tsf1.TotalSeconds;
                                            len = double.Parse(v23[4]);
                                            // Only the part before '~' is parsed, so "12~x" yields
                                            // 12; a '~' at position 0 gives IndexOf 0, which fails
                                            // the > 0 test, and the whole string is parsed
                                            // instead.
                                            status = v23[5].IndexOf("~") > 0 ? double.Parse(v23[5].Substring(0, v23[5].IndexOf("~"))) : double.Parse(v23[5]);
                                            idle = 0;
                                            k = 1;
                                            break;
                                        // Second matching row: either extends the time stopped at
                                        // the first anchor or becomes the second anchor.
                                        case 1:
                                            double tu1 = myOwner_F1.ll_s(v23[2]);
                                            double tu2 = myOwner_F1.ll_s(v23[3]);
                                            string tu3 = myOwner_F1.DateToStringMySQL(index1);
                                            string tu4 = v23[1];
                                            TimeSpan tsf2 = DateTime.Parse(myOwner_F1.DateToStringMySQL(index1) + " " + v23[1]).Subtract(dt00);
                                            double tu6 = tsf2.TotalSeconds;
                                            double tu8 = double.Parse(v23[4]);
                                            double tu72 = v23[5].IndexOf("~") > 0 ? double.Parse(v23[5].Substring(0, v23[5].IndexOf("~"))) : double.Parse(v23[5]);
                                            // A zero speed on a range longer than 900 s counts as
                                            // standing at the first anchor: idle becomes the
                                            // seconds from the first anchor to this row, and the
                                            // row is not kept as a point.
                                            if (tu8 == 0 && d1 > 900)
                                            {
                                                idle = tu6 - timestart;
                                            }
                                            else
                                            {
                                                // A moving row, or any row on a short range, becomes
                                                // the second anchor and fixes the direction of the
                                                // current straight run.
                                                lastx2 = tu1;
                                                lasty2 = tu2;

                                                lastday2 = tu3;
                                                lasttime2 = tu4;

                                                timestart2 = tu6;
                                                len2 = tu8;
                                                status2 = tu72;

                                                k = 2;
                                            }
                                            break;
                                        // From the third row on, each new row is tested against
                                        // the line through the two anchors to decide whether it
                                        // only extends that run or starts a new segment.
                                        case 2:
                                            double t1 = myOwner_F1.ll_s(v23[2]);
                                            double t2 = myOwner_F1.ll_s(v23[3]);
                                            string t3 = myOwner_F1.DateToStringMySQL(index1);
                                            string t4 = v23[1];
                                            TimeSpan tsf3 = DateTime.Parse(myOwner_F1.DateToStringMySQL(index1) + " " + v23[1]).Subtract(dt00);
                                            double t6 = tsf3.TotalSeconds;
                                            double t8 = double.Parse(v23[4]);
                                            double t7 = v23[5].IndexOf("~") > 0 ? double.Parse(v23[5].Substring(0, v23[5].IndexOf("~"))) : double.Parse(v23[5]);
                                            if (t8 == 0 && d1 > 900)
                                            {
                                                idle2 = t6 - timestart2;
                                            }
                                            else
                                            {
                                                // Coefficients of the line aa*x + bb*y + cc = 0
                                                // through both anchors; substituting (lastx, lasty)
                                                // gives zero, which confirms the form.
                                                double aa = lasty2 - lasty;
                                                double bb = -(lastx2 - lastx);
                                                double cc = lasty * (lastx2 - lastx) - lastx * (lasty2 - lasty);

                                                // distp is the perpendicular distance from the new
                                                // point to the anchor line, and dista the straight
                                                // distance from the first anchor. If both anchors
                                                // coincide, aa and bb are zero, distp becomes NaN,
                                                // the merge test below fails and the else branch
                                                // runs.
                                                double distp = Math.Abs(aa * t1 + bb * t2 + cc) / (Math.Sqrt(aa * aa + bb * bb));
                                                double dista = Math.Sqrt((t1 - lastx) * (t1 - lastx) + (t2 - lasty) * (t2 - lasty));
                                                // distg is the distance along the line from the
                                                // first anchor to the new point's projection.
                                                // Example: anchors (0,0) and (10,0), new point
                                                // (15,1): distp = 1, dista = sqrt(226), distg = 15,
                                                // which exceeds the anchor spacing of 10.
                                                double distg = Math.Sqrt(dista * dista - distp * distp);

                                                // The row merges into the current run only if it is
                                                // close enough to the line, the second anchor has
                                                // not stood longer than stationare_limita, the row
                                                // lies farther along the line than the second anchor
                                                // and the range exceeds 900 s.
                                                if (distp <= myOwner_F1.abatere_limita &&
                                                    idle2 <= myOwner_F1.stationare_limita &&
                                                    Math.Sqrt(aa * aa + bb * bb) < distg &&
                                                    d1 > 900)
                                                {
                                                    // Merging just moves the second anchor forward onto
                                                    // the new row and clears its idle time, so a
                                                    // straight stretch shrinks to its two end points.
                                                    lastx2 = t1;
                                                    lasty2 = t2;

                                                    lastday2 = t3;
                                                    lasttime2 = t4;

                                                    timestart2 = t6;
                                                    len2 = t8;
                                                    status2 = t7;
                                                    idle2 = 0;

                                                }
                                                else
                                                {
                                                    // The run is broken, so the first anchor is written
                                                    // out; only its coordinates are emitted, and they
                                                    // are formatted with the current culture through
                                                    // ToString.
                                                    v24 = v24 + "<Firma0><lat>" + lastx.ToString() + "</lat><lon>" + lasty.ToString() + "</lon></Firma0>";

                                                    // The second anchor becomes the new first anchor and
                                                    // the current row the new second anchor, keeping the
                                                    // machine in state 2.
                                                    lastx = lastx2;
                                                    lasty = lasty2;
                                                    lastday = lastday2;
                                                    lasttime = lasttime2;
                                                    timestart = timestart2;
                                                    idle = idle2;

                                                    len = len2;
                                                    status = status2;

                                                    lastx2 = t1;
                                                    lasty2 = t2;

                                                    lastday2 = t3;
                                                    lasttime2 = t4;

                                                    timestart2 = t6;
                                                    len2 = t8;
                                                    status2 = t7;
                                                    idle2 = 0;

                                                }
                                            }

                                            break;
                                    }

                                }

                            }
                            // Closed after the last row; a parse exception thrown inside the loop
                            // leaves the reader open.
                            sr1.Close();
                        }
                    }

                    // AddDays keeps the time of day, which the loop condition ignores by
                    // formatting only the date.
                    index1 = index1.AddDays(1);
                }

                // Pending anchors are flushed at the end: state 1 has one unwritten point, state 2
                // has two, and state 0 means no row matched, giving an empty Firme list.
                if (k == 1)
                {
                    v24 += "<Firma0><lat>" + lastx.ToString() + "</lat><lon>" + lasty.ToString() + "</lon></Firma0>";
                }
                if (k == 2)
                {
                    v24 += "<Firma0><lat>" + lastx.ToString() + "</lat><lon>" + lasty.ToString() + "</lon></Firma0>";
                    v24 += "<Firma0><lat>" + lastx2.ToString() + "</lat><lon>" + lasty2.ToString() + "</lon></Firma0>";
                }
                // The wrapper pairs with the opening "<Data><Firme>" so the string sent to
                // runjava2 is always a complete element, even when empty.
                v24 += "</Firme></Data>";

                // Only the call to runjava2 is guarded; its exception is shown as "Error 103."
                // with the full exception text.
                try
                {
                    myOwner_F1.runjava2("traseu_local", v24);
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Error 103.\r\n" + exc.ToString());
                }
            }
            // Builds classified track points for one or more vehicles: argument fields are start,
            // end, host, group, subgroup, vehicle number and user, and the result is passed to
            // runjava2 as "search_local".
            if (v1[0].ToLower() == "traseu")
            {
                // The same '~' and '_' substitutions as in doartraseu turn the encoded start and
                // end into parseable times.
                string[] v25 = v1[1].Split(',');

                // Stored in the same "start;end;vehicle" layout as the doartraseu handler, taking
                // the vehicle from field 5.
                myOwner_F1.argumente_vizualizare = v25[0].Replace("~", " ").Replace("_", ":") + ";" + v25[1].Replace("~", " ").Replace("_", ":") + ";" + v25[5];

                System.DateTime dt1 = DateTime.Parse(v25[0].Replace("~", " ").Replace("_", ":"));
                System.DateTime dt2 = DateTime.Parse(v25[1].Replace("~", " ").Replace("_", ":"));
                System.DateTime dt00 = new DateTime(2004, 1, 1, 0, 0, 0);
                double minX = -90000000;
                double maxX = 90000000;
                double minY = -180000000;
                double maxY = 180000000;

                // v26 is the user, v27 the group, v28 the subgroup and v30 the vehicle number; all
                // four are placed into the query string unchanged.
                string v26 = v25[6];
                string v27 = v25[3];
                string v28 = v25[4];
                string v30 = v25[5];
                // Count of matching rows for the requested vehicle; the large default keeps line
                // merging enabled whenever the count below is not taken.
                int esteikax = 100000;

                // The count is taken only for a vehicle number longer than one character and a
                // range within one calendar day.
                if (v30.Length > 1 && myOwner_F1.DateToStringMySQL(dt1) == myOwner_F1.DateToStringMySQL(dt2))
                {
                    if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date" + System.IO.Path.DirectorySeparatorChar + dt1.Year.ToString() + System.IO.Path.DirectorySeparatorChar + dt1.Month.ToString() + System.IO.Path.DirectorySeparatorChar + dt1.Day.ToString() + System.IO.Path.DirectorySeparatorChar + v30.Replace("-", "").ToLower() + ".txt"))
                    {
                        // The file exists, so the default is dropped and esteikax becomes the
                        // number of rows passing the same time and bounds filter; fewer than 1501
                        // rows later disables merging.
                        esteikax = 0;

                        System.IO.StreamReader sr2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date" + System.IO.Path.DirectorySeparatorChar + dt1.Year.ToString() + System.IO.Path.DirectorySeparatorChar + dt1.Month.ToString() + System.IO.Path.DirectorySeparatorChar + dt1.Day.ToString() + System.IO.Path.DirectorySeparatorChar + v30.Replace("-", "").ToLower() + ".txt");
                        string stringline;
                        while ((stringline = sr2.ReadLine()) != null)
                        {
                            string[] v23 = stringline.Split('\t');
                            if (DateTime.Parse(myOwner_F1.DateToStringMySQL(dt1) + " " + v23[1]) >= dt1 &&
                                DateTime.Parse(myOwner_F1.DateToStringMySQL(dt1) + " " + v23[1]) <= dt2 &&
                                minX <= int.Parse(v23[2]) &&
                                maxX >= int.Parse(v23[2]) &&
                                minY <= int.Parse(v23[3]) &&
                                maxY >= int.Parse(v23[3]))
                            {
                                // Each row that passes the filter adds one; rows outside the range
                                // or bounds are not counted.
                                esteikax++;
                            }

                        }
                        sr2.Close();
                    }
                }
                
                // Downloads the vehicle list for the query from the voiture.php page on host
                // v25[2] into temp/masini.txt; a network failure throws WebException, which
                // nothing in this handler catches.
                System.Net.WebClient wcGSM = new System.Net.WebClient();
                wcGSM.DownloadFile("http://" + v25[2] + "/gps/voiture.php?Id_user=" + v26 + "&Id_grup=" + v27 + "&Id_subgrup=" + v28 + "&nr_masina=" + v30, System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "masini.txt");
                // The file is loaded as plain text into the owner's container2 control, and its
                // Text property is used as the string to parse.
                myOwner_F1.container2.LoadFile(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "masini.txt", RichTextBoxStreamType.PlainText);
                // Keeps only what lies between "<body>" and "</body>"; if "<body>" is missing,
                // IndexOf returns -1 and the +6 makes parsing start at character 5 instead.
                string whatIdidnow = myOwner_F1.container2.Text.Substring(myOwner_F1.container2.Text.IndexOf("<body>") + 6);
                whatIdidnow = whatIdidnow.Substring(0, whatIdidnow.IndexOf("</body>")).Replace("<>", "\t").Replace("<br>", "\n");
                // After "<>" becomes a tab and "<br>" a newline, each line reads "name\tid"; a
                // list ending in "<br>" leaves an empty last element.
                string[] whatIdidday = whatIdidnow.Split('\n');

                string v24 = "<Data><Firme>";

                // Each vehicle line runs the full state machine from scratch; all points for every
                // vehicle go into the one v24 string.
                for (int masini = 0; masini < whatIdidday.Length; masini++)
                {
                    // Every accumulator is reset per vehicle, so no anchor or idle time carries
                    // over from the previous vehicle.
                    System.DateTime index1 = default(System.DateTime);
                    index1 = dt1;
                    TimeSpan ts1 = dt2.Subtract(dt1);
                    double d1 = ts1.TotalSeconds;

                    int k = 0;

                    double lastx = -1;
                    double lasty = -1;

                    string lastday = "";
                    string lasttime = "";

                    double timestart = 0;
                    double len = 0;
                    double status = 0;
                    double idle = 0;

                    double lastx2 = -1;
                    double lasty2 = -1;

                    string lastday2 = "";
                    string lasttime2 = "";

                    double timestart2 = 0;
                    double len2 = 0;
                    double status2 = 0;
                    double idle2 = 0;

                    while (DateTime.Parse(myOwner_F1.DateToStringMySQL(index1) + " 00:00:00") <= dt2)
                    {
                        

                        if (System.IO.Directory.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date" + System.IO.Path.DirectorySeparatorChar + index1.Year.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Month.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Day.ToString()))
                        {
                            // The file name is the text after the tab; for the empty last element
                            // IndexOf gives -1, Substring(0) gives "", and only a file literally
                            // named ".txt" would be read.
                            if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date" + System.IO.Path.DirectorySeparatorChar + index1.Year.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Month.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Day.ToString() + System.IO.Path.DirectorySeparatorChar + whatIdidday[masini].Substring(whatIdidday[masini].IndexOf('\t') + 1) + ".txt"))
                            {
                                System.IO.StreamReader sr2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date" + System.IO.Path.DirectorySeparatorChar + index1.Year.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Month.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Day.ToString() + System.IO.Path.DirectorySeparatorChar + whatIdidday[masini].Substring(whatIdidday[masini].IndexOf('\t') + 1) + ".txt");
                                string stringline;
                                while ((stringline = sr2.ReadLine()) != null)
                                {
                                    string[] v23 = stringline.Split('\t');
                                    if (DateTime.Parse(myOwner_F1.DateToStringMySQL(index1) + " " + v23[1]) >= dt1 &&
                                        DateTime.Parse(myOwner_F1.DateToStringMySQL(index1) + " " + v23[1]) <= dt2 &&
                                        minX <= int.Parse(v23[2]) &&
                                        maxX >= int.Parse(v23[2]) &&
                                        minY <= int.Parse(v23[3]) &&
                                        maxY >= int.Parse(v23[3]))
                                    {
                                        // Same three-state thinning as doartraseu, except that
                                        // merging also requires esteikax > 1500 and emitted points
                                        // carry time, speed, idle, name, day and time fields.
                                        switch (k)
                                        {
                                            case 0:
                                                lastx = myOwner_F1.ll_s(v23[2]);
                                                lasty = myOwner_F1.ll_s(v23[3]);
                                                lastday = myOwner_F1.DateToStringMySQL(index1);
                                                lasttime = v23[1];
                                                TimeSpan tsf1 = DateTime.Parse(myOwner_F1.DateToStringMySQL(index1) + " " + v23[1]).Subtract(dt00);
                                                timestart = tsf1.TotalSeconds;
                                                len = double.Parse(v23[4]);
                                                status = v23[5].IndexOf("~") > 0 ? double.Parse(v23[5].Substring(0, v23[5].IndexOf("~"))) : double.Parse(v23[5]);
                                                idle = 0;
                                                k = 1;
                                                break;
                                            case 1:
                                                double tu1 = myOwner_F1.ll_s(v23[2]);
                                                double tu2 = myOwner_F1.ll_s(v23[3]);
                                                string tu3 = myOwner_F1.DateToStringMySQL(index1);
                                                string tu4 = v23[1];
                                                TimeSpan tsf2 = DateTime.Parse(myOwner_F1.DateToStringMySQL(index1) + " " + v23[1]).Subtract(dt00);
                                                double tu6 = tsf2.TotalSeconds;
                                                double tu8 = double.Parse(v23[4]);
                                                double tu72 = v23[5].IndexOf("~") > 0 ? double.Parse(v23[5].Substring(0, v23[5].IndexOf("~"))) : double.Parse(v23[5]);
                                                // As before, a zero speed on a range over 900 s only
                                                // adds standing time at the first anchor and drops
                                                // the row as a point.
                                                if (tu8 == 0 && d1 > 900)
                                                {
                                                    idle = tu6 - timestart;
                                                }
                                                else
                                                {
                                                    lastx2 = tu1;
                                                    lasty2 = tu2;

                                                    lastday2 = tu3;
                                                    lasttime2 = tu4;

                                                    timestart2 = tu6;
                                                    len2 = tu8;
                                                    status2 = tu72;

                                                    k = 2;
                                                }
                                                break;
                                            case 2:
                                                double t1 = myOwner_F1.ll_s(v23[2]);
                                                double t2 = myOwner_F1.ll_s(v23[3]);
                                                string t3 = myOwner_F1.DateToStringMySQL(index1);
                                                string t4 = v23[1];
                                                TimeSpan tsf3 = DateTime.Parse(myOwner_F1.DateToStringMySQL(index1) + " " + v23[1]).Subtract(dt00);
                                                double t6 = tsf3.TotalSeconds;
                                                double t8 = double.Parse(v23[4]);
                                                double t7 = v23[5].IndexOf("~") > 0 ? double.Parse(v23[5].Substring(0, v23[5].IndexOf("~"))) : double.Parse(v23[5]);
                                                if (t8 == 0 && d1 > 900)
                                                {
                                                    idle2 = t6 - timestart2;
                                                }
                                                else
                                                {
                                                    double aa = lasty2 - lasty;
                                                    double bb = -(lastx2 - lastx);
                                                    double cc = lasty * (lastx2 - lastx) - lastx * (lasty2 - lasty);

                                                    double distp = Math.Abs(aa * t1 + bb * t2 + cc) / (Math.Sqrt(aa * aa + bb * bb));
                                                    double dista = Math.Sqrt((t1 - lastx) * (t1 - lastx) + (t2 - lasty) * (t2 - lasty));
                                                    double distg = Math.Sqrt(dista * dista - distp * distp);

                                                    // The extra esteikax test means a single-day request
                                                    // with 1500 or fewer matching rows writes every row
                                                    // as a point instead of merging straight runs.
                                                    if (distp <= myOwner_F1.abatere_limita &&
                                                        idle2 <= myOwner_F1.stationare_limita &&
                                                        Math.Sqrt(aa * aa + bb * bb) < distg &&
                                                        d1 > 900 &&
                                                        esteikax > 1500)
                                                    {


                                                        lastx2 = t1;
                                                        lasty2 = t2;

                                                        lastday2 = t3;
                                                        lasttime2 = t4;

                                                        timestart2 = t6;
                                                        len2 = t8;
                                                        status2 = t7;
                                                        idle2 = 0;

                                                    }
                                                    else
                                                    {
                                                        // Choice of tag when the first anchor is written:
                                                        // Firma5 if it stood longer than stationare_limita,
                                                        // Firma6 if it stood a shorter non-zero time, Firma4
                                                        // if it did not stand (idle zero).
                                                        if (idle > 0)
                                                        {
                                                            // Example with stationare_limita 300: idle 420 gives
                                                            // Firma5, idle 120 gives Firma6, and idle 0 falls
                                                            // through to Firma4 below.
                                                            if (idle > myOwner_F1.stationare_limita)
                                                            {
                                                                // Standing points report speed 0 and the standing
                                                                // time as durata; X and Y are always written as 0
                                                                // and the name comes from the text before the tab.
                                                                v24 = v24 + "<Firma5><time>" + timestart.ToString() + "</time><viteza>0</viteza><durata>" + idle.ToString() + "</durata><Nume>" + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')) + "</Nume><zi>" + lastday.ToString() + "</zi><ora>" + lasttime.ToString() + "</ora><X>0</X><Y>0</Y><lat>" + lastx.ToString() + "</lat><lon>" + lasty.ToString() + "</lon></Firma5>";
                                                            }
                                                            else
                                                            {
                                                                v24 = v24 + "<Firma6><time>" + timestart.ToString() + "</time><viteza>0</viteza><durata>" + idle.ToString() + "</durata><Nume>" + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')) + "</Nume><zi>" + lastday.ToString() + "</zi><ora>" + lasttime.ToString() + "</ora><X>0</X><Y>0</Y><lat>" + lastx.ToString() + "</lat><lon>" + lasty.ToString() + "</lon></Firma6>";
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Moving points report the row's speed field as
                                                            // viteza and an idle of 0 as durata.
                                                            v24 = v24 + "<Firma4><time>" + timestart.ToString() + "</time><viteza>" + len.ToString() + "</viteza><durata>" + idle.ToString() + "</durata><Nume>" + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')) + "</Nume><zi>" + lastday.ToString() + "</zi><ora>" + lasttime.ToString() + "</ora><X>0</X><Y>0</Y><lat>" + lastx.ToString() + "</lat><lon>" + lasty.ToString() + "</lon></Firma4>";
                                                        }

                                                        // Same shift as in doartraseu: the second anchor
                                                        // moves to the first, the current row becomes the
                                                        // second anchor, and idle2 restarts at 0.
                                                        lastx = lastx2;
                                                        lasty = lasty2;
                                                        lastday = lastday2;
                                                        lasttime = lasttime2;
                                                        timestart = timestart2;
                                                        idle = idle2;

                                                        len = len2;
                                                        status = status2;

                                                        lastx2 = t1;
                                                        lasty2 = t2;

                                                        lastday2 = t3;
                                                        lasttime2 = t4;

                                                        timestart2 = t6;
                                                        len2 = t8;
                                                        status2 = t7;
                                                        idle2 = 0;

                                                    }

                                                }

                                                break;
                                        }

                                    }

                                }
                                sr2.Close();
                            }
                        }

                        index1 = index1.AddDays(1);
                    }

                    // At the end of a vehicle's rows, state 1 writes the lone first anchor with
                    // the same Firma4/5/6 rule.
                    if (k == 1)
                    {
                        if (idle > 0)
                        {
                            if (idle > myOwner_F1.stationare_limita)
                            {
                                v24 = v24 + "<Firma5><time>" + timestart.ToString() + "</time><viteza>0</viteza><durata>" + idle.ToString() + "</durata><Nume>" + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')) + "</Nume><zi>" + lastday.ToString() + "</zi><ora>" + lasttime.ToString() + "</ora><X>0</X><Y>0</Y><lat>" + lastx.ToString() + "</lat><lon>" + lasty.ToString() + "</lon></Firma5>";
                            }
                            else
                            {
                                v24 = v24 + "<Firma6><time>" + timestart.ToString() + "</time><viteza>0</viteza><durata>" + idle.ToString() + "</durata><Nume>" + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')) + "</Nume><zi>" + lastday.ToString() + "</zi><ora>" + lasttime.ToString() + "</ora><X>0</X><Y>0</Y><lat>" + lastx.ToString() + "</lat><lon>" + lasty.ToString() + "</lon></Firma6>";
                            }
                        }
                        else
                        {
                            v24 = v24 + "<Firma4><time>" + timestart.ToString() + "</time><viteza>" + len.ToString() + "</viteza><durata>" + idle.ToString() + "</durata><Nume>" + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')) + "</Nume><zi>" + lastday.ToString() + "</zi><ora>" + lasttime.ToString() + "</ora><X>0</X><Y>0</Y><lat>" + lastx.ToString() + "</lat><lon>" + lasty.ToString() + "</lon></Firma4>";
                        }
                    }
                    // State 2 writes both pending anchors, each classified by its own idle value.
                    if (k == 2)
                    {
                        if (idle > 0)
                        {
                            if (idle > myOwner_F1.stationare_limita)
                            {
                                v24 = v24 + "<Firma5><time>" + timestart.ToString() + "</time><viteza>0</viteza><durata>" + idle.ToString() + "</durata><Nume>" + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')) + "</Nume><zi>" + lastday.ToString() + "</zi><ora>" + lasttime.ToString() + "</ora><X>0</X><Y>0</Y><lat>" + lastx.ToString() + "</lat><lon>" + lasty.ToString() + "</lon></Firma5>";
                            }
                            else
                            {
                                v24 = v24 + "<Firma6><time>" + timestart.ToString() + "</time><viteza>0</viteza><durata>" + idle.ToString() + "</durata><Nume>" + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')) + "</Nume><zi>" + lastday.ToString() + "</zi><ora>" + lasttime.ToString() + "</ora><X>0</X><Y>0</Y><lat>" + lastx.ToString() + "</lat><lon>" + lasty.ToString() + "</lon></Firma6>";
                            }

                        }
                        else
                        {
                            v24 = v24 + "<Firma4><time>" + timestart.ToString() + "</time><viteza>" + len.ToString() + "</viteza><durata>" + idle.ToString() + "</durata><Nume>" + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')) + "</Nume><zi>" + lastday.ToString() + "</zi><ora>" + lasttime.ToString() + "</ora><X>0</X><Y>0</Y><lat>" + lastx.ToString() + "</lat><lon>" + lasty.ToString() + "</lon></Firma4>";
                        }

                        // idle2 is the standing time collected at the second anchor since it was
                        // last set.
                        if (idle2 > 0)
                        {
                            if (idle2 > myOwner_F1.stationare_limita)
                            {
                                v24 = v24 + "<Firma5><time>" + timestart2.ToString() + "</time><viteza>0</viteza><durata>" + idle2.ToString() + "</durata><Nume>" + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')) + "</Nume><zi>" + lastday2.ToString() + "</zi><ora>" + lasttime2.ToString() + "</ora><X>0</X><Y>0</Y><lat>" + lastx2.ToString() + "</lat><lon>" + lasty2.ToString() + "</lon></Firma5>";
                            }
                            else
                            {
                                v24 = v24 + "<Firma6><time>" + timestart2.ToString() + "</time><viteza>0</viteza><durata>" + idle2.ToString() + "</durata><Nume>" + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')) + "</Nume><zi>" + lastday2.ToString() + "</zi><ora>" + lasttime2.ToString() + "</ora><X>0</X><Y>0</Y><lat>" + lastx2.ToString() + "</lat><lon>" + lasty2.ToString() + "</lon></Firma6>";
                            }
                        }
                        else
                        {
                            v24 = v24 + "<Firma4><time>" + timestart2.ToString() + "</time><viteza>" + len2.ToString() + "</viteza><durata>" + idle2.ToString() + "</durata><Nume>" + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')) + "</Nume><zi>" + lastday2.ToString() + "</zi><ora>" + lasttime2.ToString() + "</ora><X>0</X><Y>0</Y><lat>" + lastx2.ToString() + "</lat><lon>" + lasty2.ToString() + "</lon></Firma4>";
                        }
                    }

                }

                // Closes the single element holding all vehicles' points.
                v24 += "</Firme></Data>";

                try
                {
                    // Errors from runjava2 are shown with the same "Error 103." prefix as in
                    // doartraseu.
                    myOwner_F1.runjava2("search_local", v24);
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Error 103.\r\n" + exc.ToString());
                }
            }

            // Opens the new-point dialog for a clicked map position. The argument is a
            // "<br>"-separated description; its fields 3 and 4 hold coordinates after a ':'.
            if (v1[0].ToLower() == "captura")
            {
                try
                {
                    // After "<br>" becomes a tab, point[0..2] make up the detail text and point[3]
                    // and point[4] are the two coordinate fields.
                    string[] point = (v1[1].Replace("<br>", "\t")).Split('\t');
                    // The dialog is filled before ShowDialog; the whole block is inside try, so
                    // any parse or lookup failure ends in the message box below instead of opening
                    // the dialog.
                    newpoint npct = new newpoint(myOwner_F1);
                    // The name, the type lists and the county list are filled only when
                    // clienti.txt exists; otherwise the dialog still opens with coordinates and
                    // details set.
                    if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "clienti.txt"))
                    {
                        System.IO.StreamReader sr3 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "clienti.txt");
                        string stringline;
                        int potentialp = -1;
                        while ((stringline = sr3.ReadLine()) != null)
                        {
                            string[] v15 = stringline.Split('\t');
                            // Only rows with more than five fields and a first field longer than
                            // five characters are checked, so Substring(0, 5) cannot run past the
                            // end of the string.
                            if (v15.Length > 5 && v15[0].Length > 5)
                            {
                                if (v15[0].Substring(0, 5).ToLower() == "punct")
                                {
                                    try
                                    {
                                        // The number after "punct" is parsed; a non-numeric suffix
                                        // such as "PunctA" throws and is ignored by the empty
                                        // catch.
                                        int count = int.Parse(v15[0].Substring(5));
                                        if (count > potentialp) potentialp = count;
                                    }
                                    catch { }
                                }
                            }
                        }
                        sr3.Close();

                        // The new name is one past the highest number found: with Punct3 and
                        // Punct7 present it becomes Punct8, and with none found potentialp stays
                        // -1 and the name is Punct0.
                        npct.nume.Text = "Punct" + (potentialp + 1).ToString();
                        // Both lists are cleared first so repeated calls do not duplicate entries.
                        npct.tippunct.Items.Clear();
                        npct.lst_tip.Items.Clear();

                        // Each line of puncte_definite.txt adds field 0 to the combo box and
                        // fields 0 and 1 as a row of the list view; a line without a tab throws at
                        // v22[1].
                        if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "image" + System.IO.Path.DirectorySeparatorChar + "puncte_definite.txt"))
                        {
                            System.IO.StreamReader sr4 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "image" + System.IO.Path.DirectorySeparatorChar + "puncte_definite.txt");
                            string stringline2;
                            while ((stringline2 = sr4.ReadLine()) != null)
                            {
                                string[] v22 = stringline2.Split('\t');
                                npct.tippunct.Items.Add(v22[0]);
                                npct.lst_tip.Items.Add(new ListViewItem(new string[] { v22[0], v22[1] }));
                            }
                            sr4.Close();
                        }
                        else
                        {
                            MessageBox.Show("The puncte_definite.txt file was moved, removed or renamed unauthorised!");
                        }
                        // The type text is set to "generic" whether or not the definitions file
                        // was read.
                        npct.tippunct.Text = "generic";

                        // Only field 0 of each judete.txt line is used, as an entry of the county
                        // combo box.
                        if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "judete.txt"))
                        {
                            System.IO.StreamReader sr5 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "judete.txt");
                            string stringline2;
                            while ((stringline2 = sr5.ReadLine()) != null)
                            {
                                string[] v22 = stringline2.Split('\t');
                                npct.judet.Items.Add(v22[0]);
                            }
                            sr5.Close();
                        }
                        else
                        {
                            MessageBox.Show("The judete.txt file was moved, removed or renamed unauthorised!");
                        }

                        // Selects the first county; with judete.txt missing or empty the list has
                        // no items and this assignment throws ArgumentOutOfRangeException,
                        // reported by the catch below.
                        npct.judet.SelectedIndex = 0;
                        npct.label9.Text = "Europa";
                    }

                    // Text after the first ':' is trimmed and split on spaces into degrees,
                    // minutes and seconds; more than one space between parts produces empty
                    // entries, and double.Parse then throws.
                    string[] v31 = (point[3].Substring(point[3].IndexOf(":") + 1).Trim()).Split(' ');
                    string[] v32 = (point[4].Substring(point[4].IndexOf(":") + 1).Trim()).Split(' ');

                    // Degrees, minutes and seconds are folded into total seconds: "45 30 15" gives
                    // 45*3600 + 30*60 + 15 = 163815, stored on the dialog as a string.
                    npct.lat = (double.Parse(v31[0]) * 3600 + double.Parse(v31[1]) * 60 + double.Parse(v31[2])).ToString();
                    npct.lon = (double.Parse(v32[0]) * 3600 + double.Parse(v32[1]) * 60 + double.Parse(v32[2])).ToString();

                    // The seconds are parsed back from the dialog's strings and passed to the
                    // owner with the fixed region name "Europa".
                    double[] v35 = myOwner_F1.xy_from_latlon((string)"Europa", (double)(double.Parse(npct.lat)), (double)(double.Parse(npct.lon)));

                    // The two returned values are rounded to whole numbers before being shown in
                    // the x and y boxes.
                    npct.x.Text = Math.Round((double)v35[0]).ToString();
                    npct.y.Text = Math.Round((double)v35[1]).ToString();

                    // The detail reads "first(second~third)" from the first three description
                    // fields.
                    npct.detalii.Text = point[0] + "(" + point[1] + "~" + point[2] + ")";
                    npct.ShowDialog();
                }
                catch (Exception exc)
                {
                    string exc2 = exc.ToString();
                    if (exc2.LastIndexOf(" in ") >= 0 && exc2.LastIndexOf("\\") >= exc2.LastIndexOf(" in ") + 3)
                        exc2 = exc2.Remove(exc2.LastIndexOf(" in ") + 4, exc2.LastIndexOf("\\") - exc2.LastIndexOf(" in ") - 3);
                    MessageBox.Show(exc2);
                }
            }
            // Writes an HTML input and event report for each vehicle over the range and shows it
            // in a Form_ie; nothing happens when the range ends after the start of today.
            if (v1[0].ToLower() == "raport_io")
            {
                // vb holds display labels for inputs 1 to 16 at indexes 0 to 15, and the label for
                // event 92 at index 16.
                string[] vb = new string[17];
                string[,] vb_op = null;
                int vb_op_length = 0;
                // inputuri.txt lines are "key\tlabel"; unknown keys are ignored, and keys that
                // never appear leave their label null.
                if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "inputuri.txt"))
                {
                    System.IO.StreamReader srd = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "inputuri.txt");
                    string stringline;
                    while ((stringline = srd.ReadLine()) != null)
                    {
                        string[] v29 = stringline.Split('\t');
                        // Each known key stores field 1; a line without a tab throws
                        // IndexOutOfRangeException at v29[1].
                        switch (v29[0])
                        {
                            case "I1":
                                vb[0] = v29[1];
                                break;
                            case "I2":
                                vb[1] = v29[1];
                                break;
                            case "I3":
                                vb[2] = v29[1];
                                break;
                            case "I4":
                                vb[3] = v29[1];
                                break;
                            case "I5":
                                vb[4] = v29[1];
                                break;
                            case "I6":
                                vb[5] = v29[1];
                                break;
                            case "I7":
                                vb[6] = v29[1];
                                break;
                            case "I8":
                                vb[7] = v29[1];
                                break;
                            case "I9":
                                vb[8] = v29[1];
                                break;
                            case "I10":
                                vb[9] = v29[1];
                                break;
                            case "I11":
                                vb[10] = v29[1];
                                break;
                            case "I12":
                                vb[11] = v29[1];
                                break;
                            case "I13":
                                vb[12] = v29[1];
                                break;
                            case "I14":
                                vb[13] = v29[1];
                                break;
                            case "I15":
                                vb[14] = v29[1];
                                break;
                            case "I16":
                                vb[15] = v29[1];
                                break;
                            case "I92":
                                vb[16] = v29[1];
                                break;
                        }
                    }
                    srd.Close();
                }
                else
                {
                    // Without the file, inputs keep their own names as labels and index 16 is
                    // labelled "Vanzare".
                    vb[0] = "I1";
                    vb[1] = "I2";
                    vb[2] = "I3";
                    vb[3] = "I4";
                    vb[4] = "I5";
                    vb[5] = "I6";
                    vb[6] = "I7";
                    vb[7] = "I8";
                    vb[8] = "I9";
                    vb[9] = "I10";
                    vb[10] = "I11";
                    vb[11] = "I12";
                    vb[12] = "I13";
                    vb[13] = "I14";
                    vb[14] = "I15";
                    vb[15] = "I16";
                    vb[16] = "Vanzare";
                }

                // Midnight at the start of today, built as text and parsed back, so it follows the
                // same current-culture parsing as the request times.
                System.DateTime dtrb = DateTime.Parse((DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString() + " 00:00:00"));


                System.DateTime dt1 = new DateTime(0);
                System.DateTime dt2 = new DateTime(0);
                System.DateTime dt00 = new DateTime(2004, 1, 1, 0, 0, 0);
                string v29_1 = "";
                string v29_2 = "";
                string v29_3 = "";
                string v29_4 = "";
                // Argument fields: 0 start, 1 end, 2 host, 3 group, 4 subgroup, 5 vehicle number,
                // 6 user.
                string[] v1_2 = (v1[1]).Split(',');
                dt1 = DateTime.Parse(v1_2[0].Replace("~", " ").Replace("_", ":"));
                dt2 = DateTime.Parse(v1_2[1].Replace("~", " ").Replace("_", ":"));
                v29_1 = v1_2[6];
                v29_2 = v1_2[3];
                // Empty group, subgroup or vehicle values are sent as "0" in the query string
                // instead of blank.
                if (v29_2.Length == 0) { v29_2 = "0"; }
                v29_3 = v1_2[4];
                if (v29_3.Length == 0) { v29_3 = "0"; }
                v29_4 = v1_2[5];
                if (v29_4.Length == 0) { v29_4 = "0"; }

                // The report is built only when dt2 is not after today's midnight; for a later end
                // time the handler ends silently without writing or showing anything.
                if (dt2 <= dtrb)
                {
                    // The vehicle list is downloaded to the same temp/masini.txt used by the other
                    // handlers, and this time loaded into the owner's container control.
                    System.Net.WebClient wcGSM = new System.Net.WebClient();
                    wcGSM.DownloadFile("http://" + v1_2[2] + "/gps/voiture.php?Id_user=" + v29_1 + "&Id_grup=" + v29_2 + "&Id_subgrup=" + v29_3 + "&nr_masina=" + v29_4, System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "masini.txt");
                    myOwner_F1.container.LoadFile(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "masini.txt", RichTextBoxStreamType.PlainText);
                    // Same body extraction as in traseu: "<>" separates name and identifier, and
                    // "<br>" ends a vehicle.
                    string whatIdidnow = myOwner_F1.container.Text.Substring(myOwner_F1.container.Text.IndexOf("<body>") + 6);
                    whatIdidnow = whatIdidnow.Substring(0, whatIdidnow.IndexOf("</body>")).Replace("<>", "\t").Replace("<br>", "\n");
                    string[] whatIdidday = whatIdidnow.Split('\n');

                    // File.CreateText overwrites any earlier temp/raport.html, so only the latest
                    // report is kept.
                    System.IO.StreamWriter wh = System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "raport.html");
                    try
                    {
                        // Page header with the translated title and the requested range; the
                        // declared charset is iso-8859-2 although the text is written with the
                        // writer's default encoding.
                        wh.Write("<html><head><title>" + myOwner_F1.setpagelang("Raport IO", myOwner_F1.index_limbaj) + "</title><meta http-equiv='Content-Type' content='text/html;charset=iso-8859-2'></head><body bgcolor='#D9D9D9' text='#0D287B'><center><font size='3' face='trebuchet, arial, verdana' color='#757575'><i>" + myOwner_F1.setpagelang("Raport IO", myOwner_F1.index_limbaj) + "</i></font><br><font size='1' face='trebuchet, arial, verdana' color='#003399'>" + myOwner_F1.DateTimeToStringMySQL(dt1) + " <--> " + myOwner_F1.DateTimeToStringMySQL(dt2) + "</font></center><table border='0'>");
                        wh.Flush();
                        // Stops one short of the array end, so the element after the last newline,
                        // empty when the list ends with "<br>", is skipped.
                        for (int masini = 0; masini < whatIdidday.Length - 1; masini++)
                        {
                            // Resetting the length per vehicle means an override table left in
                            // vb_op from an earlier vehicle is ignored unless this vehicle has its
                            // own line.
                            vb_op_length = 0;
                            if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "masini_io.txt"))
                            {
                                System.IO.StreamReader srx = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "masini_io.txt");
                                string readLine;
                                while ((readLine = srx.ReadLine()) != null)
                                {
                                    string[] v34 = readLine.Split('\t');
                                    // The stored vehicle key is compared after removing dashes and
                                    // lower-casing, against the identifier taken after the tab.
                                    if (v34[0].Replace("-", "").ToLower() == whatIdidday[masini].Substring(whatIdidday[masini].IndexOf('\t') + 1))
                                    {
                                        if (v34[1].Length > 0)
                                        {
                                            // Overrides are '~'-separated entries, each split on
                                            // '#' into four parts: kind, input code, label and
                                            // base state. Example: "I#3#Usa#inchis" maps input 3
                                            // to label "Usa" with base state "inchis"; an entry
                                            // with fewer than four parts throws.
                                            string[] sca = v34[1].Split('~');
                                            vb_op = new string[sca.Length, 4];
                                            vb_op_length = sca.Length;
                                            for (int sca_c = 0; sca_c < sca.Length; sca_c++)
                                            {
                                                string[] scb = sca[sca_c].Split('#');
                                                vb_op[sca_c, 0] = scb[0];
                                                vb_op[sca_c, 1] = scb[1];
                                                vb_op[sca_c, 2] = scb[2];
                                                vb_op[sca_c, 3] = scb[3];
                                            }
                                        }
                                    }
                                }
                                srx.Close();
                            }

                            // Parallel arrays grown one slot at a time: vbf holds distinct event
                            // labels and vbe the matching "seconds,state;seconds,state" history.
                            string[] vbe = new string[0];
                            string[] vbf = new string[0];

                            System.DateTime index1 = default(System.DateTime);
                            index1 = dt1;
                            // Range start and end in seconds since dt00, used by the summary to
                            // measure time before the first and after the last event.
                            TimeSpan ts2 = dt1.Subtract(dt00);
                            double d2 = ts2.TotalSeconds;
                            TimeSpan ts3 = dt2.Subtract(dt00);
                            double d3 = ts3.TotalSeconds;

                            // The vehicle header and table start are written only when its first
                            // event in range appears, so vehicles without events produce no
                            // output.
                            bool firstcase = true;

                            // Same day-by-day walk as the track handlers, reading
                            // date/<y>/<m>/<d>/ev_<id>.txt.
                            while (DateTime.Parse(myOwner_F1.DateToStringMySQL(index1) + " 00:00:00") <= dt2)
                            {


                                if (System.IO.Directory.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date" + System.IO.Path.DirectorySeparatorChar + index1.Year.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Month.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Day.ToString()))
                                {
                                    // Event files carry the "ev_" prefix and the identifier taken
                                    // after the tab, used without removing dashes or changing
                                    // case.
                                    if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date" + System.IO.Path.DirectorySeparatorChar + index1.Year.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Month.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Day.ToString() + System.IO.Path.DirectorySeparatorChar + "ev_" + whatIdidday[masini].Substring(whatIdidday[masini].IndexOf('\t') + 1) + ".txt"))
                                    {
                                        System.IO.StreamReader sr7 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date" + System.IO.Path.DirectorySeparatorChar + index1.Year.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Month.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Day.ToString() + System.IO.Path.DirectorySeparatorChar + "ev_" + whatIdidday[masini].Substring(whatIdidday[masini].IndexOf('\t') + 1) + ".txt");
                                        string stringline;
                                        while ((stringline = sr7.ReadLine()) != null)
                                        {
                                            string[] v23 = stringline.Split('\t');
                                            // Event rows store the time of day in field 0, the
                                            // event code in field 1, a value in field 2 and, for
                                            // code 92, a payload in field 3.
                                            if (DateTime.Parse(myOwner_F1.DateToStringMySQL(index1) + " " + v23[0]) >= dt1 &&
                                                DateTime.Parse(myOwner_F1.DateToStringMySQL(index1) + " " + v23[0]) <= dt2)
                                            {
                                                // Writes the vehicle name and the table header once,
                                                // then clears firstcase so later events only add
                                                // rows.
                                                if (firstcase)
                                                {
                                                    wh.Write("<tr><td><font face='arial, verdana' color='#ff3300' size='2'>" + myOwner_F1.setpagelang("Masina", myOwner_F1.index_limbaj) + " <b>" + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')) + "</b></font><br><table border='1' align='left' cellspacing='0' cellpadding='0'><tr><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + myOwner_F1.setpagelang("Moment", myOwner_F1.index_limbaj) + "</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + myOwner_F1.setpagelang("Eveniment", myOwner_F1.index_limbaj) + "</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + myOwner_F1.setpagelang("Tip", myOwner_F1.index_limbaj) + "</font></th></tr>");
                                                    wh.Flush();
                                                    firstcase = false;
                                                }

                                                // Default display values: the full date-time, an
                                                // empty label and the raw field-2 value.
                                                string val_1 = myOwner_F1.DateToStringMySQL(index1) + " " + v23[0];
                                                string val_2 = "";
                                                string val_3 = v23[2];

                                                // Codes 90, 91 and 60 to 66 have fixed labels and a
                                                // "-" value; none of them feeds the input summary
                                                // below.
                                                if (v23[1] == "90")
                                                {
                                                    val_2 = "Restartare";
                                                    val_3 = "-";
                                                }
                                                else if (v23[1] == "91")
                                                {
                                                    val_2 = "online fara GPS";
                                                    val_3 = "-";
                                                }
                                                else if (v23[1] == "60")
                                                {
                                                    val_2 = "Low battery alarm";
                                                    val_3 = "-";
                                                }
                                                else if (v23[1] == "61")
                                                {
                                                    val_2 = "Over speed alarm";
                                                    val_3 = "-";
                                                }
                                                else if (v23[1] == "62")
                                                {
                                                    val_2 = "Movement alarm";
                                                    val_3 = "-";
                                                }
                                                else if (v23[1] == "63")
                                                {
                                                    val_2 = "Geo fence alarm";
                                                    val_3 = "-";
                                                }
                                                else if (v23[1] == "64")
                                                {
                                                    val_2 = "Alarma unitate pornita";
                                                    val_3 = "-";
                                                }
                                                else if (v23[1] == "65")
                                                {
                                                    val_2 = "Enter in blind area";
                                                    val_3 = "-";
                                                }
                                                else if (v23[1] == "66")
                                                {
                                                    val_2 = "Exit of blind area";
                                                    val_3 = "-";
                                                }
                                                else if (v23[1] == "92")
                                                {
                                                    // Code 92 shows the payload from field 3; only a
                                                    // payload beginning with "vzz(" is expanded, and one
                                                    // shorter than four characters throws at
                                                    // Substring(0, 4).
                                                    val_2 = "Vanzare";
                                                    val_3 = v23[3];
                                                    if (val_3.Substring(0, 4) == "vzz(")
                                                    {
                                                        // Takes the text between "(" and the first ")"; for
                                                        // "vzz(x#C7#P1~2~5#P2~1~0#10)" it gives
                                                        // "x#C7#P1~2~5#P2~1~0#10", split into five parts.
                                                        string test3 = val_3.Substring(4, val_3.IndexOf(")") - val_3.IndexOf("(") - 1);
                                                        string[] test4 = test3.Split('#');
                                                        // Part 1 is the client code shown by default; part 0
                                                        // is never used.
                                                        val_3 = test4[1];

                                                        // clvanz.txt maps client code to name; the first
                                                        // matching line replaces the code, and the loop
                                                        // stops right after it.
                                                        if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "sales" + System.IO.Path.DirectorySeparatorChar + "clvanz.txt"))
                                                        {
                                                            System.IO.StreamReader testd = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "sales" + System.IO.Path.DirectorySeparatorChar + "clvanz.txt");
                                                            string stringline0;
                                                            bool istrue5 = true;
                                                            // istrue5 is tested after ReadLine, so one extra
                                                            // line is read after a match but is not compared.
                                                            while ((stringline0 = testd.ReadLine()) != null && istrue5)
                                                            {
                                                                string[] test5 = stringline0.Split('\t');
                                                                if (test5[0] == val_3)
                                                                {
                                                                    val_3 = test5[1];
                                                                    istrue5 = false;
                                                                }
                                                            }
                                                            testd.Close();
                                                        }

                                                        // Products are parts 2 to Length-2, each
                                                        // "code~quantity~discount"; the last part is the
                                                        // total discount. In the example, P1 and P2 are
                                                        // looked up and "10" becomes the total.
                                                        if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "sales" + System.IO.Path.DirectorySeparatorChar + "prodvanz.txt"))
                                                        {
                                                            // prodvanz.txt is reopened for every product, so
                                                            // each lookup scans from the top and stops at its
                                                            // first match.
                                                            for (int test6 = 2; test6 < test4.Length - 1; test6++)
                                                            {
                                                                System.IO.StreamReader testd = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "sales" + System.IO.Path.DirectorySeparatorChar + "prodvanz.txt");
                                                                string stringline0;
                                                                bool istrue5 = true;
                                                                while ((stringline0 = testd.ReadLine()) != null && istrue5)
                                                                {
                                                                    string[] test5 = stringline0.Split('\t');
                                                                    string[] test7 = test4[test6].Split('~');
                                                                    if (test5[0] == test7[0])
                                                                    {
                                                                        // Each found product adds a line "name - quantity
                                                                        // buc., discount value"; a product code with no
                                                                        // match adds nothing.
                                                                        val_3 = val_3 + "<br>" + test5[1] + " - " + test7[1] + " buc., discount " + test7[2];
                                                                        istrue5 = false;
                                                                    }
                                                                }
                                                                testd.Close();
                                                            }
                                                            // The total discount line is appended only when the
                                                            // product file exists, even if no product matched.
                                                            val_3 = val_3 + "<br>discount total: " + test4[test4.Length - 1];
                                                        }

                                                    }
                                                }
                                                else
                                                {
                                                    // All other codes are treated as numbered inputs; a
                                                    // per-vehicle override is looked up first, then the
                                                    // global vb label.
                                                    if (vb_op_length > 0)
                                                    {
                                                        bool istrue2 = true;
                                                        for (int numar1 = 0; numar1 < vb_op_length; numar1++)
                                                        {
                                                            if (vb_op[numar1, 0] == "I" &&
                                                                vb_op[numar1, 1] == v23[1])
                                                            {
                                                                val_2 = vb_op[numar1, 2];
                                                                // With an override, "0" means the base state, "1"
                                                                // the opposite of it, and any other value
                                                                // "necunoscut".
                                                                if (val_3 == "0")
                                                                {
                                                                    val_3 = vb_op[numar1, 3];
                                                                }
                                                                else if (val_3 == "1")
                                                                {
                                                                    // The opposite is chosen only between "deschis" and
                                                                    // "inchis": base "deschis" gives "inchis", and any
                                                                    // other base gives "deschis".
                                                                    val_3 = vb_op[numar1, 3] == "deschis" ? "inchis" : "deschis";
                                                                }
                                                                else
                                                                {
                                                                    val_3 = "necunoscut";
                                                                }
                                                                istrue2 = false;
                                                                break;
                                                            }
                                                        }
                                                        // No override matched this code, so the global label
                                                        // applies with "0" shown as "deschis" and "1" as
                                                        // "inchis"; other values stay as they are.
                                                        if (istrue2)
                                                        {
                                                            // Codes 1 to 17 map to vb indexes 0 to 16; any other
                                                            // code throws, and a label missing from inputuri.txt
                                                            // is null here.
                                                            val_2 = vb[int.Parse(v23[1]) - 1];
                                                            if (val_3 == "0") val_3 = "deschis";
                                                            if (val_3 == "1") val_3 = "inchis";
                                                        }

                                                    }
                                                    else
                                                    {
                                                        val_2 = vb[int.Parse(v23[1]) - 1];
                                                        if (val_3 == "0") val_3 = "deschis";
                                                        if (val_3 == "1") val_3 = "inchis";
                                                    }

                                                    // Event time in seconds since dt00, the same scale
                                                    // as d2 and d3, so the summary can subtract them.
                                                    System.DateTime testv = DateTime.Parse(myOwner_F1.DateToStringMySQL(index1) + " " + v23[0]);
                                                    TimeSpan testd = testv.Subtract(dt00);
                                                    double test = testd.TotalSeconds;

                                                    bool firsttime = true;
                                                    int index_is = -1;

                                                    // Linear search for the label; labels, not codes,
                                                    // group events, so two codes sharing a label share
                                                    // one history.
                                                    for (int vbi = 0; vbi < vbf.Length; vbi++)
                                                    {
                                                        if (vbf[vbi] == val_2)
                                                        {
                                                            firsttime = false;
                                                            index_is = vbi;
                                                            break;
                                                        }
                                                    }
                                                    // A new label grows both arrays by one by copying
                                                    // into fresh arrays and starts its history with
                                                    // "seconds,state".
                                                    if (firsttime)
                                                    {
                                                        string[] untitled1 = new string[vbf.Length + 1];
                                                        string[] untitled2 = new string[vbf.Length + 1];
                                                        for (int vbi = 0; vbi < vbf.Length; vbi++)
                                                        {
                                                            untitled1[vbi] = vbf[vbi];
                                                            untitled2[vbi] = vbe[vbi];
                                                        }
                                                        untitled1[vbf.Length] = val_2;
                                                        untitled2[vbf.Length] = test.ToString() + "," + val_3;
                                                        vbf = untitled1;
                                                        vbe = untitled2;
                                                    }
                                                    else
                                                    {
                                                        // A known label appends ";seconds,state" to its
                                                        // history, keeping events in read order.
                                                        vbe[index_is] = vbe[index_is] + ";" + test.ToString() + "," + val_3;
                                                    }
                                                }

                                                // Every event other than a restart is written as a
                                                // row; restarts are listed only for the single user
                                                // value tested below.
                                                if (val_2 != "Restartare")
                                                {
                                                    wh.Write("<tr><td align='left' bgcolor='#FFEBCD' width='130'><font face='arial, verdana' color='#CD3700' size='1'>" + val_1 + "</font></td><td align='center' bgcolor='#FFEBCD'  width='100'><font face='arial, verdana' color='#CD3700' size='1'>" + val_2 + "</font></td><td align='center' bgcolor='#FFEBCD' width='500'><font face='arial, verdana' color='#CD3700' size='1'>" + val_3 + "</font></td></tr>");
                                                    wh.Flush();
                                                }
                                                else
                                                {
                                                    if (v29_1 == "1604")
                                                    {
                                                        // The restart row shows the raw field-2 value rather
                                                        // than val_3, which was set to "-" above.
                                                        wh.Write("<tr><td align='left' bgcolor='#FFFFF4' width='130'><font face='arial, verdana' color='#757575' size='1'>" + val_1 + "</font></td><td align='center' bgcolor='#FFFFF4'  width='100'><font face='arial, verdana' color='#757575' size='1'>" + val_2 + "</font></td><td align='center' bgcolor='#FFFFF4' width='500'><font face='arial, verdana' color='#757575' size='1'>" + v23[2] + "</font></td></tr>");
                                                        wh.Flush();

                                                    }
                                                }


                                            }

                                        }
                                        sr7.Close();
                                    }
                                }

                                index1 = index1.AddDays(1);
                            }

                            // The summary table is written only for vehicles with at least one
                            // event row; it lists each input label with on time, off time and two
                            // counts.
                            if (!firstcase)
                            {

                                wh.Write("</table></td></tr>");
                                wh.Flush();

                                // Column order is Senzor, Pornit, Oprit, Opriri, Porniri, and the
                                // row below fills them with on time, off time, on count and off
                                // count in that order.
                                wh.Write("<tr><td><table border='1'><tr><td>"+myOwner_F1.setpagelang("Senzor", myOwner_F1.index_limbaj)+"</td><td align='center'>"+myOwner_F1.setpagelang("Pornit", myOwner_F1.index_limbaj)+"</td><td align='center'>"+myOwner_F1.setpagelang("Oprit", myOwner_F1.index_limbaj)+"</td><td align='center'>"+myOwner_F1.setpagelang("Opriri", myOwner_F1.index_limbaj)+"</td><td align='center'>"+myOwner_F1.setpagelang("Porniri", myOwner_F1.index_limbaj)+"</td></tr>");
                                wh.Flush();

                                for (int vbi = 0; vbi < vbf.Length; vbi++)
                                {
                                    wh.Write("<tr><td>" + vbf[vbi] + "</td>");
                                    wh.Flush();
                                    // Entries are "seconds,state" in event order, parsed back from
                                    // the history string.
                                    string[] untitled3 = vbe[vbi].Split(';');
                                    double d2_on = 0;
                                    double d2_off = 0;
                                    double d2_onct = 0;
                                    double d2_offct = 0;

                                    string[] v2e = untitled3[0].Split(',');
                                    double val1 = (double)(double.Parse(v2e[0]));
                                    string val2 = v2e[1];

                                    // Time from range start to the first event goes to "off" if
                                    // that event is "inchis" and to "on" otherwise, and the
                                    // matching counter becomes 1.
                                    if (val2.ToLower() == "inchis")
                                    {
                                        d2_off = val1 - d2;
                                        d2_offct++;
                                    }
                                    else
                                    {
                                        d2_on = val1 - d2;
                                        d2_onct++;
                                    }

                                    // Each later event adds the time since the previous event to
                                    // the bucket of its own state. Example with d2 1000 and events
                                    // 1200 deschis, 1500 inchis, 1800 deschis: on = 200 + 300, off
                                    // = 300.
                                    for (int vbj = 1; vbj < untitled3.Length; vbj++)
                                    {
                                        string[] v2f = untitled3[vbj].Split(',');
                                        if (v2f[1] == "inchis")
                                        {
                                            d2_off = d2_off + (double)(double.Parse(v2f[0])) - val1;
                                            d2_offct++;
                                        }
                                        else
                                        {
                                            d2_on = d2_on + (double)(double.Parse(v2f[0])) - val1;
                                            d2_onct++;
                                        }

                                        val1 = (double)(double.Parse(v2f[0]));
                                        val2 = v2f[1];
                                    }

                                    // Time after the last event up to range end goes to the bucket
                                    // opposite the last event's state; in the example the last
                                    // event is "deschis", so off grows by d3 - 1800.
                                    if (val2 == "inchis")
                                    {
                                        d2_on = d2_on + d3 - val1;
                                    }
                                    else
                                    {
                                        d2_off = d2_off + d3 - val1;
                                    }

                                    // Durations are formatted by the owner's s_to_t; counts are
                                    // written as plain numbers.
                                    wh.Write("<td align='right'>" + myOwner_F1.s_to_t(d2_on) + "</td><td align='right'>" + myOwner_F1.s_to_t(d2_off) + "</td><td align='center'>" + d2_onct.ToString() + "</td><td align='center'>" + d2_offct.ToString() + "</td></tr>");
                                    wh.Flush();
                                }

                                wh.Write("</table></td></tr>");
                                wh.Flush();
                            }
                        }
                        // Closes the outer table and the page once all vehicles are written.
                        wh.Write("</table></body></html>");
                        wh.Flush();
                        wh.Close();
                    }
                    finally
                    {
                        // The writer is disposed even when an exception escapes the loop;
                        // disposing after the Close above has no further effect.
                        if (wh != null)
                        ((IDisposable)wh).Dispose();
                    }
                    // The report window loads temp/raport.html through a Uri built from the
                    // absolute path, so the file must exist when the form shows it.
                    Form_ie f = new Form_ie(myOwner_F1);
                    f.webView21.Source = new Uri(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "raport.html");
                    f.Show();
                }

            }
            // Builds the movement report: per vehicle, a table of stop, short stop, move and
            // blind-zone segments with distance, speed and estimated fuel, followed by a summary
            // table covering all vehicles.
            if (v1[0].ToLower() == "raport")
            {
                try
                {
                    // Argument fields follow the raport_io layout: 0 start, 1 end, 2 host, 3
                    // group, 4 subgroup, 5 vehicle number, 6 user.
                    string[] v18 = (v1[1]).Split(',');
                    System.DateTime dt1 = DateTime.Parse(v18[0].Replace("~", " ").Replace("_", ":"));
                    System.DateTime dt2 = DateTime.Parse(v18[1].Replace("~", " ").Replace("_", ":"));
                    System.DateTime dt00 = new DateTime(2004, 1, 1, 0, 0, 0);
                    double minX = -90000000;
                    double maxX = 90000000;
                    double minY = -180000000;
                    double maxY = 180000000;
                    string v29_1 = v18[6];
                    string v29_2 = v18[3];
                    string v29_3 = v18[4];
                    string v29_4 = v18[5];
                    // Unlike raport_io, the download here sits inside the try, so a network
                    // failure is shown by the catch below.
                    System.Net.WebClient wcGSM = new System.Net.WebClient();
                    wcGSM.DownloadFile("http://" + v18[2] + "/gps/voiture.php?Id_user=" + v29_1 + "&Id_grup=" + v29_2 + "&Id_subgrup=" + v29_3 + "&nr_masina=" + v29_4, System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "masini.txt");
                    myOwner_F1.container2.LoadFile(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "masini.txt", RichTextBoxStreamType.PlainText);
                    string whatIdidnow = myOwner_F1.container2.Text.Substring(myOwner_F1.container2.Text.IndexOf("<body>") + 6);

                    whatIdidnow = whatIdidnow.Substring(0, whatIdidnow.IndexOf("</body>")).Replace("<>", "\t").Replace("<br>", "\n");
                    string[] whatIdidday = whatIdidnow.Split('\n');

                    // Collects one line per long stop,
                    // "Europa\tname\t0\t0\tseconds\tfrom\tto\tx\ty", later written to
                    // temp/stationari.txt.
                    string stationaripunct = "";

                    System.IO.StreamWriter wh = System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "raport.html");
                    try
                    {
                        // The page script sends the texts of the first, third and fourth cells of
                        // the clicked row, joined by ';', to window.external.PopulateWindow;
                        // clicks on a cell or on an element inside a cell both reach it.
                        wh.Write(@"<html>
<head>
<title>Raport</title>
<meta http-equiv='Content-Type' content='text/html;charset=iso-8859-2'>
	<script language=""JavaScript"" id=""clientEventHandlersJS"">
		<!--
		function callHostUI(sectionName)
		{
			window.external.PopulateWindow(sectionName);
		}
		-->
	</script>
</head>
<body onmousedown=""event.srcElement.tagName=='TD'?callHostUI(event.srcElement.parentNode.children(0).innerText+';'+event.srcElement.parentNode.children(2).innerText+';'+event.srcElement.parentNode.children(3).innerText):event.srcElement.parentNode.tagName=='TD'?callHostUI(event.srcElement.parentNode.parentNode.children(0).innerText+';'+event.srcElement.parentNode.parentNode.children(2).innerText+';'+event.srcElement.parentNode.parentNode.children(3).innerText):{}"" bgcolor='#D9D9D9' text='#0D287B'>
<center><font size='3' face='trebuchet, arial, verdana' color='#757575'><i>RAPORT</i></font><br><font size='1' face='trebuchet, arial, verdana' color='#003399'>" + myOwner_F1.DateTimeToStringMySQL(dt1) + " <--> " + myOwner_F1.DateTimeToStringMySQL(dt2) + "</font></center><table border='0'><tr><td>");
                        wh.Flush();

                        // Summary rows are collected here and written after all vehicle sections
                        // as the "Sinteza" table.
                        string tottable = "";

                        // As in raport_io, the last element of the vehicle list is skipped.
                        for (int masini = 0; masini < whatIdidday.Length - 1; masini++)
                        {

                            // helpfman collects speed thresholds and helpfmanc fuel rates from the
                            // consumption file, both as comma-separated text.
                            string helpfman = "";
                            string helpfmanc = "";

                            // dpp is the same array as drp, not a copy, so the values read below
                            // appear under both names.
                            double[] drp = new double[4];

                            double[] dpp = drp;
                            bool isbusy = true;

                            // The consumption file is named after the vehicle name (text before
                            // the tab), not the identifier, with dashes removed and lower-cased.
                            if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "consumuri" + System.IO.Path.DirectorySeparatorChar + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')).Replace("-", "").ToLower() + ".txt"))
                            {
                                System.IO.StreamReader srpp = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "consumuri" + System.IO.Path.DirectorySeparatorChar + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')).Replace("-", "").ToLower() + ".txt");
                                string stringline;
                                while ((stringline = srpp.ReadLine()) != null)
                                {
                                    // Lines "index~threshold~rate": index "0" starts the lists
                                    // with an extra threshold 0, so "0~10~5" and "1~30~7" give
                                    // thresholds "0,10,30" and rates "5,7"; lines must appear in
                                    // that order.
                                    if (stringline.IndexOf("~") > 0)
                                    {
                                        string[] untitled5 = stringline.Split('~');
                                        if (untitled5[0] == "0")
                                        {
                                            helpfman = helpfman + "0," + untitled5[1];
                                            helpfmanc = helpfmanc + untitled5[2];
                                        }
                                        else
                                        {
                                            helpfman = helpfman + "," + untitled5[1];
                                            helpfmanc = helpfmanc + "," + untitled5[2];
                                        }
                                    }
                                    else if (stringline.IndexOf("=") > 0)
                                    {
                                        // Named constants: Ralanti goes to dpp[0], Referinta to
                                        // dpp[1], Demaraj to dpp[2] and Spor to dpp[3]; unknown
                                        // names are ignored and unset ones stay 0.
                                        switch (stringline.Substring(0, stringline.IndexOf("=")))
                                        {
                                            case "Ralanti":
                                                dpp[0] = double.Parse(stringline.Substring(stringline.IndexOf("=") + 1));
                                                break;
                                            case "Referinta":
                                                dpp[1] = double.Parse(stringline.Substring(stringline.IndexOf("=") + 1));
                                                break;
                                            case "Demaraj":
                                                dpp[2] = double.Parse(stringline.Substring(stringline.IndexOf("=") + 1));
                                                break;
                                            case "Spor":
                                                dpp[3] = double.Parse(stringline.Substring(stringline.IndexOf("=") + 1));
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                                srpp.Close();
                            }
                            else
                            {
                                // Without a consumption file isbusy is false and every fuel
                                // estimate below is skipped, so the estimate stays 0.
                                isbusy = false;
                            }

                            // With no file both strings are empty, so Split returns one empty
                            // element, but these arrays are read only when isbusy is true.
                            string[] v1_array1 = helpfman.Split(',');
                            string[] v1_array2 = helpfmanc.Split(',');

                            System.DateTime index1 = default(System.DateTime);
                            index1 = dt1;
                            // Per-vehicle totals: totdistance from point distances, totgdistance
                            // from speed times time, totidle as blind-zone distance, tottime as
                            // stopped time, toterg1 as fuel, toterg2 as straight distance between
                            // samples, and totmaxs as top speed.
                            double totdistance = 0;
                            double totgdistance = 0;
                            double totidle = 0;
                            double tottime = 0;
                            double toterg1 = 0;
                            double toterg2 = 0;
                            double totmaxs = 0;
                            TimeSpan ts1 = dt2.Subtract(dt1);
                            // d2 and d3 are range start and end as seconds since dt00, used for
                            // the leading and trailing blind zones.
                            TimeSpan ts2 = dt1.Subtract(dt00);
                            double d2 = ts2.TotalSeconds;
                            TimeSpan ts3 = dt2.Subtract(dt00);
                            double d3 = ts3.TotalSeconds;

                            // Only states 0 and 1 exist here: 0 before the first matching row, 1
                            // once a previous sample exists to compare against.
                            int k = 0;

                            double lastx = -1;
                            double lasty = -1;

                            string lastday = "";
                            string lasttime = "";

                            double timestart = 0;
                            double len = 0;
                            double status = 0;

                            // tmp_idle is the open stop, tmp_tdif2 the open move duration, tmp_len
                            // and tmp_len2 its two distances, tmp_lasttime2 its top speed and
                            // tmp_idle2 the total blind-zone time; the tmp_day values mark where
                            // each open segment began.
                            double tmp_idle = 0;
                            double tmp_idle2 = 0;
                            double tmp_len = 0;
                            double tmp_len2 = 0;
                            double tmp_lasttime2 = 0;

                            string tmp_day_stationare = "";
                            string tmp_day_deplasare = "";
                            double tmp_tdif2 = 0;

                            // Same day-by-day walk and row filter as the track handlers, reading
                            // the file named by the identifier.
                            while (DateTime.Parse(myOwner_F1.DateToStringMySQL(index1) + " 00:00:00") <= dt2)
                            {


                                if (System.IO.Directory.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date" + System.IO.Path.DirectorySeparatorChar + index1.Year.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Month.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Day.ToString()))
                                {
                                    if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date" + System.IO.Path.DirectorySeparatorChar + index1.Year.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Month.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Day.ToString() + System.IO.Path.DirectorySeparatorChar + whatIdidday[masini].Substring(whatIdidday[masini].IndexOf('\t') + 1) + ".txt"))
                                    {
                                        System.IO.StreamReader sr2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "date" + System.IO.Path.DirectorySeparatorChar + index1.Year.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Month.ToString() + System.IO.Path.DirectorySeparatorChar + index1.Day.ToString() + System.IO.Path.DirectorySeparatorChar + whatIdidday[masini].Substring(whatIdidday[masini].IndexOf('\t') + 1) + ".txt");
                                        string stringline;
                                        while ((stringline = sr2.ReadLine()) != null)
                                        {
                                            string[] v13 = stringline.Split('\t');
                                            if (DateTime.Parse(myOwner_F1.DateToStringMySQL(index1) + " " + v13[1]) >= dt1 && DateTime.Parse(myOwner_F1.DateToStringMySQL(index1) + " " + v13[1]) <= dt2 && minX <= int.Parse(v13[2]) && maxX >= int.Parse(v13[2]) && minY <= int.Parse(v13[3]) && maxY >= int.Parse(v13[3]))
                                            {
                                                switch (k)
                                                {
                                                    // The first row opens the vehicle's table and starts
                                                    // either a stop or a move, depending on whether its
                                                    // speed field is 0.
                                                    case 0:
                                                        lastx = myOwner_F1.ll_s(v13[2]);
                                                        lasty = myOwner_F1.ll_s(v13[3]);
                                                        lastday = myOwner_F1.DateToStringMySQL(index1);
                                                        lasttime = v13[1];
                                                        TimeSpan tsf1 = DateTime.Parse(myOwner_F1.DateToStringMySQL(index1) + " " + v13[1]).Subtract(dt00);
                                                        timestart = tsf1.TotalSeconds;
                                                        len = double.Parse(v13[4]);
                                                        status = v13[5].IndexOf("~") > 0 ? double.Parse(v13[5].Substring(0, v13[5].IndexOf("~"))) : double.Parse(v13[5]);
                                                        tmp_idle = 0;
                                                        tmp_len = 0;
                                                        tmp_len2 = 0;
                                                        tmp_tdif2 = 0;
                                                        tmp_lasttime2 = len;
                                                        // The open segment first begins at range start and
                                                        // is given the seconds from dt1 to this row.
                                                        if (len == 0)
                                                        {
                                                            tmp_day_stationare = myOwner_F1.DateTimeToStringMySQL(dt1);
                                                            tmp_idle = timestart - d2;
                                                        }
                                                        else
                                                        {
                                                            tmp_day_deplasare = myOwner_F1.DateTimeToStringMySQL(dt1);
                                                            tmp_tdif2 = timestart - d2;
                                                        }
                                                        // The vehicle table header is written only when the
                                                        // first row is found, so a vehicle without rows gets
                                                        // no table and no summary row.
                                                        wh.Write("<font face='arial, verdana' color='#ff3300' size='2'>" + myOwner_F1.setpagelang("Masina", myOwner_F1.index_limbaj) + " <b>" + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')) + "</b></font><table border='1' align='left' cellspacing='0' cellpadding='0'><tr><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + myOwner_F1.setpagelang("Tip miscare", myOwner_F1.index_limbaj) + "</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + myOwner_F1.setpagelang("Durata", myOwner_F1.index_limbaj) + "</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + myOwner_F1.setpagelang("De la", myOwner_F1.index_limbaj) + "</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + myOwner_F1.setpagelang("Pana la", myOwner_F1.index_limbaj) + "</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + myOwner_F1.setpagelang("Distanta parcursa", myOwner_F1.index_limbaj) + " (m)</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + myOwner_F1.setpagelang("Distanta-viteza", myOwner_F1.index_limbaj) + " (m)</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + myOwner_F1.setpagelang("Viteza medie", myOwner_F1.index_limbaj) + " (m/s)</font></th><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'>" + myOwner_F1.setpagelang("Viteza maxima", myOwner_F1.index_limbaj) + " (m/s)</font></th></tr>");
                                                        wh.Flush();
                                                        // A first row later than range start with status 0
                                                        // or 1 turns the gap into a leading blind-zone row;
                                                        // the open segment then restarts at this row with no
                                                        // time, and the gap counts as blind time.
                                                        if (timestart > d2)
                                                        {
                                                            if (status == 0 || status == 1)
                                                            {
                                                                wh.Write("<tr><td align='left' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>" + myOwner_F1.setpagelang("Blind zone", myOwner_F1.index_limbaj) + "</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>" + myOwner_F1.s_to_t(timestart - d2) + "</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>" + myOwner_F1.DateTimeToStringMySQL(dt1) + "</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>" + lastday + " " + lasttime + "</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td></tr>");
                                                                wh.Flush();
                                                                tmp_idle2 = timestart - d2;
                                                                if (len == 0)
                                                                {
                                                                    tmp_day_stationare = lastday + " " + lasttime;
                                                                    tmp_idle = 0;
                                                                }
                                                                else
                                                                {
                                                                    tmp_day_deplasare = lastday + " " + lasttime;
                                                                    tmp_tdif2 = 0;
                                                                }
                                                            }
                                                        }
                                                        k = 1;
                                                        break;
                                                    // Each following row closes or extends the open
                                                    // segment, or records a blind zone, always measured
                                                    // against the previous row.
                                                    case 1:
                                                        double t1 = myOwner_F1.ll_s(v13[2]);
                                                        double t2 = myOwner_F1.ll_s(v13[3]);
                                                        // Straight distance from the previous sample is
                                                        // added for every row, including those across blind
                                                        // gaps.
                                                        toterg2 += myOwner_F1.dis_2p(lastx, lasty, t1, t2);
                                                        string t3 = myOwner_F1.DateToStringMySQL(index1);
                                                        string t4 = v13[1];
                                                        TimeSpan tsf2 = DateTime.Parse(myOwner_F1.DateToStringMySQL(index1) + " " + v13[1]).Subtract(dt00);
                                                        double t6 = tsf2.TotalSeconds;
                                                        double t8 = double.Parse(v13[4]);
                                                        double t7 = v13[5].IndexOf("~") > 0 ? double.Parse(v13[5].Substring(0, v13[5].IndexOf("~"))) : double.Parse(v13[5]);
                                                        // A blind zone is a jump to status 0 after more than
                                                        // 1200 s whose rounded position differs from the
                                                        // previous row; both open segments are closed first
                                                        // and then the gap is written.
                                                        if (t7 == 0 && (t6 - timestart) > 1200 && ((Math.Round(t1) != Math.Round(lastx)) || (Math.Round(t2) != Math.Round(lasty))))
                                                        {
                                                            // An open stop is written before the blind row; 120
                                                            // s or more makes it "Stationare", less makes it
                                                            // "Oprire".
                                                            if (tmp_idle > 0)
                                                            {
                                                                if (tmp_idle >= 120)
                                                                {
                                                                    wh.Write("<tr><td align='left' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>Stationare</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>" + myOwner_F1.s_to_t(tmp_idle) + "</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>" + tmp_day_stationare + "</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>" + lastday + " " + lasttime + "</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td></tr>");
                                                                    wh.Flush();
                                                                    if (isbusy)
                                                                    {
                                                                        // A long stop adds only the fixed term
                                                                        // dpp[1]*dpp[2]*dpp[3]/100000 to the fuel estimate.
                                                                        toterg1 += (dpp[1] * dpp[2] * dpp[3] / 100000);
                                                                    }
                                                                    // Only stops of at least 120 s are recorded in the
                                                                    // list written to stationari.txt.
                                                                    stationaripunct += "Europa" + "\t" + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')) + "\t" + "0" + "\t" + "0" + "\t" + tmp_idle + "\t" + tmp_day_stationare + "\t" + lastday + " " + lasttime + "\t" + lastx.ToString() + "\t" + lasty.ToString() + "\n";
                                                                }
                                                                else
                                                                {
                                                                    wh.Write("<tr><td align='left' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>Oprire</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>" + myOwner_F1.s_to_t(tmp_idle) + "</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>" + tmp_day_stationare + "</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>" + lastday + " " + lasttime + "</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td></tr>");
                                                                    wh.Flush();
                                                                    if (isbusy)
                                                                    {
                                                                        // A short stop adds dpp[0] per hour of standing plus
                                                                        // the same fixed term; 1800 s standing with dpp[0] =
                                                                        // 2 adds 2*1800/3600 = 1.
                                                                        toterg1 = toterg1 + (dpp[0] * tmp_idle / 3600.0) + (dpp[1] * dpp[2] * dpp[3] / 100000);
                                                                    }
                                                                }
                                                                // Stopped time is added whatever the stop's length,
                                                                // so short stops count toward the stationary total
                                                                // too.
                                                                tottime += tmp_idle;
                                                            }
                                                            // An open move is written with distance, speed-based
                                                            // distance, average speed and top speed; m/s become
                                                            // km/h by multiplying by 3.6.
                                                            if (tmp_tdif2 > 0)
                                                            {
                                                                wh.Write("<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>Deplasare</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + myOwner_F1.s_to_t(tmp_tdif2) + "</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + tmp_day_deplasare + "</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + lastday + " " + lasttime + "</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + Math.Round(tmp_len).ToString() + " m</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + Math.Round(tmp_len2).ToString() + " m</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + (Math.Round((decimal)tmp_len2 / (decimal)tmp_tdif2, 2)).ToString() + " m/s =~ " + (Math.Round((decimal)tmp_len2 * 3.6m / (decimal)tmp_tdif2, 2)).ToString() + " Km/h</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + tmp_lasttime2.ToString() + " m/s =~ " + Math.Round((decimal)tmp_lasttime2 * 3.6m, 1) + " Km/h</font></td></tr>");
                                                                wh.Flush();
                                                                totdistance += tmp_len;
                                                                totgdistance += tmp_len2;
                                                                if (totmaxs < tmp_lasttime2)
                                                                {
                                                                    totmaxs = tmp_lasttime2;
                                                                }
                                                            }
                                                            // The blind row spans from the previous sample to
                                                            // this one and shows dis_2p between them, rounded.
                                                            wh.Write("<tr><td align='left' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>" + myOwner_F1.setpagelang("Blind zone", myOwner_F1.index_limbaj) + "</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>" + myOwner_F1.s_to_t(t6 - timestart) + "</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>" + lastday + " " + lasttime + "</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>" + t3 + " " + t4 + "</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>" + Math.Round(myOwner_F1.dis_2p(lastx, lasty, t1, t2)) + " m</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td></tr>");
                                                            wh.Flush();
                                                            // The gap adds to blind time and its distance to the
                                                            // blind distance total, outside the move distances.
                                                            tmp_idle2 += (t6 - timestart);
                                                            totidle += myOwner_F1.dis_2p(lastx, lasty, t1, t2);
                                                            // After a blind zone the new row restarts the
                                                            // machine as if it were the first row, starting a
                                                            // stop or a move.
                                                            lastx = myOwner_F1.ll_s(v13[2]);
                                                            lasty = myOwner_F1.ll_s(v13[3]);
                                                            lastday = myOwner_F1.DateToStringMySQL(index1);
                                                            lasttime = v13[1];
                                                            TimeSpan tsf3 = DateTime.Parse(myOwner_F1.DateToStringMySQL(index1) + " " + v13[1]).Subtract(dt00);
                                                            timestart = tsf3.TotalSeconds;
                                                            // Speed and status are parsed with int.Parse here,
                                                            // so a decimal value such as "12.5" throws
                                                            // FormatException and ends in the catch below.
                                                            len = int.Parse(v13[4]);
                                                            status = v13[5].IndexOf("~") > 0 ? int.Parse(v13[5].Substring(0, v13[5].IndexOf("~"))) : int.Parse(v13[5]);
                                                            tmp_idle = 0;
                                                            tmp_tdif2 = 0;
                                                            tmp_len = 0;
                                                            tmp_len2 = 0;
                                                            tmp_lasttime2 = len;
                                                            if (len == 0)
                                                            {
                                                                tmp_day_stationare = lastday + " " + lasttime;
                                                            }
                                                            else
                                                            {
                                                                tmp_day_deplasare = lastday + " " + lasttime;
                                                            }

                                                            k = 1;
                                                        }
                                                        else
                                                        {
                                                            // A zero speed either extends a stop or closes a
                                                            // move, depending on the previous row's speed.
                                                            if (t8 == 0)
                                                            {
                                                                // Both rows stopped: the gap simply adds to the open
                                                                // stop.
                                                                if (len == 0)
                                                                {
                                                                    tmp_idle += (t6 - timestart);
                                                                }
                                                                else
                                                                {
                                                                    // The move ends at this row: its time, distances and
                                                                    // fuel are added, the move row is written, and a new
                                                                    // stop begins here.
                                                                    tmp_idle = 0;
                                                                    tmp_day_stationare = t3 + " " + t4;
                                                                    tmp_tdif2 += (t6 - timestart);
                                                                    // A step counts toward point distance only if it
                                                                    // spans time and implies under 60 per second,
                                                                    // filtering position jumps.
                                                                    if (t6 - timestart > 0 && myOwner_F1.dis_2p(lastx, lasty, t1, t2) / (t6 - timestart) < 60)
                                                                    {
                                                                        tmp_len += myOwner_F1.dis_2p(lastx, lasty, t1, t2);
                                                                    }
                                                                    // Trapezoid distance from the two speeds: speeds 10
                                                                    // and 14 over 20 s add (14 + 10) * 20 / 2 = 240;
                                                                    // steps of 240 s or more, or with a speed of 60 or
                                                                    // more, are skipped.
                                                                    if ((t6 - timestart) < 240 && t8 < 60 && len < 60)
                                                                    {
                                                                        tmp_len2 += ((t8 + len) * (t6 - timestart) / 2);
                                                                    }
                                                                    if (isbusy)
                                                                    {
                                                                        // Picks the rate band by average speed: with
                                                                        // thresholds 0,10,30 and rates 5,7, average 5 gives
                                                                        // rate 5 and average 20 gives rate 7.
                                                                        int counter = 0;
                                                                        while (counter < v1_array2.Length && (t8 + len) / 2.0 > double.Parse(v1_array1[counter])) counter++;
                                                                        if ((t6 - timestart) < 240 && t8 < 60 && len < 60 && (t6 - timestart) > 0)
                                                                        {
                                                                            // Fuel for the step is average speed × seconds ×
                                                                            // rate / 100000 plus a term from the speed change:
                                                                            // average 10, 30 s and rate 7 give 0.021.
                                                                            toterg1 += (((t8 + len) / 2.0) * (t6 - timestart) * double.Parse(v1_array2[counter - 1]) / 100000) + ((Math.Exp((t8 - len) / (t6 - timestart)) - 1) * 0.0002);
                                                                        }
                                                                    }

                                                                    // Totals are added when a move closes; tmp_len and
                                                                    // tmp_len2 are not cleared here but when the
                                                                    // following stop closes.
                                                                    totdistance += tmp_len;
                                                                    totgdistance += tmp_len2;
                                                                    if (totmaxs < tmp_lasttime2) totmaxs = tmp_lasttime2;
                                                                    wh.Write("<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>Deplasare</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + myOwner_F1.s_to_t(tmp_tdif2) + "</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + tmp_day_deplasare + "</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + t3 + " " + t4 + "</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + Math.Round(tmp_len).ToString() + " m</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + Math.Round(tmp_len2).ToString() + " m</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + Math.Round((decimal)tmp_len2 / (decimal)tmp_tdif2, 2).ToString() + " m/s =~ " + Math.Round((decimal)tmp_len2 * 3.6m / (decimal)tmp_tdif2, 1).ToString() + " Km/h</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + tmp_lasttime2.ToString() + " m/s =~ " + ((decimal)tmp_lasttime2 * 3.6m).ToString() + " Km/h</font></td></tr>");
                                                                    wh.Flush();
                                                                    // The move time is cleared so that a later flush
                                                                    // does not write this move again.
                                                                    tmp_tdif2 = 0;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // A non-zero speed either closes a stop or extends a
                                                                // move.
                                                                if (len == 0)
                                                                {
                                                                    tmp_idle += (t6 - timestart);
                                                                    // The closing stop includes the gap up to this
                                                                    // moving row before it is added to stopped time.
                                                                    tottime += tmp_idle;
                                                                    if (tmp_idle >= 120)
                                                                    {
                                                                        wh.Write("<tr><td align='left' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>Stationare</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>" + myOwner_F1.s_to_t(tmp_idle) + "</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>" + tmp_day_stationare + "</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>" + t3 + " " + t4 + "</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td></tr>");
                                                                        wh.Flush();
                                                                        if (isbusy)
                                                                        {
                                                                            toterg1 += (dpp[1] * dpp[2] * dpp[3] / 100000);
                                                                        }
                                                                        stationaripunct += "Europa" + "\t" + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')) + "\t" + "0" + "\t" + "0" + "\t" + tmp_idle + "\t" + tmp_day_stationare + "\t" + t3 + " " + t4 + "\t" + lastx.ToString() + "\t" + lasty.ToString() + "\n";
                                                                    }
                                                                    else
                                                                    {
                                                                        wh.Write("<tr><td align='left' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>Oprire</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>" + myOwner_F1.s_to_t(tmp_idle) + "</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>" + tmp_day_stationare + "</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>" + t3 + " " + t4 + "</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td></tr>");
                                                                        wh.Flush();
                                                                        if (isbusy)
                                                                        {
                                                                            toterg1 = toterg1 + (dpp[0] * tmp_idle / 3600.0) + (dpp[1] * dpp[2] * dpp[3] / 100000);
                                                                        }
                                                                    }
                                                                    // A new move begins at this row, with its top speed
                                                                    // starting from this row's speed.
                                                                    tmp_idle = 0;
                                                                    tmp_day_deplasare = t3 + " " + t4;
                                                                    tmp_tdif2 = 0;
                                                                    tmp_len = 0;
                                                                    tmp_len2 = 0;
                                                                    tmp_lasttime2 = t8;
                                                                }
                                                                else
                                                                {
                                                                    // The move continues: time, both distances and fuel
                                                                    // grow by the same rules as when a move closes.
                                                                    tmp_tdif2 += (t6 - timestart);
                                                                    if (t6 - timestart > 0 && myOwner_F1.dis_2p(lastx, lasty, t1, t2) / (t6 - timestart) < 60)
                                                                    {
                                                                        tmp_len += myOwner_F1.dis_2p(lastx, lasty, t1, t2);
                                                                    }
                                                                    if ((t6 - timestart) < 240 && t8 < 60 && len < 60)
                                                                    {
                                                                        tmp_len2 += ((t8 + len) * (t6 - timestart) / 2);
                                                                    }
                                                                    if (isbusy)
                                                                    {
                                                                        int counter = 0;
                                                                        while (counter < v1_array2.Length && (t8 + len) / 2.0 > double.Parse(v1_array1[counter])) counter++;
                                                                        if ((t6 - timestart) < 240 && t8 < 60 && len < 60 && (t6 - timestart) > 0)
                                                                        {
                                                                            toterg1 += (((t8 + len) / 2.0) * (t6 - timestart) * double.Parse(v1_array2[counter - 1]) / 100000) + ((Math.Exp((t8 - len) / (t6 - timestart)) - 1) * 0.0002);
                                                                        }
                                                                    }
                                                                    // Top speed is the highest speed value seen in the
                                                                    // open move.
                                                                    if (tmp_lasttime2 < t8) tmp_lasttime2 = t8;
                                                                }
                                                            }

                                                            // The current row becomes the previous sample for
                                                            // the next comparison; blind-zone resets skip this
                                                            // because they set the same fields themselves.
                                                            lastx = t1;
                                                            lasty = t2;
                                                            lastday = t3;
                                                            lasttime = t4;
                                                            timestart = t6;
                                                            len = t8;
                                                            status = t7;
                                                        }

                                                        break;
                                                }

                                            }

                                        }
                                        sr2.Close();
                                    }
                                }

                                index1 = index1.AddDays(1);
                            }
                            // After the last day, any open stop and move are written, then the
                            // trailing blind zone and the vehicle summary; all of this happens
                            // only when at least one row matched.
                            if (k == 1)
                            {
                                // The final stop adds stopped time but, unlike stops closed inside
                                // the loop, no fuel.
                                if (tmp_idle > 0)
                                {
                                    if (tmp_idle >= 120)
                                    {
                                        wh.Write("<tr><td align='left' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>Stationare</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>" + myOwner_F1.s_to_t(tmp_idle) + "</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>" + tmp_day_stationare + "</font></td><td align='right' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>" + lastday + " " + lasttime + "</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#D4FFD4'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td></tr>");
                                        wh.Flush();
                                        stationaripunct += "Europa" + "\t" + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')) + "\t" + "0" + "\t" + "0" + "\t" + tmp_idle + "\t" + tmp_day_stationare + "\t" + lastday + " " + lasttime + "\t" + lastx.ToString() + "\t" + lasty.ToString() + "\n";
                                    }
                                    else
                                    {
                                        wh.Write("<tr><td align='left' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>Oprire</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>" + myOwner_F1.s_to_t(tmp_idle) + "</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>" + tmp_day_stationare + "</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>" + lastday + " " + lasttime + "</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td><td align='center' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>-</font></td></tr>");
                                        wh.Flush();
                                    }
                                    tottime += tmp_idle;
                                }
                                // The final move uses double arithmetic for its average and top
                                // speed, where rows inside the loop use decimal.
                                if (tmp_tdif2 > 0)
                                {
                                    wh.Write("<tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>Deplasare</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + myOwner_F1.s_to_t(tmp_tdif2) + "</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + tmp_day_deplasare + "</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + lastday + " " + lasttime + "</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + Math.Round(tmp_len).ToString() + " m</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + Math.Round(tmp_len2).ToString() + " m</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + (Math.Round(tmp_len2 / tmp_tdif2, 2)).ToString() + " m/s =~ " + (Math.Round(tmp_len2 / tmp_tdif2 * 3.6, 1)).ToString() + " Km/h</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + tmp_lasttime2.ToString() + " m/s =~ " + (Math.Round(tmp_lasttime2 * 3.6, 1)).ToString() + " Km/h</font></td></tr>");
                                    wh.Flush();
                                    totdistance += tmp_len;
                                    totgdistance += tmp_len2;
                                    if (totmaxs < tmp_lasttime2)
                                    {
                                        totmaxs = tmp_lasttime2;
                                    }
                                }
                                // Time from the last sample to range end is counted as blind time
                                // and written as a blind row.
                                if (timestart < d3)
                                {
                                    wh.Write("<tr><td align='left' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>" + myOwner_F1.setpagelang("Blind zone", myOwner_F1.index_limbaj) + "</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>" + myOwner_F1.s_to_t(d3 - timestart) + "</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>" + lastday + " " + lasttime + "</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>" + myOwner_F1.DateTimeToStringMySQL(dt2) + "</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td><td align='center' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>-</font></td></tr>");
                                    wh.Flush();
                                    tmp_idle2 += d3 - timestart;
                                }
                                // The distance totals are scaled by the owner's factor_distanta
                                // only now, so the per-segment rows above show unscaled values.
                                totdistance *= myOwner_F1.factor_distanta;
                                totgdistance *= myOwner_F1.factor_distanta;
                                toterg2 *= myOwner_F1.factor_distanta;
                                // Moving time is the range minus stopped and blind time; with a
                                // 3600 s range, 1200 s stopped and 600 s blind it is 1800 s, and
                                // 18000 m gives 10 m/s, about 36 km/h.
                                if (ts1.TotalSeconds - tottime - tmp_idle2 > 0)
                                {
                                    wh.Write("<tr><td colspan='8' align='center'><br><font color='#0D287B' face='arial, verdana' size='2'><b>Situatie cumulata pe masina: </font><font color='#FF6103' face='arial, verdana' size='2'>" + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')) + "</font></b><br><table border='1' ceelpadding='0' cellspacing='0'><tr><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'><b>Indicator</b></font></td><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'><b>Valoare</b></font></td></tr><tr><td align='left'><font face='arial, verdana' color='#0D287B' size='2'>" + myOwner_F1.setpagelang("Durata analizata", myOwner_F1.index_limbaj) + ":</font></td><td align='right'><font face='arial, verdana' color='#0D287B' size='2'>" + myOwner_F1.s_to_t(ts1.TotalSeconds) + "</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + myOwner_F1.setpagelang("Deplasare totala", myOwner_F1.index_limbaj) + ":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + myOwner_F1.s_to_t(ts1.TotalSeconds - tottime - tmp_idle2) + "</font></td></tr><tr><td align='left' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>" + myOwner_F1.setpagelang("Stationare totala", myOwner_F1.index_limbaj) + ":</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>" + myOwner_F1.s_to_t(tottime) + "</font></td></tr><tr><td align='left' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>" + myOwner_F1.setpagelang("Blind zone", myOwner_F1.index_limbaj) + ":</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>" + myOwner_F1.s_to_t(tmp_idle2) + "(~" + Math.Round(totidle) + " m)</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + myOwner_F1.setpagelang("Distanta parcursa", myOwner_F1.index_limbaj) + ":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + Math.Round(totdistance).ToString() + " (m)</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + myOwner_F1.setpagelang("Distanta geometrica", myOwner_F1.index_limbaj) + ":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + Math.Round(toterg2).ToString() + " (m)</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + myOwner_F1.setpagelang("Distanta parcursa", myOwner_F1.index_limbaj) + " (v):</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + Math.Round(totgdistance).ToString() + " (m)</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + myOwner_F1.setpagelang("Viteza medie", myOwner_F1.index_limbaj) + ":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + (Math.Round(totgdistance / (ts1.TotalSeconds - tottime - tmp_idle2), 2)) + " m/s =~ " + (Math.Round(totgdistance * 3.6 / (ts1.TotalSeconds - tottime - tmp_idle2), 1)) + " Km/h</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + myOwner_F1.setpagelang("Viteza maxima", myOwner_F1.index_limbaj) + ":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + totmaxs.ToString() + " m/s =~ " + Math.Round(totmaxs * 3.6).ToString() + " Km/h</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + myOwner_F1.setpagelang("Consum estimat", myOwner_F1.index_limbaj) + ":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + Math.Round(toterg1, 2) + " litri</font></td></tr></table><br></td></tr>");
                                    wh.Flush();
                                    // The same figures go into a compact row of the closing
                                    // summary table.
                                    tottable += "<tr><td>" + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')) + "</td><td>" + myOwner_F1.s_to_t(ts1.TotalSeconds - tottime - tmp_idle2) + "</td><td>" + myOwner_F1.s_to_t(tottime) + "</td><td>" + myOwner_F1.s_to_t(tmp_idle2) + "</td><td>" + Math.Round(totdistance) + " (m)</td><td>" + Math.Round(toterg2) + " (m)</td><td>" + Math.Round(totgdistance) + " (m)</td><td>" + Math.Round(totgdistance / (ts1.TotalSeconds - tottime - tmp_idle2), 2) + " m/s =~ " + Math.Round(totgdistance * 3.6 / (ts1.TotalSeconds - tottime - tmp_idle2), 1) + " Km/h</td><td>" + totmaxs.ToString() + " m/s =~ " + Math.Round(totmaxs * 3.6) + " Km/h</td><td>" + Math.Round(toterg1, 2) + " litri</td></tr>";

                                }
                                else
                                {
                                    // With no moving time left, average speed is written as a
                                    // literal 0 instead of dividing by zero or a negative number.
                                    wh.Write("<tr><td colspan='8' align='center'><br><font color='#0D287B' face='arial, verdana' size='2'><b>Situatie cumulata pe masina: </font><font color='#FF6103' face='arial, verdana' size='2'>" + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')) + "</font></b><br><table border='1' ceelpadding='0' cellspacing='0'><tr><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'><b>Indicator</b></font></td><th align='center' bgcolor='#3D59AB'><font face='arial, verdana' color='#ffffff' size='1'><b>Valoare</b></font></td></tr><tr><td align='left'><font face='arial, verdana' color='#0D287B' size='2'>" + myOwner_F1.setpagelang("Durata analizata", myOwner_F1.index_limbaj) + ":</font></td><td align='right'><font face='arial, verdana' color='#0D287B' size='2'>" + myOwner_F1.s_to_t(ts1.TotalSeconds) + "</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + myOwner_F1.setpagelang("Deplasare totala", myOwner_F1.index_limbaj) + ":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + myOwner_F1.s_to_t(ts1.TotalSeconds - tottime - tmp_idle2) + "</font></td></tr><tr><td align='left' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>" + myOwner_F1.setpagelang("Stationare totala", myOwner_F1.index_limbaj) + ":</font></td><td align='right' bgcolor='#E5EDF5'><font face='arial, verdana' color='#0D287B' size='1'>" + myOwner_F1.s_to_t(tottime) + "</font></td></tr><tr><td align='left' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>" + myOwner_F1.setpagelang("Blind zone", myOwner_F1.index_limbaj) + ":</font></td><td align='right' bgcolor='#D9D9D9'><font face='arial, verdana' color='#8B8989' size='1'>" + myOwner_F1.s_to_t(tmp_idle2) + "(~" + Math.Round(totidle) + " m)</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + myOwner_F1.setpagelang("Distanta parcursa", myOwner_F1.index_limbaj) + ":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + Math.Round(totdistance).ToString() + " (m)</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + myOwner_F1.setpagelang("Distanta geometrica", myOwner_F1.index_limbaj) + ":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + Math.Round(toterg2).ToString() + " (m)</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + myOwner_F1.setpagelang("Distanta parcursa", myOwner_F1.index_limbaj) + " (v):</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + Math.Round(totgdistance).ToString() + " (m)</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + myOwner_F1.setpagelang("Viteza medie", myOwner_F1.index_limbaj) + ":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>0 m/s =~ 0 Km/h</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + myOwner_F1.setpagelang("Viteza maxima", myOwner_F1.index_limbaj) + ":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + totmaxs.ToString() + " m/s =~ " + Math.Round(totmaxs * 3.6, 1) + " Km/h</font></td></tr><tr><td align='left' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + myOwner_F1.setpagelang("Consum estimat", myOwner_F1.index_limbaj) + ":</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>" + Math.Round(toterg1, 2) + " litri</font></td></tr></table><br></td></tr>");
                                    wh.Flush();
                                    tottable += "<tr><td>" + whatIdidday[masini].Substring(0, whatIdidday[masini].IndexOf('\t')) + "</td><td>" + myOwner_F1.s_to_t(ts1.TotalSeconds - tottime - tmp_idle2) + "</td><td>" + myOwner_F1.s_to_t(tottime) + "</td><td>" + myOwner_F1.s_to_t(tmp_idle2) + "</td><td>" + Math.Round(totdistance) + " (m)</td><td>" + Math.Round(toterg2) + " (m)</td><td>" + Math.Round(totgdistance) + " (m)</td><td>0 m/s =~ 0 Km/h</td><td>" + totmaxs.ToString() + " m/s =~ " + Math.Round(totmaxs * 3.6) + " Km/h</td><td>" + Math.Round(toterg1, 2) + " litri</td></tr>";
                                }
                                wh.Write("</table><br><br>");
                                wh.Flush();
                            }
                            // Written for every vehicle, so vehicles without rows still add an
                            // empty cell to the outer layout table.
                            wh.Write("</td></tr><tr><td>");
                            wh.Flush();
                        }
                        wh.Write("</td></tr></table>");
                        wh.Flush();
                        // The summary table lists one row per vehicle that had matching rows, in
                        // list order.
                        wh.Write("<br><br>Sinteza<br><br><table border=\"1\"><tr><td>"+myOwner_F1.setpagelang("Masina", myOwner_F1.index_limbaj)+"</td><td>"+myOwner_F1.setpagelang("Deplasare totala", myOwner_F1.index_limbaj)+"</td><td>"+myOwner_F1.setpagelang("Stationare totala", myOwner_F1.index_limbaj)+"</td><td>"+myOwner_F1.setpagelang("Blind zone", myOwner_F1.index_limbaj)+"</td><td>"+myOwner_F1.setpagelang("Distanta parcursa", myOwner_F1.index_limbaj)+"</td><td>"+myOwner_F1.setpagelang("Distanta geometrica", myOwner_F1.index_limbaj)+"</td><td>"+myOwner_F1.setpagelang("Distanta parcursa", myOwner_F1.index_limbaj)+" (v)</td><td>"+myOwner_F1.setpagelang("Viteza medie", myOwner_F1.index_limbaj)+"</td><td>"+myOwner_F1.setpagelang("Viteza maxima", myOwner_F1.index_limbaj)+"</td><td>"+myOwner_F1.setpagelang("Consum estimat", myOwner_F1.index_limbaj)+"</td></tr>" + tottable + "</table>");
                        wh.Flush();
                        wh.Write("</body></html>");
                        wh.Flush();
                        wh.Close();

                        // temp/stationari.txt is overwritten with the long stops of this report,
                        // empty if there were none.
                        System.IO.StreamWriter wh0 = System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "stationari.txt");
                        try
                        {
                            wh0.Write(stationaripunct);
                            wh0.Flush();
                            wh0.Close();
                        }
                        finally
                        {
                            if (wh0 != null)
                            ((IDisposable)wh0).Dispose();
                        }
                    }
                    finally
                    {
                        if (wh != null)
                        ((IDisposable)wh).Dispose();
                    }
                    // Shown only after both files are written; any exception above skips this and
                    // goes to the catch.
                    Form_ie f = new Form_ie(myOwner_F1);
                    f.webView21.Source = new Uri(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "raport.html");
                    f.Show();
                }
                catch (Exception exc)
                {
                    // Same trimming of the exception text as in captura, but with no guard, so
                    // text lacking " in " or a later backslash makes Remove throw inside the
                    // catch.
                    string exc2 = exc.ToString().Remove(exc.ToString().LastIndexOf(" in ") + 4, exc.ToString().LastIndexOf("\\") - exc.ToString().LastIndexOf(" in ") - 3);
                    MessageBox.Show(exc2);
                }
            }
			// Runs after every call, including unknown keywords, so the owner form is always asked
			// to repaint.
			myOwner_F1.Invalidate();
		}
		#endregion		
	}
}
