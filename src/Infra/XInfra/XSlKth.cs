/*
 * Maps one row of the contractor dictionary into an XSlKth object, one field per column: SySlow
 * and SyKth, the six name lines, the address, NIP and two place ids. SetBaza and SetUprawnienia
 * store a DostepBd and Uprawnienia in static fields shared by every instance; the mapping itself
 * reads only the DataRow it is given.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Kontrahent ze słownika kontrahentów, kluczem są SySlow i SyKth.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class XSlKth
    {
        public string sySlow;
        public string syKth;
        /// <summary>
        /// Nullable, so that a NULL or unreadable TypKth column stays distinct from any character.
        /// </summary>
        public System.Nullable<Char> typKth;
        public string syKraj;
        public string naSkrKth;
        public string naKth1;
        public string naKth2;
        public string naKth3;
        public string naKth4;
        public string naKth5;
        public string naKth6;
        public string kodPoczt;
        public string ulica;
        public string nrDomu;
        public string nrLokalu;
        public string nIP;
        public System.Nullable<System.Int32> idMiejscowosc;
        public System.Nullable<System.Int32> idPocztaMiejsc;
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

        public static XSlKth DataRow2XSlKth(DataRow dr)
        {
            try
            {
                XSlKth rec = new XSlKth();
                // Each assignment is wrapped on its own, so a column missing from dr makes IsNull
                // throw and leaves just that field null.
                try { rec.sySlow = dr.IsNull("SySlow") ? null : dr["SySlow"].ToString(); } catch { }
                try { rec.syKth = dr.IsNull("SyKth") ? null : dr["SyKth"].ToString(); } catch { }
                // Only the first character of the column text is kept, so "AB" gives 'A'; an empty
                // string throws IndexOutOfRangeException, which is caught and leaves typKth null.
                try { rec.typKth = dr.IsNull("TypKth") ? null : (System.Nullable<Char>)dr["TypKth"].ToString()[0]; } catch { }
                try { rec.syKraj = dr.IsNull("SyKraj") ? null : dr["SyKraj"].ToString(); } catch { }
                try { rec.naSkrKth = dr.IsNull("NaSkrKth") ? null : dr["NaSkrKth"].ToString(); } catch { }
                try { rec.naKth1 = dr.IsNull("NaKth1") ? null : dr["NaKth1"].ToString(); } catch { }
                try { rec.naKth2 = dr.IsNull("NaKth2") ? null : dr["NaKth2"].ToString(); } catch { }
                try { rec.naKth3 = dr.IsNull("NaKth3") ? null : dr["NaKth3"].ToString(); } catch { }
                try { rec.naKth4 = dr.IsNull("NaKth4") ? null : dr["NaKth4"].ToString(); } catch { }
                try { rec.naKth5 = dr.IsNull("NaKth5") ? null : dr["NaKth5"].ToString(); } catch { }
                try { rec.naKth6 = dr.IsNull("NaKth6") ? null : dr["NaKth6"].ToString(); } catch { }
                try { rec.kodPoczt = dr.IsNull("KodPoczt") ? null : dr["KodPoczt"].ToString(); } catch { }
                try { rec.ulica = dr.IsNull("Ulica") ? null : dr["Ulica"].ToString(); } catch { }
                try { rec.nrDomu = dr.IsNull("NrDomu") ? null : dr["NrDomu"].ToString(); } catch { }
                try { rec.nrLokalu = dr.IsNull("NrLokalu") ? null : dr["NrLokalu"].ToString(); } catch { }
                try { rec.nIP = dr.IsNull("NIP") ? null : dr["NIP"].ToString(); } catch { }
                // int.Parse on ToString fails for values outside the int range or for non-integer
                // text, leaving the id null while the rest of the row is still filled.
                try { rec.idMiejscowosc = dr.IsNull("IdMiejscowosc") ? null : (System.Nullable<System.Int32>)int.Parse(dr["IdMiejscowosc"].ToString()); } catch { }
                try { rec.idPocztaMiejsc = dr.IsNull("IdPocztaMiejsc") ? null : (System.Nullable<System.Int32>)int.Parse(dr["IdPocztaMiejsc"].ToString()); } catch { }
                return rec;
            }
            catch { return null; }
        }
    }
}
