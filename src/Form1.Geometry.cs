/*
 * Polygon and point geometry helpers for the form, working on shapes written as text: a point is
 * "x,y" and a polygon or polyline is a ';'-separated list of points. p1intp2 is the largest
 * routine. It inserts edge crossings into both polygon strings, classifies each resulting vertex
 * against the other polygon with pvspoligon (which itself uses pesegment), keeps the edges lying
 * inside or on the other polygon, and chains them into closed vertex loops. The other methods
 * answer point-versus-segment, polyline or polygon questions with small integer codes or
 * distances, and most return -1 when parsing throws. isintersect1 reports how two segments meet as
 * a string array: a code in element 0 and coordinates or parameters in elements 1 to 4.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Joaqs.UI;
using System.Xml.Serialization;

namespace SELNODEX
{
    public partial class Form1 : Form
    {
        #region ppintp2
        /// <summary>
        /// Returns two parts joined by '\n', the first traced from p1's kept edges and the second
        /// from p2's. Each part is a '~'-separated list of ';'-joined vertex loops. Special
        /// results: "-1" when any vertex test returns -1; pp1+"\n" when no vertex of p1 lies
        /// outside p2; "\n"+pp2 when none of p2 lies outside p1; "\n" when neither has a vertex
        /// strictly inside the other. Vertices are matched as text throughout, so a point shared by
        /// both polygons must be written identically in both strings.
        /// </summary>
        public string p1intp2(string pp1,string pp2)
        {
            string[] p1 = pp1.Split(';');
            string[] p2 = pp2.Split(';');
            // ip1[i] collects the points to be inserted after vertex i of p1, that is, along the
            // edge from vertex i to vertex i+1. It starts empty so the Length checks below can
            // decide whether a ';' separator is needed.
            string[] ip1 = new string[p1.Length];
            for (int i = 0; i < p1.Length; i++) ip1[i] = "";
            string[] ip2 = new string[p2.Length];
            for (int i = 0; i < p2.Length; i++) ip2[i] = "";
            int candidati = 0;
            //vedem daca se intersecteaza
            for (int i1 = 0; i1 < p1.Length; i1++)
            {
                for (int i2 = 0; i2 < p2.Length; i2++)
                {
                    string[] ps1a = p1[i1].Split(',');
                    // The modulo wraps the last vertex back to the first, so the ring is closed
                    // without repeating its first point in the input string.
                    string[] ps1b = p1[(i1 + 1) % p1.Length].Split(',');
                    string[] ps2a = p2[i2].Split(',');
                    string[] ps2b = p2[(i2 + 1) % p2.Length].Split(',');
                    // The eight strings are the endpoints of edge i1 of p1 and edge i2 of p2. The
                    // result is read as follows: code "1" carries a crossing point in elements 1
                    // and 2 and its position along each edge in elements 3 and 4. Code "9" carries
                    // two points, in elements 1 and 2 and in elements 3 and 4.
                    string[] isi = isintersect2(new string[] { ps1a[0], ps1a[1], ps1b[0], ps1b[1], ps2a[0], ps2a[1], ps2b[0], ps2b[1] });
                    if (isi[0] == "1")
                    {
                        // Only crossings lying within both edges count, that is, both positions
                        // are in [0,1].
                        if (Double.Parse(isi[3]) >= 0 && Double.Parse(isi[3]) <= 1 &&
                            Double.Parse(isi[4]) >= 0 && Double.Parse(isi[4]) <= 1)
                        {
                            // A position strictly between 0 and 1 means the crossing is not
                            // already an endpoint of that edge; at 0 or 1 the point is already a
                            // vertex, and inserting it would duplicate it. For example, position
                            // 0.5 on edge 0,0 to 4,0 queues 2,0 for that edge.
                            if (Double.Parse(isi[3]) > 0 && Double.Parse(isi[3]) < 1)
                                ip1[i1] = ip1[i1] + (ip1[i1].Length > 0 ? ";" : "") + isi[1] + "," + isi[2];
                            if (Double.Parse(isi[4]) > 0 && Double.Parse(isi[4]) < 1)
                            {
                                ip2[i2] = ip2[i2] + (ip2[i2].Length > 0 ? ";" : "") + isi[1] + "," + isi[2];
                            }
                            candidati++;
                        }
                    }
                    else if (isi[0] == "9") //collinear -> logica complexa
                    {
                        // For a collinear overlap, each reported point is queued on an edge only
                        // if it differs textually from both of that edge's endpoints and pesegment
                        // confirms it lies on the edge. The same test is then repeated for the p2
                        // edge.
                        if (isi[1] + "," + isi[2] != ps1a[0] + "," + ps1a[1] && isi[1] + "," + isi[2] != ps1b[0] + "," + ps1b[1])
                        {
                            if (pesegment(isi[1], isi[2], ps1a[0], ps1a[1], ps1b[0], ps1b[1]) == 1) ip1[i1] = ip1[i1] + (ip1[i1].Length > 0 ? ";" : "") + isi[1] + "," + isi[2];
                        }
                        if (isi[3] + "," + isi[4] != ps1a[0] + "," + ps1a[1] && isi[3] + "," + isi[4] != ps1b[0] + "," + ps1b[1])
                        {
                            if (pesegment(isi[3], isi[4], ps1a[0], ps1a[1], ps1b[0], ps1b[1]) == 1) ip1[i1] = ip1[i1] + (ip1[i1].Length > 0 ? ";" : "") + isi[3] + "," + isi[4];
                        }

                        if (isi[1] + "," + isi[2] != ps2a[0] + "," + ps2a[1] && isi[1] + "," + isi[2] != ps2b[0] + "," + ps2b[1])
                        {
                            if (pesegment(isi[1], isi[2], ps2a[0], ps2a[1], ps2b[0], ps2b[1]) == 1) ip2[i2] = ip2[i2] + (ip2[i2].Length > 0 ? ";" : "") + isi[1] + "," + isi[2];
                        }
                        if (isi[3] + "," + isi[4] != ps2a[0] + "," + ps2a[1] && isi[3] + "," + isi[4] != ps2b[0] + "," + ps2b[1])
                        {
                            if (pesegment(isi[3], isi[4], ps2a[0], ps2a[1], ps2b[0], ps2b[1]) == 1) ip2[i2] = ip2[i2] + (ip2[i2].Length > 0 ? ";" : "") + isi[3] + "," + isi[4];
                        }

                        candidati++;
                    }
                }
            }

            // Points queued on one edge arrive in the order the other polygon's edges were
            // visited, so they must be reordered to follow the edge's direction before being
            // spliced in.
            if (candidati > 0) //trebuie sa sortam punctele dupa scorul scalar
            {
                for (int i1 = 0; i1 < ip1.Length; i1++)
                {
                    if (ip1[i1].Length > 0)
                    {
                        string[] p1i1 = p1[i1].Split(',');
                        // Points on edge i1 are ordered by squared distance from the edge's start
                        // vertex p1[i1], using an in-place swap sort. For example, with start 0,0
                        // the queue 3,0;1,0 becomes 1,0;3,0.
                        string[] ip1i1 = ip1[i1].Split(';');
                        //sortare crescatoare in functie de distanta fata de varful segmentului
                        for (int n1 = 0; n1 < ip1i1.Length - 1; n1++)
                        {
                            for (int n2 = n1 + 1; n2 < ip1i1.Length; n2++)
                            {
                                string[] a1 = ip1i1[n1].Split(',');
                                string[] a2 = ip1i1[n2].Split(',');
                                if (Math.Pow(Double.Parse(a2[0]) - Double.Parse(p1i1[0]), 2) + Math.Pow(Double.Parse(a2[1]) - Double.Parse(p1i1[1]), 2) <
                                    Math.Pow(Double.Parse(a1[0]) - Double.Parse(p1i1[0]), 2) + Math.Pow(Double.Parse(a1[1]) - Double.Parse(p1i1[1]), 2))
                                {
                                    string aux = ip1i1[n1];
                                    ip1i1[n1] = ip1i1[n2];
                                    ip1i1[n2] = aux;
                                }
                            }
                        }
                        // The list is rebuilt while dropping a point textually equal to its
                        // predecessor; after sorting, duplicates are adjacent. A duplicate occurs,
                        // for example, when a crossing lies at a vertex shared by two edges of the
                        // other polygon.
                        ip1[i1] = ip1i1[0];
                        for (int ip = 1; ip < ip1i1.Length; ip++)
                        {
                            if (ip1i1[ip] != ip1i1[ip - 1])
                            {
                                ip1[i1] += ";" + ip1i1[ip];
                            }
                        }
                    }
                }
                // Same ordering and duplicate removal for the points queued on p2's edges.
                for (int i2 = 0; i2 < ip2.Length; i2++)
                {
                    if (ip2[i2].Length > 0)
                    {
                        string[] p2i2 = p2[i2].Split(',');
                        string[] ip2i2 = ip2[i2].Split(';');
                        //vezi pentru p1
                        for (int n1 = 0; n1 < ip2i2.Length - 1; n1++)
                        {
                            for (int n2 = n1 + 1; n2 < ip2i2.Length; n2++)
                            {
                                string[] a1 = ip2i2[n1].Split(',');
                                string[] a2 = ip2i2[n2].Split(',');
                                if (Math.Pow(Double.Parse(a2[0]) - Double.Parse(p2i2[0]), 2) + Math.Pow(Double.Parse(a2[1]) - Double.Parse(p2i2[1]), 2) <
                                    Math.Pow(Double.Parse(a1[0]) - Double.Parse(p2i2[0]), 2) + Math.Pow(Double.Parse(a1[1]) - Double.Parse(p2i2[1]), 2))
                                {
                                    string aux = ip2i2[n1];
                                    ip2i2[n1] = ip2i2[n2];
                                    ip2i2[n2] = aux;
                                }
                            }
                        }
                        ip2[i2] = ip2i2[0];
                        for (int ip = 1; ip < ip2i2.Length; ip++)
                        {
                            if (ip2i2[ip] != ip2i2[ip - 1])
                            {
                                ip2[i2] += ";" + ip2i2[ip];
                            }
                        }
                    }
                }
            }

            //finalizare
            string np1 = p1[0] + (ip1[0].Length > 0 ? ";" + ip1[0] : "");
            // np1 interleaves each original vertex with its sorted inserted points, so walking np1
            // follows p1's outline with crossings as extra vertices. np2 is built the same way.
            // Because a crossing is inserted with the same text into both, it becomes a shared
            // vertex string.
            for (int i = 1; i < ip1.Length; i++)
            {
                np1 += ";" + p1[i];
                if (ip1[i].Length > 0)
                    np1 += ";" + ip1[i];
            }
            string np2 = p2[0] + (ip2[0].Length > 0 ? ";" + ip2[0] : "");
            for (int i = 1; i < ip2.Length; i++)
            {
                np2 += ";" + p2[i];
                if (ip2[i].Length > 0)
                    np2 += ";" + ip2[i];
            }

            #region grecim
            // Every vertex of each augmented polygon is classified against the other augmented
            // polygon. The pvspoligon codes are 1 inside, 2 outside, 0 on the boundary and -1 on
            // parse or size failure.
            string[] pnp1 = np1.Split(';');
            string[] cnp1 = new string[pnp1.Length];
            string[] pnp2 = np2.Split(';');
            string[] cnp2 = new string[pnp2.Length];
            int intgp1 = 0, extgp1 = 0, bodgp1 = 0,
                intgp2 = 0, extgp2 = 0, bodgp2 = 0;
            for (int ic = 0; ic < pnp1.Length; ic++)
            {
                cnp1[ic] = pvspoligon(pnp1[ic], np2).ToString();
                if (cnp1[ic] == "1") intgp1++;
                else if (cnp1[ic] == "2") extgp1++;
                else if (cnp1[ic] == "-1") bodgp1++;
            }
            for (int ic = 0; ic < pnp2.Length; ic++)
            {
                cnp2[ic] = pvspoligon(pnp2[ic], np1).ToString();
                if (cnp2[ic] == "1") intgp2++;
                else if (cnp2[ic] == "2") extgp2++;
                else if (cnp2[ic] == "-1") bodgp2++;
            }
            // Any failed classification aborts the whole operation.
            if (bodgp1 > 0 || bodgp2 > 0) return "-1";
            if (extgp1 == 0) return pp1 + "\n";
            if (extgp2 == 0) return "\n" + pp2;
            if (intgp1 == 0 && intgp2 == 0)
            {
                return "\n";
            }

            string p1i = "";
            // This builds the candidate edge list for p1. i runs from 1 to Length, with i % Length
            // closing the ring. Edges touching an outside vertex ("2") are dropped. Each kept edge
            // is stored as "start;end;tag", where the tag holds both end classes; for example,
            // "0,1" runs from a boundary vertex to an inside vertex.
            for (int i = 1; i <= pnp1.Length; i++)
            {
                // Both ends on the boundary do not guarantee the edge stays inside, since a chord
                // between two boundary points can pass outside. The midpoint is therefore tested,
                // and the edge is kept only when the midpoint is inside or on the other polygon.
                if (cnp1[i - 1] == "0" && cnp1[i % pnp1.Length] == "0")
                {
                    //if la fel
                    string[] p11 = pnp1[i - 1].Split(',');
                    string[] p12 = pnp1[i % pnp1.Length].Split(',');
                    if (pvspoligon((((Double.Parse(p11[0]) + Double.Parse(p12[0])) / 2).ToString() + "," + ((Double.Parse(p11[1]) + Double.Parse(p12[1])) / 2).ToString()), np2) == 1 ||
                        pvspoligon((((Double.Parse(p11[0]) + Double.Parse(p12[0])) / 2).ToString() + "," + ((Double.Parse(p11[1]) + Double.Parse(p12[1])) / 2).ToString()), np2) == 0)
                        p1i += "~" + pnp1[i - 1] + ";" + pnp1[i % pnp1.Length] + ";0,0";
                }
                else if (cnp1[i - 1] == "0" && cnp1[i % pnp1.Length] == "1") p1i += "~" + pnp1[i - 1] + ";" + pnp1[i % pnp1.Length] + ";0,1";
                else if (cnp1[i - 1] == "1" && cnp1[i % pnp1.Length] == "0") p1i += "~" + pnp1[i - 1] + ";" + pnp1[i % pnp1.Length] + ";1,0";
                else if (cnp1[i - 1] == "1" && cnp1[i % pnp1.Length] == "1") p1i += "~" + pnp1[i - 1] + ";" + pnp1[i % pnp1.Length] + ";1,1";
            }
            // The leading '~' is removed. If no edge was kept, Split yields a single empty entry,
            // which the tracing loops skip.
            p1i = p1i.Trim('~');
            string[] pns1 = p1i.Split('~');
            string p2i = "";
            for (int i = 1; i <= pnp2.Length; i++)
            {
                if (cnp2[i - 1] == "0" && cnp2[i % pnp2.Length] == "0")
                {
                    //if la fel
                    string[] p21 = pnp2[i - 1].Split(',');
                    string[] p22 = pnp2[i % pnp2.Length].Split(',');
                    if (pvspoligon((((Double.Parse(p21[0]) + Double.Parse(p22[0])) / 2).ToString() + "," + ((Double.Parse(p21[1]) + Double.Parse(p22[1])) / 2).ToString()), np1) == 1 ||
                        pvspoligon((((Double.Parse(p21[0]) + Double.Parse(p22[0])) / 2).ToString() + "," + ((Double.Parse(p21[1]) + Double.Parse(p22[1])) / 2).ToString()), np1) == 0)
                        p2i += "~" + pnp2[i - 1] + ";" + pnp2[i % pnp2.Length] + ";0,0";
                }
                else if (cnp2[i - 1] == "0" && cnp2[i % pnp2.Length] == "1") p2i += "~" + pnp2[i - 1] + ";" + pnp2[i % pnp2.Length] + ";0,1";
                else if (cnp2[i - 1] == "1" && cnp2[i % pnp2.Length] == "0") p2i += "~" + pnp2[i - 1] + ";" + pnp2[i % pnp2.Length] + ";1,0";
                else if (cnp2[i - 1] == "1" && cnp2[i % pnp2.Length] == "1") p2i += "~" + pnp2[i - 1] + ";" + pnp2[i % pnp2.Length] + ";1,1";
            }
            p2i = p2i.Trim('~');
            string[] pns2 = p2i.Split('~');

            //gata partile interne
            p1i = "";
            // p1i and p2i are reused from here on as the output accumulators for the traced loops.
            p2i = "";

            //vedem daca se intersectaza interior-exterior
            string[] pns1i = new string[pns1.Length];
            // pns1i and pns2i keep the edge lists as they stand before each trace. A trace
            // consumes edges from pns1 and pns2, and they are restored from these copies
            // afterwards. Only the starting edge is blanked in both, so each "0,1" edge starts
            // exactly one trace.
            for (int i = 0; i < pns1.Length; i++) pns1i[i] = pns1[i];
            string[] pns2i = new string[pns2.Length];
            for (int i = 0; i < pns2.Length; i++) pns2i[i] = pns2[i];
            #region rin p1
            // Each row of tb holds one open path: column 0 is its ';'-joined vertices and column 1
            // is its current end vertex. At most 100 rows can be open at once.
            string[,] tb = new string[100, 2]; //tabelul de seg is intersectie * seg total
            int n = 0; //nr de punct in tabela
            if (intgp1 > 0)
            {
                bool b1 = true;
                // Each pass of this loop runs one trace from an unused "0,1" edge. The loop ends
                // when none is left.
                while (b1)
                {
                    string v0 = "", v1 = "";
                    // The first remaining edge going from a boundary vertex to an inside vertex
                    // seeds the trace. v0 is the boundary start, and the loop counts as closed
                    // when a path gets back to v0.
                    for (int i = 0; i < pns1.Length; i++)
                    {
                        if (pns1[i] == "") continue;
                        string[] v = pns1[i].Split(';');
                        if (v[2] == "0,1")
                        {
                            v0 = v[0]; v1 = v[1]; tb[0, 0] = v0 + ";" + v1; tb[0, 1] = v1;
                            n = 1; pns1[i] = ""; pns1i[i] = ""; break;
                        }
                    }
                    // n is the number of rows processed in this round. cn also counts the branch
                    // rows added during the round.
                    int cn = n;
                    if (v0 != "")
                    {
                        while (n > 0)
                        {
                            for (int i = 0; i < n; i++)
                            {
                                int cuc = 0; string pcuc = "";
                                // This gathers every unused neighbor of the path's end vertex and
                                // consumes each edge used. pcuc collects the neighbors' texts
                                // separated by '~', skipping a neighbor whose text already appears
                                // in it.
                                for (int j = 0; j < pns1.Length; j++)
                                {
                                    if (pns1[j] == "") continue;
                                    string[] v = pns1[j].Split(';');
                                    if (v[0] == tb[i, 1])
                                    {
                                        if (pcuc.IndexOf(v[1]) < 0) { pcuc += ((cuc > 0 ? "~" : "") + v[1]); cuc++; pns1[j] = ""; }
                                    }
                                    if (v[1] == tb[i, 1])
                                    {
                                        if (pcuc.IndexOf(v[0]) < 0) { pcuc += ((cuc > 0 ? "~" : "") + v[0]); cuc++; pns1[j] = ""; }
                                    }
                                }
                                // Edges of the other polygon are searched as well, which lets a
                                // path continue onto p2's edges at a vertex both strings share,
                                // such as an inserted crossing.
                                for (int j = 0; j < pns2.Length; j++)
                                {
                                    if (pns2[j] == "") continue;
                                    string[] v = pns2[j].Split(';');
                                    if (v[0] == tb[i, 1])
                                    {
                                        if (pcuc.IndexOf(v[1]) < 0) { pcuc += ((cuc > 0 ? "~" : "") + v[1]); cuc++; pns2[j] = ""; }
                                    }
                                    else if (v[1] == tb[i, 1])
                                    {
                                        if (pcuc.IndexOf(v[0]) < 0) { pcuc += ((cuc > 0 ? "~" : "") + v[0]); cuc++; pns2[j] = ""; }
                                    }
                                }
                                // A row with no unused neighbor is a dead end and is cleared in
                                // the else branch.
                                if (cuc > 0)
                                {
                                    // The path text is saved before any change. The first neighbor
                                    // extends row i in place. Once row i has changed, each further
                                    // neighbor copies the saved path into a new row at cn, so
                                    // forks become separate branches.
                                    string pcuc1 = tb[i, 0];
                                    string[] spcuc = pcuc.Split('~');
                                    for (int j = 0; j < spcuc.Length; j++)
                                    {
                                        // Reaching v0 closes the loop, and the path is appended to
                                        // the output without repeating v0. If row i was not
                                        // already extended this round, it is cleared because it is
                                        // finished.
                                        if (spcuc[j] == v0)
                                        {
                                            p1i += (p1i.Length > 0 ? "~" : "") + pcuc1;
                                            if (pcuc1 == tb[i, 0])
                                            {
                                                tb[i, 0] = ""; tb[i, 1] = "";
                                            }
                                        }
                                        else
                                        {
                                            if (pcuc1 == tb[i, 0]) { tb[i, 0] = tb[i, 0] + ";" + spcuc[j]; tb[i, 1] = spcuc[j]; }
                                            else { tb[cn, 0] = pcuc1 + ";" + spcuc[j]; tb[cn, 1] = spcuc[j]; cn++; }
                                        }
                                    }
                                }
                                else { tb[i, 0] = ""; tb[i, 1] = ""; }
                            }
                            // Cleared rows are removed by shifting later rows up one place, and n
                            // becomes the number of rows still open. The inner while loop ends
                            // when no open path remains.
                            int ie = 0;
                            while (ie < cn)
                            {
                                if (tb[ie, 0] == "")
                                {
                                    int imie = ie + 1;
                                    while (imie < cn) { tb[imie - 1, 0] = tb[imie, 0]; tb[imie - 1, 1] = tb[imie, 1]; imie++; }
                                    cn--;
                                }
                                ie++;
                            }
                            n = cn;
                        }
                        // The consumed edges are restored, so the next trace starts from the full
                        // list minus the seed edges already used.
                        for (int i = 0; i < pns1.Length; i++) pns1[i] = pns1i[i];
                        for (int i = 0; i < pns2.Length; i++) pns2[i] = pns2i[i];
                    }
                    else
                        b1 = false;
                }
            }
            #endregion
            #region rin p2
            // Same tracing seeded from p2's "0,1" edges: p2's list is searched first and then
            // p1's. Here both neighbor searches use else-if.
            if (intgp2 > 0)
            {
                bool b2 = true;
                while (b2)
                {
                    string v0 = "", v1 = "";
                    for (int i = 0; i < pns2.Length; i++)
                    {
                        if (pns2[i] == "") continue;
                        string[] v = pns2[i].Split(';');
                        if (v[2] == "0,1")
                        {
                            v0 = v[0]; v1 = v[1]; tb[0, 0] = v0 + ";" + v1; tb[0, 1] = v1;
                            n = 1; pns2[i] = ""; pns2i[i] = ""; break;
                        }
                    }
                    // n still holds the value left by the p1 tracing, but it only matters once a
                    // seed is found, and finding a seed resets it to 1.
                    int cn = n;
                    if (v0 != "")
                    {
                        while (n > 0)
                        {
                            for (int i = 0; i < n; i++)
                            {
                                int cuc = 0; string pcuc = "";
                                for (int j = 0; j < pns2.Length; j++)
                                {
                                    if (pns2[j] == "") continue;
                                    string[] v = pns2[j].Split(';');
                                    if (v[0] == tb[i, 1])
                                    {
                                        if (pcuc.IndexOf(v[1]) < 0) { pcuc += ((cuc > 0 ? "~" : "") + v[1]); cuc++; pns2[j] = ""; }
                                    }
                                    else if (v[1] == tb[i, 1])
                                    {
                                        if (pcuc.IndexOf(v[0]) < 0) { pcuc += ((cuc > 0 ? "~" : "") + v[0]); cuc++; pns2[j] = ""; }
                                    }
                                }
                                for (int j = 0; j < pns1.Length; j++)
                                {
                                    if (pns1[j] == "") continue;
                                    string[] v = pns1[j].Split(';');
                                    if (v[0] == tb[i, 1])
                                    {
                                        if (pcuc.IndexOf(v[1]) < 0) { pcuc += ((cuc > 0 ? "~" : "") + v[1]); cuc++; pns1[j] = ""; }
                                    }
                                    else if (v[1] == tb[i, 1])
                                    {
                                        if (pcuc.IndexOf(v[0]) < 0) { pcuc += ((cuc > 0 ? "~" : "") + v[0]); cuc++; pns1[j] = ""; }
                                    }

                                }
                                if (cuc > 0)
                                {
                                    string pcuc1 = tb[i, 0];
                                    string[] spcuc = pcuc.Split('~');
                                    for (int j = 0; j < spcuc.Length; j++)
                                    {
                                        if (spcuc[j] == v0)
                                        {
                                            p2i += (p2i.Length > 0 ? "~" : "") + pcuc1;
                                            if (pcuc1 == tb[i, 0])
                                            {
                                                tb[i, 0] = ""; tb[i, 1] = "";
                                            }
                                        }
                                        else
                                        {
                                            if (pcuc1 == tb[i, 0]) { tb[i, 0] = tb[i, 0] + ";" + spcuc[j]; tb[i, 1] = spcuc[j]; }
                                            else { tb[cn, 0] = pcuc1 + ";" + spcuc[j]; tb[cn, 1] = spcuc[j]; cn++; }
                                        }
                                    }
                                }
                                else { tb[i, 0] = ""; tb[i, 1] = ""; }
                            }
                            int ie = 0;
                            while (ie < cn)
                            {
                                if (tb[ie, 0] == "")
                                {
                                    int imie = ie + 1;
                                    while (imie < cn) { tb[imie - 1, 0] = tb[imie, 0]; tb[imie - 1, 1] = tb[imie, 1]; imie++; }
                                    cn--;
                                }
                                ie++;
                            }
                            n = cn;
                        }
                        for (int i = 0; i < pns1.Length; i++) pns1[i] = pns1i[i];
                        for (int i = 0; i < pns2.Length; i++) pns2[i] = pns2i[i];
                    }
                    else
                        b2 = false;
                }
            }
            #endregion
            // The loops traced from p1's seeds and from p2's seeds are returned as two
            // '\n'-separated parts.
            return p1i + "\n" + p2i;
            #endregion
        }
        #endregion
        
        #region p i segment
        /// <summary>
        /// Returns 1 when the point x0,y0 lies on the segment from x1,y1 to x2,y2, 2 when it is on
        /// the segment's line but outside the segment, 0 when it is off the line, and -1 when a
        /// value fails to parse. The line test requires the cross product to be below an absolute
        /// tolerance of 1e-5. For example, point 1,1 against 0,0 to 2,2 gives a cross product of
        /// 1*2-2*1=0 and x in [0,2], so the result is 1; point 3,3 gives 2.
        /// </summary>
        public int pesegment(string x0, string y0, string x1, string y1, string x2, string y2)
        {
            try
            {
                double x0d = Double.Parse(x0), y0d = Double.Parse(y0), x1d = Double.Parse(x1), y1d = Double.Parse(y1), x2d = Double.Parse(x2), y2d = Double.Parse(y2);
                if (Math.Abs((x0d - x1d) * (y2d - y1d) - (x2d - x1d) * (y0d - y1d)) < Math.Pow(10, -5))
                {
                    // A vertical segment has a single x value, so its range is checked on y;
                    // otherwise a point within tolerance but not exactly at x1 would fall outside.
                    if (x1d == x2d)
                    {
                        if (y0d >= Math.Min(y1d, y2d) && y0d <= Math.Max(y1d, y2d)) return 1; else return 2;
                    }
                    if (x0d >= Math.Min(x1d, x2d) && x0d <= Math.Max(x1d, x2d)) return 1; else return 2;
                }
                else return 0;
            }
            catch
            {
                return -1;
            }
        }
        #endregion

        #region punct segment
        /// <summary>
        /// Returns the distance from x,y to the nearest point of the segment, found by projecting
        /// onto the segment's line and clamping the projection to the endpoints. For example, point
        /// 1,1 and segment 0,0 to 2,0 give param 2/4=0.5, foot 1,0 and distance 1. Point 5,0 gives
        /// param 2.5, which is clamped to 2,0, so the distance is 3.
        /// </summary>
        public double dist_p_segment(double x, double y, double x1, double y1, double x2, double y2)
        {
            // vector punct-1 to punct-2
            double A = x - x1;
            double B = y - y1;
            double C = x2 - x1;
            double D = y2 - y1;
            
            //valoarea pct inf. a proiectiei pe dreapta prin 2
            double dot = A * C + B * D;
            double len_sq = C * C + D * D;
            double param = -1;
            // For a zero-length segment param stays -1, so the distance is measured to x1,y1.
            if (len_sq != 0)
                param = (dot / len_sq);

            double xx, yy;

            //proiectia se afla in afara segmentului dat
            if (param < 0)
            {
                xx = x1;
                yy = y1;
            }
            else if (param > 1)
            {
                xx = x2;
                yy = y2;
            }
            //proiectia se afla inauntrul segmentului dat -> a calcula proiectia punctului pe dreapta
            else
            {
                xx = x1 + param * C;
                yy = y1 + param * D;
            }

            double dx = x - xx;
            double dy = y - yy;

            return Math.Sqrt(dx * dx + dy * dy);
        }
        #endregion

        #region p v liniefranta
        /// <summary>
        /// Tests a point against an open polyline given as matching x and y arrays, one segment per
        /// consecutive pair. It returns 0 when the point is within 1e-10 of a segment, 1 when it is
        /// within distanta of any segment, 2 otherwise, and -1 on an exception. The second element
        /// of each dist_P2PP result is compared against these thresholds.
        /// </summary>
        public int pvsliniefranta(double[] punct,double[] xlf, double[] ylf, double distanta)
        {
            try
            {
                int nr = 2;
                for (int i = 0; i < xlf.Length - 1; i++)
                {
                    double[] dist = dist_P2PP(punct[0], punct[1], xlf[i], ylf[i], xlf[i + 1], ylf[i + 1]);
                    // 0 is the strongest outcome, so the scan stops there. A result of 1 does not
                    // stop it, since a later segment may still give 0.
                    if (dist[1] < Math.Pow(10, -10))
                    {
                        nr = 0;
                        break;
                    }
                    if (dist[1] < distanta)
                    {
                        nr = 1;
                    }
                }
                return nr;
            }
            catch
            {
                return -1;
            }
        }
        #endregion

        #region p v poligon simplificat
        /// <summary>
        /// Ray-crossing test along the positive x direction from the point. It returns 1 for an odd
        /// number of crossings, 2 for an even number, and -1 on an exception such as arrays of
        /// different lengths. Only edges from vertex i-1 to vertex i are tested, so the closing
        /// edge counts only if the last vertex repeats the first.
        /// </summary>
        public int pvspoligon_simplificat(double[] punct, double[] xpoligon, double[] ypoligon)
        {
            double[] x = new double[xpoligon.Length];
            double[] y = new double[ypoligon.Length];
            try
            {
                int nr = 0;
                x[0] = xpoligon[0] - punct[0];
				y[0] = ypoligon[0] - punct[1];
                // A vertex exactly at the ray's height is nudged up by 1e-10, so it counts as
                // lying above the ray. A ray passing through a vertex is then counted once,
                // through only one of its two edges.
                if (y[0] == 0)
                {
                    y[0] = y[0] + Math.Pow(10, -10);
                }
                for (int i = 1; i < xpoligon.Length; i++)
                {
                    x[i] = xpoligon[i] - punct[0];
                    y[i] = ypoligon[i] - punct[1];
                    if (y[i] == 0)
                    {
                        y[i] = y[i] + Math.Pow(10, -10);
                    }
                    if (y[i - 1] * y[i] < 0)
                    {
                        // An edge whose ends lie on opposite sides of the ray crosses it when both
                        // ends are to the right, or when the ends straddle x=0 and the edge meets
                        // y=0 at a positive x. For example, -1,-1 to 3,1 meets y=0 at -1+1*4/2=1,
                        // so it is counted.
                        if ((x[i - 1] >= 0 && x[i] >= 0) || (x[i - 1] * x[i] < 0 && (x[i - 1] - y[i - 1] * (x[i] - x[i - 1]) / (y[i] - y[i - 1])) > 0))
                            nr++;
                    }
                }
                x = null;
                y = null;
                if (nr % 2 == 0) return 2; else return 1;
            }
            catch
            {
                x = null;
                y = null;
                return -1;
            }
        }

        #endregion

        #region d poligon_punct
        /// <summary>
        /// Returns the smallest distance from the point to any segment of an open polyline (no
        /// closing segment). It returns -1 if the point is not exactly two comma parts, if there
        /// are fewer than three vertices, or if parsing throws. Distances above the starting value
        /// 1000000 are never returned.
        /// </summary>
        public double distanta_punct_liniefranta(string punct, string liniefranta)
        {
            try
            {
                string[] p = punct.Split(',');
                if (p.Length != 2) return -1;
                string[] plf = liniefranta.Split(';');
                if (plf.Length < 3) return -1;
                double dist = 1000000;
                for (int i = 1; i < plf.Length; i++)
                {
                    string[] p1 = plf[i - 1].Split(',');
                    string[] p2 = plf[i].Split(',');
                    dist = Math.Min(dist, dist_P2PP(Double.Parse(p[0]), Double.Parse(p[1]), Double.Parse(p1[0]), Double.Parse(p1[1]), Double.Parse(p2[0]), Double.Parse(p2[1]))[1]);
                }
                return dist;
            }
            catch
            {
                return -1;
            }
        }
        #endregion

        #region d zona punct
        /// <summary>
        /// Returns 0 when the point is inside the closed polygon or within 0.1 of one of its edges.
        /// Otherwise it returns the smallest distance to an edge, and -1 on malformed input or a
        /// parse failure. The crossing count uses the same rule as pvspoligon.
        /// </summary>
        public double distanta_punct_zona(string punct, string zona)
        {
			
            try
            {
                string[] p = punct.Split(',');
                if (p.Length != 2) return -1;
                string[] pz = zona.Split(';');
                if (pz.Length < 3) return -1;
                int nri = 0;
                double dist = 1000000,xi=0;
				for(int i = 1; i <= pz.Length; i++)
                {
                    string[] p1 = pz[i - 1].Split(',');
                    string[] p2 = pz[i % pz.Length].Split(',');
					dist = Math.Min(dist, dist_P2PP(Double.Parse(p[0]), Double.Parse(p[1]), Double.Parse(p1[0]), Double.Parse(p1[1]), Double.Parse(p2[0]), Double.Parse(p2[1]))[1]);
					// The method returns 0 as soon as the running minimum drops below 0.1, without
					// scanning the remaining edges.
					if(dist<0.1) return 0;
					if(Double.Parse(p[1])>Math.Min(Double.Parse(p1[1]), Double.Parse(p2[1])))
					{
						if(Double.Parse(p[1])<=Math.Max(Double.Parse(p1[1]), Double.Parse(p2[1])))
						{
							if(Double.Parse(p[0])<=Math.Max(Double.Parse(p1[0]), Double.Parse(p2[0])))
							{
								if(p1[1]!=p2[1])
								{
									xi=(Double.Parse(p[1])-Double.Parse(p1[1]))*(Double.Parse(p2[0])-Double.Parse(p1[0]))/(Double.Parse(p2[1])-Double.Parse(p1[1]))+Double.Parse(p1[0]);
									if(p1[0]==p2[0] || Double.Parse(p[0])<=xi)
									{
										nri+= 1;
									}
								}
							}
							
						}
						
					}
                }
				// An even count means the point is outside, so the distance found is returned.
				if(nri%2==0) return dist;
				return 0;
            }
            catch
            {
                return -1;
            }
		}
		#endregion

		#region punct in poligon
		/// <summary>
		/// Returns 0 when the point lies on an edge, 1 when it is inside, 2 when it is outside, and
		/// -1 on malformed input or a parse failure. For example, square 0,0;4,0;4,4;0,4 with point
		/// 1,1: only edge 4,0 to 4,4 passes all the tests, so nri=1, the count is odd and the
		/// result is 1.
		/// </summary>
		public int pvspoligon(string punct, string poligon)
        {
            try
            {
                string[] p = punct.Split(',');
                if (p.Length != 2) return -1;
                string[] pz = poligon.Split(';');
                if (pz.Length < 3) return -1;
                int nri = 0;
                double xi = 0;
                for (int i = 1; i <= pz.Length; i++)
                {
                    string[] p1 = pz[i - 1].Split(',');
                    string[] p2 = pz[i % pz.Length].Split(',');
                    // Each edge is checked for containing the point before that edge's crossing
                    // test, so a point on an edge returns 0 at the first edge that contains it.
                    if(pesegment(p[0],p[1],p1[0],p1[1],p2[0],p2[1])==1) return 0;
                    // The point's y must lie in the half-open range (min,max] of the edge's y
                    // values. A vertex shared by two edges is then counted for only one of them.
                    if (Double.Parse(p[1]) > Math.Min(Double.Parse(p1[1]), Double.Parse(p2[1])))
                    {
                        if (Double.Parse(p[1]) <= Math.Max(Double.Parse(p1[1]), Double.Parse(p2[1])))
                        {
                            if (Double.Parse(p[0]) <= Math.Max(Double.Parse(p1[0]), Double.Parse(p2[0])))
                            {
                                // Edges whose y texts are equal are skipped. They are horizontal,
                                // run along the ray rather than across it, and would make the
                                // division zero.
                                if (p1[1] != p2[1])
                                {
                                    xi = (Double.Parse(p[1]) - Double.Parse(p1[1])) * (Double.Parse(p2[0]) - Double.Parse(p1[0])) / (Double.Parse(p2[1]) - Double.Parse(p1[1])) + Double.Parse(p1[0]);
                                    // xi is the x where the edge reaches the point's height. A
                                    // vertical edge, detected by textually equal x values, counts
                                    // without using xi, because the test above already placed the
                                    // point at or left of it.
                                    if (p1[0] == p2[0] || Double.Parse(p[0]) <= xi)
                                    {
                                        nri += 1;
                                    }
                                }
                            }

                        }

                    }
                }
                if (nri % 2 == 0) return 2;
                return 1;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// An alternative inside test that counts the polygon's edges crossed by the segment from
        /// the point to its farthest vertex. It returns 0 on an edge, 1 inside, 2 outside, and -1
        /// for malformed input, a vertex without exactly two parts, or a parse failure.
        /// </summary>
        public int pvspoligon2(string punct, string poligon)
        {
            try
            {
                string[] p = punct.Split(',');
                if (p.Length != 2) return -1;
                string[] pz = poligon.Split(';');
                if (pz.Length < 3) return -1;
                int nri = 0;
                double lmax = 0;
                //gasim cel mai departat varf
                for (int i = 1; i <= pz.Length; i++)
                {
                    string[] p1 = pz[i - 1].Split(',');
                    string[] p2 = pz[i % pz.Length].Split(',');
                    if (p1.Length != 2) return -1;
                    // Every edge is checked for containing the point before the search finishes,
                    // so a boundary point returns 0 at the first edge that contains it.
                    if (pesegment(p[0], p[1], p1[0], p1[1], p2[0], p2[1]) == 1) return 0;
                    if (Math.Sqrt(Math.Pow(Double.Parse(p[0]) - Double.Parse(p1[0]), 2) + Math.Pow(Double.Parse(p[1]) - Double.Parse(p1[1]), 2)) > lmax)
                    {
                        nri = i - 1;
                        lmax = Math.Sqrt(Math.Pow(Double.Parse(p[0]) - Double.Parse(p1[0]), 2) + Math.Pow(Double.Parse(p[1]) - Double.Parse(p1[1]), 2));
                    }
                }

                int contint = 0;
                //construim segmentul p->varful cel mai departat
                for (int i = 1; i <= pz.Length; i++)
                {
                    string[] p1 = pz[i - 1].Split(',');
                    string[] p2 = pz[i % pz.Length].Split(',');
                    string[] p3 = pz[nri].Split(',');
                    // The segment from the point to vertex pz[nri] is tested against each edge. A
                    // result of "1" with both positions in [0,1] adds one crossing, and "9" adds
                    // two.
                    string[] intsec = isintersect2(new string[] { p[0], p[1], p3[0], p3[1], p1[0], p1[1], p2[0], p2[1] });
                    if (intsec[0] == "1" && Double.Parse(intsec[3]) >= 0 && Double.Parse(intsec[3]) <= 1 && Double.Parse(intsec[4]) >= 0 && Double.Parse(intsec[4]) <= 1) contint++;
                    else if (intsec[0] == "9") contint += 2;
                }
                // After the count is lowered by one, an odd remainder gives 1 (inside) and an even
                // one gives 2. The two added for an overlap never change the parity.
                contint--;
                if (contint % 2 == 1) { return 1; }
                return 2;
            }
            catch
            {
                return -1;
            }
        }
        #endregion

        #region 2 dr CURENTE
        /// <summary>
        /// For the general case with two non-degenerate segments, a code "1" result carries the
        /// crossing point and the positions ua and ub along each segment; these lie in [0,1] only
        /// when the crossing is within that segment. For example, 0,0 to 2,2 against 0,2 to 2,0
        /// gives m=-8 and mua=mub=-4, so ua=ub=0.5 and the crossing is 1,1. Numbers are written
        /// with ToString, which uses the current culture as Double.Parse does.
        /// </summary>
        public string[] isintersect1(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4)
        {
            string[] res = { "0", "0", "0", "0", "0" };
            //res[0] - returncode
            //rc= 0 dr paralele
            //rc= 1 intersectie
            //rc= 2 dr coincid fara suprapunere
            //rc= 3 p1=p2=p3=p4
            //rc= 4 p1=p2;p3=p4;p1!=p3
            //rc= 5 p3=p4 pe segmentul p1-p2
            //rc= 6 p3=p4 in afara segmentului p1-p2
            //rc= 7 p1=p2 pe segmentul p3-p4
            //rc= 8 p1=p2 in afara segmentului p3-p4
            //rc= 9 segmente suprapuse
            //res[1] - intersectiaX
            //res[2] - intersectiaY
            //res[3] si res[4] - pozitie secante
            if (Math.Pow(x1 - x2, 2) + Math.Pow(y1 - y2, 2) == 0)
            {
                // The first segment is a single point. The branches below compare it with the
                // second segment, which may also be a single point, using exact floating equality.
                if (Math.Pow(x3 - x4, 2) + Math.Pow(y3 - y4, 2) == 0)
                {
                    if (x1 == x3 && y1 == y3)
                    {
                        res[0] = "3";
                        res[1] = x1.ToString();
                        res[2] = y1.ToString();
                    }
                    else
                    {
                        res[0] = "4";
                    }
                }
                else
                {
                    // A vertical or horizontal second segment is tested by its coordinate range.
                    // Otherwise the point must have equal ratios along x and y, and that ratio
                    // must lie in [0,1]: 0 is at p4 and 1 is at p3.
                    if (x3 == x4)
                    {
                        if (x1 == x3 && y1 >= Math.Min(y3, y4) && y1 <= Math.Max(y3, y4))
                        {
                            res[0] = "7";
                            res[1] = x1.ToString();
                            res[2] = y1.ToString();
                        }
                        else
                        {
                            res[0] = "8";
                        }
                    }
                    else if (y3 == y4)
                    {
                        if (y1 == y3 && x1 >= Math.Min(x3, x4) && x1 <= Math.Max(x3, x4))
                        {
                            res[0] = "7";
                            res[1] = x1.ToString();
                            res[2] = y1.ToString();
                        }
                        else
                        {
                            res[0] = "8";
                        }
                    }
                    else
                    {
                        //toate celelalte cazuri
                        if ((x1 - x4) / (x3 - x4) == (y1 - y4) / (y3 - y4) && (x1 - x4) / (x3 - x4) >= 0 && (x1 - x4) / (x3 - x4) <= 1)
                        {
                            res[0] = "7";
                            res[1] = x1.ToString();
                            res[2] = y1.ToString();
                        }
                        else
                        {
                            res[0] = "8";
                        }
                    }
                }
            }
            else
            {
                // Mirror case: the second segment is a single point and is tested against the
                // first segment in the same way, giving codes 5 or 6.
                if (Math.Pow(x3 - x4, 2) + Math.Pow(y3 - y4, 2) == 0)
                {
                    if (x1 == x2)
                    {
                        if (x3 == x1 && y3 >= Math.Min(y1, y2) && y3 <= Math.Max(y1, y2))
                        {
                            res[0] = "5";
                            res[1] = x3.ToString();
                            res[2] = y3.ToString();
                        }
                        else
                        {
                            res[0] = "6";
                        }
                    }
                    else if (y1 == y2)
                    {
                        if (y3 == y1 && x3 >= Math.Min(x1, x2) && x3 <= Math.Max(x1, x2))
                        {
                            res[0] = "5";
                            res[1] = x3.ToString();
                            res[2] = y3.ToString();
                        }
                        else
                        {
                            res[0] = "6";
                        }
                    }
                    else
                    {
                        //orice caz
                        if ((x3 - x2) / (x1 - x2) == (y3 - y2) / (y1 - y2) && (x3 - x2) / (x1 - x2) >= 0 && (x3 - x2) / (x1 - x2) <= 1)
                        {
                            res[0] = "5";
                            res[1] = x3.ToString();
                            res[2] = y3.ToString();
                        }
                        else
                        {
                            res[0] = "6";
                        }
                    }

                }
                else
                {
                    // m is the cross product of the two direction vectors. mua/m is the position
                    // along p1 to p2 and mub/m the position along p3 to p4.
                    double m = (y4 - y3) * (x2 - x1) - (x4 - x3) * (y2 - y1);
                    double mua = (x4 - x3) * (y1 - y3) - (y4 - y3) * (x1 - x3);
                    double mub = (x2 - x1) * (y1 - y3) - (y2 - y1) * (x1 - x3);
                    // When m is 0 the segments are parallel. res[0] stays "0" unless both
                    // numerators are also 0, which means the segments lie on one line.
                    if (m == 0)
                    {
                        if (mua == 0 && mub == 0)
                        {
                            // On a shared line, overlap is judged on x alone. res[1] and res[2]
                            // hold the overlap's left end, which is the larger of the two left x
                            // values with the y of the segment that owns it. res[3] and res[4]
                            // hold its right end, the smaller of the two right x values. With no x
                            // overlap the code is "2".
                            if (Math.Max(Math.Min(x1, x2), Math.Min(x3, x4)) <= Math.Min(Math.Max(x1, x2), Math.Max(x3, x4)))
                            {
                                res[0] = "9";
                                res[1] = Math.Max(Math.Min(x1, x2), Math.Min(x3, x4)).ToString();
                                res[2] = (x1 >= x2 ? (x3 >= x4 ? (x2 <= x4 ? y4 : y2) : (x2 <= x3 ? y3 : y2)) : (x3 >= x4 ? (x1 <= x4 ? y4 : y1) : (x1 <= x3 ? y3 : y1))).ToString();
                                res[3] = Math.Min(Math.Max(x1, x2), Math.Max(x3, x4)).ToString();
                                res[4] = (x1 >= x2 ? (x3 >= x4 ? (x1 <= x3 ? y1 : y3) : (x4 <= x1 ? y4 : y1)) : (x3 >= x4 ? (x2 <= x3 ? y2 : y3) : (x2 <= x4 ? y2 : y4))).ToString();

                            }
                            else
                            {
                                res[0] = "2";
                            }
                        }
                    }
                    else
                    {
                        res[0] = "1";
                        // The crossing point is p1 + ua*(p2-p1). The positions are returned too,
                        // so the caller can decide whether the crossing is within each segment.
                        res[1] = (x1 + mua / m * (x2 - x1)).ToString();
                        res[2] = (y1 + mua / m * (y2 - y1)).ToString();
                        res[3] = (mua / m).ToString();
                        res[4] = (mub / m).ToString();
                    }
                }
            }
            return res;
        }
        #endregion
    }
}
