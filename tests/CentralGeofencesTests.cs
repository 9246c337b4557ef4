/*
 * Drives the central geofencing window end to end against a ServerFixture and a WorkDir. Each test
 * builds the window and raises the same button handlers and map-movie commands a user would. It
 * then checks the geozone rows in the store, the files uploaded to and fetched from the server,
 * and the local copies kept under geofencing_centrale. Dialogs are answered by handlers queued
 * with WorkDir.WhenOpen before the click that opens them. The movie is driven by calling its
 * non-public FSCommand handler through reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using AxShockwaveFlashObjects;
using StandIn;
using Xunit;

namespace SELNODEX.Tests
{
    public class CentralGeofencesTests
    {
        /// <summary>Central geofencing as Form1's Grupuri de zone opens it, logged in, the map Romania chosen.</summary>
        private static geof_centrale Geofences(WorkDir dir, ServerFixture server)
        {
            Form1 form = CentralStore.Start(dir, server);
            // Only the logged-in form's upsloggeofpuncte and firma are used, so the form is
            // disposed at once and the two values are read afterwards.
            form.Dispose();
            var geofences = new geof_centrale(form.upsloggeofpuncte, form.firma);
            geofences.Show();
            // Picking the map fills cbx_geof with that map's geofences; SaveNew and the paths
            // built by Local all assume Romania.
            geofences.cbx_harta.SelectedItem = "Romania";
            return geofences;
        }

        /// <summary>The map movie's FSCommand, as the movie raises it.</summary>
        private static void Movie(geof_centrale geofences, string command, string args)
        {
            // The handler is non-public, so it is found by name and invoked with the window as
            // sender, the way the movie's event would arrive.
            typeof(geof_centrale).GetMethod("axShockwaveFlash1_FSCommand", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(geofences, new object[] { geofences, new _IShockwaveFlashEvents_FSCommandEvent(command, args) });
        }

        private static AxShockwaveFlash Map(geof_centrale geofences) => WorkDir.Field<AxShockwaveFlash>(geofences, "axShockwaveFlash1");

        /// <summary>A new geofence: named through +, then Save, and the movie answers with its corners.</summary>
        private static void SaveNew(WorkDir dir, geof_centrale geofences, string name)
        {
            // The handler is queued before the + click (xpButton3) so it is waiting when
            // newgeof_central opens; xpButton2 confirms the name.
            dir.WhenOpen<newgeof_central>(add =>
            {
                add.nume.Text = name;
                WorkDir.Click(add, "xpButton2_Click");
            });
            WorkDir.Click(geofences, "xpButton3_Click");
            // Save only asks the movie for the shape by setting _root.sssharta to gata; the row
            // and files are written when the movie answers with gatasave.
            WorkDir.Click(geofences, "save_Click");
            Assert.Equal("gata", Map(geofences).Variables["_root.sssharta"]);
            // The answer lists corners separated by ";,"; the uploaded text shows them joined as
            // Romania;100,200;300,200;300,400.
            Movie(geofences, "gatasave", ";100,200;,300,200;,300,400");
        }

        /// <summary>
        /// Reads a file the window put in the server's geozone upload folder; a missing file
        /// surfaces as a WebException.
        /// </summary>
        private static string Uploaded(string file) => new WebClient().DownloadString("http://203.0.113.10/gps/central/upload/geozone/" + file);

        /// <summary>
        /// Local copies are kept per map and named after the geofence, while server copies are
        /// named after the row id.
        /// </summary>
        private static string Local(WorkDir dir, string file) => dir.PathOf("geofencing_centrale", "Romania", file);

        [Fact]
        public void GrupuriDeZoneOpensCentralGeofencingWithTheStoresLists()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = CentralStore.Start(dir, server);
                // Only Depou sits on the Romania map, so the Centru row shows that cbx_geof is
                // filtered by map.
                Endpoints.Execute("insert into geozone (firma,denumire,harta,tip) values ('Transport Demo SRL','Depou','Romania',0),('Transport Demo SRL','Centru','Bucharest',0)");
                Endpoints.Execute("insert into grupuri (firma,denumire) values ('Transport Demo SRL','Clienti Nord')");
                Endpoints.Execute("insert into programe (firma,denumire) values ('Transport Demo SRL','Luni')");
                bool opened = false;
                dir.WhenOpen<geof_centrale>(geofences =>
                {
                    opened = true;
                    // The point types are client and depozit, in that order; the viewing test
                    // relies on client being item 0.
                    Assert.Equal(new[] { "client", "depozit" }, geofences.lst_tip.Items.Cast<ListViewItem>().Select(i => i.Text));
                    Assert.Equal("Clienti Nord", geofences.lst_grup.Items[0].Text);
                    Assert.Equal("Luni", geofences.lst_prog.Items[0].Text);
                    geofences.cbx_harta.SelectedItem = "Romania";
                    Assert.Equal(new object[] { "Depou" }, geofences.cbx_geof.Items.Cast<object>());
                });
                WorkDir.Click(form, "grupuriDeZoneToolStripMenuItem_Click");
                // The window opens from a menu click, so the test waits until the queued handler
                // has actually run.
                CentralStore.Until(() => opened);
                form.Dispose();
            }
        }

        [Fact]
        public void SavingANewGeofenceAddsItsRowAndUploadsItsFilesAndALineBecomesTip1()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                geof_centrale geofences = Geofences(dir, server);
                SaveNew(dir, geofences, "Depou");
                // A first save inserts the row: id 1, map Romania, tip 0.
                Assert.Equal(new[] { "1", "Romania", "0" }, Endpoints.Query("select id,harta,tip from geozone where denumire='Depou'").Single());
                // Server files are named by id: 1.txt holds the map name and corners, and 1.tif
                // must match the local Depou.tif in size.
                Assert.Equal("Romania;100,200;300,200;300,400", Uploaded("1.txt").Trim());
                Assert.Equal(File.ReadAllBytes(Local(dir, "Depou.tif")).Length, new WebClient().DownloadData("http://203.0.113.10/gps/central/upload/geozone/1.tif").Length);
                Assert.Equal("The geofence was successfuly added on central server", dir.Messages.Last());
                Assert.Equal(new object[] { "Depou" }, geofences.cbx_geof.Items.Cast<object>());

                // Switching to Line with value 25 and saving again updates the same row instead of
                // inserting one. Tip turns 1, 1.lnl holds 25 and the message says updated.
                WorkDir.Field<ComboBox>(geofences, "comboBox1").Text = "Line";
                WorkDir.Field<NumericUpDown>(geofences, "numericUpDown1").Value = 25;
                WorkDir.Click(geofences, "save_Click");
                Movie(geofences, "gatasave", ";100,200;,300,200;,300,400");
                Assert.Equal("1", Endpoints.Query("select tip from geozone where id=1").Single()[0]);
                Assert.Equal("25", Uploaded("1.lnl").Trim());
                Assert.Equal("The geofence was successfuly updated on central server", dir.Messages.Last());
                geofences.Dispose();
            }
        }

        [Fact]
        public void ChoosingAGeofenceDownloadsItsFilesAndSavingItsCarsUploadsThem()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                geof_centrale geofences = Geofences(dir, server);
                SaveNew(dir, geofences, "Depou");
                geofences.cbx_masina.Text = "B-01-DEM";
                // add_Click is non-public and puts the typed plate into the car list; xpButton2
                // then uploads that list as 1.mas.
                typeof(geof_centrale).GetMethod("add_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(geofences, new object[] { geofences, EventArgs.Empty });
                WorkDir.Click(geofences, "xpButton2_Click");
                Assert.Equal("B-01-DEM", Uploaded("1.mas").Trim());
                Assert.Equal("The cars was successfuly allocated to selected geofencing", dir.Messages.Last());

                // Emptying the local folder forces the next selection to fetch the files back from
                // the server.
                foreach (string file in Directory.GetFiles(dir.PathOf("geofencing_centrale", "Romania"))) File.Delete(file);
                // The map is already Romania, and setting the same item raises no change event, so
                // the list is reloaded by passing through another map.
                geofences.cbx_harta.SelectedItem = "Bucharest";
                geofences.cbx_harta.SelectedItem = "Romania";
                geofences.cbx_geof.SelectedItem = "Depou";
                // The fetched 1.txt is stored under the geofence's name, and lst_masini is
                // refilled from 1.mas.
                Assert.Equal("Romania;100,200;300,200;300,400", File.ReadAllText(Local(dir, "Depou.txt")).Trim());
                Assert.True(File.Exists(Local(dir, "Depou.tif")));
                Assert.Equal(new object[] { "B-01-DEM" }, WorkDir.Field<ListBox>(geofences, "lst_masini").Items.Cast<object>());
                geofences.Dispose();
            }
        }

        [Fact]
        public void RenamingAGeofenceRenamesItsRowAndFilesButNotToATakenNameAndDeletingRemovesBoth()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                geof_centrale geofences = Geofences(dir, server);
                SaveNew(dir, geofences, "Depou");
                // Centru lies on another map yet still blocks the rename, so names are checked
                // across maps.
                Endpoints.Execute("insert into geozone (firma,denumire,harta,tip) values ('Transport Demo SRL','Centru','Bucharest',0)");
                // The first rename, to Centru, is refused with the duplicate-name message; the
                // second renames both the row and the local files to Depou Nord.
                foreach (string name in new[] { "Centru", "Depou Nord" })
                {
                    dir.WhenOpen<rengeof_central>(rename =>
                    {
                        rename.newnume.Text = name;
                        WorkDir.Click(rename, "xpButton2_Click");
                    });
                    WorkDir.Click(geofences, "xpButton4_Click");
                }
                Assert.Contains("Exista deja un geofence central cu acest nume", dir.Messages);
                Assert.Equal(new[] { "Centru", "Depou Nord" }, Endpoints.Query("select denumire from geozone order by denumire").Select(r => r[0]));
                Assert.True(File.Exists(Local(dir, "Depou Nord.txt")));
                Assert.False(File.Exists(Local(dir, "Depou.txt")));

                // Delete removes the row, the local files and the server's 1.txt, so that download
                // now fails, and the geofence leaves cbx_geof.
                WorkDir.Click(geofences, "delete_Click");
                Assert.Equal(new[] { "Centru" }, Endpoints.Query("select denumire from geozone").Select(r => r[0]));
                Assert.False(File.Exists(Local(dir, "Depou Nord.txt")));
                Assert.Throws<WebException>(() => Uploaded("1.txt"));
                Assert.Empty(geofences.cbx_geof.Items);
                geofences.Dispose();
            }
        }

        [Fact]
        public void ViewingACentralGroupOrProgramPutsItsPointsOnTheMap()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = CentralStore.Start(dir, server);
                Endpoints.Execute("insert into grupuri (firma,denumire) values ('Transport Demo SRL','Clienti Nord')");
                Endpoints.Execute("insert into programe (firma,denumire) values ('Transport Demo SRL','Luni')");
                var geofences = new geof_centrale(form.upsloggeofpuncte, form.firma);
                // A group's point keeps its map x/y, a program's point its lat/lon (arc seconds).
                double[] latlon = geofences.latlon_from_xy(100, 200, "Romania");
                // The program point gets the lat/lon of map point 100,200, so both points should
                // land on the same map spot.
                foreach (string[] file in new[] { new[] { "grupuri", "100", "200" }, new[] { "programe", latlon[0].ToString(), latlon[1].ToString() } })
                {
                    // Each file is one tab-separated point line: name, map, county#address, the
                    // two coordinates, further fields and the type client.
                    dir.Write("Punct " + file[0] + "\tRomania\tAlba#Str. 1\t" + file[1] + "\t" + file[2] + "\t50\t120\t\tclient\r\n", "temp", "1.txt");
                    new WebClient().UploadFile("http://203.0.113.10/gps/central/upload.php?updir=" + file[0], dir.PathOf("temp", "1.txt"));
                }
                geofences.Show();
                geofences.cbx_harta.SelectedItem = "Romania";
                // Item 0 is client, the type both uploaded points carry; checking it selects them
                // for drawing.
                geofences.lst_tip.Items[0].Checked = true;
                foreach (string[] view in new[] { new[] { "lst_grup", "xpButton8_Click", "Punct grupuri" }, new[] { "lst_prog", "xpButton9_Click", "Punct programe" } })
                {
                    WorkDir.Field<ListView>(geofences, view[0]).Items[0].Selected = true;
                    WorkDir.Click(geofences, view[1]);
                    // Viewing a group or program writes the map's node file. Firma3 must hold X
                    // 100, Y 200 and the point's name, so the program's lat/lon was turned back
                    // into the same x/y.
                    var point = System.Xml.Linq.XDocument.Load(dir.PathOf("temp", "noduri.xml")).Root.Element("Firme").Element("Firma3");
                    Assert.Equal(new[] { "100", "200", view[2] }, new[] { "X", "Y", "Nume" }.Select(e => point.Element(e).Value));
                }
                geofences.Dispose();
                form.Dispose();
            }
        }
    }
}
