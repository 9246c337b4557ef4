/*
 * A test that builds three geofence pieces on the Romania map, each a white TIFF with one black
 * square. It drives the Concatenate window to choose all three pieces, removes one, tries a name
 * that already exists, and then saves under a new name. It checks the single warning, the text and
 * .mas files written, and that the joined image is black only where the chosen pieces were black.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SELNODEX.Tests
{
    public class ConcatenateTests
    {
        /// <summary>A 1200 x 1200 geofence piece: white, with the zone drawn black.</summary>
        private static void Piece(WorkDir dir, string name, Rectangle zone)
        {
            // The map folder is created first, since saving the bitmap into a missing folder
            // fails.
            Directory.CreateDirectory(dir.PathOf("geofencing", "Romania"));
            using (var bmp = new Bitmap(1200, 1200))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // A new Bitmap is not white, so the piece is cleared first. Everything outside the
                // zone then reads as white (R 255) in the joined image.
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Black, zone);
                bmp.Save(dir.PathOf("geofencing", "Romania", name + ".tif"), ImageFormat.Tiff);
            }
        }

        private static void Pick(ListView list, Concatenate form, int index, string handler)
        {
            // Clearing the selection first leaves exactly one item selected when the handler runs.
            list.SelectedItems.Clear();
            list.Items[index].Selected = true;
            WorkDir.Click(form, handler);
        }

        [Fact]
        public void JoinsTheChosenPiecesIntoANewGeofence()
        {
            using (var dir = new WorkDir())
            {
                // harti.txt lists one map, so index 0 of cbx_harta is Romania.
                dir.Write("Romania\n", "harti.txt");
                Piece(dir, "nord", new Rectangle(10, 10, 20, 20));
                Piece(dir, "sud", new Rectangle(1000, 1000, 20, 20));
                Piece(dir, "est", new Rectangle(1000, 10, 20, 20));
                var form = new Concatenate();
                form.Show();
                var map = WorkDir.Field<ComboBox>(form, "cbx_harta");
                var pieces = WorkDir.Field<ListView>(form, "lst_geof");
                map.SelectedIndex = 0;
                WorkDir.Click(form, "cbx_harta_SelectedIndexChanged");
                Assert.Equal(3, pieces.Items.Count);

                // Each piece is selected and added in turn, so all three go into lst_geofsel.
                for (int i = 0; i < 3; i++)
                {
                    Pick(pieces, form, i, "lst_geof_SelectedIndexChanged");
                    WorkDir.Click(form, "ADD_Click");
                }
                // Taking a piece out again rebuilds the union from the pieces left.
                var chosen = WorkDir.Field<ListView>(form, "lst_geofsel");
                // est is found by its text, because the test does not rely on the order of the
                // chosen list.
                Pick(chosen, form, chosen.Items.Cast<ListViewItem>().ToList().FindIndex(i => i.Text == "est"), "DEL_Click");
                WorkDir.Field<TextBox>(form, "geofname").Text = "nord";
                // "nord" is the name of an existing piece, so this save only raises the warning
                // asserted below.
                WorkDir.Click(form, "xpButton1_Click");
                // The padded name is saved as nordsud, so the spaces are trimmed before the file
                // names are built.
                WorkDir.Field<TextBox>(form, "geofname").Text = " nordsud ";
                WorkDir.Click(form, "xpButton1_Click");
                form.Close();

                Assert.Equal(new[] { "This geofencing name already exist!" }, dir.Messages.ToArray());
                Assert.Equal("Romania;;;0,0,100", File.ReadAllText(dir.PathOf("geofencing", "Romania", "nordsud.txt")));
                Assert.True(File.Exists(dir.PathOf("geofencing", "Romania", "nordsud.mas")));
                using (var joined = new Bitmap(dir.PathOf("geofencing", "Romania", "nordsud.tif")))
                {
                    // nord's square covers 10 to 30, so (15,15) is black. (1010,1010) lies in
                    // sud's square and is black too. (600,600) lies in no square, and (1010,15)
                    // lies only in the removed est piece, so both stay white.
                    Assert.Equal(0, joined.GetPixel(15, 15).R);
                    Assert.Equal(0, joined.GetPixel(1010, 1010).R);
                    Assert.Equal(255, joined.GetPixel(600, 600).R);
                    Assert.Equal(255, joined.GetPixel(1010, 15).R);
                }
            }
        }
    }
}
