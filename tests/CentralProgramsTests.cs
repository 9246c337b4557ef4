using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using StandIn;
using Xunit;

namespace SELNODEX.Tests
{
    /// <summary>
    /// Each fact creates its own server fixture and work folder in using blocks, so both are
    /// disposed even when an assertion throws. Windows are disposed by hand, because the lookups
    /// below find forms by type with Last or Single, and a window left open would change what they
    /// find.
    /// </summary>
    public class CentralProgramsTests
    {
        private const string Firm = "Transport Demo SRL";

        /// <summary>The programs window's tab 'Point groups' (or 'Programs') Central button's window, logged in, the store reset.</summary>
        internal static T Open<T>(WorkDir dir, ServerFixture server, string menu, string button) where T : Form
        {
            // The two points go in only after Start returns, so the store reset done during Start
            // does not remove them.
            Form1 form = CentralStore.Start(dir, server);
            // Both rows bind the firm through @p0. Depozit is of type client with details 'det';
            // Magazin is of type depozit with empty details. That is why Magazin's uploaded lines
            // and rows show an empty field just before depozit.
            Endpoints.Execute("insert into clienti (firma,denumire,harta,adresa,x,y,d,t,detalii,tip,lat,lon) values "
                + "(@p0,'Depozit','Bucharest','Str. A 1','10','20','100','300','det','client','159960','93960'),"
                + "(@p0,'Magazin','Romania','Str. B 2','11','21','100','300','','depozit','159000','93000')", Firm);
            // FpTests.Open opens the programs window by invoking the named menu handler; the
            // button's handler is then clicked on that window.
            FP fp = FpTests.Open(form, menu);
            WorkDir.Click(fp, button);
            // Last takes the newest window of type T, in case an earlier one of the same type is
            // still open.
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>
        /// The point groups tab's Central button, opened from the point groups menu item.
        /// </summary>
        internal static point_groups_centrale Groups(WorkDir dir, ServerFixture server) =>
            Open<point_groups_centrale>(dir, server, "grupuriDePuncteToolStripMenuItem_Click", "grupuri_centrale_Click");

        /// <summary>A second window as the same button opens it again.</summary>
        internal static T Again<T>(string button) where T : Form
        {
            // The newest programs window is the one Open created, so callers need not keep a
            // reference to it. Clicking the button again builds a new window that loads its lists
            // afresh.
            FP fp = Application.OpenForms.OfType<FP>().Last();
            WorkDir.Click(fp, button);
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>
        /// Administrare›Backup›Date for 2-3 June 2025 from the window's main window, then Depozit
        /// moved in the store onto B-01-DEM's stop of 2025-06-02 08:21:00-08:50:00 (lat 159936.48,
        /// lon 93969, and x, y on the map Bucharest) and the window opened again with it; Magazin
        /// stays far from every stop.
        /// </summary>
        internal static T AtTheStop<T>(T window, string button) where T : Form
        {
            // The caller holds only the child window, so the main window is reached through the
            // programs window's parinte field.
            Form1 form = Application.OpenForms.OfType<FP>().Last().parinte;
            FuelTests.BackupJune(form);
            // Both pairs of coordinates are moved onto the stop. The group uploads below carry x
            // and y, while the program uploads carry lat and lon, so each window kind must see
            // Depozit at the stop.
            double[] xy = form.xy_from_latlon("Bucharest", 159936.48, 93969);
            Endpoints.Execute("update clienti set x=@p0,y=@p1,lat='159936.48',lon='93969' where denumire='Depozit'", xy[0].ToString(), xy[1].ToString());
            // The old window still holds Depozit's earlier place in its lists, so it is disposed
            // and the window is opened anew to read the moved point.
            window.Dispose();
            return Again<T>(button);
        }

        /// <summary>
        /// The file is fetched from the central site's upload folder. A deleted file gets null from
        /// Answer and so a 404, and DownloadString throws a WebException for that.
        /// </summary>
        internal static string Uploaded(string path) => new WebClient().DownloadString("http://203.0.113.10/gps/central/upload/" + path);

        internal static bool IsUploaded(string path)
        {
            // Any WebException counts as not uploaded, so this also returns false when the server
            // cannot be reached.
            try { Uploaded(path); return true; }
            catch (WebException) { return false; }
        }

        /// <summary>
        /// Rows come out as "id:name" ordered by id. An assertion such as "1:G1" therefore checks
        /// both that exactly one row exists and which id it has.
        /// </summary>
        internal static string[] Names(string table) => Endpoints.Query("select id,denumire from " + table + " where firma=@p0 order by id", Firm).Select(r => r[0] + ":" + r[1]).ToArray();

        internal static ComboBox Combo(Form form, string name) => WorkDir.Field<ComboBox>(form, name);
        internal static ListView List(Form form, string name) => WorkDir.Field<ListView>(form, name);

        /// <summary>A name typed into a combo box: its text, then the key's KeyUp as the control raises it.</summary>
        internal static void Type(Form form, string combo, string text)
        {
            ComboBox box = Combo(form, combo);
            box.Text = text;
            // OnKeyUp is protected, so it is invoked through reflection on Control. Setting Text
            // alone raises no key event, and the summary above says the window acts on KeyUp with
            // Enter.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
        }

        /// <summary>
        /// Each item's cells are joined with '|', so an empty cell shows as two bars in a row, e.g.
        /// Magazin's "300||depozit".
        /// </summary>
        internal static string[] Rows(ListView list) => list.Items.Cast<ListViewItem>().Select(i => string.Join("|", FpTests.Row(i))).ToArray();

        [Fact]
        public void EachCentralButtonAsksForTheLoginOnceAndListsTheStoresGroupsAndPrograms()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                // This test starts and resets by hand instead of calling Open, because the login
                // window has to be answered and counted here.
                Form1 form = StartTests.Start(dir, server);
                CentralStore.Reset(dir);
                Endpoints.Execute("insert into grupuri (firma,denumire) values (@p0,'Rute Nord')", Firm);
                Endpoints.Execute("insert into programe (firma,denumire) values (@p0,'Luni')", Firm);
                // The handler is registered twice, so a second login window would be answered as
                // well. logins ends at 1 only if the second button asks for no login.
                int logins = 0;
                for (int i = 0; i < 2; i++)
                    dir.WhenOpen<autentificare>(login =>
                    {
                        logins++;
                        // Index 0 takes the first server offered by the login window's combo.
                        WorkDir.Field<ComboBox>(login, "server").SelectedIndex = 0;
                        WorkDir.Field<TextBox>(login, "user").Text = "demo";
                        WorkDir.Field<TextBox>(login, "pass").Text = "demo";
                        WorkDir.Click(login, "connect_Click");
                    });
                FP fp = FpTests.Open(form, "grupuriDePuncteToolStripMenuItem_Click");
                WorkDir.Click(fp, "grupuri_centrale_Click");
                WorkDir.Click(fp, "programe_centrale_Click");
                // Both buttons were clicked but the login ran once: the programs button reuses the
                // login the groups button made.
                Assert.Equal(1, logins);
                var groups = Application.OpenForms.OfType<point_groups_centrale>().Single();
                // Both the definition combo and the report combo list the one group inserted
                // above.
                Assert.Equal(new[] { "Rute Nord" }, groups.def_cbx_points.Items.Cast<string>());
                Assert.Equal(new[] { "Rute Nord" }, groups.points_group.Items.Cast<string>());
                var programs = Application.OpenForms.OfType<Programe_centrale>().Single();
                Assert.Equal(new[] { "Luni" }, Combo(programs, "def_cbx_progs").Items.Cast<string>());
                Assert.DoesNotContain(dir.Messages, m => m.StartsWith("Eroare"));
                // Disposed here so that the Empty checks below see no window left from this first
                // part.
                groups.Dispose();
                programs.Dispose();

                // Without pb.txt each button says so and opens no window.
                File.Delete(dir.PathOf("pb.txt"));
                WorkDir.Click(fp, "grupuri_centrale_Click");
                WorkDir.Click(fp, "programe_centrale_Click");
                // Count 2 means each of the two clicks shows the message exactly once.
                Assert.Equal(2, dir.Messages.Count(m => m == "The pb.txt file was moved, removed or renamed unauthorised!"));
                Assert.Empty(Application.OpenForms.OfType<point_groups_centrale>());
                Assert.Empty(Application.OpenForms.OfType<Programe_centrale>());
                form.Dispose();
            }
        }

