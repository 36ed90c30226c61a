/*
 * Drives the contractor checks of the main window against seeded RS and ERP rows and compares the
 * exact log text. Each test calls Bazy.Wyczysc, seeds rows through Dane, clicks a button through
 * Okno, then asserts on the returned log or on ERP rows.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace SelreBex.Tests
{
    public class KontrahenciTests
    {
        [Fact]
        public void SprawdzaKontrahentowRSWERP()
        {
            Bazy.Wyczysc();
            string[] nazwy = { "ABC001", "DEF002", "GHI003", "JKL004", "MNO005" };
            for (int i = 0; i < nazwy.Length; i++)
                Dane.KontrahentRS(101 + i, nazwy[i]);
            for (int i = 0; i < 4; i++)
                Dane.FakturaRS(i + 1, (i + 1) + "/IND/09/2021", "2021-09-10", 10, 10, 101 + i);
            Dane.KontrahentERP("ABC", "001", "101");
            Dane.KontrahentERP("DEF", "XYZ", "102");
            Dane.KontrahentERP("JKL", "004", "104");
            // 104 appears twice in ERP; the expected log flags it as repeated and reports only the
            // JKL/014 row as a difference.
            Dane.KontrahentERP("JKL", "014", "104");
            using (var okno = new Okno())
            {
                okno.Zaznacz("rbRokMiesiacRSWgNumeruFakt", true);
                var log = okno.Kliknij("btnSprawdzKTH").Split(new[] { System.Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(new[] {
                    "Wszystkich KTH w RS: 4",
                    "Różnice w KTH: 102 nazwa skr: DEF002 ERP Syslow=DEF, syKHT=XYZ",
                    "Brakuje KHT w ERP: 103 nazwa skr: GHI003",
                    "Wiele razy ten sam KHT w ERP: 104 nazwa skr: JKL004",
                    "Różnice w KTH: 104 nazwa skr: JKL004 ERP Syslow=JKL, syKHT=014",
                    "Wszystkich KHT: 4; brakuje: 1 powtórek: 1 różnic: 2" }, log);

                // With the filter unchecked, 105, which has no invoices, must also be reported
                // missing.
                okno.Zaznacz("chkSprawdzTylkoZFakturami", false);
                Assert.Contains("Brakuje KHT w ERP: 105 nazwa skr: MNO005", okno.Kliknij("btnSprawdzKTH"));
            }
        }

        [Fact]
        public void NaprawiaExtId1ZInnymiZnakamiNizCyfry()
        {
            Bazy.Wyczysc();
            // '10-1' and ' 102 ' are expected to become 101 and 102 with Oper INFRA; '103' is
            // already digits, is not logged and keeps an empty Oper.
            Dane.KontrahentERP("ABC", "001", "10-1");
            Dane.KontrahentERP("DEF", "002", " 102 ");
            Dane.KontrahentERP("GHI", "003", "103");
            using (var okno = new Okno())
            {
                var log = okno.Kliknij("btnNaprawExtId");
                Assert.Equal("Poprawiam ExtId dla kth: ABC 001\nPoprawiam ExtId dla kth: DEF 002\n".Replace("\n", System.Environment.NewLine), log);
            }
            var wiersze = Bazy.Erp_("select SySlow, ExtId1, Oper from XSlKthExtId order by SySlow").Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray));
            Assert.Equal(new[] { "ABC 101 INFRA", "DEF 102 INFRA", "GHI 103 " }, wiersze);
        }
    }
}
