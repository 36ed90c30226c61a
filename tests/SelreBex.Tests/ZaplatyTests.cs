/*
 * Checks that ERP payments are passed into RS cash entries and settlements, and that paid amounts
 * on RS invoices are recounted from settlements. Wiersze turns query results into strings, so the
 * assertions pin exact numbers, dates and empty columns.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace SelreBex.Tests
{
    public class ZaplatyTests
    {
        static string[] Wiersze(DataTable dt)
        {
            // Dates become yyyy-MM-dd and other values use the invariant culture, so 45.5 keeps
            // its dot; DBNull gives an empty string, which leaves the double spaces seen in
            // expected rows.
            return dt.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray.Select(v => v is System.DateTime d ? d.ToString("yyyy-MM-dd") : System.Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)))).ToArray();
        }

        [Fact]
        public void PrzekazujeZaplatyDoRS()
        {
            Bazy.Wyczysc();
            Dane.FakturaRS(1, "1/IND/09/2021", "2021-09-10", 100, 123, 102);
            Bazy.Rs.PolBezW("update \"001FY_FAKTURY\" set DATAPLATNOSCI='2021-09-24'");
            // Because 1/09/2021/I already exists, new September entries are expected to continue
            // at 2 and 3, while October starts again at 1.
            Bazy.Rs.PolBezW("insert into \"001FY_KASAPOZ\" (NR, DATA) values ('1/09/2021/I', '2021-09-01')");
            Dane.KontrahentERP("ABC", "001", "101");
            // IdKth 102 is expected to be used as given, and null and 0 to resolve through ABC 001
            // to 101. The already passed row is left alone. GHI 003 has no ERP contractor, which
            // raises the message and keeps Przekazano false.
            Bazy.Erp.PolBezW(@"insert into FKRSAquaZaplaty (IdKth, SySlowERP, SyKthERP, DataZap, IdFaktury, KwotaZap, Opis, Przekazano) values
                (102, 'X', 'Y', '2021-09-15', '1', 50, 'wpłata ''a''', false),
                (null, 'ABC', '001', '2021-09-20', '0', 20, 'zaliczka', false),
                (0, 'ABC', '001', '2021-10-01', '1', -5, 'zwrot', false),
                (103, 'ABC', '001', '2021-10-01', '1', 7, 'dawna', true),
                (null, 'GHI', '003', '2021-09-16', '1', 9, 'bez kth', false)");
            using (var okno = new Okno())
            {
                string komunikat = null;
                var log = okno.Kliknij("btnPrzekazZaplaty", m => komunikat = Okno.TekstKomunikatu(m));
                Assert.Equal("Brak kth: GHI 003", komunikat);
                // NRWEW is expected as 056, then 202109 for the year and month, then sequence 2
                // padded to nine digits.
                Assert.Contains("INSERT INTO \"001FY_KASAPOZ\" (FY_KASAID, NR, NUMERACJEID, NRWEW, DATA, CZAS, FY_KONTRAHID, OBROTWN, OBROTMA, FY_UWAGI_OPIS1ID, FY_UWAGI_DRUKID, FY_UWAGI_NOTATKIID, LICZBA_POZYCJI, STANPRZED, LP, STANPO, OPIS2, RODZAJ) VALUES ('0', '2/09/2021/I', '56', '056202109000000002', '2021-09-15', NULL, '102', '50.00', '0', NULL, NULL, NULL, '1', '0', '1', '0', 'wpłata ''a''', '1');", log);
                Assert.Contains("INSERT INTO \"001FK_ROZRACH\"", log);
                Assert.Equal(new[] {
                    "1/09/2021/I  2021-09-01    ",
                    "2/09/2021/I 056202109000000002 2021-09-15 102 50 0 wpłata 'a'",
                    "3/09/2021/I 056202109000000003 2021-09-20 101 20 0 zaliczka",
                    "1/10/2021/I 056202110000000001 2021-10-01 101 0 -5 zwrot" },
                    Wiersze(Bazy.Rs_("select NR, NRWEW, DATA, FY_KONTRAHID, OBROTWN, OBROTMA, OPIS2 from \"001FY_KASAPOZ\" order by FY_KASAPOZID")));
                // Invoice 1 settlements carry its date 2021-09-10, its amount 123 and its due date
                // 2021-09-24. The advance on invoice '0' takes its payment date for both dates and
                // 0 as its amount.
                Assert.Equal(new[] {
                    "102 1 2021-09-10 123 2021-09-15 50 2/09/2021/I 2021-09-24",
                    "101 0 2021-09-20 0 2021-09-20 20 3/09/2021/I 2021-09-20",
                    "101 1 2021-09-10 123 2021-10-01 -5 1/10/2021/I 2021-09-24" },
                    Wiersze(Bazy.Rs_("select PLATNIKID, FAKTURAID, DATANAL, KWOTANAL, DATAZAP, KWOTAZAP, k.NR, TERMINPLAT from \"001FK_ROZRACH\" r left join \"001FY_KASAPOZ\" k on k.FY_KASAPOZID = r.PLATNOSCZAPID order by DATAZAP")));
                Assert.Equal(new[] { "True SYNC", "True SYNC", "True SYNC", "True ", "False " }, Wiersze(Bazy.Erp_("select Przekazano, coalesce(Oper, '') from FKRSAquaZaplaty order by IdZaplaty")));

                // A second run must not add cash entries for rows already marked as passed; the
                // empty callback only lets the repeated message close.
                okno.Kliknij("btnPrzekazZaplaty", m => { });
                Assert.Equal(4, Bazy.Rs.PolDajInt("select count(*) from \"001FY_KASAPOZ\""));
            }
        }

        [Fact]
        public void WyliczaWartoscZaplaconoZRozrachunkow()
        {
            Bazy.Wyczysc();
            Dane.FakturaRS(1, "1/IND/09/2021", "2021-09-10", 100, 123, 101);
            Dane.FakturaRS(2, "2/IND/09/2021", "2021-09-10", 100, 123, 101);
            Bazy.Rs.PolBezW("update \"001FY_FAKTURY\" set WARTOSCZAPLACONO=7");
            Bazy.Rs.PolBezW("insert into \"001FK_ROZRACH\" (FAKTURAID, KWOTAZAP) values (1, 50.5)");
            Bazy.Rs.PolBezW("insert into \"001FK_ROZRACH\" (FAKTURAID, KWOTAZAP) values (1, -5)");
            using (var okno = new Okno())
                okno.Kliknij("btnPrzeliczFakturyZaplaconoSolroTor");
            // Invoice 1 is recomputed from its settlements, 50.5 + (-5) = 45.5, which replaces 7;
            // invoice 2 has none and keeps 7.
            Assert.Equal(new[] { "1 45.5", "2 7" }, Wiersze(Bazy.Rs_("select FAKTURYID, WARTOSCZAPLACONO from \"001FY_FAKTURY\" order by 1")));
        }
    }
}
