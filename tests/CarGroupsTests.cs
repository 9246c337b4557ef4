using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Joaqs.UI;
using Xunit;

namespace SELNODEX.Tests
{
    public class CarGroupsTests
    {
        /// <summary>The window a menu item opens on the main window started as demo.</summary>
        internal static T FromMenu<T>(WorkDir dir, ServerFixture server, string item) where T : Form
        {
            Form1 main = StartTests.Start(dir, server);
            WorkDir.Field<ToolStripMenuItem>(main, item).PerformClick();
            main.Dispose();
            dir.Messages.Clear();
            return Application.OpenForms.OfType<T>().Single();
        }

        /// <summary>Administrare→Grupuri, the user box filled.</summary>
        private static EditGroup Open(WorkDir dir, ServerFixture server)
        {
            EditGroup groups = FromMenu<EditGroup>(dir, server, "grupuriToolStripMenuItem");
            groups.user.Text = "demo";
            return groups;
        }

        internal static string[] Column(ListView list, int column) => list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();

        /// <summary>A table of the stand-in server's fleet (data/flota).</summary>
        internal static string Flota(ServerFixture server, string table) => File.ReadAllText(Path.Combine(WorkDir.Field<string>(server, "data"), "flota", table + ".txt"));

        internal static string[] Row(ListView list, int index) => list.Items[index].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(i => i.Text).ToArray();

        internal static void Select(ListView list, string text) => list.Items.Cast<ListViewItem>().First(i => Row(list, i.Index).Contains(text)).Selected = true;

        [Fact]
        public void TheMenuItemListsTheFirmsGroupsSubgroupsAndCars()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            using (EditGroup groups = Open(dir, server))
            {
                Assert.Equal(new[] { "Transport Demo SRL" }, Column(groups.firme, 1));
                Assert.Equal(new[] { "Distributie", "Service" }, Column(groups.lst_grupuri, 1));
                Assert.Equal(new[] { "Bucuresti Nord", "Bucuresti Sud", "Interventii" }, Column(groups.lst_subgrupuri, 1));
                Assert.Equal(new[] { "B-01-DEM", "B-02-DEM", "IF-03-DEM" }, Column(groups.lst_masini, 0));
            }
        }

