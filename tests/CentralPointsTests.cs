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
