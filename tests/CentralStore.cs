using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using StandIn;
using Xunit;

namespace SELNODEX.Tests
{
    /// <summary>
    /// The central store (MariaDB) that tests/run.sh starts, its socket in SELNODEX_DB; the tests
    /// query it with the stand-in's Endpoints.Query and Endpoints.Execute.
    /// </summary>
    internal static class CentralStore
    {
        /// <summary>
        /// The main window as the program starts it (StartTests.Start), logged in to the points
        /// windows as demo (Form1.autentificare_puncte, its dialog filled), the store reset.
        /// </summary>
        public static Form1 Start(WorkDir dir, ServerFixture server)
        {
            Form1 form = StartTests.Start(dir, server);
            dir.WhenOpen<autentificare>(login =>
            {
                WorkDir.Field<ComboBox>(login, "server").SelectedIndex = 0;
                WorkDir.Field<TextBox>(login, "user").Text = "demo";
                WorkDir.Field<TextBox>(login, "pass").Text = "demo";
                WorkDir.Click(login, "connect_Click");
            });
            Assert.True(form.autentificare_puncte());
            Reset(dir);
            return form;
        }

        /// <summary>Runs the window queue until done (a window shown with Show is acted on from it), 10 s at most.</summary>
        public static void Until(Func<bool> done)
        {
            for (DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end;) Application.DoEvents();
            Assert.True(done());
        }

        /// <summary>
        /// Empties every table, seeds the point types client/3 and depozit/4 of the demo firm, and
        /// points the working directory's pb.txt (laid out by CopyProgramFiles) at the store.
        /// </summary>
        public static void Reset(WorkDir dir)
        {
            foreach (string[] table in Endpoints.Query("show tables"))
                Endpoints.Execute("truncate table `" + table[0] + "`");
            Endpoints.Execute("insert into puncte_definite (firma,denumire,cod_imagine) values (@p0,'client','3'),(@p0,'depozit','4')", "Transport Demo SRL");
            string pb = dir.PathOf("pb.txt");
            File.WriteAllLines(pb, File.ReadAllLines(pb).Select(l => l.StartsWith("HOST:") ? "HOST:" + Environment.GetEnvironmentVariable("SELNODEX_DB") : l));
        }
    }
}
