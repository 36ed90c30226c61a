/*
 * Inserts single test rows into RS and ERP by writing the values straight into SQL text. Decimals
 * pass through L, and text arguments are placed between single quotes unchanged.
 */
using System.Globalization;

namespace SelreBex.Tests
{
    /// <summary>
    /// Wiersze testowe w RS i ERP.
    /// </summary>
    public static class Dane
    {
        /// <summary>
        /// Example: 12.3m gives "12.3" even under a culture whose decimal separator is a comma,
        /// which would split the value in two inside a values list.
        /// </summary>
        static string L(decimal d) { return d.ToString(CultureInfo.InvariantCulture); }

        public static void KontrahentRS(long id, string nazwaSkrot)
        {
            Bazy.Rs.PolBezW($"insert into \"001FY_KONTRAH\" (IDKONTRAH, NAZWA_SKROT) values ({id}, '{nazwaSkrot}')");
        }

        public static void FakturaRS(long id, string nr, string data, decimal netto, decimal brutto, long platnik, long odbiorca = 0)
        {
            Bazy.Rs.PolBezW($"insert into \"001FY_FAKTURY\" (FAKTURYID, NR, DATAFAKTURY, DATAWYSTAWIENIA, DATAPLATNOSCI, WARTOSCNETTO, WARTOSCBRUTTO, PLATNIKID, ODBIORCAID) values ({id}, '{nr}', '{data}', '{data}', '{data}', {L(netto)}, {L(brutto)}, {platnik}, {odbiorca})");
        }

        public static void PozycjaRS(long id, long faktura, int lp, long wzorzec, long stawka, decimal ilosc, decimal cena, decimal netto, decimal vat, string nazwa, long? punkt = null)
        {
            // Gross is computed as netto + vat, so 100 and 23.01 give 123.01. Without punkt, the
            // column gets SQL NULL.
            Bazy.Rs.PolBezW($"insert into \"001FY_POZFAKTURY\" (POZFAKTURYID, FAKTURYID, LP, POZWZORCEID, VATSTAWKIID, ILOSC, CENA, WARTOSCNETTO, WARTOSCBRUTTO, VATWARTOSC, NAZWA, WD_PUNKTID) values ({id}, {faktura}, {lp}, {wzorzec}, {stawka}, {L(ilosc)}, {L(cena)}, {L(netto)}, {L(netto + vat)}, {L(vat)}, '{nazwa}', {(punkt.HasValue ? punkt.ToString() : "NULL")})");
        }

        public static void KontrahentERP(string sySlow, string syKth, string extId1, int miasto = 1)
        {
            // Address columns get fixed values, both city ids get miasto, and the short name joins
            // the two codes, e.g. "ABC001". The second insert ties extId1 to the contractor, which
            // is how RS payer ids such as 101 are matched in the tests.
            Bazy.Erp.PolBezW($"insert into XSlKth (SySlow, SyKth, TypKth, SyKraj, NaSkrKth, NaKth1, KodPoczt, Ulica, NrDomu, NrLokalu, NIP, IdMiejscowosc, IdPocztaMiejsc) values ('{sySlow}', '{syKth}', 'F', 'PL', '{sySlow}{syKth}', 'Nazwa {syKth}', '00-001', 'Prosta', '1', '2', '123', {miasto}, {miasto})");
            Bazy.Erp.PolBezW($"insert into XSlKthExtId (SySlow, SyKth, ExtId1) values ('{sySlow}', '{syKth}', '{extId1}')");
        }
    }
}
