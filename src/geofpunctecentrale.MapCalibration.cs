/*
 * Maps a pair of input values, xx and yy, through one of two inverse routines chosen by a map key,
 * and supplies each map's fixed constants along with them. Keys that name countries or towns go to
 * inv_rototrans. Keys of the letter-zone-number form, such as "L-34-10", go to inv_rotozone. The
 * method itself keeps no state and reads no form fields: the key alone picks the constant set, and
 * the selected routine's array is returned unchanged, while unrecognised keys get a new {0, 0}
 * array.
 */
namespace SELNODEX
{
    public partial class geofpunctecentrale : System.Windows.Forms.Form
    {
        /// <summary>
        /// Passes xx and yy unchanged as the first two arguments of whichever routine the key
        /// selects, so any range checking or conversion of them happens inside that routine rather
        /// than here. Every case returns at once, so at most one routine runs per call and no map's
        /// constants ever fall through into another's. For a matched key, the length and contents
        /// of the returned array are whatever the called routine builds. The rest of each call is
        /// literal constants, so a change to one case affects only results for that key.
        /// </summary>
        internal double[] latlon_from_xy2(double xx, double yy, string harta)
        {
            // The switch matches the key by exact, case-sensitive ordinal string equality, so
            // "bucharest", "Bucharest " or "L-34-010" match nothing and fall to default. A null
            // key also reaches default and does not throw. C# rejects duplicate case labels at
            // compile time, so each key maps to exactly one constant set. The order of cases has
            // no effect on which one is chosen, so a new entry can go anywhere, but keeping it in
            // its group keeps the routine choice obvious.
            switch (harta)
            {
                
                // The first fifty cases, from "Romania" through "Babadag", all call inv_rototrans
                // with one shared positional layout: xx, yy, two large constants, two scale-sized
                // constants, three small whole numbers and a one-letter flag that is always "S" or
                // "D". In this group the first large constant lies between 48600 (Austria) and
                // about 103679 (Tulcea), and the second lies between about 157746 (Mangalia) and
                // 172021 (SatuMare), so the smaller one always comes first. The call is purely
                // positional, so swapping two values compiles silently.
                case "Romania":
                    // Trace: latlon_from_xy2(x, y, "Romania") calls inv_rototrans(x, y, 90200.06,
                    // 165414.52, 4.466, 6.42, 0, 0, 0, "S") and returns that result as is. The
                    // three country-wide keys use the smallest scale pairs of this group, 4.466 to
                    // 12.8. The town keys use pairs in the hundreds or above, from 141.3
                    // (Bucharest) up to 1750 (Vaslui).
                    return inv_rototrans(xx, yy, 90200.06, 165414.52, 4.466, 6.42, 0, 0, 0, "S");
                case "Moldova":
                    // For Moldova and Austria the second scale value is 1.5 times the first (12.8
                    // / 8.5333333 and 8 / 5.333333333). Because the first value is written as a
                    // truncated repeating decimal, that ratio holds only to the digits given.
                    // Romania's pair, 6.42 / 4.466, gives about 1.44.
                    return inv_rototrans(xx, yy, 102600, 169200, 8.5333333, 12.8, 0, 0, 0, "S");
                case "Austria":
                    return inv_rototrans(xx, yy, 48600, 170400, 5.333333333, 8, 0, 0, 0, "S");
                case "AlbaIulia":
                    // Alba Iulia is the only entry in the whole table whose ninth argument is
                    // non-zero (60); every other case passes 0 there. Its seventh argument, 64, is
                    // one of only two seventh values above 31, the other being Braila's 90. The
                    // three whole numbers go over as separate arguments and are not combined in
                    // this method, so how they are read is settled inside inv_rototrans.
                    return inv_rototrans(xx, yy, 84877, 165885.5, 538, 777, 64, 39, 60, "D");
                case "Arad":
                    // Arad's constants are written to about ten significant digits, while
                    // neighbours such as Bacau use whole numbers. Both are double literals, so the
                    // extra digits reach the callee unrounded, as far as double precision holds
                    // them. The same long-decimal form appears again for Timisoara, Giurgiu,
                    // Campina, Mangalia and RamnicuValcea.
                    return inv_rototrans(xx, yy, 76743.70957, 166235.6887, 307.0527077, 439.6496919, 0, 0, 0, "S");
                case "Bacau":
                    return inv_rototrans(xx, yy, 96871, 167632.4, 519, 755, 31, 0, 0, "D");
                case "BaiaMare":
                    return inv_rototrans(xx, yy, 84871, 171563.5, 472, 700, 0, 0, 0, "S");
                case "Botosani":
                    return inv_rototrans(xx, yy, 95970, 171902.4, 569, 847, 8, 0, 0, "D");
                case "Braila":
                    // Braila passes 90 and 22 as its seventh and eighth arguments, the largest
                    // seventh value anywhere in the table, with flag "D". The flag does not follow
                    // from the other numbers: Brasov and DrobetaTurnuSeverin both pass 0, 30, 0,
                    // yet Brasov uses "S" and DrobetaTurnuSeverin uses "D", so the flag must be
                    // copied per entry.
                    return inv_rototrans(xx, yy, 100651, 162989, 376, 535, 90, 22, 0, "D");
                case "Brasov":
                    return inv_rototrans(xx, yy, 92194.26, 164303.62, 430, 608, 0, 30, 0, "S");
                case "Bucharest":
                    // Here the scale pair is 141.3 and 196, so the second is about 1.39 times the
                    // first. Across the fifty named entries the pairs are of two kinds. In one,
                    // the second value is roughly 1.25 to 1.5 times the first (Craiova 620 / 493 ≈
                    // 1.26, SatuMare 785 / 527 ≈ 1.49). In the other, the two are nearly equal
                    // (Calarasi 489.15 and 489.15). Tulcea, at 1300.86 / 670.46 ≈ 1.94, fits
                    // neither. Nothing here checks these pairs.
                    return inv_rototrans(xx, yy, 93975.2, 159980.48, 141.3, 196, 0, 0, 0, "S");
                case "Buzau":
                    return inv_rototrans(xx, yy, 96520, 162538, 473, 670, 17, 0, 0, "S");
                case "Calarasi":
                    // Calarasi passes the same value, 489.15, in both scale positions. Every named
                    // entry with a nearly equal pair passes 0, 0, 0 as its three whole numbers,
                    // with flag "S": Constanta, Deva, TarguJiu, Giurgiu, Campina, Mangalia,
                    // RamnicuValcea, Alexandria, Cernavoda, both Eforie keys, Navodari, Bistrita
                    // and Babadag.
                    return inv_rototrans(xx, yy, 98391.23, 159120.9, 489.15, 489.15, 0, 0, 0, "S");
                case "Cluj":
                    return inv_rototrans(xx, yy, 85013, 168348, 238, 348, 2, 0, 0, "S");
                case "Constanta":
                    // Constanta's pair, 336.1167252 and 336.097092, differs only by about 0.02,
                    // but the two positions are still distinct arguments and must keep their
                    // order. The same holds for Deva (559.02 and 557.1) and Mangalia (675.88 and
                    // 671.40), where the gap is larger.
                    return inv_rototrans(xx, yy, 103056.76, 159003.3592, 336.1167252, 336.097092, 0, 0, 0, "S");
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
                    return inv_rototrans(xx, yy, 94958,  168947, 536, 785, 1, 25, 0, "S");
                case "Pitesti":
                    return inv_rototrans(xx, yy, 89591.8, 161424.6, 269, 379, 0, 0, 0, "S");
                case "Ploiesti":
                    return inv_rototrans(xx, yy, 93680.2, 161775,  478, 675, 1, 0, 0, "S");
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
                    return inv_rototrans(xx, yy,  76402.20605, 164694.6711, 302.9206741, 436.7967853, 0, 0, 0, "S");
                case "Tulcea":
                    // Tulcea combines flag "D", a seventh argument of 2 and the widest scale ratio
                    // of the named group (1300.863419 / 670.459928 ≈ 1.94). Its first large
                    // constant, about 103679, is the largest in the group.
                    return inv_rototrans(xx, yy, 103678.83, 162640.92, 670.459928, 1300.863419, 2, 0, 0, "D");
                case "Vaslui":
                    // Vaslui has the largest scale pair of the named group, 1202 and 1750 (a ratio
                    // of about 1.46). It also has a seventh argument of 5 and flag "D".
                    return inv_rototrans(xx, yy, 99817, 167894, 1202, 1750, 5, 0, 0, "D");
                case "Zalau":
                    return inv_rototrans(xx, yy, 83018, 169870, 676, 995, 2, 0, 0, "S");
                case "Giurgiu":
                    // Giurgiu and the entries after it, Campina through Babadag, all pass nearly
                    // equal scale pairs with values between about 447 and 1139, three zeros and
                    // flag "S". Their large constants stay in the same order as the rest of the
                    // group, the smaller value first.
                    return inv_rototrans(xx, yy, 93460.88398, 158052.5464, 557.812, 557.5, 0, 0, 0, "S");
                case "Campina":
                    return inv_rototrans(xx, yy,  92622.39377, 162466.231, 672.2834375, 671.641791, 0, 0, 0, "S");
                case "Mangalia":
                    return inv_rototrans(xx, yy, 102874.0674, 157745.8802, 675.884682, 671.3985279, 0, 0, 0, "S");
                case "RamnicuValcea":
                    return inv_rototrans(xx, yy, 87787.4214, 162340.6751, 448.1321839, 447.8096021, 0, 0, 0, "S");
                case "Alexandria":
                    return inv_rototrans(xx, yy, 91183.14, 158310.54, 767.71, 768.16, 0, 0, 0, "S");
                case "Cernavoda":
                    return inv_rototrans(xx, yy, 100896.83, 159620.39, 669.49, 672.38, 0, 0, 0, "S");
                case "EforieNord":
                    // EforieNord and EforieSud have close constants: 103091.17 against 103125.68,
                    // and 158603.33 against 158500.43. The keys differ by one word, and since
                    // matching is exact, each spelling selects only its own set.
                    return inv_rototrans(xx, yy, 103091.17, 158603.33, 1119.88, 1119.18, 0, 0, 0, "S");
                case "EforieSud":
                    return inv_rototrans(xx, yy, 103125.68, 158500.43, 1138.07, 1122.11, 0, 0, 0, "S");
                case "Navodari":
                    return inv_rototrans(xx, yy, 102976.86, 159562.71, 661.05, 672.68, 0, 0, 0, "S");
                case "Bistrita":
                    return inv_rototrans(xx, yy, 88186.21, 169692.49, 447.87, 447.86, 0, 0, 0, "S");
                case "Babadag":
                    return inv_rototrans(xx, yy, 103388.28, 161632.08, 672.05, 671.84, 0, 0, 0, "S");

                // From here on, every key has the form letter-zone-number: K, L or M, then 34 or
                // 35, then a sheet number. Each calls inv_rotozone with the same ten-position
                // layout as the named group, but the large constants are in the millions. The
                // first lies between about 4.44 and 4.72 million for zone 34 keys and between
                // about 5.28 and 5.72 million for zone 35 keys. Every scale value lies between 3.0
                // and about 4.33.
                case "K-34-10":
                    // Trace: latlon_from_xy2(x, y, "K-34-10") returns inv_rotozone(x, y,
                    // 4640699.415, 4856985.379, 3.860310038, 4.077306612, 0, 0, 0, "D"). The key's
                    // letter lines up with the second large constant. K keys use values from about
                    // 4.82 to 4.86 million, L keys from about 4.89 to 5.30 million, and M keys
                    // about 5.34 million.
                    return inv_rotozone(xx, yy,  4640699.415, 4856985.379, 3.860310038,  4.077306612, 0, 0, 0, "D");
                case "K-34-11":
                    return inv_rotozone(xx, yy,  4681047.644, 4857652.406, 3.810130285,  4.13991739, 1, 2, 0, "D");
                case "K-34-12":
                    return inv_rotozone(xx, yy,  4721200.488, 4859176.171, 3.813526222, 4.300998143, 1, 20, 0, "D");
                case "K-35-1":
                    return inv_rotozone(xx, yy,  5278900.793, 4859014.244, 3.860998218, 4.158825405, 1, 50, 0, "S");
                case "K-35-2":
                    return inv_rotozone(xx, yy,  5319100.425, 4857800.108, 3.862944664, 4.124842429, 1, 35, 0, "S");
                case "K-35-3":
                    return inv_rotozone(xx, yy,  5359582.347, 4856280.988, 3.913672197, 4.009735701, 0, 20, 0, "S");
                case "K-35-4":
                    return inv_rotozone(xx, yy,  5399708.133, 4856105.053, 3.879818516, 4.136833186, 0, 50, 0, "S");
                case "K-35-5":
                    return inv_rotozone(xx, yy,  5439620.011, 4855706.982, 3.855010845, 4.103105599, 0, 0, 0, "D");
                case "K-35-8":
                    return inv_rotozone(xx, yy,  5560246.105, 4855630.729, 3.787799188, 4.188330642, 0, 0, 0, "D");
                case "K-35-9":
                    return inv_rotozone(xx, yy,  5600570.086, 4856308.543, 3.803151678, 4.202205856, 0, 20, 0, "D");
                case "K-35-10":
                    return inv_rotozone(xx, yy,  5641003.126, 4856998.761, 3.775120357, 4.230849367, 1, 50, 0, "D");
                case "K-35-15":
                    // K-35-15 and K-35-16 have second constants near 4.819 million, about 37,000
                    // below K-35-3 and K-35-4, which are near 4.856 million. Their first constants
                    // nearly match those two (5359021 against 5359582, and 5398955 against
                    // 5399708). So sheet numbers 12 apart share a column of first values here,
                    // just as in the L rows.
                    return inv_rotozone(xx, yy,  5359021.297, 4819259.449, 3.875024961, 4.055376864, 0, 10, 0, "S");
                case "K-35-16":
                    return inv_rotozone(xx, yy,  5398955.202, 4819106.843, 3.876537175, 4.078845065, 1, 40, 0, "S");
                case "L-34-9":
                    // Within a run of consecutive sheet numbers, the first constant rises by about
                    // 37,000 to 38,000 per step while the second stays nearly level. L-34-9, -10,
                    // -11 and -12 give 4593405, 4631093, 4668420 and 4705673, with second values
                    // between 5300660 and 5303926.
                    return inv_rotozone(xx, yy,  4593405.295, 5300660.274, 4.040796578, 4.201091639, 0, 45, 0, "D");
                case "L-34-10":
                    return inv_rotozone(xx, yy,  4631092.846, 5300672.689, 3.994704755, 4.231070736, 0, 0, 0, "S");
                case "L-34-11":
                    return inv_rotozone(xx, yy,  4668420.066, 5302391.111, 4.131506176, 4.186355464, 1, 50, 0, "D");
                case "L-34-12":
                    return inv_rotozone(xx, yy,  4705673.093, 5303925.970, 4.105729130, 4.235224315, 1, 20, 0, "D");
                case "L-34-20":
                    // Sheets 12 numbers apart keep nearly the same first constant and step the
                    // second one down. L-34-9, L-34-21, L-34-33 and L-34-45 have first values
                    // 4593405, 4594189, 4594657 and 4595440. Their second values are 5300660,
                    // 5263709, 5226501 and 5189436, a drop of about 37,000 each time. A new or
                    // edited sheet's constants can be checked against its neighbours in the same
                    // way.
                    return inv_rotozone(xx, yy,  4556442.834, 5263167.912, 4.038995280, 4.185543324, 0, 0, 0, "D");
                case "L-34-21":
                    return inv_rotozone(xx, yy,  4594189.284, 5263708.857, 4.183479151, 4.215714287, 1, 0, 0, "D");
                case "L-34-22":
                    return inv_rotozone(xx, yy,  4632086.878, 5264399.044, 4.005642407, 4.241860400, 0, 20, 0, "D");
                case "L-34-23":
                    return inv_rotozone(xx, yy,  4669390.076, 5265397.918, 4.060290648, 4.130529620, 1, 40, 0, "D");
                case "L-34-24":
                    return inv_rotozone(xx, yy,  4707000.000, 5266643.517, 3.960714353, 4.255791448, 0, 0, 0, "S");
                case "L-34-32":
                    return inv_rotozone(xx, yy,  4556704.811, 5226201.635, 4.021163262, 4.154273006, 0, 40, 0, "D");
                case "L-34-33":
                    return inv_rotozone(xx, yy,  4594657.314, 5226500.671, 4.100031300, 4.210902825, 1, 0, 0, "D");
                case "L-34-34":
                    return inv_rotozone(xx, yy,  4633526.473, 5226644.989, 3.971482791, 4.233835458, 0, 0, 0, "D");
                case "L-34-35":
                    return inv_rotozone(xx, yy,  4670709.329, 5228398.668, 4.048531165, 4.140443454, 1, 10, 0, "D");
                case "L-34-36":
                    return inv_rotozone(xx, yy,  4708450.677, 5229555.121, 4.027967889, 4.159456099, 1, 30, 0, "D");
                case "L-34-43":
                    return inv_rotozone(xx, yy,  4519005.273, 5188809.043, 4.014209318, 4.158560278, 0, 0, 0, "D");
                case "L-34-44":
                    return inv_rotozone(xx, yy,  4554255.795, 5189201.087, 3.529257639, 4.056099683, 1, 0, 0, "D");
                case "L-34-45":
                    return inv_rotozone(xx, yy,  4595439.924, 5189436.055, 4.057441568, 4.204051794, 0, 30, 0, "D");
                case "L-34-46":
                    return inv_rotozone(xx, yy,  4633299.530, 5190593.251, 4.060375835, 4.242250617, 0, 40, 0, "D");
                case "L-34-47":
                    return inv_rotozone(xx, yy,  4671671.671, 5191321.230, 4.047686008, 4.187962581, 1, 40, 0, "D");
                case "L-34-48":
                    return inv_rotozone(xx, yy,  4710202.407, 5192164.626, 3.974787617, 4.201790267, 1, 0, 0, "D");
                case "L-34-55":
                    return inv_rotozone(xx, yy,  4519403.424, 5151791.014, 4.097715131, 4.185964603, 0, 10, 0, "D");
                case "L-34-56":
                    return inv_rotozone(xx, yy,  4557628.859, 5151990.625, 4.000836497, 4.175174735, 0, 30, 0, "D");
                case "L-34-57":
                    return inv_rotozone(xx, yy,  4595650.158, 5152753.792, 3.948961089, 4.162636955, 0, 20, 0, "D");
                case "L-34-58":
                    return inv_rotozone(xx, yy,  4634498.985, 5153154.172, 3.931885138, 4.241459030, 0, 0, 0, "D");
                case "L-34-59":
                    return inv_rotozone(xx, yy,  4673317.566, 5154142.472, 4.020986126,  4.02709022100, 0, 30, 0, "S");
                case "L-34-60":
                    return inv_rotozone(xx, yy,  4711102.442, 5155414.823, 4.000942535, 4.175280534, 1, 30, 0, "D");
                case "L-34-65":
                    return inv_rotozone(xx, yy,  4441955.134, 5115005.116, 4.024699261, 4.130033719, 0, 0, 0, "D");
                case "L-34-66":
                    return inv_rotozone(xx, yy,  4480586.608, 5114864.997, 4.001175545, 4.134927536, 0, 0, 0, "D");
                case "L-34-67":
                    return inv_rotozone(xx, yy,  4519295.416, 5114700.455, 4.005642220, 4.159062947, 0, 0, 0, "D");
                case "L-34-68":
                    return inv_rotozone(xx, yy,  4557894.879, 5114946.414, 4.003914143, 4.182905260, 0, 40, 0, "D");
                case "L-34-69":
                    return inv_rotozone(xx, yy,  4596617.041, 5115206.373, 3.991070195, 4.209547865, 0, 30, 0, "D");
                case "L-34-70":
                    return inv_rotozone(xx, yy,  4635238.413, 5116146.531, 3.904618802, 4.200531393, 0, 20, 0, "D");
                case "L-34-71":
                    return inv_rotozone(xx, yy,  4673759.749, 5117207.782, 3.990409813, 4.181477109, 1, 0, 0, "D");
                case "L-34-72":
                    return inv_rotozone(xx, yy,  4712685.596, 5118443.186, 3.861337633, 4.190671446, 2, 30, 0, "D");
                case "L-34-77":
                    return inv_rotozone(xx, yy,  4441655.590, 5077894.175, 3.989624107, 4.105251759, 0, 0, 0, "D");
                case "L-34-78":
                    return inv_rotozone(xx, yy,  4473903.060, 5077750.194, 3.000277816, 4.142101608, 0, 0, 0, "D");
                case "L-34-79":
                    return inv_rotozone(xx, yy,  4519423.858, 5077708.310, 3.952047155, 4.174565814, 0, 0, 0, "D");
                case "L-34-80":
                    return inv_rotozone(xx, yy,  4558303.212, 5077901.802, 3.978458385, 4.176893462, 0, 20, 0, "D");
                case "L-34-81":
                    return inv_rotozone(xx, yy,  4597259.307, 5078490.909, 3.905777247, 4.237979750, 2, 0, 0, "D");
                case "L-34-82":
                    return inv_rotozone(xx, yy,  4635859.743, 5079206.347, 3.934429309, 4.200219813, 1, 0, 0, "D");
                case "L-34-83":
                    return inv_rotozone(xx, yy,  4674904.751, 5080223.289, 3.958486484, 4.208337202, 2, 10, 0, "D");
                case "L-34-84":
                    return inv_rotozone(xx, yy,  4713579.961, 5081578.246, 3.936601947, 4.307259276, 1, 0, 0, "D");
                case "L-34-90":
                    return inv_rotozone(xx, yy,  4480344.066, 5040599.193, 3.950913587, 4.131867194, 0, 0, 0, "D");
                case "L-34-91":
                    return inv_rotozone(xx, yy,  4519556.307, 5040600.513, 3.929154637, 4.159558738, 0, 0, 0, "D");
                case "L-34-92":
                    return inv_rotozone(xx, yy,  4558607.607, 5040962.012, 3.973848493, 4.152369368, 0, 50, 0, "D");
                case "L-34-93":
                    return inv_rotozone(xx, yy,  4597777.495, 5041327.665, 3.883052941, 4.214874917, 0, 0, 0, "D");
                case "L-34-94":
                    return inv_rotozone(xx, yy,  4636862.325, 5042042.309, 3.959552141, 4.139846008, 1, 0, 0, "D");
                case "L-34-95":
                    return inv_rotozone(xx, yy,  4675914.383, 5042970.372, 3.942587145, 4.232241447, 1, 20, 0, "D");
                case "L-34-96":
                    return inv_rotozone(xx, yy,  4715017.408, 5044435.346, 3.916031803, 4.098726806,  1, 40, 0, "D");
                case "L-34-103":
                    return inv_rotozone(xx, yy,  4519536.488, 5003682.733, 3.904990979, 4.159566537, 0, 0, 0, "D");
                case "L-34-104":
                    return inv_rotozone(xx, yy,  4558885.468, 5003892.110, 3.932528271, 4.186448047, 0, 30, 0, "D");
                case "L-34-105":
                    return inv_rotozone(xx, yy,  4598196.679, 5004354.502, 3.809883824, 4.188246358, 0, 30, 0, "D");
                case "L-34-106":
                    return inv_rotozone(xx, yy,  4637590.847, 5004711.225, 3.948841250, 4.243718349, 1, 0, 0, "D");
                case "L-34-107":
                    return inv_rotozone(xx, yy,  4676550.715, 5005984.929, 3.820725656, 4.202718865, 1, 10, 0, "D");
                case "L-34-108":
                    return inv_rotozone(xx, yy,  4716076.486,  5007079.218, 3.896008010, 4.301402468, 2, 40, 0, "D");
                case "L-34-115":
                    return inv_rotozone(xx, yy,  4519631.651,  4966498.677, 3.886036744, 4.157672380, 0, 0, 0, "D");
                case "L-34-116":
                    return inv_rotozone(xx, yy,  4559466.530,  4966704.819, 3.864445052, 4.154369618, 0, 20, 0, "D");
                case "L-34-117":
                    return inv_rotozone(xx, yy,  4598636.388,  4967206.369, 3.836377916, 4.159981779, 1, 0, 0, "D");
                case "L-34-118":
                    return inv_rotozone(xx, yy,  4638147.054, 4967882.054, 3.849930540, 4.247571818, 2, 20, 0, "D");
                case "L-34-119":
                    return inv_rotozone(xx, yy,  4678173.407, 4969639.273, 3.920673024, 4.262692186, 3, 0, 0, "D");
                case "L-34-120":
                    return inv_rotozone(xx, yy,  4717424.827, 4970354.568, 3.876949298, 4.201602679, 1, 40, 0, "D");
                case "L-34-128":
                    return inv_rotozone(xx, yy,  4559572.622, 4929709.235, 3.829961886, 4.187874187, 0, 0, 0, "D");
                case "L-34-129":
                    return inv_rotozone(xx, yy,  4599275.021, 4930287.641, 3.900439470, 4.214143368, 1, 0, 0, "D");
                case "L-34-130":
                    return inv_rotozone(xx, yy,  4639095.476, 4931352.499, 3.871913050, 4.248514435, 1, 0, 0, "D");
                case "L-34-131":
                    return inv_rotozone(xx, yy,  4678904.230, 4932196.474, 3.878319699, 4.252891131, 1, 40, 0, "D");
                case "L-34-132":
                    return inv_rotozone(xx, yy,  4718987.708, 4932811.585, 3.754178624, 4.301780654, 0, 0, 0, "D");
                case "L-34-142":
                    return inv_rotozone(xx, yy,  4639358.444, 4893964.660, 3.773171639, 4.040001273, 0, 0, 0, "D");
                case "L-34-143":
                    return inv_rotozone(xx, yy,  4679957.078, 4894940.107, 3.851197195, 4.169413966, 2, 0, 0, "D");
                case "L-34-144":
                    return inv_rotozone(xx, yy,  4719542.083, 4896709.867, 3.732000793, 4.297025588, 2, 10, 0, "D");
                case "L-35-1":
                    // The zone 35 keys start here. Their first constants, from about 5.279 million
                    // upward (5294023 for L-35-1), are more than 550,000 above the highest zone 34
                    // value. So a constant set filed under the wrong zone's key stands out at once
                    // by its first value.
                    return inv_rotozone(xx, yy,  5294023.436, 5303770.997, 4.262359005, 4.001875840, 0, 0, 0, "D");
                case "L-35-2":
                    // In each L-35 row the lower-numbered sheets mostly carry "S" and the
                    // higher-numbered ones "D", but there are exceptions. L-35-1, L-35-28,
                    // L-35-86, L-35-100, L-35-109 and L-35-123 take "D" among "S" neighbours, and
                    // L-35-29, L-35-101 and L-35-124 take "S" after a "D". The flag is set entry
                    // by entry, so each must be copied exactly.
                    return inv_rotozone(xx, yy,  5331004.111, 5303013.596, 4.238211925, 4.026107357, 0, 10, 0, "S");
                case "L-35-3":
                    return inv_rotozone(xx, yy,  5368856.582, 5301819.123, 4.212231225, 4.046416533, 0, 50, 0, "S");
                case "L-35-4":
                    return inv_rotozone(xx, yy,  5406311.783, 5300716.758, 4.109379200, 4.137700563, 0, 40, 0, "S");
                case "L-35-5":
                    return inv_rotozone(xx, yy,  5443949.280, 5300319.972, 4.141202278, 4.141451005, 0, 40, 0, "S");
                case "L-35-6":
                    return inv_rotozone(xx, yy,  5481397.210, 5300075.060, 4.091224225, 4.137658286, 0, 10, 0, "S");
                case "L-35-7":
                    return inv_rotozone(xx, yy,  5518813.594, 5299979.678, 4.098629072, 4.155895014, 0, 0, 0, "D");
                case "L-35-13":
                    return inv_rotozone(xx, yy,  5292842.221, 5266535.458, 4.065056844, 4.156144095, 1, 30, 0, "S");
                case "L-35-14":
                    return inv_rotozone(xx, yy,  5330384.302, 5265345.675, 4.103353587, 4.124337775, 1, 50, 0, "S");
                case "L-35-15":
                    return inv_rotozone(xx, yy,  5368138.128, 5264571.870, 4.089772864, 4.129302809, 1, 30, 0, "S");
                case "L-35-16":
                    return inv_rotozone(xx, yy,  5405790.780, 5263649.267, 4.100218035, 4.076457714, 1, 0, 0, "S");
                case "L-35-17":
                    return inv_rotozone(xx, yy,  5443377.956, 5263358.406, 4.106894545, 4.101642138, 0, 10, 0, "S");
                case "L-35-18":
                    return inv_rotozone(xx, yy,  5481151.079, 5262977.369, 4.100452864, 4.128803445, 0, 0, 0, "D");
                case "L-35-19":
                    return inv_rotozone(xx, yy,  5518814.991, 5262917.840, 4.076396437, 4.156154086, 0, 0, 0, "D");
                case "L-35-25":
                    return inv_rotozone(xx, yy,  5291408.720, 5229558.127, 4.052142856, 4.205958711, 1, 40, 0, "S");
                case "L-35-26":
                    return inv_rotozone(xx, yy,  5329377.124, 5228280.675, 4.078993000, 4.122816069, 2, 0, 0, "S");
                case "L-35-27":
                    return inv_rotozone(xx, yy,  5367906.370, 5227405.176, 4.001943456, 4.089769717, 0, 0, 0, "S");
                case "L-35-28":
                    return inv_rotozone(xx, yy,  5405308.199, 5226583.824, 4.122660845, 4.075222596, 0, 0, 0, "D");
                case "L-35-29":
                    return inv_rotozone(xx, yy,  5443224.861, 5225993.614, 4.109439647, 4.100667187, 0, 30, 0, "S");
                case "L-35-30":
                    return inv_rotozone(xx, yy,  5481041.724, 5225854.607, 4.072211878, 4.128346885, 0, 0, 0, "D");
                case "L-35-31":
                    return inv_rotozone(xx, yy,  5518970.874, 5225958.154, 4.047036953, 4.156410710, 0, 20, 0, "D");
                case "L-35-32":
                    return inv_rotozone(xx, yy,  5557092.368, 5226004.251, 4.017470252, 4.184869617, 0, 0, 0, "D");
                case "L-35-33":
                    return inv_rotozone(xx, yy,  5594762.085, 5226565.900, 4.030037445, 4.207495265, 1, 0, 0, "D");
                case "L-35-37":
                    return inv_rotozone(xx, yy,  5290190.113, 5192702.481, 4.025986287, 3.995796374, 1, 40, 0, "S");
                case "L-35-38":
                    return inv_rotozone(xx, yy,  5328225.918, 5191313.130, 4.046046027, 4.150390160, 1, 0, 0, "S");
                case "L-35-39":
                    return inv_rotozone(xx, yy,  5366383.634, 5190456.136, 4.023625689, 4.149329363, 2, 0, 0, "S");
                case "L-35-40":
                    return inv_rotozone(xx, yy,  5404507.138, 5189729.048, 4.054737231, 4.155858424, 0, 20, 0, "S");
                case "L-35-41":
                    return inv_rotozone(xx, yy,  5442650.864, 5189506.000, 4.077424934, 4.320804528, 0, 30, 0, "S");
                case "L-35-42":
                    return inv_rotozone(xx, yy,  5480983.380, 5188798.148, 4.050817140, 4.128812547, 0, 0, 0, "D");
                case "L-35-43":
                    return inv_rotozone(xx, yy,  5519096.967, 5188858.517, 4.022262792, 4.160694575, 0, 0, 0, "D");
                case "L-35-44":
                    return inv_rotozone(xx, yy,  5557166.089, 5189085.858, 3.999196527, 4.154906926, 0, 40, 0, "D");
                case "L-35-45":
                    return inv_rotozone(xx, yy,  5595350.649, 5189483.885, 4.090079180, 4.181239567, 0, 40, 0, "D");
                case "L-35-49":
                    return inv_rotozone(xx, yy,  5288753.678, 5155751.522, 4.101043689, 4.050443927, 2, 40, 0, "S");
                case "L-35-50":
                    return inv_rotozone(xx, yy,  5326903.618, 5154163.790, 4.128557489, 4.121428279, 2, 0, 0, "S");
                case "L-35-51":
                    return inv_rotozone(xx, yy,  5365789.770, 5153266.356, 4.082704717, 4.108325166, 1, 0, 0, "S");
                case "L-35-52":
                    return inv_rotozone(xx, yy,  5404014.674, 5152484.931, 4.077269005, 4.138364777, 0, 50, 0, "S");
                case "L-35-53":
                    return inv_rotozone(xx, yy,  5442393.365, 5152103.143, 4.030533172, 4.109334381, 0, 0, 0, "D");
                case "L-35-54":
                    return inv_rotozone(xx, yy,  5480878.386, 5151748.078, 4.022881319, 4.130219143, 0, 0, 0, "D");
                case "L-35-55":
                    return inv_rotozone(xx, yy,  5519259.825, 5151853.669, 3.996383456, 4.178812455, 0, 20, 0, "D");
                case "L-35-56":
                    return inv_rotozone(xx, yy,  5557555.644, 5151986.439, 4.005498159, 4.184220198, 1, 0, 0, "D");
                case "L-35-57":
                    return inv_rotozone(xx, yy,  5596141.531, 5152469.614, 3.950713501, 4.211671934, 0, 0, 0, "D");
                case "L-35-61":
                    return inv_rotozone(xx, yy,  5287557.885, 5118431.032, 4.122811639, 4.098615690, 3, 0, 0, "S");
                case "L-35-62":
                    return inv_rotozone(xx, yy,  5326521.982, 5116718.095, 4.097147400, 3.902864731, 0, 20, 0, "S");
                case "L-35-63":
                    return inv_rotozone(xx, yy,  5364859.727, 5116262.334, 3.993318034, 4.152415418, 1, 0, 0, "S");
                case "L-35-64":
                    return inv_rotozone(xx, yy,  5403521.918, 5115518.158, 4.003203081, 4.145530638, 0, 40, 0, "S");
                case "L-35-65":
                    return inv_rotozone(xx, yy,  5442113.635, 5115605.116, 3.927126024, 4.005033719, 0, 0, 0, "D");
                case "L-35-66":
                    return inv_rotozone(xx, yy,  5480705.691, 5114786.145, 3.993045195, 4.124080364, 0, 0, 0, "D");
                case "L-35-67":
                    return inv_rotozone(xx, yy,  5519399.707, 5114682.359, 3.973502043, 4.154991163, 0, 0, 0, "D");
                case "L-35-68":
                    return inv_rotozone(xx, yy,  5558126.836, 5115113.404, 3.957419638, 4.129943386, 0, 40, 0, "D");
                case "L-35-69":
                    return inv_rotozone(xx, yy,  5596601.753, 5115445.872, 3.926103942, 4.138681261, 1, 5, 0, "D");
                case "L-35-73":
                    return inv_rotozone(xx, yy,  5286279.902, 5081352.080, 4.108694336, 4.126780957, 2, 0, 0, "S");
                case "L-35-74":
                    return inv_rotozone(xx, yy,  5325283.078, 5080272.720, 3.959190091, 4.023998976, 2, 0, 0, "S");
                case "L-35-75":
                    return inv_rotozone(xx, yy,  5363997.731, 5079288.908, 4.004975732, 4.049816488, 0, 30, 0, "S");
                case "L-35-76":
                    return inv_rotozone(xx, yy,  5402831.575, 5078352.262, 3.999742666, 4.172453160, 1, 0, 0, "S");
                case "L-35-77":
                    return inv_rotozone(xx, yy,  5441695.073, 5077924.931, 3.995958924, 4.121033071, 0, 20, 0, "S");
                case "L-35-78":
                    return inv_rotozone(xx, yy,  5480663.971, 5077645.949, 3.973973244, 4.131157991, 0, 0, 0, "D");
                case "L-35-79":
                    return inv_rotozone(xx, yy,  5519459.175, 5077639.911, 3.950966013, 4.157174599, 0, 0, 0, "D");
                case "L-35-80":
                    return inv_rotozone(xx, yy,  5558250.719, 5077889.710, 3.956950420, 4.186416160, 0, 20, 0, "D");
                case "L-35-81":
                    return inv_rotozone(xx, yy,  5597374.636, 5078268.069, 3.900719049, 4.142695508, 0, 40, 0, "D");
                case "L-35-85":
                    return inv_rotozone(xx, yy,  5285063.281, 5044278.431, 4.022448881, 4.139884031, 1, 50, 0, "S");
                case "L-35-86":
                    return inv_rotozone(xx, yy,  5324241.815, 5043517.944, 4.043517630, 4.122781269, 0, 0, 0, "D");
                case "L-35-87":
                    return inv_rotozone(xx, yy,  5363180.101, 5041828.765, 3.919319783, 4.045382497, 1, 0, 0, "S");
                case "L-35-88":
                    return inv_rotozone(xx, yy,  5402089.126, 5041432.702, 3.997390995, 4.178958037, 0, 40, 0, "S");
                case "L-35-89":
                    return inv_rotozone(xx, yy,  5441371.769, 5040891.850, 3.992939473, 4.130321210, 0, 0, 0, "D");
                case "L-35-90":
                    return inv_rotozone(xx, yy,  5480336.658, 5040618.274, 3.952419749, 4.136113286, 0, 0, 0, "D");
                case "L-35-91":
                    return inv_rotozone(xx, yy,  5519629.210, 5040574.099, 3.922551737, 4.153616511, 0, 0, 0, "D");
                case "L-35-92":
                    return inv_rotozone(xx, yy,  5558529.044, 5040808.779, 3.905548405, 4.186191719, 0, 30, 0, "D");
                case "L-35-93":
                    return inv_rotozone(xx, yy,  5598137.987, 5041012.061, 3.879033943, 4.211268501, 0, 0, 0, "D");
                case "L-35-95":
                    // L-35-95, -96, -107, -108, -119 and -120 have the largest first constants in
                    // the table, about 5.68 to 5.72 million. A key between listed sheets, such as
                    // "L-35-94", matches no case and falls to default like any other unlisted key.
                    return inv_rotozone(xx, yy,  5675754.686, 5043040.615, 3.834854228, 4.274677160, 0, 0, 0, "D");
                case "L-35-96":
                    return inv_rotozone(xx, yy,  5714828.367, 5044237.379, 3.813955076, 4.299215988, 0, 0, 0, "D");
                case "L-35-97":
                    return inv_rotozone(xx, yy,  5284039.119, 5007104.252, 4.042138842, 4.102551911, 1, 0, 0, "S");
                case "L-35-98":
                    return inv_rotozone(xx, yy,  5322999.313, 5006382.474, 3.899823319, 4.095262721, 0, 50, 0, "S");
                case "L-35-99":
                    return inv_rotozone(xx, yy,  5362024.357, 5004587.680, 3.992622446, 4.046739398, 2, 0, 0, "S");
                case "L-35-100":
                    return inv_rotozone(xx, yy,  5401628.758, 5004362.431, 4.070045095, 4.074055033, 0, 30, 0, "D");
                case "L-35-101":
                    return inv_rotozone(xx, yy,  5440936.318, 5003897.615, 3.947099438, 4.145470215, 0, 20, 0, "S");
                case "L-35-102":
                    return inv_rotozone(xx, yy,  5480358.243, 5003650.121, 3.931588910, 4.131582989, 0, 0, 0, "D");
                case "L-35-103":
                    return inv_rotozone(xx, yy,  5519623.677, 5003649.981, 3.937536295, 4.152200946, 0, 20, 0, "D");
                case "L-35-104":
                    return inv_rotozone(xx, yy,  5558959.627, 5003931.088, 3.897792205, 4.191656258, 1, 0, 0, "D");
                case "L-35-105":
                    return inv_rotozone(xx, yy,  5598235.449, 5004387.066, 3.932377296, 4.139590583, 1, 0, 0, "D");
                case "L-35-106":
                    return inv_rotozone(xx, yy,  5637479.768, 5005003.995, 3.859048419, 4.212023573, 2, 30, 0, "D");
                case "L-35-107":
                    return inv_rotozone(xx, yy,  5676809.492 , 5005965.427, 3.809586108, 4.268088086, 0, 0, 0, "D");
                case "L-35-108":
                    return inv_rotozone(xx, yy,  5716096.179 , 5007185.974, 3.792316705, 4.298214078, 0, 0, 0, "D");
                case "L-35-109":
                    // The row from L-35-109 to L-35-120 shows the usual spacing. The first
                    // constants climb from 5282422 to 5717340, about 39,500 per sheet on average,
                    // while the second stays between about 4966547 and 4970138.
                    return inv_rotozone(xx, yy,  5282422.340, 4970137.788, 4.020809108, 3.998162694, 0, 0, 0, "D");
                case "L-35-110":
                    return inv_rotozone(xx, yy,  5322323.120, 4968696.617, 3.994402300, 4.257294237, 0, 10, 0, "S");
                case "L-35-111":
                    return inv_rotozone(xx, yy,  5361488.635, 4967996.107, 3.975582364, 4.149720643, 1, 0, 0, "S");
                case "L-35-112":
                    return inv_rotozone(xx, yy,  5401185.215, 4967307.561, 3.900613051, 4.156372898, 1, 0, 0, "S");
                case "L-35-113":
                    return inv_rotozone(xx, yy,  5440595.574, 4966744.521, 3.931222247, 4.143830580, 0, 40, 0, "S");
                case "L-35-114":
                    return inv_rotozone(xx, yy,  5480221.111, 4966546.857, 3.903037355, 4.132110722, 0, 10, 0, "S");
                case "L-35-115":
                    return inv_rotozone(xx, yy,  5519812.469, 4966554.449, 3.919986465, 4.156720861, 0, 10, 0, "D");
                case "L-35-116":
                    return inv_rotozone(xx, yy,  5559256.096, 4966788.123, 3.906766662, 4.179988779, 0, 50, 0, "D");
                case "L-35-117":
                    return inv_rotozone(xx, yy,  5598793.325, 4967229.738, 3.835048963, 4.231504898, 2, 0, 0, "D");
                case "L-35-118":
                    return inv_rotozone(xx, yy,  5638487.106 ,4968006.970, 3.812335875, 4.209345999, 1, 0, 0, "D");
                case "L-35-119":
                    return inv_rotozone(xx, yy,  5677816.888, 4968918.754, 3.792512421, 4.267820245, 0, 0, 0, "D");
                case "L-35-120":
                    return inv_rotozone(xx, yy,  5717340.144, 4970119.873, 3.774106452, 4.293259668, 0, 0, 0, "D");
                case "L-35-121":
                    return inv_rotozone(xx, yy,  5281603.001, 4933396.949, 3.961515043, 4.050866519, 3, 0, 0, "S");
                case "L-35-122":
                    return inv_rotozone(xx, yy,  5320683.856, 4931357.555, 3.977479188, 4.014057227, 2, 50, 0, "S");
                case "L-35-123":
                    return inv_rotozone(xx, yy,  5361198.491, 4930436.223, 3.934568466, 4.054799108, 0, 0, 0, "D");
                case "L-35-124":
                    return inv_rotozone(xx, yy,  5400483.636, 4930323.463, 3.923751422, 4.051935540, 0, 20, 0, "S");
                case "L-35-125":
                    return inv_rotozone(xx, yy,  5440249.263, 4929891.708, 3.901203282, 4.176178742, 0, 0, 0, "D");
                case "L-35-126":
                    return inv_rotozone(xx, yy,  5480024.310, 4929482.782, 3.877052475, 4.129757388, 0, 0, 0, "D");
                case "L-35-127":
                    return inv_rotozone(xx, yy,  5519903.922, 4929507.832, 3.858114468, 4.156013687, 0, 0, 0, "D");
                case "L-35-128":
                    return inv_rotozone(xx, yy,  5559654.463, 4929711.467, 3.889182316, 4.179267001, 0, 30, 0, "D");
                case "L-35-129":
                    return inv_rotozone(xx, yy,  5599452.978, 4930220.887, 3.805133690, 4.201845270, 0, 0, 0, "D");
                case "L-35-130":
                    return inv_rotozone(xx, yy,  5639657.291, 4931102.490, 3.762185766, 4.174457554, 2, 0, 0, "D");
                case "L-35-133":
                    return inv_rotozone(xx, yy,  5280100.593, 4896090.239, 3.906976671, 4.159935488, 1, 30, 0, "S");
                case "L-35-134":
                    return inv_rotozone(xx, yy,  5320024.550, 4895045.560, 3.897830110, 4.034050714, 0, 40, 0, "S");
                case "L-35-135":
                    return inv_rotozone(xx, yy,  5360128.037, 4893877.208, 3.922867712, 4.141102181, 1, 0, 0, "S");
                case "L-35-136":
                    return inv_rotozone(xx, yy,  5400000.858, 4893515.465, 3.855919091, 4.070542757, 0, 30, 0, "S");
                case "L-35-137":
                    return inv_rotozone(xx, yy,  5440155.635, 4892521.414, 3.881427085, 4.106424044, 0, 0, 0, "S");
                case "L-35-138":
                    return inv_rotozone(xx, yy,  5479993.277, 4892538.752, 3.862177625, 4.179157724, 0, 0, 0, "D");
                case "L-35-139":
                    return inv_rotozone(xx, yy,  5519993.853, 4892491.262, 3.882950599, 4.154829245, 0, 0, 0, "D");
                case "L-35-140":
                    return inv_rotozone(xx, yy,  5559956.908, 4892635.274, 3.868826395, 4.125991590, 0, 30, 0, "D");
                case "L-35-141":
                    return inv_rotozone(xx, yy,  5599839.008, 4893371.208, 3.839353167, 4.210672424, 0, 20, 0, "D");
                case "L-35-142":
                    return inv_rotozone(xx, yy,  5640278.989, 4893837.089, 3.769367050, 4.122912687, 1, 0, 0, "D");
                case "M-34-142":
                    // The M keys sit one step above the L rows. M-34-142's second constant,
                    // 5338501, is about 38,000 above L-34-10's 5300673, with a nearly equal first
                    // value (4630110 against 4631093). M-35-138 likewise lines up with L-35-6, at
                    // 5481310 against 5481397.
                    return inv_rotozone(xx, yy,  4630110.181, 5338501.127, 4.038468037, 4.241054754, 0, 0, 0, "D");
                case "M-34-143":
                    return inv_rotozone(xx, yy,  4667261.261, 5339458.599, 4.021470673, 4.267493467, 0, 0, 0, "D");
                case "M-34-144":
                    return inv_rotozone(xx, yy,  4704490.202, 5340677.157, 3.988153086, 4.298870070, 0, 0, 0, "D");
                case "M-35-137":
                    // M-35-137 uses flag "S" while M-35-138 and M-35-139 use "D". This is the same
                    // low-"S", high-"D" split seen across most L-35 rows.
                    return inv_rotozone(xx, yy,  5444203.042, 5337279.386, 4.173553989, 4.100329977, 0, 0, 0, "S");
                case "M-35-138":
                    return inv_rotozone(xx, yy,  5481309.700, 5337182.850, 4.183306420, 4.150498368, 0, 0, 0, "D");
                case "M-35-139":
                    return inv_rotozone(xx, yy,  5518532.848, 5337052.120, 4.116544567, 4.157535415, 0, 0, 0, "D");
                // Reached by a null key or by any key not listed above, including a misspelled map
                // name or a wrongly formatted sheet code. No exception or log marks the miss.
                default:
                    // A new two-element array of zeros is built on every miss, so a caller may
                    // change it without affecting later calls. Nothing else signals the miss, so a
                    // caller that must treat unmatched keys differently has to test for this exact
                    // value.
                    return new double[] {0, 0};
            }          


        }

    }
}
