/*
 * Maps one row of the FAFaktNagDodInfo table to an object with one public field per column; a row
 * is keyed by invoice register, invoice number, sales year and sales month. The static database
 * and permissions handles are shared by every instance. They must be set through SetBaza and
 * SetUprawnienia before DajObiekt or Dopisz runs, because both methods dereference them. DajObiekt
 * runs a keyed select and hands the first row to DataRow2FAFaktNagDodInfo, while Dopisz inserts
 * the current field values. Every value reaches the database layer as a triple of value, DbType
 * and size, with null sent as DBNull.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Faktura
{
    /// <summary>
    /// Dodatkowe informacje nagłówka faktury; CzynszKlucz i CzynszAdres wiążą fakturę z dokumentem źródłowym.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FAFaktNagDodInfo
    {
        public string rejestrFaktur;
        public System.Nullable<System.Int32> nrFaktury;
        public System.Nullable<System.Int32> rokSprzedazy;
        public System.Nullable<System.Int32> miesiacSprzedazy;
        public System.Nullable<System.Boolean> rozliczonaZaliczka;
        public string sporzadzil;
        public string sprzedawca;
        public string odebral;
        public string nrZamowienia;
        public string uwagi;
        public System.Nullable<System.Decimal> kwotaZaliczki;
        public System.Nullable<System.DateTime> dataZaliczki;
        public string czynszKlucz;
        public string czynszAdres;
        public string czynszOpis;
        /// <summary>
        /// Filled only by the full constructor or when a row is read. Dopisz ignores this field and
        /// dataCzas, writing upr.Login and the server's GetDate() instead.
        /// </summary>
        public string oper;
        public System.Nullable<System.DateTime> dataCzas;
        /// <summary>
        /// Shared by all instances and null until SetBaza is called; until then DajObiekt and
        /// Dopisz throw NullReferenceException.
        /// </summary>
        static DostepBd baza;
        /// <summary>
        /// Only its Login is read, by Dopisz, which also takes Login.Length, so Login must be
        /// non-null whenever a record is inserted.
        /// </summary>
        static Uprawnienia upr;

        /// <summary>
        /// Replaces the handle for every later call on any instance; nothing in this class resets
        /// it.
        /// </summary>
        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

        /// <summary>
        /// Copies all seventeen values as given, with no checks. A record built this way can go
        /// straight to Dopisz, which still overrides oper and dataCzas with the login and the
        /// server time.
        /// </summary>
        public FAFaktNagDodInfo(
                    string rejestrFaktur,
                    System.Nullable<System.Int32> nrFaktury,
                    System.Nullable<System.Int32> rokSprzedazy,
                    System.Nullable<System.Int32> miesiacSprzedazy,
                    System.Nullable<System.Boolean> rozliczonaZaliczka,
                    string sporzadzil,
                    string sprzedawca,
                    string odebral,
                    string nrZamowienia,
                    string uwagi,
                    System.Nullable<System.Decimal> kwotaZaliczki,
                    System.Nullable<System.DateTime> dataZaliczki,
                    string czynszKlucz,
                    string czynszAdres,
                    string czynszOpis,
                    string oper,
                    System.Nullable<System.DateTime> dataCzas
                )
        {
            this.rejestrFaktur = rejestrFaktur;
            this.nrFaktury = nrFaktury;
            this.rokSprzedazy = rokSprzedazy;
            this.miesiacSprzedazy = miesiacSprzedazy;
            this.rozliczonaZaliczka = rozliczonaZaliczka;
            this.sporzadzil = sporzadzil;
            this.sprzedawca = sprzedawca;
            this.odebral = odebral;
            this.nrZamowienia = nrZamowienia;
            this.uwagi = uwagi;
            this.kwotaZaliczki = kwotaZaliczki;
            this.dataZaliczki = dataZaliczki;
            this.czynszKlucz = czynszKlucz;
            this.czynszAdres = czynszAdres;
            this.czynszOpis = czynszOpis;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Leaves every field null; DataRow2FAFaktNagDodInfo starts from this state and fills only
        /// the columns it manages to read.
        /// </summary>
        public FAFaktNagDodInfo()
        {
        }

        /// <summary>
        /// Returns null when no row matches. Each key goes in as a triple: a string as AnsiString
        /// sized by its own length, an int as Int32 with size 4, and a null key as DBNull with size
        /// 1. Under standard SQL null comparison a column never equals NULL, so any null key gives
        /// no row and a null result.
        /// </summary>
        public static FAFaktNagDodInfo DajObiekt(string rejestrFaktur, System.Nullable<System.Int32> nrFaktury, System.Nullable<System.Int32> rokSprzedazy, System.Nullable<System.Int32> miesiacSprzedazy)
        {
            DataTable dt = baza.PolDajDT_DA("select RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, RozliczonaZaliczka, Sporzadzil, Sprzedawca, Odebral, NrZamowienia, Uwagi, KwotaZaliczki, DataZaliczki, CzynszKlucz, CzynszAdres, CzynszOpis, Oper, DataCzas from FAFaktNagDodInfo where RejestrFaktur=@0 AND NrFaktury=@1 AND RokSprzedazy=@2 AND MiesiacSprzedazy=@3", rejestrFaktur==null?(object)DBNull.Value:(object)rejestrFaktur, DbType.AnsiString, rejestrFaktur==null?1:rejestrFaktur.Length, nrFaktury==null?(object)DBNull.Value:(object)nrFaktury, DbType.Int32, nrFaktury==null?1:4, rokSprzedazy==null?(object)DBNull.Value:(object)rokSprzedazy, DbType.Int32, rokSprzedazy==null?1:4, miesiacSprzedazy==null?(object)DBNull.Value:(object)miesiacSprzedazy, DbType.Int32, miesiacSprzedazy==null?1:4);
            FAFaktNagDodInfo rec = null;
            // If the key matches several rows, only the first is converted; a failure inside the
            // conversion also yields null.
            if (dt.Rows.Count > 0) rec = DataRow2FAFaktNagDodInfo(dt.Rows[0]);
            return rec;
        }

        public bool Dopisz()
        {
            // Sixteen triples fill @0 to @15 in column order, the last being upr.Login for Oper;
            // DataCzas takes GetDate() instead of a parameter. For example, sporzadzil "AB" is
            // sent as AnsiString with size 2. Booleans are sent with size 1, a non-null
            // dataZaliczki with size 4, and kwotaZaliczki is wrapped in Paczka with 14 and 2 and
            // sent with size 5.
            baza.PolBezW("insert into FAFaktNagDodInfo(RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, RozliczonaZaliczka, Sporzadzil, Sprzedawca, Odebral, NrZamowienia, Uwagi, KwotaZaliczki, DataZaliczki, CzynszKlucz, CzynszAdres, CzynszOpis, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, GetDate())"
                , rejestrFaktur==null?(object)DBNull.Value:(object)rejestrFaktur, DbType.AnsiString, rejestrFaktur==null?1:rejestrFaktur.Length
                , nrFaktury==null?(object)DBNull.Value:(object)nrFaktury, DbType.Int32, nrFaktury==null?1:4
                , rokSprzedazy==null?(object)DBNull.Value:(object)rokSprzedazy, DbType.Int32, rokSprzedazy==null?1:4
                , miesiacSprzedazy==null?(object)DBNull.Value:(object)miesiacSprzedazy, DbType.Int32, miesiacSprzedazy==null?1:4
                , rozliczonaZaliczka==null?(object)DBNull.Value:(object)rozliczonaZaliczka, DbType.Boolean, 1
                , sporzadzil==null?(object)DBNull.Value:(object)sporzadzil, DbType.AnsiString, sporzadzil==null?1:sporzadzil.Length
                , sprzedawca==null?(object)DBNull.Value:(object)sprzedawca, DbType.AnsiString, sprzedawca==null?1:sprzedawca.Length
                , odebral==null?(object)DBNull.Value:(object)odebral, DbType.AnsiString, odebral==null?1:odebral.Length
                , nrZamowienia==null?(object)DBNull.Value:(object)nrZamowienia, DbType.AnsiString, nrZamowienia==null?1:nrZamowienia.Length
                , uwagi==null?(object)DBNull.Value:(object)uwagi, DbType.AnsiString, uwagi==null?1:uwagi.Length
                , new Paczka(kwotaZaliczki==null?(object)DBNull.Value:(object)kwotaZaliczki, 14, 2), DbType.Decimal, 5
                , dataZaliczki==null?(object)DBNull.Value:(object)dataZaliczki, DbType.DateTime, dataZaliczki==null?1:4
                , czynszKlucz==null?(object)DBNull.Value:(object)czynszKlucz, DbType.AnsiString, czynszKlucz==null?1:czynszKlucz.Length
                , czynszAdres==null?(object)DBNull.Value:(object)czynszAdres, DbType.AnsiString, czynszAdres==null?1:czynszAdres.Length
                , czynszOpis==null?(object)DBNull.Value:(object)czynszOpis, DbType.AnsiString, czynszOpis==null?1:czynszOpis.Length
                , upr.Login, DbType.AnsiString, upr.Login.Length
            );
            // Returns true whenever PolBezW returns normally; the result carries no row count and
            // does not confirm that a row was added.
            return true;
        }

        /// <summary>
        /// Converts each column in its own try block, so a missing column or an unparsable value
        /// leaves only that field null while the rest are still read. Numbers, booleans and dates
        /// go through ToString and then Parse. For example, a RozliczonaZaliczka read as a boolean
        /// true becomes "True" and parses back. The same column read as the integer 1 becomes "1",
        /// fails bool.Parse and leaves the field null.
        /// </summary>
        public static FAFaktNagDodInfo DataRow2FAFaktNagDodInfo(DataRow dr)
        {
            try
            {
                FAFaktNagDodInfo rec = new FAFaktNagDodInfo();
                try { rec.rejestrFaktur = dr.IsNull("RejestrFaktur") ? null : dr["RejestrFaktur"].ToString(); } catch { }
                try { rec.nrFaktury = dr.IsNull("NrFaktury") ? null : (System.Nullable<System.Int32>)int.Parse(dr["NrFaktury"].ToString()); } catch { }
                try { rec.rokSprzedazy = dr.IsNull("RokSprzedazy") ? null : (System.Nullable<System.Int32>)int.Parse(dr["RokSprzedazy"].ToString()); } catch { }
                try { rec.miesiacSprzedazy = dr.IsNull("MiesiacSprzedazy") ? null : (System.Nullable<System.Int32>)int.Parse(dr["MiesiacSprzedazy"].ToString()); } catch { }
                try { rec.rozliczonaZaliczka = dr.IsNull("RozliczonaZaliczka") ? null : (System.Nullable<System.Boolean>)bool.Parse(dr["RozliczonaZaliczka"].ToString()); } catch { }
                try { rec.sporzadzil = dr.IsNull("Sporzadzil") ? null : dr["Sporzadzil"].ToString(); } catch { }
                try { rec.sprzedawca = dr.IsNull("Sprzedawca") ? null : dr["Sprzedawca"].ToString(); } catch { }
                try { rec.odebral = dr.IsNull("Odebral") ? null : dr["Odebral"].ToString(); } catch { }
                try { rec.nrZamowienia = dr.IsNull("NrZamowienia") ? null : dr["NrZamowienia"].ToString(); } catch { }
                try { rec.uwagi = dr.IsNull("Uwagi") ? null : dr["Uwagi"].ToString(); } catch { }
                try { rec.kwotaZaliczki = dr.IsNull("KwotaZaliczki") ? null : (System.Nullable<System.Decimal>)Decimal.Parse(dr["KwotaZaliczki"].ToString()); } catch { }
                try { rec.dataZaliczki = dr.IsNull("DataZaliczki") ? null : (System.Nullable<System.DateTime>)DateTime.Parse(dr["DataZaliczki"].ToString()); } catch { }
                try { rec.czynszKlucz = dr.IsNull("CzynszKlucz") ? null : dr["CzynszKlucz"].ToString(); } catch { }
                try { rec.czynszAdres = dr.IsNull("CzynszAdres") ? null : dr["CzynszAdres"].ToString(); } catch { }
                try { rec.czynszOpis = dr.IsNull("CzynszOpis") ? null : dr["CzynszOpis"].ToString(); } catch { }
                try { rec.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); } catch { }
                try { rec.dataCzas = dr.IsNull("DataCzas") ? null : (System.Nullable<System.DateTime>)DateTime.Parse(dr["DataCzas"].ToString()); } catch { }
                return rec;
            }
            catch { return null; }
        }
    }
}
