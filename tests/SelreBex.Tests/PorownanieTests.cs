/*
 * Checks the comparison of the main RS database with a second one. Each side gets a row the other
 * lacks, and the main side gets an extra table. The dialog's result text must list exactly these
 * three differences and an end line.
 */
using System.Windows.Forms;
using Infra.Bazy;
using Xunit;

namespace SelreBex.Tests
{
    public class PorownanieTests
    {
        [Fact]
        public void PorownujeBazeRSZInnaBazaRS()
        {
            var rs2 = new FirebirdSQL(Bazy.RS2);
            Bazy.Wyczysc();
            Bazy.WyczyscRS(rs2);
            Bazy.Rs.PolBezW("recreate table \"001DODATKOWA\" (ID integer)");
            Dane.KontrahentRS(101, "ABC001");
            Dane.KontrahentRS(102, "DEF002");
            rs2.PolBezW("insert into \"001FY_KONTRAH\" (IDKONTRAH, NAZWA_SKROT) values (101, 'ABC001')");
            rs2.PolBezW("insert into \"001FY_KONTRAH\" (IDKONTRAH, NAZWA_SKROT) values (103, 'GHI003')");
            string dane = null, wynik = null;
            using (var okno = new Okno())
            {
                // Results are captured into outer variables inside the callback because the dialog
                // is closed once it returns. The dialog's RS box is read to check that it was
                // prefilled with the main connection string.
                okno.Kliknij("btnPorownanie", f =>
                {
                    var pola = f.Controls;
                    dane = pola["txtConnectionStringRS"].Text;
                    pola["txtConnectionStringRSPorownanie"].Text = Bazy.RS2;
                    ((Button)pola["btnPorownaj"]).PerformClick();
                    wynik = pola["txtWynik"].Text;
                });
            }
            Bazy.Rs.PolBezW("drop table \"001DODATKOWA\"");
            Assert.Equal(Bazy.RS, dane);
            var wiersze = wynik.Split(new[] { System.Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(4, wiersze.Length);
            Assert.Equal("Tabela tylko w bazie z danymi: 001DODATKOWA", wiersze[0]);
            // Only the leading columns of each row line are pinned.
            Assert.StartsWith("001FY_KONTRAH: wiersz tylko w bazie z danymi: 102; DEF002; NULL;", wiersze[1]);
            Assert.StartsWith("001FY_KONTRAH: wiersz tylko w bazie do porównania: 103; GHI003; NULL;", wiersze[2]);
            Assert.Equal("KONIEC porównania", wiersze[3]);
        }
    }
}
