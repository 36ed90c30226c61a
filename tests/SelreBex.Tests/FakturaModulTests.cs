/*
 * Checks the invoice module's public calls against the ERP test database by asserting on the
 * values, row counts and column contents they return. xUnit makes a new instance for every test,
 * so the constructor empties the tables, connects the module through BazaERP and sets permissions
 * before each one. Rejestr and Nag write a register or an invoice header with fixed defaults.
 * Kolumna turns one result column into strings so a whole column can be compared in one assertion.
 */
using System;
using System.Data;
using System.Linq;
using Faktura;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using SelreBex.InfraERP;
using Xunit;

namespace SelreBex.Tests
{
    /// <summary>
    /// Publiczne wywołania modułu faktur na bazie ERP, połączonej tak, jak łączy ją BazaERP.
    /// </summary>
    public class FakturaModulTests
    {
        public FakturaModulTests()
        {
            Bazy.Wyczysc();
            // The object itself is dropped; it is built for the connection it sets up, which every
            // module call below depends on.
            new BazaERP(Bazy.ERP);
            // FARejFakt rows later read back this operator, "TEST", while FAPozCen rows read back
            // "INFRA".
            FARejFakt.SetUprawnienia(new Uprawnienia(new DataTable(), "", "TEST", "", new DataTable()));
        }

        static void Rejestr(string rej, string sposob, string format, bool zaliczki = false, bool korekty = false, bool wspolna = false)
        {
            new FARejFakt(rej, "Rejestr " + rej, sposob, format, "/", false, false, false, zaliczki, korekty, false, 0, wspolna, "", "", null).Dopisz();
        }

        /// <summary>
        /// Sale and issue dates fall on the same day, and the payer is platnik with code "001". The
        /// header is written before it is returned, so callers may change fields and then call
        /// Modyfikuj.
        /// </summary>
        static FAFaktNag Nag(string rej, int nr, int rok, int mies, decimal kwota = 100, string platnik = "ABC", int dzien = 10)
        {
            var n = new FAFaktNag { rejestrFaktur = rej, nrFaktury = nr, rokSprzedazy = rok, miesiacSprzedazy = mies, formatNumeruFaktury = "1234", znakRozdzielajacy = "/",
                dataSprzedazy = new DateTime(rok, mies, dzien), dataWystawienia = new DateTime(rok, mies, dzien), walutaKwota = kwota, platnikSySlow = platnik, platnikSyKth = "001", sposobZaplaty = "P" };
            n.Dopisz();
            return n;
        }

