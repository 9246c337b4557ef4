/*
 * Builds an XML list of map points from the tab-separated client file clienti.txt and, when the FP
 * type is selected for one car on one day, from a per-day log under foiparcurs. It then writes the
 * list to temp/puncte.xml and loads it into the container text box. show_puncte reads filters from
 * the '&'-separated key=value string argumente_vizualizare and the checked type codes in lst_tip.
 * It then appends Punct elements under Data/Puncte through the form fields xmldoc, date, puncte,
 * punct, elemente and xmltext, which every call overwrites. One button calls it with tip 0, and
 * another toggles lst_ev and xpButton6 together.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Media;
using System.Runtime.InteropServices;
using MySQLDriverCS;

namespace SELNODEX {
  public partial class Form1 : System.Windows.Forms.Form {

    /// <summary>
    /// tip only decides whether the FP warning box appears: 0 shows it, and any other value returns
    /// without a message.
    /// </summary>
    private void show_puncte(int tip) {
      // For example, "nr_masina=AB12&oras=Z" splits into two pieces, each compared by the text
      // before its first '='.
      string[] argumente = argumente_vizualizare.Split('&');
      DateTime dela, panala; dela = new DateTime(); panala = new DateTime();
      double lat_min = 0, lat_max = 0, long_min = 0, long_max = 0;
      // oras keeps zonazoster unless an "oras" piece overrides it.
      string Id_user, Id_grup, Id_subgrup, nr_masina, oras = zonazoster;
      Id_user = ""; Id_grup = ""; Id_subgrup = ""; nr_masina = "";
      // Each piece is expected to contain '='; without one, IndexOf returns -1 and Substring(0,
      // -1) throws ArgumentOutOfRangeException.
      if (argumente_vizualizare.Length > 1) {
        for (int zX = 0; zX < argumente.Length; zX++) {
          // Date values encode a space as '~' and ':' as '_', so "10_30" becomes "10:30" before
          // DateTime.Parse.
          if (argumente[zX].Substring(0, argumente[zX].IndexOf("=")) == "dela") dela = DateTime.Parse(argumente[zX].Substring(argumente[zX].IndexOf("=") + 1).Replace("~", " ").Replace("_", ":"));
          if (argumente[zX].Substring(0, argumente[zX].IndexOf("=")) == "panala") panala = DateTime.Parse(argumente[zX].Substring(argumente[zX].IndexOf("=") + 1).Replace("~", " ").Replace("_", ":"));
          // The coordinate bounds go through int.Parse, so a fractional value such as "45.5"
          // throws, although they are stored as doubles.
          if (argumente[zX].Substring(0, argumente[zX].IndexOf("=")) == "lat_min") lat_min = int.Parse(argumente[zX].Substring(argumente[zX].IndexOf("=") + 1));
          if (argumente[zX].Substring(0, argumente[zX].IndexOf("=")) == "lat_max") lat_max = int.Parse(argumente[zX].Substring(argumente[zX].IndexOf("=") + 1));
          if (argumente[zX].Substring(0, argumente[zX].IndexOf("=")) == "long_min") long_min = int.Parse(argumente[zX].Substring(argumente[zX].IndexOf("=") + 1));
          if (argumente[zX].Substring(0, argumente[zX].IndexOf("=")) == "long_max") long_max = int.Parse(argumente[zX].Substring(argumente[zX].IndexOf("=") + 1));
          if (argumente[zX].Substring(0, argumente[zX].IndexOf("=")) == "Id_user") Id_user = argumente[zX].Substring(argumente[zX].IndexOf("=") + 1);
          if (argumente[zX].Substring(0, argumente[zX].IndexOf("=")) == "Id_grup") Id_grup = argumente[zX].Substring(argumente[zX].IndexOf("=") + 1);
          if (argumente[zX].Substring(0, argumente[zX].IndexOf("=")) == "Id_subgrup") Id_subgrup = argumente[zX].Substring(argumente[zX].IndexOf("=") + 1);
          if (argumente[zX].Substring(0, argumente[zX].IndexOf("=")) == "nr_masina") nr_masina = argumente[zX].Substring(argumente[zX].IndexOf("=") + 1);
          if (argumente[zX].Substring(0, argumente[zX].IndexOf("=")) == "oras") oras = argumente[zX].Substring(argumente[zX].IndexOf("=") + 1);
        }
      }
      bool foiparcurs = false;
      // tipuri starts and ends with ';' so searches match whole codes; checking A and FP gives
      // ";A;FP;", and ";F;" will not match inside it.
      string tipuri = ";";
      for (int i = 0; i < this.lst_tip.Items.Count; i++)
        if (lst_tip.Items[i].Checked) tipuri += this.lst_tip.Items[i].SubItems[0].Text + ";";
      if (tipuri.IndexOf(";FP;") >= 0) {
        // FP needs a car number of at least two characters and dela and panala on the same
        // calendar day. When neither date is passed, both stay at the default DateTime and count
        // as the same day.
        if (nr_masina.Length < 2 || dela.Year.ToString() != panala.Year.ToString() || dela.Month.ToString() != panala.Month.ToString() || dela.Day.ToString() != panala.Day.ToString()) {
          if (tip == 0) {
            MessageBox.Show("If you want to see the FP points(Foaie Parcurs = tracking log book)\nthen must choose only a single car\nand into one day interval!");
          }
          return;
        } else foiparcurs = true;
      }
      // A fresh document replaces the shared fields on every call, so points from earlier calls
      // are not carried over.
      xmldoc = new System.Xml.XmlDocument();
      xmlnode = xmldoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
      xmldoc.AppendChild(xmlnode);
      date = xmldoc.CreateElement("", "Data", "");
      xmldoc.AppendChild(date);
      puncte = xmldoc.CreateElement("", "Puncte", "");
      date.AppendChild(puncte);
      System.IO.StreamReader sr;
      // The file is resolved against the current working directory, not the executable's folder.
      sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "clienti.txt");
      string linie;
      int nr_linie = 0;
      while ((linie = sr.ReadLine()) != null) {
        nr_linie++;
        string[] canale = linie.Split('\t');
        // The warning does not skip the line. If field 9 or 10 is missing, the try below fails, ok
        // stays false and the row is dropped.
        if (canale.Length < 21) MessageBox.Show("Linia " + nr_linie + " din fisierul clienti.txt este prost formatata. Pana la remedierea acestui fapt nu pot fi vizualizati clientii. Daca nu puteti remedia acest fapt apelati la furnizorul soft-ului");
        bool ok = false;
        string X = "", Y = "";
        try {
          // Fields 9 and 10 are parsed as latitude and longitude for the chosen zone. Any parse or
          // conversion exception is swallowed and leaves ok false.
          double[] retur = xy_from_latlon(oras, double.Parse(canale[9]), double.Parse(canale[10]));
          // Only points within ±76800 on both axes are kept; values are rounded to whole numbers,
          // so 1234.6 becomes "1235".
          if (retur[0] >= -76800 && retur[0] <= 76800 && retur[1] >= -76800 && retur[1] <= 76800) {
            X = Math.Round(retur[0]).ToString();
            Y = Math.Round(retur[1]).ToString();
            ok = true;
          }
        } catch { }
        // Field 8 is the client's type code. The && short-circuit means it is read only after the
        // coordinates succeeded.
        if (ok && (tipuri.IndexOf(";" + canale[8] + ";") >= 0)) {
          // The element name is "Punct" plus the second sub-item of the matching lst_tip row, or
          // "Punct001" when no row matches.
          string tip_puncte = "001";
          for (int k = 0; k < this.lst_tip.Items.Count; k++) {
            if (lst_tip.Items[k].SubItems[0].Text == canale[8]) {
              tip_puncte = lst_tip.Items[k].SubItems[1].Text; break;
            }
          }
          punct = xmldoc.CreateElement("", "Punct" + tip_puncte, "");
          puncte.AppendChild(punct);

          elemente = xmldoc.CreateElement("", "X", "");
          xmltext = xmldoc.CreateTextNode(X);
          elemente.AppendChild(xmltext);
          punct.AppendChild(elemente);

          elemente = xmldoc.CreateElement("", "Y", "");
          xmltext = xmldoc.CreateTextNode(Y);
          elemente.AppendChild(xmltext);
          punct.AppendChild(elemente);

          elemente = xmldoc.CreateElement("", "Adresa", "");
          // The address comes from field 2 with the fixed suffix ";;4;" appended.
          xmltext = xmldoc.CreateTextNode(canale[2] + ";;4;");
          elemente.AppendChild(xmltext);
          punct.AppendChild(elemente);

          elemente = xmldoc.CreateElement("", "Nume", "");
          xmltext = xmldoc.CreateTextNode(canale[0]);
          elemente.AppendChild(xmltext);
          punct.AppendChild(elemente);

          elemente = xmldoc.CreateElement("", "Tip", "");
          xmltext = xmldoc.CreateTextNode(canale[8]);
          elemente.AppendChild(xmltext);
          punct.AppendChild(elemente);

          elemente = xmldoc.CreateElement("", "Telefon", "");
          // Two phone fields are combined as "d=<field 5>;t=<field 6>".
          xmltext = xmldoc.CreateTextNode("d=" + canale[5] + ";t=" + canale[6]);
          elemente.AppendChild(xmltext);
          punct.AppendChild(elemente);

          elemente = xmldoc.CreateElement("", "Id", "");
          // Id and Sigla are always the constant "1" for every point.
          xmltext = xmldoc.CreateTextNode("1");
          elemente.AppendChild(xmltext);
          punct.AppendChild(elemente);

          elemente = xmldoc.CreateElement("", "Sigla", "");
          xmltext = xmldoc.CreateTextNode("1");
          elemente.AppendChild(xmltext);
          punct.AppendChild(elemente);

          elemente = xmldoc.CreateElement("", "WWW", "");
          xmltext = xmldoc.CreateTextNode("www.vendor.example");
          elemente.AppendChild(xmltext);
          punct.AppendChild(elemente);

          elemente = xmldoc.CreateElement("", "detalii", "");
          // detalii takes field 7, the same column kept as contract_client in the FP pass.
          xmltext = xmldoc.CreateTextNode(canale[7]);
          elemente.AppendChild(xmltext);
          punct.AppendChild(elemente);
        }
      }
      sr.Close();

      // The log path uses unpadded numbers from ToString, so day 3 of month 7 is read from folder
      // "7" as file "3.txt". No FP points are added if that file is absent.
      if (foiparcurs && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "foiparcurs" + System.IO.Path.DirectorySeparatorChar + dela.Year.ToString() + System.IO.Path.DirectorySeparatorChar + dela.Month.ToString() + System.IO.Path.DirectorySeparatorChar + dela.Day.ToString() + ".txt")) {
        sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "clienti.txt");
        linie = null; string clienti = "";
        while ((linie = sr.ReadLine()) != null) {
          string[] canale = linie.Split('\t');
          // This collects name, type code and field 7 for every client as newline-joined rows,
          // which are split back into client_data below.
          clienti += (clienti.Length > 0 ? "\n" : "") + canale[0] + "\t" + canale[8] + "\t" + canale[7];
        }
        sr.Close(); string[] client_data = clienti.Split('\n'); clienti = "";
        sr = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "foiparcurs" + System.IO.Path.DirectorySeparatorChar + dela.Year.ToString() + System.IO.Path.DirectorySeparatorChar + dela.Month.ToString() + System.IO.Path.DirectorySeparatorChar + dela.Day.ToString() + ".txt");
        linie = null;
        while ((linie = sr.ReadLine()) != null) {
          string[] canale = linie.Split('\t');
          // Log rows are kept only for the selected zone (field 1) and the selected car (field 5).
          if (canale[1] == oras && canale[5] == nr_masina) {
            string tip_puncte = "001", tip_client = "", contract_client = "";
            // This is a linear search matching the log's field 0 against client names, and the
            // first match wins. With no match, Tip and detalii stay empty and the type falls back
            // to 001.
            for (int dX = 0; dX < client_data.Length; dX++) {
              string[] canale1 = client_data[dX].Split('\t');
              if (canale[0] == canale1[0]) {
                tip_client = canale1[1]; contract_client = canale1[2];
                for (int k = 0; k < this.lst_tip.Items.Count; k++) {
                  if (lst_tip.Items[k].SubItems[0].Text == canale1[1]) {
                    tip_puncte = lst_tip.Items[k].SubItems[1].Text; break;
                  }
                }
                break;
              }
            }
            punct = xmldoc.CreateElement("", "Punct" + tip_puncte, "");
            puncte.AppendChild(punct);

            elemente = xmldoc.CreateElement("", "X", "");
            // X and Y are copied verbatim from fields 11 and 12, without the range check or
            // rounding used for client rows.
            xmltext = xmldoc.CreateTextNode(canale[11]);
            elemente.AppendChild(xmltext);
            punct.AppendChild(elemente);

            elemente = xmldoc.CreateElement("", "Y", "");
            xmltext = xmldoc.CreateTextNode(canale[12]);
            elemente.AppendChild(xmltext);
            punct.AppendChild(elemente);

            elemente = xmldoc.CreateElement("", "Adresa", "");
            xmltext = xmldoc.CreateTextNode(canale[2] + ";;4;");
            elemente.AppendChild(xmltext);
            punct.AppendChild(elemente);

            elemente = xmldoc.CreateElement("", "Nume", "");
            xmltext = xmldoc.CreateTextNode(canale[0]);
            elemente.AppendChild(xmltext);
            punct.AppendChild(elemente);

            elemente = xmldoc.CreateElement("", "Tip", "");
            xmltext = xmldoc.CreateTextNode(tip_client);
            elemente.AppendChild(xmltext);
            punct.AppendChild(elemente);

            elemente = xmldoc.CreateElement("", "Telefon", "");
            // Here the phone text is fields 3 and 4 joined by '-', unlike the "d=…;t=…" form used
            // for clients.
            xmltext = xmldoc.CreateTextNode(canale[3] + "-" + canale[4]);
            elemente.AppendChild(xmltext);
            punct.AppendChild(elemente);

            elemente = xmldoc.CreateElement("", "Id", "");
            xmltext = xmldoc.CreateTextNode("1");
            elemente.AppendChild(xmltext);
            punct.AppendChild(elemente);

            elemente = xmldoc.CreateElement("", "Sigla", "");
            xmltext = xmldoc.CreateTextNode("1");
            elemente.AppendChild(xmltext);
            punct.AppendChild(elemente);

            elemente = xmldoc.CreateElement("", "WWW", "");
            xmltext = xmldoc.CreateTextNode("www.vendor.example");
            elemente.AppendChild(xmltext);
            punct.AppendChild(elemente);

            elemente = xmldoc.CreateElement("", "detalii", "");
            xmltext = xmldoc.CreateTextNode(contract_client);
            elemente.AppendChild(xmltext);
            punct.AppendChild(elemente);
          }
        }
        sr.Close();
      }
      try {
        // An exception in either step is swallowed. If saving fails, LoadFile is never reached and
        // the container keeps its previous content.
        xmldoc.Save(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "puncte.xml");
        container.LoadFile(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "temp" + System.IO.Path.DirectorySeparatorChar + "puncte.xml", RichTextBoxStreamType.PlainText);
      } catch { }
    }

    /// <summary>
    /// Passing 0 lets show_puncte show the FP warning when the selection is invalid.
    /// </summary>
    private void xpButton4_Click(object sender, System.EventArgs e) {
      show_puncte(0);
    }

    private void xpButton5_Click(object sender, System.EventArgs e) {
      // The button's own caption holds the toggle state. Changing the "View"/"Hide" texts
      // elsewhere would break the switch.
      if (xpButton5.Text == "View") {
        lst_ev.Visible = true;
        xpButton6.Visible = true;
        xpButton5.Text = "Hide";
      } else {
        lst_ev.Visible = false;
        xpButton6.Visible = false;
        xpButton5.Text = "View";
      }
    }

  }
}
