/*
 * Checks that the opened main window is visible, is titled with the program name and version, and
 * captions the invoice-load button as expected.
 */
using System.Windows.Forms;
using Xunit;

namespace SelreBex.Tests
{
    public class StartTests
    {
        [Fact]
        public void OknoPokazujeNazweIWersjeProgramu()
        {
            using (var okno = new Okno())
            {
                Assert.True(okno.Form.Visible);
                Assert.Equal("SelreBex 1.0.0.0", okno.Form.Text);
                Assert.Equal("Wczytaj faktury RS", okno.Pole<Button>("btnWczytajFaktury").Text);
            }
        }
    }
}