        [Fact]
        public void AGroupIsSavedOnceInTheStoreSelectedInAFreshWindowAndDeleted()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                point_groups_centrale groups = Groups(dir, server);
                // These steps spell out what SaveGroup does (xpButton43 selects, xpButton38 adds,
                // xpButton41 saves), so the first save can be checked before the helper is used.
                Type(groups, "def_cbx_points", "G1");
                WorkDir.Click(groups, "xpButton43_Click");
                groups.allpoints.Items.Cast<ListViewItem>().Single(i => i.Text == "Depozit").Checked = true;
                WorkDir.Click(groups, "xpButton38_Click");
                WorkDir.Click(groups, "xpButton41_Click");
                Assert.Equal(new[] { "1:G1" }, Names("grupuri"));
                // The upload is named by the store id. It holds one tab-separated line per point
                // (name, map, address, x, y, d, t, details, type), each ending in \n.
                Assert.Equal("Depozit\tBucharest\tStr. A 1\t10\t20\t100\t300\tdet\tclient\n", Uploaded("grupuri/1.txt"));
                groups.Dispose();

                // Without the local copy, the rows shown after the reopen and SELECT can only come
                // from the central side.
                File.Delete(dir.PathOf("points", "central_points", "G1.txt"));
                groups = Again<point_groups_centrale>("grupuri_centrale_Click");
                Type(groups, "def_cbx_points", "G1");
                WorkDir.Click(groups, "xpButton43_Click");
                Assert.Equal(new[] { "Depozit|Bucharest|Str. A 1|10|20|100|300|det|client" }, Rows(groups.def_points));
                // Saving an existing name again leaves a single row with the same id, so the save
                // updates that row and does not add one.
                WorkDir.Click(groups, "xpButton41_Click");
                Assert.Equal(new[] { "1:G1" }, Names("grupuri"));

