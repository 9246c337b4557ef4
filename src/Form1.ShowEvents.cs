/*
 * Builds an XML list of one car's input events for a single past day and shows it in the form.
 * show_events parses an '&'-separated key=value string and requires one car and a start and end on
 * the same calendar day. For a day before today it makes sure a per-day summary
 * date\Y\M\D\pozitii_io.tmp exists, either copied from conflicte\zile\Y\M\D\temp\raport_io.txt or
 * built by scrie_pozitii_io. It then keeps the summary rows matching the car, the event types
 * checked in lst_ev and the time window, and saves them to temp\events.xml, which is loaded into
 * container. scrie_pozitii_io pairs each ev_car.txt event with the car's position track,
 * interpolating the position at the event time and naming states through inputuri_nume; all paths
 * hang off the current working directory.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace SELNODEX
{
  public partial class Form1 : System.Windows.Forms.Form
  {
    private void show_events(int tip)
    {
      // When argumente_vizualizare is one character or empty nothing is parsed, so nr_masina stays
      // "" and the check below rejects the request.
      string[] argumente = argumente_vizualizare.Split('&');
      DateTime dela = new DateTime(), pana = new DateTime();
      double lat_min = 0, lat_max = 0, long_min = 0, long_max = 0;
      string Id_user = "", Id_grup = "", Id_subgrup = "", nr_masina = "";
      double dela_s = 0, pana_s = 0;
      string oras = zonazoster;
      if (argumente_vizualizare.Length > 1)
      {
        for (int i = 0; i < argumente.Length; i++)
        {
          // Each argument must contain '=', because IndexOf returns -1 and Substring(0, -1)
          // throws. Keys are matched exactly and case-sensitively, unknown keys are ignored, and a
          // repeated key keeps its last value.
          if (argumente[i].Substring(0, argumente[i].IndexOf("=")) == "dela")
                    {
                          // '~' separates date from time and '_' stands for ':', so
                          // "dela=2014-03-05~08_30_00" gives DateTime.Parse("2014-03-05 08:30:00")
                          // under the current culture, and the text after '~' goes to
                          // TimeToSeconds for the window start.
                          dela = DateTime.Parse(argumente[i].
                            Substring(argumente[i].IndexOf("=") + 1).
                            Replace("~", " ").Replace("_", ":"));
                          dela_s = TimeToSeconds(argumente[i].
                            Substring(argumente[i].IndexOf("~") + 1).
                            Replace("_", ":"));
                    }
          // Same format as dela; pana_s is the exclusive end of the window, because the row filter
          // below tests time < pana_s.
          if (argumente[i].Substring(0, argumente[i].IndexOf("=")) == "panala")
                        {
                              pana = DateTime.Parse(argumente[i].
                                Substring(argumente[i].IndexOf("=") + 1).
                                Replace("~", " ").Replace("_", ":"));
                              pana_s = TimeToSeconds(argumente[i].
                                Substring(argumente[i].IndexOf("~") + 1).
                                Replace("_", ":"));
                        }
          // int.Parse means these bounds must be whole numbers; text such as "44.5" throws
          // FormatException.
          if (argumente[i].Substring(0, argumente[i].IndexOf("=")) == "lat_min")
            lat_min = int.Parse(argumente[i].Substring(argumente[i].IndexOf("=") + 1));
          if (argumente[i].Substring(0, argumente[i].IndexOf("=")) == "lat_max")
            lat_max = int.Parse(argumente[i].Substring(argumente[i].IndexOf("=") + 1));
          if (argumente[i].Substring(0, argumente[i].IndexOf("=")) == "long_min")
            long_min = int.Parse(argumente[i].Substring(argumente[i].IndexOf("=") + 1));
          if (argumente[i].Substring(0, argumente[i].IndexOf("=")) == "long_max")
            long_max = int.Parse(argumente[i].Substring(argumente[i].IndexOf("=") + 1));
          if (argumente[i].Substring(0, argumente[i].IndexOf("=")) == "Id_user")
            Id_user = argumente[i].Substring(argumente[i].IndexOf("=") + 1);
          if (argumente[i].Substring(0, argumente[i].IndexOf("=")) == "Id_grup")
            Id_grup = argumente[i].Substring(argumente[i].IndexOf("=") + 1);
          if (argumente[i].Substring(0, argumente[i].IndexOf("=")) == "Id_subgrup")
            Id_subgrup = argumente[i].Substring(argumente[i].IndexOf("=") + 1);
          if (argumente[i].Substring(0, argumente[i].IndexOf("=")) == "nr_masina")
            nr_masina = argumente[i].Substring(argumente[i].IndexOf("=") + 1);
          // oras replaces the default zonazoster and selects the map used by xy_from_latlon for X
          // and Y.
          if (argumente[i].Substring(0, argumente[i].IndexOf("=")) == "oras")
            oras = argumente[i].Substring(argumente[i].IndexOf("=") + 1);
        }
      }
      // Events are shown only for a car name of at least two characters and for dela and pana on
      // the same year, month and day; the times within that day may differ. Only tip 0 reports a
      // rejection, so other callers fail silently.
      if (nr_masina.Length < 2 || dela.Year.ToString() != pana.Year.ToString()
		    || dela.Month.ToString() != pana.Month.ToString() ||
		    dela.Day.ToString() != pana.Day.ToString())
      {
        if (tip == 0)
        {
          MessageBox.Show("If you want to see the events\nthen you must choose a single car\nand into one day interval!");
        }
      }
      else
      {
        // A start after today's midnight means today; this branch only builds sir_in, one
        // character per lst_ev item, e.g. three items with the first and third checked give "101".
        if (dela > new
          DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0))
        {
          string sir_in = "";
          for (int i = 0; i < lst_ev.Items.Count; i++)
            if (lst_ev.Items[i].Checked)
              sir_in += "1";
            else
              sir_in += "0";

          Random rnd = new Random(0);
        }
        else
        {
          //------------------------------ Verificare daca folderul exista --------------

          string adev = ";";
          // adev becomes ";A;B;" so that the row filter's IndexOf(";" + type + ";") matches whole
          // names only, e.g. ";Motor;" does not match inside ";Motorina;". SubItems[1] text must
          // equal column 3 of pozitii_io.tmp.
          for (int i = 0; i < lst_ev.Items.Count; i++)
            if (lst_ev.Items[i].Checked)
              adev = adev + lst_ev.Items[i].SubItems[1].Text + ";";
          // Month and day are not zero-padded, so 5 March 2014 looks in date\2014\3\5\.
          if (!Directory.Exists(System.IO.Directory.GetCurrentDirectory() + @"\" + "date" +
            @"\" + dela.Year.ToString() + @"\" + dela.Month.ToString() +
            @"\" + dela.Day.ToString() + @"\"))
          // daca in ziua asta nu s-a facut backup
          {
            if (tip == 0)
            {
              MessageBox.Show("You have no backup on this day!");
            }
          }
          else
          {
            //------------ Verificare fisier general ---------------------
            if (!File.Exists(System.IO.Directory.GetCurrentDirectory() + @"\" + "date" +
              @"\" + dela.Year.ToString() + @"\" + dela.Month.ToString() +
              @"\" + dela.Day.ToString() + @"\" + "pozitii_io.tmp"))
            {
              //--------------- Verificare existenta fisier raport_io.txt ------------
              if (File.Exists(System.IO.Directory.GetCurrentDirectory() + @"\" + "conflicte" +
            @"\" + "zile" + @"\" + dela.Year.ToString() + @"\" + dela.Month.ToString() +
            @"\" + dela.Day.ToString() + @"\" + "temp" + @"\" + "raport_io.txt"))
              {
                //------------------ Copiere ----------------------------
                File.Copy(System.IO.Directory.GetCurrentDirectory() + @"\" + "conflicte" +
              @"\" + "zile" + @"\" + dela.Year.ToString() + @"\" + dela.Month.ToString() +
              @"\" + dela.Day.ToString() + @"\" + "temp" + @"\" + "raport_io.txt",
                System.IO.Directory.GetCurrentDirectory() + @"\" + "date" + @"\" +
                dela.Year.ToString() + @"\" + dela.Month.ToString() +
                @"\" + dela.Day.ToString() + @"\" + "pozitii_io.tmp");
              }
              else
              {
                // pozitii_io.tmp acts as a per-day cache: once it exists it is reused, so later
                // changes to that day's ev_ files are not picked up until it is deleted. Building
                // it runs on the UI thread, so Refresh forces the label to paint before the form
                // blocks.
                label1.Visible = true;
                label1.Text = "Gasire pozitii IO ...";
                label1.Refresh();
                scrie_pozitii_io(dela, System.IO.Directory.GetCurrentDirectory() + @"\" + "date" + @"\" + dela.Year.ToString() + @"\" + dela.Month.ToString() + @"\" + dela.Day.ToString() + @"\" + "pozitii_io.tmp");
                label1.Visible = false;
              }
            }

            //--------------------------------------- Afisarea datelor ----------------

            xmldoc = new XmlDocument();
            // Create the XML Declaration, and append it to XML document
            xmlnode = xmldoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
            // xmldoc and the node fields are form members, so after the call they hold the last
            // document built; the shape is Data > Events > EventN.
            xmldoc.AppendChild(xmlnode);
            // Create the root element
            date = xmldoc.CreateElement("", "Data", "");
            xmldoc.AppendChild(date);

            events = xmldoc.CreateElement("", "Events", "");
            date.AppendChild(events);

            // Each summary line is tab-separated: date, car, time, type, state, latitude,
            // longitude, the layout scrie_pozitii_io writes.
            StreamReader sr_pozitii = File.OpenText(System.IO.Directory.GetCurrentDirectory() + @"\" + "date" + @"\"
              + dela.Year.ToString() + @"\" + dela.Month.ToString() + @"\" + dela.Day.ToString() + @"\"
              + "pozitii_io.tmp");
            string rand_curent = null;
            while ((rand_curent = sr_pozitii.ReadLine()) != null)
            {
              string[] date_rand = rand_curent.Split('\t');

              // The car matches ignoring hyphens and case, so "B-12-ABC" equals "b12abc"; the type
              // must be checked in lst_ev, and the time must lie in [dela_s, pana_s). A row with
              // fewer than seven columns throws here or below.
              if (
              nr_masina.Replace("-", "").ToLower() == date_rand[1].Replace("-", "").ToLower() &&
              adev.IndexOf(";" + date_rand[3] + ";") >= 0 &&
              (dela_s <= TimeToSeconds(date_rand[2]) && TimeToSeconds(date_rand[2]) < pana_s)
              )
              {
                //------------ Scriere -------------------------------
                string IO_sel = "0";
                // The suffix picks the element name: Marfa and Vanzare both become Event2, and any
                // unlisted type falls back to Event0 like Motor.
                switch (date_rand[3])
                {
                  case "Motor": IO_sel = "0"; break;
                  case "Benzina": IO_sel = "1"; break;
                  case "Marfa": IO_sel = "2"; break;
                  case "Capota": IO_sel = "3"; break;
                  case "Vanzare": IO_sel = "2"; break;
                  default: IO_sel = "0"; break;

                }
                eventu = xmldoc.CreateElement("", "Event" + IO_sel, "");
                events.AppendChild(eventu);
                double[] X_Y;
                // Columns 5 and 6 are latitude and longitude, converted by gmstoseconds and
                // projected for oras; X_Y[0] goes to X and X_Y[1] to Y.
                X_Y = xy_from_latlon(oras, gmstoseconds(date_rand[5]),
                  gmstoseconds(date_rand[6]));
                elemente = xmldoc.CreateElement("", "X", "");
                xmltext = xmldoc.CreateTextNode(X_Y[0].ToString());
                elemente.AppendChild(xmltext);
                eventu.AppendChild(elemente);

                elemente = xmldoc.CreateElement("", "Y", "");
                xmltext = xmldoc.CreateTextNode(X_Y[1].ToString());
                elemente.AppendChild(xmltext);
                eventu.AppendChild(elemente);

                elemente = xmldoc.CreateElement("", "Adresa", "");
                // Adresa carries the date, a space, the time and then the literal ";;4;".
                xmltext = xmldoc.CreateTextNode(date_rand[0] + " " + date_rand[2] + ";;4;");
                elemente.AppendChild(xmltext);
                eventu.AppendChild(elemente);

                elemente = xmldoc.CreateElement("", "Nume", "");
                xmltext = xmldoc.CreateTextNode(nr_masina);
                elemente.AppendChild(xmltext);
                eventu.AppendChild(elemente);

                elemente = xmldoc.CreateElement("", "Tip", "");
                xmltext = xmldoc.CreateTextNode(date_rand[3]);
                elemente.AppendChild(xmltext);
                eventu.AppendChild(elemente);

                elemente = xmldoc.CreateElement("", "Telefon", "");
                // Telefon joins type and state, e.g. "Motor inchis".
                xmltext = xmldoc.CreateTextNode(date_rand[3] + " " + date_rand[4]);
                elemente.AppendChild(xmltext);
                eventu.AppendChild(elemente);

                // Id, Sigla and WWW get the same constant text for every event.
                elemente = xmldoc.CreateElement("", "Id", "");
                xmltext = xmldoc.CreateTextNode("1");
                elemente.AppendChild(xmltext);
                eventu.AppendChild(elemente);

                elemente = xmldoc.CreateElement("", "Sigla", "");
                xmltext = xmldoc.CreateTextNode("1");
                elemente.AppendChild(xmltext);
                eventu.AppendChild(elemente);

                elemente = xmldoc.CreateElement("", "WWW", "");
                xmltext = xmldoc.CreateTextNode("ff");
                elemente.AppendChild(xmltext);
                eventu.AppendChild(elemente);
              }
            }

            sr_pozitii.Close();


            //--- salvare fisier xml
            try
            {
              // The file is written to temp\events.xml and then read back as plain text into
              // container; any failure, such as a missing temp folder, is swallowed and leaves
              // container as it was.
              xmldoc.Save(System.IO.Directory.GetCurrentDirectory() + @"\temp\" +
                "events.xml");
              container.LoadFile(System.IO.Directory.GetCurrentDirectory() +
                @"\temp\" + "events.xml", RichTextBoxStreamType.PlainText);
            }
            catch
            { }
          }
        }
      }
    }


    /// <summary>
    /// The names of the inputs I1..I16 and of I92 (sales), from inputuri.txt or else "I1".."I16"
    /// and "Vanzare"; index k is input k+1, index 16 is I92.
    /// </summary>
    internal string[] inputuri_nume()
    {
      // Seventeen slots: index k holds input k+1 and index 16 holds I92.
      string[] sir_inputuri = new string[17];
      // With the file present, only keys listed in it are filled; the other slots stay null
      // instead of getting the defaults below. A line with a listed key but no tab throws at
      // coloane_inputuri[1], while lines with other keys are skipped.
      if (File.Exists(System.IO.Directory.GetCurrentDirectory() + @"\" + "inputuri.txt"))
      {
        StreamReader sr_inputuri = File.OpenText(System.IO.Directory.GetCurrentDirectory() + @"\"
          + "inputuri.txt");
        string rand_inputuri_curent = null;
        while ((rand_inputuri_curent = sr_inputuri.ReadLine()) != null)
        {
          string[] coloane_inputuri = rand_inputuri_curent.Split('\t');
          switch (coloane_inputuri[0])
          {
            case "I1": sir_inputuri[0] = coloane_inputuri[1]; break;
            case "I2": sir_inputuri[1] = coloane_inputuri[1]; break;
            case "I3": sir_inputuri[2] = coloane_inputuri[1]; break;
            case "I4": sir_inputuri[3] = coloane_inputuri[1]; break;
            case "I5": sir_inputuri[4] = coloane_inputuri[1]; break;
            case "I6": sir_inputuri[5] = coloane_inputuri[1]; break;
            case "I7": sir_inputuri[6] = coloane_inputuri[1]; break;
            case "I8": sir_inputuri[7] = coloane_inputuri[1]; break;
            case "I9": sir_inputuri[8] = coloane_inputuri[1]; break;
            case "I10": sir_inputuri[9] = coloane_inputuri[1]; break;
            case "I11": sir_inputuri[10] = coloane_inputuri[1]; break;
            case "I12": sir_inputuri[11] = coloane_inputuri[1]; break;
            case "I13": sir_inputuri[12] = coloane_inputuri[1]; break;
            case "I14": sir_inputuri[13] = coloane_inputuri[1]; break;
            case "I15": sir_inputuri[14] = coloane_inputuri[1]; break;
            case "I16": sir_inputuri[15] = coloane_inputuri[1]; break;
            case "I92": sir_inputuri[16] = coloane_inputuri[1]; break;
          }
        }
        sr_inputuri.Close();
      }
      else
      {
        sir_inputuri[0] = "I1";
        sir_inputuri[1] = "I2";
        sir_inputuri[2] = "I3";
        sir_inputuri[3] = "I4";
        sir_inputuri[4] = "I5";
        sir_inputuri[5] = "I6";
        sir_inputuri[6] = "I7";
        sir_inputuri[7] = "I8";
        sir_inputuri[8] = "I9";
        sir_inputuri[9] = "I10";
        sir_inputuri[10] = "I11";
        sir_inputuri[11] = "I12";
        sir_inputuri[12] = "I13";
        sir_inputuri[13] = "I14";
        sir_inputuri[14] = "I15";
        sir_inputuri[15] = "I16";
        sir_inputuri[16] = "Vanzare";
      }
      return sir_inputuri;
    }

    /// <summary>
    /// Writes to fisier the input events of day dela of every car with a date\Y\M\D\ev_car.txt,
    /// one line each: day, car, time, input name, state, then the position at that time
    /// interpolated from date\Y\M\D\car.txt (lat and lon as s_geo writes them).
    /// </summary>
    internal void scrie_pozitii_io(DateTime dela, string fisier)
    {
      //------------------------ Preluam fisierele care s-au scris -------------------------------
      System.IO.DirectoryInfo dirFiles = new System.IO.DirectoryInfo
          (System.IO.Directory.GetCurrentDirectory() + @"\" + "date" + @"\" + dela.Year.ToString() + @"\"
        + dela.Month.ToString() + @"\" + dela.Day.ToString() + @"\");
      // "ev_X.txt" yields X by dropping three leading and four trailing characters, e.g.
      // "ev_B12ABC.txt" gives "B12ABC"; the other .txt names lose only ".txt". Names are
      // tab-joined and split again below, with RemoveEmptyEntries dropping the empty result of a
      // folder without ev_ files.
      string fisiere_nev = "", fisiere_ev = "";
      foreach (System.IO.FileInfo fileInfo in dirFiles.GetFiles("*.txt"))
      {
        if (fileInfo.Name.IndexOf("ev_") == 0)
        {
          if (fisiere_ev.Length == 0)
            fisiere_ev = fileInfo.Name.Substring(3, fileInfo.Name.Length - 7);
          else
            fisiere_ev = fisiere_ev + "\t" + fileInfo.Name.Substring(3,
              fileInfo.Name.Length - 7);
        }
        else
        {
          if (fisiere_nev.Length == 0)
            fisiere_nev = fileInfo.Name.Substring(0, fileInfo.Name.Length - 4);
          else
            fisiere_nev = fisiere_nev + "\t" + fileInfo.Name.Substring(0,
              fileInfo.Name.Length - 4);
        }
      }
      string[] sir_inputuri = inputuri_nume();

      string[] sir_fisiere_ev = fisiere_ev.Split(new char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
      // CreateText overwrites fisier, so the summary always covers exactly the ev_ files present
      // now.
      using (StreamWriter outputFile = File.CreateText(fisier))
      {
        // Cars are written in the order GetFiles returned their ev_ files, and each car's events
        // keep their order in its file.
        for (int i = 0; i < sir_fisiere_ev.Length; i++)
        {
          //-------------------- Preluam din fisierele cu evenimente ------------
          StreamReader sr = File.OpenText(System.IO.Directory.GetCurrentDirectory() + @"\" + "date" + @"\"
            + dela.Year.ToString() + @"\" + dela.Month.ToString() + @"\" + dela.Day.ToString() + @"\"
            + "ev_" + sir_fisiere_ev[i] + ".txt");
          string rand_ev_curent = null;
          while ((rand_ev_curent = sr.ReadLine()) != null)
          {
            // An event line holds time, code, state and, for code 92, a fourth column. Codes 90,
            // 91, 60 to 66 and 92 have fixed names; any other code n is named sir_inputuri[n-1],
            // so it must be 1 to 16 or the lookup throws.
            string[] coloane_ev = rand_ev_curent.Split('\t');
            string IO = coloane_ev[0];
            string Stare = "";
            string IO_gps = coloane_ev[2];
            // State 0 and 1 become "deschis" and "inchis", other values pass through unchanged,
            // and the fixed codes below replace the state with "-".
            if (IO_gps == "0") IO_gps = "deschis";
            if (IO_gps == "1") IO_gps = "inchis";
            if (coloane_ev[1] == "90")
            {
              Stare = "Restartare";
              IO_gps = "-";
            }
            else if (coloane_ev[1] == "91")
            {
              Stare = "online fara GPS";
              IO_gps = "-";
            }
            else if (coloane_ev[1] == "60")
            {
              Stare = "Low battery alarm"; IO_gps = "-";
            }
            else if (coloane_ev[1] == "61")
            {
              Stare = "Over speed alarm"; IO_gps = "-";
            }
            else if (coloane_ev[1] == "62")
            {
              Stare = "Movement alarm"; IO_gps = "-";
            }
            else if (coloane_ev[1] == "63")
            {
              Stare = "Geo fence alarm"; IO_gps = "-";
            }
            else if (coloane_ev[1] == "64")
              {Stare = "Alarma unitate pornita"; IO_gps = "-";}
            else if (coloane_ev[1] == "65")
            {
              Stare = "Enter in blind area"; IO_gps = "-";
            }
            else if (coloane_ev[1] == "66")
            {
              Stare = "Exit of blind area"; IO_gps = "-";
            }
            else if (coloane_ev[1] == "92")
            {
              Stare = "Vanzare"; IO_gps = coloane_ev[3];
              // Column 3 must be at least four characters or Substring throws. For "vzz(7#C15)"
              // the length is IndexOf(")") minus IndexOf("(") minus 1, 9 - 3 - 1 = 5, giving
              // "7#C15"; its second '#' field "C15" becomes the state.
              if (IO_gps.Substring(0, 4) == "vzz(")
              {
                string[] date_rand_vz = IO_gps.Substring(4, IO_gps.IndexOf(")") - IO_gps.IndexOf("(") - 1)
                  .Split('#');
                IO_gps = date_rand_vz[1];
                // When sales\clvanz.txt exists, the first line whose column 0 equals that field
                // replaces it with column 1; without a match the field stays as it is.
                if (File.Exists(System.IO.Directory.GetCurrentDirectory() + @"\" + "sales" + @"\" +
                  "clvanz.txt"))
                {
                  StreamReader sr_vz = File.OpenText(System.IO.Directory.GetCurrentDirectory() + @"\" +
                    "sales" + @"\" + "clvanz.txt");
                  string rand_vz_curent = null;
                  bool gasit_vz = true;
                  // gasit_vz stays true until a match, so the first matching line wins.
                  while ((rand_vz_curent = sr_vz.ReadLine()) != null && gasit_vz)
                  {
                    string[] date_vz = rand_vz_curent.Split('\t');
                    if (date_vz[0] == IO_gps)
                    {
                      IO_gps = date_vz[1]; gasit_vz = false;
                    }
                  }
                  sr_vz.Close();
                }
              }
            }
            else
              Stare = sir_inputuri[int.Parse(coloane_ev[1]) - 1];

            //----------------------------------------------------------------
            StreamReader sr_fisier_ev = File.OpenText(System.IO.Directory.GetCurrentDirectory() + @"\" + "date" + @"\"
              + dela.Year.ToString() + @"\" + dela.Month.ToString() + @"\" + dela.Day.ToString() + @"\"
              + sir_fisiere_ev[i] + ".txt");
            // The car's track file car.txt is reopened from its start for every event; column 1 is
            // the time and columns 2 and 3 are latitude and longitude.
            string rand_fisier_ev_curent = null;
            double sec_prec = 0, lat_prec = 0, long_prec = 0, lat_int = 0, long_int = 0;
            while ((rand_fisier_ev_curent = sr_fisier_ev.ReadLine()) != null)
            {
              // The first fix at or after the event time ends the search. If no fix reaches it,
              // lat_int and long_int stay 0.
              if (TimeToSeconds(rand_fisier_ev_curent.Split('\t')[1])
                    >= TimeToSeconds(coloane_ev[0]))
              {
                // A previous fix counts only when both its values are positive; otherwise the
                // later fix is used as it is.
                if (long_prec > 0 && lat_prec > 0)
                {
                  // Linear interpolation back from the later fix: prev at 100 s with lat 10, next
                  // at 110 s with lat 20 and an event at 104 s give 20 - (110 - 104) / (110 - 100)
                  // * (20 - 10) = 14.
                  lat_int = ll_s(rand_fisier_ev_curent.Split('\t')[2]) - ((
                    (double)TimeToSeconds(rand_fisier_ev_curent.Split('\t')[1]) -
                    (double)TimeToSeconds(coloane_ev[0])) /
                    (TimeToSeconds(rand_fisier_ev_curent.Split('\t')[1]) - sec_prec))
                    * (ll_s(rand_fisier_ev_curent.Split('\t')[2]) - lat_prec);
                  long_int = ll_s(rand_fisier_ev_curent.Split('\t')[3]) - ((
                    (double)TimeToSeconds(rand_fisier_ev_curent.Split('\t')[1]) -
                    (double)TimeToSeconds(coloane_ev[0])) /
                    (TimeToSeconds(rand_fisier_ev_curent.Split('\t')[1]) - sec_prec))
                    * (ll_s(rand_fisier_ev_curent.Split('\t')[3]) - long_prec);
                }
                else
                {
                  lat_int = ll_s(rand_fisier_ev_curent.Split('\t')[2]);
                  long_int = ll_s(rand_fisier_ev_curent.Split('\t')[3]);
                }
                break;
              }
              else
              {
                lat_prec = ll_s(rand_fisier_ev_curent.Split('\t')[2]);
                long_prec = ll_s(rand_fisier_ev_curent.Split('\t')[3]);
                sec_prec = TimeToSeconds(rand_fisier_ev_curent.Split('\t')[1]);
              }
            }
            sr_fisier_ev.Close();
            //------------ Scriere in fisierul general -------------------------
            outputFile.Write(
            	            	DateToStringMySQL(dela) + "\t" + sir_fisiere_ev[i] + "\t" + IO +
              "\t" + Stare + "\t" + IO_gps +
              "\t" + s_geo(lat_int) + "\t" + s_geo(long_int) +
              "\r\n");
            // Flushing after each line puts every finished line on disk before the next event file
            // is read, so a later exception loses only the line in progress.
            outputFile.Flush();
          }
          sr.Close();
        }
        outputFile.Close();
      }
    }

    private void xpButton6_Click(object sender, System.EventArgs e)
    {
      // tip 0 lets show_events explain why nothing is shown.
      this.show_events(0);
    }

    private void xpButton7_Click(object sender, System.EventArgs e)
    {
      System.Diagnostics.Process p1 = new System.Diagnostics.Process();
      // rules.exe is looked for in the current working directory, not beside this program;
      // Process.Start throws if it is missing.
      p1.StartInfo.FileName = System.IO.Directory.GetCurrentDirectory() + @"\" + "rules.exe";
      p1.Start();
    }

    private void xpButton8_Click(object sender, System.EventArgs e)
    {
    }
  }//end of class

}//end of namespace
