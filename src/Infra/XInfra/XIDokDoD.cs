/*
 * Maps a DataRow with NrDokumentu, Info2 and KwotaBrutto into an XIDokDoD object; the class
 * receives baza and upr through SetBaza and SetUprawnienia but issues no query itself.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Dokument przekazany do dekretacji: numer, rejestr (Info2) i kwota brutto.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class XIDokDoD
    {
        public string nrDokumentu;
        public string info2;
        public System.Nullable<System.Decimal> kwotaBrutto;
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

        public static XIDokDoD DataRow2XIDokDoD(DataRow dr)
        {
            try
            {
                XIDokDoD rec = new XIDokDoD();
                try { rec.nrDokumentu = dr.IsNull("NrDokumentu") ? null : dr["NrDokumentu"].ToString(); } catch { }
                try { rec.info2 = dr.IsNull("Info2") ? null : dr["Info2"].ToString(); } catch { }
                // The amount round-trips through ToString and Decimal.Parse under the same current
                // culture; a failed parse leaves kwotaBrutto null while the other two fields keep
                // their values.
                try { rec.kwotaBrutto = dr.IsNull("KwotaBrutto") ? null : (System.Nullable<System.Decimal>)Decimal.Parse(dr["KwotaBrutto"].ToString()); } catch { }
                return rec;
            }
            catch { return null; }
        }
    }
}
