/*
 * Three click handlers on the Consum form build vehicle reports from local text files, a
 * downloaded tank value and helper calls on parinte, all bounded by the dela/panala date pickers
 * and the cars checked in carlist. The first walks each checked car's refuel receipts in date
 * order and alternates refuel steps with consumption segments from parinte.supra_consum to build a
 * tank-level curve. It stores qualifying full-to-full intervals in the estimcons list and file,
 * opens one chart per car and finally writes one HTML report. The second plots a single car's day
 * log with a rate column derived from consecutive lines. The third tabulates engine on/off
 * activity per car into an HTML page.
 */
namespace SELNODEX
{
    using System;
    using System.Windows.Forms;
    using System.IO;
    using System.Net;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Web;
    using System.Xml;
    using System.Collections;       using System.Text.RegularExpressions;       using System.Xml.XPath;
    using System.Security.Cryptography;
 using System.Reflection;
    using Joaqs.UI;
    using GlacialComponents.Controls;
    
    public partial class Consum : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the refuel-versus-consumption report. Each car's chart is opened with ShowDialog,
        /// so the next car is processed only after that window closes. The HTML page is written and
        /// shown once, after all cars are done.
        /// </summary>
        private void xpButton29_Click(System.Object sender, System.EventArgs e)
        {
            if (dela.Value>panala.Value) {MessageBox.Show("Data finala nu poate fi anterioara datei initiale"); return;}
            string htmldata="";
            // refer is the tank level that full-tank receipts are anchored to, and 50 is the
            // starting value. It is declared outside the car loop, so a value parsed for an
            // earlier car stays in effect for a later car whose downloaded text does not parse.
            double alim=0,alimt=0,refer=50;
            WebClient wct1=new WebClient();
            for (int j1=0;j1<carlist.CheckedItems.Count;j1++)
            {
                // Every car's download overwrites the same temp file, which gtext then reads as
                // plain text. The temp folder under the working directory must already exist.
                wct1.DownloadFile("http://www.fleet-tracking.example/demo/rezervor_masina.php?car="+carlist.CheckedItems[j1].SubItems[0].Text,System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"temp"+Path.DirectorySeparatorChar.ToString()+"rezervor.txt");
                gtext.LoadFile(System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"temp"+Path.DirectorySeparatorChar.ToString()+"rezervor.txt",RichTextBoxStreamType.PlainText);
                string[] toker;
                // The text is accepted only when it is longer than three characters and wrapped in
                // parentheses.
                if ((gtext.Text.Length>3)&&(gtext.Text.Substring(0,1)=="(")&&(gtext.Text.Substring(gtext.Text.Length-1)==")"))
                {
                    toker=gtext.Text.Substring(1,gtext.Text.Length-2).Split(new char[]{Convert.ToChar(126)});
                    // The else binds to the inner if, so the second field is used only when the
                    // first is empty. For example, "(60~)" gives refer 60 and "(~55)" gives refer
                    // 55.
                    if (toker.Length==2) if (toker[0].Length>0) refer=double.Parse(toker[0]); else if (toker[1].Length>0) refer=double.Parse(toker[1]);
                }
                string result="";
                // The per-car totals are reset here: alim is the litres refuelled and alimt is the
                // litres consumed.
                alim=0;alimt=0;
                System.IO.StreamReader file1 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"bonuri.txt");
                string str1;
                while ((str1=file1.ReadLine())!=null)
                {
                    string[] tok1=str1.Split(new char[]{Convert.ToChar(9)});
                    // A receipt line counts only if it has exactly seven tab-separated fields.
                    // Field 1 must match the car after hyphens are removed and case is ignored,
                    // field 2 (the quantity) must not be "-", and field 0 must fall after the
                    // start and at or before the end.
                    if ((tok1.Length==7)&&(tok1[1].Replace("-","").ToLower()==carlist.CheckedItems[j1].SubItems[0].Text.Replace("-","").ToLower())&&(tok1[2] != "-")&&
                        (parinte.StringMySQLToDateTime(tok1[0])>dela.Value)&&(parinte.StringMySQLToDateTime(tok1[0])<=panala.Value))
                    {
                        // Each matching receipt is kept as "date, quantity, full flag" (fields 0,
                        // 2 and 5), with receipts joined by newlines.
                        result+=(result.Length>0?"\n":"")+tok1[0]+"\t"+tok1[2]+"\t"+tok1[5];
                    }
                }
                file1.Close();
                string[,] date = null,consum=null;
                double[,] rez = null;
                double[] supra = null,refx = null;
                int ncons=-1;
                double lref=0;
                double[] ltok;
                if (result.Length>0)
                {
                    string[] tok2=result.Split(new char[]{Convert.ToChar(10)});
                    result=null;
                    string[,] curs = new string[tok2.Length,3];
                    string[] tok3;
                    for (int j3=0;j3<tok2.Length;j3++)
                    {
                        tok3=tok2[j3].Split(new char[]{Convert.ToChar(9)});
                        curs[j3,0]=tok3[0];
                        curs[j3,1]=tok3[1];
                        curs[j3,2]=tok3[2];
                        tok3=null;
                    }
                    tok2=null;
                    lref = 0;
                    string[] temp = new string[3];
                    // Exchange sort of the receipt rows by parsed date, ascending. All three
                    // columns are swapped together so each row stays intact.
                    for (int j4=0;j4<curs.GetLength(0)-1;j4++)
                    {
                        for(int j5=j4+1;j5<curs.GetLength(0);j5++)
                        {
                            if (parinte.StringMySQLToDateTime(curs[j4,0])>parinte.StringMySQLToDateTime(curs[j5,0]))
                            {
                                temp[0] = curs[j4,0];
                                temp[1] = curs[j4,1];
                                temp[2] = curs[j4,2];
                                curs[j4,0] = curs[j5,0];
                                curs[j4,1] = curs[j5,1];
                                curs[j4,2] = curs[j5,2];
                                curs[j5,0] = temp[0];
                                curs[j5,1] = temp[1];
                                curs[j5,2] = temp[2];
                            }
                        }
                    }
                    // date gets n+2 rows: row 0 is the report start, rows 1..n are the sorted
                    // receipts and the last row is the report end. rez row 0 holds seconds since
                    // the start and row 1 holds litres, with 2n+2 points. For n=2, column 0 is the
                    // start, columns 1, 3 and 5 end the three consumption segments, and columns 2
                    // and 4 are the points just after each refuel.
                    date=new string[curs.GetLength(0)+2,3];
                    rez=new double[2,2*curs.GetLength(0)+2];
                    // supra holds one consumption value per segment (n+1 of them). refx holds one
                    // overfill value per receipt.
                    supra=new double[curs.GetLength(0)+1];
                    refx=new double[curs.GetLength(0)];
                    rez[0,0]=0;
                    // The curve starts at the reference level at time zero.
                    rez[1,0]=refer;
                    date[0,0]=parinte.DateTimeToStringMySQL(dela.Value);
                    date[0,1]="-";
                    date[0,2]="-";
                    date[date.GetLength(0)-1,0]=parinte.DateTimeToStringMySQL(panala.Value);
                    date[date.GetLength(0)-1,1]="-";
                    date[date.GetLength(0)-1,2]="-";
                    for (int j2=0;j2<curs.GetLength(0);j2++)
                    {
                        date[j2+1,0]=curs[j2,0];
                        date[j2+1,1]=curs[j2,1];
                        date[j2+1,2]=curs[j2,2];
                    }
                    date[curs.GetLength(0)+1,0]=parinte.DateTimeToStringMySQL(panala.Value);
                    date[curs.GetLength(0)+1,1]="-";
                    date[curs.GetLength(0)+1,2]="-";
                }
                else
                {
                    // With no receipts there is a single consumption segment from start to end, so
                    // rez has only two points and refx stays null.
                    date=new string[2,3];
                    rez=new double[2,2];
                    rez[0,0]=0;
                    rez[1,0]=refer;
                    date[0,0]=parinte.DateTimeToStringMySQL(dela.Value);
                    date[0,1]="-";
                    date[0,2]="-";
                    date[1,0]=parinte.DateTimeToStringMySQL(panala.Value);
                    date[1,1]="-";
                    date[1,2]="-";
                    supra=new double[1];
                }
                // Per-car heading and table header. Blue headings label the consumption rows and
                // red headings label the refuel rows.
                htmldata+="<b>"+carlist.CheckedItems[j1].SubItems[0].Text+"</b>"+"<br>"+
                    "<table border='1'>"+"<tr>"+"<th><b>TIP</b></th><th><b><font color='blue'>De la</font>/<font color='red'>moment</font></b></th><th><b><font color='blue'>Pana la</font>/<font color='red'>cantitate(L)</font></b></th><th><b><font color='blue'>Consum</font>/<font color='red'>Plin?</font></b></th><th>In rezervor(L)</th><th>SupraAlimentare(L)</th></tr>";
                // First segment, from the start to date row 1, which is the first receipt or the
                // end. Element 6 of the returned array is used as litres consumed: it is
                // subtracted from the level and added to alimt.
                ltok=parinte.supra_consum(carlist.CheckedItems[j1].SubItems[0].Text,date[0,0],date[1,0]);
                supra[0]=Math.Round(ltok[6],2);
                // Elapsed time is measured in whole seconds from date row 0.
                rez[0,1]=Math.Round(parinte.StringMySQLToDateTime(date[1,0]).Subtract(parinte.StringMySQLToDateTime(date[0,0])).TotalSeconds,0);
                rez[1,1]=refer-ltok[6];alimt=ltok[6];
                for (int j2=1;j2<date.GetLength(0)-1;j2++)
                {
                    // A refuel is drawn as a vertical step: it keeps the previous time and raises
                    // the level by the receipt quantity.
                    rez[0,2*j2]=rez[0,2*j2-1];
                    rez[1,2*j2]=rez[1,2*j2-1]+double.Parse(date[j2,1]);
                    alim+=double.Parse(date[j2,1]);
                    
                    ltok=parinte.supra_consum(carlist.CheckedItems[j1].SubItems[0].Text,date[j2,0],date[j2+1,0]);
                    supra[j2]=Math.Round(ltok[6],2);
                    // The interval to the next row is recorded as a consumption estimate only when
                    // both receipts are marked full ("1") and the returned array has more than 15
                    // elements. It must also have element 2 below 300, element 7 equal to 0 and
                    // element 0 above 3600. For example, flags "1"/"1" with values 120, 0 and 7200
                    // qualify.
                    if ((date[j2,2]=="1")&&(date[j2+1,2]=="1")&&(ltok.Length>15)&&(ltok[2]<300)&&(ltok[7]==0)&&(ltok[0]>3600))
                    {
                        bool tbnu=true;
                        // Duplicate check: an identical row for the same car, the same elements
                        // 11–15 (as strings) and the same closing-receipt quantity blocks
                        // re-adding the estimate when the report is run again.
                        for (int j4=0;j4<estimcons.Items.Count;j4++) 
                        {
                            if ((estimcons.Items[j4].SubItems[0].Text==carlist.CheckedItems[j1].SubItems[0].Text)&&
                                    (estimcons.Items[j4].SubItems[1].Text==ltok[11].ToString())&&
                                    (estimcons.Items[j4].SubItems[2].Text==ltok[12].ToString())&&
                                    (estimcons.Items[j4].SubItems[3].Text==ltok[13].ToString())&&
                                    (estimcons.Items[j4].SubItems[4].Text==ltok[14].ToString())&&
                                    (estimcons.Items[j4].SubItems[5].Text==ltok[15].ToString())&&
                                    (estimcons.Items[j4].SubItems[6].Text==date[j2+1,1]))
                            {
                                tbnu=false;
                                break;
                            }
                        }
                        if (tbnu)
                        {
                            estimcons.Items.Add(new ListViewItem(new string[]{carlist.CheckedItems[j1].SubItems[0].Text,ltok[11].ToString(),ltok[12].ToString(),ltok[13].ToString(),ltok[14].ToString(),ltok[15].ToString(),date[j2+1,1]}));
                            // When a row is added, the whole list is rewritten to estimcons.txt as
                            // seven tab-separated columns, replacing the previous file contents.
                            using (StreamWriter sw = System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"estimcons.txt"))
                            {
                                for (int j4=0;j4<estimcons.Items.Count;j4++) 
                                {
                                    sw.WriteLine(estimcons.Items[j4].SubItems[0].Text+"\t"+
                                                 estimcons.Items[j4].SubItems[1].Text+"\t"+
                                                 estimcons.Items[j4].SubItems[2].Text+"\t"+
                                                 estimcons.Items[j4].SubItems[3].Text+"\t"+
                                                 estimcons.Items[j4].SubItems[4].Text+"\t"+
                                                 estimcons.Items[j4].SubItems[5].Text+"\t"+
                                                 estimcons.Items[j4].SubItems[6].Text);
                                    sw.Flush();
                                }
                                sw.Close();
                                sw.Dispose();
                            }
                        }
                    }
                    
                    // The time of each consumption endpoint is measured from the report start, not
                    // from the previous receipt.
                    rez[0,2*j2+1]=Math.Round(parinte.StringMySQLToDateTime(date[j2+1,0]).Subtract(parinte.StringMySQLToDateTime(date[0,0])).TotalSeconds,0);
                    rez[1,2*j2+1]=rez[1,2*j2]-ltok[6];alimt+=ltok[6];
                }
                // This second pass anchors the curve to full-tank receipts. The first full receipt
                // shifts every point, including earlier ones, by refer minus its level. For
                // example, with refer 60 and a computed level of 45, the whole curve rises by 15.
                for (int j2=1;j2<date.GetLength(0)-1;j2++)
                {
                    refx[j2-1]=0;
                    if (date[j2,2]=="1")
                    {
                        if (ncons==-1)
                        {
                            lref=refer-rez[1,2*j2];
                            for (int j4=0;j4<rez.GetLength(1);j4++)
                            {
                                rez[1,j4]=rez[1,j4]+lref;
                            }
                            ncons=j2;
                        }
                        else
                        {
                            // Later full receipts record how far their computed level exceeds
                            // refer as the overfill. The point is then clamped to refer and only
                            // the points after it are shifted. For example, a level of 70 gives an
                            // overfill of 10, the point becomes 60, and later points drop by 10.
                            refx[j2-1]=rez[1,2*j2]-refer;
                            lref=refer-rez[1,2*j2];
                            rez[1,2*j2]=refer;
                            for (int j4=2*j2+1;j4<rez.GetLength(1);j4++)
                            {
                                rez[1,j4]=rez[1,j4]+lref;
                            }
                        }
                    }
                }
                // The first consumption row has five cells, with no overfill column.
                htmldata+="<tr><td><font color='blue'>Consum</font></td><td><font color='blue'>"+date[0,0]+"</font></td><td><font color='blue'>"+date[1,0]+"</font></td><td><font color='blue'>"+
                    supra[0].ToString()+"</font></td><td><font color='blue'>"+rez[1,1].ToString()+"</font></td></tr>";
                // Each receipt yields a red refuel row (time, quantity, full flag, level after
                // refuel, overfill) followed by a blue consumption row up to the next date row.
                for (int j2=1;j2<date.GetLength(0)-1;j2++)
                {
                    htmldata+="<tr><td><font color='red'>Alimentare</font></td><td><font color='red'>"+date[j2,0]+"</font></td><td><font color='red'>"+date[j2,1]+"</font></td><td><font color='red'>"+
                        (date[j2,2]=="1"?"Plin":"-")+"</font></td><td><font color='red'>"+rez[1,2*j2].ToString()+"</font></td><td><font color='red'>"+refx[j2-1].ToString()+"</font></td></tr>";
                    htmldata+="<tr><td><font color='blue'>Consum</font></td><td><font color='blue'>"+date[j2,0]+"</font></td><td><font color='blue'>"+date[j2+1,0]+"</font></td><td><font color='blue'>"+
                        supra[j2].ToString()+"</font></td><td><font color='blue'>"+rez[1,2*j2+1].ToString()+"</font></td><td><font color='blue'>-</font></td></tr>";
                }
                // The totals are the sum of receipt quantities and the sum of the segment
                // consumption values, before any anchoring shift.
                htmldata+="</table>"+"<font color='red'>Total alimentari: "+alim.ToString()+" litri</font>"+"<br>"+"<font color='blue'>Total consum: "+alimt.ToString()+"</font>"+"<br><br>";
                // The chart gets its own copy of both rez rows, with minmax preset to ±1000000.
                // sursa "rezervor" selects the tank chart, referential carries refer and
                // start_time carries the report start.
                desen d1 = new desen();
                d1.datedesen = new double[2,rez.GetLength(1)];
                for (int j5=0;j5<rez.GetLength(1);j5++)
                {
                    d1.datedesen[0,j5]=rez[0,j5];
                    d1.datedesen[1,j5]=rez[1,j5];
                }
                d1.minmax = new double[,]{{1000000,1000000},{-1000000,-1000000}};
                d1.sursa="rezervor";
                d1.referential=refer;
                d1.start_time=date[0,0];
                // The single legend entry is for the tank level series.
                GLItem glitem = new GLItem();
                GLSubItem glsubitem = new GLSubItem();
                glitem.BackColor = System.Drawing.Color.White;
                glitem.ForeColor = System.Drawing.Color.Green;
                glitem.RowBorderColor = System.Drawing.Color.Black;
                glitem.RowBorderSize = 0;glsubitem.BackColor = System.Drawing.Color.Empty;
                glsubitem.Checked = false;
                glsubitem.ForceText = false;
                glsubitem.ForeColor = System.Drawing.Color.Green;
                glsubitem.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
                glsubitem.ImageIndex = -1;
                glsubitem.Text = "Nivel rezervor";
                glsubitem.Checked = true;
                glitem.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[] {glsubitem});
                glitem.Text = "Nivel rezervor";
                d1.legenda.Items.AddRange(new GlacialComponents.Controls.GLItem[]{glitem});
                d1.ShowDialog();
            }
            wct1.Dispose();
            // The report is written only after the car loop, so it holds the tables of all checked
            // cars in order.
            using (StreamWriter sw = System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"temp"+Path.DirectorySeparatorChar.ToString()+"CONSAL.html"))
            {
                sw.Write("<html></body>"+setpagelang("Alimentari vs. Consum estimate in perioada",index_limbaj)+" "+parinte.DateTimeToStringMySQL(dela.Value)+"<->"+parinte.DateTimeToStringMySQL(panala.Value)+"<br><br>"+htmldata+"</body></html>");
                sw.Flush();
                sw.Close();
            }
            Form_ie fie1 = new Form_ie(parinte);
            // Loads the local HTML file by its absolute path. The input controls are hidden so
            // that Form_ie is used only to display the page.
            fie1.webView21.Source = new Uri(System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"temp"+Path.DirectorySeparatorChar.ToString()+"CONSAL.html");
            fie1.button1.Visible = false;
            fie1.inputTextBox1.Visible = false;
            fie1.inputTextBox2.Visible = false;
            fie1.nms.Visible = false;
            fie1.xpButton1.Visible = false;
            fie1.Show();
        }
        /// <summary>
        /// Plots one day of a single car's log. It proceeds only when exactly one car is checked.
        /// </summary>
        private void xpButton23_Click(System.Object sender, System.EventArgs e)
        {
            if (carlist.CheckedItems.Count!=1) {MessageBox.Show("Nu ati bifat nici o masina in lista din dreapta"); return;}
            double t1=-1,v0=-1;
            string toata="";
            // The path is date/year/month/day/plate.txt, taken from dela only. Month and day are
            // unpadded numbers (month 3 gives "3"), and the plate is lowercased with hyphens
            // removed. A missing file ends the handler silently.
            string fisier=System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"date"+Path.DirectorySeparatorChar.ToString()+dela.Value.Year.ToString()+Path.DirectorySeparatorChar.ToString()+dela.Value.Month.ToString()+Path.DirectorySeparatorChar.ToString()+dela.Value.Day.ToString()+Path.DirectorySeparatorChar.ToString()+carlist.CheckedItems[0].SubItems[0].Text.Replace("-","").ToLower()+".txt";
            if (!System.IO.File.Exists(fisier)) return;
            System.IO.StreamReader file1 = System.IO.File.OpenText(fisier);
            string str1;
            while ((str1=file1.ReadLine())!=null)
            {
                string[] tok1=str1.Split(new char[]{Convert.ToChar(9)});
                // The first line that parses sets the baseline time and value and is emitted with
                // rate 0. Lines that fail to parse are skipped until one succeeds.
                if (t1==-1)
                {
                    try
                    {
                        t1=parinte.TimeToSeconds(tok1[1]);
                        v0=double.Parse(tok1[4]);
                        toata=parinte.TimeToSeconds(tok1[1]).ToString()+","+tok1[4]+",0";
                    }
                    catch
                    {}
                }
                else
                {
                    try
                    {
                        // Each later line emits "seconds,value,rate", where rate = (value −
                        // previous value) / (seconds − previous seconds). For example, a previous
                        // point (100, 20) and a line (110, 30) give a rate of 1. The baseline
                        // advances only when the whole line parses, so a failing line is skipped
                        // without moving it.
                        toata+=";"+parinte.TimeToSeconds(tok1[1]).ToString(System.Globalization.CultureInfo.InvariantCulture)+","+tok1[4]+","+((double.Parse(tok1[4])-v0)/(parinte.TimeToSeconds(tok1[1])-t1)).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        t1=parinte.TimeToSeconds(tok1[1]);
                        v0=double.Parse(tok1[4]);
                    }
                    catch
                    {}
                }
            }
            file1.Close();
            // The ';'-joined triples become three chart rows: time, value and rate.
            string[] a1 = toata.Split(new char[]{';',}, StringSplitOptions.RemoveEmptyEntries);
            if (a1.Length==0) return;
            desen d1 = new desen();
            d1.datedesen = new double[3,a1.Length];
            d1.minmax = new double[,]{{1000000,1000000,1000000},{-1000000,-1000000,-1000000}};
            for (int j1=0;j1<a1.Length;j1++)
            {
                string[] a2 = a1[j1].Split(new char[]{','});
                d1.datedesen[0,j1]=double.Parse(a2[0],System.Globalization.CultureInfo.InvariantCulture);
                d1.datedesen[1,j1]=double.Parse(a2[1],System.Globalization.CultureInfo.InvariantCulture);
                d1.datedesen[2,j1]=double.Parse(a2[2],System.Globalization.CultureInfo.InvariantCulture);
            }
            d1.sursa="diagrama";
            // Adds two legend entries, one for each series plotted after the time row.
            GLItem glitem = new GLItem();
            GLSubItem glsubitem = new GLSubItem();
            glitem.BackColor = System.Drawing.Color.White;
            glitem.ForeColor = System.Drawing.Color.Green;
            glitem.RowBorderColor = System.Drawing.Color.Black;
            glitem.RowBorderSize = 0;glsubitem.BackColor = System.Drawing.Color.Empty;
            glsubitem.Checked = false;
            glsubitem.ForceText = false;
            glsubitem.ForeColor = System.Drawing.Color.Green;
            glsubitem.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            glsubitem.ImageIndex = -1;
            glsubitem.Text = "Viteza";
            glsubitem.Checked = true;
            glitem.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[] {glsubitem});
            glitem.Text = "Viteza";
            d1.legenda.Items.AddRange(new GlacialComponents.Controls.GLItem[]{glitem});
            glitem = new GLItem();
            glsubitem = new GLSubItem();
            glitem.BackColor = System.Drawing.Color.White;
            glitem.ForeColor = System.Drawing.Color.Blue;
            glitem.RowBorderColor = System.Drawing.Color.Black;
            glitem.RowBorderSize = 0;glsubitem.BackColor = System.Drawing.Color.Empty;
            glsubitem.Checked = false;
            glsubitem.ForceText = false;
            glsubitem.ForeColor = System.Drawing.Color.Blue;
            glsubitem.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            glsubitem.ImageIndex = -1;
            glsubitem.Text = "Acceleratie";
            glsubitem.Checked = true;
            glitem.SubItems.AddRange(new GlacialComponents.Controls.GLSubItem[] {glsubitem});
            glitem.Text = "Acceleratie";
            d1.legenda.Items.AddRange(new GlacialComponents.Controls.GLItem[]{glitem});
            d1.ShowDialog();
        }
        /// <summary>
        /// Builds the engine-activity table for every checked car. When nothing is checked it warns
        /// but does not return, so an empty table is still written and shown.
        /// </summary>
        private void xpButton10_Click(System.Object sender, System.EventArgs e)
        {
            if (carlist.CheckedItems.Count==0) MessageBox.Show("Nu ati bifat nici o masina in lista din dreapta");
            if (dela.Value>panala.Value) {MessageBox.Show("Data finala nu poate fi anterioara datei initiale"); return;}
            string[,] f1 = null;
            string mo="",htm1="",t1="",t2="";
            string[,] isst = null;
            string[,] statc = new string[carlist.CheckedItems.Count,6];
            help2 h1;
            for (int j1=0;j1<carlist.CheckedItems.Count;j1++)
            {
                isst=null;
                // masini_io.txt has tab-separated lines: the plate, then tilde-separated input
                // entries of four '#'-separated parts. An "I" entry whose third part contains
                // "motor" names the engine input. Its second part is the input number and its
                // fourth part, if "inchis", swaps the oprit/pornit wording.
                if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"masini_io.txt"))
                {
                    System.IO.StreamReader of = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar+"masini_io.txt");
                    string str;
                    while ((str=of.ReadLine())!=null)
                    {
                        string[] tok3=str.Split(new char[]{Convert.ToChar(9)});
                        if (tok3[0].Replace("-","").ToLower()==carlist.CheckedItems[j1].SubItems[0].Text.Replace("-","").ToLower())
                        {
                            if (tok3[1].Length>0)
                            {
                                string[] tok4 = tok3[1].Split(new char[] {Convert.ToChar(126)});
                                isst = new string[tok4.Length,4];
                                for (int j3=0;j3<tok4.Length;j3++)
                                {
                                    string[] tokx=tok4[j3].Split(new char[] {Convert.ToChar(35)});
                                    isst[j3,0]=tokx[0];
                                    isst[j3,1]=tokx[1];
                                    isst[j3,2]=tokx[2];
                                    isst[j3,3]=tokx[3];
                                    if ((tokx[0]=="I")&&(tokx[2].ToLower().IndexOf("motor")>=0)) 
                                    {
                                        mo=tokx[1];
                                        t1=tokx[3].ToLower()=="inchis"?"oprit":"pornit";
                                        t2=tokx[3].ToLower()=="inchis"?"pornit":"oprit";
                                    }
                                }    
                            }
                        }
                    }
                    of.Close();
                }
                // Row 1 of the returned grid holds one text per input, with ';' and ',' separators
                // that become table cells.
                f1=parinte.act_senz_txt(carlist.CheckedItems[j1].SubItems[0].Text,parinte.DateTimeToStringMySQL(dela.Value),parinte.DateTimeToStringMySQL(panala.Value));
                // A one-character mo means an engine input was found for this car. For example,
                // "2" reads column 1 of row 1.
                if (mo.Length==1)
                {
                    htm1+="<tr>"+
                        "<td>"+carlist.CheckedItems[j1].SubItems[0].Text+"</td>"+
                        "<td>"+f1[1,int.Parse(mo)-1].Replace(";","</td><td>").Replace(",","</td><td>")+"</td>"+
                        "</tr>";
                    // Replacing mo with a word does two things: it gives the legend its text, and
                    // it makes the next car's length test fail unless that car's own entry sets mo
                    // again.
                    mo="motorul";
                }
                else
                {
                    htm1+="<tr>"+
                        "<td>"+carlist.CheckedItems[j1].SubItems[0].Text+"</td>"+
                        "<td>"+f1[1,0].Replace(";","</td><td>").Replace(",","</td><td>")+"</td>"+
                        "</tr>";
                    // Without an engine entry, the first input's column is used and the legend
                    // falls back to I1 with "zero"/"unu".
                    mo="I1";t1="zero";t2="unu";
                }
            }
            // The header and legend are written once. The legend uses mo, t1 and t2 as left by the
            // last car processed.
            using (StreamWriter sw = System.IO.File.CreateText(System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"temp"+Path.DirectorySeparatorChar.ToString()+"cmot.html"))
            {
                sw.Write("<html><body><p>"+setpagelang("Activitate masini",index_limbaj)+"</p><p>"+parinte.DateTimeToStringMySQL(dela.Value)+"<->"+parinte.DateTimeToStringMySQL(panala.Value)+"</p><table border='1'><tr><th>"+setpagelang("Masina",index_limbaj)+"</th><th>CM(L)</th><th>DM(m)</th><th>TM(s)</th><th>NM</th><th>CFM(L)</th><th>DFM(m)</th><th>TFM(s)</th><th>NFM</th><th>CMN(L)</th><th>DMN(m)</th><th>TMN(s)</th><th>NMN</th></tr>"+htm1+"</table><br><br>"+
                    setpagelang("Legenda",index_limbaj)+":<br><br>CM = "+setpagelang("consum cu",index_limbaj)+" "+mo+" "+t1+"<br>DM = "+setpagelang("distanta parcursa cu",index_limbaj)+" "+mo+" "+t1+"<br>TM = "+setpagelang("durata cu",index_limbaj)+" "+mo+" "+t1+"<br>NM = "+setpagelang("de cate ori a fost",index_limbaj)+" "+mo+" "+t1+"<br>CFM = "+setpagelang("consum cu",index_limbaj)+" "+mo+" "+t2+"<br>DFM = "+setpagelang("distanta parcursa cu",index_limbaj)+" "+mo+" "+t2+"<br>TFM = "+setpagelang("durata cu",index_limbaj)+" "+mo+" "+t2+"<br>NFM = "+setpagelang("de cate ori a fost",index_limbaj)+" "+mo+" "+t2+"</body></html>");
                sw.Flush();
                sw.Close();
            }
            // help2 displays the generated page from the temp folder.
            h1 = new help2();
            h1.webView21.Source = new Uri(System.IO.Directory.GetCurrentDirectory()+Path.DirectorySeparatorChar.ToString()+"temp"+Path.DirectorySeparatorChar.ToString()+"cmot.html");
            h1.Show();
        }
    }
}
