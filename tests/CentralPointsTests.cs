/*
 * Exercises the central points window, geofpunctecentrale, and the dialogs it opens, against the
 * ServerFixture's store and a WorkDir. Helpers build the local points window from a logged-in
 * Form1, open the central window over it and save a point the way a user fills the form. Tests
 * call button handlers by name through WorkDir.Click and answer dialogs with handlers queued by
 * WorkDir.WhenOpen before the opening click. Results are read back from the clienti, proprietati
 * and puncte_definite tables through Endpoints.Query. Local side effects are checked in the work
 * directory: the Google Earth file, the map's node file, and the cached point and type lists.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using StandIn;
using Xunit;

namespace SELNODEX.Tests
{
    public class CentralPointsTests
    {
        /// <summary>The local points window as Form_swf's Puncte button opens it, logged in as demo.</summary>
        internal static geofpuncte Points(WorkDir dir, ServerFixture server)
        {
            // Form1 is needed only for its login values, so it is disposed at once, and geofpuncte
            // is built from firma and upsloggeofpuncte without being shown.
            Form1 form = CentralStore.Start(dir, server);
            form.Dispose();
            return new geofpuncte { firma = form.firma, upsloggeofpuncte = form.upsloggeofpuncte };
        }

        /// <summary>Central points as geofpuncte's Central button makes it.</summary>
        internal static geofpunctecentrale Central(WorkDir dir, ServerFixture server)
        {
            geofpuncte points = Points(dir, server);
            // The local window is passed as the third argument, as its Central button would pass
            // it.
            var central = new geofpunctecentrale(points.upsloggeofpuncte, points.firma, points);
            central.Show();
            return central;
        }

        /// <summary>A point saved as the user does: Romania loaded, x/y, name, address, type.</summary>
        internal static void Save(geofpunctecentrale central, string name, string x, string y, string type)
        {
            // The map is chosen and loaded before the coordinates are typed, and save runs last,
            // after every field is set.
            WorkDir.Field<ComboBox>(central, "cbx_harta").Text = "Romania";
            WorkDir.Click(central, "load_Click");
            central.CoordinateX.Text = x;
            central.CoordinateY.Text = y;
            WorkDir.Field<TextBox>(central, "nume").Text = name;
            WorkDir.Field<ComboBox>(central, "judet").Text = "Alba";
            central.adresa.Text = "Str. Mare 1";
            central.tippunct.Text = type;
            WorkDir.Click(central, "save_Click");
        }

        /// <summary>
        /// columns goes straight into the SQL while the name is a parameter; Single also fails the
        /// test if the name matches zero rows or several.
        /// </summary>
        private static string[] Point(string name, string columns = "*") =>
            Endpoints.Query("select " + columns + " from clienti where firma='Transport Demo SRL' and denumire=@p0", name).Single();

        [Fact]
        public void SavingAPointWritesOneRowToTheStoreAndRefusesANameOnlyTheStoreHas()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                geofpunctecentrale central = Central(dir, server);
                Save(central, "Client Alba", "100", "200", "client");

                // The address is stored as county#address, so judet Alba and Str. Mare 1 become
                // Alba#Str. Mare 1; up and drepturi carry the login.
                Assert.Equal(new[] { "Alba#Str. Mare 1", "client", "demo,demo", "~demo,demo~" }, Point("Client Alba", "adresa,tip,up,drepturi"));
                // The typed x/y 100,200 are not what lat and lon hold; they must equal
                // latlon_from_xy for the Romania map.
                double[] latlon = central.latlon_from_xy(100, 200, "Romania");
                Assert.Equal(new[] { latlon[0].ToString(), latlon[1].ToString() }, Point("Client Alba", "lat,lon"));
                // The last message ends with OK on its own line after the server's reply.
                Assert.EndsWith("\r\nOK", dir.Messages.Last());
                Assert.Equal("Client Alba", central.listView1.Items[0].Text);

                // Doar Central exists only in the store, not in the window's list, yet saving it
                // is refused and listView1 keeps its one item.
                Endpoints.Execute("insert into clienti (firma,denumire) values ('Transport Demo SRL','Doar Central')");
                Save(central, "Doar Central", "10", "20", "client");
                Assert.StartsWith("There is already a central point with this name", dir.Messages.Last());
                Assert.Single(central.listView1.Items.Cast<ListViewItem>());
                central.Dispose();
            }
        }

        [Fact]
        public void EditingAPointRenamesItsRowAndDeletingByTypeRemovesTheRows()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                geofpunctecentrale central = Central(dir, server);
                Save(central, "Client Alba", "100", "200", "client");
                Save(central, "Depozit", "300", "400", "depozit");
                // button3 edits the selected item; item 0 is Client Alba, so that is the point
                // renamed.
                central.listView1.Items[0].Selected = true;
                dir.WhenOpen<Edit_puncte_centrale>(edit =>
                {
                    edit.nume.Text = "Client Cluj";
                    WorkDir.Click(edit, "xpButton1_Click");
                });
                WorkDir.Click(central, "button3_Click");
                // The rename keeps the address and x, and the old name's row is gone rather than
                // copied.
                Assert.Equal(new[] { "Alba#Str. Mare 1", "100" }, Point("Client Cluj", "adresa,x"));
                Assert.Empty(Endpoints.Query("select 1 from clienti where denumire='Client Alba'"));

                dir.WhenOpen<delpuncte_centrale>(delete =>
                {
                    // With type checked, every point whose tip is client is removed, leaving
                    // Depozit alone.
                    delete.type.Checked = true;
                    delete.tipuri.Text = "client";
                    WorkDir.Click(delete, "xpButton1_Click");
                });
                WorkDir.Click(central, "button4_Click");
                Assert.Equal(new[] { "Depozit" }, Endpoints.Query("select denumire from clienti").Select(r => r[0]));
                Assert.Equal("All points of client type was deleted", dir.Messages.Last());
                central.Dispose();
            }
        }

        [Fact]
        public void TheAddressDialogListsTheCountysLocalitiesAndStreetsAndGivesTheAddressBack()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                geofpunctecentrale central = Central(dir, server);
                // The county is chosen before the address dialog opens, which then lists that
                // county's localities and streets.
                WorkDir.Field<ComboBox>(central, "judet").SelectedItem = "Alba";
                dir.WhenOpen<adresa_centrala>(address =>
                {
                    address.localitati.SelectedItem = "Alba Iulia";
                    address.strazi.SelectedItem = "Str. Lunga";
                    // codlist shows the postal codes for the chosen street, here 510001 and
                    // 510002; getcod takes the selected row's second column.
                    Assert.Equal(new[] { "510001", "510002" }, address.codlist.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                    address.codlist.Items[1].Selected = true;
                    WorkDir.Click(address, "getcod_Click");
                    address.numar.Text = "11";
                    WorkDir.Click(address, "save_Click");
                });
                WorkDir.Click(central, "xpButton6_Click");
                // The address comes back as locality~street~number~~code: Alba Iulia, Str. Lunga,
                // 11, an empty field, and the code from row 1, 510002.
                Assert.Equal("Alba Iulia~Str. Lunga~11~~510002", central.adresa.Text);
                central.Dispose();
            }
        }

        /// <summary>
        /// First throws when no item has the text, so a missing entry fails the test here.
        /// </summary>
        private static void Select(ListView list, string text) => list.Items.Cast<ListViewItem>().First(i => i.Text == text).Selected = true;

        /// <summary>
        /// Each type reads as name/image code, ordered by name, so a rename or a new code shows up
        /// in one string.
        /// </summary>
        private static string[] Types() => Endpoints.Query("select concat(denumire,'/',cod_imagine) from puncte_definite order by denumire").Select(r => r[0]).ToArray();

        [Fact]
        public void PointTypesAreAddedFromTheGalleryRenamedWithTheirPointsKeptWhileUsedAndCopiedBothWays()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                geofpunctecentrale central = Central(dir, server);
                Save(central, "Client Alba", "100", "200", "client");
                dir.WhenOpen<Tipuri_puncte_centrale>(types =>
                {
                    dir.WhenOpen<Add_tippunct_centrale>(add =>
                    {
                        dir.WhenOpen<ListaPuncte_centrale>(gallery =>
                        {
                            // Image code 5 is ticked in the gallery and confirmed; the add dialog
                            // then names the new type parcare.
                            gallery.pozele.First(p => p.cod.Text == "5").CheckBox.Checked = true;
                            WorkDir.Click(gallery, "xpButton1_Click");
                        });
                        WorkDir.Click(add, "xpButton1_Click");
                        add.denumire.Text = "parcare";
                        WorkDir.Click(add, "xpButton2_Click");
                    });
                    WorkDir.Click(types, "xpButton1_Click");
                    // client/3 and depozit/4 already exist in the store; parcare gets the picked
                    // code 5.
                    Assert.Equal(new[] { "client/3", "depozit/4", "parcare/5" }, Types());

                    Select(types.puncteexistente, "client");
                    dir.WhenOpen<Add_tippunct_centrale>(edit =>
                    {
                        edit.denumire.Text = "client mare";
                        WorkDir.Click(edit, "xpButton2_Click");
                    });
                    // Renaming a type also rewrites the tip of points that use it, as the Client
                    // Alba row shows.
                    WorkDir.Click(types, "xpButton2_Click");
                    Assert.Equal(new[] { "client mare/3", "depozit/4", "parcare/5" }, Types());
                    Assert.Equal("client mare", Point("Client Alba", "tip")[0]);

                    Select(types.puncteexistente, "client mare");
                    // client mare is still used by Client Alba, so deletion is refused with a
                    // message; depozit has no points and is removed.
                    WorkDir.Click(types, "xpButton3_Click");
                    Assert.StartsWith("Mai exista inca puncte de acest tip", dir.Messages.Last());
                    Select(types.puncteexistente, "depozit");
                    WorkDir.Click(types, "xpButton3_Click");
                    Assert.Equal(new[] { "client mare/3", "parcare/5" }, Types());

                    // The copy dialog moves generic from the local list into the store and parcare
                    // from the store into the local list; xpButton1 finishes.
                    dir.WhenOpen<Import_Export_TipuriPuncte>(copy =>
                    {
                        Select(copy.puncteexistente_int, "generic");
                        WorkDir.Click(copy, "xpButton3_Click");
                        Select(copy.puncteexistente_ext, "parcare");
                        WorkDir.Click(copy, "xpButton4_Click");
                        WorkDir.Click(copy, "xpButton1_Click");
                    });
                    WorkDir.Click(types, "xpButton5_Click");
                });
                WorkDir.Click(central, "xpButton1_Click");
                // After copying, the store gains generic/1 and image/puncte_definite.txt carries
                // parcare with code 5.
                Assert.Equal(new[] { "client mare/3", "generic/1", "parcare/5" }, Types());
                Assert.Contains("parcare\t5", File.ReadAllText(dir.PathOf("image", "puncte_definite.txt")));
                central.Dispose();
            }
        }

        [Fact]
        public void AStockPropertyIsAddedWithItsItemsAndAPropertyDeleted()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                geofpuncte points = Points(dir, server);
                // P1 already exists, so the new property is numbered P2.
                Endpoints.Execute("insert into proprietati values ('Transport Demo SRL','P1','Program','Text')");
                var central = new geofpunctecentrale(points.upsloggeofpuncte, points.firma, points);
                dir.WhenOpen<proprietati_centrale>(properties =>
                {
                    dir.WhenOpen<adedprop_centrale>(add =>
                    {
                        add.txt_name.Text = "Carburant";
                        // A Stoc property opens stoc_central to define its items, each a name and
                        // a unit.
                        add.cbx_type.Text = "Stoc";
                        dir.WhenOpen<stoc_central>(stock =>
                        {
                            stock.denumire.Text = "Motorina";
                            stock.um.Text = "litri";
                            WorkDir.Click(stock, "xpButton1_Click");
                            // xpButton1 adds Motorina in litri and xpButton2 returns the list,
                            // which is stored in tip as Stoc(Motorina,litri).
                            WorkDir.Click(stock, "xpButton2_Click");
                        });
                        WorkDir.Click(add, "xpButton3_Click");
                        WorkDir.Click(add, "xpButton1_Click");
                    });
                    WorkDir.Click(properties, "xpButton1_Click");
                    // Deleting P1 leaves P2 as the only row; the second property column then shows
                    // Carburant while the first keeps the header P1.
                    Select(properties.props, "P1");
                    WorkDir.Click(properties, "xpButton3_Click");
                });
                WorkDir.Click(central, "xpButton2_Click");
                Assert.Equal(new[] { "P2", "Carburant", "Stoc(Motorina,litri)" }, Endpoints.Query("select numar,denumire,tip from proprietati").Single());
                Assert.Equal("Carburant", central.PropertyColumn2.Text);
                Assert.Equal("P1", central.PropertyColumn1.Text);
                central.Dispose();
            }
        }

        [Fact]
        public void TheStockOfAPointIsEditedItemByItemAndSavedWithThePoint()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                geofpuncte points = Points(dir, server);
                // The property holds two stock items separated by ;, so the stock dialog lists
                // both.
                Endpoints.Execute("insert into proprietati values ('Transport Demo SRL','P2','Carburant','Stoc(Motorina,litri;Benzina,litri)')");
                var central = new geofpunctecentrale(points.upsloggeofpuncte, points.firma, points);
                central.Show();
                Save(central, "Depozit", "300", "400", "depozit");
                central.listView1.Items[0].Selected = true;
                dir.WhenOpen<Edit_puncte_centrale>(edit =>
                {
                    dir.WhenOpen<detstoc_central>(stock =>
                    {
                        Assert.Equal(2, stock.listView1.Items.Count);
                        Select(stock.listView1, "Motorina");
                        dir.WhenOpen<detobiect_central>(item =>
                        {
                            // Only Motorina gets quantity 5 and value 7; the field is built as
                            // name~unit~quantity~value~ and holds just that item.
                            item.cantitate.Text = "5";
                            item.valoare.Text = "7";
                            WorkDir.Click(item, "xpButton1_Click");
                        });
                        WorkDir.Click(stock, "xpButton1_Click");
                        WorkDir.Click(stock, "xpButton3_Click");
                    });
                    // Double-clicking p2 opens the stock editor for that property; the handler is
                    // non-public, so it is invoked with p2 as sender.
                    typeof(Edit_puncte_centrale).GetMethod("p_DoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(edit, new object[] { edit.p2, EventArgs.Empty });
                    Assert.Equal("Motorina~litri~5~7~", edit.p2.Text);
                    WorkDir.Click(edit, "xpButton1_Click");
                });
                WorkDir.Click(central, "button3_Click");
                // The point's P2 column takes the edited text once the edit dialog is confirmed.
                Assert.Equal("Motorina~litri~5~7~", Point("Depozit", "P2")[0]);
                central.Dispose();
            }
        }

        [Fact]
        public void ImportingAllLocalPointsWritesThemToTheStore()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                geofpunctecentrale central = Central(dir, server);
                // Each clienti.txt line holds name, map, county#address, x, y, two more fields, an
                // empty one, type, lat and lon, followed by ten empty fields.
                dir.Write("Local A\tRomania\tAlba#Str. 1\t10\t20\t50\t120\t\tclient\t162000\t93600" + new string('\t', 10) + "\r\n"
                    + "Local B\tRomania\tAlba#Str. 2\t30\t40\t50\t120\t\tdepozit\t162100\t93700" + new string('\t', 10) + "\r\n", "clienti.txt");
                dir.WhenOpen<import_clienti>(import =>
                {
                    import.all.Checked = true;
                    // With all checked, every line is imported rather than a chosen few.
                    WorkDir.Click(import, "xpButton1_Click");
                });
                WorkDir.Click(central, "xpButton4_Click");
                // The store keeps the lat given in the file, 162000 and 162100.
                Assert.Equal(new[] { "Local A/client/162000", "Local B/depozit/162100" },
                    Endpoints.Query("select concat(denumire,'/',tip,'/',lat) from clienti order by denumire").Select(r => r[0]));
                central.Dispose();
            }
        }

        [Fact]
        public void VerifyListsThePointsCloserThanTheLimit()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                geofpuncte points = Points(dir, server);
                // A and B differ by 0.162 arc seconds of latitude and C by 1000, all on the same
                // longitude.
                foreach (var point in new[] { new[] { "A", "162000" }, new[] { "B", "162000.162" }, new[] { "C", "163000" } })
                    Endpoints.Execute("insert into clienti (firma,denumire,harta,tip,lat,lon) values ('Transport Demo SRL',@p0,'Romania','client',@p1,'93600')", point[0], point[1]);
                var central = new geofpunctecentrale(points.upsloggeofpuncte, points.firma, points);
                dir.WhenOpen<verpuncte_centrale>(verify =>
                {
                    WorkDir.Click(verify, "xpButton1_Click");
                    // Only the A and B pair is reported, as A, B and 5 separated by tabs; C is too
                    // far from both.
                    Assert.Equal("A\tB\t5", WorkDir.Field<RichTextBox>(verify, "txt_dubluri").Text.Trim());
                });
                WorkDir.Click(central, "xpButton5_Click");
                central.Dispose();
            }
        }

        [Fact]
        public void GoogleEarthGetsTheFirmsPointsByTypeAndTheMapGetsThemWhereTheyWereSaved()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                geofpunctecentrale central = Central(dir, server);
                Save(central, "Client Alba", "100", "200", "client");
                // xpButton3 writes goog/puncte.kml with one entry per type named with its count,
                // and a description of each point's name and stored address.
                WorkDir.Click(central, "xpButton3_Click");
                string kml = File.ReadAllText(dir.PathOf("goog", "puncte.kml"));
                Assert.Contains("<name>Tip client(1)</name>", kml);
                Assert.Contains("<description><![CDATA[Client Alba<br>Alba#Str. Mare 1<br>", kml);
                Assert.Contains("<name>Tip depozit(0)</name>", kml);

                // With the first type, client, checked, the movie's cerere command makes the
                // window write temp/noduri.xml, whose Firma3 must carry the saved x/y and name.
                central.PointTypeList.Items[0].Checked = true;
                typeof(geofpunctecentrale).GetMethod("axShockwaveFlash1_FSCommand", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(central, new object[] { central, new AxShockwaveFlashObjects._IShockwaveFlashEvents_FSCommandEvent("cerere", "") });
                var map = System.Xml.Linq.XDocument.Load(dir.PathOf("temp", "noduri.xml")).Root.Element("Firme").Element("Firma3");
                Assert.Equal(new[] { "100", "200", "Client Alba" }, new[] { "X", "Y", "Nume" }.Select(e => map.Element(e).Value));
                central.Dispose();
            }
        }

        [Fact]
        public void CentralOpensWithTheFirmsPointsPropertiesAndTypesFromTheStore()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                geofpuncte points = Points(dir, server);
                Endpoints.Execute("insert into clienti (firma,denumire,harta,tip,P1) values ('Transport Demo SRL','Depozit Nord','Romania','depozit','deschis')");
                Endpoints.Execute("insert into proprietati values ('Transport Demo SRL','P1','Program','Text')");
                geofpunctecentrale central = null;
                // The central window is opened by geofpuncte's xpButton6, so the test captures it
                // from the queued handler and waits for it.
                dir.WhenOpen<geofpunctecentrale>(f => central = f);
                WorkDir.Click(points, "xpButton6_Click");
                CentralStore.Until(() => central != null);

                // The first row shows the stored name and map, PropertyColumn1 takes the name of
                // property P1, and tippunct lists the store's point types.
                Assert.Equal(new[] { "Depozit Nord", "Romania" }, central.listView1.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Take(2).Select(s => s.Text));
                Assert.Equal("Program", central.PropertyColumn1.Text);
                Assert.Equal(new object[] { "client", "depozit" }, central.tippunct.Items.Cast<object>());
                // The loaded points are also cached in clienti_centrali.txt, one tab-separated
                // line each.
                Assert.StartsWith("Depozit Nord\tRomania\t", File.ReadAllText(dir.PathOf("clienti_centrali.txt")));
                points.Dispose();
            }
        }
    }
}
