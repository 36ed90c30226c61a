/*
 * Reads and updates data in a Firebird database whose tables carry a "001" prefix. It loads
 * invoices, invoice lines and contractors into caller-supplied DataSets, lists and dumps tables,
 * counts cash entries, and reads or writes invoice payment totals. Most queries are built by
 * joining strings together. Text values go through ZabezpieczTekst first and numbers are written
 * straight into the SQL. The connection is a public field, so callers can also use it directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Infra.Bazy;
using System.Data;

namespace SelreBex.SolroTor
{
    public class BazaRS
    {
        public DostepBd baza;
        /// <summary>
        /// These constants double as the names of the DataSet tables that the load methods fill.
        /// </summary>
        public const string NazwaTabeliFaktury = "001FY_FAKTURY";
        public const string NazwaTabeliFakturyPozycje = "001FY_POZFAKTURY";
        public const string NazwaTabeliPunkty = "001WD_PUNKT";
        public const string NazwaTabeliUjecia = "001WD_UJECIE";
        public const string NazwaTabeliKontrahenci = "001FY_KONTRAH";
        public const string NazwaTabeliKasaPozycje = "001FY_KASAPOZ";
        public const string NazwaTabeliTowary = "001FY_TOWAR";//Pozycje, czyli towary i usługi
        public BazaRS(string connectionString)
        {
            baza = new FirebirdSQL(connectionString);
        }

        /// <summary>
        /// Doubles each apostrophe so the value stays inside one SQL string literal, for example
        /// O'Neil becomes O''Neil. Null is returned as null.
        /// </summary>
        private static string ZabezpieczTekst(string tekst)
        {
            return tekst == null ? tekst : tekst.Replace("'", "''");
        }

        /// <summary>
        /// Matches invoice numbers that end in /REGISTER/MM/YYYY. The register is upper-cased
        /// first, and the month is zero-padded, so for miesiac 3 the pattern contains "/03/".
        /// </summary>
        public DataSet WczytajFakturyRokMiesiacWgNumeru(DataSet ds, string rejestrRS, int rok, int miesiac)
        {
            string sql = "SELECT *\r\nFROM \"001FY_FAKTURY\" a\r\nwhere a.NR like '%/" + ZabezpieczTekst(rejestrRS.ToUpper()) + "/" + miesiac.ToString("00") + "/" + rok.ToString() + "'";
            this.baza.PolDajDS_DA(sql, NazwaTabeliFaktury, ds);
            return ds;
        }
        /// <summary>
        /// Selects by the year and month of the issue date. The register is not upper-cased and may
        /// appear anywhere in NR.
        /// </summary>
        public DataSet WczytajFakturyRokMiesiacWgDatyWystawienia(DataSet ds, string rejestrRS, int rok, int miesiac)
        {
            string sql = string.Format("SELECT *\r\nFROM \"{0}\" a\r\nwhere extract(year FROM A.DATAWYSTAWIENIA) = {1}\r\n    and extract(month from a.DATAWYSTAWIENIA) = {2}\r\n    and a.NR like '%{3}%'", NazwaTabeliFaktury, rok, miesiac, ZabezpieczTekst(rejestrRS));
            this.baza.PolDajDS_DA(sql, NazwaTabeliFaktury, ds);
            return ds;
        }

        //Linia poprzednio zastosowana do pobierania pozycji faktury, niezbyt udana. Przed wystawieniem FV należy uzupełnić wartości w UJECIE i PUNKT i w towarze
        public DataSet WczytajFakturyPozycjeRokMiesiacWgNumeru(DataSet ds, string rejestrRS, int rok, int miesiac)
        {
            // The LEFT OUTER JOINs keep lines that have no point, intake or price item; those
            // columns come back as null. The price item's id and trimmed short name are returned
            // under aliased column names.
            string sql = "SELECT b.*, c.UJECIEID, d.NRUJECIE, D.NAZWAUJECIE, t.FY_TOWARID AS \"ID_POZYCJI_CENNIKOWEJ\",\tTRIM(t.NAZWA_DRUK_SKROCONA) AS \"NAZWA_POZYCJI_CENNIKOWEJ\"\r\nFROM \"001FY_FAKTURY\" a\r\nINNER JOIN \"001FY_POZFAKTURY\" b\r\nON a.FAKTURYID = b.FAKTURYID\r\nLEFT OUTER JOIN \"001WD_PUNKT\" c\r\nON b.WD_PUNKTID = c.WD_PUNKTID\r\nLEFT OUTER JOIN \"001WD_UJECIE\" d\r\nON c.UJECIEID = d.UJECIEID\r\nLEFT OUTER JOIN \"001FY_TOWAR\" t\r\nON t.FY_TOWARID=b.POZWZORCEID\r\nwhere a.NR like '%/" + ZabezpieczTekst(rejestrRS.ToUpper()) + "/" + miesiac.ToString("00") + "/" + rok.ToString() + "'";
            this.baza.PolDajDS_DA(sql, NazwaTabeliFakturyPozycje, ds);
            return ds;
        }

        /// <summary>
        /// Same columns and joins as the number-based variant, but filtered by issue year and
        /// month, with the register matched anywhere in the number.
        /// </summary>
        public DataSet WczytajFakturyPozycjeRokMiesiacWgDatyWystawienia(DataSet ds, string rejestrRS, int rok, int miesiac)
        {
            string sql = string.Format("SELECT b.*, c.UJECIEID, d.NRUJECIE, D.NAZWAUJECIE, t.FY_TOWARID AS \"ID_POZYCJI_CENNIKOWEJ\",\tTRIM(t.NAZWA_DRUK_SKROCONA) AS \"NAZWA_POZYCJI_CENNIKOWEJ\"\r\nFROM \"{0}\" a\r\nINNER JOIN \"{1}\" b\r\nON a.FAKTURYID = b.FAKTURYID\r\nLEFT OUTER JOIN \"{2}\" c\r\nON b.WD_PUNKTID = c.WD_PUNKTID\r\nLEFT OUTER JOIN \"{3}\" d\r\nON c.UJECIEID = d.UJECIEID\r\nLEFT OUTER JOIN \"{4}\" t\r\nON t.FY_TOWARID=b.POZWZORCEID\r\nwhere extract(year FROM A.DATAWYSTAWIENIA) = {5}\r\n    and extract(month from a.DATAWYSTAWIENIA) = {6}\r\n    and a.NR like '%{7}%'", NazwaTabeliFaktury, NazwaTabeliFakturyPozycje, NazwaTabeliPunkty, NazwaTabeliUjecia, NazwaTabeliTowary, rok, miesiac, ZabezpieczTekst(rejestrRS));
            this.baza.PolDajDS_DA(sql, NazwaTabeliFakturyPozycje, ds);
            return ds;
        }

        public DataSet WczytajKTH(DataSet ds)
        {
            string sql = "SELECT a.IDKONTRAH, a.NAZWA_SKROT, a.NAZWA1, a.NAZWA2, a.ADRES1, a.ADRES2, a.NIP, a.KONTAKT, a.AKTYWNY, a.RABAT, a.TYP, a.BANK, a.FORMYPLATNOSCIID, a.BANKID, a.NR, a.SPEC, a.UWAGA1, a.UWAGA2, a.FK_TPKID, a.PESEL, a.UMOWA, a.EMAIL, a.SPLITPAYMENT, a.NAZWAODBIORCA1, a.NAZWAODBIORCA2, a.ADRESODBIORCA1, a.ADRESODBIORCA2, a.WYSYLKA_FAKTUR, a.KTHINFRA, a.JPK_RO, a.JPK_WEW, a.JPK_FP, a.JPK_GTU01, a.JPK_GTU02, a.JPK_GTU03, a.JPK_GTU04, a.JPK_GTU05, a.JPK_GTU06, a.JPK_GTU07, a.JPK_GTU08, a.JPK_GTU09, a.JPK_GTU10, a.JPK_GTU11, a.JPK_GTU12, a.JPK_GTU13, a.JPK_SW, a.JPK_EE, a.JPK_TP, a.JPK_TT_WNT, a.JPK_TT_D, a.JPK_MR_T, a.JPK_MR_UZ, a.JPK_I_42, a.JPK_I_63, a.JPK_B_SPV, a.JPK_B_SPV_DOSTAWA, a.JPK_MPV_PROWIZJA, a.JPK_DRUGI_PODATNIK, a.JPK_WNT_SRODEK_TR, a.JPK_ZAKUP_DOKUMENTZAKUPU, a.JPK_ZAKUP_MPP, a.JPK_ZAKUP_IMP\r\nFROM \"001FY_KONTRAH\" a";
            this.baza.PolDajDS_DA(sql, NazwaTabeliKontrahenci, ds);
            return ds;
        }

        public string[] DajWszystkieTabele()
        {
            // RDB$SYSTEM_FLAG of 0 or null excludes system tables, and RDB$RELATION_TYPE 0 keeps
            // only persistent tables, which leaves out views and temporary tables.
            string sql = "SELECT a.RDB$RELATION_NAME\r\nFROM RDB$RELATIONS a\r\nWHERE COALESCE(RDB$SYSTEM_FLAG, 0) = 0 AND RDB$RELATION_TYPE = 0";
            var wynik = new List<string>();
            using (var r = this.baza.PolDajDataReader(sql))
            {
                while (r.Read())
                {
                    wynik.Add(r.GetString(0));
                }
            }
            return wynik.ToArray();
        }

        public DataTable DajZawartoscTabeli(string nazwaTabeli)
        {
            // The name is double-quoted, so it is matched exactly as stored, including case. Any
            // embedded double quote is doubled so it stays inside the identifier.
            string sql = "SELECT *\r\nFROM \"" + (nazwaTabeli == null ? nazwaTabeli : nazwaTabeli.Replace("\"", "\"\"")) + "\"";
            return this.baza.PolDajDT_DA(sql);
        }

        /// <summary>
        /// Counts cash entries from day 01 up to the last day of the given month. That day comes
        /// from stepping to the first of the next month and back one day; for miesiac 4 it gives
        /// 30.
        /// </summary>
        public int DajLiczbeKasaPoz(int rok, int miesiac)
        {
            string sql = "SELECT count(*) from \"001FY_KASAPOZ\" a where a.DATA >= '{0}-{1}-01' AND a.DATA <= '{2}-{3}-{4}'";
            sql = string.Format(sql, rok, miesiac.ToString("00"), rok, miesiac.ToString("00"), new DateTime(rok, miesiac, 1).AddMonths(1).AddDays(-1).Day.ToString("00"));
            var dt = baza.PolDajDT_DA(sql);
            // Returns 0 when the query gives no row or a null value.
            if (dt.Rows.Count > 0 && !dt.Rows[0].IsNull(0))
                return int.Parse(dt.Rows[0][0].ToString());
            return 0;
        }

        public long DajOstatniKasaPozID()
        {
            // On an empty table MAX returns null, so the method returns 0.
            string sql = "select MAX(a.FY_KASAPOZID) FROM \"001FY_KASAPOZ\" a";
            var dt = baza.PolDajDT_DA(sql);
            if (dt.Rows.Count > 0 && !dt.Rows[0].IsNull(0))
                return long.Parse(dt.Rows[0][0].ToString());
            return 0;
        }

        /// <summary>
        /// Returns null when no settlement rows exist for the invoice. This lets callers tell "no
        /// payments" apart from a sum of 0.
        /// </summary>
        internal decimal? DajSumeWplatFaktury(long idFaktury)
        {
            string sql = "select SUM(a.KWOTAZAP)\r\nfrom \"001FK_ROZRACH\" a \r\nwhere a.FAKTURAID = " + idFaktury.ToString();
            decimal? wynik = null;
            using (var rs = baza.PolDajDataReader(sql))
            {
                if (rs.Read())
                {
                    if (!rs.IsDBNull(0))
                    {
                        wynik = rs.GetDecimal(0);
                    }
                }
            }
            return wynik;
        }

        internal void ZmienWartoscZaplaconoFaktury(long idFaktury, decimal sumaWplat)
        {
            // InvariantCulture writes the decimal with a dot, for example 12.50, not the comma a
            // Polish culture would produce, which SQL would not read as one number.
            string sql = string.Format("update \"001FY_FAKTURY\" set WARTOSCZAPLACONO = {0} where FAKTURYID = {1}", sumaWplat.ToString(System.Globalization.CultureInfo.InvariantCulture), idFaktury);
            baza.PolBezW(sql);
        }

        public void UruchomSQL(string sql)
        {
            baza.PolBezW(sql);
        }
    }
}