        /// <summary>
        /// Convert.ToString turns DBNull into "", so an empty column compares equal to "".
        /// </summary>
        static string[] Kolumna(DataTable dt, string kolumna)
        {
            return dt.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[kolumna])).ToArray();
        }

        [Fact]
        public void NumerFakturyJakoTekst()
        {
            var f = Nag("IND", 7, 2021, 9);
            // For number 7 of register IND in 9/2021, the text form keeps plain numbers. Format 1
            // pads to 0007, 09 and 21, and format 3 gives the same without separators.
            Assert.Equal("7/IND/9/2021", f.DajNrFaktText());
            Assert.Equal("0007/IND/09/21", f.DajNrFakt(1));
            Assert.Equal("0007IND0921", f.DajNrFakt(3));
            // With this FAParGlob row, DajNrDokum gives the padded number with a four-digit year.
            Bazy.Erp.PolBezW("insert into FAParGlob values ('FKFORMATNRDOKUM', '0')");
            Assert.Equal("0007/IND/09/2021", f.DajNrDokum());
            // Format 2154 puts the register first, and a number of 0 gives empty text.
            f.formatNumeruFaktury = "2154";
            Assert.Equal("IND/7/001/2021", f.DajNrFaktText());
            f.nrFaktury = 0;
            Assert.Equal("", f.DajNrFaktText());
        }

        [Fact]
        public void OdkodowujeNumerFakturyZTekstu()
        {
            Rejestr("IND", "M", "1234");
            Rejestr("ROK", "R", "124");
            Nag("IND", 7, 2021, 9);
            Nag("ROK", 3, 2021, 5);
            // IND is numbered monthly, so its text carries the month. The ROK text has no month,
            // yet the call returns month 5, the month of stored invoice 3. Number 8 is parsed but
            // jest is false because no such invoice exists, and an unknown register gives all
            // zeros.
            FAFaktNag.OdkodujNrFaktTekst("7/IND/09/2021", "IND", out int rok, out int mies, out int nr, out bool jest);
            Assert.Equal((2021, 9, 7, true), (rok, mies, nr, jest));
            FAFaktNag.OdkodujNrFaktTekst("8/IND/09/2021", "IND", out rok, out mies, out nr, out jest);
            Assert.Equal((2021, 9, 8, false), (rok, mies, nr, jest));
            FAFaktNag.OdkodujNrFaktTekst("3/ROK/2021", "ROK", out rok, out mies, out nr, out jest);
            Assert.Equal((2021, 5, 3, true), (rok, mies, nr, jest));
            FAFaktNag.OdkodujNrFaktTekst("3/XXX/2021", "XXX", out rok, out mies, out nr, out jest);
            Assert.Equal((0, 0, 0, false), (rok, mies, nr, jest));
        }

        [Fact]
        public void DajeKolejnyWolnyNumerFaktury()
        {
            Rejestr("IND", "M", "1234");
            Rejestr("WS1", "M", "1234", wspolna: true);
            Rejestr("WS2", "M", "1234", wspolna: true);
            Nag("IND", 1, 2021, 9); Nag("IND", 2, 2021, 9); Nag("IND", 4, 2021, 9); Nag("IND", 9, 2021, 8);
            // September holds 1, 2 and 4, so the lowest free number, 3, is returned; October is
            // empty and gives 1.
            Assert.Equal(3, FAFaktNag.DajKolejnyNrFakt("IND", true, 9, 2021));
            Assert.Equal(1, FAFaktNag.DajKolejnyNrFakt("IND", true, 10, 2021));
            // With false, October gets 5, one above September's highest number 4 and not above
            // August's 9.
            Assert.Equal(5, FAFaktNag.DajKolejnyNrFakt("IND", false, 10, 2021));
            Nag("WS1", 5, 2021, 9); Nag("WS2", 8, 2021, 9);
            // WS1 and WS2 are both shared, so WS1 continues after WS2's 8 and gets 9, although WS1
            // itself holds only 5.
            Assert.Equal(9, FAFaktNag.DajKolejnyNrFakt("WS1", true, 9, 2021));
        }
    
        [Fact]
        public void WierszeRejestrowCennikaIIdentyfikatorowKontrahentow()
        {
            Rejestr("IND", "M", "1234");
            Rejestr("WAL", "M", "1234");
            Rejestr("KOR", "M", "1234", korekty: true);
            var wal = FARejFakt.DajObiekt("WAL");
            wal.rejWalut = true;
            // rejWalut is saved through Modyfikuj, which is why only WAL comes back from
            // DajWszystko(true, ...) below.
            wal.Modyfikuj();
            Assert.True(FARejFakt.CzyIstnieje("IND"));
            var ind = FARejFakt.DajObiekt("IND");
            Assert.Equal(("Rejestr IND", "M", false, "TEST"), (ind.nazwa, ind.sposobNumeracji, ind.rejKorekt.Value, ind.oper));
            // Rows.Find needs a primary key, so this also checks that DajWszystko sets one on the
            // returned table.
            Assert.NotNull(FARejFakt.DajWszystko(new DataSet()).Tables["FARejFakt"].Rows.Find("KOR"));
            Assert.Equal(new[] { "WAL" }, Kolumna(FARejFakt.DajWszystko(true, new DataSet()).Tables[0], "RejestrFaktur"));
            Assert.Equal(3, FARejFakt.DajWszystko("*", new DataSet()).Tables[0].Rows.Count);
            Assert.Equal(new[] { "KOR" }, Kolumna(FARejFakt.DajWszystko("KOR", new DataSet()).Tables[0], "RejestrFaktur"));
            Assert.Equal(new[] { "WAL" }, Kolumna(FARejFakt.DajWszystkoBezWskazanych(new[] { "IND", "KOR", " " }, new DataSet()).Tables[0], "RejestrFaktur"));
            Assert.Equal(new[] { "KOR" }, Kolumna(FARejFakt.DajTylkoKorekty(new DataSet()).Tables[0], "RejestrFaktur"));
            // The two rows are IND and WAL, the registers created without the korekty flag.
            Assert.Equal(2, FARejFakt.DajTylkoFaktury(new DataSet()).Tables[0].Rows.Count);
            FARejFakt.DajObiekt("KOR").Usun();
            Assert.False(FARejFakt.CzyIstnieje("KOR"));

            new FAPozCen("IND", "7", "Woda", "", "", "", "", "M3", 8, "", 0, 10.5m, 0, 0, 0, 0, "", null).Dopisz();
            var poz = FAPozCen.DajObiekt("IND", "7");
            Assert.Equal((8.0m, 10.5m, "INFRA"), (poz.vATProcent.Value, poz.cena1.Value, poz.oper));
            poz.cena1 = 11;
            poz.Modyfikuj();
            Assert.Equal(11m, FAPozCen.DajWszystko(new DataSet()).Tables["FAPozCen"].Rows.Find(new object[] { "IND", "7" })["Cena1"]);
            poz.Usun();
            Assert.False(FAPozCen.CzyIstnieje("IND", "7"));

            new XSlKthExtId("ABC", "001", "101", "", "", "", "", null).Dopisz();
            // A lookup by the value "101" returns the contractor ABC written just above.
            Assert.Equal("ABC", XSlKthExtId.DajObiekt("101", 1).sySlow);
            var ext = XSlKthExtId.DajObiekt("ABC", "001");
            ext.extId2 = "X";
            ext.Modyfikuj();
            Assert.Equal("X", XSlKthExtId.DajWszystko(new DataSet()).Tables["XSlKthExtId"].Rows.Find(new object[] { "ABC", "001" })["ExtId2"]);
            ext.Usun();
            Assert.False(XSlKthExtId.CzyIstnieje("ABC", "001"));
        }

        [Fact]
        public void WierszeFakturIUsuwanieZNaliczeniami()
        {
            var f = Nag("IND", 7, 2021, 9);
            Nag("IND", 8, 2021, 10);
            Assert.True(FAFaktNag.CzyIstnieje("IND", 7, 2021, 9));
            Assert.True(FAFaktNag.CzySaFaktury("IND", 2021, 10));
            Assert.False(FAFaktNag.CzyIstniejeRejestr("FIR"));
            Assert.Equal(9, FAFaktNag.DajObiekt("IND", 7, 2021).miesiacSprzedazy);
            f.tekstDodatkowy = "uwaga";
            f.przetranDoFK = true;
            f.Modyfikuj();
            var z = FAFaktNag.DajObiekt("IND", 7, 2021, 9);
            // A payer type that was never set reads back as a space, and the amount keeps Nag's
            // default of 100.
            Assert.Equal(("uwaga", true, ' ', 100.00m), (z.tekstDodatkowy, z.przetranDoFK.Value, z.platnikTypKth.Value, z.walutaKwota.Value));
            // Once przetranDoFK is saved, the invoice counts as posted. The argument order here is
            // register, year, month, number.
            Assert.True(FAFaktNag.CzyFakturaZaksiegowana("IND", 2021, 9, 7));
            Assert.Equal(2, FAFaktNag.DajWszystko(new DataSet()).Tables["FAFaktNag"].Rows.Count);
            Assert.Equal(new[] { "8" }, Kolumna(FAFaktNag.DajWszystko("IND", 2021, 10, new DataSet()).Tables[0], "NrFaktury"));
            Assert.Contains("uwaga", Kolumna(FAFaktNag.DajUwagi(), "TekstDodatkowy"));

            new FAFaktNagDodInfo("IND", 7, 2021, 9, false, "", "", "", "", "", 0, null, "B1|12|3|2", "", "", "", null).Dopisz();
            // The DodInfo key B1|12|3|2 matches the values of the first charge row. Usun(true)
            // therefore removes that charge along with the invoice and leaves only LpLokatora 1.
            Bazy.Erp.PolBezW("insert into CZNaliczeniaMc values (2021, 9, 'B1', '12', '3', 2, '7'), (2021, 9, 'B1', '12', '3', 1, '7')");
            z.Usun(true);
            Assert.False(FAFaktNag.CzyIstnieje("IND", 7, 2021, 9));
            Assert.Equal(new[] { "1" }, Kolumna(Bazy.Erp_("select LpLokatora from CZNaliczeniaMc"), "LpLokatora"));
        }

        [Fact]
        public void ZestawieniaFaktur()
        {
            // Truncate is used rather than delete, so unordered reads below return rows in the
            // order they were written.
            Bazy.Erp.PolBezW("truncate FAFaktNag");
            Rejestr("IND", "M", "1234");
            Rejestr("ZAL", "M", "1234", zaliczki: true);
            Nag("IND", 1, 2021, 9, 100, dzien: 5);
            Nag("IND", 2, 2021, 9, 200, dzien: 6);
            Nag("PAR", 1, 2021, 9, 50);
            Nag("ZAL", 1, 2021, 9, 30); Nag("ZAL", 2, 2021, 9, 40);
            Nag("IND", 3, 2021, 10, 300, "DEF");
            new FAFaktNagDodInfo("IND", 1, 2021, 9, false, "", "Nowak", "", "", "", 0, null, "", "Długa 1", "", "", null).Dopisz();
            new FAFaktNagDodInfo("ZAL", 2, 2021, 9, true, "", "", "", "", "", 0, null, "", "", "", "", null).Dopisz();
            // Invoice IND 1 gets two lines: quantities 2 and 3, with net values 80 and 1.
            new FAFaktPoz { rejestrFaktur = "IND", nrFaktury = 1, rokSprzedazy = 2021, miesiacSprzedazy = 9, lp = 1, ilosc = 2, nettoWartosc = 80, vatProcent = 23, vatWartosc = 20 }.Dopisz();
            new FAFaktPoz { rejestrFaktur = "IND", nrFaktury = 1, rokSprzedazy = 2021, miesiacSprzedazy = 9, lp = 2, ilosc = 3, nettoWartosc = 1, vatProcent = 0, vatWartosc = 0 }.Dopisz();

            // The extra text is appended as a filter. IND September comes back as 2, then 1, and
            // only invoice 1 has an address, taken from its DodInfo row.
            var lista = FAFaktNag.DajDoListyFaktur(new DateTime(2021, 9, 1), new DateTime(2021, 9, 30), " and fn.RejestrFaktur='IND'", true, new DataSet()).Tables["FAFaktNag"];
            Assert.Equal(new[] { "2", "1" }, Kolumna(lista, "NrFaktury"));
            Assert.Equal(new[] { "", "Długa 1" }, Kolumna(lista, "PlatnikMiejscowosc"));
            Assert.Equal(new[] { "1", "2" }, Kolumna(FAFaktNag.DajPrzedzialFaktur("IND", 2021, 9, 1, 5, new DataSet()).Tables[0], "NrFaktury"));
            // ZAL 2 has its DodInfo flag set to true and is not returned as an advance.
            var zaliczki = FAFaktNag.DajZaliczkiKontrahenta("ABC", "001", new DataSet()).Tables[0];
            Assert.Equal(new[] { "ZAL 1" }, zaliczki.Rows.Cast<DataRow>().Select(r => r["RejestrFaktur"] + " " + r["NrFaktury"]));
            // There are five invoices of ABC/001: IND 1 and 2, PAR 1, and ZAL 1 and 2. IND 3
            // belongs to DEF.
            Assert.Equal(5, FAFaktNag.DajFakturyKontrahenta("ABC", "001", new DataSet()).Tables[0].Rows.Count);
            // No order is fixed here, so the numbers are sorted before comparing.
            Assert.Equal(new[] { "1", "2" }, Kolumna(FAFaktNag.DajNiezaksiegowaneDlaRejestru(new DateTime(2021, 9, 1), new DateTime(2021, 9, 30), "IND", 1, 9, new DataSet()).Tables[0], "NrFaktury").OrderBy(x => x));
            Assert.Equal(new[] { "ZAL" }, Kolumna(FAFaktNag.DajNiezaksiegowaneBezCzynszu(new DateTime(2021, 9, 1), new DateTime(2021, 9, 30), "Q", "ZZZ", 1, 9, new DataSet(), "").Tables[0], "RejestrFaktur").Distinct());
            Assert.Equal(new[] { "2", "1" }, Kolumna(FAFaktNag.DajFAFaktNagHelp("IND", 2021, 9, new DataSet()).Tables["FAFaktNagHelp"], "NrFaktury"));
            Assert.Equal(new[] { "3" }, Kolumna(FAFaktNag.DajFAFaktNagHelpRejRokMies("IND", 2021, 10, new DataSet()).Tables["FAFaktNagHelp"], "NrFaktury"));

            Bazy.Erp.PolBezW("insert into FAParGlob values ('PARAGONBEZFAKTURY', 'T'), ('PARAGONREJESTRFAKTUR', 'PAR')");
            var sprzedaz = FAFaktNag.DajSprzedazyWgPlatnosci("", new DateTime(2021, 9, 1), new DateTime(2021, 9, 30), new DataSet());
            // With PARAGONBEZFAKTURY set to 'T' and register PAR, four of the five September
            // headers come back, against five once the parameter is 'N'. The two lines are those
            // of IND 1.
            Assert.Equal(4, sprzedaz.Tables["FAFaktNag"].Rows.Count);
            Assert.Equal(2, sprzedaz.Tables["FAFaktPoz"].Rows.Count);
            Bazy.Erp.PolBezW("update FAParGlob set WartoscParam='N' where NazwaParam='PARAGONBEZFAKTURY'");
            // Zmienione wiersze trafiają na koniec świeżej tabeli: bez order by wracałyby ostatnie.
            Bazy.Erp.PolBezW("update FAFaktNag set SposobZaplaty='G' where NrFaktury=2");
            var handlowcy = FAFaktNag.DajSprzedazyWgHandlowcow("IND", new DateTime(2021, 9, 1), new DateTime(2021, 9, 30), new DataSet()).Tables["FAFaktNag"];
            var pierwsza = handlowcy.Rows.Cast<DataRow>().Single(r => (int)r["NrFaktury"] == 1);
            // Invoice 1 sums its lines: 2 + 3 = 5 and 80 + 1 = 81. The seller, Nowak, comes from
            // its DodInfo row.
            Assert.Equal(("Nowak", 5m, 81m), ((string)pierwsza["Handlowiec"], (decimal)pierwsza["Ilosc"], (decimal)pierwsza["NettoWartosc"]));
            Assert.Equal(new[] { "2", "1" }, Kolumna(handlowcy, "NrFaktury"));
            var wszystkie = FAFaktNag.DajSprzedazyWgPlatnosci("", new DateTime(2021, 9, 1), new DateTime(2021, 9, 30), new DataSet()).Tables["FAFaktNag"];
            Assert.Equal(new[] { "IND 2", "ZAL 2", "IND 1", "PAR 1", "ZAL 1" }, wszystkie.Rows.Cast<DataRow>().Select(r => r["RejestrFaktur"] + " " + r["NrFaktury"]));
        }
    }
}
