/*
 * Reads one global parameter of the invoice module, a name and its value, from table FAParGlob
 * into an FAParGlob object. SetBaza must run first, because DajObiekt queries through the static
 * baza shared by the class; DajObiekt hands the first row it gets to DataRow2FAParGlob.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Faktura
{
    /// <summary>
    /// Parametr globalny modułu faktur: nazwa i wartość.
    /// </summary>
    [InitDb]
    public class FAParGlob
    {
        public string nazwaParam;
        public string wartoscParam;
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public static FAParGlob DajObiekt(string nazwaParam)
        {
            // The name is sent as AnsiString with Size equal to its length, e.g. 6 for a
            // six-character name; DostepBd applies Size only to string values, so the 1 given for
            // null is ignored.
            DataTable dt = baza.PolDajDT_DA("select NazwaParam, WartoscParam from FAParGlob where NazwaParam=@0", nazwaParam==null?(object)DBNull.Value:(object)nazwaParam, DbType.AnsiString, nazwaParam==null?1:nazwaParam.Length);
            FAParGlob rec = null;
            if (dt.Rows.Count > 0) rec = DataRow2FAParGlob(dt.Rows[0]);
            return rec;
        }

        public static FAParGlob DataRow2FAParGlob(DataRow dr)
        {
            try
            {
                FAParGlob rec = new FAParGlob();
                try { rec.nazwaParam = dr.IsNull("NazwaParam") ? null : dr["NazwaParam"].ToString(); } catch { }
                try { rec.wartoscParam = dr.IsNull("WartoscParam") ? null : dr["WartoscParam"].ToString(); } catch { }
                return rec;
            }
            catch { return null; }
        }
    }
}
