/*
 * These tests drive the zone window from the main menu and check what it shows, which files it
 * writes under geofencing and goog, and what it saves on the ServerFixture. Each test works in its
 * own WorkDir and reads the outcome from list controls, the files on disk and dir.Messages, which
 * records the message boxes shown. A dialog that a handler opens is scripted in advance with
 * dir.WhenOpen, before the click that opens it, so the assertions after the click see its effect.
 * Handlers are called by name through WorkDir.Click, or by reflection where that lookup would pick
 * the wrong method or the event comes from the browser. FromMenu, Column, Row and Flota come from
 * CarGroupsTests.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Xunit;
using static SELNODEX.Tests.CarGroupsTests;

namespace SELNODEX.Tests
{
    public class GeofencesTests
    {
        /// <summary>Creare puncte→Zone.</summary>
        private static geof Open(WorkDir dir, ServerFixture server) => FromMenu<geof>(dir, server, "zoneToolStripMenuItem");

        /// <summary>A zone of the map Romania as Concatenate leaves it: .txt, .tif and .mas.</summary>
        private static void Zone(WorkDir dir, string name)
        {
            // Writes the three files of one zone on the Romania map. The .tif is a real 4x4 TIFF
            // rather than an empty file, so the folder holds a valid image for that zone.
            dir.Write("Romania;;;0,0,100", "geofencing", "Romania", name + ".txt");
            dir.Write("", "geofencing", "Romania", name + ".mas");
            using (var bmp = new Bitmap(4, 4)) bmp.Save(dir.PathOf("geofencing", "Romania", name + ".tif"), ImageFormat.Tiff);
        }

        /// <summary>
        /// The zone files are written after the form has opened. Selecting map index 0, which the
        /// first test shows is Romania, comes last, so the zones read for that map include them.
        /// </summary>
        private static geof OpenOnRomania(WorkDir dir, ServerFixture server, params string[] zones)
        {
            geof form = Open(dir, server);
            foreach (string zone in zones) Zone(dir, zone);
            form.cbx_harta.SelectedIndex = 0;
            return form;
        }

        [Fact]
        public void TheMenuItemListsMapsCarsAndTheFirmsDispatchersWithTheirCars()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                // geocar.txt holds one line per car: the plate, a tab, then its zones as zone/map.
                // Only B-02-DEM is given a zone here, so the other cars show an empty second
                // column.
                dir.Write("B-02-DEM\tnord/Romania\r\n", "geofencing", "geocar.txt");
                // "Vechi" gets an empty address and count in its row while "Dispecer Demo" gets
                // the server address and "1". The zone column is filled from this file in both
                // cases.
                dir.Write("Dispecer Demo\tnord/Romania\r\nVechi\tsud/Romania\r\n", "geofencing", "geodisp.txt");
                using (geof form = Open(dir, server))
                {
                    Assert.Equal(new[] { "Romania", "Bucharest" }, form.cbx_harta.Items.Cast<string>());
                    Assert.Equal(new[] { "B-01-DEM", "B-02-DEM", "IF-03-DEM" }, Column(form.lst_ourcars, 0));
                    Assert.Equal(new[] { "", "nord/Romania", "" }, Column(form.lst_ourcars, 1));
                    Assert.Equal(new[] { "Dispecer Demo", server.Address, "1", "nord/Romania" }, Row(form.lstdisp, 0));
                    Assert.Equal(new[] { "Vechi", "", "", "sud/Romania" }, Row(form.lstdisp, 1));

                    // Selecting a dispatcher fills lst_overcars with that dispatcher's cars.
                    // Column 2 holds the car's details joined by '~'.
                    form.lstdisp.Items[0].Selected = true;
                    Assert.Equal(new[] { "B-01-DEM", "B-02-DEM" }, Column(form.lst_overcars, 0));
                    Assert.Equal(new[] { "B-01-DEM", server.Address, "M01~Str. Fabricii 10, Bucuresti~Ion Pop~parola1~autoutilitara~0721000001~A101~Echipaj 1" }, Row(form.lst_overcars, 0));
                    // Nothing in the listing may raise a message box.
                    Assert.Empty(dir.Messages);
                }
            }
        }

        [Fact]
        public void NewGeofenceAddsAnUnusedName()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            using (geof form = OpenOnRomania(dir, server, "nord"))
            {
                dir.WhenOpen<newgeof>(f =>
                {
                    // Three attempts in one dialog. The blank name is refused as empty and "nord"
                    // is refused as taken. " sud " is accepted and trimmed to "sud", which then
                    // becomes the selected zone.
                    foreach (string name in new[] { " ", "nord", " sud " })
                    {
                        f.nume.Text = name;
                        WorkDir.Click(f, "xpButton2_Click");
                    }
                });
                WorkDir.Click(form, "adauga_Click");

                Assert.Equal(new[] { "Nu ati introdus nimic la numele noului geofence", "Exista deja un geofence cu acest nume" }, dir.Messages.ToArray());
                Assert.Equal(new[] { "nord", "sud" }, form.cbx_geof.Items.Cast<string>());
                Assert.Equal("sud", form.cbx_geof.Text);
            }
        }

        [Fact]
        public void RenameGeofenceRenamesItsFiles()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            using (geof form = OpenOnRomania(dir, server, "nord", "sud"))
            {
                // The extra .lnl file checks that a rename moves every file of the zone, not only
                // the three that Zone writes.
                dir.Write("linie", "geofencing", "Romania", "nord.lnl");
                form.cbx_geof.Text = "nord";
                dir.WhenOpen<rengeof>(f =>
                {
                    Assert.Equal("nord", f.oldnume.Text);
                    // "sud" already exists and is refused with one message. "centru" then
                    // succeeds.
                    f.newnume.Text = "sud";
                    WorkDir.Click(f, "xpButton2_Click");
                    f.newnume.Text = "centru";
                    WorkDir.Click(f, "xpButton2_Click");
                });
                WorkDir.Click(form, "redenumeste_Click");

                Assert.Equal(new[] { "Exista deja un geofence cu acest nume" }, dir.Messages.ToArray());
                Assert.Equal(new[] { "centru", "sud" }, form.cbx_geof.Items.Cast<string>());
                string[] files = Directory.GetFiles(dir.PathOf("geofencing", "Romania")).Select(Path.GetFileName).OrderBy(f => f).ToArray();
                // All four nord.* files become centru.*, and the sud files stay as they were.
                Assert.Equal(new[] { "centru.lnl", "centru.mas", "centru.tif", "centru.txt", "sud.mas", "sud.tif", "sud.txt" }, files);
            }
        }

        [Fact]
        public void DeleteGeofenceRemovesTheSavedOneOnly()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            using (geof form = OpenOnRomania(dir, server, "nord", "sud"))
            {
                // The first click has nothing selected. "nou" exists only in the combo, with no
                // files, so deleting it is refused. Only the third click, on the saved "nord",
                // deletes anything.
                WorkDir.Click(form, "sterge_Click");
                form.cbx_geof.Items.Add("nou");
                form.cbx_geof.Text = "nou";
                WorkDir.Click(form, "sterge_Click");
                form.cbx_geof.Text = "nord";
                WorkDir.Click(form, "sterge_Click");

                Assert.Equal(new[] { "No geofence selected!", "There is no saved geofence with this name on this map!" }, dir.Messages.ToArray());
                // "nou" survives because the refused delete left it in place. Only nord's item and
                // files are gone.
                Assert.Equal(new[] { "sud", "nou" }, form.cbx_geof.Items.Cast<string>());
                Assert.Equal(new[] { "sud.mas", "sud.tif", "sud.txt" }, Directory.GetFiles(dir.PathOf("geofencing", "Romania")).Select(Path.GetFileName).OrderBy(f => f));
            }
        }

        [Fact]
        public void TheZonesOfACarAreOrderedAndSaved()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                dir.Write("B-01-DEM\tnord/Romania\r\nB-02-DEM\tnord/Romania\r\n", "geofencing", "geocar.txt");
                using (geof form = OpenOnRomania(dir, server, "nord", "sud"))
                {
                    // Row 0 is B-01-DEM. The double-click below opens GeoCar for the selected car.
                    form.lst_ourcars.Items[0].Selected = true;
                    dir.WhenOpen<GeoCar>(f =>
                    {
                        Assert.Equal("Car: B-01-DEM", f.Text);
                        Assert.Equal(new[] { "nord/Romania" }, f.lst_geof.Items.Cast<string>());
                        // cbx_harta and cbx_geof are private fields of GeoCar, so they are reached
                        // by reflection through WorkDir.Field.
                        WorkDir.Field<ComboBox>(f, "cbx_harta").SelectedIndex = 0;
                        WorkDir.Field<ComboBox>(f, "cbx_geof").SelectedItem = "sud";
                        // The zone list goes from [nord/Romania] to [nord/Romania, sud/Romania].
                        // The two reorder buttons, each applied to the first row, leave it as sud
                        // then nord, the order the saved line shows.
                        Add(f);
                        f.lst_geof.SelectedIndex = 0;
                        WorkDir.Click(f, "xpButton3_Click");
                        f.lst_geof.SelectedIndex = 0;
                        WorkDir.Click(f, "xpButton4_Click");
                        WorkDir.Click(f, "save_Click");
                        // Each gecar row is a zone followed by the cars in it. Before saving, nord
                        // already held B-02-DEM, so B-01-DEM is appended after it.
                        Assert.Equal(new[] { "sud/Romania", "B-01-DEM", "" }, Row(f.gecar, 0).Take(3));
                        Assert.Equal(new[] { "nord/Romania", "B-02-DEM", "B-01-DEM" }, Row(f.gecar, 1).Take(3));
                    });
                    WorkDir.Click(form, "lst_ourcars_DoubleClick");

                    Assert.Equal(new[] { "The date was successfully saved" }, dir.Messages.ToArray());
                    // The file is rewritten for every car, including IF-03-DEM with an empty zone
                    // list, and zones are joined with ';'. Carriage returns are stripped so the
                    // check does not depend on line endings.
                    Assert.Equal("B-01-DEM\tsud/Romania;nord/Romania\nB-02-DEM\tnord/Romania\nIF-03-DEM\t\n", File.ReadAllText(dir.PathOf("geofencing", "geocar.txt")).Replace("\r", ""));
                }
            }
        }

        [Fact]
        public void TheZonesOfADispatcherAreSaved()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                dir.Write("Dispecer Demo\tnord/Romania\r\n", "geofencing", "geodisp.txt");
                using (geof form = OpenOnRomania(dir, server, "nord"))
                {
                    // Deleting the dispatcher's only zone and saving leaves an empty zone field,
                    // both in column 3 of the list and in geodisp.txt.
                    form.lstdisp.Items[0].Selected = true;
                    dir.WhenOpen<GeoCar>(f =>
                    {
                        Assert.Equal("Dispatch: Dispecer Demo", f.Text);
                        f.lst_geof.SelectedIndex = 0;
                        WorkDir.Click(f, "del_Click");
                        WorkDir.Click(f, "save_Click");
                    });
                    WorkDir.Click(form, "lstdisp_DoubleClick");

                    Assert.Equal("", form.lstdisp.Items[0].SubItems[3].Text);
                    Assert.Equal("Dispecer Demo\t\n", File.ReadAllText(dir.PathOf("geofencing", "geodisp.txt")).Replace("\r", ""));
                }
            }
        }

        [Fact]
        public void TheDetailsOfADispatchersCarAreSavedOnTheServer()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            using (geof form = Open(dir, server))
            {
                // Car index 1 of Dispecer Demo is B-02-DEM.
                form.lstdisp.Items[0].Selected = true;
                form.lst_overcars.Items[1].Selected = true;
                dir.WhenOpen<DetlsCar>(f =>
                {
                    Assert.Equal(new[] { "B-02-DEM", "M02", "Ana Ene", "Echipaj 2" }, new[] { f.car.Text, f.cod.Text, f.contact.Text, f.echipaj.Text });
                    Assert.True(f.save.Visible);
                    // Details are stored as one '~'-separated string, so a '~' in the phone number
                    // is refused and nothing is saved on that first click.
                    f.telefon.Text = "0722~1";
                    WorkDir.Click(f, "save_Click");
                    f.telefon.Text = "0722000000";
                    WorkDir.Click(f, "save_Click");
                });
                WorkDir.Click(form, "lst_overcars_DoubleClick");

                string details = "M02~Bd. Unirii 5, Bucuresti~Ana Ene~parola2~autoturism~0722000000~A102~Echipaj 2";
                Assert.Equal(new[] { "Numarul de telefon nu poate contine caracterul ~", "Detaliile masini au fost updatate" }, dir.Messages.ToArray());
                Assert.Equal(details, form.lst_overcars.Items[1].SubItems[2].Text);
                // The server's monitorizate data holds lines of count, plate and details separated
                // by tabs. The updated details must reach both the server and the list row.
                Assert.Contains("1\tB-02-DEM\t" + details + "\n", Flota(server, "monitorizate"));
            }
        }

        [Fact]
        public void GoogleGeofencesAreSavedAsAreaOrLineRenamedGivenCarsAndDeleted()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            using (geof form = Open(dir, server))
            {
                // A saved line zone that already exists, so the combo starts with "parc".
                dir.Write("linie", "goog", "geof", "parc.lnl");
                WorkDir.Click(form, "google_Click");
                using (googlezone g = Application.OpenForms.OfType<googlezone>().Single())
                {
                    Assert.Equal("http://www.demo-maps.example/demo/europa.html", g.webView21.Source.ToString());
                    Assert.Equal(new[] { "parc" }, g.cbx_geof.Items.Cast<string>());
                    Assert.Equal(new[] { "B-01-DEM", "B-02-DEM", "IF-03-DEM" }, g.cbx_masina.Items.Cast<string>());
                    dir.WhenOpen<newgeofgoog>(f =>
                    {
                        f.nume.Text = "lac";
                        WorkDir.Click(f, "xpButton2_Click");
                    });
                    // The new zone "lac" is created but not yet saved. Allocating B-02-DEM to it
                    // is refused with the "not saved yet" message.
                    WorkDir.Click(g, "xpButton11_Click");
                    g.cbx_masina.SelectedIndex = 1;
                    Add(g);
                    WorkDir.Click(g, "xpButton2_Click");
                    // A page message with type 2 saves the points as lac.txt. The following type 1
                    // message saves them as lac.lnl and removes lac.txt, as the assertions show.
                    Message(g, "salvaregeof;2;44.1,26.1 44.2,26.2");
                    Assert.Equal("44.1,26.1 44.2,26.2", File.ReadAllText(dir.PathOf("goog", "geof", "lac.txt")).Trim());
                    Message(g, "salvaregeof;1;44.1,26.1 44.3,26.3");
                    Assert.False(File.Exists(dir.PathOf("goog", "geof", "lac.txt")));
                    Assert.Equal("44.1,26.1 44.3,26.3", File.ReadAllText(dir.PathOf("goog", "geof", "lac.lnl")).Trim());
                    // Once lac is saved, allocation succeeds. lac.mas lists B-02-DEM, added before
                    // the save, together with IF-03-DEM.
                    g.cbx_masina.SelectedIndex = 2;
                    Add(g);
                    WorkDir.Click(g, "xpButton2_Click");
                    Assert.Equal("B-02-DEM\nIF-03-DEM\n", File.ReadAllText(dir.PathOf("goog", "geof", "lac.mas")).Replace("\r", ""));

                    dir.WhenOpen<rengeofgoog>(f =>
                    {
                        Assert.Equal("lac", f.oldnume.Text);
                        f.newnume.Text = "iaz";
                        WorkDir.Click(f, "xpButton2_Click");
                    });
                    // Renaming lac to iaz moves both of its files. Deleting parc then leaves iaz
                    // as the only zone, in the combo and on disk.
                    WorkDir.Click(g, "xpButton12_Click");
                    g.cbx_geof.Text = "parc";
                    WorkDir.Click(g, "delete_Click");

                    Assert.Equal(new[] { "This geofencing was not saved yet so you cannot make car allocation.", "The geofence was saved", "The geofence was saved", "The car was successfuly allocated to selected geofencing" }, dir.Messages.ToArray());
                    Assert.Equal(new[] { "iaz" }, g.cbx_geof.Items.Cast<string>());
                    Assert.Equal(new[] { "iaz.lnl", "iaz.mas" }, Directory.GetFiles(dir.PathOf("goog", "geof")).Select(Path.GetFileName).OrderBy(f => f));
                }
            }
        }

        /// <summary>The Add button's handler (WorkDir.Click would find the Click event's add_Click).</summary>
        private static void Add(Form form)
        {
            // The lookup by exact parameter types finds the click handler. GetMethod returns null,
            // and Invoke then throws, if the form has no non-public instance add_Click(object,
            // EventArgs).
            form.GetType().GetMethod("add_Click", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(object), typeof(EventArgs) }, null)
                .Invoke(form, new object[] { form, EventArgs.Empty });
        }

        /// <summary>A message of the map page, as the browser hands it to the window.</summary>
        private static void Message(googlezone form, string text)
        {
            // The handler is called directly with webView21 as the sender, so no page has to load.
            // The text takes the place of what the map page would post.
            typeof(googlezone).GetMethod("receptiemesaj", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { form.webView21, new CoreWebView2WebMessageReceivedEventArgs(text) });
        }

        [Fact]
        public void ADispatcherSeesEveryZoneOfTheMapOnTheMainWindow()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                // The zone is written after the main window starts. Setting disp to 1 before the
                // click makes the window list the map's zones for a dispatcher, and lst_geof shows
                // the .tif file name.
                Form1 form = StartTests.Start(dir, server);
                Zone(dir, "nord");
                form.disp = 1;
                WorkDir.Click(form, "xpButton9_Click");
                Assert.Equal(new[] { "nord.tif" }, Column(WorkDir.Field<ListView>(form, "lst_geof"), 0));
                // Form1 is not in a using block, so it is disposed here, inside the using blocks
                // of the server and the folder.
                form.Dispose();
            }
        }
    }
}