        [Fact]
        public void AddGroupSavesItOnTheServerAndListsItWithItsId()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            using (EditGroup groups = Open(dir, server))
            {
                dir.WhenOpen<AddGrupuri>(f =>
                {
                    Assert.Equal("Transport Demo SRL", f.ComboFirme.Text);
                    WorkDir.Field<XpTextBox>(f, "DenumireText").Text = "Test";
                    WorkDir.Click(f, "SaveGrup_Click");
                });
                WorkDir.Click(groups, "adaugagrup_Click");

                Assert.Equal(new[] { "4", "Test", "1" }, Row(groups.lst_grupuri, 2));
                Assert.Contains("4\tTest\t1\n", Flota(server, "grupuri"));
                Assert.Empty(dir.Messages);
            }
        }

        [Fact]
        public void GroupNamesAreCheckedBeforeSendingAndTheServersRefusalIsShown()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            using (EditGroup groups = Open(dir, server))
            {
                string before = Flota(server, "grupuri");
                dir.WhenOpen<AddGrupuri>(f =>
                {
                    var name = WorkDir.Field<XpTextBox>(f, "DenumireText");
                    foreach (string bad in new[] { "A&B", "A'B", "A;B", "A%B", "A\"B", "Distributie" })
                    {
                        name.Text = bad;
                        WorkDir.Click(f, "SaveGrup_Click");
                    }
                    Assert.Equal(before, Flota(server, "grupuri"));
                    groups.user.Text = "nobody";
                    name.Text = "Flota Cluj";
                    WorkDir.Click(f, "SaveGrup_Click");
                    groups.user.Text = "demo";
                    WorkDir.Click(f, "SaveGrup_Click");
                });
                WorkDir.Click(groups, "adaugagrup_Click");

                Assert.Equal(7, dir.Messages.Count);
                Assert.All(dir.Messages.Take(5), m => Assert.StartsWith("The fields cannot contain", m));
                Assert.Equal("There is another group whith the same name at this company!", dir.Messages[5]);
                Assert.Equal("Eroare: utilizatorul nobody nu exista", dir.Messages[6]);
                Assert.Contains("4\tFlota Cluj\t1\n", Flota(server, "grupuri"));
            }
        }

        [Fact]
        public void AddSubgroupSavesItForTheFirmEvenInNoGroup()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            using (EditGroup groups = Open(dir, server))
            {
                dir.WhenOpen<AddSubgrupuri>(f =>
                {
                    WorkDir.Field<XpTextBox>(f, "DenumireText").Text = "Depozit";
                    WorkDir.Field<XpTextBox>(f, "Descriere").Text = "Pipera";
                    WorkDir.Click(f, "SaveGrup_Click");
                });
                WorkDir.Click(groups, "adaugasubgrup_Click");

                Assert.Equal(new[] { "5", "Depozit" }, Row(groups.lst_subgrupuri, 3));
                Assert.Contains("5\tDepozit\tPipera\t1\n", Flota(server, "subgrupuri"));
                Assert.Contains("<br>5;Depozit<br>", new System.Net.WebClient().DownloadString("http://" + server.Address + "/gps/cars_g_sg.php?user=demo&pass=demo"));
            }
        }

        [Fact]
        public void EditGroupRenamesTheSelectedGroupOfItsFirm()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            using (EditGroup groups = Open(dir, server))
            {
                Select(groups.lst_grupuri, "Service");
                dir.WhenOpen<EditGrupuri>(f =>
                {
                    Assert.Equal("Service", f.GrupText.Text);
                    Assert.Equal("Transport Demo SRL", f.ComboFirme.Text);
                    f.GrupText.Text = "Distributie";
                    WorkDir.Click(f, "SaveButton_Click");
                    f.GrupText.Text = "Service auto";
                    WorkDir.Click(f, "SaveButton_Click");
                });
                WorkDir.Click(groups, "editgrup_Click");

                Assert.Equal(new[] { "You already have a group with this name in the same company!" }, dir.Messages.ToArray());
                Assert.Equal(new[] { "2", "Service auto", "1" }, Row(groups.lst_grupuri, 1));
                Assert.Contains("2\tService auto\t1\n", Flota(server, "grupuri"));
            }
        }

        [Fact]
        public void EditSubgroupRenamesTheSelectedSubgroup()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            using (EditGroup groups = Open(dir, server))
            {
                Select(groups.lst_subgrupuri, "Interventii");
                dir.WhenOpen<EditSubgrupuri>(f =>
                {
                    Assert.Equal("Interventii", f.SubgrupText.Text);
                    Assert.Equal("", f.Descriere.Text);
                    f.SubgrupText.Text = "Urgente";
                    f.Descriere.Text = "non-stop";
                    WorkDir.Click(f, "SaveButton_Click");
                });
                WorkDir.Click(groups, "editsubgrup_Click");

                Assert.Equal(new[] { "3", "Urgente" }, Row(groups.lst_subgrupuri, 2));
                Assert.Contains("3\tUrgente\tnon-stop\t\n", Flota(server, "subgrupuri"));
            }
        }

        [Fact]
        public void EditCarSavesItsDescription()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            using (EditGroup groups = Open(dir, server))
            {
                WorkDir.Click(groups, "editmasina_Click");
                Select(groups.lst_masini, "B-02-DEM");
                dir.WhenOpen<EditMasina>(f =>
                {
                    Assert.Equal("B-02-DEM", f.CarText.Text);
                    f.Descriere.Text = "Dacia Logan";
                    WorkDir.Click(f, "SaveButton_Click");
                });
                WorkDir.Click(groups, "editmasina_Click");

                Assert.Equal(new[] { "Select a car!!", "Update OK" }, dir.Messages.ToArray());
                Assert.Contains("B-02-DEM\t1\tI#1#motor#inchis#0\t\tDacia Logan\t\n", Flota(server, "masini"));
            }
        }

        [Fact]
        public void TheOdometerIsSentToBothHostsAndMayNotGoBack()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            using (EditGroup groups = Open(dir, server))
            {
                Select(groups.lst_masini, "B-01-DEM");
                dir.WhenOpen<kilometraj>(f =>
                {
                    Assert.Equal(new[] { "B-01-DEM", "-", "-" }, new[] { f.car.Text, f.last_date.Text, f.last_km.Text });
                    f.moment.Value = new DateTime(2024, 5, 1, 8, 0, 0);
                    f.km.Value = 1000.5m;
                    WorkDir.Click(f, "xpButton1_Click");
                    Assert.False(f.Visible);
                });
                WorkDir.Click(groups, "kilometraje_Click");
                Assert.Equal(new[] { "<html><body>OK</body></html>\r\n<html><body>OK</body></html>" }, dir.Messages.ToArray());
                Assert.EndsWith("\nB-01-DEM\t20240501080000\t1000.5\n", Flota(server, "kilometraj"));

                dir.Messages.Clear();
                dir.WhenOpen<kilometraj>(f =>
                {
                    Assert.Equal(new[] { "2024-05-01 08:00:00", "1000.5" }, new[] { f.last_date.Text, f.last_km.Text });
                    f.moment.Value = new DateTime(2024, 4, 30, 8, 0, 0);
                    f.km.Value = 2000;
                    WorkDir.Click(f, "xpButton1_Click");
                    f.moment.Value = new DateTime(2024, 5, 2, 8, 0, 0);
                    f.km.Value = 999;
                    WorkDir.Click(f, "xpButton1_Click");
                });
                WorkDir.Click(groups, "kilometraje_Click");
                Assert.Equal(new[] { "Data aleasa e mai veche decat cea anterioara!", "Kilometrajul ales e mai mic decat cel anterior!" }, dir.Messages.ToArray());
                Assert.Single(Flota(server, "kilometraj").Split('\n'), l => l.StartsWith("B-01-DEM"));
            }
        }

        [Fact]
        public void TheReportingZoneDrawnOnTheMapIsEditedSavedAndDeleted()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            using (EditGroup groups = Open(dir, server))
            {
                Select(groups.lst_masini, "B-01-DEM");
                dir.WhenOpen<help>(h =>
                {
                    Assert.Equal("http://www.demo-maps.example/demo/europa.html", h.webView21.Source.ToString());
                    Assert.False(h.xpButton1.Visible);
                    new PopulateClass2(h).PopulateWindow("salvarezona;10,20\n30,40\n50,20");
                });
                dir.WhenOpen<zonadef>(z =>
                {
                    Assert.Equal("B-01-DEM", z.car.Text);
                    Assert.Equal("10,20\n30,40\n50,20", z.coordonate.Text);
                    z.zona.Text = "Depozit";
                    z.eveniment.Text = "DepasireViteza";
                    z.viteza.Value = 70;
                    z.actiune.Text = "Email";
                    WorkDir.Click(z, "xpButton1_Click");
                });
                WorkDir.Click(groups, "zona_Click");
                Assert.Equal(new[] { "OK" }, dir.Messages.ToArray());
                Assert.Contains("B-01-DEM\t" + Uri.EscapeDataString("Depozit<br><br>10,20;30,40;50,20;10,20<br>DepasireViteza(70)<br>Email<br>") + "\n", Flota(server, "zone_raport"));

                dir.Messages.Clear();
                dir.WhenOpen<help>(h =>
                {
                    new PopulateClass2(h).PopulateWindow("getold");
                    Assert.Equal("argsula='10,20;30,40;50,20;10,20';putold()", h.webView21.CoreWebView2.Scripts.Single());
                });
                dir.WhenOpen<zonadef>(z =>
                {
                    Assert.Equal(new[] { "Depozit", "10,20\n30,40\n50,20\n10,20", "DepasireViteza", "70", "Email" }, new[] { z.zona.Text, z.coordonate.Text, z.eveniment.Text, z.viteza.Value.ToString(), z.actiune.Text });
                    z.coordonate.Text = "10,20\n1,2,3";
                    WorkDir.Click(z, "xpButton1_Click");
                    z.coordonate.Text = "10,20\n1,x";
                    WorkDir.Click(z, "xpButton1_Click");
                    WorkDir.Click(z, "xpButton3_Click");
                });
                WorkDir.Click(groups, "zona_Click");
                Assert.Equal(3, dir.Messages.Count);
                Assert.EndsWith("Linia 2 are 3 coordonae in loc de 2!", dir.Messages[0]);
                Assert.EndsWith("La linia 2 a doua coordonata nu este numar!", dir.Messages[1]);
                Assert.Equal("OK", dir.Messages[2]);
                Assert.DoesNotContain("B-01-DEM", Flota(server, "zone_raport"));
            }
        }
    }
}
