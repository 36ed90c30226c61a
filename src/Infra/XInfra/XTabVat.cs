/*
 * Looks up one VAT rate by table number SyTabVat and code SyVat in XTabVat through the static baza
 * set by SetBaza. It maps the first row into an XTabVat that holds the percentage ProcVat and the
 * position PozVat.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Stawka VAT z tabeli stawek SyTabVat; PozVat to jej pozycja w tabeli.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class XTabVat
    {
        public System.Nullable<System.Int32> syTabVat;
        public string syVat;
        public System.Nullable<System.Decimal> procVat;
        public System.Nullable<System.Int32> pozVat;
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

        public static XTabVat DajObiekt(System.Nullable<System.Int32> syTabVat, string syVat)
        {
            // Two triples bind @0 and @1. syVat is AnsiString with Size equal to its length, e.g.
            // 3 for a three-character code, while the 4 given for the int is ignored by DostepBd.
            // When several rows match, only dt.Rows[0] is mapped, in whatever order the server
            // returns them.
            DataTable dt = baza.PolDajDT_DA("select SyTabVat, SyVat, ProcVat, PozVat from XTabVat where SyTabVat=@0 AND SyVat=@1", syTabVat==null?(object)DBNull.Value:(object)syTabVat, DbType.Int32, syTabVat==null?1:4, syVat==null?(object)DBNull.Value:(object)syVat, DbType.AnsiString, syVat==null?1:syVat.Length);
            XTabVat rec = null;
            if (dt.Rows.Count > 0) rec = DataRow2XTabVat(dt.Rows[0]);
            return rec;
        }

        public static XTabVat DataRow2XTabVat(DataRow dr)
        {
            try
            {
                XTabVat rec = new XTabVat();
                try { rec.syTabVat = dr.IsNull("SyTabVat") ? null : (System.Nullable<System.Int32>)int.Parse(dr["SyTabVat"].ToString()); } catch { }
                try { rec.syVat = dr.IsNull("SyVat") ? null : dr["SyVat"].ToString(); } catch { }
                // ProcVat passes through ToString and Decimal.Parse in the same culture;
                // unparsable text leaves procVat null.
                try { rec.procVat = dr.IsNull("ProcVat") ? null : (System.Nullable<System.Decimal>)Decimal.Parse(dr["ProcVat"].ToString()); } catch { }
                try { rec.pozVat = dr.IsNull("PozVat") ? null : (System.Nullable<System.Int32>)int.Parse(dr["PozVat"].ToString()); } catch { }
                return rec;
            }
            catch { return null; }
        }
    }
}
