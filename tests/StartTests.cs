/*
 * Builds the main window against a server fixture and checks what loading and logging in write to
 * disk and to the form. Start copies the program files, writes server.txt with a tab-separated
 * Local entry holding the fixture address, and passes a login string. It also stops the dispatcher
 * timer so nothing polls during a test. The tests use that form to check the fleet files and the
 * login dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SELNODEX.Tests
{
    public class StartTests
    {
        /// <summary>The main window as Program.Main creates it, logged in as the stand-in's user demo.</summary>
        internal static Form1 Start(WorkDir dir, ServerFixture server)
        {
            dir.CopyProgramFiles();
            dir.Write("Local\t" + server.Address + "\r\n", "server.txt");
            // The login string is yesterday's date in yyyy-MM-dd twice, followed by demo twice,
            // all separated by semicolons.
            string yesterday = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");
            var form = new Form1(server.Address, yesterday + ";" + yesterday + ";demo;demo");
            // demo is a dispatcher: no polling inside the tests, and the Command center goes with the window.
            form.RefreshTimerD.Stop();
            // The null-conditional call covers a form on which disper1 was never created.
            form.Disposed += (s, e) => form.disper1?.Dispose();
            return form;
        }

        [Fact]
        public void TheMainWindowLoadsTheFleetFromTheServer()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Start(dir, server);

                Assert.Equal("1", form.id_user);
                Assert.Equal("Transport Demo SRL", form.firma);
                // masini.txt holds one plate per line, while masini_io.txt and firma.txt are
                // tab-separated with the key first.
                Assert.Equal(new[] { "B-01-DEM", "B-02-DEM", "IF-03-DEM" }, File.ReadAllLines(dir.PathOf("masini.txt")));
                Assert.Contains("B-01-DEM\t", File.ReadAllText(dir.PathOf("masini_io.txt")));
                Assert.StartsWith("1\tTransport Demo SRL", File.ReadAllText(dir.PathOf("firma.txt")));
                var types = WorkDir.Field<ListView>(form, "lst_tip").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                Assert.Equal(new[] { "generic", "benzinarie", "client", "depozit", "FP" }, types);
                // Loading does not fail when map views are unavailable; it shows a message that
                // carries the error text.
                Assert.Contains(dir.Messages, m => m.StartsWith("Nu puteti face vizualizari pe google:") && m.Contains("Eroare:"));
                form.Dispose();
            }
        }

        [Fact]
        public void TheLoginAcceptsTheRightPasswordAndRefusesAWrongOne()
        {
            using (var server = new ServerFixture())
            using (var dir = new WorkDir())
            {
                Form1 form = Start(dir, server);
                // Deleting firma.txt lets the test see that only a successful login writes it
                // again.
                File.Delete(dir.PathOf("firma.txt"));

                var login = new autentificare(form, null);
                WorkDir.Field<ComboBox>(login, "server").SelectedIndex = 0;
                WorkDir.Field<TextBox>(login, "user").Text = "demo";
                WorkDir.Field<TextBox>(login, "pass").Text = "wrong";
                // Clearing drops the startup messages, so only messages from the login attempts
                // are counted.
                dir.Messages.Clear();
                WorkDir.Click(login, "connect_Click");
                Assert.Equal(new[] { "User-password incorrect" }, dir.Messages.ToArray());
                // A wrong password leaves loggeofpuncte empty; a correct one sets it to OK.
                Assert.Equal("", form.loggeofpuncte);
                Assert.False(File.Exists(dir.PathOf("firma.txt")));

                WorkDir.Field<TextBox>(login, "pass").Text = "demo";
                WorkDir.Click(login, "connect_Click");
                // The single message is still the refusal, so a successful login shows no message
                // of its own.
                Assert.Single(dir.Messages);
                Assert.Equal("OK", form.loggeofpuncte);
                // The stored login is user, password and server address joined by tabs.
                Assert.Equal("demo\tdemo\t" + server.Address, form.upsloggeofpuncte);
                // After login, firma.txt holds only the company name, without the id prefix
                // written at startup.
                Assert.Equal("Transport Demo SRL", File.ReadAllText(dir.PathOf("firma.txt")));
                form.Dispose();
            }
        }
    }
}
