/*
 * Helper members of the main form that switch the interface language, send a form POST, and work
 * with geographic coordinates kept in arcseconds. The language switch reads tab-separated tables
 * under config in the current working directory and hands each old/new text pair to
 * ProcessControls; it uses and updates the limbaj and index_limbaj fields. The coordinate code
 * converts between radians, arcseconds and packed or printed degree-minute forms, and names map
 * sheets on a grid. In that grid each sheet is 4° of latitude by 6° of longitude, split into 144
 * cells of 20'×30' and then into quarters and eighths. zonaxy_from_latlon names the cell with
 * zona_gauss, then xy_from_latlon turns latitude and longitude into plane coordinates, either with
 * a per-locality rototrans or relative to the cell centre from centru_zona.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Net;
using System.Data;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace SELNODEX
{
    public partial class geof_centrale  : System.Windows.Forms.Form
    {
        #region proceduri pentru constructorul coordonate
        //lista proceduri
        //string limbaj
        //int index_limbaj
        //void setlanguage(int tip, string oldL, string newL)
        //string postPage(string url, string payload)
        //double rad_sec(double unghi)
        //double[] inv_rototrans(double A, double B, double CX, double cy, double px, double py, double grade, double minute, double secunde, string sens)
        //double ll_s(string ll)
        //double TRUN(double x)
        //string zona_gauss(double lat, double lon)
        //double[] limite_zona(string zona, string NS)
        //string[] zonag1(double lat, double lon, int detaliu)
        //string[] zonag2(double lat, string NS, double lon, string EW, int detaliu)
        //string s_geo(double unghi)
        //double sec_rad(double unghi)
        //double dis_2p(double latitudine1, double longitudine1, double latitudine2, double longitudine2)
        //double[] rototrans(double xx, double yy, double CX, double cy, double px, double py, double grade, double minute, double secunde, string sens)
        //int exista_zona(string zona)
        //string adzero(double cui, int cate, int unde)
        //string s_ll(double ss)
        //double[] centru_zona(string zona, int det)
        //string[] zonaxy_from_latlon(double latitudine, double longitudine)
        //double[] xy_from_latlon(string localitate, double latitudine, double longitudine)

        #region procedura de comutare limbaje
        //schimba elementele de pe ecran in functie de limba selectata
        internal void setlanguage(int tip, string oldL, string newL)
        {
            //initial, la lansarea aplicatiei, se verifica ce limba foloseste pentru interfata si o aduce la zi
            if (tip == 0)//144
            {    
                //verifica daca exista fisierul setari_curente.txt
                if (File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "setari_curente.txt")==true) //146
                {
                    // At startup the saved choice is read from config/setari_curente.txt under the
                    // current working directory, so the lookup depends on where the process was
                    // started.
                    StreamReader FP_C = File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "setari_curente.txt");
                    string sirul_C = null;
                    while ((sirul_C = FP_C.ReadLine()) != null) //147
                    {
                        // Only lines that begin exactly with "Limbaj:" count, and they need more
                        // than eight characters so a value follows the label; the loop does not
                        // stop at a match, so the last such line wins.
                        if (sirul_C.IndexOf("Limbaj:") == 0 && sirul_C.Length > 8) //149
                        {
                            // Substring(7) drops "Limbaj:" and surrounding spaces and tabs are
                            // removed, so "Limbaj:\tenglish" sets limbaj to "english".
                            limbaj = sirul_C.Substring(7).Trim().Trim('\t');
                            // For "romana" no other file is read and no control text is changed,
                            // so the texts already on the form are kept as they are.
                            if (limbaj != "romana") //149.5
                            {
                                //individualizez limba folosita
                                if (File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt")==true) //151
                                {   
                                    StreamReader FP_LIMBAJE = File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt");
                                    string sirul_LIMBAJE = null;
                                    string[] elemente_L= null;
                                    while ((sirul_LIMBAJE = FP_LIMBAJE.ReadLine()) != null) //152
                                    {//campuri despartite de TAB
                                        // Each limbaje.txt line is "index<TAB>name"; the first
                                        // line whose name equals limbaj gives the column offset
                                        // used in meniu.txt, and int.Parse throws if that index is
                                        // not a whole number.
                                        elemente_L = sirul_LIMBAJE.Split('\t'); 
                                        if (elemente_L.Length>1 && elemente_L[1] == limbaj) //153
                                        {
                                            // When no line matches, index_limbaj is not assigned
                                            // here and keeps whatever value it already had.
                                            index_limbaj = int.Parse(elemente_L[0]);
                                            break;//154
                                        }
                                    }
                                    FP_LIMBAJE.Close();//155
                                }
                            
                                //modific denumirile in limba aleasa 
                                if (index_limbaj>0 && File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt")==true) //157
                                {
                                    // This block runs only when index_limbaj is above zero, so a
                                    // language listed with index 0 causes no substitution at
                                    // startup.
                                    StreamReader FP_MENIU = File.OpenText(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt");
                                    string sirul_MENIU = null;
                                    string[] elemente_M = null;
                                    while ((sirul_MENIU = FP_MENIU.ReadLine()) != null) //158
                                    {
                                        // In a meniu.txt row, field 3 (zero-based) is the text
                                        // taken as currently shown, and field index_limbaj+3 is
                                        // its replacement; with index_limbaj 2, field 3 is
                                        // replaced by field 5. Rows too short for that column are
                                        // skipped.
                                        elemente_M = sirul_MENIU.Split('\t');
                                        //campuri despartite de TAB
                                        // ex. Main    Options    Re-setare    Resetare parametri init.    Reset    Standard values
                                        if (elemente_M.Length > index_limbaj + 3) ProcessControls(this, elemente_M[3], elemente_M[index_limbaj + 3]); //160-161
                                        //doarece campurile de pornire sunt : meniu, submeniu, nume_comanda, cod_comanda
                                        //coloanele 4,5,...sunt cele in limba romana,engleza,musca ...
                                    }
                                    FP_MENIU.Close();//162
                                }
                            }
                        }
                    }
                    FP_C.Close();//163
                }
            }
            else
            {   //comutarea deja operata printre limbajele existente
                // A runtime switch to the language already in use returns without reading any
                // file.
                if (oldL != newL)
                {   
                    //individualizez codul limbilor selectate
                    if (File.Exists(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt")==true)//167+164.5+219.5
                    {   
                        StreamReader FP_LIMBAJE = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "limbaje.txt");
                        string sirul_LIMBAJE = null;
                        string[] elemente_L= null;
                        string oldL_val = "", newL_val = "";
                        // -1 marks a name not found in limbaje.txt; substitution below needs both
                        // indices, and here, unlike at startup, index 0 is accepted.
                        int oldL_index = -1, newL_index = -1;
                        while ((sirul_LIMBAJE = FP_LIMBAJE.ReadLine()) != null)//168+221
                        {   //campuri despartite de TAB
                            elemente_L = sirul_LIMBAJE.Split('\t');
                            if (elemente_L.Length > 1)
                            {
                                // Both indices are found in a single pass over the file. Because
                                // this is an else-if, a line is tested against newL only when it
                                // did not match oldL, which is harmless since the two names
                                // differ.
                                if (elemente_L[1] == oldL) //169.5+221.5
                                {
                                    oldL_index = int.Parse(elemente_L[0]);//170+221.75
                                }
                                else if (elemente_L[1] == newL)//221.875
                                {
                                    newL_index = int.Parse(elemente_L[0]);//221.9375
                                }
                            }
                        }
                        FP_LIMBAJE.Close();//222
                        //modific denumirile in toate optiunile de limba aleasa
                        if (oldL_index >= 0 && newL_index >= 0 && File.Exists(System.IO.Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt")==true) //173+226
                        {
                            StreamReader FP_meniu = File.OpenText(Directory.GetCurrentDirectory() + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "meniu.txt");
                            string sirul_meniu = null;
                            string[] elemente_m = null;
                            while ((sirul_meniu = FP_meniu.ReadLine()) != null) //174+227
                            {   //campuri despartite de TAB
                                elemente_m = sirul_meniu.Split('\t');
                                // Each row swaps the old language's text for the new one. The
                                // length test uses the larger index so both fields exist; for
                                // example, old 1 and new 2 replaces field 4 with field 5.
                                if (elemente_m.Length > Math.Max(oldL_index, newL_index) + 3) ProcessControls(this, elemente_m[oldL_index + 3], elemente_m[newL_index + 3]); //176+227.5,...+237
                                //doarece campul de pornire este Meniu-Submeniu-Nume_comanda-Cod_comanda 
                            }
                            FP_meniu.Close();//238
                        }
                    }
                }
            }//247.75
        }
        #endregion
        /// <summary>
        /// Sends payload to url as a URL-encoded form POST, or sends no body when payload is null,
        /// and returns the response body as text. Errors do not propagate: they come back as a
        /// small HTML page holding the exception text.
        /// </summary>
        public string postPage(string url, string payload)
        {
            // Declared outside the try so the finally block can close the response even when
            // reading it throws.
            WebResponse resp = null;

            string strResponse = "";

            try
            {
                WebRequest req = WebRequest.Create(url);

                req.ContentType = "application/x-www-form-urlencoded";

                StringBuilder encodedPayload = new StringBuilder();

                // The delimiters are copied unchanged while the text between them is URL-encoded,
                // so a query-like payload keeps its key/value structure.
                char[] delims = { '?', '=', '&' };

                byte[] buf = null;

                if (payload != null)
                {
                    req.Method = "POST";

                    for (int i = 0; i < payload.Length; )
                    {
                        // Example: "a=b c&d=é" becomes "a=b+c&d=%c3%a9", because
                        // HttpUtility.UrlEncode turns a space into '+' and encodes other
                        // characters as UTF-8 bytes.
                        int idx2 = payload.IndexOfAny(delims, i);

                        // No delimiter is left, so the remaining tail is encoded and the loop
                        // ends; a payload ending in a delimiter exits instead when i reaches its
                        // length.
                        if (idx2 == -1)
                        {
                            encodedPayload.Append
                            (
                                HttpUtility.UrlEncode
                                (
                                    payload.Substring(i, payload.Length - i)
                                )
                            );

                            break;
                        }
                        else
                        {
                            encodedPayload.Append
                            (
                                HttpUtility.UrlEncode
                                (
                                    payload.Substring(i, idx2 - i)
                                )
                            );

                            encodedPayload.Append
                            (
                                payload.Substring(idx2, 1)
                            );

                            // Resumes scanning just after the delimiter that was copied.
                            i = idx2 + 1;
                        }
                    }

                    // ContentLength is set from the byte count of the encoded text before the
                    // request stream is opened, so the body written matches the declared length.
                    buf = Encoding.UTF8.GetBytes(encodedPayload.ToString());

                    req.ContentLength = buf.Length;

                    Stream newStream = req.GetRequestStream();

                    newStream.Write(buf, 0, buf.Length);

                    newStream.Close();
                }
                else
                {
                    // With no body, Method keeps its default value and an empty length is
                    // declared.
                    req.ContentLength = 0;
                }

                // For HTTP, a non-success status makes GetResponse throw a WebException, which
                // ends in the catch block and produces the error page.
                resp = req.GetResponse();

                Stream respStream = resp.GetResponseStream();

                // The body is decoded as ASCII whatever charset the server declares, so any byte
                // above 127 becomes '?'.
                Encoding ASCII = Encoding.GetEncoding("ascii");

                StreamReader m_streamreader = new StreamReader(respStream, ASCII);

                char[] cb = new char[256];

                // Reads up to 256 characters at a time until Read returns 0; each chunk is
                // appended to strResponse.
                int btreads = m_streamreader.Read(cb, 0, 256);
                while (btreads > 0) 
                {
                    string str = new string(cb, 0, btreads);
                    strResponse += str;

                    btreads = m_streamreader.Read(cb, 0, 256);
                }

            }
            catch (System.Exception ex)
            {
                // The caller receives this text in place of a response, so it must look for
                // "Transmission error" to detect a failure.
                strResponse = "<html><body>\r\n" + ex.ToString() +
                    "\r\nTransmission error</body></html>";
            }

            finally
            {
                if (resp != null)
                    resp.Close();
            }

            // NUL characters at either end of the text are removed before returning.
            return strResponse.Trim('\0');
        }
    
        //conversie radiani in secunde
        internal double rad_sec(double unghi)
        {
            // Radians times 180·3600/π gives arcseconds, rounded to two decimals through decimal;
            // π/180 gives 3600. A value too large for decimal throws OverflowException.
            return ((double)System.Math.Round((decimal)(unghi * 180 * 3600 / System.Math.PI), 2));
        }
        //Inversa transformarii 2 ech->planetn (pentru alegerea long centrala din long foarte mari)
        // (long=X rad, lat=Y grd)
        internal double[] inv_rototrans(double A, double B, double CX, double CY, double px, double py, double grade, double minute, double secunde, string sens)
        {
            // Degrees, minutes and seconds are summed as arcseconds and then turned into radians;
            // 0°30'0" gives 1800" ≈ 0.008727 rad.
            double unghi = ((3600d * grade + 60d * minute + secunde) * System.Math.PI / 180d) / 3600d;
            // "S" keeps the angle and any other value uses 2π − angle; this is the same rule
            // rototrans uses, so calling with the same arguments undoes rototrans.
            unghi = sens == "S"? unghi : 2d*System.Math.PI - unghi;
            // Rotates (A, B) the opposite way to rototrans, bringing the point back to the
            // unrotated scaled axes.
            double PX = A * System.Math.Cos(unghi) - B * System.Math.Sin(unghi);
            double PY = B * System.Math.Cos(unghi) + A * System.Math.Sin(unghi);

            // Undoes the scaling and the origin shift and returns [latitude, longitude], the
            // reverse of rototrans's (xx = longitude, yy = latitude) input order. With the Romania
            // parameters, (16791.89, 10365.22) gives back 163800 and 93960.
            return new double[] { CY-PY/py,CX+PX/px};          
        }

        //convert latitudine/longitudine literal pt valori double
        internal double ll_s(string ll)
        {
            int semn;
            double rez;
            // The text is a packed value DDDMMmmmm: whole degrees followed by minutes with four
            // decimals. The sign of the whole value applies to the result.
            double valoare=double.Parse(ll);
            //verific semnul
            if (valoare >= 0d)
                semn = 1;
            else
                semn = -1;
            valoare = System.Math.Abs(valoare);//valoarea absoluta
            //grade intregi
            double grade = System.Math.Floor(valoare / 1000000d);
            //minute
            double minute = (valoare - grade * 1000000d) / 10000;
            // Returns arcseconds. Example: "45301234" gives 45° and 30.1234', so 45·3600 +
            // 30.1234·60 = 163807.404; s_ll turns this result back into "45301234".
            rez = semn * (grade * 60 * 60 + minute * 60);
            return rez;
        }
        /// <summary>
        /// Truncates toward zero, so 2.7 gives 2 and −2.7 gives −2, whereas Floor would give −3.
        /// </summary>
        internal double TRUN(double x)
        {
            double trepp;
            if (x >= 0d)
            {
                trepp = System.Math.Floor(x);
            }
            else
            {
                trepp = (-1d) * System.Math.Floor((-1d)*x);
            }
            return trepp;
        }
        //!!!!!! Denumirea zonei (in latitudine in l o n g i t u d i n e)
        internal string zona_gauss(double lat, double lon)
        {
            // Inputs are in arcseconds and are converted to degrees for the grid arithmetic.
            double r_lat = lat/3600d;
            double r_lon = lon/3600d;
            // Builds letter-column-cell. The letter is 'A' plus the 4° band, the column is 31 plus
            // the 6° column, and the cell counts 12 rows of 20' down from the band's north edge
            // and 12 columns of 30' from its west edge. Example: 45.5°, 26.1° gives 'L' (band 11),
            // 31+4 = 35, and 12·(11−4) + 4 + 1 = 89, so "L-35-89".
            return ((char)(ushort)(TRUN(r_lat / 4) + 65)).ToString() +"-"+
                System.Math.Round(31 + TRUN(r_lon / 6),0).ToString() +"-"+ 
                System.Math.Round(12 * (11 - TRUN((r_lat % 4) * 3)) + TRUN((r_lon % 6) * 2) + 1,0).ToString();
        }
        //!!!!!! limite zona functie de detaliu: intregi sau 1/2 010g, sau 1/32
        //se transmite char-ul si functia returneaza lat(S-N), si longitudinile (V-E)
        internal double[] limite_zona(string zona, string NS)
        {
            // Returns bounds in arcseconds in the order south, north, west, east; the NS argument
            // says whether the letter counts bands north or south of the equator.
            double[] rezult = new double[]{ - 1d,- 1d,- 1d,- 1d};
            string[] dec = zona.Split('-');
            double nr = double.Parse(dec[1]);
            double nr1 = double.Parse(dec[2]);
            // The south edge of band k is k·14400"; for "L" that is 11·14400 = 158400.
            double lat = (14400 * (dec[0].ToCharArray()[0] - 65));
            // inversare pt cele <0
            if (NS == "S") 
                lat = -1d * lat - 400 * 36 ;
            // Row r = ceil(cell/12) is counted down from the band's north edge. For L-35-89:
            // 158400 + 14400 − 8·1200 = 163200, with the north edge at 164400. For "S", band B
            // first becomes −28800 and then rows are counted down from −14400.
            lat = lat + 14400d - System.Math.Ceiling(nr1 / 12d) * 1200d;
            // Column 35 starts at 21600·34 − 648000 = 86400; cell 89 adds ((89−1) % 12)·1800 =
            // 7200, which gives 93600 to 95400.
            double lon = (21600 * (nr - 1d) - 180 * 3600 );
            lon += ((nr1 - 1d) % 12d)*1800d;
            //limitele functie de detaliu
            double lat1 = lat + 1200d;
            double lon1 = lon + 1800d;
            // A three-part name returns the whole 20'×30' cell.
            if (dec.Length == 3) 
                rezult = new double[] { lat, lat1, lon, lon1 };
            else 
            {
                double lat_a = lat; double lat1_a = lat1; double lon_a = lon; double lon1_a = lon1;
                // zone de la 10-15 g
                switch (dec[3]) 
                {
                    // Quarter letters halve the cell: A is north-west, B north-east, C south-west
                    // and D south-east; these are the letters zonag1 produces. An unknown letter
                    // keeps the whole cell.
                    case "A": lat_a = lat + 600; lon1_a = lon + 900; break;
                    case "B": lat_a = lat + 600; lon_a = lon + 900; break;
                    case "C": lat1_a = lat + 600; lon1_a = lon + 900; break;
                    case "D": lat1_a = lat + 600; lon_a = lon + 900; break;
                }
                if (dec.Length == 4)
                    rezult = new double[] { lat_a, lat1_a, lon_a, lon1_a };
                else 
                {
                    double lat_l = lat_a; double lat1_l = lat1_a; double lon_l = lon_a; double lon1_l = lon1_a;
                    //zone 5-7,5 g
                    switch (dec[4]) 
                    {   
                        // Lowercase letters halve the quarter again by 300" and 450", with the
                        // same layout; an unknown letter keeps the quarter.
                        case "a": lat_l = lat_a + 300; lon1_l = lon_a + 450; break;
                        case "b": lat_l = lat_a + 300; lon_l = lon_a + 450; break;
                        case "c": lat1_l = lat_a + 300; lon1_l = lon_a + 450; break;
                        case "d": lat1_l = lat_a + 300; lon_l = lon_a + 450; break;
                    }
                    rezult = new double[] { lat_l, lat1_l, lon_l, lon1_l};
                }
            }
            return rezult;
        }
        //!!!!!returneaza o matrice de 8 valori: coduri zona detaliu, limitele 010 grd
        internal string[] zonag1(double lat, double lon, int detaliu)
        {
            // The result holds 8 strings: [0] hemisphere, [1] sheet name, [2] and [3] centre
            // latitude and longitude, [4] south, [5] north, [6] west, [7] east, all in arcseconds
            // written with ToString.
            string[] rezult = new string[] { "N", "", "", "", "", "", "", "" };
            //daca e sub ecuator latura ceruta
            if (lat < 0) {
                rezult[0] = "S";
            }
            // The letter comes from |lat|, so southern bands reuse the letters A, B, … counted
            // away from the equator.
            string latura_zona = System.Text.Encoding.ASCII.GetChars(new byte[] { (byte)(System.Math.Floor((double)(System.Math.Abs(lat) / 14400d)) + 65) })[0].ToString();
            int lat_1 = (int)(System.Math.Floor(System.Math.Abs(lat) / 14400d));
            // Floor is applied to the signed values, so a negative longitude falls into a lower
            // column: −36000" gives floor(−1.67) = −2 and column 29.
            double lat_min = System.Math.Floor(lat / 14400d) * 14400;
            double long_min = System.Math.Floor(lon / 21600d) * 21600;
            double lat_max = lat_min + 14400;
            double long_max = long_min + 21600;
            string zona_fus = (System.Math.Floor(lon / 21600d) + 31).ToString();
            double dif_lat = lat_max - lat;
            double dif_lon = lon - long_min;
            double centru_zona_lat = (lat_min + lat_max) / 2;
            double centru_zona_lon = (long_min + long_max) / 2;
            // Example for lat 163800 and lon 93960: dif_lat = 172800 − 163800 = 9000, giving row
            // 7; dif_lon = 7560, giving column 4; so the cell is 7·12 + 4 + 1 = 89. Min(11) keeps
            // the row at 11 when lat lies exactly on the band's south edge.
            string pozitie = ((System.Math.Min(11,System.Math.Floor(dif_lat / 1200d)) * 12) + System.Math.Floor(dif_lon / 1800d) + 1).ToString();
            double dif_lat_1 = System.Math.Min(11,System.Math.Floor(dif_lat / 1200d));
            double dif_lon_1 = System.Math.Floor(dif_lon / 1800d);
            // Despite the names, lat_min_1 is the cell's north edge and lat_max_1 its south edge;
            // in the example they are 164400 and 163200, and the longitudes run 93600 to 95400.
            double lat_min_1 = lat_max - (dif_lat_1 * 1200);
            double lat_max_1 = lat_min_1 - 1200;
            double lon_min_1 = long_min + (dif_lon_1 * 1800);
            double lon_max_1 = lon_min_1 + 1800;
            double centr_1_lat = (lat_max_1 + lat_min_1) / 2;
            double centr_1_lon = (lon_min_1 + lon_max_1) / 2;
            // Offsets inside the cell, measured down from its north edge and east from its west
            // edge; in the example they are 600 and 360.
            double dif_lat_2 = lat_min_1 - lat;
            double dif_lon_2 = lon - lon_min_1;
            if (detaliu == 1)
            {
                rezult[1] = latura_zona + "-" + zona_fus + "-" + pozitie;
                rezult[2] = centr_1_lat.ToString();
                rezult[3] = centr_1_lon.ToString();
                rezult[4] = lat_max_1.ToString();
                rezult[5] = lat_min_1.ToString();
                rezult[6] = lon_min_1.ToString();
                rezult[7] = lon_max_1.ToString();
            }
            else
            {
                double dif_lat_3 = dif_lat_2;
                double dif_lon_3 = dif_lon_2;
                // From this point on, *_min_2 is the south edge and *_max_2 the north edge.
                double lat_min_2 = lat_max_1;
                double lon_min_2 = lon_min_1;
                double lat_max_2 = lat_min_1;
                double lon_max_2 = lon_max_1;
                double centr_2_lat = (lat_min_2 + lat_max_2) / 2;
                double centr_2_lon = (lon_min_2 + lon_max_2) / 2;
                string litera_zona = "";
                // A point within 900" of the west edge takes a west quarter, and one within 600"
                // of the north edge takes a north quarter. The example (600, 360) gives C: 163200
                // to 163800 and 93600 to 94500, centred at (163500, 94050).
                if (dif_lon_2 < 900)
                { // stanga
                    if (dif_lat_2 < 600)
                    {
                        dif_lat_3 = dif_lat_2;
                        dif_lon_3 = dif_lon_2;
                        litera_zona = "A";
                        lat_min_2 = lat_min_1 - 600;
                        lon_max_2 = lon_min_1 + 900;
                        centr_2_lat = (lat_min_2 + lat_max_2) / 2;
                        centr_2_lon = (lon_min_2 + lon_max_2) / 2;
                    }
                    else
                    {
                        dif_lat_3 = dif_lat_2 - 600;
                        dif_lon_3 = dif_lon_2;
                        litera_zona = "C";
                        lat_max_2 = lat_min_1 - 600;
                        lon_max_2 = lon_min_1 + 900;
                        centr_2_lat = (lat_min_2 + lat_max_2) / 2;
                        centr_2_lon = (lon_min_2 + lon_max_2) / 2;
                    }
                }
                else
                { // dreapta
                    if (dif_lat_2 < 600)
                    {
                        dif_lat_3 = dif_lat_2;
                        dif_lon_3 = dif_lon_2 - 900;
                        litera_zona = "B";
                        lat_min_2 = lat_min_1 - 600;
                        lon_min_2 = lon_min_1 + 900;
                        centr_2_lat = (lat_min_2 + lat_max_2) / 2;
                        centr_2_lon = (lon_min_2 + lon_max_2) / 2;
                    }
                    else
                    {
                        dif_lat_3 = dif_lat_2 - 600;
                        dif_lon_3 = dif_lon_2 - 900;
                        litera_zona = "D";
                        lat_max_2 = lat_min_1 - 600;
                        lon_min_2 = lon_min_1 + 900;
                        centr_2_lat = (lat_min_2 + lat_max_2) / 2;
                        centr_2_lon = (lon_min_2 + lon_max_2) / 2;
                    }
                }
                //detaliu 2
                if (detaliu == 2)
                {
                    // detaliu 2 stops at the quarter, so the name becomes for example "L-35-89-C".
                    rezult[1] = latura_zona + "-" + zona_fus + "-" + pozitie + "-" + litera_zona;
                    rezult[2] = centr_2_lat.ToString();
                    rezult[3] = centr_2_lon.ToString();
                    rezult[4] = lat_min_2.ToString();
                    rezult[5] = lat_max_2.ToString();
                    rezult[6] = lon_min_2.ToString();
                    rezult[7] = lon_max_2.ToString();
                }
                else
                {
                    double dif_lat_4 = dif_lat_3;
                    double dif_lon_4 = dif_lon_3;
                    double lat_min_3 = lat_min_2;
                    double lon_min_3 = lon_min_2;
                    double lat_max_3 = lat_max_2;
                    double lon_max_3 = lon_max_2;
                    double centr_3_lat = (lat_min_3 + lat_max_3) / 2;
                    double centr_3_lon = (lon_min_3 + lon_max_3) / 2;
                    string litera_zona_111 = "";
                    // Any detaliu other than 1 or 2 splits the quarter again by 450" and 300" into
                    // a to d. The example's offsets (0, 360) give 'a': 163500 to 163800 and 93600
                    // to 94050.
                    if (dif_lon_3 < 450)
                    { // stanga
                        if (dif_lat_3 < 300)
                        {
                            dif_lat_4 = dif_lat_3;
                            dif_lon_4 = dif_lon_3;
                            litera_zona_111 = "a";
                            lat_min_3 = lat_max_2 - 300;
                            lon_max_3 = lon_min_2 + 450;
                            centr_3_lat = (lat_min_3 + lat_max_3) / 2;
                            centr_3_lon = (lon_min_3 + lon_max_3) / 2;
                        }
                        else
                        {
                            dif_lat_4 = dif_lat_3 - 300;
                            dif_lon_4 = dif_lon_3;
                            litera_zona_111 = "c";
                            lat_max_3 = lat_max_2 - 300;
                            lon_max_3 = lon_min_2 + 450;
                            centr_3_lat = (lat_min_3 + lat_max_3) / 2;
                            centr_3_lon = (lon_min_3 + lon_max_3) / 2;
                        }
                    }
                    else
                    { // dreapta
                        if (dif_lat_3 < 300)
                        {
                            dif_lat_4 = dif_lat_3;
                            dif_lon_4 = dif_lon_3 - 450;
                            litera_zona_111 = "b";
                            lat_min_3 = lat_max_2 - 300;
                            lon_min_3 = lon_min_2 + 450;
                            centr_3_lat = (lat_min_3 + lat_max_3) / 2;
                            centr_3_lon = (lon_min_3 + lon_max_3) / 2;
                        }
                        else
                        {
                            dif_lat_4 = dif_lat_2 - 300;
                            dif_lon_4 = dif_lon_2 - 450;
                            litera_zona_111 = "d";
                            lat_max_3 = lat_max_2 - 300;
                            lon_min_3 = lon_min_2 + 450;
                            centr_3_lat = (lat_min_3 + lat_max_3) / 2;
                            centr_3_lon = (lon_min_3 + lon_max_3) / 2;
                        }
                    }
                    // The name gets both letters, for example "L-35-89-C-a", and bounds keep the
                    // order south, north, west, east.
                    rezult[1] = latura_zona + "-" + zona_fus + "-" + pozitie + "-" + litera_zona + "-" + litera_zona_111;
                    rezult[2] = centr_3_lat.ToString();
                    rezult[3] = centr_3_lon.ToString();
                    rezult[4] = lat_min_3.ToString();
                    rezult[5] = lat_max_3.ToString();
                    rezult[6] = lon_min_3.ToString();
                    rezult[7] = lon_max_3.ToString();
                }
            }
            return rezult;
        }
       
        //!!! rezultat matrice de 8 valori: cod zona, limite 10 grd
        internal string[] zonag2(double lat, string NS, double lon, string EW, int detaliu)
        {            
            // Expects unsigned magnitudes. Only the exact strings "S" and "W" negate latitude and
            // longitude; any other value is taken as north or east.
            if (NS == "S")
                if (EW == "W")
                    return zonag1(-1d * lat, -1d * lon, detaliu);
                else
                    return zonag1(-1d * lat, lon, detaliu);
            else
                if (EW == "W")
                    return zonag1(lat, -1d * lon, detaliu);
                else
                    return zonag1(lat, lon, detaliu);
        }

        //!!! Conversie grade decimale in sexagesimale (de ex. 17888.88 = 4g58m42.48s)
        internal string s_geo(double unghi)
        {
            // Arcseconds to text: 163807.404 gives 45 degrees, 1807.404" left, then 30 minutes and
            // 7.4 seconds, so "45g30m7.4s"; seconds are rounded to two decimals.
            double grade = System.Math.Floor(unghi / 3600);
            double minute = System.Math.Floor((unghi - grade * 3600) / 60);
            double secunde = System.Math.Round(unghi - grade * 3600 - minute * 60,2);
            return grade.ToString() + "g" + minute.ToString() + "m" + secunde.ToString() + "s";
        }
        //!!!!!!!!Conversie secunde in rad
        internal double sec_rad(double unghi)
        {
            // Arcseconds to radians: 3600" gives π/180.
            return (unghi * System.Math.PI / 180) / 3600;

        }
        //!!!!!!!! Distanta intre 2 coordonate
        internal double dis_2p(double latitudine1, double longitudine1, double latitudine2, double longitudine2)
        {
            // Identical points return 0 without calling Acos. Other points use the spherical law
            // of cosines on arcsecond inputs with radius 6.366E6, so the result is in metres; two
            // equator points 3600" apart give about 111108.
            if (latitudine1 == latitudine2 && longitudine1 == longitudine2)
                return 0;
            else
                return 6.366E6 * System.Math.Acos((System.Math.Cos(sec_rad(latitudine1)) * System.Math.Cos(sec_rad(latitudine2)) * System.Math.Cos(sec_rad(longitudine2) - sec_rad(longitudine1)) + System.Math.Sin(sec_rad(latitudine1)) * System.Math.Sin(sec_rad(latitudine2))));
        }

        //Transformarea 2 ech->planetn
        internal double[] rototrans(double xx, double yy, double CX, double CY, double px, double py, double grade, double minute, double secunde, string sens)
        {
            //conv in sec sesag si de aici in radiani
            double unghi = ((3600 * grade + 60 * minute + secunde) * System.Math.PI / 180) / 3600;
            // Same angle convention as inv_rototrans: "S" keeps the angle, any other value gives
            // 2π − angle.
            unghi = sens == "S" ? unghi : 2*System.Math.PI - unghi;
            // Moves the origin to (CX, CY) and scales longitude by px.
            double PXn = (xx - CX) * px;
            // Latitude is measured as CY − yy, so points north of the origin get negative Y. With
            // the Romania parameters, lat 163800 gives 1614.52·6.42 ≈ 10365.22 and lon 93960 gives
            // 3759.94·4.466 ≈ 16791.89.
            double PYn = (CY - yy) * py;
            // Rotates the scaled offsets by unghi; with a zero angle X and Y are the scaled
            // offsets unchanged.
            double X = PXn * System.Math.Cos(unghi) + PYn * System.Math.Sin(unghi);
            double Y = PYn * System.Math.Cos(unghi) - PXn * System.Math.Sin(unghi);
            return new double[] { X, Y };
        }
        //se verifica daca exista denumirea_zonei in zonele desenate
        internal int exista_zona(string zona)
        {
            // Returns the position of ";" + zona + ";" in zonele_desenate, or −1 when it is
            // absent; the surrounding semicolons stop "L-35-8" from matching inside ";L-35-89;".
            return zonele_desenate.IndexOf(";" + zona + ";");
        }
        #region functii de formatare
        //functia pentru aduagrea a 0 in fata sau la spate
        internal string adzero(double cui, int cate, int unde)
        {
            // Pads with '0' in front when unde is 0 and at the end otherwise, until the text has
            // cate characters; adzero(1234, 6, 0) gives "001234". Longer text is returned
            // unchanged.
            string cuv = cui.ToString();
            while (cuv.Length < cate)
            {
                if (unde == 0)
                {
                    cuv = "0" + cuv;
                }
                else
                {
                    cuv =  cuv + "0" ;
                }
            }
            return cuv;
        }
        //funcia pentru convertirea in grade,minute
        internal string s_ll(double ss)
        {
            // Inverse of ll_s: 163807.404 gives 45 degrees and a remainder of 30.1234' × 10000 =
            // 301234, padded to six digits, so "45301234".
            var grade = System.Math.Floor(ss / 3600d);
            var minute = System.Math.Round((ss - grade* 3600) / 60 * 10000);
            return grade.ToString() + adzero(minute, 6 , 0 );
        }
        #endregion
        //se determina centrul zonei
        internal double[] centru_zona(string zona, int det)
        {
            string[] elmts = zona.Split('-');
            // Centre of a cell of a northern-hemisphere sheet in arcseconds, [latitude,
            // longitude]. For L-35-89 the latitude is 14400·12 − 8·1200 + 600 = 163800 and the
            // longitude is 86400 + 4·1800 + 900 = 94500.
            return new double[] { 14400 * ((byte)elmts[0].ToCharArray()[0] - 65 + 1) - System.Math.Ceiling((double.Parse(elmts[2])) / 12d) * 1200 + 600, 21600*(double.Parse(elmts[1])-1d)-180d*3600d+(int.Parse(elmts[2])-1)%12*1800+900 };
        }

        //returneaza urmatoarele valori: NumeZona, X, Y
        #region transorma-xy
        internal string[] zonaxy_from_latlon(double latitudine, double longitudine)
        {
            // The sheet name returned by zona_gauss matches none of the locality names, so
            // xy_from_latlon takes the default branch. For 163800, 93960 the result is {"L-35-89",
            // "-46080", "0"}.
            string s = zona_gauss(latitudine, longitudine);
            double[] localitate = xy_from_latlon(s, latitudine, longitudine);
            return new string[] { s, System.Math.Round(localitate[0]).ToString(), System.Math.Round(localitate[1]).ToString() };
        }
        internal double[] xy_from_latlon(string localitate, double latitudine, double longitudine)
        {
            // Each locality has its own origin, scale and rotation passed to rototrans. Names must
            // match exactly, with the same case.
            switch (localitate)
            {
                case "Romania":
                    // The first argument is longitude and the second latitude, matching
                    // rototrans's xx and yy.
                    return rototrans(longitudine, latitudine, 90200.06, 165414.52, 4.466, 6.42, 0, 0, 0, "S");
                case "Moldova":
                    return rototrans(longitudine, latitudine, 102600,    169200, 8.5333333, 12.8, 0, 0, 0, "S");
                case "Austria":
                    return rototrans(longitudine, latitudine, 48600, 170400, 5.333333333, 8, 0, 0, 0, "S");

                // Works from the great-circle distances to three fixed reference points; the
                // squared distances to two of them, taken relative to the first, are combined with
                // fixed coefficients to give X and Y.
                case "Europa":
                    //Transformarea metric->ech
                    double A = 0.030626154;
                    // dis_2p takes latitude before longitude, so each reference point here is
                    // given as (latitude, longitude) in arcseconds.
                    double dist = dis_2p(latitudine, longitudine, 129652.85, -20180.76);
                    double distang3A = dis_2p(latitudine, longitudine, 221413.17, 85580.10);
                    double distang2A = dis_2p(latitudine, longitudine, 174326.96, 54412.52);
                    double dist_3A = (distang3A * distang3A - dist * dist) * A * A + 2369160663;
                    double dist_2A = (distang2A * distang2A - dist * dist) * A * A + 4668675400;
                    return new double[] { (dist_3A * 1.8162985E-5 - dist_2A * 4.1385113E-5) / 2, (dist_3A * 3.19625063E-5 - dist_2A * 4.32052854E-5) / 2 };                                   
                case "AlbaIulia":
                    // "D" rotates by 2π minus 64°39'60"; 60 seconds carry over, so the angle is
                    // the same as 64°40'.
                    return rototrans(longitudine, latitudine, 84877, 165885.5, 538, 777, 64, 39, 60, "D");
                case "Arad":
                    return rototrans(longitudine, latitudine, 76743.70957, 166235.6887, 307.0527077, 439.6496919, 0, 0, 0, "S");//ok
                case "Bacau":
                    return rototrans(longitudine, latitudine, 96871, 167632.4, 519, 755, 31, 0, 0, "D");
                case "BaiaMare":
                    return rototrans(longitudine, latitudine, 84871, 171563.5, 472, 700, 0, 0, 0, "S");
                case "Botosani":
                    return rototrans(longitudine, latitudine, 95970, 171902.4, 569, 847, 8, 0, 0, "D");
                case "Braila":
                    return rototrans(longitudine, latitudine, 100651, 162989, 376, 535, 90, 22, 0, "D");
                case "Brasov":
                    return rototrans(longitudine, latitudine, 92194.26, 164303.62, 430, 608, 0, 30, 0, "S");
                case "Bucharest":
                    return rototrans(longitudine, latitudine, 93975.2, 159980.48, 141.3, 196, 0, 0, 0, "S");//ok
                case "Buzau":
                    return rototrans(longitudine, latitudine, 96520, 162538, 473, 670, 17, 0, 0, "S");
                case "Calarasi":
                    return rototrans(longitudine, latitudine, 98391.23, 159120.9, 489.15, 489.15, 0, 0, 0, "S");//ok
                case "Cluj":
                    return rototrans(longitudine, latitudine, 85013, 168348, 238, 348, 2, 0, 0, "S");
                case "Constanta":
                    return rototrans(longitudine, latitudine, 103056.76, 159003.3592, 336.1167252, 336.097092, 0, 0, 0, "S");//ok
                case "Craiova":
                    return rototrans(longitudine, latitudine, 85672.5, 159550.2, 493, 620, 3, 0, 0, "D");
                case "Deva":
                    return rototrans(longitudine, latitudine, 82467.4, 165160.021, 559.02, 557.1, 0, 0, 0, "S");//ok
                case "DrobetaTurnuSeverin":
                    return rototrans(longitudine, latitudine, 81575.3, 160669.5, 880, 1190, 0, 30, 0, "D");
                case "Focsani":
                    return rototrans(longitudine, latitudine, 97860.5, 164509.5, 710, 1017, 0, 0, 0, "S");
                case "Galati":
                    return rototrans(longitudine, latitudine, 100968.34, 163572.65, 216.754, 310.894, 0, 30, 0, "S");//ok
                case "Iasi":
                    return rototrans(longitudine, latitudine, 99320, 169776, 352, 520, 1, 0, 0, "S");
                case "Medgidia":
                    return rototrans(longitudine, latitudine, 101812.3, 159288.8, 665, 928, 1, 50, 0, "S");
                case "MiercureaCiuc":
                    return rototrans(longitudine, latitudine, 92901.6, 166882.8, 469, 680, 0, 40, 0, "S");
                case "Oradea":
                    return rototrans(longitudine, latitudine, 78980, 169438, 330, 485, 1, 0, 0, "S");
                case "PiatraNeamt":
                    return rototrans(longitudine, latitudine, 94958, 168947, 536, 785, 1, 25, 0, "S");
                case "Pitesti":
                    return rototrans(longitudine, latitudine, 89591.8, 161424.6, 269, 379, 0, 0, 0, "S");
                case "Ploiesti":
                    return rototrans(longitudine, latitudine, 93680.2, 161775, 478, 675, 1, 0, 0, "S");
                case "Resita":
                    return rototrans(longitudine, latitudine, 78868.5, 163110.89, 376, 535, 1, 50, 0, "D");
                case "SatuMare":
                    return rototrans(longitudine, latitudine, 82361, 172021, 527, 785, 1, 0, 0, "D");
                case "SfantuGheorghe":
                    return rototrans(longitudine, latitudine, 92834.5, 165118.5, 623, 895, 0, 25, 0, "S");
                case "Sibiu":
                    return rototrans(longitudine, latitudine, 86930.6, 164845.2, 516, 740, 0, 0, 0, "S");
                case "Suceava":
                    return rototrans(longitudine, latitudine, 94560.9, 171601, 393, 584, 2, 0, 0, "S");
                case "Targoviste":
                    return rototrans(longitudine, latitudine, 91672, 161737, 616, 870, 0, 0, 0, "S");
                case "TarguJiu":
                    return rototrans(longitudine, latitudine, 83782.06, 162144.6, 448.04, 448, 0, 0, 0, "S");//ok
                case "TarguMures":
                    return rototrans(longitudine, latitudine, 88403, 167559, 413, 600, 1, 45, 0, "D");
                case "Timisoara":
                    return rototrans(longitudine, latitudine, 76402.20605, 164694.6711, 302.9206741, 436.7967853, 0, 0, 0, "S");//ok
                case "Tulcea":
                    return rototrans(longitudine, latitudine, 103678.83, 162640.92, 670.459928, 1300.863419, 2, 0, 0, "D");//ok
                case "Vaslui":
                    return rototrans(longitudine, latitudine, 99817, 167894, 1202, 1750, 5, 0, 0, "D");
                case "Zalau":
                    return rototrans(longitudine, latitudine, 83018, 169870, 676, 995, 2, 0, 0, "S");

                case "Giurgiu":
                    return rototrans(longitudine, latitudine, 93460.88398, 158052.5464, 557.812, 557.5, 0, 0, 0, "S");//ok
                case "Campina":
                    return rototrans(longitudine, latitudine, 92622.39377, 162466.231, 672.2834375, 671.641791, 0, 0, 0, "S");//ok
                case "Mangalia":
                    return rototrans(longitudine, latitudine, 102874.0674, 157745.8802, 675.884682, 671.3985279, 0, 0, 0, "S");//ok
                case "RamnicuValcea":
                    return rototrans(longitudine, latitudine, 87787.4214, 162340.6751, 448.1321839, 447.8096021, 0, 0, 0, "S");//ok
                case "Alexandria":
                    return rototrans(longitudine, latitudine, 91183.14, 158310.54, 767.71, 768.16, 0, 0, 0, "S");
                case "Cernavoda":
                    return rototrans(longitudine, latitudine, 100896.83, 159620.39, 669.49, 672.38, 0, 0, 0, "S");
                case "EforieNord":
                    return rototrans(longitudine, latitudine, 103091.17, 158603.33, 1119.88, 1119.18, 0, 0, 0, "S");
                case "EforieSud":
                    return rototrans(longitudine, latitudine, 103125.68, 158500.43, 1138.07, 1122.11, 0, 0, 0, "S");
                case "Navodari":
                    return rototrans(longitudine, latitudine, 102976.86, 159562.71, 661.05, 672.68, 0, 0, 0, "S");
                case "Bistrita":
                    return rototrans(longitudine, latitudine, 88186.21, 169692.49, 447.87, 447.86, 0, 0, 0, "S");
                case "Babadag":
                    return rototrans(longitudine, latitudine, 103388.28, 161632.08, 672.05, 671.84, 0, 0, 0, "S");
                default:
                    // Sheet names such as "L-35-89" have '-' at index 1, which sends them to
                    // cell-centred coordinates.
                    if (localitate.Substring(1, 1) == "-")
                    {
                        double[] valori = centru_zona(localitate, 1);
                        // Offsets from the cell centre are scaled by 256/3 per arcsecond of
                        // longitude and 128 per arcsecond of latitude. The 1800"×1200" cell thus
                        // becomes a 153600 × 153600 square centred on 0, with Y growing southward;
                        // lon 93960 against centre 94500 gives −46080.
                        return new double[] { (longitudine - valori[1]) * 256 / 3, (valori[0] - latitudine) * 128 };
                    }
                    else
                    {
                        // Any other name gives (0, 0).
                        return new double[] { 0, 0 };
                    }
            }
        }
        #endregion
        #endregion
    }
}
