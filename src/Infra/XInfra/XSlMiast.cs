/*
 * Reads one place by IdMiasta from XSlMiast through the static baza, which SetBaza must set first,
 * and maps the first returned row into an XSlMiast object.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Miejscowość ze słownika miejscowości.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class XSlMiast
    {
        public System.Nullable<System.Int32> idMiasta;
        public string nMiasta;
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

        public static XSlMiast DajObiekt(System.Nullable<System.Int32> idMiasta)
        {
            // A null id is sent as DBNull, and IdMiasta = NULL matches no row under standard SQL
            // null rules, so DajObiekt then returns null, as it does for an unknown id.
            DataTable dt = baza.PolDajDT_DA("select IdMiasta, NMiasta from XSlMiast where IdMiasta=@0", idMiasta==null?(object)DBNull.Value:(object)idMiasta, DbType.Int32, idMiasta==null?1:4);
            XSlMiast rec = null;
            if (dt.Rows.Count > 0) rec = DataRow2XSlMiast(dt.Rows[0]);
            return rec;
        }

        public static XSlMiast DataRow2XSlMiast(DataRow dr)
        {
            try
            {
                XSlMiast rec = new XSlMiast();
                // A failed int.Parse leaves idMiasta null, but nMiasta is still read.
                try { rec.idMiasta = dr.IsNull("IdMiasta") ? null : (System.Nullable<System.Int32>)int.Parse(dr["IdMiasta"].ToString()); } catch { }
                try { rec.nMiasta = dr.IsNull("NMiasta") ? null : dr["NMiasta"].ToString(); } catch { }
                return rec;
            }
            catch { return null; }
        }
    }
}
