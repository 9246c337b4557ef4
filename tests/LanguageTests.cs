/*
 * Builds a rencar form in a scratch directory and checks that its button and text box captions
 * come from meniu.txt in the language named by the Limbaj line of setari_curente.txt.
 */
using System.Windows.Forms;
using Xunit;

namespace SELNODEX.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void AFormOpensInTheLanguageOfTheSettings()
        {
            using (var dir = new WorkDir())
            {
                dir.Write("Server:\tx\nLimbaj:\tromana2\n", "config", "setari_curente.txt");
                dir.Write("1\tromana2\n2\tenglish\n", "config", "limbaje.txt");
                dir.Write("a\tb\tc\tChange\tSchimba\tChange\nd\te\tf\tOld number\tNumar vechi\tOld number\n", "config", "meniu.txt");
                dir.Write("<html><body>Masini<br>B-01-NEW<br>x</body></html>", "temp", "cars.txt");

                var form = new rencar();

                // With Limbaj set to romana2, the captions come from the second text column of
                // each meniu.txt row.
                Assert.Equal("Schimba", WorkDir.Field<Button>(form, "xpButton6").Text);
                Assert.Equal("Numar vechi", WorkDir.Field<TextBox>(form, "xpTextBox8").Text);
                Assert.Equal(1, form.index_limbaj);
            }
        }
    }
}
