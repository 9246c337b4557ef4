/*
 * Converts between geographic coordinates and the planar x/y of named maps, and fills the edit
 * dialog for a selected list entry. xy_from_latlon and latlon_from_xy are mirror switches: each
 * place name selects a fixed set of centre, scale and rotation constants handed to rototrans or
 * inv_rototrans. Names whose second character is a hyphen instead use a linear grid around a
 * centre from centru_zona. inv_rotozone chains a rotation and scaling of map coordinates,
 * gauss_Krassovsky to get Krassovsky latitude and longitude, and Krassovsky_to_WGS84 to shift them
 * onto WGS84, with angles passed between the last two as arc seconds. button3_Click fills an
 * Edit_puncte_centrale dialog from the selected listView1 row and two tab-separated text files in
 * the working directory.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.IO;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using System.Security.Cryptography;


namespace SELNODEX
{
    public partial class geofpunctecentrale : Form
    {
        /// <summary>
        /// Returns {x, y} on the map named by localitate. Every named case passes longitude before
        /// latitude to rototrans, followed by eight map constants. An unlisted name yields {0, 0}
        /// unless its second character is a hyphen.
        /// </summary>
        internal double[] xy_from_latlon(string localitate, double latitudine, double longitudine)
        {
            // Scratch values used only by the Europa case.
            double aa, bb, cc, ee, gg, hh, ii, jj;
            // A null localitate matches no case and reaches the default branch, where Substring
            // throws a NullReferenceException.
            switch (localitate)
            {
                // The eight constants sit in the same positions as inv_rotozone's parameters CX,
                // CY, px, py, grade, minute, secunde and sens. latlon_from_xy repeats a constant
                // set under the same name, so editing a case here needs the matching edit there.
                case "Romania":
                    return rototrans(longitudine, latitudine, 90200.060, 165414.520, 4.466, 6.42, 0, 0, 0, "S");
                case "Moldova":
                    return rototrans(longitudine, latitudine, 102600, 169200, 8.53333333, 12.8, 0, 0, 0, "S");
                case "Austria":
                    return rototrans(longitudine, latitudine, 48600, 170400, 5.333333333, 8.0, 0, 0, 0, "S");
                // Only this method handles Europa. In latlon_from_xy the name falls to the default
                // branch, and because its second character is 'u' rather than a hyphen, that
                // branch returns {0, 0}.
                case "Europa":
                    // aa scales the squared distances before they enter the linear combination
                    // below.
                    aa = 0.0306261540032776;
                    // Distances from the input point to three fixed reference points. The point's
                    // latitude and longitude come first, then the reference pair.
                    bb = DistanceBetweenPoints(latitudine, longitudine, 129652.85, -20180.76);
                    cc = DistanceBetweenPoints(latitudine, longitudine, 221413.17, 85580.10);
                    ee = DistanceBetweenPoints(latitudine, longitudine, 174326.96, 54412.52);
                    // gg and hh each take the squared distance to the first reference point (bb)
                    // away from another squared distance, scale the difference by aa squared, add
                    // a fixed offset and halve the result.
                    gg = ((cc * cc - bb * bb) * aa * aa + 2369160663.0) / 2;
                    hh = ((ee * ee - bb * bb) * aa * aa + 4668675400.0) / 2;
                    // ii and jj are fixed linear combinations of gg and hh, so x and y come out
                    // directly with no system solved at run time.
                    ii = (gg * 0.0000181629849749031 - hh * 0.0000413851127415857);
                    jj = (gg * 0.0000319625063320138 - hh * 0.0000432052854198664);
                    return new double[2] { ii , jj };
                case "AlbaIulia":
                    return rototrans(longitudine, latitudine, 84877, 165885.5, 538, 777, 64, 39, 60, "D");
                case "Arad":
                    return rototrans(longitudine, latitudine, 76743.70957, 166235.6887, 307.0527077, 439.6496919, 0, 0, 0, "S");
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
                    return rototrans(longitudine, latitudine, 93975.2, 159980.48, 141.3, 196, 0, 0, 0, "S");
                case "Buzau":
                    return rototrans(longitudine, latitudine, 96520, 162538, 473, 670, 17, 0, 0, "S");
                case "Calarasi":
                    return rototrans(longitudine, latitudine, 98391.23, 159120.9, 489.15, 489.15, 0, 0, 0, "S");
                case "Cluj":
                    return rototrans(longitudine, latitudine, 85013, 168348, 238, 348, 2, 0, 0, "S");
                case "Constanta":
                    return rototrans(longitudine, latitudine, 103056.76, 159003.359200001, 336.116725199999, 336.097091999999, 0, 0, 0, "S");
                case "Craiova":
                    return rototrans(longitudine, latitudine, 85672.5, 159550.2, 493, 620, 3, 0, 0, "D");
                case "Deva":
                    return rototrans(longitudine, latitudine, 82467.4, 165160.021, 559.02, 557.1, 0, 0, 0, "S");
                case "DrobetaTurnuSeverin":
                    return rototrans(longitudine, latitudine, 81575.3, 160669.5, 880, 1190, 0, 30, 0, "D");
                case "Focsani":
                    return rototrans(longitudine, latitudine, 97860.5, 164509.5, 710, 1017, 0, 0, 0, "S");
                case "Galati":
                    return rototrans(longitudine, latitudine, 100968.34, 163572.65, 216.754, 310.894, 0, 30, 0, "S");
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
                    return rototrans(longitudine, latitudine, 83782.06, 162144.6, 448.04, 448, 0, 0, 0, "S");
                case "TarguMures":
                    return rototrans(longitudine, latitudine, 88403, 167559, 413, 600, 1, 45, 0, "D");
                case "Timisoara":
                    return rototrans(longitudine, latitudine, 76402.20605, 164694.6711, 302.9206741, 436.7967853, 0, 0, 0, "S");
                case "Tulcea":
                    return rototrans(longitudine, latitudine, 103678.83, 162640.92, 670.459928, 1300.863419, 2, 0, 0, "D");
                case "Vaslui":
                    return rototrans(longitudine, latitudine, 99817, 167894, 1202, 1750, 5, 0, 0, "D");
                case "Zalau":
                    return rototrans(longitudine, latitudine, 83018, 169870, 676, 995, 2, 0, 0, "S");
                case "Giurgiu":
                    return rototrans(longitudine, latitudine, 93460.88398, 158052.5464, 557.812, 557.5, 0, 0, 0, "S");
                case "Campina":
                    return rototrans(longitudine, latitudine, 92622.39377, 162466.231, 672.2834375, 671.641791, 0, 0, 0, "S");
                case "Mangalia":
                    return rototrans(longitudine, latitudine, 102874.0674, 157745.8802, 675.884682, 671.3985279, 0, 0, 0, "S");
                case "RamnicuValcea":
                    return rototrans(longitudine, latitudine, 87787.4214, 162340.6751, 448.1321839, 447.8096021, 0, 0, 0, "S");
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
                // Names not listed above land here. A name shorter than two characters makes
                // Substring(1, 1) throw ArgumentOutOfRangeException.
                default:
                    if (localitate.Substring(1, 1) == "-")
                    {
                        // ccc[0] is compared with latitude and ccc[1] with longitude below.
                        double[] ccc = centru_zona(localitate, 1);
                        // A linear grid around the centre: x grows by 256/3 per unit of longitude
                        // east, and y grows by 128 per unit of latitude south. A point 1.5 east
                        // and 0.5 south of the centre gives {128, 64}.
                        return new double[2] { (longitudine - ccc[1]) * 256 / 3, (ccc[0] - latitudine) * 128 };
                    }
                    else
                    {
                        // Any other unlisted name yields {0, 0} instead of throwing.
                        return new double[2] { 0, 0 };
                    }
            }
        }

        /// <summary>
        /// Reverse of xy_from_latlon for the same map names. Named cases return whatever
        /// inv_rototrans gives for their constants, and the hyphen branch returns {latitude,
        /// longitude}.
        /// </summary>
        internal double[] latlon_from_xy(double xx, double yy, string harta)
        {
            // Null or one-character values of harta throw in the default branch, exactly as in
            // xy_from_latlon.
            switch (harta)
            {
                case "Romania":
                    return inv_rototrans(xx, yy, 90200.0600000024, 165414.520000001, 4.466, 6.42, 0, 0, 0, "S");
                case "Moldova":
                    return inv_rototrans(xx, yy, 102600, 169200, 8.53333333, 12.8, 0, 0, 0, "S");
                case "Austria":
                    return inv_rototrans(xx, yy, 48600, 170400, 5.333333333, 8.0, 0, 0, 0, "S");
                case "AlbaIulia":
                    return inv_rototrans(xx, yy, 84877, 165885.5, 538, 777, 64, 39, 60, "D");
                case "Arad":
                    return inv_rototrans(xx, yy, 76743.70957, 166235.6887, 307.0527077, 439.6496919, 0, 0, 0, "S");
                case "Bacau":
                    return inv_rototrans(xx, yy, 96871, 167632.4, 519, 755, 31, 0, 0, "D");
                case "BaiaMare":
                    return inv_rototrans(xx, yy, 84871, 171563.5, 472, 700, 0, 0, 0, "S");
                case "Botosani":
                    return inv_rototrans(xx, yy, 95970, 171902.4, 569, 847, 8, 0, 0, "D");
                case "Braila":
                    return inv_rototrans(xx, yy, 100651, 162989, 376, 535, 90, 22, 0, "D");
                case "Brasov":
                    return inv_rototrans(xx, yy, 92194.26, 164303.620000002, 430, 608, 0, 30, 0, "S");
                case "Bucharest":
                    return inv_rototrans(xx, yy, 93975.2, 159980.48, 141.3, 196, 0, 0, 0, "S");
                case "Buzau":
                    return inv_rototrans(xx, yy, 96520, 162538, 473, 670, 17, 0, 0, "S");
                case "Calarasi":
                    return inv_rototrans(xx, yy, 98391.23, 159120.9, 489.15, 489.15, 0, 0, 0, "S");
                case "Cluj":
                    return inv_rototrans(xx, yy, 85013, 168348, 238, 348, 2, 0, 0, "S");
                case "Constanta":
                    return inv_rototrans(xx, yy, 103056.76, 159003.359200001, 336.116725199999, 336.097091999999, 0, 0, 0, "S");
                case "Craiova":
                    return inv_rototrans(xx, yy, 85672.5, 159550.2, 493, 620, 3, 0, 0, "D");
                case "Deva":
                    return inv_rototrans(xx, yy, 82467.4, 165160.021, 559.02, 557.1, 0, 0, 0, "S");
                case "DrobetaTurnuSeverin":
                    return inv_rototrans(xx, yy, 81575.3, 160669.5, 880, 1190, 0, 30, 0, "D");
                case "Focsani":
                    return inv_rototrans(xx, yy, 97860.5, 164509.5, 710, 1017, 0, 0, 0, "S");
                case "Galati":
                    return inv_rototrans(xx, yy, 100968.34, 163572.65, 216.754, 310.894, 0, 30, 0, "S");
                case "Iasi":
                    return inv_rototrans(xx, yy, 99320, 169776, 352, 520, 1, 0, 0, "S");
                case "Medgidia":
                    return inv_rototrans(xx, yy, 101812.3, 159288.8, 665, 928, 1, 50, 0, "S");
                case "MiercureaCiuc":
                    return inv_rototrans(xx, yy, 92901.6, 166882.8, 469, 680, 0, 40, 0, "S");
                case "Oradea":
                    return inv_rototrans(xx, yy, 78980, 169438, 330, 485, 1, 0, 0, "S");
                case "PiatraNeamt":
                    return inv_rototrans(xx, yy, 94958, 168947, 536, 785, 1, 25, 0, "S");
                case "Pitesti":
                    return inv_rototrans(xx, yy, 89591.8, 161424.6, 269, 379, 0, 0, 0, "S");
                case "Ploiesti":
                    return inv_rototrans(xx, yy, 93680.2, 161775, 478, 675, 1, 0, 0, "S");
                case "Resita":
                    return inv_rototrans(xx, yy, 78868.5, 163110.89, 376, 535, 1, 50, 0, "D");
                case "SatuMare":
                    return inv_rototrans(xx, yy, 82361, 172021, 527, 785, 1, 0, 0, "D");
                case "SfantuGheorghe":
                    return inv_rototrans(xx, yy, 92834.5, 165118.5, 623, 895, 0, 25, 0, "S");
                case "Sibiu":
                    return inv_rototrans(xx, yy, 86930.6, 164845.2, 516, 740, 0, 0, 0, "S");
                case "Suceava":
                    return inv_rototrans(xx, yy, 94560.9, 171601, 393, 584, 2, 0, 0, "S");
                case "Targoviste":
                    return inv_rototrans(xx, yy, 91672, 161737, 616, 870, 0, 0, 0, "S");
                case "TarguJiu":
                    return inv_rototrans(xx, yy, 83782.06, 162144.6, 448.04, 448, 0, 0, 0, "S");
                case "TarguMures":
                    return inv_rototrans(xx, yy, 88403, 167559, 413, 600, 1, 45, 0, "D");
                case "Timisoara":
                    return inv_rototrans(xx, yy, 76402.20605, 164694.6711, 302.9206741, 436.7967853, 0, 0, 0, "S");
                case "Tulcea":
                    return inv_rototrans(xx, yy, 103678.83, 162640.92, 670.459928, 1300.863419, 2, 0, 0, "D");
                case "Vaslui":
                    return inv_rototrans(xx, yy, 99817, 167894, 1202, 1750, 5, 0, 0, "D");
                case "Zalau":
                    return inv_rototrans(xx, yy, 83018, 169870, 676, 995, 2, 0, 0, "S");
                case "Giurgiu":
                    return inv_rototrans(xx, yy, 93460.88398, 158052.5464, 557.812, 557.5, 0, 0, 0, "S");
                case "Campina":
                    return inv_rototrans(xx, yy, 92622.39377, 162466.231, 672.2834375, 671.641791, 0, 0, 0, "S");
                case "Mangalia":
                    return inv_rototrans(xx, yy, 102874.0674, 157745.8802, 675.884682, 671.3985279, 0, 0, 0, "S");
                case "RamnicuValcea":
                    return inv_rototrans(xx, yy, 87787.4214, 162340.6751, 448.1321839, 447.8096021, 0, 0, 0, "S");
                case "Alexandria":
                    return inv_rototrans(xx, yy, 91183.14, 158310.54, 767.71, 768.16, 0, 0, 0, "S");
                case "Cernavoda":
                    return inv_rototrans(xx, yy, 100896.83, 159620.39, 669.49, 672.38, 0, 0, 0, "S");
                case "EforieNord":
                    return inv_rototrans(xx, yy, 103091.17, 158603.33, 1119.88, 1119.18, 0, 0, 0, "S");
                case "EforieSud":
                    return inv_rototrans(xx, yy, 103125.68, 158500.43, 1138.07, 1122.11, 0, 0, 0, "S");
                case "Navodari":
                    return inv_rototrans(xx, yy, 102976.86, 159562.71, 661.05, 672.68, 0, 0, 0, "S");
                case "Bistrita":
                    return inv_rototrans(xx, yy, 88186.21, 169692.49, 447.87, 447.86, 0, 0, 0, "S");
                case "Babadag":
                    return inv_rototrans(xx, yy, 103388.28, 161632.08, 672.05, 671.84, 0, 0, 0, "S");

                default:
                    // Uses the same hyphen test and the same centru_zona call as xy_from_latlon,
                    // so both grids share one centre.
                    if (harta.Substring(1, 1) == "-")
                    {
                        double[] ccc = centru_zona(harta, 1);
                        // Undoes the grid of xy_from_latlon. With the same centre, {128, 64} gives
                        // latitude = centre − 0.5 and longitude = centre + 1.5, which is the point
                        // the forward example started from.
                        return new double[2] { ccc[0] - yy / 128, xx * 3 / 256 + ccc[1] };
                    }
                    else
                    {
                        return new double[2] { 0, 0 };
                    }
            }
        }

        /// <summary>
        /// Opens the point editor for the first selected row of listView1. The dialog's fields,
        /// type list, county list and property labels are all filled first, then it is shown
        /// modally.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count < 1)
            {
                MessageBox.Show("No item selected");
            }
            else
            {
                // Any exception raised inside is swallowed by the empty catch, so the dialog is
                // not shown and no message appears. Examples are a row with fewer than 21 columns,
                // or a text line missing a tab field.
                try
                {
                    // The dialog receives this form. Only the first selected row is used, even
                    // when several are selected.
                    Edit_puncte_centrale epc = new Edit_puncte_centrale(this);
                    // Columns 0, 1, 3 to 8, 9 and 10 map to nume, label9, x, y, distanta, timp,
                    // detalii, tippunct, plat and plon. Column 2 and columns 11 to 20 are handled
                    // further down.
                    epc.nume.Text = listView1.SelectedItems[0].SubItems[0].Text;
                    epc.label9.Text = listView1.SelectedItems[0].SubItems[1].Text;
                    epc.x.Text = listView1.SelectedItems[0].SubItems[3].Text;
                    epc.y.Text = listView1.SelectedItems[0].SubItems[4].Text;
                    epc.distanta.Text = listView1.SelectedItems[0].SubItems[5].Text;
                    epc.timp.Text = listView1.SelectedItems[0].SubItems[6].Text;
                    epc.detalii.Text = listView1.SelectedItems[0].SubItems[7].Text;
                    epc.plat = listView1.SelectedItems[0].SubItems[9].Text;
                    epc.plon = listView1.SelectedItems[0].SubItems[10].Text;
                    // indexul keeps the row's position in listView1.
                    epc.indexul = listView1.SelectedIndices[0];


                    // Copies this form's tippunct entries before Text is set, so the dialog's list
                    // offers the same choices.
                    for (int ii = 0; ii < tippunct.Items.Count; ii++)
                        epc.tippunct.Items.Add(tippunct.Items[ii].ToString());
                    epc.tippunct.Text = listView1.SelectedItems[0].SubItems[8].Text;

                    // Only the first tab-separated field of each judete.txt line goes into the
                    // judet list. A line without tabs is added whole.
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "judete.txt"))
                    {
                        StreamReader srj = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "judete.txt");
                        String liniej = null;
                        while ((liniej = srj.ReadLine()) != null)
                        {
                            epc.judet.Items.Add(liniej.Split('\t')[0]);
                        }
                        srj.Close();
                    }
                    else
                    {

                        MessageBox.Show("The judete.txt file was moved, removed or renamed unauthorised!");
                        this.Close();
                    }

                    // Column 2 holds judet and adresa as "judet#adresa": "A#B" gives judet "A" and
                    // adresa "B". With no '#', the whole text becomes the address and judet is
                    // left empty. Text after a second '#' is dropped, since only Split index 1 is
                    // read.
                    if (listView1.SelectedItems[0].SubItems[2].Text.IndexOf("#") >= 0)
                    {
                        epc.adresa.Text = listView1.SelectedItems[0].SubItems[2].Text.Split('#')[1];
                        epc.judet.Text = listView1.SelectedItems[0].SubItems[2].Text.Split('#')[0];
                    }
                    else
                    {
                        epc.adresa.Text = listView1.SelectedItems[0].SubItems[2].Text;
                        epc.judet.Text = "";
                    }

                    // an records which key labels have been met: "a" after cod, "b" after
                    // supravegheat, and "ab" once both have appeared. Each I* variable keeps the
                    // number taken from the key column of its labelled line.
                    String an = "";
                    int Icod = 0, Isupravegheat = 0, Itelefon = 0, Iperscon = 0, Iparola = 0, Icodalarma = 0;

                    //citirea in memorie a antetului 
                    if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "proprietati_centrale.txt"))
                    {
                        // Each line is split on tabs into a key such as P1 to P10, a label and a
                        // details text. Lines with other keys skip the switch but still take part
                        // in the label checks below.
                        StreamReader sri = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "proprietati_centrale.txt");
                        String liniei = null;
                        while ((liniei = sri.ReadLine()) != null)
                        {
                            string[] ElemLinie = liniei.Split('\t');
                            switch (ElemLinie[0])
                            {
                                case "P1":
                                    epc.label_p1.Text = ElemLinie[1];
                                    epc.det_p1.Text = ElemLinie[2];
                                    // Details starting with "Stoc(" make that property box
                                    // read-only and resize it to 274 by 20.
                                    if (ElemLinie[2].IndexOf("Stoc(") == 0)
                                    {
                                        epc.p1.ReadOnly = true;
                                        epc.p1.Size = new Size(274, 20);
                                        break;
                                    }
                                    break;
                                case "P2":
                                    epc.label_p2.Text = ElemLinie[1];
                                    epc.det_p2.Text = ElemLinie[2];
                                    if (ElemLinie[2].IndexOf("Stoc(") == 0)
                                    {
                                        epc.p2.ReadOnly = true;
                                        epc.p2.Size = new Size(274, 20);
                                        break;
                                    }
                                    break;
                                case "P3":
                                    epc.label_p3.Text = ElemLinie[1];
                                    epc.det_p3.Text = ElemLinie[2];
                                    if (ElemLinie[2].IndexOf("Stoc(") == 0)
                                    {
                                        epc.p3.ReadOnly = true;
                                        epc.p3.Size = new Size(274, 20);
                                        break;
                                    }
                                    break;
                                case "P4":
                                    epc.label_p4.Text = ElemLinie[1];
                                    epc.det_p4.Text = ElemLinie[2];
                                    if (ElemLinie[2].IndexOf("Stoc(") == 0)
                                    {
                                        epc.p4.ReadOnly = true;
                                        epc.p4.Size = new Size(274, 20);
                                        break;
                                    }
                                    break;
                                case "P5":
                                    epc.label_p5.Text = ElemLinie[1];
                                    epc.det_p5.Text = ElemLinie[2];
                                    if (ElemLinie[2].IndexOf("Stoc(") == 0)
                                    {
                                        epc.p5.ReadOnly = true;
                                        epc.p5.Size = new Size(274, 20);
                                        break;
                                    }
                                    break;
                                case "P6":
                                    epc.label_p6.Text = ElemLinie[1];
                                    epc.det_p6.Text = ElemLinie[2];
                                    if (ElemLinie[2].IndexOf("Stoc(") == 0)
                                    {
                                        epc.p6.ReadOnly = true;
                                        epc.p6.Size = new Size(274, 20);
                                        break;
                                    }
                                    break;
                                case "P7":
                                    epc.label_p7.Text = ElemLinie[1];
                                    epc.det_p7.Text = ElemLinie[2];
                                    if (ElemLinie[2].IndexOf("Stoc(") == 0)
                                    {
                                        epc.p7.ReadOnly = true;
                                        epc.p7.Size = new Size(274, 20);
                                        break;
                                    }
                                    break;
                                case "P8":
                                    epc.label_p8.Text = ElemLinie[1];
                                    epc.det_p8.Text = ElemLinie[2];
                                    if (ElemLinie[2].IndexOf("Stoc(") == 0)
                                    {
                                        epc.p8.ReadOnly = true;
                                        epc.p8.Size = new Size(274, 20);
                                        break;
                                    }
                                    break;
                                case "P9":
                                    epc.label_p9.Text = ElemLinie[1];
                                    epc.det_p9.Text = ElemLinie[2];
                                    if (ElemLinie[2].IndexOf("Stoc(") == 0)
                                    {
                                        epc.p9.ReadOnly = true;
                                        epc.p9.Size = new Size(274, 20);
                                        break;
                                    }
                                    break;
                                case "P10":
                                    epc.label_p10.Text = ElemLinie[1];
                                    epc.det_p10.Text = ElemLinie[2];
                                    if (ElemLinie[2].IndexOf("Stoc(") == 0)
                                    {
                                        epc.p10.ReadOnly = true;
                                        epc.p10.Size = new Size(274, 20);
                                        break;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            // Label matching ignores case. The digits after the key's first
                            // character become the index, so key P4 gives 4. A key whose tail is
                            // not an integer makes int.Parse throw, which ends the method through
                            // the empty catch.
                            if (ElemLinie[1].ToLower() == "cod")
                            {
                                Icod = int.Parse(ElemLinie[0].Substring(1));
                                // A second cod line leaves an at "a"; only a supravegheat line
                                // moves it to "ab".
                                if (an == "") an = "a";
                                else
                                    if (an == "b") an = "ab";
                            }
                            else
                            {
                                // The same order rule applies in reverse: supravegheat first gives
                                // "b", and a later cod gives "ab".
                                if (ElemLinie[1].ToLower() == "supravegheat")
                                {
                                    Isupravegheat = int.Parse(ElemLinie[0].Substring(1));
                                    if (an == "") an = "b";
                                    else
                                        if (an == "a") an = "ab";
                                }
                                else
                                {
                                    if (ElemLinie[1].ToLower() == "telefon")
                                        Itelefon = int.Parse(ElemLinie[0].Substring(1));
                                    else
                                    {
                                        if (ElemLinie[1].ToLower() == "contact")
                                            Iperscon = int.Parse(ElemLinie[0].Substring(1));
                                        else
                                        {
                                            if (ElemLinie[1].ToLower() == "parola")
                                                Iparola = int.Parse(ElemLinie[0].Substring(1));
                                            else
                                            {
                                                if (ElemLinie[1].ToLower() == "codalarma")
                                                    Icodalarma = int.Parse(ElemLinie[0].Substring(1));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        sri.Close(); //inchid fisierul definitiilor

                    }
                    else
                    {
                        MessageBox.Show("The proprietati_centrale.txt file was moved, removed or renamed unauthorised!");
                        Close();
                    }


                    // Properties P1 to P10 are stored in columns 11 to 20, so property n sits at
                    // column n + 10.
                    epc.p1.Text = listView1.SelectedItems[0].SubItems[11].Text;
                    epc.p2.Text = listView1.SelectedItems[0].SubItems[12].Text;
                    epc.p3.Text = listView1.SelectedItems[0].SubItems[13].Text;
                    epc.p4.Text = listView1.SelectedItems[0].SubItems[14].Text;
                    epc.p5.Text = listView1.SelectedItems[0].SubItems[15].Text;
                    epc.p6.Text = listView1.SelectedItems[0].SubItems[16].Text;
                    epc.p7.Text = listView1.SelectedItems[0].SubItems[17].Text;
                    epc.p8.Text = listView1.SelectedItems[0].SubItems[18].Text;
                    epc.p9.Text = listView1.SelectedItems[0].SubItems[19].Text;
                    epc.p10.Text = listView1.SelectedItems[0].SubItems[20].Text;
                    // Only when both the cod and supravegheat labels were found does the dialog
                    // receive their current values, every index and dispecerat = 1. Otherwise
                    // these members keep whatever Edit_puncte_centrale starts them with.
                    if (an == "ab")
                    {
                        // With cod on key P2, Icod is 2 and the old value is read from column 12,
                        // the same text just placed in epc.p2.
                        epc.fost_cod = listView1.SelectedItems[0].SubItems[Icod + 10].Text;
                        epc.fost_supravegheat = listView1.SelectedItems[0].SubItems[Isupravegheat + 10].Text;
                        epc.icod = Icod;
                        epc.isupravegheat = Isupravegheat;
                        epc.itelefon = Itelefon;
                        epc.iperscon = Iperscon;
                        epc.iparola = Iparola;
                        epc.icodalarma = Icodalarma;
                        epc.dispecerat = 1;
                    }

                    epc.ShowDialog();
                }
                catch { }
            }
        }

        /// <summary>
        /// Inverse transverse Mercator (Gauss) projection on the Krassovsky ellipsoid. It takes
        /// easting X and northing Y in metres and returns latitude and longitude through rad_sec.
        /// Krassovsky_to_WGS84 then reads those values as arc seconds.
        /// </summary>
        internal double[] gauss_Krassovsky(double X, double Y) // intoarce x=latitute, y=longitute
        {

            double a = 6378245;
            double b = 0.0818133340169312;
            // The millions part of X picks the zone. If TRUN(X / 1000000) gives 4 for X =
            // 4,650,000, the false easting L0 is 4,500,000 and the central meridian is 21 + 6·(4 −
            // 4) = 21 degrees; zone 5 would give 27.
            double L0 = 500000 + TRUN(X / 1000000) * 1000000;
            // X0 and B0 are zero, so the meridian arc A below evaluates to 0 and S is just Y
            // divided by the scale m0 of 1.
            double X0 = 0;
            double L0l0 = 21 + 6 * (TRUN(X / 1000000) - 4);
            L0l0 = (L0l0) * Math.PI / 180.0;
            double B0 = 0;
            B0 = (B0) * Math.PI / 180.0;
            double m0 = 1;
            double DiffX = X - L0;
            double DiffY = Y - X0;
            double n = (1 - Math.Sqrt(1 - Math.Pow(b, 2))) / (1 + Math.Sqrt(1 - Math.Pow(b, 2)));
            double A = a * (B0 * (1 - Math.Pow(b, 2) / 4 - 3 * Math.Pow(b, 4) / 64 - 5 * Math.Pow(b, 6) / 256) - Math.Sin(2 * B0) * (3 * Math.Pow(b, 2) / 8 + 3 * Math.Pow(b, 4) / 32 + 45 * Math.Pow(b, 6) / 1024) + Math.Sin(4 * B0) * (15 * Math.Pow(b, 4) / 256 + 45 * Math.Pow(b, 6) / 1024) - Math.Sin(6 * B0) * 35 * Math.Pow(b, 6) / 3072);
            double S = A + DiffY / m0;
            // BB is a first latitude estimate from the arc length S. B1 refines it with a series
            // in n to the footpoint latitude, which the later terms expand around.
            double BB = S / (a * (1 - Math.Pow(b, 2) / 4 - 3 * Math.Pow(b, 4) / 64 - 5 * Math.Pow(b, 6) / 256));
            double B1 = BB + Math.Sin(2 * BB) * (3 * n / 2 - 27 * Math.Pow(n, 3) / 32) + Math.Sin(4 * BB) * (21 * Math.Pow(n, 2) / 16 - 55 * Math.Pow(n, 4) / 32) + Math.Sin(6 * BB) * 151 * Math.Pow(n, 3) / 96 + Math.Sin(8 * BB) * 1097 * Math.Pow(n, 4) / 512;

            // With b in the role of the eccentricity, q is the second eccentricity squared, aa is
            // the prime-vertical radius and d88 is the meridian radius, all at B1. x expresses the
            // easting offset in units of aa.
            double q = Math.Pow(b, 2) / (1 - Math.Pow(b, 2));
            double V = q * Math.Pow(Math.Cos(B1), 2);
            double w = Math.Pow(Math.Tan(B1), 2);
            double aa = a / Math.Sqrt(1 - Math.Pow(b * Math.Sin(B1), 2));
            double d88 = a * (1 - Math.Pow(b, 2)) / Math.Pow(1 - Math.Pow(b * Math.Sin(B1), 2), 1.5);
            double x = DiffX / (aa * m0);
            // Latitude subtracts even powers of x from B1, and longitude adds odd powers divided
            // by cos(B1) to the central meridian. At x = 0, the result is the footpoint latitude
            // on the central meridian.
            double Bf = B1 - aa * Math.Tan(B1) / d88 * (Math.Pow(x, 2) / 2 - (5 + 3 * w + 10 * V - 4 * Math.Pow(V, 2) - 9 * q) * Math.Pow(x, 4) / 24 + (61 + 90 * w + 298 * V + 45 * Math.Pow(w, 2) - 252 * q - 3 * Math.Pow(V, 2)) * Math.Pow(x, 6) / 720);
            double Lf = L0l0 + (x - (1 + 2 * w) * Math.Pow(x, 3) / 6 + (5 - 2 * V + 28 * w - 3 * Math.Pow(V, 2) + 8 * q + 24 * Math.Pow(w, 2)) * Math.Pow(x, 5) / 120) / Math.Cos(B1);
            return new double[2] { rad_sec(Bf), rad_sec(Lf) };
        }
        /// <summary>
        /// Takes Krassovsky latitude and longitude in arc seconds and converts them to
        /// Earth-centred X, Y, Z. It then adds the dx, dy, dz shift with scale 1 + ka and converts
        /// back to geodetic on the WGS84 ellipsoid with Bowring's closed form. Returns {latitude,
        /// longitude, height}, with angles in arc seconds and height in metres.
        /// </summary>
        internal double[] Krassovsky_to_WGS84(double lat1, double lon1, double h1) // intoarce x=latitute, y=longitute
        {//Vxyz trebuie transformat apoi in lat lon, unde se utilizeaza familia de elipsoizi WGS84

            // h1 is reset to zero whatever the caller passes, so the conversion starts from the
            // ellipsoid surface. ka of zero leaves the scale factor at exactly 1.
            h1 = 0;
            double ka = 0;
            double a1 = 6378245.0;//a- semi-axa mare (m), inverse flattening 298.3
            double c = 6378245 * (1 - (double)1 / 298.3); //c- semi-axa mica 6356863.01877305 (calculat)

            double a2 = 6378137.0;// WGS84
         
            double g = 6378137.0 * (1 - (double)1 / 298.257223563);//semi-axa mica, GRS80 6356752.31414036
           
            // The shift in metres is added in Cartesian space, so it changes X, Y and Z before the
            // point is projected back to latitude and longitude.
            double dz = -77;
            double dy = -121;
            double dx = 28;




            // Arc seconds to radians: 180 × 3600 seconds make π radians, so 3600 arc seconds
            // become π/180.
            lon1 = lon1 * Math.PI / (180.0 * 3600);
            lat1 = lat1 * Math.PI / (180.0 * 3600);

            // e1 and e2 are flattenings, (a − minor)/a. d1 and d2 = f(2 − f) turn them into
            // squared first eccentricities. e22 is the WGS84 second eccentricity squared that
            // Bowring's step needs.
            double e1 = (a1 - c) / a1;
            double e2 = (a2 - g) / a2;
            double d1 = e1 * (2 - e1);
            double d2 = e2 * (2 - e2);
            double e22 = (System.Math.Pow(a2, 2) - System.Math.Pow(g, 2)) / System.Math.Pow(g, 2);
            // a22 is the Krassovsky prime-vertical radius at lat1. Z uses the factor (1 − d1)
            // because the surface is an ellipsoid rather than a sphere.
            double a22 = a1 / (Math.Sqrt(1 - d1 * System.Math.Pow(System.Math.Sin(lat1), 2)));
            double X_c = (a22 + h1) * Math.Cos(lat1) * Math.Cos(lon1);
            double Y_c = (a22 + h1) * Math.Cos(lat1) * Math.Sin(lon1);
            double Z_c = (a22 * (1 - d1) + h1) * Math.Sin(lat1);
            double X = dx + (1 + ka) * X_c;
            double Y = dy + (1 + ka) * Y_c;
            double Z = dz + (1 + ka) * Z_c;
            double p = Math.Sqrt(System.Math.Pow(X, 2) + System.Math.Pow(Y, 2));
            // teta is Bowring's auxiliary angle. lat2 follows from one closed-form step, while
            // longitude needs only Atan2 of Y and X.
            double teta = Math.Atan2(Z * a2, p * g);
            double lat2 = Math.Atan2(Z + e22 * g * System.Math.Pow(Math.Sin(teta), 3), p - d2 * a2 * System.Math.Pow(Math.Cos(teta), 3));
            double lon2 = Math.Atan2(Y, X);
            double a222 = a2 / (Math.Sqrt(1 - d2 * System.Math.Pow(Math.Sin(lat2), 2)));
            // Height above WGS84 is p / cos(lat2) minus the prime-vertical radius at lat2, so it
            // is not returned to the caller of inv_rotozone.
            double height2 = p / Math.Cos(lat2) - a222;


            // Radians back to arc seconds (648000/π per radian), the same unit as the input.
            // height2 stays in metres.
            lat2 = lat2 * 648000 / Math.PI;
            lon2 = lon2 * 648000 / Math.PI;
            return new double[3] { lat2, lon2, height2 };
        }








        /// <summary>
        /// Turns a map point (A, B) into WGS84 latitude and longitude in arc seconds. It rotates by
        /// grade, minute and secunde, divides by px and py around the grid centre CX, CY, then runs
        /// gauss_Krassovsky and Krassovsky_to_WGS84 and drops the height.
        /// </summary>
        internal double[] inv_rotozone(double A, double B, double CX, double CY, double px, double py, double grade, double minute, double secunde, string sens)
        {
            // The angle is totalled in arc seconds and turned into radians. With 64, 39 and 60 the
            // total is 232800 arc seconds, about 64.667 degrees.
            double psi = (3600 * grade + 60 * minute + secunde) * Math.PI / 648000;
            // Any sens other than "S" rotates the other way by using 2π − psi.
            if (sens != "S") psi = 2 * Math.PI - psi;
            double A1 = A * Math.Cos(psi) - B * Math.Sin(psi);
            double B1 = B * Math.Cos(psi) + A * Math.Sin(psi);
            // Dividing by px and py undoes a per-axis scale. B1 is subtracted from CY, so a larger
            // B gives a smaller grid y. With A1 = 538, px = 538 and CX = 84877, x becomes 84878.
            double x = CX + A1 / px;
            double y = CY - B1 / py;

            // x is passed as the easting, so its millions part picks the Gauss zone and central
            // meridian inside gauss_Krassovsky.
            double[] xygb = gauss_Krassovsky(x, y);//intoarce lat, lon = X Y
            double[] xywgs84 = Krassovsky_to_WGS84(xygb[0], xygb[1], 0);//intoarce lat, lon 
            return new double[2] { xywgs84[0], xywgs84[1] };


        }
    }
}
