/*
 * Drives the invoice-loading window end to end. A test fills RS, sets controls on an Okno by name,
 * clicks btnWczytajFaktury, and checks both the returned log and the rows written to ERP.
 * KontrahenciIUjecie lays down the common data, and Wczytaj sets mode, register, year and month
 * before the click. The cases cover adding missing invoices by number or by issue date, checking
 * and repairing invoices already in ERP, and checking against XIDokDod.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SelreBex.Tests
{
    public class FakturyTests
    {
        /// <summary>
        /// ERP contractor ABC/001 carries ExtId1 101 in Kraków, and DEF/002 carries 102 in
        /// Wieliczka, so RS ids 101 and 102 resolve to them. Point 50 belongs to intake 5, and
        /// product 7 is stored with spaces around its name.
        /// </summary>
        static void KontrahenciIUjecie()
        {
            Bazy.Wyczysc();
            Bazy.Erp.PolBezW("insert into XSlMiast values (1, 'Kraków'), (2, 'Wieliczka')");
            Dane.KontrahentERP("ABC", "001", "101", 1);
            Dane.KontrahentERP("DEF", "002", "102", 2);
            Bazy.Rs.PolBezW("insert into \"001WD_UJECIE\" values (5, 'U5', 'Ujęcie Północne przy ul. Długiej')");
            Bazy.Rs.PolBezW("insert into \"001WD_PUNKT\" values (50, 5)");
            Bazy.Rs.PolBezW("insert into \"001FY_TOWAR\" values (7, ' Woda ')");
        }

        /// <summary>
        /// Unless told otherwise, it reads register IND for 9/2021 and adds what is missing. It
        /// returns the log text.
        /// </summary>
        static string Wczytaj(Okno okno, bool wgNumeru, bool dopisz = true, string rejestr = "IND", int rok = 2021, int miesiac = 9)
        {
            okno.Zaznacz(wgNumeru ? "rbRokMiesiacRSWgNumeruFakt" : "rbRokMiesiacRSWgDatyWystaw", true);
            okno.Zaznacz("chkDopiszBrakujace", dopisz);
            okno.Pole<TextBox>("txtRejestrRS").Text = rejestr;
            okno.Pole<NumericUpDown>("numRok").Value = rok;
            okno.Pole<NumericUpDown>("numMiesiac").Value = miesiac;
            return okno.Kliknij("btnWczytajFaktury");
        }

        [Fact]
        public void DopisujeBrakujaceFakturyRSWgNumeru()
        {
            KontrahenciIUjecie();
            Dane.FakturaRS(1, "1/IND/09/2021", "2021-09-10", 150.01m, 177.01m, 101, 102);
            Dane.PozycjaRS(11, 1, 1, 7, 2, 10, 10, 100, 23.01m, "zimna", 50);
            Dane.PozycjaRS(12, 1, 2, 5, 3, 1, 50.01m, 50.01m, 4, "abonament " + new string('x', 120));
            // Invoice 2 has amount 0, 3 has the unknown payer 999, 4 has the unknown recipient
            // 998, and 5 is in FIR. The IND count is therefore 4, and only invoice 1 is written.
            Dane.FakturaRS(2, "2/IND/09/2021", "2021-09-11", 0, 0, 101);
            Dane.FakturaRS(3, "3/IND/09/2021", "2021-09-12", 10, 12.3m, 999);
            Dane.FakturaRS(4, "4/IND/09/2021", "2021-09-12", 10, 12.3m, 101, 998);
            Dane.FakturaRS(5, "1/FIR/09/2021", "2021-09-12", 10, 12.3m, 101);
            using (var okno = new Okno())
            {
                okno.Zaznacz("chkPrzetranDoFK", true);
                var log = Wczytaj(okno, true);
                Assert.Contains("Liczba faktur: 4", log);
                Assert.Contains("Brak faktury, dopisuje: 1, numerRS: 1/IND/09/2021", log);
                Assert.Contains("Brak faktury (kwota faktury 0) - tak ma być; nie dopisuje: 2", log);
                Assert.Contains("Brak faktury, dopisuje: 3, numerRS: 3/IND/09/2021\r\nBrak KTH, nie mogę dopisać faktury".Replace("\r\n", System.Environment.NewLine), log);
                Assert.Contains("Brak KTH dla odbiorcy, nie mogę dopisać faktury", log);
                // Only invoice 1 reached ERP, so the sum equals its 177.01.
                Assert.Contains("suma brutto ERP: 177.01", log);

                var nag = Bazy.Erp_("select * from FAFaktNag").Rows.Cast<System.Data.DataRow>().Single();
                Assert.Equal(("IND", 1, 2021, 9, true), ((string)nag["rejestrfaktur"], (int)nag["nrfaktury"], (int)nag["roksprzedazy"], (int)nag["miesiacsprzedazy"], (bool)nag["przetrandofk"]));
                // City names come from XSlMiast through each contractor's city id.
                Assert.Equal(("ABC", "001", "Kraków", "DEF", "002", "Wieliczka"), ((string)nag["platniksyslow"], (string)nag["platniksykth"], (string)nag["platnikmiejscowosc"], (string)nag["odbiorcasyslow"], (string)nag["odbiorcasykth"], (string)nag["odbiorcamiejscowosc"]));
                // 23% of 100.00 is 23.00: SprawdzSumyWgStawek corrects RS's 23.01 on the line.
                Assert.Equal(177.01m, (decimal)nag["walutakwota"]);
                Assert.Equal(23.00m, Bazy.Erp_("select VatWartosc from FAFaktPoz where Lp=1").Rows[0][0]);
                var dod = Bazy.Erp_("select CzynszKlucz, CzynszAdres from FAFaktNagDodInfo").Rows[0];
                // CzynszKlucz keeps the RS invoice id and CzynszAdres the RS number. A second ERP
                // header with the same key is later reported as more than one invoice.
                Assert.Equal(("1", "1/IND/09/2021"), ((string)dod[0], (string)dod[1]));

                var poz = Bazy.Erp_("select p.Lp, JednostkaMiary, VatProcent, PozVat, KodPozycjiCennikowej, NazwaPozycji1, NazwaPozycji2, KluczInfo from FAFaktPoz p join FAFaktPozDodInfo d using (RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, Lp) order by p.Lp").Rows;
                Assert.Equal(2, poz.Count);
                // Code "7" is product 7, whose trimmed name is joined to the line name without a
                // space. KluczInfo holds the RS line id, the intake and its name, cut so the whole
                // key is 30 characters (2 + 1 + 8 + 1 + 18).
                Assert.Equal(new object[] { 1, "M3", 23.0m, 2, "7", "Wodazimna", "", "11|Ujecie 5|Ujęcie Północne pr" }, poz[0].ItemArray);
                // Without a point, the key is only the line id. The 130-character name is split
                // 100 + 30 across the two name columns: "abonament " plus 90 x's, then 30 x's.
                Assert.Equal(new object[] { 2, "MC", 8.0m, 3, "0", "abonament " + new string('x', 90), new string('x', 30), "12" }, poz[1].ItemArray);
                // There are two price-list entries for IND, with codes 7 and 0.
                Assert.Equal(2, Bazy.Erp.PolDajInt("select count(*) from FAPozCen where KodCennika='IND'"));
                Assert.Equal("Woda", Bazy.Erp_("select NazwaPozycji1 from FAPozCen where KodPozycjiCennikowej='7'").Rows[0][0]);

                // A second load finds invoice 1 already present and adds nothing, so the header
                // and line counts stay at 1 and 2.
                log = Wczytaj(okno, true);
                Assert.DoesNotContain("dopisuje: 1,", log);
                Assert.Equal(1, Bazy.Erp.PolDajInt("select count(*) from FAFaktNag"));
                Assert.Equal(2, Bazy.Erp.PolDajInt("select count(*) from FAFaktPoz"));
            }
        }
    
        [Fact]
        public void DopisujeBrakujaceFakturyRSWgDatyWystawienia()
        {
            KontrahenciIUjecie();
            // The 5% row of table 4 is replaced so that lines at stawka 4 get 5% and PozVat 9, as
            // checked below.
            Bazy.Erp.PolBezW("delete from XTabVat where SyTabVat=4 and SyVat='5%'");
            Bazy.Erp.PolBezW("insert into XTabVat values (4, '5%', 5, 9)");
            Dane.FakturaRS(1, "FIR/5/2022", "2022-10-02", 20, 21, 101);
            Dane.PozycjaRS(11, 1, 1, 3, 4, 2, 10, 20, 1, "ścieki");
            Dane.FakturaRS(2, "FIR/6/2022", "2022-11-02", 20, 21, 101);
            Dane.FakturaRS(3, "IND/7/2022", "2022-10-02", 20, 21, 101);
            Dane.FakturaRS(4, "FIR/8/2022", "2022-10-05", -20, -21.01m, 101);
            Dane.PozycjaRS(41, 4, 1, 3, 4, -2, 10, -20, -1.01m, "korekta");
            using (var okno = new Okno())
            {
                // With numIndexCzlonu at 1, the part "5" of "FIR/5/2022" becomes the ERP number.
                // Only invoices 1 and 4 are FIR and issued in October 2022, which gives a count of
                // 2.
                okno.Pole<NumericUpDown>("numIndexCzlonu").Value = 1;
                var log = Wczytaj(okno, false, rejestr: "FIR", rok: 2022, miesiac: 10);
                Assert.Contains("Liczba faktur: 2", log);
            }
            var nag = Bazy.Erp_("select RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, OdbiorcaSySlow, PrzetranDoFK, WalutaKwota from FAFaktNag where NrFaktury=5").Rows.Cast<System.Data.DataRow>().Single();
            // 5% of 20 is 1.00, so gross is 21.00. The recipient reads ABC although RS gave 0, and
            // PrzetranDoFK stays false because its box was not ticked.
            Assert.Equal(new object[] { "FIR", 5, 2022, 10, "ABC", false, 21.00m }, nag.ItemArray);
            Assert.Equal(new object[] { "M3", 9 }, Bazy.Erp_("select JednostkaMiary, PozVat from FAFaktPoz where NrFaktury=5").Rows[0].ItemArray);
            // A correction's only line at 5% has a negative net value: its VAT is still corrected.
            Assert.Equal(new object[] { -1.00m, -21.00m }, Bazy.Erp_("select VatWartosc, WalutaKwota from FAFaktPoz join FAFaktNag using (RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy) where NrFaktury=8").Rows[0].ItemArray);
        }
    
        [Fact]
        public void SprawdzaINaprawiaFakturyIstniejaceWERP()
        {
            KontrahenciIUjecie();
            Dane.FakturaRS(1, "1/IND/09/2021", "2021-09-10", 150, 177, 101);
            Dane.PozycjaRS(11, 1, 1, 7, 2, 10, 10, 100, 23, "zimna", 50);
            Dane.PozycjaRS(12, 1, 2, 5, 3, 1, 50, 50, 4, "abonament");
            Dane.FakturaRS(2, "2/IND/09/2021", "2021-09-10", 10, 12.3m, 101);
            Dane.PozycjaRS(21, 2, 1, 1, 2, 1, 10, 10, 2.3m, "woda");
            Dane.FakturaRS(3, "3/IND/09/2021", "2021-09-10", 20, 24.6m, 101);
            Dane.PozycjaRS(31, 3, 1, 1, 2, 1, 10, 10, 2.3m, "woda");
            Dane.PozycjaRS(32, 3, 2, 1, 2, 1, 10, 10, 2.3m, "woda");
            Dane.FakturaRS(5, "5/IND/09/2021", "2021-09-10", 10, 12.3m, 101);
            Dane.PozycjaRS(51, 5, 1, 1, 2, 1, 10, 10, 2.3m, "woda");
            Dane.FakturaRS(6, "6/IND/09/2021", "2021-09-10", 10, 12.3m, 101);
            Dane.PozycjaRS(61, 6, 1, 1, 2, 1, 10, 10, 2.3m, "woda");
            using (var okno = new Okno())
            {
                // The first load writes invoices 1, 2, 3, 5 and 6. Everything after it alters ERP,
                // so the second load, run without adding, has something to report.
                Wczytaj(okno, true);
                Assert.Equal(5, Bazy.Erp.PolDajInt("select count(*) from FAFaktNag"));
                // Invoice 4 appears in RS only now, so the second load reports it missing with its
                // amount 12.30 instead of adding it.
                Dane.FakturaRS(4, "4/IND/09/2021", "2021-09-10", 10, 12.3m, 101);
                // A copy of invoice 1 numbered 99, with the same DodInfo key, makes two ERP
                // invoices for one RS number.
                Bazy.Erp.PolBezW("insert into FAFaktNag (RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, DataWystawienia, WalutaKwota) select RejestrFaktur, 99, RokSprzedazy, MiesiacSprzedazy, DataWystawienia, WalutaKwota from FAFaktNag where NrFaktury=1");
                Bazy.Erp.PolBezW("insert into FAFaktNagDodInfo (RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, CzynszKlucz, CzynszAdres) values ('IND', 99, 2021, 9, '1', '1/IND/09/2021')");
                Bazy.Erp.PolBezW("update FAFaktNag set DataWystawienia='2021-08-31', WalutaKwota=11.30 where NrFaktury=2");
                Bazy.Erp.PolBezW("update FAFaktNagDodInfo set CzynszAdres='X' where NrFaktury=2");
                Bazy.Erp.PolBezW("update FAFaktPoz set NettoWartosc=9 where NrFaktury=2");
                Bazy.Erp.PolBezW("update FAFaktPozDodInfo set KluczInfo='310' where NrFaktury=3 and Lp=1");
                Bazy.Erp.PolBezW("delete from FAFaktPozDodInfo where NrFaktury=3 and Lp=2");
                Bazy.Erp.PolBezW("update FAFaktNag set RejestrFaktur='XYZ', WalutaKwota=0 where NrFaktury=5");
                Bazy.Erp.PolBezW("update FAFaktNagDodInfo set RejestrFaktur='XYZ' where NrFaktury=5");

                // Invoice 6 has VAT 2.31 and gross 12.31, one cent over. With chkPoprawVAT, the
                // VAT rounding brings gross back to 12.30.
                Bazy.Erp.PolBezW("update FAFaktPoz set VatWartosc=2.31 where NrFaktury=6");
                Bazy.Erp.PolBezW("update FAFaktNag set WalutaKwota=12.31 where NrFaktury=6");

                okno.Zaznacz("chkPoprawNetto", true);
                okno.Zaznacz("chkPoprawVAT", true);
                var log = Wczytaj(okno, true, dopisz: false).Split(new[] { System.Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(new[] { "Istnieje więcej niż jedna faktura w ERP, numer faktury w RS: 1/IND/09/2021" }, log.Where(l => l.Contains("1/IND")));
                // Dates print as month/day/year. ERP amounts show two decimals, and RS amounts
                // show as stored. Line net 9 against 10 gives a difference of -1.00; once the net
                // is corrected, gross is 12.30 again and matches.
                Assert.Equal(new[] {
                    "Faktura 2/IND/09/2021 Faktura ma błędną datę wystawienia, data w ERP: 08/31/2021, data faktury RS: 09/10/2021",
                    "Faktura 2/IND/09/2021 Faktura ma błędną datę wystawienia - data nie zawiera się w miesiącu sprzedaży, data wystawienia: 08/31/2021, rok/miesiąc sprzedaży: 2021/9",
                    "Faktura 2/IND/09/2021 Faktura ma błędną kwotę brutto, kwota w ERP: 11.30, kwota w RS: 12.3",
                    "Faktura ma błędny numer w ERP-DodInfo, numer w ERP: X, numer faktury w RS: 2/IND/09/2021",
                    "Faktura 2/IND/09/2021  Pozcyja faktury ma inną kwotę netto (różnica: -1.00)!!! Faktura RS 2/IND/09/2021 pozycja lp 1 Kwota ERP: 9.00, Kwota w RS: 10",
                    "Faktura ma inną kwotę brutto, sprawdzam zaokrąglenia VAT-- Faktura RS 2/IND/09/2021 Kwota ERP: 12.30, Kwota w RS: 12.3; różnica: 0.00",
                    "Zaokrąglenie VAT lub aktalizacja NETTO poprawiło kwoty - są zgodne -- Faktura RS 2/IND/09/2021 Kwota ERP: 12.30, Kwota w RS: 12.3" }, log.Where(l => l.Contains("2/IND")));
                Assert.Equal(new object[] { 10.00m, 2.30m, 12.30m }, Bazy.Erp_("select NettoWartosc, VatWartosc, WalutaKwota from FAFaktPoz join FAFaktNag using (RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy) where NrFaktury=2").Rows[0].ItemArray);
                Assert.Contains("+++ Faktura 3/IND/09/2021 naprawiam id pozycji lp: 1, było rsID: 310 będzie 31", log);
                Assert.Equal(new object[] { "31", "32" }, Bazy.Erp_("select KluczInfo from FAFaktPozDodInfo where NrFaktury=3 order by Lp").Rows.Cast<System.Data.DataRow>().Select(r => r[0]));
                Assert.Equal(new[] {
                    "Faktura 5/IND/09/2021 Faktura ma błędny rejestr, rejestr w ERP: XYZ, numer faktury w RS: 5/IND/09/2021",
                    "Faktura 5/IND/09/2021 Faktura ma błędną kwotę brutto, kwota w ERP: 0.00, kwota w RS: 12.3",
                    "Ostrzeżenie: Faktura 5/IND/09/2021 Faktura ma kwotę zerową, księgowanie tej faktury może być niemożliwe (może być konieczne jej usunięcie)",
                    "XXX Faktura 5/IND/09/2021  Znalazłem pozycje o danym RSID, ale ona jest z innej faktury!!",
                    "Faktura ma inną kwotę brutto, sprawdzam zaokrąglenia VAT-- Faktura RS 5/IND/09/2021 Kwota ERP: 0.00, Kwota w RS: 12.3; różnica: -12.30",
                    "Faktura ma inną kwotę brutto!!! Faktura RS 5/IND/09/2021 Kwota ERP: 0, Kwota w RS: 12.3; różnica: -12.3",
                    "Faktura 5/IND/09/2021  Pozycja ma inny kod pozycji cennikowej! 1 (rsidpozycji: 51) Kod ERP: IND-0, KOD RS: 0; nazwa pozycji RS: " }, log.Where(l => l.Contains("5/IND")));
                Assert.Equal(new[] {
                    "Faktura 6/IND/09/2021 Faktura ma błędną kwotę brutto, kwota w ERP: 12.31, kwota w RS: 12.3",
                    "Faktura ma inną kwotę brutto, sprawdzam zaokrąglenia VAT-- Faktura RS 6/IND/09/2021 Kwota ERP: 12.31, Kwota w RS: 12.3; różnica: 0.01",
                    "Zaokrąglenie VAT lub aktalizacja NETTO poprawiło kwoty - są zgodne -- Faktura RS 6/IND/09/2021 Kwota ERP: 12.30, Kwota w RS: 12.3" }, log.Where(l => l.Contains("6/IND")));
                Assert.Contains("Brak faktury 4, numerRS: 4/IND/09/2021 (kwota faktury: 12.30)", log);
            }
        }

        [Fact]
        public void SprawdzaFakturyWXIDokDod()
        {
            Bazy.Wyczysc();
            for (int i = 1; i <= 4; i++)
                Dane.FakturaRS(i, i + "/IND/09/2021", "2021-09-10", i * 10, i * 10, 101);
            // Invoice 1 matches, 2 sits in register FIR, 3 appears twice, and 4 is absent.
            Bazy.Erp.PolBezW("insert into XIDokDoD values ('1/IND/09/2021', 'IND', 10), ('2/IND/09/2021', 'FIR', 20), ('3/IND/09/2021', 'IND', 30), ('3/IND/09/2021', 'IND', 30)");
            using (var okno = new Okno())
            {
                okno.Zaznacz("rbFakturyXIDokDod", true);
                Assert.False(okno.Pole<CheckBox>("chkDopiszBrakujace").Enabled);
                Assert.False(okno.Pole<CheckBox>("chkPrzetranDoFK").Enabled);
                string komunikat = null;
                // The click is refused while adding missing rows is asked for: the log stays empty
                // and only the message is shown.
                Assert.Equal("", okno.Kliknij("btnWczytajFaktury", k => komunikat = Okno.TekstKomunikatu(k)));
                Assert.Equal("Nie można dopisać do XIDokDod brakujących", komunikat);

                okno.Zaznacz("rbFakturyFAFaktNag", true);
                Assert.True(okno.Pole<CheckBox>("chkPrzetranDoFK").Enabled);
                // Unticking chkDopiszBrakujace disables chkPrzetranDoFK. Switching back to
                // XIDokDod keeps it unticked, so the next click runs the check.
                okno.Zaznacz("chkDopiszBrakujace", false);
                Assert.False(okno.Pole<CheckBox>("chkPrzetranDoFK").Enabled);
                okno.Zaznacz("rbFakturyXIDokDod", true);
                var log = okno.Kliknij("btnWczytajFaktury");
                Assert.Contains("Faktura ma błędny rejestr, rejestr w ERP: FIR, numer faktury w RS: 2/IND/09/2021", log);
                Assert.Contains("Istnieje więcej niż jedna faktura w ERP, numer faktury w RS: 3/IND/09/2021", log);
                Assert.Contains("Brak faktury 4, numerRS: 4/IND/09/2021 (kwota faktury: 40.00)", log);
                // Invoice 1 matches in every field, so it is never logged.
                Assert.DoesNotContain("1/IND/09/2021", log);
                Assert.Contains("suma brutto ERP: 60.00", log);
            }
        }
    }
}
