/*
 * Tests the reports window that Form1 opens, one scenario per report tab. Each test creates a
 * ServerFixture and a WorkDir, starts Form1 with them, and writes the day files it needs. It then
 * opens the window through Form1's own click handler and sets private controls by field name. It
 * clicks the handlers by name and checks list rows, files written under temp, or the last message
 * shown. The static helpers share a set file layout: tab-separated lines under date\Y\M\D,
 * conflicte\zile\Y\M\D\temp, or the server's flota folder. Open must wrap every interaction,
 * because the window exists only while its action runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SELNODEX.Tests
{
    /// <summary>The other reports window (alte_rapoarte), tab by tab.</summary>
    public class OtherReportsTests
    {
        /// <summary>
        /// Opens the window as the toolbar button or the Rapoarte item named does (Form1.xpButton12_Click),
        /// runs act on it, then closes it.
        /// </summary>
        internal static void Open(WorkDir dir, Form1 form, string item, Action<alte_rapoarte> act)
        {
            // The action is registered before the click so it is already in place when the handler
            // opens the window during the Invoke call below.
            dir.WhenOpen<alte_rapoarte>(act);
            // With no item name, the form itself is the sender, which is the toolbar-button path.
            // Otherwise the private menu-item field of that name is read and passed in. A misspelt
            // name gives a null FieldInfo and a NullReferenceException.
            object sender = item == null ? (object)form : typeof(Form1).GetField(item, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            // The handler is private, so it is reached by reflection. Any exception it throws
            // arrives wrapped in a TargetInvocationException rather than as itself.
            typeof(Form1).GetMethod("xpButton12_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new[] { sender, EventArgs.Empty });
            // The pages the handlers showed (Show, not ShowDialog) are still open: close them.
            foreach (Form page in Application.OpenForms.Cast<Form>().ToArray()) page.Dispose();
        }

        /// <summary>
        /// Typed lookups of private controls by field name, so tests can reach controls the window
        /// does not expose.
        /// </summary>
        internal static ListView L(object f, string name) => WorkDir.Field<ListView>(f, name);
        internal static ComboBox C(object f, string name) => WorkDir.Field<ComboBox>(f, name);
        internal static DateTimePicker D(object f, string name) => WorkDir.Field<DateTimePicker>(f, name);

        /// <summary>
        /// Same lookup for check boxes.
        /// </summary>
        internal static CheckBox K(object f, string name) => WorkDir.Field<CheckBox>(f, name);
        /// <summary>
        /// The Monday is the day after the Sunday, so a night range starting on the Sunday ends in
        /// the Monday's day files.
        /// </summary>
        internal static readonly DateTime Sunday = new DateTime(2025, 6, 1), Monday = new DateTime(2025, 6, 2);

        /// <summary>B-01-DEM alone checked in list.</summary>
        internal static void OnlyFirstCar(ListView list)
        {
            // Sets Checked on every item, not only the first, so any earlier ticks are cleared. An
            // empty list is left as it is.
            foreach (ListViewItem item in list.Items) item.Checked = item.Index == 0;
        }

        /// <summary>A handler that shows its page with Process.Start, which throws where Mono has no desktop opener.</summary>
        internal static void Opened(object f, string handler)
        {
            // Only a Win32Exception inside the reflection wrapper is swallowed. Any other failure
            // in the handler still fails the test, and so does a Win32Exception thrown directly.
            try { WorkDir.Click(f, handler); }
            catch (TargetInvocationException e) when (e.InnerException is System.ComponentModel.Win32Exception) { }
        }

        /// <summary>
        /// Reads a report file from the work directory's temp folder. A report that was not written
        /// makes this throw.
        /// </summary>
        internal static string Temp(WorkDir dir, string file) => File.ReadAllText(dir.PathOf("temp", file));

        /// <summary>
        /// SubItems[0] holds the item's own text, so the row starts with the first column.
        /// </summary>
        internal static string[] Row(ListViewItem item) => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();

        /// <summary>
        /// Every item of the list, in display order, each as its column texts.
        /// </summary>
        internal static string[][] Rows(ListView list) => list.Items.Cast<ListViewItem>().Select(Row).ToArray();

        /// <summary>A day of positions of car (dashless, lower case) in date\Y\M\D\car.txt: "hh:mm:ss speed lat lon" per line, state 3.</summary>
        internal static void Positions(WorkDir dir, DateTime day, string car, params string[] points)
        {
            // Each point becomes one line: a 1-based index, time, latitude, longitude, speed, then
            // a 3. The fields are split on spaces, and missing coordinates fall back to the
            // defaults. For example, the second point "22:20:00 10 44262000 26060000" becomes
            // "2\t22:20:00\t44262000\t26060000\t10\t3\r\n". Month and day go into the path
            // unpadded, so June becomes folder "6". Each call replaces that car's file for the
            // day.
            dir.Write(string.Concat(points.Select((p, i) => { string[] x = p.Split(' '); return (i + 1) + "\t" + x[0] + "\t" + (x.Length > 2 ? x[2] : "44260000") + "\t" + (x.Length > 3 ? x[3] : "26060000") + "\t" + x[1] + "\t3\r\n"; })),
                "date", day.Year.ToString(), day.Month.ToString(), day.Day.ToString(), car + ".txt");
        }

        /// <summary>
        /// Opens the window from three different menu items and checks which tab each one selects
        /// and the lists filled on load.
        /// </summary>
        [Fact]
        public void EachRapoarteItemOpensItsTabWithItsListsFilled()
        {
            // A fresh server fixture and work directory per test, disposed in reverse order when
            // the test ends.
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                Open(dir, form, "sondaToolStripMenuItem", f =>
                {
                    Assert.Equal("tabPageSOND", f.tabControl1.SelectedTab.Name);
                    // The first weekday row defaults to the whole day, inside.
                    Assert.Equal(new[] { "Luni", "00:00:00~23:59:59", "IN" }, Row(f.zile.Items[0]));
                    Assert.Equal("Duminica", f.zile_s.Items[6].Text);
                    // The Mobileye events list starts with four entries.
                    Assert.Equal(4, f.events_me.Items.Count);
                    Assert.Equal("Both Acceleration", f.tipcomparatie.SelectedItem);
                    // The analog car combo lists the plates of all three cars in order.
                    Assert.Equal(new[] { "B-01-DEM", "B-02-DEM", "IF-03-DEM" }, C(f, "analogcar").Items.Cast<string>().ToArray());
                });
                // Each Open disposes the previous window and its pages, so the next item opens a
                // new window.
                Open(dir, form, "temperaturaToolStripMenuItem", f => Assert.Equal("tabPageTEMP", f.tabControl1.SelectedTab.Name));
                Open(dir, form, "activitatePeZoneToolStripMenuItem", f => Assert.Equal("tabPageCV", f.tabControl1.SelectedTab.Name));
                // The main form is disposed by hand inside the using blocks, before the work
                // directory is.
                form.Dispose();
            }
        }

        /// <summary>
        /// Choosing a group fills the subgroup combo, and choosing a subgroup fills the car list.
        /// </summary>
        [Fact]
        public void TheGroupFilterListsTheSubgroupsCars()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                Open(dir, form, null, f =>
                {
                    // Setting Text on the combo is enough to run its change handling; no click is
                    // needed.
                    C(f, "grup1").Text = "Distributie";
                    // "Toate" comes after the named subgroups.
                    Assert.Equal(new[] { "Bucuresti Nord", "Bucuresti Sud", "Toate" }, C(f, "subgrup1").Items.Cast<string>().ToArray());
                    C(f, "subgrup1").Text = "Bucuresti Sud";
                    // Each car row holds the plate and the dashless lower-case id that names its
                    // day files.
                    Assert.Equal(new[] { new[] { "B-02-DEM", "b02dem" } }, Rows(L(f, "points_car")));
                    C(f, "subgrup1").Text = "Toate";
                    // "Toate" lists the cars of every subgroup of the group.
                    Assert.Equal(new[] { "B-01-DEM", "B-02-DEM" }, Rows(L(f, "points_car")).Select(r => r[0]).ToArray());
                });
                form.Dispose();
            }
        }
    
        /// <summary>
        /// A 22:00 to 06:00 range set on Sunday must cross midnight and produce two day rows.
        /// </summary>
        [Fact]
        public void WorkReportSetsTheWeekdayHoursAndSplitsANightRangeAtMidnight()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                // On Sunday the car moves only between 22:20 and 22:30, where the latitude
                // changes. The Monday data moves between 00:20 and 00:40.
                Positions(dir, Sunday, "b01dem", "22:10:00 0", "22:20:00 10 44260000 26060000", "22:30:00 10 44262000 26060000", "23:00:00 0 44264000 26060000");
                Positions(dir, Monday, "b01dem", "00:10:00 0 44264000 26060000", "00:20:00 10 44264000 26060000", "00:40:00 10 44266000 26060000", "05:00:00 0 44266000 26060000");
                Open(dir, form, "raportDeLucruToolStripMenuItem", f =>
                {
                    OnlyFirstCar(L(f, "points_car"));
                    // Index 6 is Sunday, the last row of the weekday list.
                    foreach (ListViewItem day in f.zile.Items) day.Checked = day.Index == 6;
                    // The dates of h1 and h2 are the same; the start hour is later than the end
                    // hour, which makes this a night range.
                    D(f, "h1").Value = Monday.AddHours(22);
                    D(f, "h2").Value = Monday.AddHours(6);
                    // Applies the hours to the checked weekday only.
                    WorkDir.Click(f, "xpButton24_Click");
                    // The range is stored as a single "22:00:00~06:00:00" on the Sunday row.
                    Assert.Equal(new[] { "Duminica", "22:00:00~06:00:00", "IN" }, Row(f.zile.Items[6]));
                    // Saturday, index 5, keeps the whole-day default.
                    Assert.Equal("00:00:00~23:59:59", f.zile.Items[5].SubItems[1].Text);
                    D(f, "from").Value = Sunday;
                    D(f, "EndDatePicker").Value = Monday;
                    // Generates the report for the Sunday to Monday date span.
                    WorkDir.Click(f, "xpButton1_Click");
                    // The night range is split at midnight: Sunday 22:00 to 23:59:59, then Monday
                    // 00:00 to 06:00.
                    Assert.Equal(new[] { new[] { "B-01-DEM", "2025-06-01", "22:00:00", "23:59:59" }, new[] { "B-01-DEM", "2025-06-02", "00:00:00", "06:00:00" } }, Rows(L(f, "listView1")));
                    string[][] ranges = Rows(L(f, "listView2"));
                    // Column 5 of each range row holds a distance. Both halves contain movement,
                    // so both must be positive.
                    Assert.True(double.Parse(ranges[0][5]) > 0 && double.Parse(ranges[1][5]) > 0);
                    string[] total = Row(L(f, "listView3").Items[0]);
                    Assert.Equal("B-01-DEM", total[0]);
                    // The car total in column 4 is the rounded sum of the two range distances,
                    // compared as text.
                    Assert.Equal(Math.Round(double.Parse(ranges[0][5]) + double.Parse(ranges[1][5])).ToString(), total[4]);
                    D(f, "panalak").Value = Monday.AddHours(12);
                    // Uses the panalak picker set just above. The message must name the car and a
                    // non-zero distance in Km.
                    WorkDir.Click(f, "xpButton28_Click");
                    // The message ends with CRLF, so one line per car is expected.
                    Assert.Matches("^B-01-DEM: [1-9][0-9.]* Km\r\n$", dir.Messages.Last());
                });
                form.Dispose();
            }
        }

        /// <summary>Events of input 1 (Motor) of B-01-DEM on Monday, closed 08:10 and opened 08:40, with positions around them.</summary>
        internal static void MotorEvents(WorkDir dir)
        {
            // The car is stopped at 08:00, moving at 08:20 and stopped at 08:50, all at the
            // default coordinates.
            Positions(dir, Monday, "b01dem", "08:00:00 0", "08:20:00 10", "08:50:00 0");
            // Event lines are "time\tinput\tstate": input 1 goes to state 1 at 08:10 and to 0 at
            // 08:40.
            dir.Write("08:10:00\t1\t1\r\n08:40:00\t1\t0\r\n", "date", "2025", "6", "2", "ev_b01dem.txt");
        }

        /// <summary>
        /// Prepares the sensor tab for B-01-DEM over the whole Monday. Tests that call it click
        /// their own report button afterwards.
        /// </summary>
        internal static void SensorsDay(alte_rapoarte f)
        {
            OnlyFirstCar(f.points_car_s);
            K(f, "checkBox5").Checked = true;
            // The chained assignment gives both date pickers the same day.
            f.from_s.Value = f.to_s.Value = Monday;
            f.h1_s.Value = Monday;
            // 86399 seconds after midnight is 23:59:59, the last second of the day.
            D(f, "h2_s").Value = Monday.AddSeconds(86399);
        }

        /// <summary>
        /// Generating must copy the raw events into the day's report file, and the later report
        /// must read from that copy.
        /// </summary>
        [Fact]
        public void SensorGenerateWritesTheDaysEventsThatGetNewThenReports()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                MotorEvents(dir);
                Open(dir, form, "digitaliToolStripMenuItem", f =>
                {
                    // Generates over a single day.
                    D(f, "pozsenzfrom").Value = D(f, "pozsenzto").Value = Monday;
                    WorkDir.Click(f, "xpButton7_Click");
                    // The generated file is written under conflicte\zile\Y\M\D\temp, not under
                    // date.
                    string[] lines = File.ReadAllLines(dir.PathOf("conflicte", "zile", "2025", "6", "2", "temp", "raport_io.txt"));
                    // One line per raw event: the closing and the opening.
                    Assert.Equal(2, lines.Length);
                    // Fields are date, dashless id, time, input name, state word, then the
                    // position text.
                    Assert.StartsWith("2025-06-02\tb01dem\t08:10:00\tMotor\tinchis\t44g", lines[0]);
                    // Generated lines are counted per car.
                    Assert.Equal(new[] { new[] { "b01dem", "2" } }, Rows(L(f, "poz_cars")));
                    // The raw event file is deleted, so the report clicked next can only get its
                    // events from raport_io.txt.
                    File.Delete(dir.PathOf("date", "2025", "6", "2", "ev_b01dem.txt"));
                    SensorsDay(f);
                    WorkDir.Click(f, "xpButton50_Click");
                    // 1800 matches the 30 minutes from the closing at 08:10 to the opening at
                    // 08:40. 55199 matches the seconds from 08:40 to the 23:59:59 end set in
                    // SensorsDay.
                    Assert.Equal("Motor;1800,55199;1,1", f.listView2_s.Items[0].SubItems[3].Text);
                    // The HTML page holds the same closing event with its state word.
                    Assert.Contains("<td>Motor</td><td>inchis</td>", Temp(dir, "TREI.html"));
                });
                form.Dispose();
            }
        }

        /// <summary>
        /// A month is chosen through any date inside it; here a mid-February date in a non-leap
        /// year.
        /// </summary>
        [Fact]
        public void TheMonthlySensorReportTakesEveryDayOfTheMonth()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                Open(dir, form, null, f =>
                {
                    OnlyFirstCar(f.points_car_s);
                    D(f, "lunisenz").Value = new DateTime(2025, 2, 14);
                    WorkDir.Click(f, "xpButton43_Click");
                    // One row per day: February of that year has 28 days.
                    Assert.Equal(28, f.listView1_s.Items.Count);
                    // Index 27 is the last day, covering the whole day.
                    Assert.Equal(new[] { "B-01-DEM", "2025-02-28", "00:00:00", "23:59:59" }, Row(f.listView1_s.Items[27]));
                });
                form.Dispose();
            }
        }

        /// <summary>
        /// Only inputs with events appear; input 1 changed and input 2 did not.
        /// </summary>
        [Fact]
        public void MovementVersusSensorsListsTheInputsThatChanged()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                MotorEvents(dir);
                Open(dir, form, null, f =>
                {
                    SensorsDay(f);
                    WorkDir.Click(f, "xpButton25_Click");
                    string page = Temp(dir, "depsenz.html");
                    // The row starts with the plate and the input label I1.
                    Assert.Contains("<tr><td>B-01-DEM</td><td>I1</td>", page);
                    Assert.DoesNotContain("<td>I2</td>", page);
                });
                form.Dispose();
            }
        }

        /// <summary>
        /// Combines Motor events with the depou zone, keeping only the ticked kinds of event.
        /// </summary>
        [Fact]
        public void SensorsVersusZonesKeepsTheTickedEventsInsideTheZones()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                MotorEvents(dir);
                // Writes the zone files before the window opens, so the window lists them when it
                // loads.
                Depou(dir, form);
                Open(dir, form, null, f =>
                {
                    SensorsDay(f);
                    WorkDir.Click(f, "xpButton3_Click");
                    // Chooses the map whose zones are used.
                    C(f, "grupuri_geof").Text = "Bucharest";
                    K(f, "motor_chb").Checked = K(f, "motori_chb").Checked = true;
                    // With this box cleared, the page must carry the 08:10 closing but not the
                    // 08:40 opening.
                    K(f, "motord_chb").Checked = false;
                    WorkDir.Click(f, "xpButton26_Click");
                    string page = Temp(dir, "senzgeof.html");
                    // The closing at 08:10 falls inside depou, because the zone image is entirely
                    // black and the car never leaves the default position.
                    Assert.Contains("<td>Motor</td><td>inchis</td><td>depou</td>", page);
                    Assert.DoesNotContain("deschis", page);
                    // A count row for depou with 1.
                    Assert.Contains("<td>depou</td><td>1</td></tr>", page);
                    WorkDir.Click(f, "xpButton27_Click");
                    // After xpButton27 the page is written again without that count row.
                    Assert.DoesNotContain("<td>depou</td><td>1</td></tr>", Temp(dir, "senzgeof.html"));
                });
                form.Dispose();
            }
        }
    
        /// <summary>B-01-DEM on Monday: stopped at A 08:00-08:10, at B 08:21-08:22, at C 08:31-08:45.</summary>
        internal static void ThreeStops(WorkDir dir)
        {
            // A is at the default coordinates, B at latitude 44270000 and C at 44280000. The car
            // moves between stops with speed 10.
            Positions(dir, Monday, "b01dem", "08:00:00 0", "08:10:00 0", "08:11:00 10", "08:20:00 10 44270000 26060000", "08:21:00 0 44270000 26060000",
                "08:22:00 0 44270000 26060000", "08:23:00 10 44270000 26060000", "08:30:00 10 44280000 26060000", "08:31:00 0 44280000 26060000", "08:45:00 0 44280000 26060000");
        }

        /// <summary>
        /// Lists stops long enough to keep, with durations, distances and the client found at each
        /// stop.
        /// </summary>
        [Fact]
        public void StopAddressesKeepTheLongStopsAndNameTheClientsThere()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                ThreeStops(dir);
                // The client's point 160080;93960 is the one the report gives for the stop at C,
                // so only that stop is named.
                dir.Write("Depozit\tBucharest\tB#Str. X\t0\t0\t200\t60\t\tclient\t160080\t93960\r\n", "clienti.txt");
                Open(dir, form, "foiDeParcursToolStripMenuItem", f =>
                {
                    // This list is the one the trip-sheet buttons read.
                    OnlyFirstCar(f.points_car2);
                    D(f, "pozstatfrom").Value = D(f, "pozstatto").Value = Monday;
                    WorkDir.Click(f, "xpButton8_Click");
                    string[][] stops = Rows(L(f, "points_list"));
                    // The one-minute stop at B, 08:21 to 08:22, does not appear at the default
                    // settings.
                    Assert.Equal(new[] { "2025-06-02 08:00:00", "2025-06-02 08:31:00" }, stops.Select(r => r[1]).ToArray());
                    Assert.Equal(new[] { "B-01-DEM", "2025-06-02 08:31:00", "2025-06-02 08:45:00" }, stops[1].Take(3).ToArray());
                    // Column 7 is the duration in seconds: 08:31 to 08:45 is 14 × 60 = 840.
                    Assert.Equal("840", stops[1][7]);
                    // Column 8 holds the stop's point in the same form as the client file.
                    Assert.Equal("160080;93960", stops[1][8]);
                    // Column 9 is empty where no client matched.
                    Assert.Equal(new[] { "", "Client: Depozit" }, stops.Select(r => r[9]).ToArray());
                    // Column 6 is a distance, checked only within a range.
                    Assert.InRange(double.Parse(stops[1][6]), 3500, 4000);
                    // Stops are counted per car.
                    Assert.Equal(new[] { new[] { "B-01-DEM", "2" } }, Rows(L(f, "poz_car2")));
                    // A stop shorter than the chosen duration is dropped.
                    K(f, "cb_durstat").Checked = true;
                    // With the duration filter on at 700, A's 600-second stop (08:00 to 08:10) is
                    // dropped and C's 840-second stop is kept.
                    WorkDir.Field<NumericUpDown>(f, "durstat").Value = 700;
                    WorkDir.Click(f, "xpButton8_Click");
                    Assert.Equal(new[] { "2025-06-02 08:31:00" }, Rows(L(f, "points_list")).Select(r => r[1]).ToArray());
                    // Printing opens the page through Process.Start, so Opened tolerates a missing
                    // desktop opener.
                    Opened(f, "xpButton55_Click");
                    Assert.Contains("<td>Depozit</td>", Temp(dir, "printclienti.html"));
                });
                form.Dispose();
            }
        }

        /// <summary>
        /// The whole date range goes into one trip sheet.
        /// </summary>
        [Fact]
        public void AllInOneMakesOneTripSheetOfTheWholeRange()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                ThreeStops(dir);
                Open(dir, form, null, f =>
                {
                    OnlyFirstCar(f.points_car2);
                    D(f, "points_from").Value = Sunday;
                    // The range runs from Sunday 00:00 to Monday 12:00; Sunday has no data for
                    // this car.
                    D(f, "points_to").Value = Monday.AddHours(12);
                    WorkDir.Click(f, "xpButton44_Click");
                    string page = Temp(dir, "FP_dbd.html");
                    // The page header shows the car and the full range.
                    Assert.Contains("B-01-DEM/2025-06-01 00:00:00 <--> 2025-06-02 12:00:00", page);
                    // No cars summary section appears with a single car.
                    Assert.DoesNotContain("Sinteza masini", page);
                    // The summary list has one item, for the single checked car.
                    Assert.Single(L(f, "sinteza").Items);
                    foreach (ListViewItem car in f.points_car2.Items) car.Checked = false;
                    // With no car checked, the button shows a message and produces no report.
                    WorkDir.Click(f, "xpButton36_Click");
                    Assert.Equal("There is no car checked!", dir.Messages.Last());
                });
                form.Dispose();
            }
        }

        /// <summary>
        /// The KML export draws one track per checked car, and the collisions report pairs cars
        /// that were close at the same time.
        /// </summary>
        [Fact]
        public void KmlAndCollisionsFollowTheCheckedCarsTracks()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                ThreeStops(dir);
                // B-02-DEM is 10 units of latitude from A at 08:00:30 and far north at 08:30.
                Positions(dir, Monday, "b02dem", "08:00:30 0 44260010 26060000", "08:30:00 0 44300000 26060000");
                Open(dir, form, null, f =>
                {
                    // Checks the first two cars, B-01-DEM and B-02-DEM.
                    foreach (ListViewItem car in f.points_car2.Items) car.Checked = car.Index < 2;
                    D(f, "points_from").Value = Monday;
                    D(f, "points_to").Value = Monday.AddHours(12);
                    WorkDir.Click(f, "xpButton32_Click");
                    string kml = Temp(dir, "fp.kml");
                    // Coordinates are written longitude first, then latitude, then 0, as KML
                    // orders them.
                    Assert.Contains("<name>B-01-DEM</name><LineString><coordinates>26.1,44.4333333333333,0 ", kml);
                    Assert.Contains("<name>B-02-DEM</name>", kml);
                    WorkDir.Click(f, "xpButton51_Click");
                    string page = Temp(dir, "coliziuni.html");
                    // The two cars meet near 08:00.
                    Assert.Contains("<td>B-01-DEM</td><td>B-02-DEM</td><td>2025-06-02 08:00</td><td>2</td>", page);
                    // At 08:30 B-02-DEM is at latitude 44300000 and B-01-DEM at 44280000, so no
                    // meeting is listed.
                    Assert.DoesNotContain("08:30", page);
                });
                form.Dispose();
            }
        }

        /// <summary>Adds positions dated today to the stand-in server's car: "hh:mm:ss speed lat lon".</summary>
        internal static void Today(ServerFixture server, string car, params string[] points)
        {
            // Reads the fixture's private data folder by reflection to find the car files it
            // serves.
            string data = (string)typeof(ServerFixture).GetField("data", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(server);
            // Each line has a fixed 9 first, today's date, the time, latitude, longitude, speed,
            // then 3, ending in LF only. Coordinates are required: a point with fewer than four
            // fields throws. Lines are appended, so repeated calls add to the file.
            File.AppendAllText(Path.Combine(data, "flota", "pozitii", car + ".txt"), string.Concat(points.Select(p => { string[] x = p.Split(' '); return "9\t" + DateTime.Now.ToString("yyyy-MM-dd") + "\t" + x[0] + "\t" + x[2] + "\t" + x[3] + "\t" + x[1] + "\t3\n"; })));
        }

        /// <summary>
        /// The current-day trip sheet is built from today's positions on the server, not from the
        /// day files.
        /// </summary>
        [Fact]
        public void TheCurrentDayTripSheetComesFromTodaysTripRecords()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                // Stopped 06:00 to 06:09, moving 06:10 to 06:19, then stopped from 06:20 to 06:40.
                Today(server, "b01dem", "06:00:00 0 44260000 26060000", "06:09:00 0 44260000 26060000", "06:10:00 10 44260000 26060000", "06:19:00 10 44280000 26060000",
                    "06:20:00 0 44280000 26060000", "06:40:00 0 44280000 26060000");
                // B-02-DEM's day starts with a stop: its first trip leaves from that stop.
                Today(server, "b02dem", "00:00:00 0 44260000 26060000", "00:09:00 0 44260000 26060000", "00:10:00 10 44260000 26060000", "00:19:00 10 44280000 26060000",
                    "00:20:00 0 44280000 26060000");
                Open(dir, form, null, f =>
                {
                    // Checks the two cars by plate text rather than by index.
                    foreach (ListViewItem item in f.points_car2.Items) item.Checked = item.Text == "B-01-DEM" || item.Text == "B-02-DEM";
                    // The page is opened with Process.Start, so Opened is used.
                    Opened(f, "xpButton52_Click");
                    // Cell separators are turned into tabs so the nine-minute stop (06:00 to
                    // 06:09) can be matched as "stationare\t0h 9m 0s\t".
                    Assert.Contains("stationare\t0h 9m 0s\t", File.ReadAllText(dir.PathOf("temp", "fp_today_b01dem.txt")).Replace("</td><td>", "\t"));
                    string page = Temp(dir, "fp_ziuacurenta.html");
                    // B-02-DEM's day starts with a stop at 00:00, shown with "-" and a zero
                    // distance.
                    Assert.Contains("<tr><td>00:00:00</td><td>-</td><td align='right'>0</td>", page);
                    Assert.Contains("<tr><td>06:09:00</td>", page);
                    // The distance of a trip appears right-aligned.
                    Assert.Contains("<td align='right'>3704</td>", page);
                    Assert.Contains("<td>06:20:00</td>", page);
                    // B-02-DEM's first trip row starts at the end of its first stop, 00:09.
                    Assert.Contains("<tr><td>00:09:00</td>", page);
                });
                form.Dispose();
            }
        }
    
        /// <summary>
        /// A town zone is written where getoras reads zones, and the report lists entering and
        /// leaving it.
        /// </summary>
        [Fact]
        public void TownVisitsListTheTownsEnteredAndLeft()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                ThreeStops(dir);
                // Otopeni: a square of 60" around the first position, in the zone file getoras reads.
                double lat = form.ll_s("44260000"), lon = form.ll_s("26060000");
                // The second string returned by zonag2 is split on '-' into the folder parts of
                // the zone file's path.
                string[] zone = form.zonag2(lat, "N", lon, "E", 3)[1].Split('-');
                // The corners lie 30 either side of the point on each axis, in the order the
                // polygon is stored.
                dir.Write("1\tcatCities\tOtopeni\t-\t" + (lat - 30) + "," + (lon - 30) + ";" + (lat + 30) + "," + (lon - 30) + ";" + (lat + 30) + "," + (lon + 30) + ";" + (lat - 30) + "," + (lon + 30) + "\r\n",
                    "structura", "zone", "N", zone[0] + "-" + zone[1] + "-" + zone[2], zone[3], zone[4], "O.txt");
                Open(dir, form, "vizitareLocalitatiToolStripMenuItem", f =>
                {
                    OnlyFirstCar(f.loco_cars);
                    // Chooses the town zones as the kind of place to visit.
                    C(f, "tip").Text = "Localitati";
                    f.loco_from.Value = Monday;
                    f.loco_to.Value = Monday.AddHours(12);
                    WorkDir.Click(f, "xpButton5_Click");
                    // The car enters at its first position at 08:00. It leaves at 08:20, when its
                    // latitude reaches 44270000, which is outside the square.
                    Assert.Equal(new[] { new[] { "B-01-DEM", "2025-06-02 08:00:00", "A intrat in Otopeni" }, new[] { "B-01-DEM", "2025-06-02 08:20:00", "A iesit din Otopeni" } }, Rows(f.vizite));
                    f.vizite.Items[1].Selected = true;
                    // Double-clicking the selected row shows its fields as a message.
                    WorkDir.Click(f, "vizite_DoubleClick");
                    Assert.Equal("masina: B-01-DEM\r\nmoment: 2025-06-02 08:20:00\r\neveniment: A iesit din Otopeni\r\n", dir.Messages.Last());
                });
                form.Dispose();
            }
        }

        /// <summary>
        /// Acceleration limits and short stops counted from one car's speeds.
        /// </summary>
        [Fact]
        public void DrivingRegimeCountsHardAccelerationsAndShortStops()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                // Speeds 0, 15, 15, 5, 5, 0, 0, 5 at the listed seconds give one rise, one sharp
                // fall and a one-minute stop.
                Positions(dir, Monday, "b01dem", "08:00:00 0", "08:00:05 15", "08:00:10 15", "08:00:12 5", "08:00:20 5", "08:01:00 0", "08:02:00 0", "08:03:00 5");
                Open(dir, form, "regimDeMersToolStripMenuItem", f =>
                {
                    // This box checks all three cars; OnlyFirstCar then narrows the choice to
                    // B-01-DEM.
                    K(f, "checkBox7").Checked = true;
                    Assert.Equal(3, f.regim_cars.CheckedItems.Count);
                    OnlyFirstCar(f.regim_cars);
                    f.regim_from.Value = Monday;
                    f.regim_to.Value = Monday.AddHours(12);
                    WorkDir.Click(f, "xpButton6_Click");
                    string[] r = Row(L(f, "lst_regim").Items[0]);
                    // -5 and 3 match the steepest changes: 15 to 5 over 2 seconds, and 0 to 15
                    // over 5 seconds.
                    Assert.Equal(new[] { "B-01-DEM", "-5", "3", "1", "2", "1", "5", "-5", "3" }, r.Take(9).ToArray());
                    // Column 9 starts with the moment and position of the 08:00:12 reading, where
                    // the fall ends.
                    Assert.StartsWith("2025-06-02 08:00:12 (44g26m0s;26g6m0s)", r[9]);
                    D(f, "DayPicker").Value = Monday;
                    WorkDir.Click(f, "xpButton9_Click");
                    // Daily results use their own day picker, not the regime range.
                    Assert.Equal(new[] { "B-01-DEM", "2s", "5s" }, Row(f.dailyResultsListView.Items[0]).Take(3).ToArray());
                    WorkDir.Click(f, "xpButton19_Click");
                    // "1m 0s" matches the stop from 08:01 to 08:02.
                    Assert.Equal(new[] { "B-01-DEM", "2", "1m 0s" }, Row(f.dailyResultsListView.Items[0]).Take(3).ToArray());
                });
                form.Dispose();
            }
        }

        /// <summary>
        /// The chosen reference car heads the comparison table even when it has no data.
        /// </summary>
        [Fact]
        public void TheComparisonPutsTheReferenceCarFirstAndConsumptionMeetsRefuellings()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                Positions(dir, Monday, "b01dem", "08:00:00 0", "08:00:05 15", "08:00:10 15", "08:00:12 5", "08:00:20 5");
                Open(dir, form, null, f =>
                {
                    OnlyFirstCar(f.regim_cars);
                    // The reference car is set by the text of etalon.
                    f.etalon.Text = "B-02-DEM";
                    D(f, "from_compar").Value = D(f, "to_compar").Value = Monday;
                    WorkDir.Click(f, "xpButton10_Click");
                    string page = Temp(dir, "comparatie.html");
                    // The reference car comes first, marked "(etalon)", with 0s; B-01-DEM follows
                    // with 7s.
                    Assert.Contains("<B>2025-06-02</B><table border=\"1\"><tr><th>Masina</th><th>t &lt; amin + t &gt; amax</th></tr><tr><td>B-02-DEM (etalon)</td><td>0s</td></tr><tr><td>B-01-DEM</td><td>7s</td></tr>", page);
                    f.regim_from.Value = Monday;
                    f.regim_to.Value = Monday.AddHours(12);
                    // The consumption report reads the regime range, so regim_from and regim_to
                    // are set first.
                    WorkDir.Click(f, "xpButton29_Click");
                    // Only the pattern of the row is checked: a number, 0, then a negative number.
                    Assert.Matches("<tr><td>B-01-DEM</td><td>[0-9.]+</td><td>0</td><td>-[0-9.]+</td></tr>", Temp(dir, "consalim.html"));
                });
                form.Dispose();
            }
        }
    
        /// <summary>
        /// Adding writes lines to actiuni.txt, and removing the checked ones rewrites the file.
        /// </summary>
        [Fact]
        public void ActionsAreAddedAndRemovedInActiuniTxt()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                Open(dir, form, "automateToolStripMenuItem", f =>
                {
                    // Two actions with different report types, addresses and cars.
                    foreach (var add in new[] { new[] { "Senzori", "x@y.example", "B-01-DEM" }, new[] { "Localitati", "z@y.example", "B-02-DEM" } })
                    {
                        C(f, "tip_raport").Text = add[0];
                        C(f, "tip_actiune").Text = "Send e-mail";
                        WorkDir.Field<TextBox>(f, "adresa_actiune").Text = add[1];
                        C(f, "car_actiune").Text = add[2];
                        WorkDir.Click(f, "xpButton11_Click");
                    }
                    // Checks only the first action added.
                    f.lista_actiuni.Items[0].Checked = true;
                    WorkDir.Click(f, "xpButton12_Click");
                });
                // Read after the window is closed: only the unchecked second action is left, as
                // tab-separated fields.
                Assert.Equal(new[] { "Localitati\tSend e-mail\tz@y.example\tB-02-DEM" }, File.ReadAllLines(dir.PathOf("actiuni.txt")));
                form.Dispose();
            }
        }

        /// <summary>Zone depou of map Bucharest (geofencing\Bucharest\depou.tif/.txt), all inside, centred on position 44260000 26060000.</summary>
        internal static void Depou(WorkDir dir, Form1 form)
        {
            // xy_from_latlon gives the map position of the default point.
            double[] xy = form.xy_from_latlon("Bucharest", form.ll_s("44260000"), form.ll_s("26060000"));
            // The zone file holds the position divided by 256 and rounded, followed by 100.
            dir.Write("z;" + Math.Round(xy[0] / 256) + "," + Math.Round(xy[1] / 256) + ",100", "geofencing", "Bucharest", "depou.txt");
            // The 1200 × 1200 image is cleared to black, the state the summary calls all inside.
            using (var black = new System.Drawing.Bitmap(1200, 1200))
            {
                // The Graphics is disposed before the bitmap is saved.
                using (var g = System.Drawing.Graphics.FromImage(black)) g.Clear(System.Drawing.Color.Black);
                black.Save(dir.PathOf("geofencing", "Bucharest", "depou.tif"));
            }
        }

        /// <summary>
        /// The cars versus zones page lists each car and zone with the inside distance.
        /// </summary>
        [Fact]
        public void TheCarsVersusZonesPageCarriesTheInsideAndOutsideTotals()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                Depou(dir, form);
                ThreeStops(dir);
                Open(dir, form, null, f =>
                {
                    // The window loads the depou zone from the Bucharest map folder as one Area
                    // row.
                    Assert.Equal(new[] { new[] { "Bucharest", "depou", "Area" } }, Rows(f.geofs_group));
                    OnlyFirstCar(f.geof_cars);
                    f.geofs_group.Items[0].Checked = true;
                    D(f, "geof_from").Value = Monday;
                    D(f, "geof_to").Value = Monday.AddHours(12);
                    // xpButton16 runs before xpButton17, which writes cvsg.html.
                    WorkDir.Click(f, "xpButton16_Click");
                    WorkDir.Click(f, "xpButton17_Click");
                    // The row ends in "Distanta IN=", and the value after it is not checked.
                    Assert.Contains("<tr><td>B-01-DEM</td><td>depou</td><td>Bucharest</td><td>2025-06-02 00:00:00~2025-06-02 12:00:00</td><td>Distanta IN=", Temp(dir, "cvsg.html"));
                });
                form.Dispose();
            }
        }

        /// <summary>
        /// Points of a tour are visited only when the car stays long enough. The legs run from
        /// leaving one point to entering the next.
        /// </summary>
        [Fact]
        public void PointsTourCountsOnlyStaysLongEnoughAndReportsTheLegsBetween()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                ThreeStops(dir);
                // A, B and C sit at the points 159960, 160020 and 160080 with 93960, one for each
                // stop of ThreeStops. B's sixth field is 200, while A and C have 300.
                dir.Write("A\tBucharest\tB#a\t0\t0\t100\t300\t\tclient\t159960\t93960\r\nB\tBucharest\tB#b\t0\t0\t100\t200\t\tclient\t160020\t93960\r\nC\tBucharest\tB#c\t0\t0\t100\t300\t\tclient\t160080\t93960\r\n", "points", "Tur.txt");
                Open(dir, form, "traseeToolStripMenuItem", f =>
                {
                    C(f, "points_group3").Text = "Tur";
                    // The points list adds two columns to the file fields: a count, starting at 0,
                    // and an empty one.
                    Assert.Equal(new[] { "A", "Bucharest", "B#a", "0", "0", "100", "300", "159960", "93960", "0", "" }, Row(L(f, "punctele").Items[0]));
                    K(f, "checkBox11").Checked = true;
                    OnlyFirstCar(L(f, "points_car3"));
                    D(f, "points_from3").Value = Monday;
                    D(f, "points_to3").Value = Monday.AddHours(12);
                    WorkDir.Click(f, "points_print_Click");
                    // Only A and C give in and out events. A is left at 08:11, when the car starts
                    // moving.
                    Assert.Equal(new[] { "2025-06-02 08:00:00 A in", "2025-06-02 08:11:00 A out", "2025-06-02 08:30:00 C in", "2025-06-02 08:45:00 C out" }, Rows(L(f, "evlist")).Select(r => string.Join(" ", r)).ToArray());
                    // Column 9 counts the visits of each point: B is never counted.
                    Assert.Equal(new[] { "1", "0", "1" }, Rows(L(f, "punctele")).Select(r => r[9]).ToArray());
                    string[] leg = Row(L(f, "points_list3").Items[0]);
                    // The leg runs from leaving A at 08:11 to entering C at 08:30.
                    Assert.Equal(new[] { "B-01-DEM", "2025-06-02 08:11:00", "2025-06-02 08:30:00", "159960;93960", "160080;93960", "A", "C" }, leg.Take(7).ToArray());
                    Assert.Contains("<td>A</td><td>C</td>", Temp(dir, "puncte.html"));
                });
                form.Dispose();
            }
        }

        /// <summary>
        /// The input log counts the changes of each input, and the GPS input list shows the stored
        /// states per reading.
        /// </summary>
        [Fact]
        public void SensorLogsCountTheInputChangesAndSpellTheStoredStates()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                MotorEvents(dir);
                // B-02-DEM's day file carries state fields with extra values joined by '~', and
                // only a 3 in the middle line.
                dir.Write("1\t08:00:00\t44260000\t26060000\t0\t3~5~1\r\n2\t08:01:30\t44260000\t26060000\t0\t3\r\n3\t08:03:00\t44260000\t26060000\t0\t3~0~0\r\n", "date", "2025", "6", "2", "b02dem.txt");
                Open(dir, form, "contoareToolStripMenuItem", f =>
                {
                    D(f, "ilog_from").Value = D(f, "ilog_to").Value = Monday;
                    WorkDir.Click(f, "xpButton18_Click");
                    // One closing and one opening of Motor for B-01-DEM.
                    Assert.Equal(new[] { new[] { "B-01-DEM", "2025-06-02", "Motor", "1", "1" } }, Rows(L(f, "ilogs")));
                    D(f, "igps_from").Value = D(f, "igps_to").Value = Monday;
                    WorkDir.Click(f, "xpButton30_Click");
                    string[][] rows = Rows(L(f, "igpss"));
                    Assert.Equal(new[] { "B-02-DEM", "2025-06-02", "08:00:00", "5", "1", "1", "0", "1", "0", "0", "0", "0", "0", "1", "0", "0", "0", "0", "0", "0", "0", "-" }, rows[0]);
                    // The second row is the 08:03 reading, and its last column holds 3.
                    Assert.Equal(new[] { "08:03:00", "3" }, new[] { rows[1][2], rows[1][21] });
                });
                form.Dispose();
            }
        }

        /// <summary>
        /// The analog list filters by car and channel, then smooths the values.
        /// </summary>
        [Fact]
        public void AnalogReportListsTheChannelsValuesAndSmoothsThem()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                // Lines are date, dashless id, time, channel and value.
                dir.Write("2025-06-02\tb01dem\t08:00:00\t0\t10\r\n2025-06-02\tb01dem\t08:01:00\t1\t99\r\n2025-06-02\tb01dem\t08:02:00\t0\t20\r\n2025-06-02\tb02dem\t08:02:00\t0\t50\r\n2025-06-02\tb01dem\t08:03:00\t0\t60\r\n",
                    "conflicte", "zile", "2025", "6", "2", "temp", "raport_analog.txt");
                Open(dir, form, "analogiciToolStripMenuItem", f =>
                {
                    C(f, "analogcar").Text = "B-01-DEM";
                    C(f, "analogsenzor").Text = "0";
                    D(f, "dela_analogday").Value = Monday;
                    D(f, "panala_analogday").Value = Monday.AddHours(12);
                    WorkDir.Click(f, "xpButton21_Click_1");
                    // The 08:01 line on channel 1 and B-02-DEM's line are left out; the rest stay
                    // in time order.
                    Assert.Equal(new[] { new[] { "2025-06-02 08:00:00", "0", "10" }, new[] { "2025-06-02 08:02:00", "0", "20" }, new[] { "2025-06-02 08:03:00", "0", "60" } }, Rows(L(f, "analoglist")));
                    WorkDir.Click(f, "xpButton22_Click");
                    // Each value becomes the mean of itself and its neighbours: (10+20)/2 = 15,
                    // (10+20+60)/3 = 30, (20+60)/2 = 40.
                    Assert.Equal(new[] { "15", "30", "40" }, Rows(L(f, "analoglist")).Select(r => r[2]).ToArray());
                });
                form.Dispose();
            }
        }

        /// <summary>
        /// The dispatcher tab logs in with the server's user and password.
        /// </summary>
        [Fact]
        public void TheDispatcherConnectsWithTheServersLogin()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                Open(dir, form, "dispeceratToolStripMenuItem", f =>
                {
                    WorkDir.Field<TextBox>(f, "user").Text = "test";
                    WorkDir.Field<TextBox>(f, "pass").Text = "wrong";
                    // A wrong password shows a message and leaves the user label empty.
                    WorkDir.Click(f, "button1_Click");
                    Assert.Equal("User-password incorrect", dir.Messages.Last());
                    Assert.Equal("", WorkDir.Field<Label>(f, "label34").Text);
                    WorkDir.Field<TextBox>(f, "pass").Text = "test";
                    WorkDir.Click(f, "button1_Click");
                    // After a good login the label shows the user name.
                    Assert.Equal("test", WorkDir.Field<Label>(f, "label34").Text);
                    Assert.Equal("2", WorkDir.Field<RichTextBox>(f, "richTextBox1").Text);
                });
                form.Dispose();
            }
        }
    
        internal static void Report(WorkDir dir, string name, params string[] lines)
        {
            // Each line gets the fixed Monday date field in front, and its spaces become tabs. For
            // example, "b01dem 08:05:00 72" becomes the date, then "b01dem\t08:05:00\t72". The
            // file is written under conflicte\zile\2025\6\2\temp as raport_<name>.txt.
            dir.Write(string.Concat(lines.Select(l => "2025-06-02\t" + l.Replace(" ", "\t") + "\r\n")), "conflicte", "zile", "2025", "6", "2", "temp", "raport_" + name + ".txt");
        }

        /// <summary>
        /// Generating Mobileye data writes the day's places file, and the events list reads it
        /// back.
        /// </summary>
        [Fact]
        public void MobileyeGenerateAddsThePlacesThatGetReads()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                Report(dir, "me", "b01dem 08:05:00 0 15 0 2 44260000 26060000 72", "b02dem 08:06:00 0 15 0 2 44260000 26060000 72");
                // Gives WhenOpen an empty action for Form_ie, in addition to the one Open
                // registers for alte_rapoarte.
                dir.WhenOpen<Form_ie>(ie => { });
                Open(dir, form, "mobilEyeToolStripMenuItem", f =>
                {
                    D(f, "pozmefrom").Value = D(f, "pozmeto").Value = Monday;
                    WorkDir.Click(f, "xpButton37_Click");
                    // Lines are counted per car by dashless id.
                    Assert.Equal(new[] { new[] { "b01dem", "1" }, new[] { "b02dem", "1" } }, Rows(L(f, "me_cars")));
                    // Each generated line has 13 tab-separated fields.
                    Assert.Equal(13, File.ReadAllLines(dir.PathOf("conflicte", "zile", "2025", "6", "2", "temp", "pozitii_me.txt"))[0].Split('\t').Length);
                    OnlyFirstCar(f.carlist_me);
                    // checkBox13 is ticked before the events are read.
                    K(f, "checkBox13").Checked = true;
                    D(f, "dela_me").Value = Monday;
                    D(f, "panala_me").Value = Monday.AddHours(12);
                    WorkDir.Click(f, "xpButton31_Click");
                    // The row holds the car, the moment, two event texts, the values taken from
                    // the report line and its raw coordinates.
                    Assert.Equal(new[] { "B-01-DEM", "2025-06-02 08:05:00", "Avertizare masina", "", "72", "1.5", "30", "44260000", "26060000", "Avertizare ciocnire frontala" }, Row(f.listev_me.Items[0]));
                    // Only the checked car's event is listed.
                    Assert.Single(f.listev_me.Items);
                    // The page carries a count of 1 for the event type.
                    Assert.Contains("Avertizare ciocnire frontala</font></td><td align='right' bgcolor='#FFEBCD'><font face='arial, verdana' color='#CD3700' size='1'>1", Temp(dir, "rapme.html"));
                });
                form.Dispose();
            }
        }

        /// <summary>
        /// Temperature lines are generated per day, then read back for the checked cars.
        /// </summary>
        [Fact]
        public void TemperatureGenerateThenGetListsTheCheckedCarsValues()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                // B-01-DEM's 08:05 line comes before its 08:01 line in the file.
                Report(dir, "tc", "b01dem 08:05:00 4.5 10 44260000 26060000", "b02dem 08:06:00 7 0 44260000 26060000", "b01dem 08:01:00 5 0 44260000 26060000");
                Open(dir, form, "temperaturaToolStripMenuItem", f =>
                {
                    D(f, "poztcfrom").Value = D(f, "poztcto").Value = Monday;
                    WorkDir.Click(f, "xpButton38_Click");
                    // Generated lines are counted per car: two for b01dem and one for b02dem.
                    Assert.Equal(new[] { new[] { "b01dem", "2" }, new[] { "b02dem", "1" } }, Rows(L(f, "tc_cars")));
                    K(f, "cartcceck").Checked = true;
                    // cartcceck checks every car, then the second one is cleared again.
                    L(f, "carlist_tc").Items[1].Checked = false;
                    D(f, "dela_tc").Value = Monday;
                    D(f, "panala_tc").Value = Monday.AddHours(12);
                    WorkDir.Click(f, "xpButton39_Click");
                    // Only B-01-DEM's lines, listed in time order even though the file lists 08:05
                    // first.
                    Assert.Equal(new[] { new[] { "B-01-DEM", "2025-06-02 08:01:00", "5", "", "0", "44260000", "26060000" }, new[] { "B-01-DEM", "2025-06-02 08:05:00", "4.5", "", "10", "44260000", "26060000" } }, Rows(L(f, "listev_tc")));
                    // Each car gets its own table on the page.
                    Assert.Contains("<B>B-01-DEM</B><table border='1'><tr><th>Moment</th>", Temp(dir, "raptc.html"));
                });
                form.Dispose();
            }
        }

        /// <summary>
        /// Probe values are used to find refuelling and draining, and to draw the tank chart.
        /// </summary>
        [Fact]
        public void ProbeValuesShowRefuellingAndDrainingAndTheTankChart()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                // The level goes 50, 50, 48, 48, 80, 90, 85 between 08:00 and 08:40.
                Report(dir, "sonda", "b01dem 08:00:00 20 50 0 44260000 26060000", "b01dem 08:10:00 20 50 10 44260000 26060000", "b01dem 08:20:00 20 48 10 44260000 26060000",
                    "b01dem 08:30:00 20 48 0 44260000 26060000", "b01dem 08:31:00 20 80 0 44260000 26060000", "b01dem 08:32:00 20 90 0 44260000 26060000", "b01dem 08:40:00 20 85 0 44260000 26060000");
                // Set by the desen action, so the test can check that a chart window opened at
                // all.
                bool drawn = false;
                dir.WhenOpen<desen>(d =>
                {
                    drawn = true;
                    Assert.Equal("rezervor", d.sursa);
                    Assert.Equal("2025-06-02 08:00:00", d.start_time);
                    // Sample index 6 is the 08:40 reading, 2400 seconds after the 08:00 start,
                    // with level 85.
                    Assert.Equal(new double[] { 2400, 85 }, new[] { d.datedesen[0, 6], d.datedesen[1, 6] });
                });
                Open(dir, form, "sondaCombustibilToolStripMenuItem", f =>
                {
                    D(f, "pozsondafrom").Value = D(f, "pozsondato").Value = Monday;
                    WorkDir.Click(f, "xpButton46_Click");
                    // All seven lines are counted for b01dem.
                    Assert.Equal(new[] { new[] { "b01dem", "7" } }, Rows(L(f, "sonda_cars")));
                    OnlyFirstCar(L(f, "carlist_sonda"));
                    D(f, "dela_sonda").Value = Monday;
                    D(f, "panala_sonda").Value = Monday.AddHours(12);
                    WorkDir.Click(f, "xpButton47_Click");
                    // Index 4 is the fifth reading, 08:31 with level 80.
                    Assert.Equal(new[] { "B-01-DEM", "2025-06-02 08:31:00", "20", "80", "", "0", "44260000", "26060000" }, Row(L(f, "listev_sonda").Items[4]));
                    WorkDir.Click(f, "xpButton48_Click");
                    // xpButton48 runs before xpButton49, which writes rapsondaev.html.
                    WorkDir.Click(f, "xpButton49_Click");
                    string page = Temp(dir, "rapsondaev.html");
                    // The refuelling runs from 48 at 08:30 to 90 at 08:32, a rise of 42.
                    Assert.Contains("<td>Alimentare</td><td>2025-06-02 08:30:00</td><td>2025-06-02 08:32:00</td><td>48</td><td>90</td><td>42</td>", page);
                    // The drain runs from 90 at 08:32 to 85 at 08:40, a change of -5.
                    Assert.Contains("<td>Scurgere</td><td>2025-06-02 08:32:00</td><td>2025-06-02 08:40:00</td><td>90</td><td>85</td><td>-5</td>", page);
                    // The drop from 50 to 48 is not reported as an event.
                    Assert.DoesNotContain("<td>50</td><td>48</td>", page);
                });
                // Checked after Open returns, once the chart window's action has run.
                Assert.True(drawn);
                form.Dispose();
            }
        }
    
        /// <summary>
        /// The summaries read backed-up days and export kilometres and consumption to the server.
        /// </summary>
        [Fact]
        public void SynthesesExportTheKilometresAndFuelToTheCarsCrm()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                // FuelTests.BackupJune prepares the days the summaries read.
                FuelTests.BackupJune(form);
                Open(dir, form, "sintezeToolStripMenuItem", f =>
                {
                    // Checks the first two cars in the summaries list.
                    foreach (ListViewItem car in L(f, "masini_sinteze").Items) car.Checked = car.Index < 2;
                    D(f, "dela_sinteze").Value = D(f, "panala_sinteze").Value = Monday;
                    WorkDir.Click(f, "xpButton34_Click");
                    // Row fields: car, day, three durations, kilometres, two figures, then
                    // consumption 1.85.
                    Assert.Equal(new[] { "B-01-DEM", "2025-06-02", "0h 27m 0s", "9h 13m 0s", "14h 20m 0s", "20231", "45", "54", "1.85" }, Row(L(f, "lista_sinteze").Items[0]));
                    K(f, "checkBox12").Checked = true;
                    K(f, "km_sinteze").Checked = K(f, "consum_sinteze").Checked = true;
                    WorkDir.Click(f, "xpButton35_Click");
                    // The export must show no message starting with "Eroare".
                    Assert.Empty(dir.Messages.Where(m => m.StartsWith("Eroare")));
                    WorkDir.Click(f, "xpButton53_Click");
                    Assert.Contains("<td>B-01-DEM</td><td align='right'>0h 27m 0s</td><td align='right'>9h 13m 0s</td><td align='right'>14h 20m 0s</td><td align='right'>20231</td><td align='right'>45</td>", Temp(dir, "ar_sinteza.html"));
                    // A day that was never backed up keeps its "-" and the days after it are filled.
                    D(f, "dela_sinteze").Value = Sunday;
                    WorkDir.Click(f, "xpButton34_Click");
                    // Every field of the Sunday row stays "-".
                    Assert.Equal(new[] { "B-01-DEM", "2025-06-01", "-", "-", "-", "-", "-", "-", "-" }, Row(L(f, "lista_sinteze").Items[0]));
                    // The Monday row still gets its values after the empty Sunday.
                    Assert.Equal("0h 27m 0s", Row(L(f, "lista_sinteze").Items[1])[2]);
                });
                string data = (string)typeof(ServerFixture).GetField("data", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(server);
                // The first line of m2mkm.txt is skipped. Each later line holds a number per car,
                // the day, kilometres and consumption.
                Assert.Equal(new[] { "501\t2025-06-02\t20231\t1.85", "502\t2025-06-02\t7520\t0.53" }, File.ReadAllLines(Path.Combine(data, "flota", "m2mkm.txt")).Skip(1).ToArray());
                form.Dispose();
            }
        }

        [Fact]
        public void TodaysSpeedingOpensFromTheRapoarteMenu()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                // Speed 30 at 08:00, then 10 at 08:01.
                Today(server, "b01dem", "08:00:00 30 44260000 26060000", "08:01:00 10 44260000 26060000");
                // This item selects the towns tab.
                Open(dir, form, "ziuaCurentaToolStripMenuItem", f => Assert.Equal("tabPageLOC", f.tabControl1.SelectedTab.Name));
                string page = Temp(dir, "deptras.html");
                // 108 matches the speed of 30 multiplied by 3.6.
                Assert.Contains("(ExtraUrban) v=108Km/h", page);
                // The 10 reading, 36 after the same conversion, is not listed.
                Assert.DoesNotContain("v=36Km/h", page);
                form.Dispose();
            }
        }
    }
}
