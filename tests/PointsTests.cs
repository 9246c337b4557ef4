/*
 * Drives the local points windows end to end by calling their private button handlers, with each
 * test working in a fresh directory that holds the program files and a tab-separated clienti.txt.
 * Each test then checks the files written and the message texts collected in dir.Messages. Open
 * reaches the points window through the main menu and its login window. Points builds the window
 * directly with a ready login string, and Point builds one 21-field point line. MatchVisits runs
 * one shared scenario for the two visit-matching windows. Each WhenOpen callback is registered
 * before the click that opens the window it scripts, and callbacks nest as the windows open one
 * another.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SELNODEX.Tests
{
    /// <summary>The local points: Administrare → Creare puncte → Puncte and the windows it opens.</summary>
    public class PointsTests
    {
        // A point in Bucharest (inside both maps of limite.txt), in arc-seconds.
        private const double Lat = 159948, Lon = 93960;

        /// <summary>The points window as the menu opens it, logged in as demo on the first click.</summary>
        internal static geofpuncte Open(WorkDir dir, Form1 form)
        {
            // The callback answers the login window that the first menu click raises: it picks the
            // first server entry, fills the demo user and password and connects, so the menu
            // handler can go on to the points window.
            dir.WhenOpen<autentificare>(a =>
            {
                WorkDir.Field<ComboBox>(a, "server").SelectedIndex = 0;
                WorkDir.Field<TextBox>(a, "user").Text = "demo";
                WorkDir.Field<TextBox>(a, "pass").Text = "demo";
                WorkDir.Click(a, "connect_Click");
            });
            // The menu handler adds a points window each time it runs.
            WorkDir.Click(form, "puncteToolStripMenuItem_Click");
            // Last picks the newest points window, which matters when a test clicks the menu more
            // than once and several are open.
            return Application.OpenForms.OfType<geofpuncte>().Last();
        }

        /// <summary>
        /// The points window as the menu leaves it once logged in against the given server, on the
        /// shipped files with these lines as clienti.txt and P1 (Capturat) as the only property.
        /// </summary>
        private static geofpuncte Points(WorkDir dir, string server, params string[] points)
        {
            // Order matters: the program files are copied first, so the two writes below replace
            // the shipped clienti.txt and proprietati.txt.
            dir.CopyProgramFiles();
            // Each point becomes one CRLF-terminated line. With no points the file is written
            // empty, which MatchVisits relies on when it asserts that nothing was saved.
            dir.Write(string.Concat(points.Select(p => p + "\r\n")), "clienti.txt");
            dir.Write("P1\tCapturat\tText\r\n", "proprietati.txt");
            var form = new geofpuncte { firma = "Transport Demo SRL", upsloggeofpuncte = "demo\tdemo\t" + server };
            // Shown modelessly, so the test keeps control and drives the window by calling its
            // handlers directly.
            form.Show();
            return form;
        }

        /// <summary>A line of clienti.txt: its 21 fields, P2 set when given.</summary>
        private static string Point(string name, string map, string type, double lat, double lon, string x = "0", string y = "0", string p2 = "")
        {
            // Field order as the tests read it: 0 name, 1 map, 2 county#address, 3 x, 4 y, 5 and 6
            // fixed values, 7 extra information, 8 type, 9 latitude, 10 longitude, 11 empty, 12
            // P2, then eight empty fields, 21 in all. The doubles are formatted with the current
            // culture, as the assertions also format them.
            return string.Join("\t", name, map, "Bucuresti#Calea Victoriei 10", x, y, "50", "120", "", type, lat.ToString(), lon.ToString(), "", p2, "", "", "", "", "", "", "", "");
        }

        /// <summary>
        /// Split keeps empty fields, so a full point line yields 21 entries even when its trailing
        /// fields are blank.
        /// </summary>
        private static string[][] Lines(WorkDir dir, string file = "clienti.txt")
        {
            return File.ReadAllLines(dir.PathOf(file)).Select(l => l.Split('\t')).ToArray();
        }

        /// <summary>Runs a handler as the control sender would raise it.</summary>
        private static void Raise(object form, string handler, object sender)
        {
            // GetMethod returns null for a name it does not find, so a misspelt handler name fails
            // here with a null reference rather than with an assertion.
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new[] { sender, EventArgs.Empty });
        }

        [Fact]
        public void TheMenuLogsInOnceAndOpensThePointsWindow()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                // Start brings up the main form against the fixture server. Messages is cleared
                // afterwards so that the final Assert.Empty covers only the menu clicks.
                Form1 form = StartTests.Start(dir, server);
                dir.Messages.Clear();
                geofpuncte points = Open(dir, form);
                // The firm name and the tab-separated login of the main form are handed to the
                // points window.
                Assert.Equal("Transport Demo SRL", points.firma);
                Assert.Equal("demo\tdemo\t" + server.Address, points.upsloggeofpuncte);
                Assert.Equal(4, points.PointTypeList.Items.Count);
                // The map box holds the shipped maps in file order, and the county box starts on
                // Alba. The address tests later rely on that default.
                Assert.Equal(new[] { "Romania", "Bucharest" }, WorkDir.Field<ComboBox>(points, "cbx_harta").Items.Cast<string>());
                Assert.Equal("Alba", WorkDir.Field<ComboBox>(points, "judet").Text);

                // A second menu click must reuse the stored login: the callback flags any new
                // login window, yet a second points window still opens.
                bool askedAgain = false;
                dir.WhenOpen<autentificare>(a => askedAgain = true);
                WorkDir.Click(form, "puncteToolStripMenuItem_Click");
                Assert.False(askedAgain);
                Assert.Equal(2, Application.OpenForms.OfType<geofpuncte>().Count());
                Assert.Empty(dir.Messages);
                // ToList takes a snapshot of OpenForms so that disposing forms inside the loop
                // does not change the collection being enumerated.
                foreach (var f in Application.OpenForms.OfType<geofpuncte>().ToList()) f.Dispose();
                form.Dispose();
            }
        }

        [Fact]
        public void SaveAddsThePointOnTheLoadedMapAndRefusesADuplicateName()
        {
            using (var dir = new WorkDir())
            using (var points = Points(dir, "127.0.0.1:1"))
            {
                // A map is loaded before saving, and its name goes into field 1 of the saved line.
                WorkDir.Field<ComboBox>(points, "cbx_harta").Text = "Romania";
                WorkDir.Click(points, "load_Click");
                WorkDir.Field<TextBox>(points, "nume").Text = "Depozit Nord";
                // The county stays on its default Alba, so the saved address field becomes
                // Alba#Str. Lunga 1.
                points.adresa.Text = "Str. Lunga 1";
                points.XCoordinateBox.Text = "100";
                points.YCoordinateBox.Text = "200";
                points.tippunct.Text = "depozit";
                // Saving twice under one name: the first save appends the line and the second is
                // refused with the duplicate message, so the file keeps a single line.
                WorkDir.Click(points, "save_Click");
                WorkDir.Click(points, "save_Click");

                string[] line = Lines(dir).Single();
                // Latitude and longitude are expected to be the conversion of the typed x = 100, y
                // = 200 on the Romania map.
                double[] latlon = points.latlon_from_xy(100, 200, "Romania");
                Assert.Equal(new[] { "Depozit Nord", "Romania", "Alba#Str. Lunga 1", "100", "200", "50", "120", "", "depozit", latlon[0].ToString(), latlon[1].ToString() },
                    line.Take(11));
                // The saved line has the same 21-field layout that Point builds.
                Assert.Equal(21, line.Length);
                // Loading the map puts an image into the photo box.
                Assert.NotNull(WorkDir.Field<PictureBox>(points, "photo").Image);
                Assert.Equal(new[] { "The date was successfully saved", "There is already a point with this name.\nSet another name and save again" }, dir.Messages);
            }
        }

        [Fact]
        public void ViewFillsTheFieldsFromAPointOfTheLoadedMap()
        {
            using (var dir = new WorkDir())
            using (var points = Points(dir, "127.0.0.1:1", Point("Client 1", "Bucharest", "client", Lat, Lon, "12", "34")))
            {
                // Before any map is loaded, viewing is refused because the point belongs to
                // Bucharest. That refusal is the only message.
                points.listView1.Items[0].Selected = true;
                WorkDir.Click(points, "view_Click");
                Assert.Equal("The point is not from selected map\nSelect the appropriate map to show it", dir.Messages.Single());

                // After Bucharest is loaded, the same view fills every field from the line.
                WorkDir.Field<ComboBox>(points, "cbx_harta").Text = "Bucharest";
                WorkDir.Click(points, "load_Click");
                WorkDir.Click(points, "view_Click");
                Assert.Equal("Client 1", WorkDir.Field<TextBox>(points, "nume").Text);
                // The stored Bucuresti#Calea Victoriei 10 is split at # into the county box and
                // the address box.
                Assert.Equal("Bucuresti", WorkDir.Field<ComboBox>(points, "judet").Text);
                Assert.Equal("Calea Victoriei 10", points.adresa.Text);
                Assert.Equal("12", points.XCoordinateBox.Text);
                Assert.Equal("34", points.YCoordinateBox.Text);
                Assert.Equal("client", points.tippunct.Text);
            }
        }

        [Fact]
        public void EditRenamesThePointAndKeepsItsPosition()
        {
            using (var dir = new WorkDir())
            using (var points = Points(dir, "127.0.0.1:1", Point("Client 1", "Bucharest", "client", Lat, Lon, "12", "34"), Point("Client 2", "Romania", "client", Lat, Lon)))
            {
                // The editor opens on the selected row, and Items[0] is Client 1.
                points.listView1.Items[0].Selected = true;
                dir.WhenOpen<Edit_puncte>(e =>
                {
                    Assert.Equal("Bucuresti", e.judet.Text);
                    // Renaming to Client 2, which already exists, is refused with the duplicate
                    // message. The editor stays open, so the second save under a fresh name goes
                    // through.
                    e.nume.Text = "Client 2";
                    WorkDir.Click(e, "xpButton1_Click");
                    e.nume.Text = "Client Nou";
                    WorkDir.Click(e, "xpButton1_Click");
                });
                WorkDir.Click(points, "button3_Click");

                // Only the name changes: map, address, x = 12, y = 34 and the coordinates stay as
                // they were, and the list row shows the new name.
                Assert.Equal(Point("Client Nou", "Bucharest", "client", Lat, Lon, "12", "34"), File.ReadAllLines(dir.PathOf("clienti.txt"))[0]);
                Assert.Equal("Client Nou", points.listView1.Items[0].Text);
                Assert.StartsWith("There is already a point with this name.", dir.Messages[0]);
            }
        }

        [Fact]
        public void ThePointsMapOffersTheMapsHoldingItAndItsZoneAndRecomputesXY()
        {
            using (var dir = new WorkDir())
            {
                dir.CopyProgramFiles();
                // x and y are derived from the point's latitude and longitude on Romania and
                // rounded as the file stores them, so the line agrees with its coordinates.
                double[] xy = new geofpuncte().xy_from_latlon("Romania", Lat, Lon);
                using (var points = Points(dir, "127.0.0.1:1", Point("Client 1", "Romania", "client", Lat, Lon, Math.Round(xy[0]).ToString(), Math.Round(xy[1]).ToString())))
                {
                    points.listView1.Items[0].Selected = true;
                    dir.WhenOpen<Edit_puncte>(e =>
                    {
                        dir.WhenOpen<setmap>(s =>
                        {
                            // The map chooser lists four maps that hold the point, ending with the
                            // zone L-35-125, and preselects the point's current map.
                            Assert.Equal(new[] { "Romania", "Bucharest", "Europa", "L-35-125" }, s.maps.Items.Cast<string>());
                            Assert.Equal("Romania", s.maps.Text);
                            s.maps.Text = "Bucharest";
                            WorkDir.Click(s, "xpButton2_Click");
                        });
                        // xpButton4 opens the map chooser, and once Bucharest is chosen there,
                        // xpButton1 saves the edited point.
                        WorkDir.Click(e, "xpButton4_Click");
                        WorkDir.Click(e, "xpButton1_Click");
                    });
                    // A double-click on a row opens the same editor as button3.
                    WorkDir.Click(points, "listView1_DoubleClick");

                    // The expected values come from a round trip: the old rounded x and y on
                    // Romania go back to latitude and longitude, then forward to Bucharest and are
                    // rounded again.
                    double[] latlon = points.latlon_from_xy(Math.Round(xy[0]), Math.Round(xy[1]), "Romania");
                    double[] expected = points.xy_from_latlon("Bucharest", latlon[0], latlon[1]);
                    string[] line = Lines(dir)[0];
                    Assert.Equal("Bucharest", line[1]);
                    Assert.Equal(Math.Round(expected[0]).ToString(), line[3]);
                    Assert.Equal(Math.Round(expected[1]).ToString(), line[4]);
                }
            }
        }

        [Fact]
        public void AStockPropertyIsEditedObjectByObject()
        {
            using (var dir = new WorkDir())
            using (var points = Points(dir, "127.0.0.1:1", Point("Client 1", "Bucharest", "client", Lat, Lon)))
            {
                // proprietati.txt is rewritten after the points window was built, and the editor
                // opened later still sees P2 as a stock of two objects with units.
                dir.Write("P1\tCapturat\tText\r\nP2\tMarfa\tStoc(Mere,kg;Pere,kg)\r\n", "proprietati.txt");
                points.listView1.Items[0].Selected = true;
                dir.WhenOpen<Edit_puncte>(e =>
                {
                    dir.WhenOpen<detstoc>(d =>
                    {
                        Assert.Equal(new[] { "Mere", "Pere" }, d.listView1.Items.Cast<ListViewItem>().Select(i => i.Text));
                        d.listView1.Items[0].Selected = true;
                        dir.WhenOpen<detobiect>(o =>
                        {
                            o.cantitate.Text = "3";
                            o.valoare.Text = "2";
                            // The object window takes quantity 3 and value 2 for the object
                            // selected in the stock window, Mere.
                            WorkDir.Click(o, "xpButton1_Click");
                        });
                        // The first click opens the object window for the selected object, and the
                        // second finishes the stock window.
                        WorkDir.Click(d, "xpButton1_Click");
                        WorkDir.Click(d, "xpButton3_Click");
                    });
                    // The handler is raised with the P2 box as sender, as a double-click on that
                    // box would raise it.
                    Raise(e, "p_DoubleClick", e.p2);
                    // Afterwards the P2 box is read-only, so stock values change only through the
                    // stock window.
                    Assert.True(e.p2.ReadOnly);
                    WorkDir.Click(e, "xpButton1_Click");
                });
                WorkDir.Click(points, "button3_Click");

                // Only objects that received values are written, each as
                // name~unit~quantity~value~. Mere gives Mere~kg~3~2~, and Pere, left untouched, is
                // absent.
                Assert.Equal("Mere~kg~3~2~", Lines(dir)[0][12]);
            }
        }

        [Fact]
        public void DeleteRemovesTheSelectedPointThenThoseOfAType()
        {
            using (var dir = new WorkDir())
            using (var points = Points(dir, "127.0.0.1:1", Point("A", "Romania", "client", Lat, Lon), Point("B", "Romania", "depozit", Lat, Lon),
                Point("C", "Bucharest", "Client", Lat, Lon), Point("D", "Bucharest", "generic", Lat, Lon)))
            {
                // Items[1] is B. Deleting by selection removes only that line.
                points.listView1.Items[1].Selected = true;
                dir.WhenOpen<delpuncte>(d =>
                {
                    d.selected.Checked = true;
                    WorkDir.Click(d, "xpButton1_Click");
                });
                WorkDir.Click(points, "button4_Click");
                Assert.Equal(new[] { "A", "C", "D" }, Lines(dir).Select(l => l[0]));

                // Deleting by type asks for confirmation first. The match ignores case: C, of type
                // Client, goes with A, of type client, while D, of type generic, stays.
                dir.WhenOpen<delpuncte>(d =>
                {
                    d.type.Checked = true;
                    d.tipuri.Text = "client";
                    WorkDir.Click(d, "xpButton1_Click");
                });
                WorkDir.Click(points, "button4_Click");
                Assert.Equal(new[] { "D" }, Lines(dir).Select(l => l[0]));
                // The confirmation question is collected as a message between the single delete
                // and the type delete report.
                Assert.Equal(new[] { "The point was deleted", "You really want to delete all points of client type?", "All points of client type was deleted" }, dir.Messages);
            }
        }

        [Fact]
        public void TheAddressIsLookedUpFromThePointsWindowAndFromTheEditor()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            using (var points = Points(dir, server.Address, Point("Client 1", "Bucharest", "client", Lat, Lon)))
            {
                // The address window looks up the localities of the default county Alba from the
                // fixture server.
                dir.WhenOpen<adresa>(a =>
                {
                    Assert.Equal(new[] { "Alba Iulia", "Sebes", "Aiud", "Blaj", "Ighiu" }, a.localitati.Items.Cast<string>());
                    // The second locality list keeps each name with its latitude and longitude
                    // joined by ~.
                    Assert.Equal("Alba Iulia~46.0667~23.5833", a.localitati2.Items[0]);
                    a.localitati.Text = "Alba Iulia";
                    Assert.Equal(new[] { "Str. Lunga", "Bd. Revolutiei 1989", "Str. Motilor", "Piata Iuliu Maniu" }, a.strazi.Items.Cast<string>());
                    a.strazi.Text = "Str. Lunga";
                    // Choosing a street lists its postal codes in the second column. The second
                    // code is then picked by selection and getcod.
                    Assert.Equal(new[] { "510001", "510002" }, a.codlist.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                    a.codlist.Items[1].Selected = true;
                    WorkDir.Click(a, "getcod_Click");
                    a.numar.Text = "25";
                    a.detalii.Text = "ap. 3";
                    WorkDir.Click(a, "save_Click");
                });
                WorkDir.Click(points, "xpButton7_Click");
                // The composed address is locality~street~number~details~code.
                Assert.Equal("Alba Iulia~Str. Lunga~25~ap. 3~510002", points.adresa.Text);

                // In the editor, a locality with one record fixes the street and the code.
                points.listView1.Items[0].Selected = true;
                dir.WhenOpen<Edit_puncte>(e =>
                {
                    // The county is set to Alba in the editor, since the point's own county is
                    // Bucuresti.
                    e.judet.Text = "Alba";
                    dir.WhenOpen<adresa>(a =>
                    {
                        // Ighiu has a single record, so the street box is disabled and the saved
                        // address repeats the locality in the street slot, with number and details
                        // empty.
                        a.localitati.Text = "Ighiu";
                        Assert.False(a.strazi.Enabled);
                        WorkDir.Click(a, "save_Click");
                    });
                    WorkDir.Click(e, "xpButton3_Click");
                    // Worked result: Ighiu, then Ighiu as street, empty number and details, then
                    // the code 517360.
                    Assert.Equal("Ighiu~Ighiu~~~517360", e.adresa.Text);

                    // A county the server doesn't know is reported, not looked up.
                    e.judet.Text = "Arad";
                    // The unknown county is reported by the lookup, and the message is checked
                    // after the editor closes.
                    WorkDir.Click(e, "xpButton3_Click");
                });
                WorkDir.Click(points, "button3_Click");
                Assert.Contains("judetul Arad nu exista", dir.Messages.Last());

                // A server that doesn't answer is reported.
                points.upsloggeofpuncte = "demo\tdemo\t127.0.0.1:1";
                WorkDir.Click(points, "xpButton7_Click");
                Assert.StartsWith("Server sau pagina indisponibila", dir.Messages.Last());
            }
        }

        [Fact]
        public void VerifyListsThePairsCloserThanTheLimit()
        {
            using (var dir = new WorkDir())
            using (var points = Points(dir, "127.0.0.1:1", Point("A", "Romania", "client", Lat, Lon), Point("B", "Romania", "client", Lat + 0.162, Lon),
                Point("C", "Romania", "client", Lat + 10, Lon)))
            {
                // B lies 0.162 from A in latitude and C lies 10 from A. With the limit set to 10,
                // only the A-B pair is listed.
                dir.WhenOpen<verpuncte>(v =>
                {
                    // The limit is set on the window's numeric box before the check runs.
                    WorkDir.Field<NumericUpDown>(v, "numericUpDown1").Value = 10;
                    WorkDir.Click(v, "xpButton1_Click");
                    var pairs = WorkDir.Field<ListView>(v, "lst_dubluri").Items.Cast<ListViewItem>().Select(i => i.Text + "-" + i.SubItems[1].Text + " " + i.SubItems[2].Text);
                    // Each row reads first name, second name and the distance column, which is 5
                    // for A and B.
                    Assert.Equal(new[] { "A-B 5" }, pairs);
                });
                WorkDir.Click(points, "xpButton5_Click");
            }
        }

        [Fact]
        public void PointTypesAreAddedWithAFreePictureRenamedInThePointsAndDeletedOnlyWhenUnused()
        {
            using (var dir = new WorkDir())
            using (var points = Points(dir, "127.0.0.1:1", Point("A", "Romania", "client", Lat, Lon), Point("B", "Romania", "depozit", Lat, Lon)))
            {
                dir.WhenOpen<Tipuri_puncte>(t =>
                {
                    dir.WhenOpen<Add_tippunct>(a =>
                    {
                        dir.WhenOpen<ListaPuncte>(l =>
                        {
                            // Six pictures are offered. Picture 3 is already attached to the
                            // client type, so the first save of the new type is refused.
                            Assert.Equal(6, l.nrpoze);
                            l.pozele.Single(p => p.cod.Text == "3").CheckBox.Checked = true;
                            WorkDir.Click(l, "xpButton1_Click");
                        });
                        // The picture window is opened by xpButton1, and the chosen code comes
                        // back into the type window.
                        WorkDir.Click(a, "xpButton1_Click");
                        a.denumire.Text = "magazin";
                        WorkDir.Click(a, "xpButton2_Click");
                        // The code is set directly to 5, a picture no type uses, so the second
                        // save of magazin succeeds.
                        a.CodeLabel.Text = "5";
                        WorkDir.Click(a, "xpButton2_Click");
                    });
                    WorkDir.Click(t, "xpButton1_Click");

                    // Finds a type row by its exact name, failing if there is none or more than
                    // one.
                    ListViewItem type(string name) => t.puncteexistente.Items.Cast<ListViewItem>().Single(i => i.Text == name);
                    type("client").Selected = true;
                    dir.WhenOpen<Add_tippunct>(a =>
                    {
                        a.denumire.Text = "clienti";
                        WorkDir.Click(a, "xpButton2_Click");
                    });
                    // Renaming client to clienti also rewrites the type field of A in clienti.txt.
                    WorkDir.Click(t, "xpButton2_Click");
                    // clienti is still selected and A still uses it, so deletion is refused with
                    // the "still points of this type" message.
                    WorkDir.Click(t, "xpButton3_Click");

                    type("clienti").Selected = false;
                    type("magazin").Selected = true;
                    // magazin has no points, so it is deleted without any message.
                    WorkDir.Click(t, "xpButton3_Click");
                });
                WorkDir.Click(points, "xpButton1_Click");

                // The type file under image holds each name with its picture code. magazin is
                // gone, and clienti keeps picture 3.
                Assert.Equal(new[] { "benzinarie\t2", "clienti\t3", "depozit\t4", "generic\t1" }, File.ReadAllLines(dir.PathOf("image", "puncte_definite.txt")));
                // Field 8 of each point shows the renamed type.
                Assert.Equal(new[] { "clienti", "depozit" }, Lines(dir).Select(l => l[8]));
                // The points window's type box is refreshed with the renamed type.
                Assert.Equal(new[] { "generic", "benzinarie", "clienti", "depozit" }, points.tippunct.Items.Cast<string>());
                Assert.StartsWith("Exista deja un tip de punct cu aceasta imagine atasata", dir.Messages[0]);
                Assert.StartsWith("Mai exista inca puncte de acest tip.", dir.Messages[1]);
                Assert.Equal(2, dir.Messages.Count);
            }
        }

        [Fact]
        public void PropertiesAreAddedAsStockAndDeletedWithTheirColumn()
        {
            using (var dir = new WorkDir())
            using (var points = Points(dir, "127.0.0.1:1", Point("A", "Romania", "client", Lat, Lon, p2: "vechi")))
            {
                dir.WhenOpen<proprietati>(p =>
                {
                    dir.WhenOpen<adedprop>(a =>
                    {
                        // The next free property code, P2, is proposed because P1 is taken.
                        Assert.Equal("P2", a.cbx_cod.Text);
                        a.txt_name.Text = "Marfa";
                        // Choosing the Stoc type lets xpButton3 open the stock window, where one
                        // object, Mere in kg, is added and the window is closed.
                        a.cbx_type.Text = "Stoc";
                        dir.WhenOpen<stoc>(s =>
                        {
                            s.denumire.Text = "Mere";
                            s.um.Text = "kg";
                            WorkDir.Click(s, "xpButton1_Click");
                            WorkDir.Click(s, "xpButton2_Click");
                        });
                        WorkDir.Click(a, "xpButton3_Click");
                        WorkDir.Click(a, "xpButton1_Click");
                    });
                    WorkDir.Click(p, "xpButton1_Click");
                    // A stock property is stored as Stoc( followed by name,unit pairs separated by
                    // ;, and the P2 column header takes the property name.
                    Assert.Equal(new[] { "P1\tCapturat\tText", "P2\tMarfa\tStoc(Mere,kg)" }, File.ReadAllLines(dir.PathOf("proprietati.txt")));
                    Assert.Equal("Marfa", points.Column2.Text);

                    p.props.Items[1].Selected = true;
                    // Deleting P2 removes its line from proprietati.txt and clears field 12 of the
                    // point, which held vechi.
                    WorkDir.Click(p, "xpButton3_Click");
                });
                WorkDir.Click(points, "xpButton2_Click");

                Assert.Equal(new[] { "P1\tCapturat\tText" }, File.ReadAllLines(dir.PathOf("proprietati.txt")));
                Assert.Equal("", Lines(dir)[0][12]);
                // With no property named P2, the column header falls back to its code.
                Assert.Equal("P2", points.Column2.Text);
            }
        }

        [Fact]
        public void GoogleEarthGetsAFolderPerTypeWithThePointsInDegrees()
        {
            using (var dir = new WorkDir())
            using (var points = Points(dir, "127.0.0.1:1", Point("A", "Romania", "client", Lat, Lon)))
            {
                // The goog folder is created before the export, which writes puncte.kml into it.
                Directory.CreateDirectory(dir.PathOf("goog"));
                WorkDir.Click(points, "xpButton3_Click");

                string kml = File.ReadAllText(dir.PathOf("goog", "puncte.kml"));
                Assert.Contains("<name>Tip client(1)</name>", kml);
                // A type with no points still gets a folder, with count 0.
                Assert.Contains("<name>Tip depozit(0)</name>", kml);
                // Coordinates are longitude then latitude, in degrees, with height 0. For example,
                // 93960 / 3600 = 26.1 and 159948 / 3600 = 44.43, each rounded to 12 places.
                Assert.Contains("<coordinates>" + Math.Round(Lon / 3600, 12) + "," + Math.Round(Lat / 3600, 12) + ",0</coordinates>", kml);
                // The placemarks refer to GIF icons under image/GIF.
                Assert.Contains("/image/GIF/3.gif", kml);
                // The KML file is written even though the viewer cannot be started, and that
                // failure is the only message.
                Assert.Equal("Nu aveti instalat programul GoogleEarth sau nu ati facut instalarea standard a acestuia", dir.Messages.Single());
            }
        }

        /// <summary>Fills in a visit of 2024-05-06 and adds it to the list.</summary>
        private static void Visit(Import import, string name, string street, string from, string to)
        {
            import.denumire_punct.Text = name;
            import.tip_strada.Text = "Str.";
            import.denumire_strada.Text = street;
            import.numar_strada.Text = "1";
            import.tip_punct.Text = "client";
            import.dela.Value = DateTime.Parse("2024-05-06 " + from, CultureInfo.InvariantCulture);
            import.panala.Value = DateTime.Parse("2024-05-06 " + to, CultureInfo.InvariantCulture);
            // The times are parsed with the invariant culture, so the fixed day and clock strings
            // read the same on any machine. The click adds the filled visit to the list.
            WorkDir.Click(import, "xpButton1_Click");
        }

        [Fact]
        public void AVisitListIsEditedSavedAndReadBack()
        {
            using (var dir = new WorkDir())
            using (var points = Points(dir, "127.0.0.1:1"))
            {
                // masini.txt gives the vehicle box its choices.
                dir.Write("B-01-DEM\r\nB-02-DEM\r\n", "masini.txt");
                dir.WhenOpen<Import>(import =>
                {
                    import.masina.Text = "B-01-DEM";
                    import.sofer.Text = "Ion";
                    import.zi.Value = new DateTime(2024, 5, 6);
                    // alte_informatii is filled only after the first visit is added, so only
                    // Client 2 carries etaj 2.
                    Visit(import, "Client 1", "Lunga", "10:00:00", "10:30:00");
                    import.alte_informatii.Text = "etaj 2";
                    // The second visit is added while the extra-information box still holds etaj
                    // 2.
                    Visit(import, "Client 2", "Scurta", "11:00:00", "11:20:00");

                    import.lista_puncte.Items[0].Selected = true;
                    // xpButton7 takes the selected visit back into the fields and out of the list,
                    // leaving only Client 2.
                    WorkDir.Click(import, "xpButton7_Click");
                    Assert.Equal(new[] { "Client 1", "Str.", "Lunga", "1", "", "client", "10:00:00", "10:30:00", "" },
                        new[] { import.denumire_punct.Text, import.tip_strada.Text, import.denumire_strada.Text, import.numar_strada.Text, import.detalii_strada.Text,
                            import.tip_punct.Text, import.dela.Value.ToString("HH:mm:ss"), import.panala.Value.ToString("HH:mm:ss"), import.alte_informatii.Text });
                    Assert.Equal("Client 2", import.lista_puncte.Items.Cast<ListViewItem>().Single().Text);
                    import.numar_strada.Text = "7";
                    // Re-adding Client 1 with number 7 appends it after Client 2.
                    WorkDir.Click(import, "xpButton1_Click");
                    // The list is saved to import under the name vehicle~driver~day.
                    WorkDir.Click(import, "xpButton4_Click");

                    import.fise.SelectedIndex = 0;
                    // Loading the saved list appends its two visits to the two already listed
                    // rather than replacing them, giving four rows.
                    WorkDir.Click(import, "xpButton6_Click");
                    WorkDir.Click(import, "xpButton2_Click");
                    Assert.Equal(new[] { "Client 2", "Client 1", "Client 2", "Client 1" }, import.lista_puncte.Items.Cast<ListViewItem>().Select(i => i.Text));
                });
                WorkDir.Click(points, "xpButton4_Click");

                // Each saved line holds name, street parts joined by ~, type, from~to, and extra
                // information, all tab-separated.
                Assert.Equal(new[] { "Client 2\tStr.~Scurta~1~\tclient\t11:00:00~11:20:00\tetaj 2", "Client 1\tStr.~Lunga~7~\tclient\t10:00:00~10:30:00\t" },
                    File.ReadAllLines(dir.PathOf("import", "B-01-DEM~Ion~2024-05-06.txt")));
            }
        }

        /// <summary>
        /// From the Import window on a visit list of B-01-DEM for day (Client 1 at visit, Client 2
        /// from 15:00 to 15:10), the button opens the matching window T on the day's report, which
        /// report lays out first: GET matches Client 1 only, at lat and lon in Bucharest; SAVE is
        /// refused until SET settles its map; then SAVE appends it to clienti.txt and the points list.
        /// </summary>
        private static void MatchVisits<T>(string day, string visit, Action<WorkDir> report, double lat, double lon, string button) where T : Form
        {
            using (var dir = new WorkDir())
            {
                // The report files are written before the points window is built.
                report(dir);
                using (var points = Points(dir, "127.0.0.1:1"))
                {
                    // An empty last line of the map limits is passed over.
                    File.AppendAllText(dir.PathOf("limite.txt"), "\r\n");
                    // The driver file below names the vehicle that the visit file refers to.
                    dir.Write("B-01-DEM\r\n", "masini.txt");
                    // Client 2 is a depot visit from 15:00 to 15:10 that matches no report entry,
                    // so only Client 1 is found.
                    dir.Write("Client 1\tStr.~Lunga~1~\tclient\t" + visit + "\tetaj 2\r\nClient 2\tStr.~Scurta~2~\tdepozit\t15:00:00~15:10:00\t\r\n",
                        "import", "B-01-DEM~Ion~" + day + ".txt");
                    dir.WhenOpen<Import>(import =>
                    {
                        dir.WhenOpen<T>(run =>
                        {
                            WorkDir.Field<ComboBox>(run, "fise").SelectedIndex = 0;
                            WorkDir.Click(run, "xpButton6_Click");
                            var found = WorkDir.Field<ListView>(run, "lista_clienti").Items.Cast<ListViewItem>().Single();
                            // The found position lies in four maps, listed in the second column
                            // separated by semicolons.
                            Assert.Equal("Romania;Bucharest;Europa;L-35-125", found.SubItems[1].Text);
                            // Saving before the map is settled is refused for point 1, and
                            // clienti.txt stays empty.
                            WorkDir.Click(run, "xpButton2_Click");
                            Assert.Equal("La punctul 1 nu i s-a lamurit inca harta!", dir.Messages.Last());
                            Assert.Equal("", File.ReadAllText(dir.PathOf("clienti.txt")));

                            // Choosing Bucharest and applying it settles the map of the found
                            // point.
                            WorkDir.Field<ComboBox>(run, "harti").Text = "Bucharest";
                            WorkDir.Click(run, "getm_Click");
                            WorkDir.Click(run, "xpButton6_Click_1");
                            // With the map settled, the save appends the point to clienti.txt.
                            WorkDir.Click(run, "xpButton2_Click");
                            Assert.Equal("Punctele au fost adaugate la fisierul clienti.txt", dir.Messages.Last());
                        });
                        WorkDir.Click(import, button);
                    });
                    WorkDir.Click(points, "xpButton4_Click");

                    // The expected line rounds x and y on Bucharest, keeps etaj 2 in field 7, and
                    // adds ten trailing tabs to reach 21 fields.
                    double[] xy = points.xy_from_latlon("Bucharest", lat, lon);
                    Assert.Equal(new[] { string.Join("\t", "Client 1", "Bucharest", "Bucuresti#Str. Lunga 1", Math.Round(xy[0]), Math.Round(xy[1]), "50", "120", "etaj 2", "client", lat, lon) + new string('\t', 10) },
                        File.ReadAllLines(dir.PathOf("clienti.txt")));
                    Assert.Equal("Client 1", points.listView1.Items.Cast<ListViewItem>().Single().Text);
                }
            }
        }

        /// <summary>
        /// The visit 08:05 to 08:30 overlaps the first stop from 08:05 to 08:10, which is 300 s,
        /// and the second from 08:21 to 08:30, which is 540 s. The second stop wins, so its
        /// position is expected.
        /// </summary>
        [Fact]
        public void VisitsAreMatchedToTheStopTheyOverlapMost()
        {
            // The stops are those that Backup generates: B-01-DEM stands 08:00-08:10 and 08:21-08:50.
            MatchVisits<RunImp>("2025-06-02", "08:05:00~08:30:00", dir =>
            {
                // The backup generated through the main form and the fixture server provides the
                // stops for the day.
                using (var server = new ServerFixture())
                using (Form1 form = StartTests.Start(dir, server))
                    FuelTests.BackupJune(form);
            }, 159936.48, 93969, "xpButton8_Click");
        }

        [Fact]
        public void VisitsAreMatchedToTheSensorEventNearestTheirMiddle()
        {
            // The visit 10:00 to 10:30 has its middle at 10:15. The event at 10:14 is 60 s away
            // and 10:01 is 840 s away, while 12:00 lies outside. The chosen position 44g25m48s,
            // 26g6m0s gives 44·3600+25·60+48 = 159948 and 26·3600+6·60 = 93960, which are Lat and
            // Lon.
            MatchVisits<RunImpSz>("2024-05-06", "10:00:00~10:30:00", dir => dir.Write("2024-05-06\tb01dem\t10:01:00\tusa\tdeschis\t44g43m0s\t23g20m0s\r\n" +
                "2024-05-06\tb01dem\t10:14:00\tusa\tdeschis\t44g25m48s\t26g6m0s\r\n" +
                "2024-05-06\tb01dem\t12:00:00\tusa\tdeschis\t44g43m0s\t23g20m0s\r\n", "conflicte", "zile", "2024", "5", "6", "temp", "raport_io.txt"), Lat, Lon, "xpButton9_Click");
        }

        [Fact]
        public void CentralPointsAreCopiedBySelectionAndByTypeExceptExistingNames()
        {
            using (var dir = new WorkDir())
            using (var points = Points(dir, "127.0.0.1:1", Point("A", "Romania", "client", Lat, Lon)))
            {
                // The central file holds Central A, a second A that clashes with the local point,
                // Central B on Bucharest with type Depozit, and Central C of type client.
                dir.Write(string.Concat(new[] { Point("Central A", "Romania", "depozit", Lat, Lon), Point("A", "Romania", "depozit", Lat, Lon),
                    Point("Central B", "Bucharest", "Depozit", Lat, Lon), Point("Central C", "Romania", "client", Lat, Lon) }.Select(p => p + "\r\n")), "clienti_centrali.txt");
                // As the central points window's Export opens it.
                var export = new export_clienti(points);
                // The type and map lists are refilled from the points window, as the central
                // window fills them before opening the export.
                export.tipuri.Items.Clear();
                export.harti.Items.Clear();
                foreach (object type in points.tippunct.Items) export.tipuri.Items.Add(type.ToString());
                foreach (object map in WorkDir.Field<ComboBox>(points, "cbx_harta").Items) export.harti.Items.Add(map.ToString());
                export.tipuri.SelectedIndex = 0;
                export.harti.SelectedIndex = 0;
                // The callback runs when ShowDialog below opens the export window.
                dir.WhenOpen<export_clienti>(x =>
                {
                    ListViewItem central(string name) => x.listView1.Items.Cast<ListViewItem>().Single(i => i.Text == name);
                    x.selected.Checked = true;
                    central("A").Selected = true;
                    // Copying the selected A is refused with the duplicate-name message.
                    WorkDir.Click(x, "xpButton1_Click");
                    central("Central C").Selected = true;
                    WorkDir.Click(x, "xpButton1_Click");

                    // Exporting by type asks for confirmation. The clashing A then asks whether to
                    // go on with the rest.
                    x.type.Checked = true;
                    x.tipuri.Text = "depozit";
                    WorkDir.Click(x, "xpButton1_Click");
                });
                // ShowDialog blocks until the callback above has finished and the window closes.
                export.ShowDialog();

                Assert.Equal(new[] { "A", "Central A", "Central B", "Central C" }, Lines(dir).Select(l => l[0]));
                // Central B is copied unchanged, keeping its Bucharest map and its capitalised
                // type Depozit, so the type match ignores case.
                Assert.Equal(Point("Central B", "Bucharest", "Depozit", Lat, Lon), File.ReadAllLines(dir.PathOf("clienti.txt"))[2]);
                Assert.Equal(4, points.listView1.Items.Count);
                // One duplicate message comes from the selection clicks, and the type export adds
                // confirmation, a continue prompt for A, and its completion report.
                Assert.Equal(new[] { "There is already a point with A name.\nSet another name and save again", "You really want to export all points of depozit type?",
                    "There is already a point with A name.\r\nClick `YES` if you want to continue with the rest of points or `NO` if not", "All points of depozit type was exported" }, dir.Messages);
            }
        }

        [Fact]
        public void MapsAndZonesConvertBothWaysAndTimeWindowsAreCompared()
        {
            using (var dir = new WorkDir())
            {
                dir.CopyProgramFiles();
                using (var points = new geofpuncte())
                using (var stops = new RunImp(null))
                using (var events = new RunImpSz(null))
                {
                    // For the Romania map and the zone L-35-125, converting to x,y and back
                    // returns the start point within six decimals.
                    foreach (string map in new[] { "Romania", "L-35-125" })
                    {
                        double[] xy = points.xy_from_latlon(map, Lat, Lon);
                        double[] back = points.latlon_from_xy(xy[0], xy[1], map);
                        Assert.Equal(Lat, back[0], 6);
                        Assert.Equal(Lon, back[1], 6);
                    }

                    // suprapunere returns the overlap in seconds: 10:00 to 10:30 and 10:20 to
                    // 11:00 share 10:20 to 10:30, which is 600 s.
                    Assert.Equal(600, stops.suprapunere("10:00:00", "10:30:00", "10:20:00", "11:00:00"));
                    Assert.Equal(0, stops.suprapunere("10:00:00", "10:30:00", "10:40:00", "11:00:00"));
                    // Disjoint windows, an hour of 24, or a time without seconds each give 0.
                    Assert.Equal(0, stops.suprapunere("10:00:00", "24:30:00", "10:20:00", "11:00:00"));
                    Assert.Equal(0, stops.suprapunere("10:00", "10:30:00", "10:20:00", "11:00:00"));

                    // centrat returns the distance in seconds from the window's middle, 10:15, to
                    // the event: 60 for 10:14. An event outside the window, or a reversed window,
                    // gives -1.
                    Assert.Equal(60, events.centrat("10:00:00", "10:30:00", "10:14:00"));
                    Assert.Equal(-1, events.centrat("10:00:00", "10:30:00", "10:31:00"));
                    Assert.Equal(-1, events.centrat("10:30:00", "10:00:00", "10:14:00"));
                }
            }
        }
    }
}
