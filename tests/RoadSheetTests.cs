/*
 * Drives the Rapoarte windows against a server fixture: road sheets and printing, refuel editing,
 * and OBD readings. Child windows are handled by registering a callback with dir.WhenOpen<T>
 * before the click that opens them, so the test body runs while that window is open. Each test
 * starts the main form through FuelTests.Start and disposes it at the end. After the windows
 * close, dir.Messages is checked for the messages they showed, in order.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SELNODEX.Tests
{
    /// <summary>Rapoarte›Foi fiscale (road sheets, refuels) and Rapoarte›OBD.</summary>
    public class RoadSheetTests
    {
        /// <summary>
        /// The opened flag makes the test fail when the menu click never opens FoiFiscale;
        /// otherwise the callback and its assertions would be skipped silently.
        /// </summary>
        private static void WithFoiFiscale(WorkDir dir, Form1 form, Action<FoiFiscale> action)
        {
            bool opened = false;
            dir.WhenOpen<FoiFiscale>(f => { opened = true; action(f); });
            WorkDir.Click(form, "foiFiscaleToolStripMenuItem_Click");
            Assert.True(opened);
        }

        /// <summary>
        /// Every item is set, so cars not listed are unchecked rather than left in their earlier
        /// state.
        /// </summary>
        private static void Check(ListView cars, params string[] checkedCars)
        {
            foreach (ListViewItem item in cars.Items) item.Checked = checkedCars.Contains(item.Text);
        }

        [Fact]
        public void TheRoadSheetChainsTheOdometerShowsTheRefuelsAndPrints()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = FuelTests.Start(dir, server);
                WithFoiFiscale(dir, form, f =>
                {
                    Check(f.points_car2, "B-01-DEM", "IF-03-DEM");
                    f.pozstatfrom.Value = new DateTime(2025, 6, 2);
                    f.pozstatto.Value = new DateTime(2025, 6, 3);
                    WorkDir.Click(f, "xpButton1_Click");
                    var rows = WorkDir.Field<ListView>(f, "lst_rez").Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
                    // One row per checked car per day, ordered by car and then by day: two cars
                    // and two days give four rows.
                    Assert.Equal(new[] { "B-01-DEM 2025-06-02", "B-01-DEM 2025-06-03", "IF-03-DEM 2025-06-02", "IF-03-DEM 2025-06-03" }, rows.Select(r => r[0] + " " + r[1]));
                    Assert.Equal("87000", rows[2][2]);
                    foreach (string[] r in rows)
                    {
                        Assert.True(double.Parse(r[4]) > 0);
                        // Column 3 is the end odometer, column 2 the start and column 4 the
                        // distance, compared to 6 decimal places; the distance must also be
                        // positive.
                        Assert.Equal(double.Parse(r[2]) + double.Parse(r[4]), double.Parse(r[3]), 6);
                    }
                    // Odometers chain from day to day: IF-03-DEM ends June 2 at the value where it
                    // starts June 3.
                    Assert.Equal(rows[2][3], rows[3][2]);
                    // The columns from 5 on hold the refuel of that car and day, here odometer
                    // 125030 and 40; a day without a refuel gets empty strings.
                    Assert.Equal(new[] { "125030", "40" }, rows[0].Skip(5));
                    Assert.Equal(new[] { "", "" }, rows[1].Skip(5));

                    // The print window lists the printer, the PDF queue of stubs/printer.sh, and
                    // Print sends the sheets to it: cups-pdf writes them to ~/PDF of the user.
                    var pdfs = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF"));
                    // Refresh is needed because DirectoryInfo caches whether the folder exists and
                    // what it holds; a missing folder gives an empty array.
                    Func<FileInfo[]> printed = () => { pdfs.Refresh(); return pdfs.Exists ? pdfs.GetFiles("*.pdf") : new FileInfo[0]; };
                    // The write times taken before printing let the loop below tell the new PDF
                    // apart from older ones.
                    DateTime[] before = printed().Select(p => p.LastWriteTimeUtc).ToArray();
                    dir.WhenOpen<FrmDateTiparire>(t =>
                    {
                        // The print window receives the same ListView instance, and its title is
                        // built from the selected date range.
                        Assert.Same(WorkDir.Field<ListView>(f, "lst_rez"), t.ListaInregistrari);
                        Assert.Equal("Foi fiscale 2025-06-02 - 2025-06-03", t.titlu);
                        Assert.Contains("PDF", WorkDir.Field<ComboBox>(t, "cbxImprimante").Items.Cast<string>());
                        // The preview window only needs to process pending messages once before
                        // the test carries on to printing.
                        dir.WhenOpen<FrmVizualizareTiparire>(v => Application.DoEvents());
                        WorkDir.Click(t, "btnVizualizare_Click");
                        WorkDir.Click(t, "btnTipareste_Click");
                    });
                    WorkDir.Click(f, "xpButton2_Click");
                    FileInfo pdf = null;
                    // Polls for at most 300 × 100 ms = 30 s; Length > 0 skips a file that has been
                    // created but not yet written.
                    for (int i = 0; i < 300 && pdf == null; i++, Thread.Sleep(100))
                        pdf = printed().FirstOrDefault(p => p.Length > 0 && !before.Contains(p.LastWriteTimeUtc));
                    Assert.NotNull(pdf);
                    pdf.Delete();
                });
                Assert.Empty(dir.Messages);
                form.Dispose();
            }
        }

        [Fact]
        public void RefuelsAreAddedEditedAndDeletedOnTheServer()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = FuelTests.Start(dir, server);
                WithFoiFiscale(dir, form, f =>
                {
                    dir.WhenOpen<alimentari>(a =>
                    {
                        WorkDir.Field<DateTimePicker>(a, "points_from").Value = new DateTime(2025, 6, 1);
                        WorkDir.Field<DateTimePicker>(a, "points_to").Value = new DateTime(2025, 6, 30);
                        // Each call clicks search again, so the rows are reloaded from the server
                        // instead of read from the current list.
                        Func<string[]> rows = () =>
                        {
                            WorkDir.Click(a, "xpButton1_Click");
                            return a.lst_rez.Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + " " + i.SubItems[1].Text + " " + i.SubItems[4].Text).ToArray();
                        };
                        Assert.Equal(new[] { "1 B-01-DEM 40", "2 IF-03-DEM 35" }, rows());
                        dir.WhenOpen<adedalim>(d =>
                        {
                            d.analogcar.SelectedItem = "B-02-DEM";
                            d.moment.Value = new DateTime(2025, 6, 3, 16, 0, 0);
                            d.kilometraj.Value = 45210;
                            d.alimentare.Value = 52;
                            d.pret.Value = 7.4m;
                            WorkDir.Click(d, "xpButton1_Click");
                        });
                        // The added refuel appears in the list straight away with id 3, without a
                        // new search.
                        WorkDir.Click(a, "xpButton2_Click");
                        Assert.Equal(new[] { "1 B-01-DEM 40", "2 IF-03-DEM 35", "3 B-02-DEM 52" }, a.lst_rez.Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + " " + i.SubItems[1].Text + " " + i.SubItems[4].Text));
                        a.lst_rez.Items[0].Selected = true;
                        // Edit opens adedalim filled from the selected row, so its car is already
                        // B-01-DEM and only the quantity is changed.
                        dir.WhenOpen<adedalim>(d =>
                        {
                            Assert.Equal("B-01-DEM", d.analogcar.Text);
                            d.alimentare.Value = 42;
                            WorkDir.Click(d, "xpButton1_Click");
                        });
                        WorkDir.Click(a, "xpButton3_Click");
                        a.lst_rez.Items[0].Selected = false;
                        a.lst_rez.Items[1].Selected = true;
                        // Delete first asks for confirmation; that question is recorded as a
                        // message and the deletion still goes ahead.
                        WorkDir.Click(a, "xpButton4_Click");
                        Assert.Equal(new[] { "1 B-01-DEM 42", "3 B-02-DEM 52" }, rows());
                    });
                    WorkDir.Click(f, "xpButton3_Click");
                });
                // The messages arrive in the order of the actions, with the confirmation question
                // just before the delete result.
                Assert.Equal(new[] { "Alimentarea 3 a fost adaugata", "Alimentarea 1 a fost modificata", "Vreti intr-adevar sa stergeti aceasta alimentare?", "Alimentarea 2 a fost stearsa" }, dir.Messages);
                form.Dispose();
            }
        }

        [Fact]
        public void ObdShowsTheReadingsOfThePositionsAndTheAirOfTheMaf()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = FuelTests.Start(dir, server);
                // The June backup supplies the OBD readings that the report reads.
                FuelTests.BackupJune(form);
                dir.WhenOpen<OBD>(o =>
                {
                    Check(o.points_car2, "IF-03-DEM");
                    o.pozstatfrom.Value = new DateTime(2025, 6, 2);
                    o.pozstatto.Value = new DateTime(2025, 6, 2, 23, 0, 0);
                    WorkDir.Click(o, "xpButton1_Click");
                    // The first five columns are fixed; the ones after them are named after the
                    // readings present in the data.
                    Assert.Equal(new[] { "Turatie motor", "Viteza vehicul", "MAF" }, o.lst_rez.Columns.Cast<ColumnHeader>().Skip(5).Select(c => c.Text));
                    Assert.Equal(new[] { "2100", "65", "0.5" }, o.lst_rez.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == "2025-06-02 07:41:00").SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(5).Select(s => s.Text));
                    // These three clicks produce the air-mass message, the unit message and the
                    // chart page asserted after the window closes.
                    WorkDir.Click(o, "xpButton4_Click");
                    WorkDir.Click(o, "xpButton3_Click");
                    FuelTests.ClickPage(o, "xpButton2_Click");
                });
                WorkDir.Click(form, "oBDToolStripMenuItem_Click");
                Assert.Equal("0.26 grame aer", dir.Messages[0]);
                Assert.Contains("Unitate de masura: g/s", dir.Messages[1]);
                // The chart page uses JavaScript Date months, which count from zero, so June 2 at
                // 07:41:20 is written as new Date(2025, 5, 2, 7, 41, 20).
                Assert.Contains(",new Date(2025, 5, 2, 7, 41, 20),0.6]", File.ReadAllText(dir.PathOf("temp", "grafobd.html")));
                form.Dispose();
            }
        }
    }
}
