/*
 * Converts between geographic coordinates and plane map coordinates for a set of named maps, and
 * opens the point-editing dialog for the selected list row. xy_from_latlon and latlon_from_xy pick
 * each map's parameters by name and pass them to rototrans and inv_rototrans. "Europa" and names
 * whose second character is '-' get their own formulas. inv_rotozone rotates and scales map
 * offsets and passes the result to gauss_Krassovsky, which inverts a transverse Mercator
 * projection. KrassovskyToWgs84 then moves that result to a second ellipsoid through geocentric
 * coordinates. button3_Click fills an Edit_puncte dialog from the selected listView1 row,
 * judete.txt and proprietati.txt, then shows it modally.
 */
namespace SELNODEX
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.IO;

	public partial class geofpuncte : Form
	{
		/// <summary>
		/// Maps a latitude/longitude to plane x/y for the map named by localitate. Each named case
		/// passes longitude first, then latitude, to rototrans. It also passes that map's centre,
		/// two scale factors, a rotation in degrees, minutes and seconds, and a direction flag "S"
		/// or "D". latlon_from_xy repeats the same parameter set, so a change to one map's numbers
		/// must be made in both switches to keep the two directions paired.
		/// </summary>
		internal double[] xy_from_latlon(string localitate, double latitudine, double longitudine)
		{
			// num is used only by the "Europa" case, where it scales the differences of squared
			// distances.
			double num = 0.030626154;
			switch (localitate)
			{
			case "Romania":
			{
				double[] result4 = rototrans(longitudine, latitudine, 90200.06, 165414.52, 4.466, 6.42, 0.0, 0.0, 0.0, "S");
				return result4;
			}
			case "Moldova":
			{
				double[] result38 = rototrans(longitudine, latitudine, 102600.0, 169200.0, 8.5333333, 12.8, 0.0, 0.0, 0.0, "S");
				return result38;
			}
			case "Austria":
			{
				double[] result37 = rototrans(longitudine, latitudine, 48600.0, 170400.0, 5.333333333, 8.0, 0.0, 0.0, 0.0, "S");
				return result37;
			}
			case "Europa":
			{
				// The three distances from the input point to fixed reference points enter the
				// result only as differences of their squares, each paired with a constant offset.
				// The returned x and y are a fixed linear combination of those two values.
				double num2 = DistanceBetweenPoints(latitudine, longitudine, 129652.85, -20180.76);
				double num3 = DistanceBetweenPoints(latitudine, longitudine, 221413.17, 85580.1);
				double num4 = DistanceBetweenPoints(latitudine, longitudine, 174326.96, 54412.52);
				// num5 pairs the second reference point with the first and num6 pairs the third
				// with the first. Both are multiplied by num squared, shifted by a constant and
				// halved.
				double num5 = ((num3 * num3 - num2 * num2) * num * num + 2.369160663E+09) / 2.0;
				double num6 = ((num4 * num4 - num2 * num2) * num * num + 4.6686754E+09) / 2.0;
				return new double[2]
				{
					num5 * 1.8162985E-05 - num6 * 4.1385113E-05,
					num5 * 3.19625063E-05 - num6 * 4.32052854E-05
				};
			}
			case "AlbaIulia":
			{
				double[] result36 = rototrans(longitudine, latitudine, 84877.0, 165885.5, 538.0, 777.0, 64.0, 39.0, 60.0, "D");
				return result36;
			}
			case "Arad":
			{
				double[] result35 = rototrans(longitudine, latitudine, 76743.70957, 166235.6887, 307.0527077, 439.6496919, 0.0, 0.0, 0.0, "S");
				return result35;
			}
			case "Bacau":
			{
				double[] result34 = rototrans(longitudine, latitudine, 96871.0, 167632.4, 519.0, 755.0, 31.0, 0.0, 0.0, "D");
				return result34;
			}
			case "BaiaMare":
			{
				double[] result33 = rototrans(longitudine, latitudine, 84871.0, 171563.5, 472.0, 700.0, 0.0, 0.0, 0.0, "S");
				return result33;
			}
			case "Botosani":
			{
				double[] result32 = rototrans(longitudine, latitudine, 95970.0, 171902.4, 569.0, 847.0, 8.0, 0.0, 0.0, "D");
				return result32;
			}
			case "Braila":
			{
				double[] result31 = rototrans(longitudine, latitudine, 100651.0, 162989.0, 376.0, 535.0, 90.0, 22.0, 0.0, "D");
				return result31;
			}
			case "Brasov":
			{
				double[] result30 = rototrans(longitudine, latitudine, 92194.26, 164303.62, 430.0, 608.0, 0.0, 30.0, 0.0, "S");
				return result30;
			}
			case "Bucharest":
			{
				double[] result29 = rototrans(longitudine, latitudine, 93975.2, 159980.48, 141.3, 196.0, 0.0, 0.0, 0.0, "S");
				return result29;
			}
			case "Buzau":
			{
				double[] result28 = rototrans(longitudine, latitudine, 96520.0, 162538.0, 473.0, 670.0, 17.0, 0.0, 0.0, "S");
				return result28;
			}
			case "Calarasi":
			{
				double[] result27 = rototrans(longitudine, latitudine, 98391.23, 159120.9, 489.15, 489.15, 0.0, 0.0, 0.0, "S");
				return result27;
			}
			case "Cluj":
			{
				double[] result26 = rototrans(longitudine, latitudine, 85013.0, 168348.0, 238.0, 348.0, 2.0, 0.0, 0.0, "S");
				return result26;
			}
			case "Constanta":
			{
				double[] result25 = rototrans(longitudine, latitudine, 103056.76, 159003.3592, 336.1167252, 336.097092, 0.0, 0.0, 0.0, "S");
				return result25;
			}
			case "Craiova":
			{
				double[] result24 = rototrans(longitudine, latitudine, 85672.5, 159550.2, 493.0, 620.0, 3.0, 0.0, 0.0, "D");
				return result24;
			}
			case "Deva":
			{
				double[] result23 = rototrans(longitudine, latitudine, 82467.4, 165160.021, 559.02, 557.1, 0.0, 0.0, 0.0, "S");
				return result23;
			}
			case "DrobetaTurnuSeverin":
			{
				double[] result22 = rototrans(longitudine, latitudine, 81575.3, 160669.5, 880.0, 1190.0, 0.0, 30.0, 0.0, "D");
				return result22;
			}
			case "Focsani":
			{
				double[] result21 = rototrans(longitudine, latitudine, 97860.5, 164509.5, 710.0, 1017.0, 0.0, 0.0, 0.0, "S");
				return result21;
			}
			case "Galati":
			{
				double[] result20 = rototrans(longitudine, latitudine, 100968.34, 163572.65, 216.754, 310.894, 0.0, 30.0, 0.0, "S");
				return result20;
			}
			case "Iasi":
			{
				double[] result19 = rototrans(longitudine, latitudine, 99320.0, 169776.0, 352.0, 520.0, 1.0, 0.0, 0.0, "S");
				return result19;
			}
			case "Medgidia":
			{
				double[] result18 = rototrans(longitudine, latitudine, 101812.3, 159288.8, 665.0, 928.0, 1.0, 50.0, 0.0, "S");
				return result18;
			}
			case "MiercureaCiuc":
			{
				double[] result17 = rototrans(longitudine, latitudine, 92901.6, 166882.8, 469.0, 680.0, 0.0, 40.0, 0.0, "S");
				return result17;
			}
			case "Oradea":
			{
				double[] result16 = rototrans(longitudine, latitudine, 78980.0, 169438.0, 330.0, 485.0, 1.0, 0.0, 0.0, "S");
				return result16;
			}
			case "PiatraNeamt":
			{
				double[] result15 = rototrans(longitudine, latitudine, 94958.0, 168947.0, 536.0, 785.0, 1.0, 25.0, 0.0, "S");
				return result15;
			}
			case "Pitesti":
			{
				double[] result14 = rototrans(longitudine, latitudine, 89591.8, 161424.6, 269.0, 379.0, 0.0, 0.0, 0.0, "S");
				return result14;
			}
			case "Ploiesti":
			{
				double[] result13 = rototrans(longitudine, latitudine, 93680.2, 161775.0, 478.0, 675.0, 1.0, 0.0, 0.0, "S");
				return result13;
			}
			case "Resita":
			{
				double[] result12 = rototrans(longitudine, latitudine, 78868.5, 163110.89, 376.0, 535.0, 1.0, 50.0, 0.0, "D");
				return result12;
			}
			case "SatuMare":
			{
				double[] result11 = rototrans(longitudine, latitudine, 82361.0, 172021.0, 527.0, 785.0, 1.0, 0.0, 0.0, "D");
				return result11;
			}
			case "SfantuGheorghe":
			{
				double[] result10 = rototrans(longitudine, latitudine, 92834.5, 165118.5, 623.0, 895.0, 0.0, 25.0, 0.0, "S");
				return result10;
			}
			case "Sibiu":
			{
				double[] result9 = rototrans(longitudine, latitudine, 86930.6, 164845.2, 516.0, 740.0, 0.0, 0.0, 0.0, "S");
				return result9;
			}
			case "Suceava":
			{
				double[] result8 = rototrans(longitudine, latitudine, 94560.9, 171601.0, 393.0, 584.0, 2.0, 0.0, 0.0, "S");
				return result8;
			}
			case "Targoviste":
			{
				double[] result7 = rototrans(longitudine, latitudine, 91672.0, 161737.0, 616.0, 870.0, 0.0, 0.0, 0.0, "S");
				return result7;
			}
			case "TarguJiu":
			{
				double[] result6 = rototrans(longitudine, latitudine, 83782.06, 162144.6, 448.04, 448.0, 0.0, 0.0, 0.0, "S");
				return result6;
			}
			case "TarguMures":
			{
				double[] result5 = rototrans(longitudine, latitudine, 88403.0, 167559.0, 413.0, 600.0, 1.0, 45.0, 0.0, "D");
				return result5;
			}
			case "Timisoara":
			{
				double[] result3 = rototrans(longitudine, latitudine, 76402.20605, 164694.6711, 302.9206741, 436.7967853, 0.0, 0.0, 0.0, "S");
				return result3;
			}
			case "Tulcea":
			{
				double[] result2 = rototrans(longitudine, latitudine, 103678.83, 162640.92, 670.459928, 1300.863419, 2.0, 0.0, 0.0, "D");
				return result2;
			}
			case "Vaslui":
			{
				double[] result = rototrans(longitudine, latitudine, 99817.0, 167894.0, 1202.0, 1750.0, 5.0, 0.0, 0.0, "D");
				return result;
			}
			case "Zalau":
				return rototrans(longitudine, latitudine, 83018.0, 169870.0, 676.0, 995.0, 2.0, 0.0, 0.0, "S");
			case "Giurgiu":
				return rototrans(longitudine, latitudine, 93460.88398, 158052.5464, 557.812, 557.5, 0.0, 0.0, 0.0, "S");
			case "Campina":
				return rototrans(longitudine, latitudine, 92622.39377, 162466.231, 672.2834375, 671.641791, 0.0, 0.0, 0.0, "S");
			case "Mangalia":
				return rototrans(longitudine, latitudine, 102874.0674, 157745.8802, 675.884682, 671.3985279, 0.0, 0.0, 0.0, "S");
			case "RamnicuValcea":
				return rototrans(longitudine, latitudine, 87787.4214, 162340.6751, 448.1321839, 447.8096021, 0.0, 0.0, 0.0, "S");
			case "Alexandria":
				return rototrans(longitudine, latitudine, 91183.14, 158310.54, 767.71, 768.16, 0.0, 0.0, 0.0, "S");
			case "Cernavoda":
				return rototrans(longitudine, latitudine, 100896.83, 159620.39, 669.49, 672.38, 0.0, 0.0, 0.0, "S");
			case "EforieNord":
				return rototrans(longitudine, latitudine, 103091.17, 158603.33, 1119.88, 1119.18, 0.0, 0.0, 0.0, "S");
			case "EforieSud":
				return rototrans(longitudine, latitudine, 103125.68, 158500.43, 1138.07, 1122.11, 0.0, 0.0, 0.0, "S");
			case "Navodari":
				return rototrans(longitudine, latitudine, 102976.86, 159562.71, 661.05, 672.68, 0.0, 0.0, 0.0, "S");
			case "Bistrita":
				return rototrans(longitudine, latitudine, 88186.21, 169692.49, 447.87, 447.86, 0.0, 0.0, 0.0, "S");
			case "Babadag":
				return rototrans(longitudine, latitudine, 103388.28, 161632.08, 672.05, 671.84, 0.0, 0.0, 0.0, "S");
			default:
			{
				// Fallback for names not listed. When the second character is '-', centru_zona
				// supplies a centre whose [0] serves as a latitude and [1] as a longitude, and the
				// point is placed relative to it. A name shorter than two characters makes
				// Substring throw, and a null name reaches default and throws here too.
				if (localitate.Substring(1, 1) == "-")
				{
					double[] array = centru_zona(localitate, 1);
					// x grows eastward at 256/3 units per degree of longitude, and y grows
					// southward at 128 units per degree of latitude. A point 0.03° east and 0.5°
					// south of the centre gives x = 0.03·256/3 = 2.56 and y = 0.5·128 = 64.
					return new double[2]
					{
						(longitudine - array[1]) * 256.0 / 3.0,
						(array[0] - latitudine) * 128.0
					};
				}
				// Any other unlisted name yields {0, 0} rather than an exception.
				return new double[2];
			}
			}
		}

		/// <summary>
		/// Inverse of xy_from_latlon: maps plane xx/yy back to latitude/longitude for the map named
		/// harta, passing the same per-map parameters to inv_rototrans. There is no "Europa" case
		/// here, so that name reaches default; its second character is not '-', so it returns {0,
		/// 0}.
		/// </summary>
		internal double[] latlon_from_xy(double xx, double yy, string harta)
		{
			switch (harta)
			{
			case "Romania":
				return inv_rototrans(xx, yy, 90200.06, 165414.52, 4.466, 6.42, 0.0, 0.0, 0.0, "S");
			case "Moldova":
				return inv_rototrans(xx, yy, 102600.0, 169200.0, 8.5333333, 12.8, 0.0, 0.0, 0.0, "S");
			case "Austria":
				return inv_rototrans(xx, yy, 48600.0, 170400.0, 5.333333333, 8.0, 0.0, 0.0, 0.0, "S");
			case "AlbaIulia":
				return inv_rototrans(xx, yy, 84877.0, 165885.5, 538.0, 777.0, 64.0, 39.0, 60.0, "D");
			case "Arad":
				return inv_rototrans(xx, yy, 76743.70957, 166235.6887, 307.0527077, 439.6496919, 0.0, 0.0, 0.0, "S");
			case "Bacau":
				return inv_rototrans(xx, yy, 96871.0, 167632.4, 519.0, 755.0, 31.0, 0.0, 0.0, "D");
			case "BaiaMare":
				return inv_rototrans(xx, yy, 84871.0, 171563.5, 472.0, 700.0, 0.0, 0.0, 0.0, "S");
			case "Botosani":
				return inv_rototrans(xx, yy, 95970.0, 171902.4, 569.0, 847.0, 8.0, 0.0, 0.0, "D");
			case "Braila":
				return inv_rototrans(xx, yy, 100651.0, 162989.0, 376.0, 535.0, 90.0, 22.0, 0.0, "D");
			case "Brasov":
				return inv_rototrans(xx, yy, 92194.26, 164303.62, 430.0, 608.0, 0.0, 30.0, 0.0, "S");
			case "Bucharest":
				return inv_rototrans(xx, yy, 93975.2, 159980.48, 141.3, 196.0, 0.0, 0.0, 0.0, "S");
			case "Buzau":
				return inv_rototrans(xx, yy, 96520.0, 162538.0, 473.0, 670.0, 17.0, 0.0, 0.0, "S");
			case "Calarasi":
				return inv_rototrans(xx, yy, 98391.23, 159120.9, 489.15, 489.15, 0.0, 0.0, 0.0, "S");
			case "Cluj":
				return inv_rototrans(xx, yy, 85013.0, 168348.0, 238.0, 348.0, 2.0, 0.0, 0.0, "S");
			case "Constanta":
				return inv_rototrans(xx, yy, 103056.76, 159003.3592, 336.1167252, 336.097092, 0.0, 0.0, 0.0, "S");
			case "Craiova":
				return inv_rototrans(xx, yy, 85672.5, 159550.2, 493.0, 620.0, 3.0, 0.0, 0.0, "D");
			case "Deva":
				return inv_rototrans(xx, yy, 82467.4, 165160.021, 559.02, 557.1, 0.0, 0.0, 0.0, "S");
			case "DrobetaTurnuSeverin":
				return inv_rototrans(xx, yy, 81575.3, 160669.5, 880.0, 1190.0, 0.0, 30.0, 0.0, "D");
			case "Focsani":
				return inv_rototrans(xx, yy, 97860.5, 164509.5, 710.0, 1017.0, 0.0, 0.0, 0.0, "S");
			case "Galati":
				return inv_rototrans(xx, yy, 100968.34, 163572.65, 216.754, 310.894, 0.0, 30.0, 0.0, "S");
			case "Iasi":
				return inv_rototrans(xx, yy, 99320.0, 169776.0, 352.0, 520.0, 1.0, 0.0, 0.0, "S");
			case "Medgidia":
				return inv_rototrans(xx, yy, 101812.3, 159288.8, 665.0, 928.0, 1.0, 50.0, 0.0, "S");
			case "MiercureaCiuc":
				return inv_rototrans(xx, yy, 92901.6, 166882.8, 469.0, 680.0, 0.0, 40.0, 0.0, "S");
			case "Oradea":
				return inv_rototrans(xx, yy, 78980.0, 169438.0, 330.0, 485.0, 1.0, 0.0, 0.0, "S");
			case "PiatraNeamt":
				return inv_rototrans(xx, yy, 94958.0, 168947.0, 536.0, 785.0, 1.0, 25.0, 0.0, "S");
			case "Pitesti":
				return inv_rototrans(xx, yy, 89591.8, 161424.6, 269.0, 379.0, 0.0, 0.0, 0.0, "S");
			case "Ploiesti":
				return inv_rototrans(xx, yy, 93680.2, 161775.0, 478.0, 675.0, 1.0, 0.0, 0.0, "S");
			case "Resita":
				return inv_rototrans(xx, yy, 78868.5, 163110.89, 376.0, 535.0, 1.0, 50.0, 0.0, "D");
			case "SatuMare":
				return inv_rototrans(xx, yy, 82361.0, 172021.0, 527.0, 785.0, 1.0, 0.0, 0.0, "D");
			case "SfantuGheorghe":
				return inv_rototrans(xx, yy, 92834.5, 165118.5, 623.0, 895.0, 0.0, 25.0, 0.0, "S");
			case "Sibiu":
				return inv_rototrans(xx, yy, 86930.6, 164845.2, 516.0, 740.0, 0.0, 0.0, 0.0, "S");
			case "Suceava":
				return inv_rototrans(xx, yy, 94560.9, 171601.0, 393.0, 584.0, 2.0, 0.0, 0.0, "S");
			case "Targoviste":
				return inv_rototrans(xx, yy, 91672.0, 161737.0, 616.0, 870.0, 0.0, 0.0, 0.0, "S");
			case "TarguJiu":
				return inv_rototrans(xx, yy, 83782.06, 162144.6, 448.04, 448.0, 0.0, 0.0, 0.0, "S");
			case "TarguMures":
				return inv_rototrans(xx, yy, 88403.0, 167559.0, 413.0, 600.0, 1.0, 45.0, 0.0, "D");
			case "Timisoara":
				return inv_rototrans(xx, yy, 76402.20605, 164694.6711, 302.9206741, 436.7967853, 0.0, 0.0, 0.0, "S");
			case "Tulcea":
				return inv_rototrans(xx, yy, 103678.83, 162640.92, 670.459928, 1300.863419, 2.0, 0.0, 0.0, "D");
			case "Vaslui":
				return inv_rototrans(xx, yy, 99817.0, 167894.0, 1202.0, 1750.0, 5.0, 0.0, 0.0, "D");
			case "Zalau":
				return inv_rototrans(xx, yy, 83018.0, 169870.0, 676.0, 995.0, 2.0, 0.0, 0.0, "S");
			case "Giurgiu":
				return inv_rototrans(xx, yy, 93460.88398, 158052.5464, 557.812, 557.5, 0.0, 0.0, 0.0, "S");
			case "Campina":
				return inv_rototrans(xx, yy, 92622.39377, 162466.231, 672.2834375, 671.641791, 0.0, 0.0, 0.0, "S");
			case "Mangalia":
				return inv_rototrans(xx, yy, 102874.0674, 157745.8802, 675.884682, 671.3985279, 0.0, 0.0, 0.0, "S");
			case "RamnicuValcea":
				return inv_rototrans(xx, yy, 87787.4214, 162340.6751, 448.1321839, 447.8096021, 0.0, 0.0, 0.0, "S");
			case "Alexandria":
				return inv_rototrans(xx, yy, 91183.14, 158310.54, 767.71, 768.16, 0.0, 0.0, 0.0, "S");
			case "Cernavoda":
				return inv_rototrans(xx, yy, 100896.83, 159620.39, 669.49, 672.38, 0.0, 0.0, 0.0, "S");
			case "EforieNord":
				return inv_rototrans(xx, yy, 103091.17, 158603.33, 1119.88, 1119.18, 0.0, 0.0, 0.0, "S");
			case "EforieSud":
				return inv_rototrans(xx, yy, 103125.68, 158500.43, 1138.07, 1122.11, 0.0, 0.0, 0.0, "S");
			case "Navodari":
				return inv_rototrans(xx, yy, 102976.86, 159562.71, 661.05, 672.68, 0.0, 0.0, 0.0, "S");
			case "Bistrita":
				return inv_rototrans(xx, yy, 88186.21, 169692.49, 447.87, 447.86, 0.0, 0.0, 0.0, "S");
			case "Babadag":
				return inv_rototrans(xx, yy, 103388.28, 161632.08, 672.05, 671.84, 0.0, 0.0, 0.0, "S");
			default:
			{
				if (harta.Substring(1, 1) == "-")
				{
					// Undoes the zone formula of xy_from_latlon exactly. x = 2.56 gives 2.56·3/256
					// = 0.03° added to the centre longitude, and y = 64 gives 64/128 = 0.5°
					// subtracted from the centre latitude. The result is ordered latitude, then
					// longitude.
					double[] array = centru_zona(harta, 1);
					return new double[2]
					{
						array[0] - yy / 128.0,
						xx * 3.0 / 256.0 + array[1]
					};
				}
				return new double[2];
			}
			}
		}

		/// <summary>
		/// Opens Edit_puncte for the first selected row of listView1 and copies the row's subitems
		/// into the dialog's fields. It also sets up the ten property fields from proprietati.txt.
		/// The dialog receives this form through its constructor.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			if (listView1.SelectedItems.Count < 1)
			{
				MessageBox.Show("No item selected");
			}
			else
			{
				// The catch reports any exception below, such as a row with fewer than 21
				// subitems or a short line in proprietati.txt. The handler then shows the error
				// message, and the dialog is not shown.
				try
				{
					Edit_puncte edit_puncte = new Edit_puncte(this);
					// Subitem layout read here: 0 nume, 1 shown in label9, 2 judet and adresa, 3
					// and 4 x and y, 5 distanta, 6 timp, 7 detalii, 8 tippunct, 9 and 10 plat and
					// plon, and 11 to 20 the values of p1 to p10.
					edit_puncte.nume.Text = listView1.SelectedItems[0].SubItems[0].Text;
					edit_puncte.label9.Text = listView1.SelectedItems[0].SubItems[1].Text;
					edit_puncte.x.Text = listView1.SelectedItems[0].SubItems[3].Text;
					edit_puncte.y.Text = listView1.SelectedItems[0].SubItems[4].Text;
					edit_puncte.distanta.Text = listView1.SelectedItems[0].SubItems[5].Text;
					edit_puncte.timp.Text = listView1.SelectedItems[0].SubItems[6].Text;
					edit_puncte.detalii.Text = listView1.SelectedItems[0].SubItems[7].Text;
					edit_puncte.plat = listView1.SelectedItems[0].SubItems[9].Text;
					edit_puncte.plon = listView1.SelectedItems[0].SubItems[10].Text;
					// SelectedIndices and SelectedItems are both ordered by position, so entry 0
					// of each refers to the same row.
					edit_puncte.indexul = listView1.SelectedIndices[0];
					// The type entries are copied into the dialog's list before tippunct.Text is
					// set from subitem 8, so the value is assigned against a filled list.
					for (int i = 0; i < tippunct.Items.Count; i++)
					{
						edit_puncte.tippunct.Items.Add(tippunct.Items[i].ToString());
					}
					edit_puncte.tippunct.Text = listView1.SelectedItems[0].SubItems[8].Text;
					// Each line of judete.txt adds its first tab-separated field to the judet
					// list. A line without a tab adds the whole line.
					if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "judete.txt"))
					{
						StreamReader streamReader = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "judete.txt");
						string text;
						while ((text = streamReader.ReadLine()) != null)
						{
							edit_puncte.judet.Items.Add(text.Split('\t')[0]);
						}
						streamReader.Close();
					}
					else
					{
						// Close() does not leave this method. The rest of the handler still runs
						// and the dialog is still shown, with an empty judet list.
						MessageBox.Show("The judete.txt file was moved, removed or renamed unauthorised!");
						Close();
					}
					// When subitem 2 contains '#', the part before the first '#' goes to judet and
					// the part after it to adresa. For example, "Cluj#Str 1" gives judet "Cluj"
					// and adresa "Str 1". Text after a second '#' is not shown. Without '#', the
					// whole text becomes the address and judet is cleared.
					if (listView1.SelectedItems[0].SubItems[2].Text.IndexOf("#") >= 0)
					{
						edit_puncte.adresa.Text = listView1.SelectedItems[0].SubItems[2].Text.Split('#')[1];
						edit_puncte.judet.Text = listView1.SelectedItems[0].SubItems[2].Text.Split('#')[0];
					}
					else
					{
						edit_puncte.adresa.Text = listView1.SelectedItems[0].SubItems[2].Text;
						edit_puncte.judet.Text = "";
					}
					// text2 records which of the "cod" and "supravegheat" properties were seen:
					// "a" for cod only, "b" for supravegheat only, and "ab" for both in either
					// order. num to num6 hold the property numbers for cod, supravegheat, telefon,
					// contact, parola and codalarma, and stay 0 when not found.
					string text2 = "";
					int num = 0;
					int num2 = 0;
					int num3 = 0;
					int num4 = 0;
					int num5 = 0;
					int num6 = 0;
					if (File.Exists(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "proprietati.txt"))
					{
						StreamReader streamReader2 = File.OpenText(Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "proprietati.txt");
						string text;
						while ((text = streamReader2.ReadLine()) != null)
						{
							// Each line is split on tabs into a key (P1 to P10), a label and a
							// detail. If a line with a matching key has fewer than three fields,
							// the case throws. A line with a single field throws at the label
							// checks below. The catch reports either error.
							string[] array = text.Split('\t');
							switch (array[0])
							{
							case "P1":
								edit_puncte.label_p1.Text = array[1];
								edit_puncte.det_p1.Text = array[2];
								// A detail starting with "Stoc(" makes that property field
								// read-only and resizes it to 274 by 20. The same rule repeats for
								// P1 to P10.
								if (array[2].IndexOf("Stoc(") == 0)
								{
									edit_puncte.p1.ReadOnly = true;
									edit_puncte.p1.Size = new Size(274, 20);
								}
								break;
							case "P2":
								edit_puncte.label_p2.Text = array[1];
								edit_puncte.det_p2.Text = array[2];
								if (array[2].IndexOf("Stoc(") == 0)
								{
									edit_puncte.p2.ReadOnly = true;
									edit_puncte.p2.Size = new Size(274, 20);
								}
								break;
							case "P3":
								edit_puncte.label_p3.Text = array[1];
								edit_puncte.det_p3.Text = array[2];
								if (array[2].IndexOf("Stoc(") == 0)
								{
									edit_puncte.p3.ReadOnly = true;
									edit_puncte.p3.Size = new Size(274, 20);
								}
								break;
							case "P4":
								edit_puncte.label_p4.Text = array[1];
								edit_puncte.det_p4.Text = array[2];
								if (array[2].IndexOf("Stoc(") == 0)
								{
									edit_puncte.p4.ReadOnly = true;
									edit_puncte.p4.Size = new Size(274, 20);
								}
								break;
							case "P5":
								edit_puncte.label_p5.Text = array[1];
								edit_puncte.det_p5.Text = array[2];
								if (array[2].IndexOf("Stoc(") == 0)
								{
									edit_puncte.p5.ReadOnly = true;
									edit_puncte.p5.Size = new Size(274, 20);
								}
								break;
							case "P6":
								edit_puncte.label_p6.Text = array[1];
								edit_puncte.det_p6.Text = array[2];
								if (array[2].IndexOf("Stoc(") == 0)
								{
									edit_puncte.p6.ReadOnly = true;
									edit_puncte.p6.Size = new Size(274, 20);
								}
								break;
							case "P7":
								edit_puncte.label_p7.Text = array[1];
								edit_puncte.det_p7.Text = array[2];
								if (array[2].IndexOf("Stoc(") == 0)
								{
									edit_puncte.p7.ReadOnly = true;
									edit_puncte.p7.Size = new Size(274, 20);
								}
								break;
							case "P8":
								edit_puncte.label_p8.Text = array[1];
								edit_puncte.det_p8.Text = array[2];
								if (array[2].IndexOf("Stoc(") == 0)
								{
									edit_puncte.p8.ReadOnly = true;
									edit_puncte.p8.Size = new Size(274, 20);
								}
								break;
							case "P9":
								edit_puncte.label_p9.Text = array[1];
								edit_puncte.det_p9.Text = array[2];
								if (array[2].IndexOf("Stoc(") == 0)
								{
									edit_puncte.p9.ReadOnly = true;
									edit_puncte.p9.Size = new Size(274, 20);
								}
								break;
							case "P10":
								edit_puncte.label_p10.Text = array[1];
								edit_puncte.det_p10.Text = array[2];
								if (array[2].IndexOf("Stoc(") == 0)
								{
									edit_puncte.p10.ReadOnly = true;
									edit_puncte.p10.Size = new Size(274, 20);
								}
								break;
							}
							// Roles are matched on the label, ignoring case, while the key switch
							// above is case-sensitive. The property number is the integer after
							// the key's first character, so "P7" gives 7. A key without that shape
							// makes int.Parse throw. A later line with the same role overwrites
							// the earlier number.
							if (array[1].ToLower() == "cod")
							{
								num = int.Parse(array[0].Substring(1));
								if (text2 == "")
								{
									text2 = "a";
								}
								else if (text2 == "b")
								{
									text2 = "ab";
								}
							}
							else if (array[1].ToLower() == "supravegheat")
							{
								num2 = int.Parse(array[0].Substring(1));
								if (text2 == "")
								{
									text2 = "b";
								}
								else if (text2 == "a")
								{
									text2 = "ab";
								}
							}
							else if (array[1].ToLower() == "telefon")
							{
								num3 = int.Parse(array[0].Substring(1));
							}
							else if (array[1].ToLower() == "contact")
							{
								num4 = int.Parse(array[0].Substring(1));
							}
							else if (array[1].ToLower() == "parola")
							{
								num5 = int.Parse(array[0].Substring(1));
							}
							else if (array[1].ToLower() == "codalarma")
							{
								num6 = int.Parse(array[0].Substring(1));
							}
						}
						streamReader2.Close();
					}
					else
					{
						MessageBox.Show("The proprietati.txt file was moved, removed or renamed unauthorised!");
						Close();
					}
					// Property n is read from subitem 10 + n, so p1 comes from 11 and p10 from 20.
					edit_puncte.p1.Text = listView1.SelectedItems[0].SubItems[11].Text;
					edit_puncte.p2.Text = listView1.SelectedItems[0].SubItems[12].Text;
					edit_puncte.p3.Text = listView1.SelectedItems[0].SubItems[13].Text;
					edit_puncte.p4.Text = listView1.SelectedItems[0].SubItems[14].Text;
					edit_puncte.p5.Text = listView1.SelectedItems[0].SubItems[15].Text;
					edit_puncte.p6.Text = listView1.SelectedItems[0].SubItems[16].Text;
					edit_puncte.p7.Text = listView1.SelectedItems[0].SubItems[17].Text;
					edit_puncte.p8.Text = listView1.SelectedItems[0].SubItems[18].Text;
					edit_puncte.p9.Text = listView1.SelectedItems[0].SubItems[19].Text;
					edit_puncte.p10.Text = listView1.SelectedItems[0].SubItems[20].Text;
					// Only when both cod and supravegheat were found does the dialog receive the
					// current cod and supravegheat values, all six property numbers and dispecerat
					// = 1. Otherwise none of these members is set here.
					if (text2 == "ab")
					{
						// If cod is defined as P3, 10 + 3 = 13 reads the same subitem that filled
						// p3.
						edit_puncte.fost_cod = listView1.SelectedItems[0].SubItems[10 + num].Text;
						edit_puncte.fost_supravegheat = listView1.SelectedItems[0].SubItems[10 + num2].Text;
						edit_puncte.icod = num;
						edit_puncte.isupravegheat = num2;
						edit_puncte.itelefon = num3;
						edit_puncte.iperscon = num4;
						edit_puncte.iparola = num5;
						edit_puncte.icodalarma = num6;
						edit_puncte.dispecerat = 1;
					}
					// ShowDialog blocks until the dialog is closed.
					edit_puncte.ShowDialog();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
		}

		/// <summary>
		/// Inverse transverse Mercator: turns easting X and northing Y into latitude and longitude,
		/// each passed through rad_sec, with latitude first. The zone comes from X: with z = TRUN(X
		/// / 1000000), the false easting is 500000 + z·1000000 and the central meridian is 21 + 6(z
		/// − 4) degrees. So z = 4 gives 4,500,000 and 21°, and z = 5 gives 5,500,000 and 27°.
		/// </summary>
		internal double[] gauss_Krassovsky(double X, double Y)
		{
			// num acts as the semi-major axis a and num2 as the eccentricity e in every series
			// below.
			double num = 6378245.0;
			double num2 = 0.0818133340169312;
			double num3 = 500000.0 + TRUN(X / 1000000.0) * 1000000.0;
			double num4 = 0.0;
			double num5 = 21.0 + 6.0 * (TRUN(X / 1000000.0) - 4.0);
			num5 = num5 * Math.PI / 180.0;
			// The origin latitude is 0, so num11, the meridian arc at the origin, is 0. The false
			// northing num4 is also 0, so num12 is just Y divided by the scale factor num7, which
			// is 1.0.
			double num6 = 0.0;
			num6 = num6 * Math.PI / 180.0;
			double num7 = 1.0;
			double num8 = X - num3;
			double num9 = Y - num4;
			// num10 feeds the footpoint series. num13 is the rectifying latitude derived from the
			// arc length, and num14 is the footpoint latitude in radians.
			double num10 = (1.0 - Math.Sqrt(1.0 - num2 * num2)) / (1.0 + Math.Sqrt(1.0 - num2 * num2));
			double num11 = num * (num6 * (1.0 - Math.Pow(num2, 2.0) / 4.0 - 3.0 * Math.Pow(num2, 4.0) / 64.0 - 5.0 * Math.Pow(num2, 6.0) / 256.0) - Math.Sin(2.0 * num6) * (3.0 * Math.Pow(num2, 2.0) / 8.0 + 3.0 * Math.Pow(num2, 4.0) / 32.0 + 45.0 * Math.Pow(num2, 6.0) / 1024.0) + Math.Sin(4.0 * num6) * (15.0 * Math.Pow(num2, 4.0) / 256.0 + 45.0 * Math.Pow(num2, 6.0) / 1024.0) - Math.Sin(6.0 * num6) * 35.0 * Math.Pow(num2, 6.0) / 3072.0);
			double num12 = num11 + num9 / num7;
			double num13 = num12 / (num * (1.0 - Math.Pow(num2, 2.0) / 4.0 - 3.0 * Math.Pow(num2, 4.0) / 64.0 - 5.0 * Math.Pow(num2, 6.0) / 256.0));
			double num14 = num13 + (Math.Sin(2.0 * num13) * (3.0 * num10 / 2.0 - 27.0 * Math.Pow(num10, 3.0) / 32.0) + Math.Sin(4.0 * num13) * (21.0 * Math.Pow(num10, 2.0) / 16.0 - 55.0 * Math.Pow(num10, 4.0) / 32.0) + Math.Sin(6.0 * num13) * 151.0 * Math.Pow(num10, 3.0) / 96.0 + Math.Sin(8.0 * num13) * 1097.0 * Math.Pow(num10, 4.0) / 512.0);
			// num15 is the second eccentricity squared, num16 is num15·cos² of the footpoint and
			// num17 is tan² of the footpoint. num18 and num19 are the prime-vertical and meridian
			// radii there. num20 is the easting offset divided by num18 times the scale.
			double num15 = Math.Pow(num2, 2.0) / (1.0 - Math.Pow(num2, 2.0));
			double num16 = num15 * Math.Pow(Math.Cos(num14), 2.0);
			double num17 = Math.Pow(Math.Tan(num14), 2.0);
			double num18 = num / Math.Sqrt(1.0 - Math.Pow(num2 * Math.Sin(num14), 2.0));
			double num19 = num * (1.0 - Math.Pow(num2, 2.0)) / Math.Pow(1.0 - Math.Pow(num2 * Math.Sin(num14), 2.0), 1.5);
			double num20 = num8 / (num18 * num7);
			// The latitude is the footpoint minus a series in even powers of num20 up to the
			// sixth. The longitude is the central meridian plus a series in odd powers up to the
			// fifth, divided by the footpoint's cosine. Both are in radians at this point.
			double num21 = num14 - num18 * Math.Tan(num14) / num19 * (Math.Pow(num20, 2.0) / 2.0 - (5.0 + 3.0 * num17 + 10.0 * num16 - 4.0 * Math.Pow(num16, 2.0) - 9.0 * num15) * Math.Pow(num20, 4.0) / 24.0 + (61.0 + 90.0 * num17 + 298.0 * num16 + 45.0 * Math.Pow(num17, 2.0) - 252.0 * num15 - 3.0 * Math.Pow(num16, 2.0)) * Math.Pow(num20, 6.0) / 720.0);
			double num22 = num5 + (num20 - (1.0 + 2.0 * num17) * Math.Pow(num20, 3.0) / 6.0 + (5.0 - 2.0 * num16 + 28.0 * num17 - 3.0 * Math.Pow(num16, 2.0) + 8.0 * num15 + 24.0 * Math.Pow(num17, 2.0)) * Math.Pow(num20, 5.0) / 120.0) / Math.Cos(num14);
			return new double[2]
			{
				rad_sec(num21),
				rad_sec(num22)
			};
		}

		/// <summary>
		/// Converts a latitude/longitude given in arc-seconds from the first ellipsoid to the
		/// second through geocentric coordinates: geodetic to X, Y, Z, a translation of (28, −121,
		/// −77), then back to geodetic. It returns latitude and longitude in arc-seconds, and the
		/// height in the units of the axes.
		/// </summary>
		internal double[] KrassovskyToWgs84(double lat1, double lon1, double h1)
		{
			// num is a scale term applied as (1 + num); at 0, the translation is the only change.
			// h1 is reset to 0, so the height argument has no effect on the result.
			double num = 0.0;
			h1 = 0.0;
			double num2 = 6378245.0;
			double num3 = 6356863.019;
			double num4 = 6378137.0;
			double num5 = 6356752.3142;
			double num6 = 28.0;
			double num7 = -121.0;
			double num8 = -77.0;
			// 648000 is 180·3600, so these lines turn arc-seconds into radians. For example,
			// 162000″ (45°) becomes π/4.
			lon1 = lon1 * Math.PI / 648000.0;
			lat1 = lat1 * Math.PI / 648000.0;
			// num9 and num10 are the flattenings (a − b)/a of the two ellipsoids, and num11 and
			// num12 their squared eccentricities f(2 − f). num13 is the target's second
			// eccentricity squared, (a² − b²)/b².
			double num9 = (num2 - num3) / num2;
			double num10 = (num4 - num5) / num4;
			double num11 = num9 * (2.0 - num9);
			double num12 = num10 * (2.0 - num10);
			double num13 = (num4 * num4 - num5 * num5) / (num5 * num5);
			// num14 is the source ellipsoid's prime-vertical radius. Z uses N(1 − e²) instead of N
			// because the normal crosses the polar axis away from the centre.
			double num14 = num2 / Math.Sqrt(1.0 - num11 * Math.Pow(Math.Sin(lat1), 2.0));
			double num15 = (num14 + h1) * Math.Cos(lat1) * Math.Cos(lon1);
			double num16 = (num14 + h1) * Math.Cos(lat1) * Math.Sin(lon1);
			double num17 = (num14 * (1.0 - num11) + h1) * Math.Sin(lat1);
			double num18 = num6 + (1.0 + num) * num15;
			double num19 = num7 + (1.0 + num) * num16;
			double num20 = num8 + (1.0 + num) * num17;
			double num21 = Math.Sqrt(Math.Pow(num18, 2.0) + Math.Pow(num19, 2.0));
			// The shifted X, Y, Z are converted back to geodetic form in closed form, without
			// iteration. num22 is an auxiliary angle built from Z and num21, the distance from the
			// polar axis. num23 is the latitude, corrected with cubes of num22's sine and cosine.
			// Atan2 keeps the longitude num24 in (−π, π].
			double num22 = Math.Atan2(num20 * num4, num21 * num5);
			double num23 = Math.Atan2(num20 + num13 * num5 * Math.Pow(Math.Sin(num22), 3.0), num21 - num12 * num4 * Math.Pow(Math.Cos(num22), 3.0));
			double num24 = Math.Atan2(num19, num18);
			double num25 = num4 / Math.Sqrt(1.0 - num12 * Math.Pow(Math.Sin(num23), 2.0));
			// The height is the distance along the normal beyond the target ellipsoid, num21 /
			// cos(lat) − N. As the latitude nears ±90°, cos(lat) approaches 0.
			double num26 = num21 / Math.Cos(num23) - num25;
			num23 = num23 * 648000.0 / Math.PI;
			num24 = num24 * 648000.0 / Math.PI;
			return new double[3]
			{
				num23,
				num24,
				num26
			};
		}

		/// <summary>
		/// Maps plane coordinates A, B of a rotated, scaled map back to geographic coordinates. It
		/// rotates (A, B), scales by px and py about the centre (CX, CY), and runs gauss_Krassovsky
		/// and then KrassovskyToWgs84. Only latitude and longitude are returned, in arc-seconds;
		/// the height is dropped.
		/// </summary>
		internal double[] inv_rotozone(double A, double B, double CX, double CY, double px, double py, double grade, double minute, double secunde, string sens)
		{
			double num = (3600.0 * grade + 60.0 * minute + secunde) * Math.PI / 648000.0;
			// sens "S" keeps the angle, while any other value, such as "D", uses 2π − angle, the
			// same turn in the opposite direction. For 90° with "S", cos = 0 and sin = 1 give num2
			// = −B and num3 = A. With "D", they give num2 = B and num3 = −A.
			num = ((!(sens == "S")) ? (Math.PI * 2.0 - num) : num);
			double num2 = A * Math.Cos(num) - B * Math.Sin(num);
			double num3 = B * Math.Cos(num) + A * Math.Sin(num);
			// The X offset is added while the Y offset is subtracted, so a larger rotated num3
			// gives a smaller northing. With px = 2, a rotated offset of 100 becomes 50 units of
			// easting.
			double num4 = CX + num2 / px;
			double num5 = CY - num3 / py;
			double[] array2 = gauss_Krassovsky(num4, num5);
			double[] array3 = KrassovskyToWgs84(array2[0], array2[1], 0.0);
			return new double[2]
			{
				array3[0],
				array3[1]
			};
		}
	}
}
