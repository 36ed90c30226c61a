/*
 * Maps rows of FAFaktPozDodInfo to objects with public fields. Each row is keyed like FAFaktPoz by
 * register, number, sales year, sales month and Lp. The five Zal fields form a second key of the
 * same shape, stored as plain values without checking that they point to an existing row. Static
 * handles shared by all instances must be set with SetBaza and SetUprawnienia before DajObiekt,
 * Dopisz or Modyfikuj. Reads go through DataRow2FAFaktPozDodInfo, and writes take Oper from the
 * login and DataCzas from the server clock.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Faktura
{
    /// <summary>
    /// Dodatkowe informacje pozycji faktury: KluczInfo wiąże pozycję z jej źródłem, pola *Zal z pozycją faktury zaliczkowej.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FAFaktPozDodInfo
    {
        /// <summary>
        /// Together with the next four fields this forms the key used by DajObiekt and by the where
        /// clause of Modyfikuj.
        /// </summary>
        public string rejestrFaktur;
        public System.Nullable<System.Int32> nrFaktury;
        public System.Nullable<System.Int32> rokSprzedazy;
        public System.Nullable<System.Int32> miesiacSprzedazy;
        public System.Nullable<System.Int32> lp;
        public string kluczInfo;
        public System.Nullable<System.Boolean> rozliczonaZaliczka;
        /// <summary>
        /// First of five fields shaped like the key above. A null in any of them is stored as
        /// DBNull with size 1.
        /// </summary>
        public string rejestrFakturZal;
        public System.Nullable<System.Int32> nrFakturyZal;
        public System.Nullable<System.Int32> rokSprzedazyZal;
        public System.Nullable<System.Int32> miesiacSprzedazyZal;
        public System.Nullable<System.Int32> lpZal;
        /// <summary>
        /// Ignored on write: Dopisz and Modyfikuj store upr.Login and GetDate() instead of this
        /// field and dataCzas.
        /// </summary>
        public string oper;
        public System.Nullable<System.DateTime> dataCzas;
        /// <summary>
        /// Shared by every instance and null until SetBaza is called; queries and writes throw
        /// NullReferenceException before that.
        /// </summary>
        static DostepBd baza;
        /// <summary>
        /// Only Login is read, including its Length, so Login must be non-null before any write.
        /// </summary>
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

        /// <summary>
        /// Sends the five key values as triples: strings as AnsiString with their length, ints as
        /// Int32 with 4, and null as DBNull with size 1. A null key matches no row under standard
        /// SQL null rules, so the result is null, as it is when nothing matches.
        /// </summary>
        public static FAFaktPozDodInfo DajObiekt(string rejestrFaktur, System.Nullable<System.Int32> nrFaktury, System.Nullable<System.Int32> rokSprzedazy, System.Nullable<System.Int32> miesiacSprzedazy, System.Nullable<System.Int32> lp)
        {
            DataTable dt = baza.PolDajDT_DA("select RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, Lp, KluczInfo, RozliczonaZaliczka, RejestrFakturZal, NrFakturyZal, RokSprzedazyZal, MiesiacSprzedazyZal, LpZal, Oper, DataCzas from FAFaktPozDodInfo where RejestrFaktur=@0 AND NrFaktury=@1 AND RokSprzedazy=@2 AND MiesiacSprzedazy=@3 AND Lp=@4", rejestrFaktur==null?(object)DBNull.Value:(object)rejestrFaktur, DbType.AnsiString, rejestrFaktur==null?1:rejestrFaktur.Length, nrFaktury==null?(object)DBNull.Value:(object)nrFaktury, DbType.Int32, nrFaktury==null?1:4, rokSprzedazy==null?(object)DBNull.Value:(object)rokSprzedazy, DbType.Int32, rokSprzedazy==null?1:4, miesiacSprzedazy==null?(object)DBNull.Value:(object)miesiacSprzedazy, DbType.Int32, miesiacSprzedazy==null?1:4, lp==null?(object)DBNull.Value:(object)lp, DbType.Int32, lp==null?1:4);
            FAFaktPozDodInfo rec = null;
            // Only the first matching row is converted; if conversion fails as a whole, null is
            // returned.
            if (dt.Rows.Count > 0) rec = DataRow2FAFaktPozDodInfo(dt.Rows[0]);
            return rec;
        }

        public bool Dopisz()
        {
            // Thirteen triples fill @0 to @12 in column order, the last being upr.Login for Oper,
            // while DataCzas takes GetDate(). For example, kluczInfo "K1" goes as AnsiString with
            // size 2, and rozliczonaZaliczka always goes with size 1.
            baza.PolBezW("insert into FAFaktPozDodInfo(RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, Lp, KluczInfo, RozliczonaZaliczka, RejestrFakturZal, NrFakturyZal, RokSprzedazyZal, MiesiacSprzedazyZal, LpZal, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, GetDate())"
                , rejestrFaktur==null?(object)DBNull.Value:(object)rejestrFaktur, DbType.AnsiString, rejestrFaktur==null?1:rejestrFaktur.Length
                , nrFaktury==null?(object)DBNull.Value:(object)nrFaktury, DbType.Int32, nrFaktury==null?1:4
                , rokSprzedazy==null?(object)DBNull.Value:(object)rokSprzedazy, DbType.Int32, rokSprzedazy==null?1:4
                , miesiacSprzedazy==null?(object)DBNull.Value:(object)miesiacSprzedazy, DbType.Int32, miesiacSprzedazy==null?1:4
                , lp==null?(object)DBNull.Value:(object)lp, DbType.Int32, lp==null?1:4
                , kluczInfo==null?(object)DBNull.Value:(object)kluczInfo, DbType.AnsiString, kluczInfo==null?1:kluczInfo.Length
                , rozliczonaZaliczka==null?(object)DBNull.Value:(object)rozliczonaZaliczka, DbType.Boolean, 1
                , rejestrFakturZal==null?(object)DBNull.Value:(object)rejestrFakturZal, DbType.AnsiString, rejestrFakturZal==null?1:rejestrFakturZal.Length
                , nrFakturyZal==null?(object)DBNull.Value:(object)nrFakturyZal, DbType.Int32, nrFakturyZal==null?1:4
                , rokSprzedazyZal==null?(object)DBNull.Value:(object)rokSprzedazyZal, DbType.Int32, rokSprzedazyZal==null?1:4
                , miesiacSprzedazyZal==null?(object)DBNull.Value:(object)miesiacSprzedazyZal, DbType.Int32, miesiacSprzedazyZal==null?1:4
                , lpZal==null?(object)DBNull.Value:(object)lpZal, DbType.Int32, lpZal==null?1:4
                , upr.Login, DbType.AnsiString, upr.Login.Length
            );
            // Returns true whenever PolBezW returns normally, without a row count.
            return true;
        }

        public bool Modyfikuj()
        {
            // Writes @0 to @12, then repeats the current key as @13 to @17 for the where clause.
            // Because the key columns are set to the same values they are matched on, changing a
            // key field makes the update target another row, or none, rather than move this one. A
            // missing row still gives true.
            baza.PolBezW("update FAFaktPozDodInfo set RejestrFaktur=@0, NrFaktury=@1, RokSprzedazy=@2, MiesiacSprzedazy=@3, Lp=@4, KluczInfo=@5, RozliczonaZaliczka=@6, RejestrFakturZal=@7, NrFakturyZal=@8, RokSprzedazyZal=@9, MiesiacSprzedazyZal=@10, LpZal=@11, Oper=@12, DataCzas=GetDate() where RejestrFaktur=@13 and NrFaktury=@14 and RokSprzedazy=@15 and MiesiacSprzedazy=@16 and Lp=@17"
                , rejestrFaktur==null?(object)DBNull.Value:(object)rejestrFaktur, DbType.AnsiString, rejestrFaktur==null?1:rejestrFaktur.Length
                , nrFaktury==null?(object)DBNull.Value:(object)nrFaktury, DbType.Int32, nrFaktury==null?1:4
                , rokSprzedazy==null?(object)DBNull.Value:(object)rokSprzedazy, DbType.Int32, rokSprzedazy==null?1:4
                , miesiacSprzedazy==null?(object)DBNull.Value:(object)miesiacSprzedazy, DbType.Int32, miesiacSprzedazy==null?1:4
                , lp==null?(object)DBNull.Value:(object)lp, DbType.Int32, lp==null?1:4
                , kluczInfo==null?(object)DBNull.Value:(object)kluczInfo, DbType.AnsiString, kluczInfo==null?1:kluczInfo.Length
                , rozliczonaZaliczka==null?(object)DBNull.Value:(object)rozliczonaZaliczka, DbType.Boolean, 1
                , rejestrFakturZal==null?(object)DBNull.Value:(object)rejestrFakturZal, DbType.AnsiString, rejestrFakturZal==null?1:rejestrFakturZal.Length
                , nrFakturyZal==null?(object)DBNull.Value:(object)nrFakturyZal, DbType.Int32, nrFakturyZal==null?1:4
                , rokSprzedazyZal==null?(object)DBNull.Value:(object)rokSprzedazyZal, DbType.Int32, rokSprzedazyZal==null?1:4
                , miesiacSprzedazyZal==null?(object)DBNull.Value:(object)miesiacSprzedazyZal, DbType.Int32, miesiacSprzedazyZal==null?1:4
                , lpZal==null?(object)DBNull.Value:(object)lpZal, DbType.Int32, lpZal==null?1:4
                , upr.Login, DbType.AnsiString, upr.Login.Length
                , rejestrFaktur==null?(object)DBNull.Value:(object)rejestrFaktur, DbType.AnsiString, rejestrFaktur==null?1:rejestrFaktur.Length
                , nrFaktury==null?(object)DBNull.Value:(object)nrFaktury, DbType.Int32, nrFaktury==null?1:4
                , rokSprzedazy==null?(object)DBNull.Value:(object)rokSprzedazy, DbType.Int32, rokSprzedazy==null?1:4
                , miesiacSprzedazy==null?(object)DBNull.Value:(object)miesiacSprzedazy, DbType.Int32, miesiacSprzedazy==null?1:4
                , lp==null?(object)DBNull.Value:(object)lp, DbType.Int32, lp==null?1:4
            );
            return true;
        }

        /// <summary>
        /// Reads each column in its own try block, so a missing column or a failed parse leaves
        /// only that field null. For example, RozliczonaZaliczka must come back as a boolean, since
        /// bool.Parse rejects "1". DataCzas loses its fraction of a second through the default
        /// DateTime string.
        /// </summary>
        public static FAFaktPozDodInfo DataRow2FAFaktPozDodInfo(DataRow dr)
        {
            try
            {
                FAFaktPozDodInfo rec = new FAFaktPozDodInfo();
                try { rec.rejestrFaktur = dr.IsNull("RejestrFaktur") ? null : dr["RejestrFaktur"].ToString(); } catch { }
                try { rec.nrFaktury = dr.IsNull("NrFaktury") ? null : (System.Nullable<System.Int32>)int.Parse(dr["NrFaktury"].ToString()); } catch { }
                try { rec.rokSprzedazy = dr.IsNull("RokSprzedazy") ? null : (System.Nullable<System.Int32>)int.Parse(dr["RokSprzedazy"].ToString()); } catch { }
                try { rec.miesiacSprzedazy = dr.IsNull("MiesiacSprzedazy") ? null : (System.Nullable<System.Int32>)int.Parse(dr["MiesiacSprzedazy"].ToString()); } catch { }
                try { rec.lp = dr.IsNull("Lp") ? null : (System.Nullable<System.Int32>)int.Parse(dr["Lp"].ToString()); } catch { }
                try { rec.kluczInfo = dr.IsNull("KluczInfo") ? null : dr["KluczInfo"].ToString(); } catch { }
                try { rec.rozliczonaZaliczka = dr.IsNull("RozliczonaZaliczka") ? null : (System.Nullable<System.Boolean>)bool.Parse(dr["RozliczonaZaliczka"].ToString()); } catch { }
                try { rec.rejestrFakturZal = dr.IsNull("RejestrFakturZal") ? null : dr["RejestrFakturZal"].ToString(); } catch { }
                try { rec.nrFakturyZal = dr.IsNull("NrFakturyZal") ? null : (System.Nullable<System.Int32>)int.Parse(dr["NrFakturyZal"].ToString()); } catch { }
                try { rec.rokSprzedazyZal = dr.IsNull("RokSprzedazyZal") ? null : (System.Nullable<System.Int32>)int.Parse(dr["RokSprzedazyZal"].ToString()); } catch { }
                try { rec.miesiacSprzedazyZal = dr.IsNull("MiesiacSprzedazyZal") ? null : (System.Nullable<System.Int32>)int.Parse(dr["MiesiacSprzedazyZal"].ToString()); } catch { }
                try { rec.lpZal = dr.IsNull("LpZal") ? null : (System.Nullable<System.Int32>)int.Parse(dr["LpZal"].ToString()); } catch { }
                try { rec.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); } catch { }
                try { rec.dataCzas = dr.IsNull("DataCzas") ? null : (System.Nullable<System.DateTime>)DateTime.Parse(dr["DataCzas"].ToString()); } catch { }
                return rec;
            }
            catch { return null; }
        }
    }
}
