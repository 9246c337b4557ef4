/*
 * Tests that drive the main window against a local server fixture and a temporary working
 * directory. Each test opens both in using blocks, usually starts the window through
 * StartTests.Start, and acts on the child windows it opens through dir.WhenOpen handlers, which
 * run when such a window appears. Messages from the map page go straight into the window's private
 * handler by reflection. Results are read back from the files the program writes under the working
 * directory, from the message boxes gathered in dir.Messages, and from the scripts recorded on the
 * map's WebView. Pump, Pick, Menu, Last and Message are the shared steps.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Xunit;

namespace SELNODEX.Tests
{
    public class MainWindowTests
    {
        /// <summary>Runs the window messages until done holds (the windows opened with Show are acted on from them).</summary>
        private static void Pump(Func<bool> done)
        {
            // The loop stops early once done holds. Otherwise it gives up after 250 rounds, each a
            // DoEvents plus a 20 ms sleep, so about five seconds or more.
            for (int i = 0; i < 250 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // done is checked once more, so a timeout fails the test here instead of letting it go
            // on with a handler that never ran.
            Assert.True(done());
        }

        /// <summary>
        /// Application.OpenForms keeps the windows in the order they opened, so this is the newest
        /// window of type T. Enumerable.Last throws InvalidOperationException if none is open.
        /// </summary>
        private static T Last<T>() where T : Form => Application.OpenForms.OfType<T>().Last();

        /// <summary>A row of one of the map panel's lists: its tab brought to the front, the list shown by its View button.</summary>
        private static ListViewItem Pick(Form1 form, string list, string view, int row)
        {
            // The list is looked up by its field name. The lines after it assume it sits straight
            // on a TabPage inside a TabControl; any other parent makes the casts throw.
            ListView items = WorkDir.Field<ListView>(form, list);
            ((TabControl)items.Parent.Parent).SelectedTab = (TabPage)items.Parent;
            // A null view leaves the list as it already is. Otherwise the named button handler
            // fills it first.
            if (view != null) WorkDir.Click(form, view);
            // row must be below the list's count, or the Items indexer throws
            // ArgumentOutOfRangeException.
            return items.Items[row];
        }

        private static void Menu(Form1 form, string item) => WorkDir.Field<ToolStripMenuItem>(form, item).PerformClick();

        /// <summary>A message of the map page, as the browser hands it to the main window.</summary>
        private static void Message(Form1 form, string text)
        {
            // receptiemesaj is private, so it is found by name. It gets the window as sender and
            // the text as the message. If it were renamed, GetMethod would return null and this
            // line would throw NullReferenceException.
            typeof(Form1).GetMethod("receptiemesaj", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { form, new CoreWebView2WebMessageReceivedEventArgs(text) });
        }

        [Fact]
        public void TheStartOffersABackupFromTheLastOneToYesterday()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                dir.CopyProgramFiles();
                // The last backup is put three days back, in the yyyy-MM-dd form the start string
                // and the prompt use.
                string last = DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd");
                // Answering No makes the constructor log the refusal and carry on. The window is
                // disposed at once because only the prompt and the log matter here.
                dir.YesNo = DialogResult.No;
                // The start string holds the date twice, then demo twice, separated by ';'.
                new Form1(server.Address, last + ";" + last + ";demo;demo").Dispose();
                Assert.Contains("Ultimul back-up este din " + last + ". Doriti sa efectuati acum back-up-ul?", dir.Messages);
                Assert.Contains(": Nu a vrut sa faca back-up", File.ReadAllText(dir.PathOf("temp", "log.txt")));

                // On Yes the Backup window opens, and its handler only reads the range it was
                // given.
                dir.YesNo = DialogResult.Yes;
                DateTime from = default(DateTime), to = default(DateTime);
                // from and to stay at default(DateTime) until the handler runs. Pump below waits
                // on that.
                dir.WhenOpen<Backup>(b => { from = b.from.Value; to = b.to.Value; });
                Form1 form = new Form1(server.Address, last + ";" + last + ";demo;demo");
                Pump(() => to != default(DateTime));
                // The range starts on the last backup's day at 01:00, e.g. three days back at
                // 01:00.
                Assert.Equal(last + " 01:00", from.ToString("yyyy-MM-dd HH:mm"));
                // Only the day is compared, because the end of the range carries a time of day
                // that is not checked.
                Assert.Equal(DateTime.Now.AddDays(-1).Date, to.Date);
                form.Dispose();
            }
        }

        [Fact]
        public void BackupDateSavesEachCarsPositionsOfTheDayAndItsConflicts()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                dir.WhenOpen<Backup>(b =>
                {
                    // Both ends are set to the same day, so a single day is backed up.
                    b.from.Value = b.to.Value = new DateTime(2025, 6, 2);
                    WorkDir.Click(b, "xpButton1_Click");
                });
                Menu(form, "dateToolStripMenuItem");
                // lastbackup moves to the backed-up day once the backup ends. Pump waits for that
                // because the Backup window runs from the message loop.
                Pump(() => form.lastbackup == "2025-06-02");

                // The path uses year, month and day with no zero padding, and the car's plate
                // lower-cased with its dashes dropped: B-01-DEM becomes b01dem.
                string[] rows = File.ReadAllLines(dir.PathOf("date", "2025", "6", "2", "b01dem.txt"));
                // The server fixture's day for this car gives 101 rows.
                Assert.Equal(101, rows.Length);
                Assert.Equal("1\t08:00:00\t44285000\t26031800\t0\t3", rows[0]);
                // The other cars get files of their own, here IF-03-DEM as if03dem.txt.
                Assert.True(File.Exists(dir.PathOf("date", "2025", "6", "2", "if03dem.txt")));
                Assert.Contains("back-up 2025-06-02 - 2025-06-02", File.ReadAllText(dir.PathOf("temp", "log.txt")));

                // The day's conflicts come from those positions: B-01-DEM stands 08:00-08:10 and
                // 08:21-08:50, driving between.
                Assert.Equal("2025-06-02", form.lastconflict);
                string[] stops = File.ReadAllLines(dir.PathOf("conflicte", "zile", "2025", "6", "2", "temp", "raport_stationari.txt"));
                // The first stop runs from 08:00:00 to 08:10:00, which is 00:10:00, and its last
                // column holds it in seconds: 600.
                Assert.Contains("2025-06-02\tb01dem\t00:10:00\t08:00:00\t08:10:00\t160110\t93790.8\t600", stops);
                string[] moves = File.ReadAllLines(dir.PathOf("conflicte", "zile", "2025", "6", "2", "temp", "raport_deplasare.txt"));
                // The drive between the stops runs from 08:10:00 to 08:21:00: 11 minutes, or 660
                // seconds in the last column.
                Assert.Contains("2025-06-02\tb01dem\tdeplasare\t00:11:00\t08:10:00\t08:21:00\t7105\t-\t660", moves);
                Assert.Contains("2025-06-02\tb01dem\tDistanta totala parcursa\t", File.ReadAllText(dir.PathOf("conflicte", "zile", "2025", "6", "2", "temp", "raport_global.txt")));

                // Backup›Conflicte makes them again from the positions alone.
                File.Delete(dir.PathOf("conflicte", "zile", "2025", "6", "2", "temp", "raport_stationari.txt"));
                // lastconflict is set back before the backed-up day. The assert after the menu
                // then shows it moved forward again.
                form.lastconflict = "2000-01-01";
                Menu(form, "conflicteToolStripMenuItem");
                // The rebuilt stops file must match the first one line for line.
                Assert.Equal(stops, File.ReadAllLines(dir.PathOf("conflicte", "zile", "2025", "6", "2", "temp", "raport_stationari.txt")));
                Assert.Equal("2025-06-02", form.lastconflict);
                form.Dispose();
            }
        }

        [Fact]
        public void TheLanguageItemsTranslateTheMenusAndThePagesAndAreKept()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                var admin = WorkDir.Field<ToolStripMenuItem>(form, "administrareToolStripMenuItem");

                // Choosing English renames the menu items at once and changes index_limbaj, which
                // setpagelang uses to translate words for the pages.
                Menu(form, "englezaToolStripMenuItem");
                Assert.Equal("Administration", admin.Text);
                Assert.Equal("Car", form.setpagelang("Masina", form.index_limbaj));
                // The choice is written to config/setari_curente.txt as a "Limbaj:" line followed
                // by a tab and the language name.
                Assert.Contains("Limbaj:\tengleza", File.ReadAllText(dir.PathOf("config", "setari_curente.txt")));

                Menu(form, "germanaToolStripMenuItem");
                Assert.Equal("Verwaltung", admin.Text);
                Assert.Equal("Fahrzeug", form.setpagelang("Masina", form.index_limbaj));

                Menu(form, "romanaToolStripMenuItem");
                Assert.Equal("Administrare", admin.Text);
                Assert.Equal("Masina", form.setpagelang("Masina", form.index_limbaj));
                // Going back to Romanian rewrites that line, so the file keeps the latest choice.
                Assert.Contains("Limbaj:\tromana", File.ReadAllText(dir.PathOf("config", "setari_curente.txt")));
                form.Dispose();
            }
        }

        [Fact]
        public void TrackingColoursListTheFirmsCarsAndSetSendsTheChosenOnes()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                string[] listed = null;
                // Each list row becomes the plate, a comma, then its second column, which is the
                // stored colour text or nothing.
                Func<coltrack, string[]> rows = c => c.CarListView.Items.Cast<ListViewItem>().Select(i => i.Text + "," + i.SubItems[1].Text).ToArray();
                dir.WhenOpen<coltrack>(c =>
                {
                    // The rows are taken before anything changes, so listed shows what the server
                    // had.
                    listed = rows(c);
                    // Loading the first car's colours sets the car box's text colour from its
                    // stored first value, #FF0000, which is red.
                    c.CarListView.Items[0].Selected = true;
                    WorkDir.Click(c, "xpButton1_Click");
                    Assert.Equal(Color.FromArgb(255, 0, 0), c.carbox.ForeColor);
                    // The second car is selected before the first is cleared, so at the end only
                    // the second car is chosen.
                    c.CarListView.Items[1].Selected = true;
                    c.CarListView.Items[0].Selected = false;
                    WorkDir.Click(c, "xpButton1_Click");
                    // The three boxes go out in text, back, list order: #00FF00, #000000 and
                    // #0000FF become culoare(#00FF00~#000000~#0000FF).
                    c.TextColorBox.Text = "#00FF00";
                    c.BackColorBox.Text = "#000000";
                    c.ListColorBox.Text = "#0000FF";
                    WorkDir.Click(c, "xpButton2_Click");
                });
                WorkDir.Click(form, "culoriTrackingToolStripMenuItem_Click");
                // Only B-01-DEM had colours, stored as culoare(text~back~list). The other cars
                // show an empty second column.
                Assert.Equal(new[] { "B-01-DEM,culoare(#FF0000~#FFFFFF~#000080)", "B-02-DEM,", "IF-03-DEM," }, listed);
                Assert.Contains("OK", dir.Messages);
                // The server's list is read back, and the sent entry ends with ';'.
                Assert.Contains("B-02-DEM,culoare(#00FF00~#000000~#0000FF);", form.getPage("http://" + form.server + "/gps/trcarcol.php", "user=demo&pass=demo"));

                // A firm with a single car lists it too.
                form.user = form.pass = "test";
                // The handler only records the rows, so the window is left as it opened.
                dir.WhenOpen<coltrack>(c => listed = rows(c));
                WorkDir.Click(form, "culoriTrackingToolStripMenuItem_Click");
                Assert.Equal(new[] { "CJ-10-TST," }, listed);
                form.Dispose();
            }
        }

        [Fact]
        public void AboutShowsItsPicture()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                Image picture = null;
                // The image is read while the window is open, from its pictureBox1 field.
                dir.WhenOpen<Despre>(d => picture = WorkDir.Field<PictureBox>(d, "pictureBox1").Image);
                Menu(form, "despreNoiToolStripMenuItem");
                Assert.NotNull(picture);
                form.Dispose();
            }
        }

        [Fact]
        public void ErpOpensTheSuiteOfTheFirmInErpTxt()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                // erp.txt holds only the firm's name, which the ERP button puts in the host of the
                // page it opens.
                dir.Write("flotax", "erp.txt");
                Form1 form = StartTests.Start(dir, server);
                WorkDir.Click(form, "xpButton11_Click");
                // The page opens in a Form_ie window, and its address begins with the login page
                // of that host.
                Assert.StartsWith("http://flotax.business-suite.example/index.php?class=users_login", Last<Form_ie>().webView21.Source.ToString());
                Last<Form_ie>().Dispose();
                form.Dispose();
            }
        }

        [Fact]
        public void GoogleMapAndRoutesOpenTheirPages()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                Menu(form, "hartaGoogleToolStripMenuItem");
                // The map menu opens a help window with europa.html, and the routes menu one with
                // europa3.html.
                Assert.EndsWith("/demo/europa.html", Last<help>().webView21.Source.ToString());
                Last<help>().Dispose();
                Menu(form, "ruteGoogleToolStripMenuItem");
                Assert.EndsWith("/demo/europa3.html", Last<help>().webView21.Source.ToString());
                Last<help>().Dispose();
                form.Dispose();
            }
        }

        [Fact]
        public void ExitClosesTheMainWindow()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                Menu(form, "exitToolStripMenuItem");
                // The exit item has already disposed the window by the time PerformClick returns.
                Assert.True(form.IsDisposed);
                // Application.Exit (on FormClosed) posts a quit message: take it, or it would end
                // the next test's first message box.
                Application.DoEvents();
            }
        }

        [Fact]
        public void ThePanelShowsThePointsGroupsAndProgramsOnTheMap()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                // Fields are tab separated. This group point lies at x 840, y 850, and that pair
                // turns up in the drawn XML.
                dir.Write("Client Grup\tRomania\tIlfov#Str. B\t840\t850\t100\t60\t\tclient\t\t\r\n", "points", "Vest.txt");
                // A program is a file under points/programe, one stop per line.
                dir.Write("Oprire 1\t1\tStr. C\t159948\t93960\t100\t60\t\tdepozit\r\n", "points", "programe", "Tura.txt");
                Form1 form = StartTests.Start(dir, server);
                // clienti.txt is written after the window has started. The check at 309 still
                // finds its point, so the list is read when the points are drawn.
                dir.Write("Depozit Nord\tRomania\tIlfov#Str. A\t\t\t100\t60\t\tclient\t159948\t93960" + new string('\t', 10) + "\r\n", "clienti.txt");
                // Whitespace between tags is removed, so the asserts can match neighbouring
                // elements whatever the indentation.
                Func<string> shown = () => Regex.Replace(File.ReadAllText(dir.PathOf("temp", "puncte.xml")), @">\s+<", "><");

                Menu(form, "viewToolStripMenuItem");
                // The third point type is checked. No view button is needed because the types list
                // is already filled.
                Pick(form, "lst_tip", null, 2).Checked = true;
                // Drawing writes the checked points to temp/puncte.xml.
                WorkDir.Click(form, "xpButton4_Click");
                Assert.Contains("<Punct3><X>", shown());
                Assert.Contains("<Nume>Depozit Nord</Nume>", shown());

                // The groups list is filled by its View button, then its first group is drawn.
                Pick(form, "lst_gr", "xpButton16_Click", 0).Selected = true;
                WorkDir.Click(form, "xpButton15_Click");
                Assert.Contains("<X>840</X><Y>850</Y>", shown());
                Assert.Contains("<Nume>Client Grup</Nume>", shown());

                // The programs list works the same way: fill it, select the first, draw.
                Pick(form, "lst_pr", "xpButton18_Click", 0).Selected = true;
                WorkDir.Click(form, "xpButton17_Click");
                Assert.Contains("<Nume>Oprire 1</Nume>", shown());
                Assert.Contains("<Tip>depozit</Tip>", shown());
                form.Dispose();
            }
        }

        [Fact]
        public void ARouteMessageDrawsTheTrackAndLeavesTheEventsFilterReadable()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                // There are two positions ten minutes apart, in the same six-column layout the
                // backup writes.
                dir.Write("1\t08:00:00\t44285000\t26031800\t0\t3\r\n2\t08:10:00\t44290000\t26041800\t10\t3\r\n", "date", "2025", "6", "2", "b01dem.txt");
                // One event at 08:05:00, which falls between the two positions.
                dir.Write("08:05:00\t1\t1\r\n", "date", "2025", "6", "2", "ev_b01dem.txt");
                Form1 form = StartTests.Start(dir, server);

                // The range is given as date~HH_MM_SS, start and end separated by a comma, then
                // the plate.
                Message(form, "doartraseu;2025-06-02~07_00_00,2025-06-02~09_00_00,B-01-DEM");
                // The last script run on the map shows what the message drew.
                string script = WorkDir.Field<Microsoft.Web.WebView2.WinForms.WebView2>(form, "webView21").CoreWebView2.Scripts.Last();
                // The track's start and end, each a <Firma0> element.
                Assert.Equal(4, script.Split(new[] { "Firma0" }, StringSplitOptions.None).Length - 1);
                Assert.EndsWith("';traseu_local()", script);

                // The events list is filled by its View button, and its first row is checked
                // before the events are written.
                Pick(form, "lst_ev", "xpButton5_Click", 0).Checked = true;
                WorkDir.Click(form, "xpButton6_Click");
                string events = File.ReadAllText(dir.PathOf("temp", "events.xml"));
                Assert.Contains("<Event0>", events);
                Assert.Contains("<Adresa>2025-06-02 08:05:00;;4;</Adresa>", events);

                // The route with its stops, the car named to the server's list.
                File.Delete(dir.PathOf("temp", "events.xml"));
                // The plain route message also carries the server's address and three further
                // fields, and it ends in search_local instead of traseu_local.
                Message(form, "traseu;2025-06-02~07_00_00,2025-06-02~09_00_00," + server.Address + ",0,0,B-01-DEM,1");
                script = WorkDir.Field<Microsoft.Web.WebView2.WinForms.WebView2>(form, "webView21").CoreWebView2.Scripts.Last();
                Assert.Contains("B-01-DEM", script);
                Assert.EndsWith("';search_local()", script);
                // Writing the events again produces a new events.xml, since the old one was
                // deleted.
                WorkDir.Click(form, "xpButton6_Click");
                Assert.Contains("<Event0>", File.ReadAllText(dir.PathOf("temp", "events.xml")));

                // A day whose backup has no event files shows no events.
                dir.Write("1\t08:00:00\t44285000\t26031800\t0\t3\r\n", "date", "2025", "6", "3", "b01dem.txt");
                // The new day's file has positions but no ev_ file next to it, so the events file
                // is written with no Event0.
                Message(form, "doartraseu;2025-06-03~07_00_00,2025-06-03~09_00_00,B-01-DEM");
                WorkDir.Click(form, "xpButton6_Click");
                Assert.DoesNotContain("<Event0>", File.ReadAllText(dir.PathOf("temp", "events.xml")));
                form.Dispose();
            }
        }

        [Fact]
        public void ACaptureMessageSavesANewPointOnTheChosenMap()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                // An empty last line of the map limits is passed over.
                File.AppendAllText(dir.PathOf("limite.txt"), "\r\n");
                string[] maps = null;
                dir.WhenOpen<newpoint>(np =>
                {
                    // The new point window opens with the name Punct0 and the Europa map.
                    Assert.Equal("Punct0", np.nume.Text);
                    Assert.Equal("Europa", np.label9.Text);
                    dir.WhenOpen<setmap>(s =>
                    {
                        maps = s.maps.Items.Cast<object>().Select(m => m.ToString()).ToArray();
                        s.maps.SelectedItem = "Bucharest";
                        WorkDir.Click(s, "xpButton2_Click");
                    });
                    // xpButton1 opens the map chooser, whose handler picks Bucharest and confirms.
                    WorkDir.Click(np, "xpButton1_Click");
                    Assert.Equal("Bucharest", np.label9.Text);
                    // The x shown is the first value of xy_from_latlon for the chosen map,
                    // rounded.
                    double[] xy = form.xy_from_latlon("Bucharest", 159930, 93960);
                    Assert.Equal(Math.Round(xy[0]).ToString(), np.x.Text);
                    np.distanta.Text = "100";
                    np.timp.Text = "60";
                    WorkDir.Click(np, "save_Click");
                });
                // The fields are separated by <br>: plate, start, end, latitude, longitude.
                Message(form, "captura;B-01-DEM<br>2025-06-02 08:00<br>2025-06-02 09:00<br>Lat: 44 25 30<br>Lon: 26 6 0");
                // A capture without its coordinates is reported, not saved.
                Message(form, "captura;B-01-DEM<br>2025-06-02 08:00<br>2025-06-02 09:00");
                // The handler shows the exception as a message instead of letting it escape, so
                // the second capture adds nothing to clienti.txt.
                Assert.Contains("IndexOutOfRangeException", dir.Messages.Last());

                // The chooser's first three maps come in this order.
                Assert.Equal(new[] { "Romania", "Bucharest", "Europa" }, maps.Take(3).ToArray());
                string[] row = File.ReadAllLines(dir.PathOf("clienti.txt")).Last().Split('\t');
                Assert.Equal(new[] { "Punct0", "Bucharest" }, row.Take(2).ToArray());
                // Field 7 joins the plate and its range as plate(start~end).
                Assert.Equal("B-01-DEM(2025-06-02 08:00~2025-06-02 09:00)", row[7]);
                // Fields 8 to 12 are the type, the two coordinates from the capture, 1 and an
                // empty field. The row has 21 fields in all.
                Assert.Equal(new[] { "generic", "159930", "93960", "1", "" }, row.Skip(8).Take(5).ToArray());
                Assert.Equal(21, row.Length);
                form.Dispose();
            }
        }

        [Fact]
        public void AReportMessageWritesTheReportOfTheCarsAndShowsIt()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                // The car stands at one spot from 08:00 to 08:30, then moves by 08:40. That gives
                // one stop for the report.
                dir.Write("1\t08:00:00\t44285000\t26031800\t0\t3\r\n2\t08:30:00\t44285000\t26031800\t0\t3\r\n3\t08:40:00\t44295000\t26051800\t15\t3\r\n", "date", "2025", "6", "2", "b01dem.txt");
                Form1 form = StartTests.Start(dir, server);

                // The car field is empty, yet only B-01-DEM shows, since it is the only car with
                // positions on that day.
                Message(form, "raport;2025-06-02~07_00_00,2025-06-02~09_00_00," + server.Address + ",1,1,,1");

                string report = File.ReadAllText(dir.PathOf("temp", "raport.html"));
                Assert.Contains("B-01-DEM", report);
                Assert.DoesNotContain("B-02-DEM", report);
                // Each stop row begins with the map the point was placed on, Europa, and the
                // plate.
                Assert.StartsWith("Europa\tB-01-DEM\t", File.ReadAllText(dir.PathOf("temp", "stationari.txt")));
                Assert.EndsWith("raport.html", Last<Form_ie>().webView21.Source.ToString());
                // Capture names the stops' points on from the highest Punct already kept.
                File.AppendAllText(dir.PathOf("clienti.txt"), "Punct1\tBucharest\t-#-\t0\t0\t50\t\t\tgeneric\t0\t0\r\n");
                // button1 on the report window captures the stops as new points in clienti.txt.
                WorkDir.Click(Last<Form_ie>(), "button1_Click");
                // The highest Punct already kept is Punct1, so the stop is named Punct2.
                Assert.StartsWith("Punct2\tEuropa\t", File.ReadAllLines(dir.PathOf("clienti.txt")).Last());
                Last<Form_ie>().Dispose();

                // The IO report names each car's inputs by its own masini_io.txt entry; B-02-DEM has none.
                dir.Write("B-01-DEM\tI#1#motor#inchis#2.5\r\n", "masini_io.txt");
                dir.Write("08:10:00\t1\t0\r\n", "date", "2025", "6", "2", "ev_b01dem.txt");
                // Both cars report input 1 at 0, so any difference in the report comes from the
                // entries alone.
                dir.Write("08:20:00\t1\t0\r\n", "date", "2025", "6", "2", "ev_b02dem.txt");
                Message(form, "raport_io;2025-06-02~07_00_00,2025-06-02~09_00_00," + server.Address + ",0,0,,1");
                report = File.ReadAllText(dir.PathOf("temp", "raport.html"));
                // B-01-DEM's event is labelled motor and inchis, both taken from its entry.
                Assert.Contains(">2025-06-02 08:10:00</font></td><td align='center' bgcolor='#FFEBCD'  width='100'><font face='arial, verdana' color='#CD3700' size='1'>motor</font></td><td align='center' bgcolor='#FFEBCD' width='500'><font face='arial, verdana' color='#CD3700' size='1'>inchis<", report);
                // B-02-DEM, which has no entry, gets Motor and deschis for the same input and
                // state.
                Assert.Contains(">2025-06-02 08:20:00</font></td><td align='center' bgcolor='#FFEBCD'  width='100'><font face='arial, verdana' color='#CD3700' size='1'>Motor</font></td><td align='center' bgcolor='#FFEBCD' width='500'><font face='arial, verdana' color='#CD3700' size='1'>deschis<", report);
                Last<Form_ie>().Dispose();
                form.Dispose();
            }
        }

        [Fact]
        public void ActivityByZonesOpensTheCarsVersusGeofencesReport()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                string tab = null;
                // The tab is read while the window is open. The zones menu opens the other reports
                // window with the cars-against-geofences tab in front.
                dir.WhenOpen<alte_rapoarte>(r => tab = r.tabControl1.SelectedTab.Text);
                Menu(form, "activitatePeZoneToolStripMenuItem");
                Assert.Equal("Cars.vs.Geof", tab);
                form.Dispose();
            }
        }
    }
}
