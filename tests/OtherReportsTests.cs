using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SELNODEX.Tests
{
    /// <summary>The other reports window (alte_rapoarte), tab by tab.</summary>
    public class OtherReportsTests
    {
        /// <summary>
        /// Opens the window as the toolbar button or the Rapoarte item named does (Form1.xpButton12_Click),
        /// runs act on it, then closes it.
        /// </summary>
        internal static void Open(WorkDir dir, Form1 form, string item, Action<alte_rapoarte> act)
        {
            dir.WhenOpen<alte_rapoarte>(act);
            object sender = item == null ? (object)form : typeof(Form1).GetField(item, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            typeof(Form1).GetMethod("xpButton12_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new[] { sender, EventArgs.Empty });
        }

        internal static ListView L(object f, string name) => WorkDir.Field<ListView>(f, name);
        internal static ComboBox C(object f, string name) => WorkDir.Field<ComboBox>(f, name);
        internal static DateTimePicker D(object f, string name) => WorkDir.Field<DateTimePicker>(f, name);

        internal static string[] Row(ListViewItem item) => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();

        internal static string[][] Rows(ListView list) => list.Items.Cast<ListViewItem>().Select(Row).ToArray();

        /// <summary>A day of positions of car (dashless, lower case) in date\Y\M\D\car.txt: "hh:mm:ss speed lat lon" per line, state 3.</summary>
        internal static void Positions(WorkDir dir, DateTime day, string car, params string[] points)
        {
            dir.Write(string.Concat(points.Select((p, i) => { string[] x = p.Split(' '); return (i + 1) + "\t" + x[0] + "\t" + (x.Length > 2 ? x[2] : "44260000") + "\t" + (x.Length > 3 ? x[3] : "26060000") + "\t" + x[1] + "\t3\r\n"; })),
                "date", day.Year.ToString(), day.Month.ToString(), day.Day.ToString(), car + ".txt");
        }

        [Fact]
        public void EachRapoarteItemOpensItsTabWithItsListsFilled()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                Open(dir, form, "sondaToolStripMenuItem", f =>
                {
                    Assert.Equal("tabPageSOND", f.tabControl1.SelectedTab.Name);
                    Assert.Equal(new[] { "Luni", "00:00:00~23:59:59", "IN" }, Row(f.zile.Items[0]));
                    Assert.Equal("Duminica", f.zile_s.Items[6].Text);
                    Assert.Equal(4, f.events_me.Items.Count);
                    Assert.Equal("Both Acceleration", f.tipcomparatie.SelectedItem);
                    Assert.Equal(new[] { "B-01-DEM", "B-02-DEM", "IF-03-DEM" }, C(f, "analogcar").Items.Cast<string>().ToArray());
                });
                Open(dir, form, "temperaturaToolStripMenuItem", f => Assert.Equal("tabPageTEMP", f.tabControl1.SelectedTab.Name));
                form.Dispose();
            }
        }

        [Fact]
        public void TheGroupFilterListsTheSubgroupsCars()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = StartTests.Start(dir, server);
                Open(dir, form, null, f =>
                {
                    C(f, "grup1").Text = "Distributie";
                    Assert.Equal(new[] { "Bucuresti Nord", "Bucuresti Sud", "Toate" }, C(f, "subgrup1").Items.Cast<string>().ToArray());
                    C(f, "subgrup1").Text = "Bucuresti Sud";
                    Assert.Equal(new[] { new[] { "B-02-DEM", "b02dem" } }, Rows(L(f, "points_car")));
                    C(f, "subgrup1").Text = "Toate";
                    Assert.Equal(new[] { "B-01-DEM", "B-02-DEM" }, Rows(L(f, "points_car")).Select(r => r[0]).ToArray());
                });
                form.Dispose();
            }
        }
    }
}
