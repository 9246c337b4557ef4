using System.IO;
using System.Linq;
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
            Form1 form = CentralStore.Start(dir, server);
            form.Dispose();
            return new geofpuncte { firma = form.firma, upsloggeofpuncte = form.upsloggeofpuncte };
        }

        /// <summary>Central points as geofpuncte's Central button makes it.</summary>
        internal static geofpunctecentrale Central(WorkDir dir, ServerFixture server)
        {
            geofpuncte points = Points(dir, server);
            var central = new geofpunctecentrale(points.upsloggeofpuncte, points.firma, points);
            central.Show();
            return central;
        }

        /// <summary>A point saved as the user does: Romania loaded, x/y, name, address, type.</summary>
        internal static void Save(geofpunctecentrale central, string name, string x, string y, string type)
        {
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

                Assert.Equal(new[] { "Alba#Str. Mare 1", "client", "demo,demo", "~demo,demo~" }, Point("Client Alba", "adresa,tip,up,drepturi"));
                double[] latlon = central.latlon_from_xy(100, 200, "Romania");
                Assert.Equal(new[] { latlon[0].ToString(), latlon[1].ToString() }, Point("Client Alba", "lat,lon"));
                Assert.EndsWith("\r\nOK", dir.Messages.Last());
                Assert.Equal("Client Alba", central.listView1.Items[0].Text);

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
                central.listView1.Items[0].Selected = true;
                dir.WhenOpen<Edit_puncte_centrale>(edit =>
                {
                    edit.nume.Text = "Client Cluj";
                    WorkDir.Click(edit, "xpButton1_Click");
                });
                WorkDir.Click(central, "button3_Click");
                Assert.Equal(new[] { "Alba#Str. Mare 1", "100" }, Point("Client Cluj", "adresa,x"));
                Assert.Empty(Endpoints.Query("select 1 from clienti where denumire='Client Alba'"));

                dir.WhenOpen<delpuncte_centrale>(delete =>
                {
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
        public void CentralOpensWithTheFirmsPointsPropertiesAndTypesFromTheStore()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                geofpuncte points = Points(dir, server);
                Endpoints.Execute("insert into clienti (firma,denumire,harta,tip,P1) values ('Transport Demo SRL','Depozit Nord','Romania','depozit','deschis')");
                Endpoints.Execute("insert into proprietati values ('Transport Demo SRL','P1','Program','Text')");
                geofpunctecentrale central = null;
                dir.WhenOpen<geofpunctecentrale>(f => central = f);
                WorkDir.Click(points, "xpButton6_Click");
                while (central == null) Application.DoEvents();

                Assert.Equal(new[] { "Depozit Nord", "Romania" }, central.listView1.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Take(2).Select(s => s.Text));
                Assert.Equal("Program", central.PropertyColumn1.Text);
                Assert.Equal(new object[] { "client", "depozit" }, central.tippunct.Items.Cast<object>());
                Assert.StartsWith("Depozit Nord\tRomania\t", File.ReadAllText(dir.PathOf("clienti_centrali.txt")));
                points.Dispose();
            }
        }
    }
}
