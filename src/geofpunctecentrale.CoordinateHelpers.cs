/*
 * Gathers helpers for a form that lists points. They swap control texts between languages using
 * tab-separated files under config, send a form-encoded HTTP request and return the reply as text,
 * and fill an edit dialog from a double-clicked list row. The rest is geographic arithmetic in
 * which angles are arcseconds: conversions to and from radians and packed degree-minute numbers,
 * plane shift, scale and rotation, great-circle distance, and naming a grid sheet for a point or
 * recovering a sheet's bounds and centre. zonag1 is the full sheet namer, zona_gauss names only
 * the first level, limite_zona and centru_zona go from a name back to coordinates, and zonag2
 * turns hemisphere letters into signed input for zonag1.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.Text;
using System.IO;
using System.Web;
using System.Resources;


namespace SELNODEX
{
    public partial class geofpunctecentrale : System.Windows.Forms.Form
    {
        /// <summary>
        /// With tip 0 the language is read from the Limbaj line of setari_curente.txt, and texts
        /// move from the base column of meniu.txt to that language's column. Any other tip moves
        /// texts from oldL's column to newL's, and does nothing when the two names are equal. A
        /// language's number is the first tab field of its line in limbaje.txt and its name is the
        /// second field.
        /// </summary>
        internal void setlanguage(Int32 tip, string oldL, string newL)
        {
            if (tip == 0) // doar que a fost dechisa fereastra
            {
                // Without the settings file nothing is read and the controls keep their current
                // texts.
                if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt"))
                {
                    StreamReader sr20;
                    sr20 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "setari_curente.txt");
                    string line20 = null;
                    while ((line20 = sr20.ReadLine()) != null)
                    {
                        // Only a line starting exactly with "Limbaj:" counts, and every such line
                        // is handled, so a later one repeats the lookup.
                        if (line20.IndexOf("Limbaj:") == 0)
                        {
                            // The length must be above 8 so that text follows "Limbaj:" and its
                            // separator. For example, "Limbaj: english" gives Substring(7) "
                            // english", and trimming spaces and tabs leaves "english".
                            if (line20.Length > 8)
                            {
                                limbaj = line20.Substring(7).Trim().Trim('\t');
                                // "romana" is the base language, so no lookup or translation is
                                // done for it.
                                if (limbaj != "romana")
                                {
                                    // cauta care este indexul limbii din limbaje.txt
                                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                                    {
                                        StreamReader sr21;
                                        sr21 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
                                        
                                        string line21 = null;
                                        string[] str21 = null;
                                        while ((line21 = sr21.ReadLine()) != null)
                                        {
                                            str21 = line21.Split('\t');
                                            if (str21.Length > 1)
                                            {
                                                if (str21[1] == limbaj)
                                                {
                                                    // The break keeps the first matching line. A
                                                    // non-numeric index field makes Int32.Parse throw,
                                                    // and this method does not catch it.
                                                    index_limbaj = Int32.Parse(str21[0]);
                                                    break;
                                                }
                                            }
                                        }
                                        sr21.Close();
                                    }
                                    // The index must be positive because it is an offset from
                                    // column 3; an index of 0 would point at column 3 itself.
                                    if (index_limbaj > 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                                    {
                                        StreamReader sr;
                                        sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");

                                        string line = null;
                                        string[] str = null;
                                        while ((line = sr.ReadLine()) != null)
                                        {
                                            str = line.Split('\t');
                                            // Column 3 of meniu.txt holds the base text and column
                                            // 3 plus n holds language n. A line with too few
                                            // columns is skipped.
                                            if (str.Length > index_limbaj + 3) ProcessControls(this, str[3], str[3 + index_limbaj]);
                                        }
                                        sr.Close();
                                    }
                                }
                            }
                        }
                    }
                    sr20.Close();
                }
            }
            else
            {
                if (oldL != newL)
                {
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt"))
                    {
                        StreamReader sr21;
                        sr21 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "limbaje.txt");
                        string line21 = null;
                        string[] str21 = null;
                        int indmodif = -1;
                        int indnou = -1;
                        // Both indices are found in one pass. There is no break, so a name listed
                        // twice takes its last index. Since oldL differs from newL, the else-if
                        // never hides a match for newL.
                        while ((line21 = sr21.ReadLine()) != null)
                        {
                            str21 = line21.Split('\t');
                            if (str21.Length > 1)
                            {
                                if (str21[1] == oldL)
                                {
                                    indmodif = Int32.Parse(str21[0]);
                                }
                                else if (str21[1] == newL)
                                {
                                    indnou = Int32.Parse(str21[0]);
                                }
                            }

                        }
                        sr21.Close();
                        // Index 0 is accepted here and addresses base column 3, so switching back
                        // to the base language works. For example, indmodif 2 and indnou 0 pass
                        // column 5 as the current text and column 3 as its replacement.
                        if (indmodif >= 0 && indnou >= 0 && File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt"))
                        {
                            StreamReader sr;
                            sr = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "meniu.txt");

                            string line = null;
                            string[] str = null;
                            while ((line = sr.ReadLine()) != null)
                            {
                                str = line.Split('\t');
                                // The row must reach the larger of the two columns; shorter rows
                                // are skipped.
                                if (str.Length > Math.Max(indmodif, indnou) + 3) ProcessControls(this, str[indmodif + 3], str[indnou + 3]);
                            }
                            sr.Close();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sends a request to url and returns the response body as a string. A non-null payload
        /// makes it a POST with the payload as the form body, and a null payload sends no body.
        /// Errors are not thrown to the caller. Any exception becomes a small HTML string holding
        /// the exception text and "Transmission error", so callers can tell failure only by the
        /// returned content.
        /// </summary>
        public string postPage(string url, string payload)
		{
			WebResponse wrResponse = null;

			string received = "";

			try
			{
				WebRequest wrGETURL = WebRequest.Create(url);
                wrGETURL.ContentType = "application/x-www-form-urlencoded";
				StringBuilder data = new StringBuilder();
				// These three characters give a query string its structure and are copied through
				// unencoded. Only the text between them is URL-encoded, piece by piece.
				char[] escapeChars = {'?','=','&'};
				byte[] byteArray = null;
				if (payload != null)
				{
					wrGETURL.Method = "POST";				
					//clean payload to get valid url
					int i = 0;
					// Trace for "name=a b&x=1". From 0, '=' is found at 4, so "name" and "=" are
					// appended. From 5, '&' is found at 8, so "a+b" and "&" are appended. From 9,
					// '=' is found at 10. From 11 nothing is found, so "1" is appended and the
					// loop stops, giving "name=a+b&x=1". When a separator is the last character, i
					// reaches Length and the loop ends.
					while (i < payload.Length)
					{
						int j = payload.IndexOfAny(escapeChars, i);
						//length remaining chars
						if (j == -1)
						{
							data.Append(HttpUtility.UrlEncode(payload.Substring(i,payload.Length-i)));
							break;	//end string - finish
						} 
						else
						{
							data.Append(HttpUtility.UrlEncode(payload.Substring(i, j-i)));
							data.Append(payload.Substring(j, 1));
						}
						i = j+1;
					}
					// Create POST data and convert it to a byte array.
					byteArray = Encoding.UTF8.GetBytes(data.ToString());
					// Set the ContentLength property of the WebRequest.
					wrGETURL.ContentLength = byteArray.Length;
					// Get the request stream.
					Stream dataStream = wrGETURL.GetRequestStream();
					// Write the data to the request stream.
					dataStream.Write(byteArray, 0, byteArray.Length);
					// Close the Stream object.
					dataStream.Close();
				}   
				else
				{
					//GET
					wrGETURL.ContentLength = 0;
				}
		
				// Send POST to remote server :
				// Get the response.
				wrResponse = wrGETURL.GetResponse();
				Stream objStream = wrResponse.GetResponseStream ();
				// Open the stream using a StreamReader for easy access.
				Encoding enc = Encoding.GetEncoding("ascii");
				// ASCII decoding turns every byte above 127 into '?', so non-ASCII characters in
				// the body are lost.
				StreamReader objReader = new StreamReader (objStream, enc);
				// The body is read in chunks of up to 256 characters until Read returns 0 at the
				// end of the stream, and each chunk is appended to received.
				char[] cbuffer = new Char[256];
				int count = objReader.Read(cbuffer, 0, 256);
				while (count > 0) 
				{
					String str = new String(cbuffer, 0, count);
					received += str;
					count = objReader.Read(cbuffer, 0, 256);
				}
			}
			catch (Exception e)
			{
				received = "<html><body>\r\n"+ e.ToString()+"\r\nTransmission error</body></html>";
			}
			finally
			{
				// The response is closed in finally, whether reading succeeded or not.
				if (wrResponse != null)	wrResponse.Close();
			}
			// Trim('\0') removes NUL characters only at both ends, and it applies to the error
			// text as well.
			return(received.Trim('\0'));
		}		

		/// <summary>
		/// Opens an Edit_puncte_centrale dialog for the first selected row. Subitems 0 to 10 go to
		/// nume, label9, the judet#adresa text, x, y, distanta, timp, detalii, plat and plon, with
		/// 8 feeding tippunct and 11 to 20 feeding p1 to p10. A row with fewer than 21 subitems
		/// makes indexing throw, and the catch then shows "Error" without opening the dialog.
		/// </summary>
		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
            // With nothing selected, the method returns before creating the dialog.
            if (listView1.SelectedItems.Count < 1) return;
			try
			{
                Edit_puncte_centrale oop = new Edit_puncte_centrale(this);
				oop.nume.Text = listView1.SelectedItems[0].SubItems[0].Text;
				oop.label9.Text = listView1.SelectedItems[0].SubItems[1].Text;
				oop.x.Text = listView1.SelectedItems[0].SubItems[3].Text;
                oop.y.Text = listView1.SelectedItems[0].SubItems[4].Text;
                oop.distanta.Text = listView1.SelectedItems[0].SubItems[5].Text;
                oop.timp.Text = listView1.SelectedItems[0].SubItems[6].Text;
                oop.detalii.Text = listView1.SelectedItems[0].SubItems[7].Text;
                oop.plat = listView1.SelectedItems[0].SubItems[9].Text;
                oop.plon = listView1.SelectedItems[0].SubItems[10].Text;

				// This form's tippunct choices are copied before Text is set, so the dialog's list
				// holds the same entries.
				for (int j=0; j<tippunct.Items.Count; j++)
					oop.tippunct.Items.Add(tippunct.Items[j].ToString());
				oop.tippunct.Text = listView1.SelectedItems[0].SubItems[8].Text;
                oop.indexul = listView1.SelectedIndices[0];
                // judete.txt is read from the working directory, not from config. Each line
                // contributes its text before the first tab.
                if (File.Exists(System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "judete.txt"))
                {
                    StreamReader sr0 = File.OpenText(System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "judete.txt");
                    string line0;
                    while ((line0 = sr0.ReadLine()) != null) oop.judet.Items.Add(line0.Split('\t')[0]);
                    sr0.Close();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("The judete.txt file was moved, removed or renamed unauthorised!");
                    this.Close();
                }

                // "Alba#Str. 1" gives judet "Alba" and adresa "Str. 1". Without '#', the whole
                // text is the address and judet is empty. With a second '#', text after it is
                // dropped.
                if (listView1.SelectedItems[0].SubItems[2].Text.IndexOf("#")>=0)
                {
                    oop.adresa.Text = listView1.SelectedItems[0].SubItems[2].Text.Split('#')[1];
                    oop.judet.Text = listView1.SelectedItems[0].SubItems[2].Text.Split('#')[0];
                }
                else
                {
                    oop.adresa.Text = listView1.SelectedItems[0].SubItems[2].Text;
                    oop.judet.Text = "";
                }
                
                // produse records which of the cod and supravegheat keywords appeared: "a" after
                // cod, "b" after supravegheat, and "ab" once both have appeared. A repeated
                // keyword leaves it unchanged. The Int32 variables hold the property numbers of
                // the matching Pn lines and stay 0 when the keyword is absent.
                string produse = "";
                Int32 cod = 0, supra = 0, tel = 0, pers=0, par = 0,codalarma=0;
                if (File.Exists(System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "proprietati_centrale.txt"))
                {
                    StreamReader sr0 = File.OpenText(System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "proprietati_centrale.txt");
                    string line0;
                    // Each line holds a key, a label and a detail, separated by tabs. Keys P1 to
                    // P10 label the matching field, and all keys go through the keyword check
                    // below. A detail starting with "Stoc(" makes the field read-only and 274 by
                    // 20 pixels. A line with one field throws at valori[1], and a Pn line with two
                    // fields throws at valori[2]; either ends in the "Error" message.
                    while ((line0 = sr0.ReadLine()) != null)
                    {
                        string[] valori = line0.Split('\t');
                        switch (valori[0])
                        {
                            case "P1":
                                oop.label_p1.Text = valori[1];
                                oop.det_p1.Text = valori[2];
                                if (valori[2].IndexOf("Stoc(") == 0)
                                {
                                    oop.p1.ReadOnly = true;
                                    oop.p1.Size = new Size(274, 20);
                                }
                                break;
                            case "P2":
                                oop.label_p2.Text = valori[1];
                                oop.det_p2.Text = valori[2];
                                if (valori[2].IndexOf("Stoc(") == 0)
                                {
                                    oop.p2.ReadOnly = true;
                                    oop.p2.Size = new Size(274, 20);
                                }
                                break;
                            case "P3":
                                oop.label_p3.Text = valori[1];
                                oop.det_p3.Text = valori[2];
                                if (valori[2].IndexOf("Stoc(") == 0)
                                {
                                    oop.p3.ReadOnly = true;
                                    oop.p3.Size = new Size(274, 20);
                                }
                                break;
                            case "P4":
                                oop.label_p4.Text = valori[1];
                                oop.det_p4.Text = valori[2];
                                if (valori[2].IndexOf("Stoc(") == 0)
                                {
                                    oop.p4.ReadOnly = true;
                                    oop.p4.Size = new Size(274, 20);
                                }
                                break;
                            case "P5":
                                oop.label_p5.Text = valori[1];
                                oop.det_p5.Text = valori[2];
                                if (valori[2].IndexOf("Stoc(") == 0)
                                {
                                    oop.p5.ReadOnly = true;
                                    oop.p5.Size = new Size(274, 20);
                                }
                                break;
                            case "P6":
                                oop.label_p6.Text = valori[1];
                                oop.det_p6.Text = valori[2];
                                if (valori[2].IndexOf("Stoc(") == 0)
                                {
                                    oop.p6.ReadOnly = true;
                                    oop.p6.Size = new Size(274, 20);
                                }
                                break;
                            case "P7":
                                oop.label_p7.Text = valori[1];
                                oop.det_p7.Text = valori[2];
                                if (valori[2].IndexOf("Stoc(") == 0)
                                {
                                    oop.p7.ReadOnly = true;
                                    oop.p7.Size = new Size(274, 20);
                                }
                                break;
                            case "P8":
                                oop.label_p8.Text = valori[1];
                                oop.det_p8.Text = valori[2];
                                if (valori[2].IndexOf("Stoc(") == 0)
                                {
                                    oop.p8.ReadOnly = true;
                                    oop.p8.Size = new Size(274, 20);
                                }
                                break;
                            case "P9":
                                oop.label_p9.Text = valori[1];
                                oop.det_p9.Text = valori[2];
                                if (valori[2].IndexOf("Stoc(") == 0)
                                {
                                    oop.p9.ReadOnly = true;
                                    oop.p9.Size = new Size(274, 20);
                                }
                                break;
                            case "P10":
                                oop.label_p10.Text = valori[1];
                                oop.det_p10.Text = valori[2];
                                if (valori[2].IndexOf("Stoc(") == 0)
                                {
                                    oop.p10.ReadOnly = true;
                                    oop.p10.Size = new Size(274, 20);
                                }
                                break;
                        }
                        // Keywords are compared ignoring case. The digits after the key's first
                        // character give the property number, so "P7\tcod" sets cod to 7. A key
                        // with no number after its first character makes Int32.Parse throw.
                        if (valori[1].ToLower() == "cod")
                        {
                            cod = Int32.Parse(valori[0].Substring(1));
                            if (produse == "") produse = "a";
                            else if (produse == "b") produse = "ab";
                        }
                        else if (valori[1].ToLower() == "supravegheat")
                        {
                            supra = Int32.Parse(valori[0].Substring(1));
                             if (produse == "") produse = "b";
                            else if (produse == "a") produse = "ab";
                       }
                        else if (valori[1].ToLower() == "telefon")
                        {
                            tel = Int32.Parse(valori[0].Substring(1));
                        }
                        else if (valori[1].ToLower() == "contact")
                        {
                            pers = Int32.Parse(valori[0].Substring(1));
                        }
                        else if (valori[1].ToLower() == "parola")
                        {
                            par = Int32.Parse(valori[0].Substring(1));
                        }
                        else if (valori[1].ToLower() == "codalarma")
                        {
                            codalarma = Int32.Parse(valori[0].Substring(1));
                        }

                    }
                    sr0.Close();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("The proprietati_centrale.txt file was moved, removed or renamed unauthorised!");
                    this.Close();
                }
                // The value for property n sits in subitem 10 plus n, the same rule the old-value
                // lookups below rely on.
                oop.p1.Text = listView1.SelectedItems[0].SubItems[11].Text;
                oop.p2.Text = listView1.SelectedItems[0].SubItems[12].Text;
                oop.p3.Text = listView1.SelectedItems[0].SubItems[13].Text;
                oop.p4.Text = listView1.SelectedItems[0].SubItems[14].Text;
                oop.p5.Text = listView1.SelectedItems[0].SubItems[15].Text;
                oop.p6.Text = listView1.SelectedItems[0].SubItems[16].Text;
                oop.p7.Text = listView1.SelectedItems[0].SubItems[17].Text;
                oop.p8.Text = listView1.SelectedItems[0].SubItems[18].Text;
                oop.p9.Text = listView1.SelectedItems[0].SubItems[19].Text;
                oop.p10.Text = listView1.SelectedItems[0].SubItems[20].Text;

                // The old values, all six property numbers and dispecerat 1 are passed only when
                // both cod and supravegheat lines exist. For example, cod 3 reads subitem 13, the
                // value just placed in p3.
                if (produse == "ab")
                {
                    oop.fost_cod = listView1.SelectedItems[0].SubItems[10 + cod].Text;
                    oop.fost_supravegheat = listView1.SelectedItems[0].SubItems[10 + supra].Text;
                    oop.icod = cod;
                    oop.isupravegheat = supra;
                    oop.itelefon = tel;
                    oop.iperscon = pers;
                    oop.iparola = par;
                    oop.icodalarma = codalarma;
                    oop.dispecerat = 1;
                }
                oop.ShowDialog();
			}
			catch
			{
                System.Windows.Forms.MessageBox.Show("Error");
            }
        }
        /// <summary>
        /// Converts radians to arcseconds; 648000 is the number of arcseconds in 180 degrees. The
        /// result is rounded to 2 decimals through decimal with midpoint to even, so π/2 gives
        /// 324000. A NaN or huge input makes the decimal cast throw OverflowException.
        /// </summary>
        internal double rad_sec(double unghi)
        {
            return ((double)System.Math.Round((decimal)(unghi * 648000 / 3.141592653589793), 2));
        }
        /// <summary>
        /// Undoes rototrans: it rotates (A, B) back by the same angle, divides by the scales and
        /// adds the origin. The result order is {y, x}, namely {CY - Y/py, CX + X/px}, while
        /// rototrans takes xx before yy. Feeding rototrans's output back in therefore returns {yy,
        /// xx}. A px or py of zero gives infinities or NaN.
        /// </summary>
        internal double[] inv_rototrans(double A, double B, double CX, double CY, double px, double py, double grade, double minute, double secunde, string sens)
        {
            double unghi = (3600.0 * grade + 60.0 * minute + secunde) * 3.141592653589793 / 648000.0;
            // Any sens other than "S" replaces the angle with 2π minus the angle, which reverses
            // the turn. rototrans applies the same rule, so the two functions stay inverses.
            if (sens != "S") unghi = 2.0 * 3.141592653589793 - unghi;
            double X = A * System.Math.Cos(unghi) - B * System.Math.Sin(unghi);
            double Y = B * System.Math.Cos(unghi) + A * System.Math.Sin(unghi);
            return (new double[] { CY - Y / py, CX + X / px });
        }
        /// <summary>
        /// Reads a packed number in which the value divided by 1000000 gives whole degrees and the
        /// remaining digits divided by 10000 give minutes with four decimals. For example,
        /// "45301234" is 45° and 30.1234', which gives 162000 + 1807.404 = 163807.404 arcseconds.
        /// The sign is kept. Parsing follows the current culture and throws FormatException on text
        /// that is not a number.
        /// </summary>
        internal double DmsToSeconds(string ll)
        {
            double V = double.Parse(ll);
            double sem = (V>=0)?1:-1;
            V = System.Math.Abs(V);
            double grade = System.Math.Floor(V / 1000000);
            double mimi = (V - grade*1000000)/10000.0;
            return sem * (grade * 3600 + mimi * 60);
        }
        /// <summary>
        /// Truncates toward zero: 2.7 gives 2 and -2.7 gives -2, where Floor would give -3.
        /// </summary>
        internal double TRUN(double x)
        {
            if (x >= 0) return (System.Math.Floor(x));
            else return (-1 * System.Math.Floor(-1 * x));
        }
        /// <summary>
        /// Names the 20' by 30' cell of a 4° by 6° block for a point given in arcseconds. The
        /// letter counts 4° bands from 'A', the number is 31 plus the count of 6° columns, and for
        /// a positive point the cell runs from 1 to 144, counted 12 per row from the block's north
        /// edge. Example for 46.5° and 23.7°: the letter is 'L' and the number is 34. The row is 11
        /// - trunc(2.5*3) = 4 and the column is trunc(5.7*2) = 11, so the cell is 4*12 + 11 + 1 =
        /// 60, giving "L-34-60".
        /// </summary>
        internal string zona_gauss(double lat, double lon)
        {
            double la = lat / 3600;
            double lo = lon / 3600;
            return (((char)(65 + TRUN(la / 4))).ToString() + "-" + System.Math.Round(31 + TRUN(lo / 6), 0).ToString() + "-" + System.Math.Round(12 * (11 - TRUN(la % 4 * 3)) + TRUN(lo % 6 * 2) + 1, 0));
        }
        /// <summary>
        /// Turns a sheet name back into arcsecond bounds: [south lat, north lat, lower lon, upper
        /// lon]. Three segments give the sheet. A fourth segment, A to D, picks a quarter, and a
        /// fifth, a to d, picks a quarter of that quarter. An unrecognised letter keeps the parent
        /// bounds. For "L-34-60" the latitude runs from 166800 to 168000 and the longitude from
        /// 84600 to 86400, which contains 46.5° and 23.7°.
        /// </summary>
        internal double[] limite_zona(string zona,string NS)
        {
            double[] limite = new double[4];
            string[] segm = zona.Split('-');
            double nord = double.Parse(segm[1]);
            double est = double.Parse(segm[2]);
            double lat1 = 4 * 3600 * ((char)(segm[0].ToCharArray()[0]) - 65);
            // NS "S" mirrors the band below the equator before the row offset is applied.
            if (NS == "S") lat1 = -1 * lat1 - 4 * 3600;
            // This moves from the band's south edge to its north edge, then down one 20' row for
            // each started group of 12 cells. For cell 60, ceil(60/12) = 5, so the south edge is
            // 100' below the top.
            lat1 = lat1 + 4 * 3600 - System.Math.Ceiling(est / 12) * 20 * 60;
            double lon1 = 6 * 3600 * (nord - 1) - 180 * 3600;
            // (est-1)%12 is the column within the row, from 0 to 11, each 30' wide.
            lon1 = lon1 + ((est-1) % 12) * 30 * 60;
            double lat2 = lat1 + 20 * 60;
            double lon2 = lon1 + 30 * 60;
            if (segm.Length == 3)
            {
                limite[0] = lat1;
                limite[1] = lat2;
                limite[2] = lon1;
                limite[3] = lon2;
                return (limite);
            }
            else
            {
                double lat11 = lat1;
                double lat22 = lat2;
                double lon11 = lon1;
                double lon22 = lon2;
                switch (segm[3])
                {
                    // A keeps the north and lower-longitude halves, B the north and upper halves,
                    // C the south and lower halves, and D the south and upper halves, using 10'
                    // and 15'. The lower-case letters below repeat this with 5' and 7.5' inside
                    // the chosen quarter.
                    case "A": lat11 = lat1 + 10 * 60; lon22 = lon1 + 15 * 60; break;
                    case "B": lat11 = lat1 + 10 * 60; lon11 = lon1 + 15 * 60; break;
                    case "C": lat22 = lat1 + 10 * 60; lon22 = lon1 + 15 * 60; break;
                    case "D": lat22 = lat1 + 10 * 60; lon11 = lon1 + 15 * 60; break;
                }

                if (segm.Length == 4)
                {
                    limite[0] = lat11;
                    limite[1] = lat22;
                    limite[2] = lon11;
                    limite[3] = lon22;
                    return (limite);
                }
                else
                {
                    double lat111 = lat11;
                    double lat222 = lat22;
                    double lon111 = lon11;
                    double lon222 = lon22;
                    switch (segm[4])
                    {
                        case "a": lat111 = lat11 + 5 * 60; lon222 = lon11 + 7.5 * 60; break;
                        case "b": lat111 = lat11 + 5 * 60; lon111 = lon11 + 7.5 * 60; break;
                        case "c": lat222 = lat11 + 5 * 60; lon222 = lon11 + 7.5 * 60; break;
                        case "d": lat222 = lat11 + 5 * 60; lon111 = lon11 + 7.5 * 60; break;
                    }
                    limite[0] = lat111;
                    limite[1] = lat222;
                    limite[2] = lon111;
                    limite[3] = lon222;
                    return (limite);
                }
            }
        }
        /// <summary>
        /// Returns eight strings: [0] "N", or "S" when lat is negative, [1] the sheet name, [2] and
        /// [3] the centre latitude and longitude, [4] and [5] the south and north bounds, and [6]
        /// and [7] the lower and upper longitude bounds. All values are arcseconds as
        /// current-culture text. detaliu 1 stops at the sheet, 2 adds the quarter letter, and any
        /// other value also adds the sub-quarter letter; names follow the scheme limite_zona reads.
        /// </summary>
        internal string[] zonag1(double lat, double lon, Int32 detaliu)
        {
            string[] rezultat = {"N","","","","","","",""};

            if (lat < 0) rezultat[0] = "S";

            // comun

            string lit = System.Text.Encoding.ASCII.GetChars(new byte[] { (byte)(65 + System.Math.Floor((System.Math.Abs(lat)) / (4.0 * 3600.0))) })[0].ToString();
            // The letter uses the absolute latitude, while the band edges here come from the
            // signed latitude through Floor.
            double latj = System.Math.Floor(lat / (4.0 * 3600.0)) * 4 * 3600.0;
            double lonj = System.Math.Floor(lon / (6.0 * 3600.0)) * 6 * 3600.0;
            double lat1 = latj + 4 * 3600.0;
            double lon1 = lonj + 6 * 3600.0;
            string nr = ((int)System.Math.Floor(lon / (6 * 3600.0)) + 31).ToString();
            double latd = (lat1 - lat);
            double lond = (lon - lonj);
            // The row from the north edge is capped at 11 because a point exactly on the band's
            // south edge has latd of 4°, which would otherwise give row 12. Example for 167400 and
            // 85320 arcseconds: latd = 172800 - 167400 = 5400 gives row 4, and lond = 20520 gives
            // column 11, so etc is "60".
            string etc = (System.Math.Min(11, System.Math.Floor(latd / (20.0 * 60.0))) * 12 + System.Math.Floor(lond / (30.0 * 60.0)) + 1).ToString();
            double nord20 = System.Math.Min(11, System.Math.Floor(latd / (20.0 * 60.0)));
            double est30 = System.Math.Floor(lond / (30.0 * 60.0));
            double latnord = lat1 - nord20 * 20.0 * 60.0;
            double latsud = latnord - 20.0 * 60.0;
            double lonest = lonj + est30 * 30.0 * 60.0;
            double lonvest = lonest + 30.0 * 60.0;
            double lat20us = (latnord+latsud)/2;
            double lon30us = (lonest+lonvest)/2;
            // ncosted is the distance below the cell's north edge and nvested the distance past
            // its lower-longitude edge; together they pick the quarter.
            double ncosted = latnord - lat;
            double nvested = lon-lonest;
            string csud = "";
            if (detaliu == 1)
            {
                rezultat[1] = lit + "-" + nr + "-" + etc;
                rezultat[2] = lat20us.ToString();
                rezultat[3] = lon30us.ToString();
                rezultat[4] = latsud.ToString();
                rezultat[5] = latnord.ToString();
                rezultat[6] = lonest.ToString();
                rezultat[7] = lonvest.ToString();
                return(rezultat);
            }
            else
            {
                double ncostedo = ncosted;
                double nvestedo = nvested;
                double nord10c = latnord;
                double vest15c = lonvest;
                double sud10c = latsud;
                double est15c = lonest;
                double unudoi = (nord10c + sud10c) / 2;
                double doiunu = (vest15c + est15c) / 2;
                // Less than 15' in longitude gives A or C, and less than 10' below the top gives A
                // or B. A point exactly 10' below the top falls south. In the example, nvested 720
                // and ncosted 600 give "C", with latitude 166800 to 167400 and longitude 84600 to
                // 85500.
                if (nvested < 15 * 60)
                {
                    if (ncosted < 10 * 60)
                    {
                        nvestedo = nvested;
                        ncostedo = ncosted;
                        csud = "A";
                        sud10c = latnord - 10 * 60;
                        vest15c = lonest + 15 * 60;
                        unudoi = (nord10c + sud10c) / 2;
                        doiunu = (vest15c + est15c) / 2;
                    }
                    else
                    {
                        nvestedo = nvested;
                        ncostedo = ncosted - 10 * 60;
                        csud = "C";
                        nord10c = latnord - 10 * 60;
                        vest15c = lonest + 15 * 60;
                        unudoi = (nord10c + sud10c) / 2;
                        doiunu = (vest15c + est15c) / 2;
                    }
                }
                else
                {
                    if (ncosted < 10 * 60)
                    {
                        nvestedo = nvested - 15 * 60;
                        ncostedo = ncosted;
                        csud = "B";
                        sud10c = latnord - 10 * 60;
                        est15c = lonest + 15 * 60;
                        unudoi = (nord10c + sud10c) / 2;
                        doiunu = (vest15c + est15c) / 2;
                    }
                    else
                    {
                        nvestedo = nvested - 15 * 60;
                        ncostedo = ncosted - 10 * 60;
                        csud = "D";
                        nord10c = latnord - 10 * 60;
                        est15c = lonest + 15 * 60;
                        unudoi = (nord10c + sud10c) / 2;
                        doiunu = (vest15c + est15c) / 2;
                    }
                }
                if (detaliu == 2)
                {
                    rezultat[1] = lit + "-" + nr + "-" + etc + "-" + csud;
                    rezultat[2] = unudoi.ToString();
                    rezultat[3] = doiunu.ToString();
                    rezultat[4] = sud10c.ToString();
                    rezultat[5] = nord10c.ToString();
                    rezultat[6] = est15c.ToString();
                    rezultat[7] = vest15c.ToString();
                    return(rezultat);
                }
                else
                {
                    double nord10cd = nord10c;
                    double vest15cd = vest15c;
                    double sud10cd = sud10c;
                    double est15cd = est15c;
                    double unudoid = (nord10cd + sud10cd) / 2;
                    double doiunud = (vest15cd + est15cd) / 2;
                    string ladimd = "";
                    // The sub-quarter uses offsets measured from the chosen quarter's own edges.
                    // In the example, ncostedo 0 and nvestedo 720, which is at least 450, give
                    // "b": "L-34-60-C-b", with latitude 167100 to 167400 and longitude 85050 to
                    // 85500.
                    if (nvestedo < 7.5 * 60)
                    {
                        if (ncostedo < 5 * 60)
                        {
                            ladimd = "a";
                            sud10cd = nord10c - 5 * 60;
                            vest15cd = est15c + 7.5 * 60;
                            unudoid = (nord10cd + sud10cd) / 2;
                            doiunud = (vest15cd + est15cd) / 2;
                        }
                        else
                        {
                            ladimd = "c";
                            nord10cd = nord10c - 5 * 60;
                            vest15cd = est15c + 7.5 * 60;
                            unudoid = (nord10cd + sud10cd) / 2;
                            doiunud = (vest15cd + est15cd) / 2;
                        }
                    }
                    else
                    {
                        if (ncostedo < 5 * 60)
                        {
                            ladimd = "b";
                            sud10cd = nord10c - 5 * 60;
                            est15cd = est15c + 7.5*60;
                            unudoid = (nord10cd + sud10cd) / 2;
                            doiunud = (vest15cd + est15cd) / 2;
                        }
                        else
                        {
                            ladimd = "d";
                            nord10cd = nord10c - 5 * 60;
                            est15cd = est15c + 7.5 * 60;
                            unudoid = (nord10cd + sud10cd) / 2;
                            doiunud = (vest15cd + est15cd) / 2;
                        }
                    }

                    rezultat[1] = lit + "-" + nr + "-" + etc + "-" + csud + "-" + ladimd;
                    rezultat[2] = unudoid.ToString();
                    rezultat[3] = doiunud.ToString();
                    rezultat[4] = sud10cd.ToString();
                    rezultat[5] = nord10cd.ToString();
                    rezultat[6] = est15cd.ToString();
                    rezultat[7] = vest15cd.ToString();
                    return(rezultat);
                }
            }
        }

        /// <summary>
        /// Takes magnitudes plus hemisphere letters. Only "S" and "W" negate a value; any other
        /// letter leaves it positive.
        /// </summary>
        internal string[] zonag2(double lat, string NS, double lon, string EW, Int32 detaliu)
        {
            if (NS == "S")
            {
                if (EW == "W") return (zonag1(-1 * lat, -1 * lon, detaliu));
                else return (zonag1(-1 * lat, lon, detaliu));
            }
            else
            {
                if (EW == "W") return (zonag1(lat, -1 * lon, detaliu));
                else return (zonag1(lat, lon, detaliu));
            }
        }

        /// <summary>
        /// Formats arcseconds as degrees, minutes and seconds, with seconds rounded to 2 decimals.
        /// For example, 163807.404 gives "45g30m7.4s". Because of the rounding, 59.999 seconds
        /// shows as 60.
        /// </summary>
        internal string FormatDegrees(double unghi)
        {
            double grade = System.Math.Floor(unghi / 3600);
            double mimi = System.Math.Floor((unghi - grade * 3600) / 60);
            double sec = System.Math.Round(unghi - grade * 3600 - mimi * 60, 2);
            return grade.ToString() + "g" + mimi.ToString() + "m" + sec.ToString() + "s";
        }

        /// <summary>
        /// Converts arcseconds to radians, without the rounding that rad_sec applies.
        /// </summary>
        internal double sec_rad(double unghi)
        {
            return (unghi * 3.141592653589793 / 648000.0);
        }

        /// <summary>
        /// Uses the spherical law of cosines on arcsecond inputs with a sphere radius of 6366000,
        /// so the result is in that radius's unit. Identical points return 0 directly, since
        /// rounding could push the Acos argument above 1 and give NaN.
        /// </summary>
        internal double DistanceBetweenPoints(double latitudine1, double longitudine1, double latitudine2, double longitudine2)
        {
            if ((latitudine1 == latitudine2) && (longitudine1 == longitudine2)) return (0d);
            else return (6366000.0 * System.Math.Acos(System.Math.Cos(sec_rad(latitudine1)) * System.Math.Cos(sec_rad(latitudine2)) * System.Math.Cos(sec_rad(longitudine2) - sec_rad(longitudine1)) + System.Math.Sin(sec_rad(latitudine1)) * System.Math.Sin(sec_rad(latitudine2))));
        }
        /// <summary>
        /// Shifts the point by the origin (CX, CY), scales it by px and py, flips the vertical axis
        /// through CY - yy, then rotates it by minus the angle. inv_rototrans reverses this.
        /// </summary>
        internal double[] rototrans(double xx, double yy, double CX, double CY, double px, double py, double grade, double minute, double secunde, string sens)
        {
            double unghi = (3600.0 * grade + 60.0 * minute + secunde) * 3.141592653589793 / 648000.0;
            if (sens != "S") unghi = 2.0 * 3.141592653589793 - unghi;
            double X = (xx - CX) * px;
            double Y = (CY - yy) * py;
            return (new double[] { X * System.Math.Cos(unghi) + Y * System.Math.Sin(unghi), Y * System.Math.Cos(unghi) - X * System.Math.Sin(unghi) });
        }

        /// <summary>
        /// Returns the position of ";zona;" in zonele_desenate, or -1. The semicolons stop "L-34-6"
        /// from matching inside "L-34-60", so stored names must have ';' on both sides.
        /// </summary>
        internal Int32 exista_zona(string zona)
        {
            return(zonele_desenate.IndexOf(";" + zona + ";"));
        }

       /// <summary>
       /// Pads the number's text with zeros, on the left when unde is 0 and on the right otherwise,
       /// until it has at least cate characters; longer text is returned unchanged. adzero(55000,
       /// 6, 0) gives "055000".
       /// </summary>
       internal string adzero(double cui,int cate,int unde)
        {
            string ret = cui.ToString();
            while (ret.Length < cate)
            {
                if (unde == 0)
                {
                    ret = "0" + ret;
                }
                else
                {
                    ret = ret + "0";
                }
            }
            return (ret);
        }
        /// <summary>
        /// Reverses DmsToSeconds. For 163807.404 it gives 45 degrees and round(1807.404/60*10000) =
        /// 301234, producing "45301234". The six-digit padding keeps small minutes in place, so
        /// 5.5' becomes "055000".
        /// </summary>
        internal string FormatSecondsAsDms(double ss)
        {
            double grade = System.Math.Floor(ss / 3600);
            double mimis = System.Math.Round((ss - grade * 3600) / 60 * 10000);
            return (grade.ToString() + adzero(mimis, 6,0));
        }

             /// <summary>
             /// Computes the centre of a 20' by 30' sheet from the name's first three segments; det
             /// is not read and there is no hemisphere input. For "L-34-60" it gives 172800 - 6000
             /// + 600 = 167400 and 64800 + 19800 + 900 = 85500, the same centre zonag1 reports.
             /// </summary>
             internal double[] centru_zona(string zona,Int32 det)
        {
            string[] segm = zona.Split('-');
            double latit = 4 * 3600 * 
                (((byte)(segm[0].ToCharArray()[0]))-65+1) - System.Math.Ceiling(double.Parse(segm[2]) / 12) * 20 * 60 + 10*60;
            double longit = 6 * 3600 * (double.Parse(segm[1]) - 1) - (180*3600) +
                (Int32.Parse(segm[2])-1)%12*30*60+15*60;
            return(new double[]{latit,longit});
        }
        /// <summary>
        /// Returns the zona_gauss sheet name and the two values from xy_from_latlon, which receives
        /// that name with the coordinates. Math.Round rounds halves to even, so 2.5 gives "2".
        /// </summary>
        internal string[] zonaxy_from_latlon(double latitudine,double longitudine)
        {
            string[] da = new string[] { zona_gauss(latitudine, longitudine), "", "" };
            double[] xy = xy_from_latlon(da[0], latitudine, longitudine);
            da[1] = System.Math.Round(xy[0]).ToString();
            da[2] = System.Math.Round(xy[1]).ToString();
            return (da);
        }
    }
}
