/*
 * Maps rows of the FAPozCen table to objects and back, keyed by the pair kodCennika and
 * kodPozycjiCennikowej. Static readers fill a DataSet, load one object by its key or count
 * matches. Instance methods insert, update and delete the row. All of them use the static baza and
 * upr, so SetBaza and SetUprawnienia must run before any database call. Dopisz and Modyfikuj write
 * the current login into Oper and server time into DataCzas. Usun runs Modyfikuj and then the
 * delete in one transaction when it opens one itself, and DataRow2FAPozCen turns DataRows back
 * into objects for the readers.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Formy;

namespace Faktura
{
    [InitDb]
    [InitUpr]
    public class FAPozCen : IKlasaDziedzinowa
    {
        #region inicjacja
        /// <summary>
        /// Shared by every instance and static method; until SetBaza is called it is null and any
        /// database method throws NullReferenceException.
        /// </summary>
        private static DostepBd baza;
        /// <summary>
        /// Only upr.Login is read, by Dopisz, Modyfikuj and Usun; a null Login makes the .Length
        /// argument throw before any SQL runs.
        /// </summary>
        private static Uprawnienia upr; 
        /// <summary>
        /// Replaces the shared connection object for all later calls, including those on objects
        /// created earlier.
        /// </summary>
        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }
        #endregion

        #region definicja pol
        /// <summary>
        /// Together with kodPozycjiCennikowej this is the row key: DajWszystko sets both as the
        /// DataTable primary key and every WHERE clause filters on both.
        /// </summary>
        public string kodCennika = null;
        public string kodPozycjiCennikowej = null;
        public string nazwaPozycji1 = null;
        public string nazwaPozycji2 = null;
        public string nazwaPozycji3 = null;
        public string nazwaPozycji4 = null;
        public string nazwaPozycji5 = null;
        public string jednostkaMiary = null;
        /// <summary>
        /// Sent wrapped in a Paczka with the same pair of numbers as maxUpust, while the five
        /// prices use another pair; keep each field's pair when changing parameters.
        /// </summary>
        public decimal? vATProcent = null;
        public string sWW = null;
        public decimal? maxUpust = null;
        public decimal? cena1 = null;
        public decimal? cena2 = null;
        public decimal? cena3 = null;
        public decimal? cena4 = null;
        public decimal? cena5 = null;
        /// <summary>
        /// The database writes never read this field or dataCzas: Oper is always set from upr.Login
        /// and DataCzas from the server's GetDate(), so these two only reflect what was read from a
        /// row or set in Usun.
        /// </summary>
        public string oper = null;
        public DateTime? dataCzas = null;
        #endregion

        #region "Konstruktory i metody obsługi klasy (zapis, usuwanie itp)"
        /// <summary>
        /// Copies every argument, but the oper and dataCzas passed here are ignored when the object
        /// is written.
        /// </summary>
        public FAPozCen(string kodCennika, string kodPozycjiCennikowej, string nazwaPozycji1, string nazwaPozycji2, string nazwaPozycji3, string nazwaPozycji4, string nazwaPozycji5, string jednostkaMiary, decimal? vATProcent, string sWW, decimal? maxUpust, decimal? cena1, decimal? cena2, decimal? cena3, decimal? cena4, decimal? cena5, string oper, DateTime? dataCzas)
        {
            this.kodCennika = kodCennika;
            this.kodPozycjiCennikowej = kodPozycjiCennikowej;
            this.nazwaPozycji1 = nazwaPozycji1;
            this.nazwaPozycji2 = nazwaPozycji2;
            this.nazwaPozycji3 = nazwaPozycji3;
            this.nazwaPozycji4 = nazwaPozycji4;
            this.nazwaPozycji5 = nazwaPozycji5;
            this.jednostkaMiary = jednostkaMiary;
            this.vATProcent = vATProcent;
            this.sWW = sWW;
            this.maxUpust = maxUpust;
            this.cena1 = cena1;
            this.cena2 = cena2;
            this.cena3 = cena3;
            this.cena4 = cena4;
            this.cena5 = cena5;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Leaves every field null; DataRow2FAPozCen starts from this and fills what it can.
        /// </summary>
        public FAPozCen() { }

        /// <summary>
        /// Fills or adds the "FAPozCen" table in the caller's DataSet and returns the same DataSet,
        /// then sets the two key columns as primary key so Rows.Find works on them and duplicate
        /// keys raise a constraint error.
        /// </summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select kodCennika, kodPozycjiCennikowej, nazwaPozycji1, nazwaPozycji2, nazwaPozycji3, nazwaPozycji4, nazwaPozycji5, jednostkaMiary, vATProcent, sWW, maxUpust, cena1, cena2, cena3, cena4, cena5, oper, dataCzas from FAPozCen", "FAPozCen",ds);
            // Column names here start upper-case while the select uses lower-case aliases;
            // DataColumnCollection falls back to a case-insensitive match, so the lookup still
            // finds them.
            ds.Tables["FAPozCen"].PrimaryKey = new DataColumn[] { ds.Tables["FAPozCen"].Columns["KodCennika"], ds.Tables["FAPozCen"].Columns["KodPozycjiCennikowej"] };
            return ds;
        }

        /// <summary>
        /// Returns null when no row matches; only the first row is used if several come back.
        /// </summary>
        public static FAPozCen DajObiekt(string kodCennika, string kodPozycjiCennikowej)
        {
            // Parameters are passed as value, DbType and size triples in @0, @1 order; the size is
            // the string length, or 1 for a null sent as DBNull. Example: "C01" gives size 3.
            // Under standard SQL, KodCennika=NULL is never true, so a null key finds nothing.
            DataTable dt1 = baza.PolDajDT_DA("select kodCennika, kodPozycjiCennikowej, nazwaPozycji1, nazwaPozycji2, nazwaPozycji3, nazwaPozycji4, nazwaPozycji5, jednostkaMiary, vATProcent, sWW, maxUpust, cena1, cena2, cena3, cena4, cena5, oper, dataCzas from FAPozCen where KodCennika=@0 AND KodPozycjiCennikowej=@1", kodCennika == null ? System.DBNull.Value : (object)kodCennika, System.Data.DbType.AnsiString, kodCennika == null ? 1 : kodCennika.Length, kodPozycjiCennikowej == null ? System.DBNull.Value : (object)kodPozycjiCennikowej, System.Data.DbType.AnsiString, kodPozycjiCennikowej == null ? 1 : kodPozycjiCennikowej.Length);
            FAPozCen ob = null;
            if (dt1.Rows.Count > 0) ob = DataRow2FAPozCen(dt1.Rows[0]);
            return ob;
        }

        /// <summary>
        /// True when at least one row has both key values; uses the same parameter encoding as
        /// DajObiekt.
        /// </summary>
        public static bool CzyIstnieje(string kodCennika, string kodPozycjiCennikowej)
        {
            int ile = 0;
            ile = baza.PolDajInt("select count(*) from FAPozCen where KodCennika=@0 AND KodPozycjiCennikowej=@1", kodCennika == null ? System.DBNull.Value : (object)kodCennika, System.Data.DbType.AnsiString, kodCennika == null ? 1 : kodCennika.Length, kodPozycjiCennikowej == null ? System.DBNull.Value : (object)kodPozycjiCennikowej, System.Data.DbType.AnsiString, kodPozycjiCennikowej == null ? 1 : kodPozycjiCennikowej.Length);
            return ile > 0;
        }

        /// <summary>
        /// Has no false path: it returns true once PolBezW returns. The object's oper and dataCzas
        /// are not updated to what was stored.
        /// </summary>
        public bool Dopisz()
        {
            // Seventeen parameters, @0 to @16, in column order; decimals are wrapped in Paczka
            // with size 5, and @16 is upr.Login, not the oper field.
            baza.PolBezW("insert into FAPozCen(KodCennika, KodPozycjiCennikowej, NazwaPozycji1, NazwaPozycji2, NazwaPozycji3, NazwaPozycji4, NazwaPozycji5, JednostkaMiary, VATProcent, SWW, MaxUpust, Cena1, Cena2, Cena3, Cena4, Cena5, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, GetDate())", kodCennika == null ? System.DBNull.Value : (object)kodCennika, System.Data.DbType.AnsiString, kodCennika == null ? 1 : kodCennika.Length, kodPozycjiCennikowej == null ? System.DBNull.Value : (object)kodPozycjiCennikowej, System.Data.DbType.AnsiString, kodPozycjiCennikowej == null ? 1 : kodPozycjiCennikowej.Length, nazwaPozycji1 == null ? System.DBNull.Value : (object)nazwaPozycji1, System.Data.DbType.AnsiString, nazwaPozycji1 == null ? 1 : nazwaPozycji1.Length, nazwaPozycji2 == null ? System.DBNull.Value : (object)nazwaPozycji2, System.Data.DbType.AnsiString, nazwaPozycji2 == null ? 1 : nazwaPozycji2.Length, nazwaPozycji3 == null ? System.DBNull.Value : (object)nazwaPozycji3, System.Data.DbType.AnsiString, nazwaPozycji3 == null ? 1 : nazwaPozycji3.Length, nazwaPozycji4 == null ? System.DBNull.Value : (object)nazwaPozycji4, System.Data.DbType.AnsiString, nazwaPozycji4 == null ? 1 : nazwaPozycji4.Length, nazwaPozycji5 == null ? System.DBNull.Value : (object)nazwaPozycji5, System.Data.DbType.AnsiString, nazwaPozycji5 == null ? 1 : nazwaPozycji5.Length, jednostkaMiary == null ? System.DBNull.Value : (object)jednostkaMiary, System.Data.DbType.AnsiString, jednostkaMiary == null ? 1 : jednostkaMiary.Length, new Paczka(vATProcent == null ? System.DBNull.Value : (object)vATProcent, 4, 1), System.Data.DbType.Decimal, 5, sWW == null ? System.DBNull.Value : (object)sWW, System.Data.DbType.AnsiString, sWW == null ? 1 : sWW.Length, new Paczka(maxUpust == null ? System.DBNull.Value : (object)maxUpust, 4, 1), System.Data.DbType.Decimal, 5, new Paczka(cena1 == null ? System.DBNull.Value : (object)cena1, 14, 5), System.Data.DbType.Decimal, 5, new Paczka(cena2 == null ? System.DBNull.Value : (object)cena2, 14, 5), System.Data.DbType.Decimal, 5, new Paczka(cena3 == null ? System.DBNull.Value : (object)cena3, 14, 5), System.Data.DbType.Decimal, 5, new Paczka(cena4 == null ? System.DBNull.Value : (object)cena4, 14, 5), System.Data.DbType.Decimal, 5, new Paczka(cena5 == null ? System.DBNull.Value : (object)cena5, 14, 5), System.Data.DbType.Decimal, 5, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length);
            return true;
        }

        public bool Modyfikuj()
        {
            // Parameter order must match the SET list and then the two WHERE keys; a shift
            // silently writes values into the wrong columns.
            baza.PolBezW("update FAPozCen set KodCennika=@0, KodPozycjiCennikowej=@1, NazwaPozycji1=@2, NazwaPozycji2=@3, NazwaPozycji3=@4, NazwaPozycji4=@5, NazwaPozycji5=@6, JednostkaMiary=@7, VATProcent=@8, SWW=@9, MaxUpust=@10, Cena1=@11, Cena2=@12, Cena3=@13, Cena4=@14, Cena5=@15, Oper=@16, DataCzas=GetDate() where KodCennika=@17 and KodPozycjiCennikowej=@18", kodCennika == null ? System.DBNull.Value : (object)kodCennika, System.Data.DbType.AnsiString, kodCennika == null ? 1 : kodCennika.Length, kodPozycjiCennikowej == null ? System.DBNull.Value : (object)kodPozycjiCennikowej, System.Data.DbType.AnsiString, kodPozycjiCennikowej == null ? 1 : kodPozycjiCennikowej.Length, nazwaPozycji1 == null ? System.DBNull.Value : (object)nazwaPozycji1, System.Data.DbType.AnsiString, nazwaPozycji1 == null ? 1 : nazwaPozycji1.Length, nazwaPozycji2 == null ? System.DBNull.Value : (object)nazwaPozycji2, System.Data.DbType.AnsiString, nazwaPozycji2 == null ? 1 : nazwaPozycji2.Length, nazwaPozycji3 == null ? System.DBNull.Value : (object)nazwaPozycji3, System.Data.DbType.AnsiString, nazwaPozycji3 == null ? 1 : nazwaPozycji3.Length, nazwaPozycji4 == null ? System.DBNull.Value : (object)nazwaPozycji4, System.Data.DbType.AnsiString, nazwaPozycji4 == null ? 1 : nazwaPozycji4.Length, nazwaPozycji5 == null ? System.DBNull.Value : (object)nazwaPozycji5, System.Data.DbType.AnsiString, nazwaPozycji5 == null ? 1 : nazwaPozycji5.Length, jednostkaMiary == null ? System.DBNull.Value : (object)jednostkaMiary, System.Data.DbType.AnsiString, jednostkaMiary == null ? 1 : jednostkaMiary.Length, new Paczka(vATProcent == null ? System.DBNull.Value : (object)vATProcent, 4, 1), System.Data.DbType.Decimal, 5, sWW == null ? System.DBNull.Value : (object)sWW, System.Data.DbType.AnsiString, sWW == null ? 1 : sWW.Length, new Paczka(maxUpust == null ? System.DBNull.Value : (object)maxUpust, 4, 1), System.Data.DbType.Decimal, 5, new Paczka(cena1 == null ? System.DBNull.Value : (object)cena1, 14, 5), System.Data.DbType.Decimal, 5, new Paczka(cena2 == null ? System.DBNull.Value : (object)cena2, 14, 5), System.Data.DbType.Decimal, 5, new Paczka(cena3 == null ? System.DBNull.Value : (object)cena3, 14, 5), System.Data.DbType.Decimal, 5, new Paczka(cena4 == null ? System.DBNull.Value : (object)cena4, 14, 5), System.Data.DbType.Decimal, 5, new Paczka(cena5 == null ? System.DBNull.Value : (object)cena5, 14, 5), System.Data.DbType.Decimal, 5, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length, kodCennika == null ? System.DBNull.Value : (object)kodCennika, System.Data.DbType.AnsiString, kodCennika == null ? 1 : kodCennika.Length, kodPozycjiCennikowej == null ? System.DBNull.Value : (object)kodPozycjiCennikowej, System.Data.DbType.AnsiString, kodPozycjiCennikowej == null ? 1 : kodPozycjiCennikowej.Length);
            return true;
        }

        /// <summary>
        /// Only when OtworzTransakcje returns true does this method commit or roll back and close
        /// the connection; otherwise closing is left to whoever owns the open transaction.
        /// </summary>
        public bool Usun()
        {
            baza.OtworzPolaczenie();
            bool CzyTransakcja=baza.OtworzTransakcje();
            // Sets the in-memory stamps only; the update below stores upr.Login and GetDate()
            // independently.
            oper = upr.Login;
            dataCzas = DateTime.Now;
            try
            {
                // Stamps the row with the current login and server time right before it is
                // deleted, inside the same transaction when one was opened here.
                Modyfikuj();
                // Deletes by the key the object holds now, which is the same key the preceding
                // update just targeted.
                baza.PolBezW("delete from FAPozCen where KodCennika=@0 and KodPozycjiCennikowej=@1 ", kodCennika == null ? System.DBNull.Value : (object)kodCennika, System.Data.DbType.AnsiString, kodCennika == null ? 1 : kodCennika.Length, kodPozycjiCennikowej == null ? System.DBNull.Value : (object)kodPozycjiCennikowej, System.Data.DbType.AnsiString, kodPozycjiCennikowej == null ? 1 : kodPozycjiCennikowej.Length);
                if (CzyTransakcja)
                {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
            catch (Exception e)
            {
                // Rolling back undoes both the update and the delete, so the row stays as it was
                // before Usun, and the exception still reaches the caller.
                if (CzyTransakcja)
                {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                throw e;
            }
            return true;
        }
        #endregion

        #region metody pomocnicze
        /// <summary>
        /// Each field sits in its own try with an empty catch, so a missing column or unparseable
        /// value leaves just that field null and the rest still fill. Example: a row from a select
        /// without Oper yields an object with oper null. A null dr makes every IsNull throw inside
        /// its own try, so an all-null object comes back rather than null.
        /// </summary>
        public static FAPozCen DataRow2FAPozCen(DataRow dr)
        {            
            try
            {
                FAPozCen ok = new FAPozCen();
                try { ok.kodCennika = dr.IsNull("KodCennika") ? null : dr["KodCennika"].ToString(); }
                catch { }
                try { ok.kodPozycjiCennikowej = dr.IsNull("KodPozycjiCennikowej") ? null : dr["KodPozycjiCennikowej"].ToString(); }
                catch { }
                try { ok.nazwaPozycji1 = dr.IsNull("NazwaPozycji1") ? null : dr["NazwaPozycji1"].ToString(); }
                catch { }
                try { ok.nazwaPozycji2 = dr.IsNull("NazwaPozycji2") ? null : dr["NazwaPozycji2"].ToString(); }
                catch { }
                try { ok.nazwaPozycji3 = dr.IsNull("NazwaPozycji3") ? null : dr["NazwaPozycji3"].ToString(); }
                catch { }
                try { ok.nazwaPozycji4 = dr.IsNull("NazwaPozycji4") ? null : dr["NazwaPozycji4"].ToString(); }
                catch { }
                try { ok.nazwaPozycji5 = dr.IsNull("NazwaPozycji5") ? null : dr["NazwaPozycji5"].ToString(); }
                catch { }
                try { ok.jednostkaMiary = dr.IsNull("JednostkaMiary") ? null : dr["JednostkaMiary"].ToString(); }
                catch { }
                // Decimals go through ToString and decimal.Parse in the current culture, so a
                // culture that cannot read the text back leaves the field null.
                try { ok.vATProcent = dr.IsNull("VATProcent") ? (decimal?)null : decimal.Parse(dr["VATProcent"].ToString()); }
                catch { }
                try { ok.sWW = dr.IsNull("SWW") ? null : dr["SWW"].ToString(); }
                catch { }
                try { ok.maxUpust = dr.IsNull("MaxUpust") ? (decimal?)null : decimal.Parse(dr["MaxUpust"].ToString()); }
                catch { }
                try { ok.cena1 = dr.IsNull("Cena1") ? (decimal?)null : decimal.Parse(dr["Cena1"].ToString()); }
                catch { }
                try { ok.cena2 = dr.IsNull("Cena2") ? (decimal?)null : decimal.Parse(dr["Cena2"].ToString()); }
                catch { }
                try { ok.cena3 = dr.IsNull("Cena3") ? (decimal?)null : decimal.Parse(dr["Cena3"].ToString()); }
                catch { }
                try { ok.cena4 = dr.IsNull("Cena4") ? (decimal?)null : decimal.Parse(dr["Cena4"].ToString()); }
                catch { }
                try { ok.cena5 = dr.IsNull("Cena5") ? (decimal?)null : decimal.Parse(dr["Cena5"].ToString()); }
                catch { }
                try { ok.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); }
                catch { }
                // DateTime.ToString's default format has no fractional seconds, so the parsed
                // value loses milliseconds.
                try { ok.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : DateTime.Parse(dr["DataCzas"].ToString()); }
                catch { }
                return ok;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Linear scan returning the first row index whose two key columns, as strings, equal x's
        /// keys with ordinal case-sensitive comparison, or -1. Both key fields of x must be
        /// non-null, since ToString is called on them.
        /// </summary>
        public static int SzukajPozWDT(FAPozCen x, System.Data.DataTable dt)
        {
            if (x != null)
            {
                int ktory = 0;
                while (ktory < dt.Rows.Count && (dt.Rows[ktory]["KodCennika"].ToString() != x.kodCennika.ToString() || dt.Rows[ktory]["KodPozycjiCennikowej"].ToString() != x.kodPozycjiCennikowej.ToString())) ktory++;
                return ktory == dt.Rows.Count ? -1 : ktory;
            }
            else return -1;
        }

        /// <summary>
        /// Returns the first row whose named column, as a string, equals wartKolumny. An unknown
        /// column name throws inside the try and also yields null, so null means either no match or
        /// a bad name. A null wartKolumny never matches because ToString does not return null.
        /// </summary>
        public static FAPozCen SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, System.Data.DataTable dt)
        {
            try
            {
                int ktory = 0;
                while (ktory < dt.Rows.Count && dt.Rows[ktory][nazwaKolumny].ToString() != wartKolumny) ktory++;
                if (ktory == dt.Rows.Count) return null;
                return DataRow2FAPozCen(dt.Rows[ktory]);
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region "Metody Interfejsu"
        /// <summary>
        /// Like the other three interface methods, it ignores klucz and returns a fixed value:
        /// null, false, or an empty string.
        /// </summary>
        public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
        {
            return null;
        }

        public bool I_SprawdzPoprawnosc(string klucz)
        {
            return false;
        }

        public string I_PobierzOpis(string klucz)
        {
            return "";
        }

        public string I_DajKlucz() 
        {
            return "";
        }
        #endregion
    }
}
