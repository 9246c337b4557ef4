/*
 * Exercises the dispatcher windows reached from the main window: who gets a dispatcher window,
 * late cars, car, point and tracker alarms, disarm windows, cameras, the dispatch log and the
 * dispatch map. Each test builds a ServerFixture and a WorkDir, logs in through Login or Start,
 * and drives private click handlers through WorkDir.Click. It then checks the visible controls,
 * the tab-separated tables the server keeps under its data directory, and the message boxes
 * collected in WorkDir.Messages. The helpers chain: SetPoint uses Opened to reach the point alarm
 * window and loads a point, which the point tests need before any other button acts.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SELNODEX.Tests
{
    public class DispatchTests
    {
        /// <summary>The main window as Program.Main creates it for the given user (password = name).</summary>
        private static Form1 Login(WorkDir dir, ServerFixture server, string user)
        {
            // The working directory gets the program files and a server.txt line naming this
            // server before Form1 is constructed, so anything the constructor reads at start finds
            // them.
            dir.CopyProgramFiles();
            dir.Write("Local\t" + server.Address + "\r\n", "server.txt");
            // The second argument has four semicolon-separated fields: yesterday as yyyy-MM-dd
            // twice, then the user twice. For "demo" it reads "<yesterday>;<yesterday>;demo;demo".
            string yesterday = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");
            return new Form1(server.Address, yesterday + ";" + yesterday + ";" + user + ";" + user);
        }

        /// <summary>The window of type T that the handler opens with Show.</summary>
        private static T Opened<T>(object form, string handler) where T : Form
        {
            WorkDir.Click(form, handler);
            // Last takes the most recently opened window of type T, because earlier windows of the
            // same type can still be listed in Application.OpenForms.
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>The rows of a table of the stand-in's data (data/flota/name.txt).</summary>
        private static string[][] Table(ServerFixture server, string name)
        {
            // Lines starting with # are skipped and the rest are split on tabs without trimming,
            // so r[2] in the callers is the third column of a row.
            return File.ReadAllLines(Path.Combine(WorkDir.Field<string>(server, "data"), "flota", name + ".txt"))
                .Where(l => !l.StartsWith("#")).Select(l => l.Split('\t')).ToArray();
        }

        /// <summary>Point → the point alarm window, with the supervised point chosen and SET.</summary>
        private static AlarmarePunct SetPoint(Form1 form)
        {
            var window = Opened<AlarmarePunct>(form.disper1, "xpButton1_Click");
            // The point is chosen by typing its name into the combo box; xpButton2_Click then
            // loads it, and the other point buttons act on what that click loaded.
            WorkDir.Field<ComboBox>(window, "cbx_nume_punct").Text = "Magazin Unirii";
            WorkDir.Click(window, "xpButton2_Click");
            return window;
        }

        [Fact]
        public void TheCommandCenterOpensForADispatcherOnly()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Login(dir, server, "demo");
                // Only a dispatcher login starts the refresh timer; it is stopped at once so its
                // ticks cannot change state while the test continues.
                Assert.True(form.RefreshTimerD.Enabled);
                form.RefreshTimerD.Stop();
                Assert.Equal(1, form.disp);
                Assert.Equal("1", form.iddisp);
                Assert.Equal("demo\tdemo", form.upslog);
                Assert.True(form.disper1.Visible);
                Assert.Equal(1, form.disper1.cineeparinte);
                // Closing the dispatcher window sets form.disp back to 0, so disp follows whether
                // that window is open, not only who logged in.
                form.disper1.Close();
                Assert.Equal(0, form.disp);
                form.disper1.Dispose();
                form.Dispose();

                // The same working directory is reused; user "test" gets disp 0, no dispatcher
                // window and no running timer.
                form = Login(dir, server, "test");
                Assert.Equal(0, form.disp);
                Assert.Null(form.disper1);
                Assert.False(form.RefreshTimerD.Enabled);
                form.Dispose();
            }
        }

        [Fact]
        public void LateCarsAreTheWatchedCarsSilentForOverAnHour()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Start(dir, server);
                // A position line stamped with the current time is appended for B-02-DEM, so that
                // car has reported recently and only B-01-DEM stays silent for more than an hour.
                File.AppendAllText(Path.Combine(WorkDir.Field<string>(server, "data"), "flota", "pozitii", "b02dem.txt"),
                    "9\t" + DateTime.Now.ToString("yyyy-MM-dd\tHH:mm:ss") + "\t44235200\t26070800\t0\t3\n");
                string[][] rows = null;
                // The capture is registered before getlatecar because the latecars window is shown
                // during that call; each row keeps the car name and the second column.
                dir.WhenOpen<latecars>(l => rows = l.listView1.Items.Cast<ListViewItem>().Select(i => new[] { i.Text, i.SubItems[1].Text }).ToArray());
                form.getlatecar();
                Assert.Equal(new[] { "B-01-DEM" }, rows.Select(r => r[0]));
                // The second column is read as a whole number of seconds and must exceed 3600, one
                // hour.
                Assert.True(long.Parse(rows[0][1]) > 3600);
                form.Dispose();
            }
        }

        [Fact]
        public void ACarAlarmIsRaisedForAWatchedCar()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Start(dir, server);
                var window = Opened<AlarmareMasina>(form.disper1, "xpButton2_Click");
                var cars = WorkDir.Field<ListView>(window, "lst_overcars");
                Assert.Equal(new[] { "B-01-DEM", "B-02-DEM" }, cars.Items.Cast<ListViewItem>().Select(i => i.Text));
                // Selecting the first listed car before Edit_car_Click raises its alarm: an alarme
                // row with "masina" and the plate, and an actiuni_dispecer row with code 8.
                cars.Items[0].Selected = true;
                WorkDir.Click(window, "Edit_car_Click");
                Assert.Contains("Masina a fost alarmata", dir.Messages);
                Assert.Contains(Table(server, "alarme"), r => r[2] == "masina" && r[3] == "B-01-DEM");
                Assert.Contains(Table(server, "actiuni_dispecer"), r => r[2] == "8" && r[3] == "B-01-DEM");
                window.Dispose();
                form.Dispose();
            }
        }

        [Fact]
        public void APointIsArmedDisarmedAndAlarmed()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Start(dir, server);
                AlarmarePunct window = SetPoint(form);
                Assert.DoesNotContain(dir.Messages, m => m.StartsWith("S-a umblat"));
                // A successful SET shows no message starting with "S-a umblat" and enables these
                // four buttons, which the rest of the test clicks.
                Assert.True(new[] { "xpButton4", "xpButton5", "xpButton6", "xpButton9" }.All(b => WorkDir.Field<Button>(window, b).Enabled));

                // Arm, then query the state, then disarm; getdezarm refreshes the main window's
                // dezarm grid, which must then list the point in its first row.
                WorkDir.Click(window, "xpButton4_Click");
                WorkDir.Click(window, "xpButton7_Click");
                Assert.Contains("Stare punct: armat", dir.Messages);
                WorkDir.Click(window, "xpButton5_Click");
                form.getdezarm();
                Assert.Equal("Magazin Unirii", WorkDir.Field<DataGridView>(form, "dezarm").Rows[0].Cells[0].Value);
                WorkDir.Click(window, "xpButton3_Click");
                Assert.Contains("Punctul a fost alarmat.", dir.Messages);
                // The clicks in this test leave exactly three actiuni_dispecer rows, codes 11, 12
                // and 9 in that order, so any other handler here that logged an action would break
                // this assertion.
                Assert.Equal(new[] { "11", "12", "9" }, Table(server, "actiuni_dispecer").Select(r => r[2]));
                window.Dispose();
                form.Dispose();
            }
        }

        [Fact]
        public void TheDisarmWindowsListLeavesOutWindowsEndingBeforeTheyStart()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Start(dir, server);
                AlarmarePunct window = SetPoint(form);
                var windows = Opened<FerestreDezarmare>(window, "xpButton8_Click");
                Assert.True(windows.Visible);
                // Only two windows are listed, each shown as its start and end in "Xh Ym Zs" form
                // across the item text and its first sub-item.
                Assert.Equal(new[] { "8h 0m 0s-17h 0m 0s", "20h 0m 0s-23h 30m 0s" },
                    windows.intervale.Items.Cast<ListViewItem>().Select(i => i.Text + "-" + i.SubItems[1].Text));
                windows.Dispose();
                window.Dispose();
                form.Dispose();
            }
        }

        [Fact]
        public void ThePointCamerasAreListed()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Start(dir, server);
                AlarmarePunct window = SetPoint(form);
                var cameras = Opened<camere>(window, "xpButton9_Click");
                Assert.Equal(new[] { "Intrare http://camere.example/unirii/intrare", "Depozit http://camere.example/unirii/depozit" },
                    cameras.listView1.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text));
                // Opening the cameras also logs action code 21, with PD01 in the fifth column.
                Assert.Contains(Table(server, "actiuni_dispecer"), r => r[2] == "21" && r[4] == "PD01");
                cameras.Dispose();
                window.Dispose();
                form.Dispose();
            }
        }

        [Fact]
        public void ATrackerIsFoundAndAlarmedByADispatcherOnly()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Start(dir, server);
                var window = Opened<AlarmareTracker>(form.disper1, "xpButton4_Click");
                WorkDir.Field<ComboBox>(window, "cbx_nume_punct").Text = "TR01";
                WorkDir.Click(window, "xpButton2_Click");
                // SET on the tracker code fills the name box with the tracker's name.
                Assert.Equal("Curier Victoriei", WorkDir.Field<TextBox>(window, "nume").Text);
                // A NUME search for lowercase "curier" still finds TR01, so this search matches
                // regardless of letter case.
                WorkDir.Field<ComboBox>(window, "criteriu").SelectedItem = "NUME";
                WorkDir.Field<TextBox>(window, "txtcrit").Text = "curier";
                WorkDir.Click(window, "xpButton1_Click");
                Assert.Equal("TR01", WorkDir.Field<ListView>(window, "listView1").Items[0].SubItems[1].Text);
                WorkDir.Click(window, "xpButton3_Click");
                Assert.Contains("Punctul a fost alarmat.", dir.Messages);
                // Alarming the tracker writes a comenzi row whose second column is the tracker's
                // name, plus an actiuni_dispecer row with code 10.
                Assert.Contains(Table(server, "comenzi"), r => r[1] == "Curier Victoriei" && r[6] == "Mihai");
                Assert.Contains(Table(server, "actiuni_dispecer"), r => r[2] == "10" && r[3] == "Curier Victoriei");
                window.Dispose();
                form.Dispose();

                form = Login(dir, server, "test");
                dir.Messages.Clear();
                // For a non-dispatcher, constructing AlarmareTracker on its own shows the "Nu
                // sunteti dispecer" message; Messages is cleared first so Single sees only that
                // message.
                new AlarmareTracker(new disper(form, null) { cineeparinte = 1 }).Dispose();
                Assert.StartsWith("Nu sunteti dispecer", dir.Messages.Single());
                form.Dispose();
            }
        }

        [Fact]
        public void TheLogShowsTheDispatchLog()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Start(dir, server);
                WorkDir.Click(form.disper1, "xpButton6_Click");
                // With no entries yet, the log button shows a message instead of a window; after
                // puneinlogdispecer writes one, the same button opens viewlog with that text.
                Assert.Contains("Nu aveti log-uri.", dir.Messages);
                form.puneinlogdispecer("alarma preluata");
                var log = Opened<viewlog>(form.disper1, "xpButton6_Click");
                Assert.Contains("alarma preluata", log.richTextBox1.Text);
                log.Dispose();
                form.Dispose();
            }
        }

        [Fact]
        public void TheDispatchMapOpensOnTheSavedPageAndDeletesItOnClose()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Start(dir, server);
                var map = Opened<dispec_gmap>(form.disper1, "xpButton5_Click");
                // The map page is written to temp/dispg.html and loaded from that path. The gmap
                // flag is 1 while the map is open; closing the map sets it to 0 and deletes the
                // file.
                Assert.Equal(dir.PathOf("temp", "dispg.html"), map.webView21.Source.LocalPath);
                Assert.Contains("search_local", File.ReadAllText(dir.PathOf("temp", "dispg.html")));
                Assert.Equal(1, form.disper1.gmap);
                map.Close();
                Assert.Equal(0, form.disper1.gmap);
                Assert.False(File.Exists(dir.PathOf("temp", "dispg.html")));
                form.Dispose();
            }
        }

        /// <summary>
        /// Start comes from StartTests, so these tests log in exactly as the start tests do.
        /// </summary>
        private static Form1 Start(WorkDir dir, ServerFixture server) => StartTests.Start(dir, server);
    }
}
