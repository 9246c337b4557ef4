/*
 * Covers the Consum window and the Bonuri receipts window opened from it: car types and details,
 * fitting parameters from estimates, speed intervals, sensor consumption, charts and HTML reports,
 * receipts, card-report import and card-name pairs. Consum is always opened through WithConsum,
 * which registers a WhenOpen callback and clicks the menu item, so every action runs while Consum
 * is shown; WithBonuri nests Bonuri inside that in the same way. BackupJune writes two days of
 * positions for the report tests, and ClickPage ignores the failure to launch a page so the
 * written HTML can still be read. Tests assert on WorkDir.Messages, on files in the working
 * directory and, for saves that reach the server, on a page fetched from it.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SELNODEX.Tests
{
    /// <summary>Consum (Rapoarte›Consumuri): makes, car details, intervals, sensors and reports.</summary>
    public class FuelTests
    {
        /// <summary>Opens Consum from its menu item, as the user does, and acts on it.</summary>
        internal static void WithConsum(WorkDir dir, Form1 form, Action<Consum> action)
        {
            // The flag catches a click that never shows Consum: the callback, and every assertion
            // inside it, would otherwise be skipped without failing.
            bool opened = false;
            dir.WhenOpen<Consum>(c => { opened = true; action(c); });
            WorkDir.Click(form, "consumuriToolStripMenuItem_Click");
            Assert.True(opened);
        }

        /// <summary>Administrare›Backup›Date for 2-3 June 2025: the positions the reports read.</summary>
        internal static void BackupJune(Form1 form)
        {
            // Backup is built directly on the main window; the range is set before xpButton1_Click
            // runs it, and using disposes the window afterwards.
            using (var backup = new Backup(form))
            {
                backup.from.Value = new DateTime(2025, 6, 2);
                backup.to.Value = new DateTime(2025, 6, 3);
                WorkDir.Click(backup, "xpButton1_Click");
            }
        }

        /// <summary>Runs a handler that ends by opening its page with Process.Start, which has no
        /// opener here; the page is written before.</summary>
        internal static void ClickPage(object form, string handler)
        {
            // Handlers run through reflection, so their exceptions arrive wrapped in
            // TargetInvocationException; only a wrapped Win32Exception is ignored, and any other
            // failure still fails the test.
            try { WorkDir.Click(form, handler); }
            catch (TargetInvocationException e) when (e.InnerException is Win32Exception) { }
        }

        /// <summary>The main window logged in as demo, its start messages cleared.</summary>
        internal static Form1 Start(WorkDir dir, ServerFixture server)
        {
            Form1 form = StartTests.Start(dir, server);
            // Clearing the start messages lets tests assert on the exact list of messages their
            // own clicks produce.
            dir.Messages.Clear();
            return form;
        }

        private static void Period(Consum c, string car, DateTime from, DateTime to)
        {
            // Exactly one car is left checked, the one whose text equals car; every other car is
            // unchecked.
            foreach (ListViewItem item in c.carlist.Items) item.Checked = item.Text == car;
            WorkDir.Field<DateTimePicker>(c, "dela").Value = from;
            WorkDir.Field<DateTimePicker>(c, "panala").Value = to;
        }

        private static string Text(Consum c, string box) => WorkDir.Field<Control>(c, box).Text;

        [Fact]
        public void TheMenuOpensConsumWithTheCarsTheMakesAndTheServer()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Start(dir, server);
                string[] cars = { "B-01-DEM", "B-02-DEM", "IF-03-DEM" };
                WithConsum(dir, form, c =>
                {
                    // All four car lists offer the same three cars, and the makes come sorted.
                    foreach (ComboBox list in new[] { c.masina, c.masina_basic, c.masina_detalii, c.carIoCombo })
                        Assert.Equal(cars, list.Items.Cast<string>());
                    Assert.Equal(new[] { "Dacia", "Ford", "Renault" }, c.marca.Items.Cast<string>());
                    Assert.Equal(server.Address, c.server);
                    Assert.Same(form, c.parinte);
                    Assert.Equal("Basic", c.tabcontrol.SelectedTab.Text);
                });
                string tab = null;
                dir.WhenOpen<Consum>(c => tab = c.tabcontrol.SelectedTab.Text);
                // The chart menu item opens the same window on the Rapoarte tab instead of Basic.
                WorkDir.Click(form, "graficeConsum_Click");
                Assert.Equal("Rapoarte", tab);
                Assert.Empty(dir.Messages);
                form.Dispose();
            }
        }

        [Fact]
        public void BasicSavesTheTypeAndDetailsSaveTankAndParameters()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Start(dir, server);
                WithConsum(dir, form, c =>
                {
                    c.masina_basic.SelectedItem = "B-01-DEM";
                    // B-01-DEM starts as a Dacia Logan 1.5 dCi; xpButton4_Click saves the newly
                    // chosen type.
                    Assert.Equal(new[] { "Dacia", "Logan", "1.5 dCi" }, new[] { c.marca.Text, c.model.Text, c.TypeCombo.Text });
                    c.TypeCombo.SelectedItem = "1.6 MPI";
                    WorkDir.Click(c, "xpButton4_Click");

                    // Unset details come from the catalogue of the type.
                    c.masina_detalii.SelectedItem = "B-01-DEM";
                    Assert.Equal(new[] { "1598", "3", "0.0000026", "32000000", "50" }, new[] { Text(c, "capacitate"), Text(c, "ralant"), Text(c, "cfaer"), Text(c, "capcal"), Text(c, "rezervor") });
                    // xpButton8_Click saves the edited idle and tank values for B-01-DEM only:
                    // B-02-DEM still shows its own values, and switching back shows 2.8 and 55.
                    WorkDir.Field<TextBox>(c, "ralant").Text = "2.8";
                    WorkDir.Field<TextBox>(c, "rezervor").Text = "55";
                    WorkDir.Click(c, "xpButton8_Click");
                    c.masina_detalii.SelectedItem = "B-02-DEM";
                    Assert.Equal(new[] { "1995", "4", "80" }, new[] { Text(c, "capacitate"), Text(c, "ralant"), Text(c, "rezervor") });
                    c.masina_detalii.SelectedItem = "B-01-DEM";
                    Assert.Equal(new[] { "2.8", "55" }, new[] { Text(c, "ralant"), Text(c, "rezervor") });
                });
                // Reopening Consum shows the saved type, so it persists beyond the window.
                WithConsum(dir, form, c =>
                {
                    c.masina_basic.SelectedItem = "B-01-DEM";
                    Assert.Equal(new[] { "Dacia", "Logan", "1.6 MPI" }, new[] { c.marca.Text, c.model.Text, c.TypeCombo.Text });
                });
                // Exactly these two messages appear, in order.
                Assert.Equal(new[] { "Tipul a fost salvat", "Detaliile au fost salvate" }, dir.Messages);
                form.Dispose();
            }
        }

        [Fact]
        public void CalculParametriFitsTheModelToFiveEstimatesAndNeedsFive()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Start(dir, server);
                // starts, idle hours, rolling seconds, sum v²dt, sum ½Δv² of five stretches
                double[][] sums = { new[] { 12, 0.5, 3600, 1.2e6, 4.0e4 }, new[] { 20, 1.2, 5400, 2.5e6, 7.5e4 }, new[] { 8, 0.3, 7200, 4.1e6, 3.1e4 },
                    new[] { 30, 2.0, 2400, 0.6e6, 9.0e4 }, new[] { 15, 0.8, 9000, 6.3e6, 5.5e4 } };
                // sporstart, ralant, cfroti, cfaer and masa/(capcal*randament) of the catalogue's 1.5 dCi
                double[] model = { 0.004, 2.2, 0.00012, 0.0000021, 1400 / (36000000 * 0.3) };
                // A row is a tab, the five sums, then their dot product with model. For the first
                // stretch: 12×0.004 + 0.5×2.2 + 3600×0.00012 + 1.2e6×0.0000021 + 4.0e4×1400/10.8e6
                // ≈ 0.048 + 1.1 + 0.432 + 2.52 + 5.185 = 9.285.
                string row(double[] s) => "\t" + string.Join("\t", s) + "\t" + s.Select((v, j) => v * model[j]).Sum() + "\r\n";
                // B-01-DEM gets all five rows; B-02-DEM gets only the first four (i < 4), one
                // fewer than the fit needs.
                dir.Write(string.Concat(sums.Select((s, i) => "B-01-DEM" + row(s) + (i < 4 ? "B-02-DEM" + row(s) : ""))), "estimcons.txt");
                WithConsum(dir, form, c =>
                {
                    c.masina_detalii.SelectedItem = "B-02-DEM";
                    // With four estimates the fit is refused with the message naming 4, and idle
                    // stays at the catalogue's 4.
                    WorkDir.Click(c, "xpButton11_Click");
                    Assert.Equal("4", Text(c, "ralant"));

                    c.masina_detalii.SelectedItem = "B-01-DEM";
                    WorkDir.Click(c, "xpButton11_Click");
                    // The estimates are exact combinations of the model, so the fit returns it
                    // unchanged, and masa comes back as 1400 from the fifth coefficient.
                    Assert.Equal(new[] { "0.004", "2.2", "0.00012", "0.0000021", "1400" }, new[] { Text(c, "sporstart"), Text(c, "ralant"), Text(c, "cfroti"), Text(c, "cfaer"), Text(c, "masa") });
                });
                Assert.Equal(new[] { "Pentru calcul sunt necesare cel putin 5 estimari ale masinii B-02-DEM; exista 4." }, dir.Messages);
                form.Dispose();
            }
        }

        [Fact]
        public void IntervalsChainFromZeroOnlyTheLastGoesAndSaveReachesTheServer()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Start(dir, server);
                WithConsum(dir, form, c =>
                {
                    // add_Click and remove_Click share their names with the Click event's accessors.
                    Action<string> click = name => typeof(Consum).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(object), typeof(EventArgs) }, null)
                        .Invoke(c, new object[] { c, EventArgs.Empty });
                    // Fills the low speed, high speed and consumption boxes, then clicks add.
                    Action<string, string, string> interval = (min, max, cons) =>
                    {
                        WorkDir.Field<TextBox>(c, "vmin").Text = min;
                        WorkDir.Field<TextBox>(c, "vmax").Text = max;
                        WorkDir.Field<TextBox>(c, "consumul").Text = cons;
                        click("add_Click");
                    };
                    var intervale = WorkDir.Field<ListBox>(c, "intervale");
                    // Tab index 2 holds the intervals; B-02-DEM's four existing intervals are
                    // cleared from the list so adding starts from an empty chain.
                    c.tabcontrol.SelectedIndex = 2;
                    c.masina.SelectedItem = "B-02-DEM";
                    Assert.Equal(4, intervale.Items.Count);
                    intervale.Items.Clear();
                    // 10-50 is refused because the first interval must start at 0; 0-50 is
                    // accepted; 60-90 is refused because the next must start at 50; 50-90 is
                    // accepted. Removing index 0 is refused because only the last interval can go,
                    // removing index 1 drops 50-90, and 50-130 then chains on.
                    interval("10", "50", "8");
                    interval("0", "50", "8");
                    interval("60", "90", "7");
                    interval("50", "90", "7");
                    intervale.SelectedIndex = 0;
                    click("remove_Click");
                    intervale.SelectedIndex = 1;
                    click("remove_Click");
                    interval("50", "130", "7.5");
                    WorkDir.Click(c, "save_Click");
                });
                Assert.Equal(new[] { "At the first interval lower speed limit must be zero", "Lower speed limit must be equal with the upper speed limit of the last existing interval",
                    "There can be erased only the last interval", "Consumption was saved in the consumuri/b02dem.txt file" }, dir.Messages);
                // The file holds one min~max~consumption line per interval, followed by the car's
                // Ralanti, Referinta, Demaraj and Spor values, which this test does not set.
                string saved = "0~50~8\r\n50~130~7.5\r\nRalanti=3\r\nReferinta=8\r\nDemaraj=25\r\nSpor=1.8\r\n";
                // The expected text is converted to the platform line ending because that is how
                // the file is written.
                Assert.Equal(saved.Replace("\r\n", Environment.NewLine), File.ReadAllText(dir.PathOf("consumuri", "b02dem.txt")));
                // The server's cars_cons page lists the car with the same lines joined by ';' and
                // ending in <br>, which proves the save reached the server.
                Assert.Contains("B-02-DEM;" + saved.Trim().Replace("\r\n", ";") + "<br>", form.getPage("http://" + server.Address + "/gps/cars_cons.php?user=demo&pass=demo", ""));
                form.Dispose();
            }
        }

        [Fact]
        public void ASensorsConsumptionIsSavedOnTheServer()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Start(dir, server);
                WithConsum(dir, form, c =>
                {
                    // Tab index 3 lists B-01-DEM's two sensors; double-clicking the selected motor
                    // sensor opens detcsenz, and its save updates the list row.
                    c.tabcontrol.SelectedIndex = 3;
                    c.carIoCombo.SelectedItem = "B-01-DEM";
                    ListViewItem motor = c.senzori.Items.Cast<ListViewItem>().Single(i => i.Text == "motor");
                    Assert.Equal(2, c.senzori.Items.Count);
                    motor.Selected = true;
                    dir.WhenOpen<detcsenz>(d =>
                    {
                        Assert.Equal("motor", d.senzor.Text);
                        d.consum.Text = "2.5";
                        WorkDir.Click(d, "xpButton1_Click");
                    });
                    WorkDir.Click(c, "senzori_DoubleClick");
                    Assert.Equal("2.5", motor.SubItems[1].Text);
                    WorkDir.Click(c, "xpButton9_Click");
                });
                Assert.Equal(new[] { "Consumul pe senzori a fost salvat" }, dir.Messages);
                // A masini_io.txt line is the car, a tab, then sensors joined by ~, each as
                // I#input#name#state#consumption.
                Assert.Contains("B-01-DEM\tI#1#motor#inchis#2.5~I#3#marfa#deschis#0", File.ReadAllText(dir.PathOf("masini_io.txt")));
                form.Dispose();
            }
        }

        [Fact]
        public void ConsumVsAlimentariDrawsTheTankAndTotalsTheRefuels()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Start(dir, server);
                BackupJune(form);
                // B-01-DEM refuels 40 and 30 litres in the period, giving 70; the B-02-DEM receipt
                // is left out because Period checks only B-01-DEM.
                dir.Write("2025-06-02 07:00:00\tB-01-DEM\t40\t300\t125000\t1\t-\r\n2025-06-03 23:00:00\tB-01-DEM\t30\t225\t125030\t1\t-\r\n"
                    + "2025-06-02 10:00:00\tB-02-DEM\t50\t375\t-\t1\t-\r\n", "bonuri.txt");
                double[,] tank = null;
                WithConsum(dir, form, c =>
                {
                    Period(c, "B-01-DEM", new DateTime(2025, 6, 1), new DateTime(2025, 6, 4));
                    dir.WhenOpen<desen>(d => tank = d.datedesen);
                    dir.WhenOpen<Form_ie>(f => { });
                    WorkDir.Click(c, "xpButton29_Click");
                });
                // The tank chart data has six columns.
                Assert.Equal(6, tank.GetLength(1));
                string page = File.ReadAllText(dir.PathOf("temp", "CONSAL.html"));
                Assert.Contains("Total alimentari: 70 litri", page);
                // The page's total must equal the value at index 6 of supra_consum for the same
                // period, printed with default number formatting.
                double consum = form.supra_consum("B-01-DEM", "2025-06-01 00:00:00", "2025-06-04 00:00:00")[6];
                Assert.True(consum > 0);
                Assert.Contains("Total consum: " + consum + "<", page);
                Assert.Empty(dir.Messages);
                form.Dispose();
            }
        }

        [Fact]
        public void TheEngineActivityAndTheSensorsConsumptionComeFromTheEvents()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Start(dir, server);
                dir.Write("B-01-DEM\tI#1#motor#inchis#2.5~I#3#marfa#deschis#0\r\n", "masini_io.txt");
                // The events file is date/year/month/day/ev_<car>.txt. Input 1 goes to 1 at 08:00
                // and back to 0 at 09:00, one hour of engine activity.
                dir.Write("08:00:00\t1\t1\r\n09:00:00\t1\t0\r\n", "date", "2025", "6", "2", "ev_b01dem.txt");
                WithConsum(dir, form, c =>
                {
                    Period(c, "B-01-DEM", new DateTime(2025, 6, 2), new DateTime(2025, 6, 2, 23, 0, 0));
                    dir.WhenOpen<help2>(h => { });
                    WorkDir.Click(c, "xpButton10_Click");
                    dir.WhenOpen<help2>(h => { });
                    WorkDir.Click(c, "xpButton12_Click");
                });
                string row = File.ReadAllText(dir.PathOf("temp", "cmot.html")).Split(new[] { "<tr>" }, StringSplitOptions.None)[2];
                // The third part after splitting on <tr> is the first data row, and its ninth cell
                // holds the 3600 s of engine activity.
                Assert.Equal("3600", row.Split(new[] { "<td>" }, StringSplitOptions.None)[8].Replace("</td>", ""));
                string senzori = File.ReadAllText(dir.PathOf("temp", "conssenz.html"));
                // One hour at 2.5 gives 2.5 for the motor sensor; marfa has consumption 0 and no
                // events, so it is not listed.
                Assert.Contains("<td>motor (I1 inchis)</td><td>2.5</td><td>1h 0m 0s</td><td>2.5</td>", senzori);
                Assert.DoesNotContain("marfa", senzori);
                Assert.Contains("<b>Total</b></td><td><b>2.5</b>", senzori);
                form.Dispose();
            }
        }

        [Fact]
        public void TheSpeedAndAccelerationReportsDrawAndWriteTheirPages()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Start(dir, server);
                BackupJune(form);
                // The first chart has one column per position line of IF-03-DEM on that day.
                int positions = File.ReadAllLines(dir.PathOf("date", "2025", "6", "2", "if03dem.txt")).Length;
                var charts = new System.Collections.Generic.List<double[,]>();
                WithConsum(dir, form, c =>
                {
                    Period(c, "IF-03-DEM", new DateTime(2025, 6, 2), new DateTime(2025, 6, 2, 23, 0, 0));
                    // Each of these three handlers opens a chart and a help window; the four below
                    // only write pages and then fail to launch them.
                    foreach (string handler in new[] { "xpButton23_Click", "xpButton14_Click", "xpButton7_Click" })
                    {
                        dir.WhenOpen<desen>(d => charts.Add(d.datedesen));
                        dir.WhenOpen<help2>(h => { });
                        WorkDir.Click(c, handler);
                    }
                    foreach (string handler in new[] { "xpButton13_Click", "xpButton15_Click", "xpButton17_Click", "xpButton18_Click" })
                        ClickPage(c, handler);
                });
                Assert.Equal(3, charts.Count);
                Assert.Equal(positions, charts[0].GetLength(1));
                foreach (string page in new[] { "vitt", "regacc", "grafva1", "grafva", "grafvit", "regacc2" })
                    Assert.Contains("IF-03-DEM", File.ReadAllText(dir.PathOf("temp", page + ".html")));
                Assert.Empty(dir.Messages);
                form.Dispose();
            }
        }

        /// <summary>Consum›Basic›Bonuri, opened from Consum as the user does, acted on; the
        /// receipts are saved when it closes.</summary>
        private static void WithBonuri(WorkDir dir, Form1 form, Action<Bonuri> action)
        {
            WithConsum(dir, form, c =>
            {
                // The generic type is inferred from action, so the callback waits for the Bonuri
                // window that bonuri_Click opens.
                dir.WhenOpen(action);
                WorkDir.Click(c, "bonuri_Click");
            });
        }

        [Fact]
        public void ReceiptsAreAddedEditedAndDeletedInBonuri()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Start(dir, server);
                // An existing B-02-DEM receipt is listed first, so the added B-01-DEM receipt is
                // row 1.
                dir.Write("2025-06-01 09:00:00\tB-02-DEM\t50\t375\t-\t1\tstatia 1\r\n", "bonuri.txt");
                WithBonuri(dir, form, b =>
                {
                    Action<Action<detalii_bon>> add = fill =>
                    {
                        dir.WhenOpen<detalii_bon>(d =>
                        {
                            d.masina.SelectedItem = "B-01-DEM";
                            d.datainreg.Value = new DateTime(2025, 6, 2, 7, 0, 0);
                            d.alimentare.Checked = true;
                            d.cantitate.Value = 40;
                            fill(d);
                            WorkDir.Click(d, "xpButton1_Click");
                        });
                        WorkDir.Click(b, "xpButton1_Click");
                    };
                    // Both adds use the same car and time; the first, with plin checked, is saved
                    // and the second is refused with the duplicate message.
                    add(d => d.plin.Checked = true);
                    add(d => { });
                    b.listView1.Items[1].Selected = true;
                    dir.WhenOpen<detalii_bon>(d =>
                    {
                        Assert.Equal("B-01-DEM", d.masina.Text);
                        d.kilometraj.Checked = true;
                        d.valoare.Value = 125000;
                        WorkDir.Click(d, "xpButton1_Click");
                    });
                    WorkDir.Click(b, "xpButton2_Click");
                    // Row 1 is deselected so only the B-02-DEM row is selected when
                    // xpButton3_Click deletes.
                    b.listView1.Items[1].Selected = false;
                    b.listView1.Items[0].Selected = true;
                    WorkDir.Click(b, "xpButton3_Click");
                });
                Assert.Equal(new[] { "Exista deja un bon la aceeasi data si la aceeasi masina!" }, dir.Messages);
                // One receipt remains: 40 litres, no value ("-"), the edited 125000 km, 1 from
                // plin, and empty notes.
                Assert.Equal(new[] { "2025-06-02 07:00:00\tB-01-DEM\t40\t-\t125000\t1\t" }, File.ReadAllLines(dir.PathOf("bonuri.txt")));
                form.Dispose();
            }
        }

        /// <summary>Answers the next file dialog (Mono's: its window holds the dialog, which holds the
        /// name box and the Open button) with the file, as the user picking it.</summary>
        private static void PickFile(string file)
        {
            // The timer must start before the click, since the modal dialog blocks the caller
            // while timer ticks still run inside its loop. Each tick looks for a visible form
            // whose private owner field holds a FileDialog; once it finds one, the timer is
            // disposed so it acts only once, types the path and presses the open button.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                FileDialog dialog = Application.OpenForms.Cast<Form>().Where(f => f.Visible)
                    .Select(f => f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f) as FileDialog).FirstOrDefault(d => d != null);
                if (dialog == null) return;
                timer.Dispose();
                ((Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = file;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
            };
            timer.Start();
        }

        [Fact]
        public void AFuelCardReportIsImportedOnceForTheCarOfItsCardName()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Start(dir, server);
                // The first line's card name DEM01LUK is paired with B-01-DEM; ALTA has no pair
                // and produces the warning.
                dir.Write("100234\t7001234\tDEM01LUK\t125060\t02/06/2025 12:30\tLukoil Pipera\tMotorina\t298.00\t40\r\n"
                    + "100235\t7009999\tALTA\t5000\t02/06/2025 13:30\tLukoil Pipera\tMotorina\t74.50\t10\r\n", "import", "lukoil.txt");
                WithBonuri(dir, form, b =>
                {
                    // The file is imported twice and still gives one receipt line, so a repeat
                    // import adds nothing; Distinct folds the messages each import repeats.
                    for (int i = 0; i < 2; i++)
                    {
                        PickFile(dir.PathOf("import", "lukoil.txt"));
                        WorkDir.Click(b, "xpButton4_Click");
                    }
                });
                Assert.Equal(new[] { "Format fisier bonuri: lukoil", "Masina `ALTA` din raportul de alimentari nu are corespondent in baza!" }, dir.Messages.Distinct());
                // The import turns dd/MM/yyyy HH:mm into yyyy-MM-dd HH:mm:ss, keeps litres, value
                // and km, writes flag 0, and puts the fuel, station and first column into the
                // notes.
                Assert.Equal(new[] { "2025-06-02 12:30:00\tB-01-DEM\t40\t298.00\t125060\t0\tLukoil[Motorina ~ Lukoil Pipera~100234]" }, File.ReadAllLines(dir.PathOf("bonuri.txt")));
                form.Dispose();
            }
        }

        [Fact]
        public void CarOilKeepsEachCardNameToOneCarAndSavesThemOnClose()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Start(dir, server);
                Func<caroil, string[]> names = co => co.listView1.Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text).ToArray();
                WithBonuri(dir, form, b =>
                {
                    dir.WhenOpen<caroil>(co =>
                    {
                        // B-01-DEM starts with two card names. Giving DEM01LUK to B-02-DEM is
                        // refused because another car holds it, RO-B02DEM is accepted, and the
                        // checked first pair is deleted after the confirmation message.
                        Assert.Equal(new[] { "B-01-DEM=DEM01LUK", "B-01-DEM=RO-B01DEM" }, names(co));
                        co.masina.SelectedItem = "B-02-DEM";
                        co.oilcar.Text = "DEM01LUK";
                        WorkDir.Click(co, "xpButton1_Click");
                        co.oilcar.Text = "RO-B02DEM";
                        WorkDir.Click(co, "xpButton1_Click");
                        co.listView1.Items[0].Checked = true;
                        WorkDir.Click(co, "xpButton2_Click");
                    });
                    WorkDir.Click(b, "xpButton5_Click");
                    // The second opening shows the edited pairs, proving they were saved when the
                    // first window closed.
                    dir.WhenOpen<caroil>(co => Assert.Equal(new[] { "B-01-DEM=RO-B01DEM", "B-02-DEM=RO-B02DEM" }, names(co)));
                    WorkDir.Click(b, "xpButton5_Click");
                });
                Assert.Equal(new[] { "Denumirea aleasa in sistemul de alimentare corespunde deja masinii: B-01-DEM", "Doriti intr-adevar sa stergeti perechile bifate?" }, dir.Messages);
                form.Dispose();
            }
        }

        [Fact]
        public void VerificareBonuriGivesTheLitresPerHundredKmBetweenReceipts()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Start(dir, server);
                // Between the two receipts the car covers 1300 - 1000 = 300 km and the second
                // takes 30 litres, so 30 / 300 × 100 = 10 litres per 100 km.
                dir.Write("2025-06-02 07:00:00\tB-01-DEM\t40\t300\t1000\t1\t-\r\n2025-06-03 07:00:00\tB-01-DEM\t30\t225\t1300\t0\t-\r\n", "bonuri.txt");
                WithBonuri(dir, form, b =>
                {
                    dir.WhenOpen<help2>(h => { });
                    WorkDir.Click(b, "xpButton6_Click");
                });
                Assert.Contains("<tr><td>2025-06-02 07:00:00 &lt;-&gt; 2025-06-03 07:00:00</td><td>10</td><td>-</td></tr>", File.ReadAllText(dir.PathOf("temp", "verbon.html")));
                form.Dispose();
            }
        }
    }
}
