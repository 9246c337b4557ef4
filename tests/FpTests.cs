/*
 * Drives the FP window's tabs for drivers, schedules, points, route-sheet points, point groups and
 * programs, and its program activity report. FP is opened by clicking a main-window menu handler
 * and taking the last FP in Application.OpenForms. Dialogs FP opens are handled by WhenOpen
 * callbacks registered before the click, so the callback acts and asserts while its dialog is
 * shown. Client writes the clienti.txt lines the point dialogs read, WriteGeofence provides the
 * zone that the advanced search lists, and AddFromMap fills a group or program through that
 * search. Results are checked in the list views through Row and in the text files FP writes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SELNODEX.Tests
{
    public class FpTests
    {
        /// <summary>The programs and route sheets window, as the main window's menu item opens it.</summary>
        internal static FP Open(Form1 form, string handler)
        {
            WorkDir.Click(form, handler);
            // Last picks the window the click just opened; the earlier FP is disposed first in the
            // loop below, so it is never the one picked.
            return Application.OpenForms.OfType<FP>().Last();
        }

        /// <summary>A clienti.txt line: name, map, address, x, y, radius, minimum stay, details, type, lat, lon, P1-P10.</summary>
        internal static string Client(string name, string map, string address, string lat, string lon)
        {
            // The fixed fields are x 10, y 20, radius 100, minimum stay 300, details "det" and
            // type "client", followed by ten empty P columns, 21 fields in all. The 10/20/100/300
            // reappear in later point rows; lat and lon appear only in program files.
            return string.Join("\t", new[] { name, map, address, "10", "20", "100", "300", "det", "client", lat, lon }.Concat(Enumerable.Repeat("", 10)));
        }

        /// <summary>
        /// Row includes the first sub-item, so index 0 is the item's own text and a row reads left
        /// to right like its file line.
        /// </summary>
        internal static string[] Row(ListViewItem item) => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();

        [Fact]
        public void EachMenuItemOpensTheWindowOnItsTab()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                // Both program menu items open the Programs tab; each FP is disposed before the
                // next click, so Open always finds the new window.
                foreach (var (handler, tab) in new[] { ("soferiToolStripMenuItem_Click", "Drivers"), ("grupuriDePuncteToolStripMenuItem_Click", "Point groups"),
                    ("programeToolStripMenuItem_Click", "Programs"), ("activitatePeProgrameToolStripMenuItem_Click", "Programs") })
                {
                    FP fp = Open(form, handler);
                    Assert.Equal(tab, fp.tabControl1.SelectedTab.Text);
                    Assert.Equal(new[] { "B-01-DEM", "B-02-DEM", "IF-03-DEM" }, fp.cars_group.Items.Cast<string>());
                    fp.Dispose();
                }
                form.Dispose();
            }
        }

        [Fact]
        public void DriversAreAddedAndEditedInSoferiTxt()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                FP fp = Open(form, "soferiToolStripMenuItem_Click");
                // Save is clicked twice in the dialog. The first click writes the driver with "
                // Ion " trimmed; the second is refused because a driver with the same surname and
                // first name exists.
                dir.WhenOpen<add_driver>(d =>
                {
                    WorkDir.Field<TextBox>(d, "nume").Text = "Popescu";
                    WorkDir.Field<TextBox>(d, "prenume").Text = " Ion ";
                    WorkDir.Field<TextBox>(d, "rfid").Text = "A1";
                    WorkDir.Click(d, "button15_Click");
                    WorkDir.Click(d, "button15_Click");
                });
                WorkDir.Click(fp, "add_driver_Click");
                Assert.Equal(new[] { "Popescu\tIon\tA1" }, File.ReadAllLines(dir.PathOf("soferi.txt")));
                // Skip(1) leaves out the first save's message, so the only message after it must
                // be the duplicate refusal.
                Assert.Equal(new[] { "Exista deja un sofer cu acelasi nume si acelasi prenume" }, dir.Messages.Skip(1));

                // Editing needs a selected row; the edit dialog opens filled from it, and saving
                // rewrites that driver's line in place, so soferi.txt still has one line.
                fp.drivers.Items[0].Selected = true;
                dir.WhenOpen<edit_driver>(d =>
                {
                    Assert.Equal(new[] { "Popescu", "Ion", "A1" }, new[] { d.nume.Text, d.prenume.Text, d.rfid.Text });
                    d.rfid.Text = "B2";
                    WorkDir.Click(d, "button15_Click");
                });
                WorkDir.Click(fp, "edit_driver_Click");
                Assert.Equal(new[] { "Popescu\tIon\tB2" }, File.ReadAllLines(dir.PathOf("soferi.txt")));
                fp.Dispose();
                form.Dispose();
            }
        }

        [Fact]
        public void SchedulesOfOneCarAndDriverMayTouchButNotOverlap()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                // soferi.txt is written before FP opens, and the schedule dialog lists the driver
                // as surname and first name joined by a space.
                dir.Write("Popescu\tIon\tA1\r\n", "soferi.txt");
                FP fp = Open(form, "soferiToolStripMenuItem_Click");
                dir.WhenOpen<add_orar>(d =>
                {
                    Assert.Equal(new[] { "B-01-DEM", "B-02-DEM", "IF-03-DEM" }, d.car.Items.Cast<string>());
                    Assert.Equal(new[] { "Popescu Ion" }, d.driver.Items.Cast<string>());
                    d.car.SelectedIndex = 0;
                    d.driver.SelectedIndex = 0;
                    // Same car and driver each time: 8-12 is accepted, 12-14 is accepted because
                    // touching at 12:00 is not an overlap, and 11-13 overlaps both and is refused
                    // with the "Noua alocare" message.
                    foreach (var (from, to) in new[] { (8, 12), (12, 14), (11, 13) })
                    {
                        d.from.Value = DateTime.Today.AddHours(from);
                        d.to.Value = DateTime.Today.AddHours(to);
                        WorkDir.Click(d, "button1_Click");
                    }
                });
                WorkDir.Click(fp, "add_orar_Click");
                Assert.Equal(new[] { "B-01-DEM|Popescu Ion|08:00:00|12:00:00", "B-01-DEM|Popescu Ion|12:00:00|14:00:00" },
                    fp.orare.Items.Cast<ListViewItem>().Select(i => string.Join("|", Row(i))));
                Assert.StartsWith("Noua alocare este in contradictie", dir.Messages.Last());

                // The schedules list is on tab index 3, selected before editing as the user would.
                fp.tabControl1.SelectedIndex = 3;
                fp.orare.Items[1].Selected = true;
                dir.WhenOpen<edit_orar>(d =>
                {
                    Assert.Equal(new[] { "B-01-DEM", "Popescu Ion", "12:00:00", "14:00:00" }, new[] { d.car.Text, d.driver.Text, d.from.Value.ToString("HH:mm:ss"), d.to.Value.ToString("HH:mm:ss") });
                    // Moving the start to 11:00 on the same car overlaps the 08-12 schedule and is
                    // refused; switching to B-02-DEM removes the conflict, so that save goes
                    // through. This gives two refusals in total, one from adding and one here.
                    d.from.Value = DateTime.Today.AddHours(11);
                    WorkDir.Click(d, "button1_Click");
                    d.car.SelectedIndex = 1;
                    WorkDir.Click(d, "button1_Click");
                });
                WorkDir.Click(fp, "edit_orar_Click");
                Assert.Equal(new[] { "B-02-DEM", "Popescu Ion", "11:00:00", "14:00:00" }, Row(fp.orare.Items[1]));
                Assert.Equal(2, dir.Messages.Count(m => m.StartsWith("Noua alocare")));
                fp.Dispose();
                form.Dispose();
            }
        }

        [Fact]
        public void PointsAreAddedAndEdited()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                dir.Write(Client("Depozit", "Bucharest", "Str. A 1", "159960", "93960") + "\n" + Client("Magazin", "Bucharest", "Str. B 2", "159000", "93000") + "\n", "clienti.txt");
                FP fp = Open(form, "soferiToolStripMenuItem_Click");
                dir.WhenOpen<add_point>(d =>
                {
                    // Romania is offered although no client line here names it, so the map list is
                    // not built from clienti.txt alone.
                    Assert.Equal(new[] { "Bucharest", "Romania" }, d.harta.Items.Cast<string>());
                    d.harta.SelectedItem = "Bucharest";
                    d.punct.SelectedItem = "Magazin";
                    WorkDir.Click(d, "save1_Click");
                });
                WorkDir.Click(fp, "add_point_Click");
                // A new point row gets 00:00:00 to 23:59:59 as its window, "Nealocata", "Nealocat"
                // and four dashes as defaults, then x, y, radius and stay from the client line.
                Assert.Equal("Magazin|Bucharest|Str. B 2|00:00:00|23:59:59|Nealocata|Nealocat|-|-|-|-|10|20|100|300", string.Join("|", Row(fp.listView1.Items[0])));

                fp.tabControl1.SelectedIndex = 4;
                fp.listView1.Items[0].Selected = true;
                dir.WhenOpen<edit_point>(d =>
                {
                    Assert.Equal(new[] { "Bucharest", "Magazin", "Str. B 2" }, new[] { d.harta.Text, d.punct.Text, d.adresa.Text });
                    d.punct.SelectedItem = "Depozit";
                    // After switching to Depozit, address index 0 picks its address "Str. A 1";
                    // only the first three columns are checked.
                    d.adresa.SelectedIndex = 0;
                    WorkDir.Click(d, "save1_Click");
                });
                WorkDir.Click(fp, "edit_point_Click");
                Assert.Equal(new[] { "Depozit", "Bucharest", "Str. A 1" }, Row(fp.listView1.Items[0]).Take(3));
                fp.Dispose();
                form.Dispose();
            }
        }

        [Fact]
        public void RouteSheetPointsKeepTheSheetInStep()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                dir.Write(Client("Depozit", "Bucharest", "Str. A 1", "159960", "93960") + "\n" + Client("Magazin", "Bucharest", "Str. B 2", "159000", "93000") + "\n", "clienti.txt");
                FP fp = Open(form, "soferiToolStripMenuItem_Click");
                // A 15-column placeholder row sits first in listView2, so the added route points
                // land at indices 1 and 2, which fp.indici records as "1~2".
                fp.listView2.Items.Add(new ListViewItem(Enumerable.Repeat("x", 15).ToArray()));
                dir.WhenOpen<add_point_fp>(d =>
                {
                    // The first save has only the map chosen and adds Depozit, the point the
                    // dialog offers first; the second adds Magazin.
                    d.harta.SelectedItem = "Bucharest";
                    WorkDir.Click(d, "save1_Click");
                    d.punct.SelectedItem = "Magazin";
                    WorkDir.Click(d, "save1_Click");
                });
                WorkDir.Click(fp, "add_point_fp_Click");
                Assert.Equal("1~2", fp.indici);
                Assert.Equal(new[] { "Depozit", "Magazin" }, fp.smK_EditListView1.Items.Cast<ListViewItem>().Select(i => i.Text));

                fp.tabControl1.SelectedIndex = 5;
                fp.smK_EditListView1.Items[1].Selected = true;
                dir.WhenOpen<edit_point_fp>(d =>
                {
                    Assert.Equal(new[] { "Bucharest", "Magazin", "Str. B 2" }, new[] { d.harta.Text, d.punct.Text, d.adresa.Text });
                    d.punct.SelectedItem = "Depozit";
                    d.adresa.SelectedIndex = 0;
                    WorkDir.Click(d, "save1_Click");
                });
                // Editing row 1 of the route sheet also replaces its row in listView2, index 2, so
                // both lists keep the same columns for that point.
                WorkDir.Click(fp, "edit_point_fp_Click");
                Assert.Equal(new[] { "x", "Depozit", "Depozit" }, fp.listView2.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(Row(fp.smK_EditListView1.Items[1]), Row(fp.listView2.Items[2]));
                fp.Dispose();
                form.Dispose();
            }
        }

        /// <summary>Advanced on a group or program tab, filtered on the map Bucharest, then ADD.</summary>
        internal static void AddFromMap(WorkDir dir, object window, string handler)
        {
            // The advanced dialog lists only zone Z on Bucharest, the one WriteGeofence creates.
            // Checking harta and choosing Bucharest filters by map, xpButton1 searches and
            // xpButton2 adds the found points to the calling window.
            dir.WhenOpen<advanced_pointsgroup>(a =>
            {
                Assert.Equal(new[] { "Bucharest|Z|Area|" }, a.geof.Items.Cast<ListViewItem>().Select(i => string.Join("|", Row(i))));
                Assert.Contains("client", a.types.Items.Cast<string>());
                WorkDir.Field<CheckBox>(a, "harta").Checked = true;
                a.maps.SelectedItem = "Bucharest";
                WorkDir.Click(a, "xpButton1_Click");
                WorkDir.Click(a, "xpButton2_Click");
            });
            WorkDir.Click(window, handler);
        }

        internal static void WriteGeofence(WorkDir dir)
        {
            // A blank 20x20 TIFF at geofencing/Bucharest/Z.tif is enough for the zone to be
            // listed.
            Directory.CreateDirectory(dir.PathOf("geofencing", "Bucharest"));
            using (var tif = new Bitmap(20, 20))
                tif.Save(dir.PathOf("geofencing", "Bucharest", "Z.tif"), ImageFormat.Tiff);
        }

        [Fact]
        public void ALocalGroupIsFilledFromTheSearchSavedAndSelectedAgain()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                dir.Write(Client("Depozit", "Bucharest", "Str. A 1", "159960", "93960") + "\n" + Client("Ferma", "Romania", "Sat C", "160000", "90000") + "\n", "clienti.txt");
                WriteGeofence(dir);
                FP fp = Open(form, "grupuriDePuncteToolStripMenuItem_Click");
                // Typing a new name and pressing Select starts an empty group G. The map filter
                // leaves out Ferma, whose map is Romania, so only Depozit is added.
                fp.def_cbx_points.Text = "G";
                WorkDir.Click(fp, "sel_grup_Click");
                AddFromMap(dir, fp, "avansat_grup_Click");
                WorkDir.Click(fp, "save_grup_Click");
                // A group line keeps name, map, address, x, y, radius, stay, details and type,
                // with no latitude or longitude.
                Assert.Equal(new[] { "Depozit\tBucharest\tStr. A 1\t10\t20\t100\t300\tdet\tclient" }, File.ReadAllLines(dir.PathOf("points", "G.txt")));

                // Select with no existing group chosen shows an empty list; choosing G from the
                // list reloads the saved row.
                WorkDir.Click(fp, "sel_grup_Click");
                Assert.Empty(fp.def_points.Items);
                fp.def_cbx_points.SelectedItem = "G";
                WorkDir.Click(fp, "sel_grup_Click");
                Assert.Equal("Depozit|Bucharest|Str. A 1|10|20|100|300|det|client", string.Join("|", Row(fp.def_points.Items[0])));
                fp.Dispose();
                form.Dispose();
            }
        }

        [Fact]
        public void ALocalProgramKeepsLatitudeAndLongitude()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                dir.Write(Client("Depozit", "Bucharest", "Str. A 1", "159960", "93960") + "\n", "clienti.txt");
                WriteGeofence(dir);
                FP fp = Open(form, "programeToolStripMenuItem_Click");
                // Saving before a program is selected only shows this message.
                WorkDir.Click(fp, "save_prog_Click");
                Assert.Equal("Nu ati ales nici un program pentru a fi salvat (cu butonul Select)", dir.Messages.Last());
                fp.def_cbx_progs.Text = "P";
                WorkDir.Click(fp, "sel_prog_Click");
                AddFromMap(dir, fp, "avansat_prog_Click");
                WorkDir.Click(fp, "save_prog_Click");
                // The program file stores lat 159960 and lon 93960 where the group file stores x
                // and y, which is what the test name means by keeping them.
                Assert.Equal(new[] { "Depozit\tBucharest\tStr. A 1\t159960\t93960\t100\t300\tdet\tclient" }, File.ReadAllLines(dir.PathOf("points", "programe", "P.txt")));
                // The saved program is then offered in the report's program list.
                Assert.Equal(new[] { "P" }, fp.progs_group.Items.Cast<string>());
                fp.Dispose();
                form.Dispose();
            }
        }

        [Fact]
        public void TheProgramReportFindsTheVisitsInTheBackedUpDay()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                // The backup writes the positions the report reads, for the two backed-up days.
                FuelTests.BackupJune(form);
                // A point where B-01-DEM stands 08:21-08:50 and one far from its stops.
                dir.Write("A\tBucharest\ta\t159936\t93969\t100\t300\t\tclient\r\nC\tBucharest\tc\t160500\t93960\t100\t300\t\tclient\r\n", "points", "programe", "P.txt");
                // The user's geofence: a black one around the car's stop.
                double[] xy = form.xy_from_latlon("Bucharest", form.ll_s("44256080"), form.ll_s("26061500"));
                // The geofence file is built from the map coordinates of the car's stop, each
                // divided by 256, so the zone sits around that stop.
                dir.Write("0,0;" + xy[0] / 256 + "," + xy[1] / 256 + ",100", "geofencing", "Bucharest", "Z.txt");
                using (var tif = new Bitmap(1200, 1200))
                {
                    using (var g = Graphics.FromImage(tif)) g.Clear(Color.Black);
                    tif.Save(dir.PathOf("geofencing", "Bucharest", "Z.tif"), ImageFormat.Tiff);
                }
                FP fp = Open(form, "activitatePeProgrameToolStripMenuItem_Click");
                fp.progs_group.SelectedItem = "P";
                fp.cars_group.SelectedItem = "B-01-DEM";
                // The geofence item is written as map~zone.
                fp.geofs_group.SelectedItem = "Bucharest~Z";
                // The first day is inside the backup; the second has no positions, which exercises
                // the empty case.
                foreach (DateTime day in new[] { new DateTime(2025, 6, 2), new DateTime(2025, 6, 4) })
                {
                    // The report covers 08:00 to 09:00 of each day.
                    fp.day1.Value = day;
                    fp.h_from1.Value = day.AddHours(8);
                    fp.h_to1.Value = day.AddHours(9);
                    dir.WhenOpen<rapfp>(r =>
                    {
                        WorkDir.Field<CheckBox>(r, "detaliate").Checked = true;
                        WorkDir.Click(r, "xpButton1_Click");
                    });
                    WorkDir.Click(fp, "rapp_Click");
                    // The report opens a help window; Single requires exactly one, and disposing
                    // it keeps the next pass's lookup unambiguous.
                    Application.OpenForms.OfType<help>().Single().Dispose();
                    string page = File.ReadAllText(dir.PathOf("temp", "raport_programe.html"));
                    if (day.Day == 2)
                    {
                        // In the hour window, A is visited by a 1740 s stop, 08:21 to 08:50 (29 ×
                        // 60), 15 m away. C is unvisited, and its nearest stop, 08:00 to 08:10, is
                        // listed as 600 s.
                        Assert.Contains("<tr><td>1</td><td>1</td><td>2</td></tr>", page);
                        Assert.Contains("<td>3600(s)</td><td>0(s)</td><td>0(s)</td>", page);
                        Assert.Contains("stationare: 1740sec(08:21:00 <-> 08:50:00) la 15 metri de punct", page);
                        Assert.Contains("<td>NEVIZITAT</td><td>Cea mai apropiata:<br>stationare: 600sec(08:00:00 <-> 08:10:00) la ", page);
                    }
                    else
                    {
                        // No positions that day: both points unvisited, with no nearest stop.
                        Assert.Contains("<tr><td>0</td><td>2</td><td>2</td></tr>", page);
                        Assert.Contains("<td>NEVIZITAT</td><td></td>", page);
                    }
                }
                fp.Dispose();
                form.Dispose();
            }
        }
    }
}
