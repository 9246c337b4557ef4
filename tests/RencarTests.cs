/*
 * Checks the car-renaming form rencar on a temporary working directory. Each test writes per-day
 * backup files under date/year/month/day and conflict files under conflicte/zile, and writes a car
 * list to temp/cars.txt for the form to read. It then sets the old plate text, picks the new
 * plate, and runs the rename handler through WorkDir.Click. The assertions cover file names,
 * conflict file contents and the messages collected in dir.Messages.
 */
using System.IO;
using Xunit;

namespace SELNODEX.Tests
{
    public class RencarTests
    {
        /// <summary>
        /// Only the plates between the Masini and Firme markers become choices, so newnumber gets
        /// two items and index 0 is B-01-NEW; the file has to exist before the form is constructed.
        /// </summary>
        private static rencar Open(WorkDir dir)
        {
            dir.Write("<html><body>Masini<br>B-01-NEW<br>CJ-22-XYZ<br>Firme<br>demo</body></html>", "temp", "cars.txt");
            return new rencar();
        }

        [Fact]
        public void RenamesTheCarInBackupDaysAndConflicts()
        {
            using (var dir = new WorkDir())
            {
                // A plate maps to its file name in lower case with the dashes removed, so B-01-OLD
                // becomes b01old.txt; ev_ files for the same car are renamed too.
                dir.Write("p1", "date", "2024", "5", "1", "b01old.txt");
                dir.Write("e1", "date", "2024", "5", "1", "ev_b01old.txt");
                dir.Write("p2", "date", "2024", "5", "2", "b01old.txt");
                dir.Write("other", "date", "2024", "5", "2", "cj22xyz.txt");
                // The conflict file holds both the plate form and the file-name form of the old
                // car, and both must be rewritten.
                dir.Write("B-01-OLD;12:00\nb01old", "conflicte", "zile", "2024", "5", "1", "c.txt");
                dir.Write("CJ-22-XYZ", "conflicte", "zile", "2024", "5", "2", "c.txt");
                rencar form = Open(dir);
                Assert.Equal(2, form.newnumber.Items.Count);
                form.oldnumber.Text = "B-01-OLD";
                form.newnumber.SelectedIndex = 0;

                WorkDir.Click(form, "xpButton6_Click");

                Assert.True(File.Exists(dir.PathOf("date", "2024", "5", "1", "b01new.txt")));
                Assert.True(File.Exists(dir.PathOf("date", "2024", "5", "1", "ev_b01new.txt")));
                Assert.True(File.Exists(dir.PathOf("date", "2024", "5", "2", "b01new.txt")));
                Assert.False(File.Exists(dir.PathOf("date", "2024", "5", "1", "b01old.txt")));
                Assert.True(File.Exists(dir.PathOf("date", "2024", "5", "2", "cj22xyz.txt")));
                string conflict = File.ReadAllText(dir.PathOf("conflicte", "zile", "2024", "5", "1", "c.txt"));
                Assert.Contains("B-01-NEW", conflict);
                Assert.Contains("b01new", conflict);
                Assert.DoesNotContain("old", conflict.ToLower());
                // The count is the number of days that held the car: day 1 and day 2 give 2.
                Assert.Contains("Numele masinii a fost schimbat in 2 zile.", dir.Messages);
            }
        }

        [Fact]
        public void RejectsAPlateWithLowerCaseOrNoLettersAndRenamesNothing()
        {
            using (var dir = new WorkDir())
            {
                dir.Write("p1", "date", "2024", "5", "1", "b01old.txt");
                rencar form = Open(dir);
                form.newnumber.SelectedIndex = 0;

                // The three inputs fail in order on lower-case letters, on having no letters, and
                // on an unknown plate; each one adds exactly one message and renames nothing.
                form.oldnumber.Text = "b-01-old";
                WorkDir.Click(form, "xpButton6_Click");
                form.oldnumber.Text = "123-45";
                WorkDir.Click(form, "xpButton6_Click");
                form.oldnumber.Text = "ZZ-99-ZZZ";
                WorkDir.Click(form, "xpButton6_Click");

                Assert.True(File.Exists(dir.PathOf("date", "2024", "5", "1", "b01old.txt")));
                Assert.Equal(3, dir.Messages.Count);
                Assert.Contains("Pe pozitia 1", dir.Messages[0]);
                Assert.Equal("La numarul masinii trebuie sa fie si litere mari!", dir.Messages[1]);
                Assert.Equal("Nu exista nici o masina cu numarul ZZ-99-ZZZ in backup", dir.Messages[2]);
            }
        }

        [Fact]
        public void RenamesACarAfterABackup()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            using (Form1 main = StartTests.Start(dir, server))
            {
                // The renamed files come from a real backup made against the server fixture rather
                // than from hand-written files.
                FuelTests.BackupJune(main);
                rencar form = Open(dir);
                form.oldnumber.Text = "B-01-DEM";
                form.newnumber.SelectedIndex = 0;
                WorkDir.Click(form, "xpButton6_Click");
                Assert.True(File.Exists(dir.PathOf("date", "2025", "6", "3", "b01new.txt")));
                Assert.Contains("Numele masinii a fost schimbat in 2 zile.", dir.Messages);
            }
        }
    }
}