                // A delete the store cannot match keeps the group listed and shown.
                Endpoints.Execute("update grupuri set denumire='X'");
                // xpButton40 is the delete. Every group has been renamed to X, so the store finds
                // nothing to remove under G1.
                WorkDir.Click(groups, "xpButton40_Click");
                Assert.Equal("Eroare de comunicare cu serverele centrale!", dir.Messages.Last());
                Assert.Contains("G1", Combo(groups, "def_cbx_points").Items.Cast<string>());
                Assert.Single(groups.def_points.Items);
                Endpoints.Execute("update grupuri set denumire='G1'");
                WorkDir.Click(groups, "xpButton40_Click");
                // With the name restored, the delete removes the store row, the upload and the
                // local G1.txt, and reports success.
                Assert.Empty(Names("grupuri"));
                Assert.False(IsUploaded("grupuri/1.txt"));
                Assert.False(File.Exists(dir.PathOf("points", "central_points", "G1.txt")));
                Assert.Equal("Grupul de puncte a fost sters", dir.Messages.Last());

                // A name with '&' and '=' is kept whole, and the next save finds it again.
                SaveGroup(groups, "Nord & Sud=1", "Depozit");
                // A second save of the same name must find the row it just made; Names still shows
                // a single row.
                WorkDir.Click(groups, "xpButton41_Click");
                // The id is 2, not 1, after the delete above.
                Assert.Equal(new[] { "2:Nord & Sud=1" }, Names("grupuri"));
                groups.Dispose();
            }
        }
    
        /// <summary>A group saved as the user does: a new name typed, SELECT, the points checked, Add points, Save.</summary>
        internal static void SaveGroup(point_groups_centrale groups, string name, params string[] points)
        {
            Type(groups, "def_cbx_points", name);
            WorkDir.Click(groups, "xpButton43_Click");
            // Every item is set to true or false, so points left checked by an earlier step do not
            // slip into the group.
            foreach (ListViewItem item in groups.allpoints.Items) item.Checked = points.Contains(item.Text);
            WorkDir.Click(groups, "xpButton38_Click");
            WorkDir.Click(groups, "xpButton41_Click");
        }

        [Fact]
        public void AGroupTemplateIsKeptInTheStoreAndAddedToAGroup()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                point_groups_centrale groups = Groups(dir, server);
                // Templates use their own combo and SELECT button (temp_cbx_point, sel_Click) and
                // their own store table, tgrupuri.
                Type(groups, "temp_cbx_point", "T1");
                WorkDir.Click(groups, "sel_Click");
                groups.allpoints.Items.Cast<ListViewItem>().Single(i => i.Text == "Magazin").Checked = true;
                WorkDir.Click(groups, "xpButton28_Click");
                // Two saves in a row; the single 1:T1 row below shows the second save updated it.
                WorkDir.Click(groups, "xpButton33_Click");
                WorkDir.Click(groups, "xpButton33_Click");
                Assert.Equal(new[] { "1:T1" }, Names("tgrupuri"));
                Assert.Equal("Magazin\tRomania\tStr. B 2\t11\t21\t100\t300\t\tdepozit\n", Uploaded("tgrupuri/1.txt"));

                // The first sel_Click clears the selection, so that typing T1 and selecting again
                // reloads it once the local T1.txt is gone.
                WorkDir.Click(groups, "sel_Click");
                File.Delete(dir.PathOf("sabloane", "central_points", "T1.txt"));
                Type(groups, "temp_cbx_point", "T1");
                WorkDir.Click(groups, "sel_Click");
                Assert.Equal(new[] { "Magazin|Romania|Str. B 2|11|21|100|300||depozit" }, Rows(groups.temp_point));
                Type(groups, "def_cbx_points", "G2");
                WorkDir.Click(groups, "xpButton43_Click");
                // xpButton39 adds the template's points to the selected group, so both lists end
                // with identical rows.
                WorkDir.Click(groups, "xpButton39_Click");
                Assert.Equal(Rows(groups.temp_point), Rows(groups.def_points));

                // xpButton35 deletes the template: the store row and the upload go, and the
                // template combo is emptied.
                WorkDir.Click(groups, "xpButton35_Click");
                Assert.Empty(Names("tgrupuri"));
                Assert.False(IsUploaded("tgrupuri/1.txt"));
                Assert.Empty(groups.temp_cbx_point.Items);
                groups.Dispose();
            }
        }

        [Fact]
        public void TheCentralSearchAddsThePointsOfATypeToTheGroup()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                point_groups_centrale groups = Groups(dir, server);
                Type(groups, "def_cbx_points", "G3");
                WorkDir.Click(groups, "xpButton43_Click");
                // The handler is set before the click, so it runs when xpButton1_Click opens the
                // search window.
                dir.WhenOpen<advanced_pointsgroup_centrale>(a =>
                {
                    // The types offered are the two seeded types, client and depozit.
                    Assert.Equal(new[] { "client", "depozit" }, a.types.Items.Cast<string>());
                    // With tippunct checked and depozit chosen, the search keeps only Magazin, the
                    // single depozit point.
                    WorkDir.Field<CheckBox>(a, "tippunct").Checked = true;
                    a.types.SelectedItem = "depozit";
                    WorkDir.Click(a, "xpButton1_Click");
                    WorkDir.Click(a, "xpButton2_Click");
                });
                WorkDir.Click(groups, "xpButton1_Click");
                Assert.Equal(new[] { "Magazin|Romania|Str. B 2|11|21|100|300||depozit" }, Rows(groups.def_points));
                groups.Dispose();
            }
        }

        [Fact]
        public void ReformMovesTheSavedGroupsPointsWhereTheStoreNowHasThem()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                point_groups_centrale groups = Groups(dir, server);
                SaveGroup(groups, "G4", "Depozit");
                groups.Dispose();
                // Only the store moves Depozit to 55,66; the local G4.txt still has 10,20 until
                // the reform button runs.
                Endpoints.Execute("update clienti set x='55',y='66' where denumire='Depozit'");
                groups = Again<point_groups_centrale>("grupuri_centrale_Click");
                WorkDir.Click(groups, "button5_Click");
                // button5 rewrites G4.txt with the store's x and y. Trim drops the line's closing
                // newline.
                Assert.Equal("Depozit\tBucharest\tStr. A 1\t55\t66\t100\t300\tdet\tclient", File.ReadAllText(dir.PathOf("points", "central_points", "G4.txt")).Trim());
                groups.Dispose();
            }
        }

        [Fact]
        public void TheGroupReportsFindTheVisitsInTheDaysStops()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                point_groups_centrale groups = AtTheStop(Groups(dir, server), "grupuri_centrale_Click");
                SaveGroup(groups, "G5", "Depozit", "Magazin");
                DateTime day = new DateTime(2025, 6, 2);
                // The search covers 2 June from 00:00 to 23:00, for the first car in the list.
                groups.points_group.SelectedItem = "G5";
                groups.points_car.Items[0].Checked = true;
                groups.points_from.Value = day;
                groups.points_to.Value = day.AddHours(23);
                WorkDir.Click(groups, "points_get_Click");
                // Depozit is visited once from 08:21:00 to 08:50:00, which is 00:29:00. Magazin is
                // NEVIZITAT, with '-' in its last column.
                Assert.Equal(new[] { "Depozit|Bucharest|Str. A 1|1|B-01-DEM: 2025-06-02([08:21:00...08:50:00]00:29:00)", "Magazin|Romania|Str. B 2|NEVIZITAT|-" }, Rows(groups.points_list));
                WorkDir.Click(groups, "xpButton44_Click");
                // Each stop of the car in the day: a visit, or the distance to the nearest point.
                Assert.Equal(new[] { "6640(Depozit)|-|-|-", "Depozit|Bucharest|Str. A 1|1", "4058(Depozit)|-|-|-", "6640(Depozit)|-|-|-" }, Rows(groups.points_list).Select(r => r.Substring(0, r.LastIndexOf('|'))));
                // The stop's coordinates are exactly the lat and lon that AtTheStop gave Depozit.
                Assert.Equal("B-01-DEM: 2025-06-02([2025-06-02 08:21:00...2025-06-02 08:50:00]=00:29:00{159936.48,93969})", groups.points_list.Items[1].SubItems[4].Text);
                // The report's Depozit line shows the 00:29:00 stop and 0 in both distance cells,
                // because the point now sits on the stop.
                Assert.Contains("<tr><td>Depozit</td><td>00:29:00{159936.48,93969}</td><td>0</td><td>0</td><td>-</td></tr></table>", File.ReadAllText(dir.PathOf("temp", "raportare.html")));
                Assert.DoesNotContain(dir.Messages, m => m.Contains("nu aveti generate conflictele"));
                groups.Dispose();
            }
        }

        /// <summary>Central programs as the Programs tab's Central button opens it, with the central geofence Bucharest~Z (its image all black: all inside).</summary>
        internal static Programe_centrale Programs(WorkDir dir, ServerFixture server)
        {
            // The geofence text goes under geofencing_centrale/Bucharest as Z.txt, next to its
            // image Z.tif.
            dir.Write("0,0;100,100,100", "geofencing_centrale", "Bucharest", "Z.txt");
            // A new Bitmap has all pixels zero, which gives the all-black image the summary relies
            // on.
            using (var tif = new Bitmap(1200, 1200)) tif.Save(dir.PathOf("geofencing_centrale", "Bucharest", "Z.tif"), ImageFormat.Tiff);
            return Open<Programe_centrale>(dir, server, "programeToolStripMenuItem_Click", "programe_centrale_Click");
        }

        /// <summary>A program saved as the user does: a new name typed, Select, the points checked, Add points, Save.</summary>
        internal static void SaveProgram(Programe_centrale programs, string name, params string[] points)
        {
            Type(programs, "def_cbx_progs", name);
            // xpButton57 selects, xpButton52 adds the checked points, and xpButton55 saves.
            WorkDir.Click(programs, "xpButton57_Click");
            foreach (ListViewItem item in List(programs, "allpoints_p").Items) item.Checked = points.Contains(item.Text);
            WorkDir.Click(programs, "xpButton52_Click");
            WorkDir.Click(programs, "xpButton55_Click");
        }

        internal static DateTimePicker Picker(Form form, string name) => WorkDir.Field<DateTimePicker>(form, name);

        /// <summary>Program, car and geofence picked for a route sheet row or the report.</summary>
        internal static void Pick(Programe_centrale programs, string program)
        {
            // SelectedItem needs a value already in each combo: a saved program, the fixture's car
            // and the geofence that Programs wrote.
            Combo(programs, "progs_group").SelectedItem = program;
            Combo(programs, "cars_group").SelectedItem = "B-01-DEM";
            Combo(programs, "geofs_group").SelectedItem = "Bucharest~Z";
        }

        [Fact]
        public void AProgramIsKeptInTheStoreInItsOrderAndDeleted()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Programe_centrale programs = Programs(dir, server);
                SaveProgram(programs, "P1", "Depozit", "Magazin");
                // The second row is Magazin; xpButton50 moves it up before the save, so the upload
                // lists Magazin first.
                programs.def_progs.Items[1].Selected = true;
                WorkDir.Click(programs, "xpButton50_Click");
                WorkDir.Click(programs, "xpButton55_Click");
                Assert.Equal(new[] { "1:P1" }, Names("programe"));
                // Program uploads carry lat and lon (159960, 93960) where group uploads carry x
                // and y.
                Assert.Equal("Magazin\tRomania\tStr. B 2\t159000\t93000\t100\t300\t\tdepozit\nDepozit\tBucharest\tStr. A 1\t159960\t93960\t100\t300\tdet\tclient\n", Uploaded("programe/1.txt"));
                programs.Dispose();

                File.Delete(dir.PathOf("points", "programe_centrale", "P1.txt"));
                programs = Again<Programe_centrale>("programe_centrale_Click");
                Type(programs, "def_cbx_progs", "P1");
                WorkDir.Click(programs, "xpButton57_Click");
                // With the local P1.txt deleted, the order read back from the central side is
                // still Magazin then Depozit.
                Assert.Equal(new[] { "Magazin", "Depozit" }, programs.def_progs.Items.Cast<ListViewItem>().Select(i => i.Text));
                // A delete the store cannot match keeps the program listed and shown.
                Endpoints.Execute("update programe set denumire='X'");
                // xpButton54 deletes the program; it fails here because no row is named P1.
                WorkDir.Click(programs, "xpButton54_Click");
                Assert.Equal("Eroare de comunicare cu serverele centrale!", dir.Messages.Last());
                Assert.Contains("P1", Combo(programs, "def_cbx_progs").Items.Cast<string>());
                Assert.Equal(2, programs.def_progs.Items.Count);
                Endpoints.Execute("update programe set denumire='P1'");
                WorkDir.Click(programs, "xpButton54_Click");
                Assert.Empty(Names("programe"));
                Assert.False(IsUploaded("programe/1.txt"));
                Assert.Equal("Programul a fost sters", dir.Messages.Last());
                programs.Dispose();
            }
        }

        [Fact]
        public void TheCentralProgramSearchCopiesLatitudeAndLongitude()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Programe_centrale programs = Programs(dir, server);
                dir.WhenOpen<advanced_progsgroup_centrale>(a =>
                {
                    WorkDir.Click(a, "xpButton1_Click");
                    WorkDir.Click(a, "xpButton2_Click");
                });
                WorkDir.Click(programs, "xpButton1_Click");
                // The search run with no filters returns both points, with lat and lon in the
                // columns where groups show x and y.
                Assert.Equal(new[] { "Depozit|Bucharest|Str. A 1|159960|93960|100|300|det|client", "Magazin|Romania|Str. B 2|159000|93000|100|300||depozit" }, Rows(programs.def_progs));
                programs.Dispose();
            }
        }

        [Fact]
        public void AProgramTemplateIsKeptInTheStoreAndAddedToAProgram()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Programe_centrale programs = Programs(dir, server);
                Type(programs, "temp_cbx_prog", "TP");
                WorkDir.Click(programs, "selp_Click");
                List(programs, "allpoints_p").Items.Cast<ListViewItem>().Single(i => i.Text == "Magazin").Checked = true;
                // xpButton27 adds the checked point to the template and xpButton48 saves it into
                // tprograme.
                WorkDir.Click(programs, "xpButton27_Click");
                WorkDir.Click(programs, "xpButton48_Click");
                Assert.Equal(new[] { "1:TP" }, Names("tprograme"));
                Assert.Equal("Magazin\tRomania\tStr. B 2\t159000\t93000\t100\t300\t\tdepozit\n", Uploaded("tprograme/1.txt"));

                WorkDir.Click(programs, "selp_Click");
                File.Delete(dir.PathOf("sabloane", "central_programs", "TP.txt"));
                Type(programs, "temp_cbx_prog", "TP");
                WorkDir.Click(programs, "selp_Click");
                Type(programs, "def_cbx_progs", "P2");
                WorkDir.Click(programs, "xpButton57_Click");
                // xpButton53 adds the template's points to the newly selected program P2.
                WorkDir.Click(programs, "xpButton53_Click");
                Assert.Equal(new[] { "Magazin|Romania|Str. B 2|159000|93000|100|300||depozit" }, Rows(programs.def_progs));

                Endpoints.Execute("update tprograme set denumire='X'");
                // xpButton49 deletes the template; renaming the rows to X makes it fail first, and
                // the combo and list keep TP.
                WorkDir.Click(programs, "xpButton49_Click");
                Assert.Equal("Eroare de comunicare cu serverele centrale!", dir.Messages.Last());
                Assert.Contains("TP", Combo(programs, "temp_cbx_prog").Items.Cast<string>());
                Assert.NotEmpty(List(programs, "temp_point_p").Items);
                Endpoints.Execute("update tprograme set denumire='TP'");
                WorkDir.Click(programs, "xpButton49_Click");
                Assert.Empty(Names("tprograme"));
                Assert.False(IsUploaded("tprograme/1.txt"));
                programs.Dispose();
            }
        }

        [Fact]
        public void ARouteSheetTemplateKeepsOneIdAcrossSaves()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Programe_centrale programs = Programs(dir, server);
                SaveProgram(programs, "P1", "Depozit");
                // A program template of the same name, whose id the TFP must not take.
                Endpoints.Execute("insert into tprograme (firma,denumire) values (@p0,'X'),(@p0,'TF')", Firm);
                Type(programs, "temp_cbx_tfp", "TF");
                WorkDir.Click(programs, "selfp_Click");
                Pick(programs, "P1");
                // Only the time of day reaches the sheet: 08:00 and 12:00 today become 08:00:00
                // and 12:00:00 in the upload.
                Picker(programs, "h_from1").Value = DateTime.Today.AddHours(8);
                Picker(programs, "h_to1").Value = DateTime.Today.AddHours(12);
                // xpButton58 adds the row, and xpButton60 saves twice; Names still shows a single
                // 1:TF.
                WorkDir.Click(programs, "xpButton58_Click");
                WorkDir.Click(programs, "xpButton60_Click");
                WorkDir.Click(programs, "xpButton60_Click");
                Assert.Equal(new[] { "1:TF" }, Names("tfp"));
                Assert.Equal("P1\tB-01-DEM\tBucharest~Z\t08:00:00\t12:00:00\n", Uploaded("tfp/1.txt"));

                WorkDir.Click(programs, "selfp_Click");
                File.Delete(dir.PathOf("sabloane", "central_fp", "TF.txt"));
                Type(programs, "temp_cbx_tfp", "TF");
                WorkDir.Click(programs, "selfp_Click");
                Assert.Equal(new[] { "P1|B-01-DEM|Bucharest~Z|08:00:00|12:00:00" }, Rows(List(programs, "temp_fp")));
                // xpButton61 deletes the sheet template: the store row and the upload go.
                WorkDir.Click(programs, "xpButton61_Click");
                Assert.Empty(Names("tfp"));
                Assert.False(IsUploaded("tfp/1.txt"));
                programs.Dispose();
            }
        }

        [Fact]
        public void ADaysRouteSheetIsUploadedSelectedAgainPrintedReportedAndDeleted()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Programe_centrale programs = AtTheStop(Programs(dir, server), "programe_centrale_Click");
                SaveProgram(programs, "P1", "Depozit");
                DateTime day = new DateTime(2025, 6, 2);
                string sheet = "fp/2025-06-02.txt";
                Picker(programs, "date_fp").Value = day;
                // xpButton65 selects the day's sheet; the upload is named by that day,
                // fp/2025-06-02.txt.
                WorkDir.Click(programs, "xpButton65_Click");
                Pick(programs, "P1");
                Picker(programs, "h_from2").Value = day.AddHours(8);
                Picker(programs, "h_to2").Value = day.AddHours(12);
                // xpButton66 adds a row with the current hours, first 08:00–12:00 and then
                // 13:00–14:00; xpButton63 uploads both.
                WorkDir.Click(programs, "xpButton66_Click");
                Picker(programs, "h_from2").Value = day.AddHours(13);
                Picker(programs, "h_to2").Value = day.AddHours(14);
                WorkDir.Click(programs, "xpButton66_Click");
                WorkDir.Click(programs, "xpButton63_Click");
                Assert.Equal("P1\tB-01-DEM\tBucharest~Z\t08:00:00\t12:00:00\nP1\tB-01-DEM\tBucharest~Z\t13:00:00\t14:00:00\n", Uploaded(sheet));

                WorkDir.Click(programs, "xpButton65_Click");
                // With the local copy deleted, selecting the day again must rebuild both rows from
                // the upload.
                File.Delete(dir.PathOf("points", "fp_centrale", "2025-06-02.txt"));
                Picker(programs, "date_fp").Value = day;
                WorkDir.Click(programs, "xpButton65_Click");
                Assert.Equal(new[] { "P1|B-01-DEM|Bucharest~Z|08:00:00|12:00:00", "P1|B-01-DEM|Bucharest~Z|13:00:00|14:00:00" }, Rows(List(programs, "def_fp")));

                Picker(programs, "date_genfp").Value = day;
                // xpButton71 prints the sheet for date_genfp into temp/programare_programe.html.
                WorkDir.Click(programs, "xpButton71_Click");
                Assert.Contains("Depozit", File.ReadAllText(dir.PathOf("temp", "programare_programe.html")));
                dir.WhenOpen<rapfp_centrale>(r => WorkDir.Click(r, "xpButton1_Click"));
                WorkDir.Click(programs, "xpButton69_Click");
                string report = File.ReadAllText(dir.PathOf("temp", "raport_programe.html"));
                // The visit at 08:21 falls inside the first row's 08:00–12:00, so that row shows 1
                // visited, 0 not visited, 1 in total.
                Assert.Contains("Program:P1 din 2/Iun/2025</p>Masina: B-01-DEM<br>Geofencing: Bucharest~Z<br>Interval orar: 08:00:00 <-> 12:00:00<br><br>Raport cumulat<br><table border='1'><tr><td rowspan='2'>Program</td><td>Vizitate</td><td>Nevizitate</td><td>TOTAL</td></tr><tr><td>1</td><td>0</td><td>1</td></tr>", report);
                // The second row counts its own point once, not the first row's too.
                Assert.Contains("Interval orar: 13:00:00 <-> 14:00:00<br><br>Raport cumulat<br><table border='1'><tr><td rowspan='2'>Program</td><td>Vizitate</td><td>Nevizitate</td><td>TOTAL</td></tr><tr><td>0</td><td>1</td><td>1</td></tr>", report);

                // xpButton64 deletes the day's sheet, removing both the upload and the local file.
                WorkDir.Click(programs, "xpButton64_Click");
                Assert.False(IsUploaded(sheet));
                Assert.False(File.Exists(dir.PathOf("points", "fp_centrale", "2025-06-02.txt")));
                // The list is copied first, because disposing a window changes
                // Application.OpenForms while it is being looped over.
                foreach (help page in Application.OpenForms.OfType<help>().ToList()) page.Dispose();
                programs.Dispose();
            }
        }

        [Fact]
        public void RapPReportsTheProgramOnTheChosenDayAndHours()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Programe_centrale programs = AtTheStop(Programs(dir, server), "programe_centrale_Click");
                SaveProgram(programs, "P1", "Depozit", "Magazin");
                DateTime day = new DateTime(2025, 6, 2);
                Pick(programs, "P1");
                Picker(programs, "day1").Value = day;
                // The window is 07:00–09:00 on 2 June, which contains Depozit's stop from 08:21 to
                // 08:50.
                Picker(programs, "h_from1").Value = day.AddHours(7);
                Picker(programs, "h_to1").Value = day.AddHours(9);
                // With detaliate checked, the report adds one line per point, as the Depozit line
                // asserted below shows.
                dir.WhenOpen<rapfp_centrale>(r => { WorkDir.Field<CheckBox>(r, "detaliate").Checked = true; WorkDir.Click(r, "xpButton1_Click"); });
                WorkDir.Click(programs, "xpButton70_Click");
                string page = File.ReadAllText(dir.PathOf("temp", "raport_programe.html"));
                Assert.Contains("Interval orar: 07:00:00 <-> 09:00:00", page);
                // Depozit counts as visited and Magazin as not visited: 1, 1 and a total of 2.
                Assert.Contains("<tr><td>1</td><td>1</td><td>2</td></tr>", page);
                // The stop lasts 1740 seconds: 08:21:00 to 08:50:00 is 29 minutes, and 29 × 60 =
                // 1740.
                Assert.Contains("<tr><td>Depozit</td><td>Str. A 1</td><td>client</td><td>1</td><td>stationare: 1740sec(08:21:00 <-> 08:50:00) la 0 metri de punct</td>", page);
                // The stops of 08:00, 08:21 (at Depozit) and 08:56; inside the geofence from the
                // first position at 08:00, blind zone before it, with no distance and no error box.
                Assert.Contains("<td>Total stationari</td></tr><tr><td>1</td><td>2</td><td>3</td></tr>", page);
                // The 3600 seconds of blind zone run from 07:00 to the first position at 08:00.
                Assert.Contains("<td>Timp blind zone</td></tr><tr><td>3600sec</td><td>0sec</td><td>3600sec</td></tr>", page);
                Assert.Contains("<td>Distanta blind zone</td></tr><tr><td>10698 metri</td><td>0 metri</td><td>0 metri</td></tr>", page);
                Assert.DoesNotContain(dir.Messages, m => m.StartsWith("Eroare"));
                // Report pages open as help windows; they are closed on a copied list for the same
                // reason as above.
                foreach (help report in Application.OpenForms.OfType<help>().ToList()) report.Dispose();
                programs.Dispose();
            }
        }
}
}
