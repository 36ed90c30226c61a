/*
 * Maps rows of FAFaktPoz, each an invoice line keyed by register, invoice number, sales year,
 * sales month and Lp, to objects with one public field per column. Static database and permissions
 * handles, shared by all instances, must be set through SetBaza and SetUprawnienia before any
 * query or write. DajObiekt reads a single line through DataRow2FAFaktPoz, and DajPozycjeFaktury
 * loads every line of one invoice into a DataSet supplied by the caller. Dopisz and Modyfikuj
 * write the current fields back, by insert or by keyed update. Both fill Oper from the login and
 * DataCzas from the server clock, never from the fields.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Faktura
{
    /// <summary>
    /// Pozycja faktury, kluczem są rejestr, numer, rok i miesiąc sprzedaży oraz Lp.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FAFaktPoz
    {
        /// <summary>
        /// Together with the next three fields and lp this forms the key that DajObiekt and the
        /// where clause of Modyfikuj match on. DajPozycjeFaktury uses only the first four.
        /// </summary>
        public string rejestrFaktur;
        public System.Nullable<System.Int32> nrFaktury;
        public System.Nullable<System.Int32> rokSprzedazy;
        public System.Nullable<System.Int32> miesiacSprzedazy;
        /// <summary>
        /// Orders the lines of one invoice in DajPozycjeFaktury. nrLinii below is a separate column
        /// and takes no part in any key or ordering here.
        /// </summary>
        public System.Nullable<System.Int32> lp;
        public System.Nullable<System.Int32> nrLinii;
        public string kodCennika;
        public string nazwaCennika;
        public string kodPozycjiCennikowej;
        public string nazwaPozycji1;
        public string nazwaPozycji2;
        public string nazwaPozycji3;
        public string nazwaPozycji4;
        public string nazwaPozycji5;
        public string jednostkaMiary;
        /// <summary>
        /// Written through Paczka with 14 and 4. Below, cenaJednostkowa and cenaPoUpuscie use 14
        /// and 5, upustProcent and vatProcent use 4 and 1, and upustWartosc, nettoWartosc and
        /// vatWartosc use 14 and 2.
        /// </summary>
        public System.Nullable<System.Decimal> ilosc;
        public System.Nullable<System.Decimal> cenaJednostkowa;
        public System.Nullable<System.Decimal> cenaPoUpuscie;
        public System.Nullable<System.Int32> cenIleMiejscDzies;
        public System.Nullable<System.Decimal> upustProcent;
        public System.Nullable<System.Decimal> upustWartosc;
        public System.Nullable<System.Decimal> nettoWartosc;
        public System.Nullable<System.Decimal> vatProcent;
        public System.Nullable<System.Decimal> vatWartosc;
        public System.Nullable<System.Int32> pozVat;
        public System.Nullable<System.Boolean> pozycjaZaliczkowa;
        public string sWW;
        public System.Nullable<System.Int32> syMag;
        public string syMat;
        public System.Nullable<System.Int32> syZak;
        public string tekst;
        public System.Nullable<System.Int32> wyrCen;
        /// <summary>
        /// Ignored by Dopisz and Modyfikuj, which write upr.Login and GetDate() instead. After a
        /// write, this field and dataCzas keep their old values until the row is read again.
        /// </summary>
        public string oper;
        public System.Nullable<System.DateTime> dataCzas;
        /// <summary>
        /// Shared by every instance and null until SetBaza is called; every query and write throws
        /// NullReferenceException before that.
        /// </summary>
        static DostepBd baza;
        /// <summary>
        /// Only Login is read, and its Length is taken, so Login must be non-null before Dopisz or
        /// Modyfikuj.
        /// </summary>
        static Uprawnienia upr;

        /// <summary>
        /// Swaps the handle for all later calls on every instance.
        /// </summary>
        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>
        /// Like SetBaza, this affects every instance; the value is read only when a write needs the
        /// login.
        /// </summary>
        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

        /// <summary>
        /// Sends the five key values as triples of value, DbType and size: strings as AnsiString
        /// with their length, ints as Int32 with 4, and null as DBNull with size 1. A null key
        /// equals no column value under standard SQL null rules, so it returns null, just as an
        /// empty result does.
        /// </summary>
        public static FAFaktPoz DajObiekt(string rejestrFaktur, System.Nullable<System.Int32> nrFaktury, System.Nullable<System.Int32> rokSprzedazy, System.Nullable<System.Int32> miesiacSprzedazy, System.Nullable<System.Int32> lp)
        {
            DataTable dt = baza.PolDajDT_DA("select RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, Lp, NrLinii, KodCennika, NazwaCennika, KodPozycjiCennikowej, NazwaPozycji1, NazwaPozycji2, NazwaPozycji3, NazwaPozycji4, NazwaPozycji5, JednostkaMiary, Ilosc, CenaJednostkowa, CenaPoUpuscie, CenIleMiejscDzies, UpustProcent, UpustWartosc, NettoWartosc, VatProcent, VatWartosc, PozVat, PozycjaZaliczkowa, SWW, SyMag, SyMat, SyZak, Tekst, WyrCen, Oper, DataCzas from FAFaktPoz where RejestrFaktur=@0 AND NrFaktury=@1 AND RokSprzedazy=@2 AND MiesiacSprzedazy=@3 AND Lp=@4", rejestrFaktur==null?(object)DBNull.Value:(object)rejestrFaktur, DbType.AnsiString, rejestrFaktur==null?1:rejestrFaktur.Length, nrFaktury==null?(object)DBNull.Value:(object)nrFaktury, DbType.Int32, nrFaktury==null?1:4, rokSprzedazy==null?(object)DBNull.Value:(object)rokSprzedazy, DbType.Int32, rokSprzedazy==null?1:4, miesiacSprzedazy==null?(object)DBNull.Value:(object)miesiacSprzedazy, DbType.Int32, miesiacSprzedazy==null?1:4, lp==null?(object)DBNull.Value:(object)lp, DbType.Int32, lp==null?1:4);
            FAFaktPoz rec = null;
            // When several rows share the key, only the first is converted; a conversion failure
            // also gives null.
            if (dt.Rows.Count > 0) rec = DataRow2FAFaktPoz(dt.Rows[0]);
            return rec;
        }

        /// <summary>
        /// Dopisuje pozycje faktury do tabeli "FAFaktPoz" w ds, w kolejności Lp.
        /// </summary>
        public static DataSet DajPozycjeFaktury(string rejestrFaktur, System.Nullable<System.Int32> nrFaktury, System.Nullable<System.Int32> rokSprzedazy, System.Nullable<System.Int32> miesiacSprzedazy, DataSet ds)
        {
            // Filters on four key columns only, so every Lp of the invoice comes back. The rows
            // stay as DataRows, and DataRow2FAFaktPoz can turn them into objects one at a time. A
            // null in any of the four values matches nothing and adds no rows.
            baza.PolDajDS_DA("select RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, Lp, NrLinii, KodCennika, NazwaCennika, KodPozycjiCennikowej, NazwaPozycji1, NazwaPozycji2, NazwaPozycji3, NazwaPozycji4, NazwaPozycji5, JednostkaMiary, Ilosc, CenaJednostkowa, CenaPoUpuscie, CenIleMiejscDzies, UpustProcent, UpustWartosc, NettoWartosc, VatProcent, VatWartosc, PozVat, PozycjaZaliczkowa, SWW, SyMag, SyMat, SyZak, Tekst, WyrCen, Oper, DataCzas from FAFaktPoz where RejestrFaktur=@0 AND NrFaktury=@1 AND RokSprzedazy=@2 AND MiesiacSprzedazy=@3 order by Lp", "FAFaktPoz", ds, rejestrFaktur==null?(object)DBNull.Value:(object)rejestrFaktur, DbType.AnsiString, rejestrFaktur==null?1:rejestrFaktur.Length, nrFaktury==null?(object)DBNull.Value:(object)nrFaktury, DbType.Int32, nrFaktury==null?1:4, rokSprzedazy==null?(object)DBNull.Value:(object)rokSprzedazy, DbType.Int32, rokSprzedazy==null?1:4, miesiacSprzedazy==null?(object)DBNull.Value:(object)miesiacSprzedazy, DbType.Int32, miesiacSprzedazy==null?1:4);
            // Returns the same ds instance the caller passed in, so the argument and the return
            // value refer to one object.
            return ds;
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into FAFaktPoz(RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, Lp, NrLinii, KodCennika, NazwaCennika, KodPozycjiCennikowej, NazwaPozycji1, NazwaPozycji2, NazwaPozycji3, NazwaPozycji4, NazwaPozycji5, JednostkaMiary, Ilosc, CenaJednostkowa, CenaPoUpuscie, CenIleMiejscDzies, UpustProcent, UpustWartosc, NettoWartosc, VatProcent, VatWartosc, PozVat, PozycjaZaliczkowa, SWW, SyMag, SyMat, SyZak, Tekst, WyrCen, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25, @26, @27, @28, @29, @30, @31, @32, GetDate())"
                , rejestrFaktur==null?(object)DBNull.Value:(object)rejestrFaktur, DbType.AnsiString, rejestrFaktur==null?1:rejestrFaktur.Length
                , nrFaktury==null?(object)DBNull.Value:(object)nrFaktury, DbType.Int32, nrFaktury==null?1:4
                , rokSprzedazy==null?(object)DBNull.Value:(object)rokSprzedazy, DbType.Int32, rokSprzedazy==null?1:4
                , miesiacSprzedazy==null?(object)DBNull.Value:(object)miesiacSprzedazy, DbType.Int32, miesiacSprzedazy==null?1:4
                , lp==null?(object)DBNull.Value:(object)lp, DbType.Int32, lp==null?1:4
                , nrLinii==null?(object)DBNull.Value:(object)nrLinii, DbType.Int32, nrLinii==null?1:4
                , kodCennika==null?(object)DBNull.Value:(object)kodCennika, DbType.AnsiString, kodCennika==null?1:kodCennika.Length
                , nazwaCennika==null?(object)DBNull.Value:(object)nazwaCennika, DbType.AnsiString, nazwaCennika==null?1:nazwaCennika.Length
                , kodPozycjiCennikowej==null?(object)DBNull.Value:(object)kodPozycjiCennikowej, DbType.AnsiString, kodPozycjiCennikowej==null?1:kodPozycjiCennikowej.Length
                , nazwaPozycji1==null?(object)DBNull.Value:(object)nazwaPozycji1, DbType.AnsiString, nazwaPozycji1==null?1:nazwaPozycji1.Length
                , nazwaPozycji2==null?(object)DBNull.Value:(object)nazwaPozycji2, DbType.AnsiString, nazwaPozycji2==null?1:nazwaPozycji2.Length
                , nazwaPozycji3==null?(object)DBNull.Value:(object)nazwaPozycji3, DbType.AnsiString, nazwaPozycji3==null?1:nazwaPozycji3.Length
                , nazwaPozycji4==null?(object)DBNull.Value:(object)nazwaPozycji4, DbType.AnsiString, nazwaPozycji4==null?1:nazwaPozycji4.Length
                , nazwaPozycji5==null?(object)DBNull.Value:(object)nazwaPozycji5, DbType.AnsiString, nazwaPozycji5==null?1:nazwaPozycji5.Length
                , jednostkaMiary==null?(object)DBNull.Value:(object)jednostkaMiary, DbType.AnsiString, jednostkaMiary==null?1:jednostkaMiary.Length
                , new Paczka(ilosc==null?(object)DBNull.Value:(object)ilosc, 14, 4), DbType.Decimal, 5
                , new Paczka(cenaJednostkowa==null?(object)DBNull.Value:(object)cenaJednostkowa, 14, 5), DbType.Decimal, 5
                , new Paczka(cenaPoUpuscie==null?(object)DBNull.Value:(object)cenaPoUpuscie, 14, 5), DbType.Decimal, 5
                , cenIleMiejscDzies==null?(object)DBNull.Value:(object)cenIleMiejscDzies, DbType.Int32, cenIleMiejscDzies==null?1:4
                , new Paczka(upustProcent==null?(object)DBNull.Value:(object)upustProcent, 4, 1), DbType.Decimal, 5
                , new Paczka(upustWartosc==null?(object)DBNull.Value:(object)upustWartosc, 14, 2), DbType.Decimal, 5
                , new Paczka(nettoWartosc==null?(object)DBNull.Value:(object)nettoWartosc, 14, 2), DbType.Decimal, 5
                , new Paczka(vatProcent==null?(object)DBNull.Value:(object)vatProcent, 4, 1), DbType.Decimal, 5
                , new Paczka(vatWartosc==null?(object)DBNull.Value:(object)vatWartosc, 14, 2), DbType.Decimal, 5
                , pozVat==null?(object)DBNull.Value:(object)pozVat, DbType.Int32, pozVat==null?1:4
                , pozycjaZaliczkowa==null?(object)DBNull.Value:(object)pozycjaZaliczkowa, DbType.Boolean, 1
                , sWW==null?(object)DBNull.Value:(object)sWW, DbType.AnsiString, sWW==null?1:sWW.Length
                , syMag==null?(object)DBNull.Value:(object)syMag, DbType.Int32, syMag==null?1:4
                , syMat==null?(object)DBNull.Value:(object)syMat, DbType.AnsiString, syMat==null?1:syMat.Length
                , syZak==null?(object)DBNull.Value:(object)syZak, DbType.Int32, syZak==null?1:4
                , tekst==null?(object)DBNull.Value:(object)tekst, DbType.AnsiString, tekst==null?1:tekst.Length
                , wyrCen==null?(object)DBNull.Value:(object)wyrCen, DbType.Int32, wyrCen==null?1:4
                , upr.Login, DbType.AnsiString, upr.Login.Length
            );
            // Returns true whenever PolBezW returns normally, without reporting how many rows were
            // written.
            return true;
        }

        public bool Modyfikuj()
        {
            baza.PolBezW("update FAFaktPoz set RejestrFaktur=@0, NrFaktury=@1, RokSprzedazy=@2, MiesiacSprzedazy=@3, Lp=@4, NrLinii=@5, KodCennika=@6, NazwaCennika=@7, KodPozycjiCennikowej=@8, NazwaPozycji1=@9, NazwaPozycji2=@10, NazwaPozycji3=@11, NazwaPozycji4=@12, NazwaPozycji5=@13, JednostkaMiary=@14, Ilosc=@15, CenaJednostkowa=@16, CenaPoUpuscie=@17, CenIleMiejscDzies=@18, UpustProcent=@19, UpustWartosc=@20, NettoWartosc=@21, VatProcent=@22, VatWartosc=@23, PozVat=@24, PozycjaZaliczkowa=@25, SWW=@26, SyMag=@27, SyMat=@28, SyZak=@29, Tekst=@30, WyrCen=@31, Oper=@32, DataCzas=GetDate() where RejestrFaktur=@33 and NrFaktury=@34 and RokSprzedazy=@35 and MiesiacSprzedazy=@36 and Lp=@37"
                , rejestrFaktur==null?(object)DBNull.Value:(object)rejestrFaktur, DbType.AnsiString, rejestrFaktur==null?1:rejestrFaktur.Length
                , nrFaktury==null?(object)DBNull.Value:(object)nrFaktury, DbType.Int32, nrFaktury==null?1:4
                , rokSprzedazy==null?(object)DBNull.Value:(object)rokSprzedazy, DbType.Int32, rokSprzedazy==null?1:4
                , miesiacSprzedazy==null?(object)DBNull.Value:(object)miesiacSprzedazy, DbType.Int32, miesiacSprzedazy==null?1:4
                , lp==null?(object)DBNull.Value:(object)lp, DbType.Int32, lp==null?1:4
                , nrLinii==null?(object)DBNull.Value:(object)nrLinii, DbType.Int32, nrLinii==null?1:4
                , kodCennika==null?(object)DBNull.Value:(object)kodCennika, DbType.AnsiString, kodCennika==null?1:kodCennika.Length
                , nazwaCennika==null?(object)DBNull.Value:(object)nazwaCennika, DbType.AnsiString, nazwaCennika==null?1:nazwaCennika.Length
                , kodPozycjiCennikowej==null?(object)DBNull.Value:(object)kodPozycjiCennikowej, DbType.AnsiString, kodPozycjiCennikowej==null?1:kodPozycjiCennikowej.Length
                , nazwaPozycji1==null?(object)DBNull.Value:(object)nazwaPozycji1, DbType.AnsiString, nazwaPozycji1==null?1:nazwaPozycji1.Length
                , nazwaPozycji2==null?(object)DBNull.Value:(object)nazwaPozycji2, DbType.AnsiString, nazwaPozycji2==null?1:nazwaPozycji2.Length
                , nazwaPozycji3==null?(object)DBNull.Value:(object)nazwaPozycji3, DbType.AnsiString, nazwaPozycji3==null?1:nazwaPozycji3.Length
                , nazwaPozycji4==null?(object)DBNull.Value:(object)nazwaPozycji4, DbType.AnsiString, nazwaPozycji4==null?1:nazwaPozycji4.Length
                , nazwaPozycji5==null?(object)DBNull.Value:(object)nazwaPozycji5, DbType.AnsiString, nazwaPozycji5==null?1:nazwaPozycji5.Length
                , jednostkaMiary==null?(object)DBNull.Value:(object)jednostkaMiary, DbType.AnsiString, jednostkaMiary==null?1:jednostkaMiary.Length
                , new Paczka(ilosc==null?(object)DBNull.Value:(object)ilosc, 14, 4), DbType.Decimal, 5
                , new Paczka(cenaJednostkowa==null?(object)DBNull.Value:(object)cenaJednostkowa, 14, 5), DbType.Decimal, 5
                , new Paczka(cenaPoUpuscie==null?(object)DBNull.Value:(object)cenaPoUpuscie, 14, 5), DbType.Decimal, 5
                , cenIleMiejscDzies==null?(object)DBNull.Value:(object)cenIleMiejscDzies, DbType.Int32, cenIleMiejscDzies==null?1:4
                , new Paczka(upustProcent==null?(object)DBNull.Value:(object)upustProcent, 4, 1), DbType.Decimal, 5
                , new Paczka(upustWartosc==null?(object)DBNull.Value:(object)upustWartosc, 14, 2), DbType.Decimal, 5
                , new Paczka(nettoWartosc==null?(object)DBNull.Value:(object)nettoWartosc, 14, 2), DbType.Decimal, 5
                , new Paczka(vatProcent==null?(object)DBNull.Value:(object)vatProcent, 4, 1), DbType.Decimal, 5
                , new Paczka(vatWartosc==null?(object)DBNull.Value:(object)vatWartosc, 14, 2), DbType.Decimal, 5
                , pozVat==null?(object)DBNull.Value:(object)pozVat, DbType.Int32, pozVat==null?1:4
                , pozycjaZaliczkowa==null?(object)DBNull.Value:(object)pozycjaZaliczkowa, DbType.Boolean, 1
                , sWW==null?(object)DBNull.Value:(object)sWW, DbType.AnsiString, sWW==null?1:sWW.Length
                , syMag==null?(object)DBNull.Value:(object)syMag, DbType.Int32, syMag==null?1:4
                , syMat==null?(object)DBNull.Value:(object)syMat, DbType.AnsiString, syMat==null?1:syMat.Length
                , syZak==null?(object)DBNull.Value:(object)syZak, DbType.Int32, syZak==null?1:4
                , tekst==null?(object)DBNull.Value:(object)tekst, DbType.AnsiString, tekst==null?1:tekst.Length
                , wyrCen==null?(object)DBNull.Value:(object)wyrCen, DbType.Int32, wyrCen==null?1:4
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
        /// Reads each of the 34 columns in its own try block, so a missing column or a failed parse
        /// only leaves that field null and reading goes on. Values pass through ToString and then
        /// the Parse of int, Decimal, bool or DateTime under the current culture. A decimal such as
        /// 12.50 is formatted and parsed back in that same culture.
        /// </summary>
        public static FAFaktPoz DataRow2FAFaktPoz(DataRow dr)
        {
            try
            {
                FAFaktPoz rec = new FAFaktPoz();
                try { rec.rejestrFaktur = dr.IsNull("RejestrFaktur") ? null : dr["RejestrFaktur"].ToString(); } catch { }
                try { rec.nrFaktury = dr.IsNull("NrFaktury") ? null : (System.Nullable<System.Int32>)int.Parse(dr["NrFaktury"].ToString()); } catch { }
                try { rec.rokSprzedazy = dr.IsNull("RokSprzedazy") ? null : (System.Nullable<System.Int32>)int.Parse(dr["RokSprzedazy"].ToString()); } catch { }
                try { rec.miesiacSprzedazy = dr.IsNull("MiesiacSprzedazy") ? null : (System.Nullable<System.Int32>)int.Parse(dr["MiesiacSprzedazy"].ToString()); } catch { }
                try { rec.lp = dr.IsNull("Lp") ? null : (System.Nullable<System.Int32>)int.Parse(dr["Lp"].ToString()); } catch { }
                try { rec.nrLinii = dr.IsNull("NrLinii") ? null : (System.Nullable<System.Int32>)int.Parse(dr["NrLinii"].ToString()); } catch { }
                try { rec.kodCennika = dr.IsNull("KodCennika") ? null : dr["KodCennika"].ToString(); } catch { }
                try { rec.nazwaCennika = dr.IsNull("NazwaCennika") ? null : dr["NazwaCennika"].ToString(); } catch { }
                try { rec.kodPozycjiCennikowej = dr.IsNull("KodPozycjiCennikowej") ? null : dr["KodPozycjiCennikowej"].ToString(); } catch { }
                try { rec.nazwaPozycji1 = dr.IsNull("NazwaPozycji1") ? null : dr["NazwaPozycji1"].ToString(); } catch { }
                try { rec.nazwaPozycji2 = dr.IsNull("NazwaPozycji2") ? null : dr["NazwaPozycji2"].ToString(); } catch { }
                try { rec.nazwaPozycji3 = dr.IsNull("NazwaPozycji3") ? null : dr["NazwaPozycji3"].ToString(); } catch { }
                try { rec.nazwaPozycji4 = dr.IsNull("NazwaPozycji4") ? null : dr["NazwaPozycji4"].ToString(); } catch { }
                try { rec.nazwaPozycji5 = dr.IsNull("NazwaPozycji5") ? null : dr["NazwaPozycji5"].ToString(); } catch { }
                try { rec.jednostkaMiary = dr.IsNull("JednostkaMiary") ? null : dr["JednostkaMiary"].ToString(); } catch { }
                try { rec.ilosc = dr.IsNull("Ilosc") ? null : (System.Nullable<System.Decimal>)Decimal.Parse(dr["Ilosc"].ToString()); } catch { }
                try { rec.cenaJednostkowa = dr.IsNull("CenaJednostkowa") ? null : (System.Nullable<System.Decimal>)Decimal.Parse(dr["CenaJednostkowa"].ToString()); } catch { }
                try { rec.cenaPoUpuscie = dr.IsNull("CenaPoUpuscie") ? null : (System.Nullable<System.Decimal>)Decimal.Parse(dr["CenaPoUpuscie"].ToString()); } catch { }
                try { rec.cenIleMiejscDzies = dr.IsNull("CenIleMiejscDzies") ? null : (System.Nullable<System.Int32>)int.Parse(dr["CenIleMiejscDzies"].ToString()); } catch { }
                try { rec.upustProcent = dr.IsNull("UpustProcent") ? null : (System.Nullable<System.Decimal>)Decimal.Parse(dr["UpustProcent"].ToString()); } catch { }
                try { rec.upustWartosc = dr.IsNull("UpustWartosc") ? null : (System.Nullable<System.Decimal>)Decimal.Parse(dr["UpustWartosc"].ToString()); } catch { }
                try { rec.nettoWartosc = dr.IsNull("NettoWartosc") ? null : (System.Nullable<System.Decimal>)Decimal.Parse(dr["NettoWartosc"].ToString()); } catch { }
                try { rec.vatProcent = dr.IsNull("VatProcent") ? null : (System.Nullable<System.Decimal>)Decimal.Parse(dr["VatProcent"].ToString()); } catch { }
                try { rec.vatWartosc = dr.IsNull("VatWartosc") ? null : (System.Nullable<System.Decimal>)Decimal.Parse(dr["VatWartosc"].ToString()); } catch { }
                try { rec.pozVat = dr.IsNull("PozVat") ? null : (System.Nullable<System.Int32>)int.Parse(dr["PozVat"].ToString()); } catch { }
                // bool.Parse accepts only "True" or "False" text, so this column must arrive as a
                // boolean. A numeric 1 fails to parse and leaves the field null.
                try { rec.pozycjaZaliczkowa = dr.IsNull("PozycjaZaliczkowa") ? null : (System.Nullable<System.Boolean>)bool.Parse(dr["PozycjaZaliczkowa"].ToString()); } catch { }
                try { rec.sWW = dr.IsNull("SWW") ? null : dr["SWW"].ToString(); } catch { }
                try { rec.syMag = dr.IsNull("SyMag") ? null : (System.Nullable<System.Int32>)int.Parse(dr["SyMag"].ToString()); } catch { }
                try { rec.syMat = dr.IsNull("SyMat") ? null : dr["SyMat"].ToString(); } catch { }
                try { rec.syZak = dr.IsNull("SyZak") ? null : (System.Nullable<System.Int32>)int.Parse(dr["SyZak"].ToString()); } catch { }
                try { rec.tekst = dr.IsNull("Tekst") ? null : dr["Tekst"].ToString(); } catch { }
                try { rec.wyrCen = dr.IsNull("WyrCen") ? null : (System.Nullable<System.Int32>)int.Parse(dr["WyrCen"].ToString()); } catch { }
                try { rec.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); } catch { }
                // The default DateTime string has no fraction of a second, so DataCzas comes back
                // without the milliseconds that GetDate() stored.
                try { rec.dataCzas = dr.IsNull("DataCzas") ? null : (System.Nullable<System.DateTime>)DateTime.Parse(dr["DataCzas"].ToString()); } catch { }
                return rec;
            }
            catch { return null; }
        }
    }
}
