/*
 * Holds one payment row of table FKRSAquaZaplaty, lists the payments not yet passed on, and writes
 * a payment back. DajZaplatyNieprzekazane fills a DataSet through the static baza,
 * DataRow2FKRSAquaZaplaty turns a row into an object, and Modyfikuj writes every field back by
 * IdZaplaty. SetBaza must be called before any database method, since baza is shared by the whole
 * class and starts as null.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>
    /// Zapłata do przekazania do systemu rozliczeń; Oper zapisuje się z pola oper.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FKRSAquaZaplaty
    {
        public System.Nullable<System.Int32> idZaplaty;
        public System.Nullable<System.Int64> idKth;
        public string sySlowERP;
        public string syKthERP;
        public System.Nullable<System.DateTime> dataZap;
        public string idFaktury;
        public System.Nullable<System.Decimal> kwotaZap;
        public string opis;
        public System.Nullable<System.Boolean> przekazano;
        public string oper;
        /// <summary>
        /// Read back from the table, but Modyfikuj does not send it and lets the server set
        /// DataCzas with GetDate().
        /// </summary>
        public System.Nullable<System.DateTime> dataCzas;
        static DostepBd baza;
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
        /// Dopisuje do tabeli "FKRSAquaZaplaty" w ds zapłaty jeszcze nieprzekazane, w kolejności ich zapisu.
        /// </summary>
        public static DataSet DajZaplatyNieprzekazane(DataSet ds)
        {
            // Fill appends to an existing FKRSAquaZaplaty table in ds or creates it. Its column
            // names match those DataRow2FKRSAquaZaplaty reads. The connection opens and closes
            // around the call unless one is already open.
            baza.PolDajDS_DA("select IdZaplaty, IdKth, SySlowERP, SyKthERP, DataZap, IdFaktury, KwotaZap, Opis, Przekazano, Oper, DataCzas from FKRSAquaZaplaty where Przekazano=0 order by IdZaplaty", "FKRSAquaZaplaty", ds);
            return ds;
        }

        public bool Modyfikuj()
        {
            // Eleven triples bind @0..@10. idZaplaty is sent twice, so the value written equals
            // the key in the WHERE clause and the key never changes. The amount goes as a Paczka,
            // so precision 14 and scale 2 describe the parameter and the 5 is ignored.
            baza.PolBezW("update FKRSAquaZaplaty set IdZaplaty=@0, IdKth=@1, SySlowERP=@2, SyKthERP=@3, DataZap=@4, IdFaktury=@5, KwotaZap=@6, Opis=@7, Przekazano=@8, Oper=@9, DataCzas=GetDate() where IdZaplaty=@10"
                , idZaplaty==null?(object)DBNull.Value:(object)idZaplaty, DbType.Int32, idZaplaty==null?1:4
                , idKth==null?(object)DBNull.Value:(object)idKth, DbType.Int64, idKth==null?1:8
                , sySlowERP==null?(object)DBNull.Value:(object)sySlowERP, DbType.AnsiString, sySlowERP==null?1:sySlowERP.Length
                , syKthERP==null?(object)DBNull.Value:(object)syKthERP, DbType.AnsiString, syKthERP==null?1:syKthERP.Length
                , dataZap==null?(object)DBNull.Value:(object)dataZap, DbType.DateTime, dataZap==null?1:4
                , idFaktury==null?(object)DBNull.Value:(object)idFaktury, DbType.AnsiString, idFaktury==null?1:idFaktury.Length
                , new Paczka(kwotaZap==null?(object)DBNull.Value:(object)kwotaZap, 14, 2), DbType.Decimal, 5
                , opis==null?(object)DBNull.Value:(object)opis, DbType.AnsiString, opis==null?1:opis.Length
                , przekazano==null?(object)DBNull.Value:(object)przekazano, DbType.Boolean, 1
                , oper==null?(object)DBNull.Value:(object)oper, DbType.AnsiString, oper==null?1:oper.Length
                , idZaplaty==null?(object)DBNull.Value:(object)idZaplaty, DbType.Int32, idZaplaty==null?1:4
            );
            // Returns true whatever number of rows was updated, including none; database errors
            // propagate as exceptions.
            return true;
        }

        public static FKRSAquaZaplaty DataRow2FKRSAquaZaplaty(DataRow dr)
        {
            try
            {
                FKRSAquaZaplaty rec = new FKRSAquaZaplaty();
                // Each field has its own try, so a missing column or a failed parse leaves only
                // that field null; e.g. an IdZaplaty above int.MaxValue throws OverflowException
                // and idZaplaty stays null.
                try { rec.idZaplaty = dr.IsNull("IdZaplaty") ? null : (System.Nullable<System.Int32>)int.Parse(dr["IdZaplaty"].ToString()); } catch { }
                try { rec.idKth = dr.IsNull("IdKth") ? null : (System.Nullable<System.Int64>)long.Parse(dr["IdKth"].ToString()); } catch { }
                try { rec.sySlowERP = dr.IsNull("SySlowERP") ? null : dr["SySlowERP"].ToString(); } catch { }
                try { rec.syKthERP = dr.IsNull("SyKthERP") ? null : dr["SyKthERP"].ToString(); } catch { }
                try { rec.dataZap = dr.IsNull("DataZap") ? null : (System.Nullable<System.DateTime>)DateTime.Parse(dr["DataZap"].ToString()); } catch { }
                try { rec.idFaktury = dr.IsNull("IdFaktury") ? null : dr["IdFaktury"].ToString(); } catch { }
                try { rec.kwotaZap = dr.IsNull("KwotaZap") ? null : (System.Nullable<System.Decimal>)Decimal.Parse(dr["KwotaZap"].ToString()); } catch { }
                try { rec.opis = dr.IsNull("Opis") ? null : dr["Opis"].ToString(); } catch { }
                // bool.Parse accepts text such as True or False, which a Boolean column yields
                // through ToString; a column returned as a number such as 0 fails and leaves
                // przekazano null.
                try { rec.przekazano = dr.IsNull("Przekazano") ? null : (System.Nullable<System.Boolean>)bool.Parse(dr["Przekazano"].ToString()); } catch { }
                try { rec.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); } catch { }
                try { rec.dataCzas = dr.IsNull("DataCzas") ? null : (System.Nullable<System.DateTime>)DateTime.Parse(dr["DataCzas"].ToString()); } catch { }
                return rec;
            }
            catch { return null; }
        }
    }
}
