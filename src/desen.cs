/*
 * Shows numeric series as line charts on a form: the caller fills datedesen (row 0 holds x values,
 * each further row one series), minmax, sursa and, for click lookups, date_sursa or start_time,
 * then shows the form. On Shown, desen_Shown scans the data for bounds and step sizes, pads the
 * ranges and maximizes the window, and the resize chain through desen_Resize and panel1_Resize
 * calls redeseneaza, which maps data to panel pixels and draws axes and series. The plus and minus
 * buttons and the scrollbar zoom and pan by widening panel1 and sliding it left, redrawing after
 * each change. Clicking the panel maps the click's x back to a data column and reports its values.
 * The constructor relabels controls from tab-separated text tables under config, and the date
 * helpers convert between DateTime, display strings and MySQL-style strings.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using MySQLDriverCS;
using System.Net.Mail;
using System.Net.Mime;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using Joaqs.UI;
using GlacialComponents.Controls;
using Internet;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;

namespace SELNODEX
{
    public class desen : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.HScrollBar hScrollBar1;
        private Joaqs.UI.XpButton xpButton2;
        private Joaqs.UI.XpButton xpButton1;
        internal GlacialComponents.Controls.GlacialList legenda;
        /// <summary>
        /// Language name read from setari_curente.txt; "romana" is the base language, whose labels
        /// need no replacement.
        /// </summary>
        internal string limbaj = "romana";
        /// <summary>
        /// Index of limbaj in limbaje.txt; 0 keeps the base texts from field 3 of meniu.txt.
        /// </summary>
        internal int index_limbaj = 0;

        /// <summary>
        /// Source of click messages in the "analog" and "normal" modes; item i must correspond to
        /// column i of datedesen.
        /// </summary>
        internal System.Windows.Forms.ListView date_sursa = null;
        internal string[] luna = null;
        /// <summary>
        /// Plot data indexed [row, column]: row 0 is the x value of each point, and rows 1 and up
        /// are series drawn with pen p[row - 1], so the pen array allows at most 12 series. Must be
        /// set before the form is shown.
        /// </summary>
        internal double[,] datedesen = null;
        /// <summary>
        /// Per-row bounds, [0, row] the minimum and [1, row] the maximum; desen_Shown only narrows
        /// the values already there, so the caller must allocate it with two rows and seed it
        /// before showing.
        /// </summary>
        internal double[,] minmax = null;
        /// <summary>
        /// Smallest nonzero difference between neighbouring columns for each datedesen row; stays
        /// 1000000 for a row whose values never change.
        /// </summary>
        internal double[] pasi = null;
        /// <summary>
        /// Smallest pasi entry over the series rows, row 0 excluded.
        /// </summary>
        internal double minpasiy = 1000000;
        /// <summary>
        /// Bounds start at ±1000000 and are only narrowed by Math.Min and Math.Max, so they come
        /// out right only for data inside that range.
        /// </summary>
        internal double minx = 1000000, maxx = -1000000;
        internal double miny = 1000000, maxy = -1000000;
        /// <summary>
        /// Pixels per y unit, recomputed on every redraw.
        /// </summary>
        internal double multiplicatory = 100;
        /// <summary>
        /// Selects the click message format: "analog", "normal", "diagrama" or "rezervor"; any
        /// other value makes clicks do nothing.
        /// </summary>
        internal string sursa = "";
        /// <summary>
        /// Start time as yyyy-MM-dd HH:mm:ss; in "rezervor" mode each x value is a number of
        /// seconds after it.
        /// </summary>
        internal string start_time = "";
        /// <summary>
        /// Y value of an extra black horizontal line, drawn only when it falls inside [miny, maxy].
        /// </summary>
        internal double referential = 1000000;
        /// <summary>
        /// Graphics of panel1 from the last redraw, disposed and replaced on each call.
        /// </summary>
        internal System.Drawing.Graphics g = null;
        /// <summary>
        /// Series pens in order; index 10 (black) also draws the referential line and index 11
        /// (gold) the axes, so series 11 and 12 share those colours.
        /// </summary>
        internal System.Drawing.Pen[] p = new System.Drawing.Pen[] {new System.Drawing.Pen(System.Drawing.Color.Green),
        new System.Drawing.Pen(System.Drawing.Color.Blue),new System.Drawing.Pen(System.Drawing.Color.OrangeRed),
        new System.Drawing.Pen(System.Drawing.Color.Red),new System.Drawing.Pen(System.Drawing.Color.Brown),
        new System.Drawing.Pen(System.Drawing.Color.BlueViolet),new System.Drawing.Pen(System.Drawing.Color.Cyan),
        new System.Drawing.Pen(System.Drawing.Color.Khaki),new System.Drawing.Pen(System.Drawing.Color.DarkBlue),
        new System.Drawing.Pen(System.Drawing.Color.Magenta),new System.Drawing.Pen(System.Drawing.Color.Black),
        new System.Drawing.Pen(System.Drawing.Color.Gold)};

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public desen()
        {
            // Month abbreviations used by DateToString and DateTimeToString.
            luna = new string[12];
            luna[0] = "Ian";
            luna[1] = "Feb";
            luna[2] = "Mar";
            luna[3] = "Apr";
            luna[4] = "Mai";
            luna[5] = "Iun";
            luna[6] = "Iul";
            luna[7] = "Aug";
            luna[8] = "Sep";
            luna[9] = "Oct";
            luna[10] = "Nov";
            luna[11] = "Dec";

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Runs after InitializeComponent because it relabels the controls that call creates.
            setlanguage(0, "", "");

        }
        /// <summary>
        /// Replaces every text exactly equal to oldt with newt in ctrl and all nested controls,
        /// including menu strip items and ListView column headers; comparison is case sensitive.
        /// </summary>
        public void ProcessControls(Control ctrl, string oldt, string newt)
        {

            if (ctrl.Text == oldt) ctrl.Text = newt;
            foreach (Control child in ctrl.Controls)
            {
                if (child.Text == oldt) child.Text = newt;
                // Types are matched by full name, so any type whose name contains the word
                // qualifies; the GlacialList legend does not contain "listview", so its column
                // keeps its text.
                if (child.GetType().ToString().ToLower().IndexOf("menustrip") >= 0)
                {
                    SetToolStripItems(((MenuStrip)child).Items, oldt, newt);
                }
                if (child.GetType().ToString().ToLower().IndexOf("listview") >= 0)
                {
                    foreach (ColumnHeader cap in ((ListView)child).Columns)
                        if (cap.Text == oldt) cap.Text = newt;
                }
                ProcessControls(child, oldt, newt);

            }
        }
        /// <summary>
        /// Walks menu items depth first; entries that are not ToolStripMenuItem, such as
        /// separators, are skipped along with anything under them. Any exception is shown in a
        /// message box instead of propagating.
        /// </summary>
        private void SetToolStripItems(ToolStripItemCollection dropDownItems, string oldt, string newt)
        {
            try
            {
                foreach (ToolStripMenuItem item in dropDownItems.OfType<ToolStripMenuItem>())
                {
                    if (item.Text == oldt) item.Text = newt;
                    if (item.HasDropDownItems)
                    {
                        SetToolStripItems(item.DropDownItems, oldt, newt);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "SetToolStripItems", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// With tip 0 applies the language stored in config/setari_curente.txt; otherwise
        /// translates the current labels from language oldL to newL. Files are looked up under the
        /// current working directory, and a missing file leaves the texts unchanged.
        /// </summary>
        internal void setlanguage(int tip, string oldL, string newL)
        {
            if (tip == 0)
            {
                if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + @"config" + Path.DirectorySeparatorChar + @"setari_curente.txt") == true)
                {
                    StreamReader objReader = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + @"config" + Path.DirectorySeparatorChar + @"setari_curente.txt");
                    string linie = null;

                    while ((linie = objReader.ReadLine()) != null)
                    {
                        // Needs more than one character after "Limbaj:"; each matching line
                        // overwrites limbaj and repeats the lookup.
                        if (linie.IndexOf("Limbaj:") == 0 && linie.Length > 8)
                        {
                            limbaj = linie.Substring(7).Trim().Trim('\t');

                            if (limbaj != "romana")
                            {
                                if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + @"config" + Path.DirectorySeparatorChar + @"limbaje.txt") == true)
                                {
                                    StreamReader objReader2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + @"config" + Path.DirectorySeparatorChar + @"limbaje.txt");
                                    string linie_lim = null;
                                    string[] wordsL;

                                    while ((linie_lim = objReader2.ReadLine()) != null)
                                    {
                                        // limbaje.txt lines are tab-separated, field 0 the numeric
                                        // index and field 1 the language name; a non-numeric index
                                        // throws FormatException.
                                        wordsL = linie_lim.Split('\t');
                                        if (wordsL.Length > 1 && wordsL[1] == limbaj)
                                        {
                                            index_limbaj = Int32.Parse(wordsL[0]);
                                            break;
                                        }
                                    }
                                    objReader2.Close();
                                }
                                // meniu.txt holds one label per line, field 3 in the base language
                                // and field index + 3 in each other language.
                                if (index_limbaj > 0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + @"config" + Path.DirectorySeparatorChar + @"meniu.txt") == true)
                                {
                                    StreamReader objReader2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + @"config" + Path.DirectorySeparatorChar + @"meniu.txt");
                                    string linie_lim = null;
                                    string[] wordsL;

                                    while ((linie_lim = objReader2.ReadLine()) != null)
                                    {
                                        wordsL = linie_lim.Split('\t');
                                        // Lines with fewer than index_limbaj + 4 tab-separated
                                        // fields are skipped.
                                        if (wordsL.Length > index_limbaj + 3)
                                            ProcessControls(this, wordsL[3], wordsL[index_limbaj + 3]);
                                    }
                                    objReader2.Close();
                                }
                            }
                        }
                    }
                    objReader.Close();
                }
            }
            else
            {
                if (oldL != newL)
                {
                    if (System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + @"config" + Path.DirectorySeparatorChar + @"limbaje.txt") == true)
                    {
                        StreamReader objReader2 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + @"config" + Path.DirectorySeparatorChar + @"limbaje.txt");
                        string linie_lim = null;
                        string[] wordsL;
                        // -1 marks a language not found; both must be found before any label
                        // changes. Index 0 is accepted here and selects field 3, the base texts.
                        int index_limbajold = -1;
                        int index_limbajnew = -1;
                        while ((linie_lim = objReader2.ReadLine()) != null)
                        {
                            wordsL = linie_lim.Split('\t');
                            // A line matching oldL is not checked against newL; that matters only
                            // when both names are equal, which is excluded above.
                            if (wordsL.Length > 1 && wordsL[1] == oldL)
                            {
                                index_limbajold = Int32.Parse(wordsL[0]);
                            }
                            else
                             if (wordsL.Length > 1 && wordsL[1] == newL)
                            {
                                index_limbajnew = Int32.Parse(wordsL[0]);
                            }
                        }
                        objReader2.Close();
                        if (index_limbajold >= 0 && index_limbajnew >= 0 && System.IO.File.Exists(System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + @"config" + Path.DirectorySeparatorChar + @"meniu.txt") == true)
                        {
                            StreamReader objReader3 = System.IO.File.OpenText(System.IO.Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + @"config" + Path.DirectorySeparatorChar + @"meniu.txt");
                            string linie_meniu = null;
                            string[] wordsM;

                            while ((linie_meniu = objReader3.ReadLine()) != null)
                            {
                                wordsM = linie_meniu.Split('\t');
                                // Example: old index 0 and new index 2 replace field 3 with field
                                // 5 on every line with at least 6 fields.
                                if (wordsM.Length > Math.Max(index_limbajold, index_limbajnew) + 3) ProcessControls(this, wordsM[index_limbajold + 3], wordsM[index_limbajnew + 3]);
                            }
                            objReader3.Close();
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Day unpadded and month as its abbreviation from luna, so day 5 of March gives "5/Mar/"
        /// followed by the year.
        /// </summary>
        internal string DateToString(DateTime date)
        {
            return date.Day.ToString() + "/" + luna[date.Month - 1] + "/" + date.Year.ToString();
        }
        /// <summary>
        /// Same date form plus a zero-padded 24-hour time, so 9:05:07 shows as 09:05:07.
        /// </summary>
        internal string DateTimeToString(DateTime date)
        {
            return date.Day.ToString() + "/" + luna[date.Month - 1] + "/" + date.Year.ToString() + " " + (date.Hour < 10 ? "0" : "") + date.Hour.ToString() + ":" + (date.Minute < 10 ? "0" : "") + date.Minute.ToString() + ":" + (date.Second < 10 ? "0" : "") + date.Second.ToString();
        }
        /// <summary>
        /// yyyy-MM-dd with zero-padded month and day, the form StringMySQLToDate reads back.
        /// </summary>
        internal string DateToStringMySQL(DateTime date)
        {
            return date.Year.ToString() + "-" + (date.Month < 10 ? "0" : "") + date.Month + "-" + (date.Day < 10 ? "0" : "") + date.Day;
        }
        internal string DateTimeToStringMySQL(DateTime date)
        {
            return date.Year.ToString() + "-" + (date.Month < 10 ? "0" : "") + date.Month + "-" + (date.Day < 10 ? "0" : "") + date.Day + " " + (date.Hour < 10 ? "0" : "") + date.Hour.ToString() + ":" + (date.Minute < 10 ? "0" : "") + date.Minute.ToString() + ":" + (date.Second < 10 ? "0" : "") + date.Second.ToString();
        }
        internal string TimeToStringMySQL(DateTime date)
        {
            return (date.Hour < 10 ? "0" : "") + date.Hour.ToString() + ":" + (date.Minute < 10 ? "0" : "") + date.Minute.ToString() + ":" + (date.Second < 10 ? "0" : "") + date.Second.ToString();
        }
        /// <summary>
        /// Parses H:M:S, so "01:02:03" gives 3723; fewer than three fields throw
        /// IndexOutOfRangeException.
        /// </summary>
        internal int TimeToSeconds(string time)
        {
            string[] v = time.Split(':');
            return Int32.Parse(v[0]) * 3600 + Int32.Parse(v[1]) * 60 + Int32.Parse(v[2]);
        }
        /// <summary>
        /// Inverse of TimeToSeconds: 3723 gives "01:02:03"; hours do not wrap at 24, so 90000 gives
        /// "25:00:00".
        /// </summary>
        internal string SecondsToTime(int seconds)
        {
            int hours = seconds / 3600;
            int minutes = (seconds - hours * 3600) / 60;
            int secondstmp = seconds - hours * 3600 - minutes * 60;
            return (hours < 10 ? "0" + hours.ToString() : hours.ToString()) + ":" + (minutes < 10 ? "0" + minutes.ToString() : minutes.ToString()) + ":" + (secondstmp < 10 ? "0" + secondstmp.ToString() : secondstmp.ToString());
        }
        /// <summary>
        /// Reads fixed positions, so the text must be zero-padded yyyy-MM-dd as DateToStringMySQL
        /// writes it; the separator characters themselves are not checked.
        /// </summary>
        internal DateTime StringMySQLToDate(string text)
        {
            return new DateTime(Int32.Parse(text.Substring(0, 4)), Int32.Parse(text.Substring(5, 2)), Int32.Parse(text.Substring(8, 2)));
        }
        /// <summary>
        /// Same, with hour, minute and second at positions 11, 14 and 17, as DateTimeToStringMySQL
        /// writes them.
        /// </summary>
        internal DateTime StringMySQLToDateTime(string text)
        {
            return new DateTime(Int32.Parse(text.Substring(0, 4)), Int32.Parse(text.Substring(5, 2)), Int32.Parse(text.Substring(8, 2)), Int32.Parse(text.Substring(11, 2)), Int32.Parse(text.Substring(14, 2)), Int32.Parse(text.Substring(17, 2)));
        }
        /// <summary>
        /// Counts calendar days by dropping the time of day first: 23:59 on one day to 00:01 on the
        /// next gives 1.
        /// </summary>
        internal int day_interval(DateTime from, DateTime to)
        {
            TimeSpan diferenta = new DateTime(to.Year, to.Month, to.Day).Subtract(new DateTime(from.Year, from.Month, from.Day));
            return (int)Math.Floor(diferenta.TotalDays);
        }
        /// <summary>
        /// Rebuilds both values without milliseconds, so the difference is a whole number of
        /// seconds; negative when to is earlier than from.
        /// </summary>
        internal int seconds_interval(DateTime from, DateTime to)
        {
            TimeSpan diferenta = new DateTime(to.Year, to.Month, to.Day, to.Hour, to.Minute, to.Second).Subtract(new DateTime(from.Year, from.Month, from.Day, from.Hour, from.Minute, from.Second));
            return (int)Math.Floor(diferenta.TotalSeconds);
        }
        /// <summary>
        /// Point x maps to pixel (x - minx) * panel width / (maxx - minx), as in redeseneaza; the
        /// handler takes the first segment whose right end is at or past the click and reports that
        /// right-hand point. Clicks left of the first point or right of the last report nothing,
        /// and e.X is already in panel coordinates, so zoom and scrolling need no offset.
        /// </summary>
        private void panel1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (sursa == "analog")
            {
                // Bounded by the list's item count, so datedesen needs at least as many columns as
                // date_sursa has items.
                for (int i = 1; i < date_sursa.Items.Count; i++)
                {
                    if (((datedesen[0, i - 1] - minx) * panel1.Width / (maxx - minx)) < e.X && ((datedesen[0, i] - minx) * panel1.Width / (maxx - minx)) >= e.X)
                    {
                        MessageBox.Show(date_sursa.Items[i].SubItems[0].Text + "=" + date_sursa.Items[i].SubItems[2].Text);
                        break;
                    }
                }
            }
            else
            if (sursa == "normal")
            {
                for (int i = 1; i < date_sursa.Items.Count; i++)
                {
                    if (((datedesen[0, i - 1] - minx) * panel1.Width / (maxx - minx)) < e.X && ((datedesen[0, i] - minx) * panel1.Width / (maxx - minx)) >= e.X)
                    {
                        MessageBox.Show(date_sursa.Items[i].SubItems[0].Text + "=" + date_sursa.Items[i].SubItems[1].Text);
                        break;
                    }
                }
            }
            else
            if (sursa == "diagrama")
            {
                for (int i = 1; i < datedesen.GetLength(1); i++)
                {
                    if (((datedesen[0, i - 1] - minx) * panel1.Width / (maxx - minx)) < e.X && ((datedesen[0, i] - minx) * panel1.Width / (maxx - minx)) >= e.X)
                    {
                        // Row 0 is seconds, row 1 a speed in m/s converted to km/h by 3.6 (10 m/s
                        // shows 36), row 2 an acceleration rounded to two decimals.
                        MessageBox.Show(SecondsToTime((int)datedesen[0, i]) + ": v=" + (datedesen[1, i] * 3.6).ToString() + "Km/h, a=" + Math.Round(datedesen[2, i], 2) + "m/s2");
                        break;
                    }
                }
            }
            else
            if (sursa == "rezervor")
            {
                for (int i = 1; i < datedesen.GetLength(1); i++)
                {
                    if (((datedesen[0, i - 1] - minx) * panel1.Width / (maxx - minx)) < e.X && ((datedesen[0, i] - minx) * panel1.Width / (maxx - minx)) >= e.X)
                    {
                        // The x value is added as seconds to start_time; row 1 is shown with the
                        // unit "litri".
                        MessageBox.Show(DateTimeToString(StringMySQLToDateTime(start_time).AddSeconds(datedesen[0, i])) + ": Rezervor=" + datedesen[1, i] + " litri");
                        break;
                    }
                }
            }
        }
        private void desen_Shown(object sender, System.EventArgs e)
        {
            // Bounds accumulate into the fields' start values, so datedesen and minmax must be
            // filled before this runs.
            pasi = new double[datedesen.GetLength(0)];
            for (int i = 0; i < pasi.Length; i++) pasi[i] = 1000000;
            for (int i = 0; i < datedesen.GetLength(1); i++)
            {
                minx = Math.Min(minx, datedesen[0, i]);
                maxx = Math.Max(maxx, datedesen[0, i]);
                for (int j = 0; j < datedesen.GetLength(0); j++)
                {
                    // Row 0 is x, so only series rows feed the shared y range.
                    if (j > 0)
                    {
                        miny = Math.Min(miny, datedesen[j, i]);
                        maxy = Math.Max(maxy, datedesen[j, i]);
                    }
                    minmax[0, j] = Math.Min(minmax[0, j], datedesen[j, i]);
                    minmax[1, j] = Math.Max(minmax[1, j], datedesen[j, i]);
                    // Zero steps are ignored so repeated values do not drive the smallest step to
                    // 0.
                    if (i > 0 && Math.Abs(datedesen[j, i] - datedesen[j, i - 1]) > 0)
                    {
                        pasi[j] = Math.Min(pasi[j], Math.Abs(datedesen[j, i] - datedesen[j, i - 1]));
                    }
                }
            }
            for (int i = 1; i < pasi.Length; i++) minpasiy = Math.Min(minpasiy, pasi[i]);
            // A flat range gets ±100; otherwise maxy grows first and miny's margin uses the
            // enlarged range, so 0..140 becomes about -10.71..150.
            if (maxy == miny) { maxy += 100; miny -= 100; } else { maxy += (maxy - miny) / 14; miny -= (maxy - miny) / 14; }
            // Same order for x with a fiftieth: 0..100 becomes -2..102.04.
            minx -= (maxx - minx) / 50; maxx += (maxx - minx) / 50;
            // Maximizing raises Resize, which resizes panel1 and so triggers the first drawing.
            this.WindowState = FormWindowState.Maximized;
        }
        /// <summary>
        /// Draws straight onto panel1 through CreateGraphics; no Paint handler repeats it, so the
        /// picture appears only when this is called.
        /// </summary>
        internal void redeseneaza()
        {
            // The y range fills two thirds of the height from the bottom edge: height 600 and
            // range 150 give about 2.67 pixels per unit, so maxy lands at y = 200 and the top
            // third stays free.
            multiplicatory = panel1.Size.Height * 2 / (3 * (maxy - miny));
            if (g != null) g.Dispose();
            g = panel1.CreateGraphics();

            g.Clear(System.Drawing.Color.White);

            // The vertical axis is drawn at x = 0 only when 0 lies within the x range.
            if (minx <= 0 && maxx >= 0)
            {//Desenare axa Oy
                g.DrawLine(p[11], (int)Math.Round((0 - minx) * panel1.Size.Width / (maxx - minx), 0), panel1.Size.Height, (int)Math.Round((0 - minx) * panel1.Size.Width / (maxx - minx), 0), 0);
            }
            if (miny <= 0 && maxy >= 0)
            {//Desenare axa Ox
                g.DrawLine(p[11], 0, (int)Math.Round(panel1.Size.Height - (0 - miny) * multiplicatory, 0), panel1.Size.Width, (int)Math.Round(panel1.Size.Height - (0 - miny) * multiplicatory, 0));
            }
            if (miny <= referential && maxy >= referential)
            {
                g.DrawLine(p[10], 0, (int)Math.Round(panel1.Size.Height - (referential - miny) * multiplicatory, 0), panel1.Size.Width, (int)Math.Round(panel1.Size.Height - (referential - miny) * multiplicatory, 0));
            }

            //Desenare date
            for (int j = 1; j < datedesen.GetLength(1); j++)
            {
                // Each series i is drawn as segments between consecutive columns j - 1 and j with
                // pen p[i - 1].
                for (int i = 1; i < datedesen.GetLength(0); i++)
                {
                    g.DrawLine(p[i - 1], (int)Math.Round((datedesen[0, j - 1] - minx) * panel1.Size.Width / (maxx - minx), 0), (int)Math.Round(panel1.Size.Height - (datedesen[i, j - 1] - miny) * multiplicatory, 0), (int)Math.Round((datedesen[0, j] - minx) * panel1.Size.Width / (maxx - minx), 0), (int)Math.Round(panel1.Size.Height - (datedesen[i, j] - miny) * multiplicatory, 0));
                }
            }
        }
        /// <summary>
        /// Keeps the scrollbar directly under the panel and redraws at the new size.
        /// </summary>
        private void panel1_Resize(object sender, System.EventArgs e)
        {
            hScrollBar1.Location = new System.Drawing.Point(0, panel1.Size.Height);
            hScrollBar1.Width = this.Width - 16;
            redeseneaza();
        }
        private void desen_Resize(object sender, System.EventArgs e)
        {
            // Sets panel1 from the form size minus fixed margins, so its width returns to the
            // visible width and any zoom is dropped; panel1_Resize then redraws.
            panel1.Size = new System.Drawing.Size(this.Size.Width - 16, this.Size.Height - 58);
        }
        private void xpButton1_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Zoom in: doubles the width and moves X to 2X - w/2, w being the visible width,
                // which keeps the point at the view centre in place. From X = 0 and width w, X
                // becomes -w/2 and the scrollbar value 45.
                panel1.Size = new System.Drawing.Size(panel1.Size.Width * 2, panel1.Size.Height);
                panel1.Location = new System.Drawing.Point(2 * panel1.Location.X - (this.Size.Width - 16) / 2, 0);
                redeseneaza();
                // Maps X from 0..(w - width) onto 0..91, the highest value the user can reach with
                // the default Maximum 100 and LargeChange 10; setting it raises ValueChanged,
                // which positions and redraws again.
                hScrollBar1.Value = 91 * panel1.Location.X / (this.Size.Width - 16 - panel1.Size.Width);
            }
            catch
            {
            }
        }
        private void xpButton2_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Zoom out: halves the width, never below the visible width, and applies the
                // inverse move, capped at 0.
                panel1.Size = new System.Drawing.Size(Math.Max(panel1.Width / 2, this.Width - 16), panel1.Height);
                panel1.Location = new System.Drawing.Point(Math.Min((panel1.Location.X + (this.Width - 16) / 2) / 2, 0), 0);
                redeseneaza();
                // When the width equals the visible width the divisor is zero, and the
                // DivideByZeroException is caught by the empty catch, so the scrollbar keeps its
                // value.
                hScrollBar1.Value = 91 * panel1.Location.X / (this.Size.Width - 16 - panel1.Size.Width);
            }
            catch
            {
            }
        }
        private void hScrollBar1_ValueChanged(object sender, System.EventArgs e)
        {
            // Value 0 shows the left end and 91 the right end; integer division truncates toward
            // zero.
            panel1.Location = new System.Drawing.Point((this.Size.Width - 16 - panel1.Size.Width) * hScrollBar1.Value / 91, 0);
            redeseneaza();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            GlacialComponents.Controls.GLColumn glColumn1 = new GlacialComponents.Controls.GLColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.xpButton2 = new Joaqs.UI.XpButton();
            this.xpButton1 = new Joaqs.UI.XpButton();
            this.legenda = new GlacialComponents.Controls.GlacialList();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(280, 244);
            this.panel1.TabIndex = 0;
            this.panel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseClick);
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Location = new System.Drawing.Point(0, 242);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(280, 20);
            this.hScrollBar1.TabIndex = 1;
            this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
            // 
            // xpButton2
            // 
            this.xpButton2.Location = new System.Drawing.Point(100, 22);
            this.xpButton2.Name = "xpButton2";
            this.xpButton2.Size = new System.Drawing.Size(20, 20);
            this.xpButton2.TabIndex = 3;
            this.xpButton2.Text = "-";
            this.xpButton2.UseVisualStyleBackColor = true;
            this.xpButton2.Click += new System.EventHandler(this.xpButton2_Click);
            // 
            // xpButton1
            // 
            this.xpButton1.Location = new System.Drawing.Point(100, 3);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(20, 20);
            this.xpButton1.TabIndex = 2;
            this.xpButton1.Text = "+";
            this.xpButton1.UseVisualStyleBackColor = true;
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // legenda
            // 
            this.legenda.AllowColumnResize = true;
            this.legenda.AllowMultiselect = false;
            this.legenda.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.legenda.AlternatingColors = false;
            this.legenda.AutoHeight = true;
            this.legenda.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.legenda.BackgroundStretchToFit = true;
            glColumn1.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn1.CheckBoxes = true;
            glColumn1.ImageIndex = -1;
            glColumn1.Name = "Column1";
            glColumn1.NumericSort = false;
            glColumn1.Text = "Legenda";
            glColumn1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn1.Width = 100;
            this.legenda.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            glColumn1});
            this.legenda.ControlStyle = GlacialComponents.Controls.GLControlStyles.Normal;
            this.legenda.FullRowSelect = true;
            this.legenda.GridColor = System.Drawing.Color.LightGray;
            this.legenda.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.legenda.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.legenda.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.legenda.HeaderHeight = 0;
            this.legenda.HeaderVisible = false;
            this.legenda.HeaderWordWrap = false;
            this.legenda.HotColumnTracking = false;
            this.legenda.HotItemTracking = false;
            this.legenda.HotTrackingColor = System.Drawing.Color.LightGray;
            this.legenda.HoverEvents = false;
            this.legenda.HoverTime = 1;
            this.legenda.ImageList = null;
            this.legenda.ItemHeight = 17;
            this.legenda.ItemWordWrap = false;
            this.legenda.Location = new System.Drawing.Point(0, 0);
            this.legenda.Name = "legenda";
            this.legenda.Selectable = true;
            this.legenda.SelectedTextColor = System.Drawing.Color.White;
            this.legenda.SelectionColor = System.Drawing.Color.DarkBlue;
            this.legenda.ShowBorder = false;
            this.legenda.ShowFocusRect = true;
            this.legenda.Size = new System.Drawing.Size(120, 89);
            this.legenda.SortType = GlacialComponents.Controls.SortTypes.None;
            this.legenda.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.legenda.TabIndex = 4;
            this.legenda.Text = "glacialList1";
            // 
            // desen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.xpButton2);
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.legenda);
            this.Controls.Add(this.hScrollBar1);
            this.Controls.Add(this.panel1);
            this.Name = "desen";
            this.Text = "desen";
            this.Shown += new System.EventHandler(this.desen_Shown);
            this.ResumeLayout(false);
            // Subscribed after ResumeLayout: Mono's auto-scaling resizes the form there, before
            // datedesen is set, and redeseneaza cannot draw without it.
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            this.Resize += new System.EventHandler(this.desen_Resize);

        }
        #endregion
    }
}
