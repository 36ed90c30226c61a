/*
 * Maps rows of the FARejFakt table to FARejFakt objects keyed by RejestrFaktur, and writes them
 * back. The static query methods fill a table named FARejFakt in a caller-supplied DataSet and set
 * its primary key, while DajObiekt and the search helpers turn single DataRows into objects
 * through DataRow2FARejFakt. The instance methods Dopisz, Modyfikuj and Usun write the object's
 * public fields back, stamping Oper from the current login and DataCzas from the server clock.
 * Every database call goes through the static baza and upr fields, so SetBaza and SetUprawnienia
 * must be called before any other member. Query parameters are passed as flat triples of value,
 * DbType and size, where @n names the n-th triple.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Windows.Forms;

using Infra.Formy;
using Infra.Bazy;
using Infra.Standardy;
using Infra.Bezpieczenstwo;

// ================================================================================================================
// FARejFakt.cs napisany przez Modul Genorator Infrastruktury
// ================================================================================================================

// style programowania: Infra
// baza danych FARejFakt
// klasa abstrakcyjna: FARejFakt
// atrybut odwzorowany: RejestrFaktur, nazwa, sposobNumeracji, formatNumeruFaktury, znakRozdzielenia, rejFiskal, odBrutto, rejWalut, zaliczki, rejKorekt, nrWlasny, ileNaWskaznik, wspolnaNumeracja, trescDoFK, oper, dataCzas
// atrybut klasy: rejestrFaktur, nazwa, sposobNumeracji, formatNumeruFaktury, znakRozdzielenia, rejFiskal, odBrutto, rejWalut, zaliczki, rejKorekt, nrWlasny, ileNaWskaznik, wspolnaNumeracja, trescDoFK, oper, dataCzas
// klucz podstawowy: RejestrFaktur
// ================================================================================================================

namespace Faktura
{
	[InitDb][InitUpr]
	public class FARejFakt: IKlasaDziedzinowa 
	{
	  /// <summary>
	  /// Copies every argument into the matching public field without touching the database; call
	  /// Dopisz or Modyfikuj afterwards to persist the object.
	  /// </summary>
	  public FARejFakt(string rejestrFaktur, string nazwa, string sposobNumeracji, string formatNumeruFaktury, string znakRozdzielenia, Nullable<bool> rejFiskal, Nullable<bool> odBrutto, Nullable<bool> rejWalut, Nullable<bool> zaliczki, Nullable<bool> rejKorekt, Nullable<bool> nrWlasny, Nullable<int> ileNaWskaznik, Nullable<bool> wspolnaNumeracja, string trescDoFK, string oper, Nullable<DateTime> dataCzas)
	  {
            this.rejestrFaktur = rejestrFaktur;
            this.nazwa = nazwa;
            this.sposobNumeracji = sposobNumeracji;
            this.formatNumeruFaktury = formatNumeruFaktury;
            this.znakRozdzielenia = znakRozdzielenia;
            this.rejFiskal = rejFiskal;
            this.odBrutto = odBrutto;
            this.rejWalut = rejWalut;
            this.zaliczki = zaliczki;
            this.rejKorekt = rejKorekt;
            this.nrWlasny = nrWlasny;
            this.ileNaWskaznik = ileNaWskaznik;
            this.wspolnaNumeracja = wspolnaNumeracja;
            this.trescDoFK = trescDoFK;
            this.oper = oper;
            this.dataCzas = dataCzas;
	    }
	    /// <summary>
	    /// Leaves every field null; DataRow2FARejFakt starts from this and fills the fields column
	    /// by column.
	    /// </summary>
	    public FARejFakt()
	    {
	    }
        public static DataSet DajWszystko(DataSet ds)
        {
            // Adds the rows to the caller's DataSet under the table name FARejFakt, so the same
            // DataSet can be reused by the other DajWszystko overloads and the filter methods.
            baza.PolDajDS_DA(
                "select rejestrFaktur, nazwa, sposobNumeracji, formatNumeruFaktury, znakRozdzielenia, rejFiskal, odBrutto, rejWalut, zaliczki, rejKorekt, nrWlasny, ileNaWskaznik, wspolnaNumeracja, trescDoFK, oper, dataCzas from FARejFakt"
                , "FARejFakt", ds);
            // Setting RejestrFaktur as the primary key lets callers use Rows.Find on the register
            // code; the same line closes every DataSet-filling method in this class.
            ds.Tables["FARejFakt"].PrimaryKey = new DataColumn[] { ds.Tables["FARejFakt"].Columns["RejestrFaktur"] };
            return ds;
        }
        public static FARejFakt DajObiekt(string rejestrFaktur)
        {
            // A null key is sent as DBNull with size 1, and `RejestrFaktur = NULL` matches no row
            // in SQL, so a null key yields an empty table and a null result.
            DataTable dt = baza.PolDajDT_DA(
                "select rejestrFaktur, nazwa, sposobNumeracji, formatNumeruFaktury, znakRozdzielenia, rejFiskal, odBrutto, rejWalut, zaliczki, rejKorekt, nrWlasny, ileNaWskaznik, wspolnaNumeracja, trescDoFK, oper, dataCzas from FARejFakt where RejestrFaktur=@0"
                , new object[] { rejestrFaktur == null ? DBNull.Value : (object)rejestrFaktur, System.Data.DbType.AnsiString, rejestrFaktur == null ? 1 : rejestrFaktur.Length }
            );
            FARejFakt x = null;
            // Only the first row is converted; the key is the primary key, so there is at most one
            // match.
            if (dt.Rows.Count > 0)
                x = DataRow2FARejFakt(dt.Rows[0]);
            return x;
        }
        public static bool CzyIstnieje(string rejestrFaktur)
        {
            int liczba = 0;
            // Counts the matching rows instead of loading them, so existence is checked without
            // building an object.
            liczba = baza.PolDajInt(
                "select count(*) from FARejFakt where RejestrFaktur=@0"
                , new object[] { rejestrFaktur == null ? DBNull.Value : (object)rejestrFaktur, System.Data.DbType.AnsiString, rejestrFaktur == null ? 1 : rejestrFaktur.Length }
            );
            return (liczba > 0) ? true : false;
        }
        public bool Dopisz()
        {
            // DataCzas is filled by the server's GetDate() and Oper by upr.Login, so the
            // instance's own oper and dataCzas fields are not written by the insert. Every
            // nullable field becomes DBNull with size 1 when it has no value. Strings pass their
            // length as the size, booleans pass 1 and the integer passes 4.
            baza.PolBezW(
                "insert into FARejFakt(RejestrFaktur, Nazwa, SposobNumeracji, FormatNumeruFaktury, ZnakRozdzielenia, RejFiskal, OdBrutto, RejWalut, Zaliczki, RejKorekt, NrWlasny, IleNaWskaznik, WspolnaNumeracja, TrescDoFK, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, GetDate())"
                , new object[] { rejestrFaktur == null ? DBNull.Value : (object)rejestrFaktur, System.Data.DbType.AnsiString, rejestrFaktur == null ? 1 : rejestrFaktur.Length
                , nazwa == null ? DBNull.Value : (object)nazwa, System.Data.DbType.AnsiString, nazwa == null ? 1 : nazwa.Length
                , sposobNumeracji == null ? DBNull.Value : (object)sposobNumeracji, System.Data.DbType.AnsiString, sposobNumeracji == null ? 1 : sposobNumeracji.Length
                , formatNumeruFaktury == null ? DBNull.Value : (object)formatNumeruFaktury, System.Data.DbType.AnsiString, formatNumeruFaktury == null ? 1 : formatNumeruFaktury.Length
                , znakRozdzielenia == null ? DBNull.Value : (object)znakRozdzielenia, System.Data.DbType.AnsiString, znakRozdzielenia == null ? 1 : znakRozdzielenia.Length
                , rejFiskal == null ? DBNull.Value : (object)rejFiskal, System.Data.DbType.Boolean, rejFiskal == null ? 1 : 1
                , odBrutto == null ? DBNull.Value : (object)odBrutto, System.Data.DbType.Boolean, odBrutto == null ? 1 : 1
                , rejWalut == null ? DBNull.Value : (object)rejWalut, System.Data.DbType.Boolean, rejWalut == null ? 1 : 1
                , zaliczki == null ? DBNull.Value : (object)zaliczki, System.Data.DbType.Boolean, zaliczki == null ? 1 : 1
                , rejKorekt == null ? DBNull.Value : (object)rejKorekt, System.Data.DbType.Boolean, rejKorekt == null ? 1 : 1
                , nrWlasny == null ? DBNull.Value : (object)nrWlasny, System.Data.DbType.Boolean, nrWlasny == null ? 1 : 1
                , ileNaWskaznik == null ? DBNull.Value : (object)ileNaWskaznik, System.Data.DbType.Int32, ileNaWskaznik == null ? 1 : 4
                , wspolnaNumeracja == null ? DBNull.Value : (object)wspolnaNumeracja, System.Data.DbType.Boolean, wspolnaNumeracja == null ? 1 : 1
                , trescDoFK == null ? DBNull.Value : (object)trescDoFK, System.Data.DbType.AnsiString, trescDoFK == null ? 1 : trescDoFK.Length
                , upr.Login, System.Data.DbType.AnsiString, upr.Login.Length
                });
            // Returns true once the command has been issued; this method itself never returns
            // false.
            return true;
        }
        public bool Modyfikuj()
        {
            // RejestrFaktur is set from the same field it is matched on (@0 and @15 carry the same
            // value), so this cannot rename a register. It only rewrites the row whose key equals
            // the current rejestrFaktur.
            baza.PolBezW(
                "update FARejFakt set RejestrFaktur=@0, Nazwa=@1, SposobNumeracji=@2, FormatNumeruFaktury=@3, ZnakRozdzielenia=@4, RejFiskal=@5, OdBrutto=@6, RejWalut=@7, Zaliczki=@8, RejKorekt=@9, NrWlasny=@10, IleNaWskaznik=@11, WspolnaNumeracja=@12, TrescDoFK=@13, Oper=@14, DataCzas=GetDate() where RejestrFaktur=@15"
                , new object[] { rejestrFaktur == null ? DBNull.Value : (object)rejestrFaktur, System.Data.DbType.AnsiString, rejestrFaktur == null ? 1 : rejestrFaktur.Length
                , nazwa == null ? DBNull.Value : (object)nazwa, System.Data.DbType.AnsiString, nazwa == null ? 1 : nazwa.Length
                , sposobNumeracji == null ? DBNull.Value : (object)sposobNumeracji, System.Data.DbType.AnsiString, sposobNumeracji == null ? 1 : sposobNumeracji.Length
                , formatNumeruFaktury == null ? DBNull.Value : (object)formatNumeruFaktury, System.Data.DbType.AnsiString, formatNumeruFaktury == null ? 1 : formatNumeruFaktury.Length
                , znakRozdzielenia == null ? DBNull.Value : (object)znakRozdzielenia, System.Data.DbType.AnsiString, znakRozdzielenia == null ? 1 : znakRozdzielenia.Length
                , rejFiskal == null ? DBNull.Value : (object)rejFiskal, System.Data.DbType.Boolean, rejFiskal == null ? 1 : 1
                , odBrutto == null ? DBNull.Value : (object)odBrutto, System.Data.DbType.Boolean, odBrutto == null ? 1 : 1
                , rejWalut == null ? DBNull.Value : (object)rejWalut, System.Data.DbType.Boolean, rejWalut == null ? 1 : 1
                , zaliczki == null ? DBNull.Value : (object)zaliczki, System.Data.DbType.Boolean, zaliczki == null ? 1 : 1
                , rejKorekt == null ? DBNull.Value : (object)rejKorekt, System.Data.DbType.Boolean, rejKorekt == null ? 1 : 1
                , nrWlasny == null ? DBNull.Value : (object)nrWlasny, System.Data.DbType.Boolean, nrWlasny == null ? 1 : 1
                , ileNaWskaznik == null ? DBNull.Value : (object)ileNaWskaznik, System.Data.DbType.Int32, ileNaWskaznik == null ? 1 : 4
                , wspolnaNumeracja == null ? DBNull.Value : (object)wspolnaNumeracja, System.Data.DbType.Boolean, wspolnaNumeracja == null ? 1 : 1
                , trescDoFK == null ? DBNull.Value : (object)trescDoFK, System.Data.DbType.AnsiString, trescDoFK == null ? 1 : trescDoFK.Length
                , upr.Login, System.Data.DbType.AnsiString, upr.Login.Length
                , rejestrFaktur == null ? DBNull.Value : (object)rejestrFaktur, System.Data.DbType.AnsiString, rejestrFaktur == null ? 1 : rejestrFaktur.Length
                });
            // Like Dopisz, this returns true once the command has been issued, even if no row
            // matched the key.
            return true;
        }
        public bool Usun()
        {
            // Opens the connection and a transaction around both statements, so the audit update
            // and the delete either both happen or neither does.
            baza.OtworzPolaczenie();
            // Only when OtworzTransakcje reports true does this method commit or roll back and
            // close the connection itself; otherwise it leaves both open.
            bool transakcja = baza.OtworzTransakcje(); 
            // Sets the operator in memory before the update. Modyfikuj reads upr.Login directly,
            // so the row receives the same login.
            oper = upr.Login;
            // Only the in-memory copy gets the client time; the row written by Modyfikuj gets the
            // server's GetDate().
            dataCzas = DateTime.Now;
            try
            {
                // Writes Oper and DataCzas to the row inside the transaction just before it is
                // deleted, so the last change records who deleted it and when.
                this.Modyfikuj();
                baza.PolBezW(
                    "delete from FARejFakt where RejestrFaktur=@0 "
                    , new object[] { rejestrFaktur == null ? DBNull.Value : (object)rejestrFaktur, System.Data.DbType.AnsiString, rejestrFaktur == null ? 1 : rejestrFaktur.Length }
                );
                if (transakcja) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            }
            catch (Exception e)
            {
                // Rolls back both the update and the delete, then rethrows, so the caller still
                // sees the failure.
                if (transakcja) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                throw e;
            }

            return true;
        }
        //==================================== transformacje ============================================
        public static FARejFakt DataRow2FARejFakt(DataRow dr) {
            // Each column is read in its own try block, so a missing column or an unparseable
            // value leaves only that field null and the rest are still filled.
            try
            {
                FARejFakt x = new FARejFakt();
                // Column lookup uses the capitalised names; DataRow column names match without
                // regard to case, so this also reads the lowercase columns returned by the select
                // statements.
                try { x.rejestrFaktur = dr.IsNull("RejestrFaktur") ? null : dr["RejestrFaktur"].ToString(); } catch { }
                try { x.nazwa = dr.IsNull("Nazwa") ? null : dr["Nazwa"].ToString(); } catch { }
                try { x.sposobNumeracji = dr.IsNull("SposobNumeracji") ? null : dr["SposobNumeracji"].ToString(); } catch { }
                try { x.formatNumeruFaktury = dr.IsNull("FormatNumeruFaktury") ? null : dr["FormatNumeruFaktury"].ToString(); } catch { }
                try { x.znakRozdzielenia = dr.IsNull("ZnakRozdzielenia") ? null : dr["ZnakRozdzielenia"].ToString(); } catch { }
                // The value goes through its string form, so a bit column read as True/False
                // parses with bool.Parse. Text such as "1" would throw and leave the field null.
                try { x.rejFiskal = dr.IsNull("RejFiskal") ? (Nullable<bool>)null : bool.Parse(dr["RejFiskal"].ToString()); } catch { }
                try { x.odBrutto = dr.IsNull("OdBrutto") ? (Nullable<bool>)null : bool.Parse(dr["OdBrutto"].ToString()); } catch { }
                try { x.rejWalut = dr.IsNull("RejWalut") ? (Nullable<bool>)null : bool.Parse(dr["RejWalut"].ToString()); } catch { }
                try { x.zaliczki = dr.IsNull("Zaliczki") ? (Nullable<bool>)null : bool.Parse(dr["Zaliczki"].ToString()); } catch { }
                try { x.rejKorekt = dr.IsNull("RejKorekt") ? (Nullable<bool>)null : bool.Parse(dr["RejKorekt"].ToString()); } catch { }
                try { x.nrWlasny = dr.IsNull("NrWlasny") ? (Nullable<bool>)null : bool.Parse(dr["NrWlasny"].ToString()); } catch { }
                // IleNaWskaznik is parsed from its string form; a value outside the int range or a
                // non-numeric value leaves the field null.
                try { x.ileNaWskaznik = dr.IsNull("IleNaWskaznik") ? (Nullable<int>)null : int.Parse(dr["IleNaWskaznik"].ToString()); } catch { }
                try { x.wspolnaNumeracja = dr.IsNull("WspolnaNumeracja") ? (Nullable<bool>)null : bool.Parse(dr["WspolnaNumeracja"].ToString()); } catch { }
                try { x.trescDoFK = dr.IsNull("TrescDoFK") ? null : dr["TrescDoFK"].ToString(); } catch { }
                try { x.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); } catch { }
                // DateTime.Parse uses the current culture on the string form of the value, so the
                // round trip from DateTime to string and back is done in the same culture.
                try { x.dataCzas = dr.IsNull("DataCzas") ? (Nullable<DateTime>)null : DateTime.Parse(dr["DataCzas"].ToString()); } catch { }
                return x;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// A linear search by key; with rows keyed "A", "B" and x.rejestrFaktur = "B" it stops at i
        /// = 1 and returns 1. Running off the end, or a null x, gives -1. x.rejestrFaktur must not
        /// be null when x is given.
        /// </summary>
        public static int SzukajPozWDT(FARejFakt x, DataTable dt) {
            if (x != null)
            {
                int i = 0;
                while (i < dt.Rows.Count && dt.Rows[i]["RejestrFaktur"].ToString() != x.rejestrFaktur.ToString()) i++;
                // When i reaches dt.Rows.Count no row matched, so -1 is returned instead of an
                // index past the end.
                return i == dt.Rows.Count ? -1 : i;
            }
            else
                return -1;
        }
        /// <summary>
        /// Compares the string form of any named column with wartKolumny and converts the first
        /// matching row. A missing column name throws inside the try, and the catch turns that into
        /// null, just like no match.
        /// </summary>
        public static FARejFakt SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt) {
            try
            { 
                int i = 0;
                while (i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny) i++;
                // No row matched, so there is nothing to convert.
                if (i == dt.Rows.Count)
                    return null;
                return DataRow2FARejFakt(dt.Rows[i]);
            }
            catch
            {
                return null;
            }
        }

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
        //==================================== metody danych ============================================
        public static DataSet DajWszystko(bool pWalutowy, DataSet ds)
        {
            // Uses select *, so every column of the table is loaded, and only the registers whose
            // RejWalut equals pWalutowy are kept. Rows with a NULL RejWalut match neither true nor
            // false.
            baza.PolDajDS_DA(
                "select * from FARejFakt where RejWalut=@0"
                , "FARejFakt", ds
                , new object[] { pWalutowy, DbType.Boolean, 1});
            ds.Tables["FARejFakt"].PrimaryKey = new DataColumn[] { ds.Tables["FARejFakt"].Columns["RejestrFaktur"] };
            return ds;
        }
        public static DataSet DajWszystko(string pRejestr, DataSet ds)
        {
            // The value "*" means all registers; any other value selects that single register.
            string sql = "select * from FARejFakt where RejestrFaktur=@0";
            if (pRejestr == "*")
                sql = "select * from FARejFakt";
            // The parameter triple is sent even when the "*" query has no @0, and pRejestr.Length
            // is read, so pRejestr must not be null.
            baza.PolDajDS_DA(
                sql
                , "FARejFakt", ds
                , new object[] { pRejestr, DbType.String, pRejestr.Length });
            ds.Tables["FARejFakt"].PrimaryKey = new DataColumn[] { ds.Tables["FARejFakt"].Columns["RejestrFaktur"] };
            return ds;
        }
        public static DataSet DajWszystkoBezWskazanych(string[] pRejestry, DataSet ds)
        {
            // The always-true `1=1` lets every exclusion be appended as "and ..." without checking
            // whether it is the first.
            string sql = "select * from FARejFakt where 1=1  ";
            List<object> parametry = new List<object>();
            // Null, empty and whitespace-only entries are skipped, so they exclude nothing; an
            // array with only such entries returns every register.
            for (int i = 0; i < pRejestry.Length; i++ )
                if (!string.IsNullOrWhiteSpace(pRejestry[i]))
                {
                    // parametry.Count / 3 is the number of triples already added, which becomes
                    // the parameter index. For {"A", "", "C"} this gives "<>@0" for A and "<>@1"
                    // for C, with parameters [A, AnsiString, 1, C, AnsiString, 1].
                    sql = sql + " and RejestrFaktur<>@" + (parametry.Count / 3) + " ";
                    parametry.Add(pRejestry[i]);
                    parametry.Add(DbType.AnsiString);
                    parametry.Add(pRejestry[i].Length);
                }
            // Uses the overload without parameters when nothing was excluded.
            if (parametry.Count > 0)
                baza.PolDajDS_DA(
                    sql
                    , "FARejFakt", ds
                    , parametry.ToArray());
            else
                baza.PolDajDS_DA(
                    sql
                    , "FARejFakt", ds);
            ds.Tables["FARejFakt"].PrimaryKey = new DataColumn[] { ds.Tables["FARejFakt"].Columns["RejestrFaktur"] };
            return ds;
        }
        public static DataSet DajTylkoFaktury(DataSet ds)
        {
            // Keeps only registers with RejKorekt=0; rows where RejKorekt is NULL are dropped too,
            // because NULL does not equal 0 in SQL.
            baza.PolDajDS_DA(
                "select * from FARejFakt where RejKorekt=0"
                , "FARejFakt", ds
                );
            ds.Tables["FARejFakt"].PrimaryKey = new DataColumn[] { ds.Tables["FARejFakt"].Columns["RejestrFaktur"] };
            return ds;
        }
        public static DataTable DajRejestryFakturWspolnaNumeracja(DataTable dt)
        {
            // The method returns the new table built by PolDajDT_DA holding non-correction
            // registers with WspolnaNumeracja=1, not the table passed in.
            dt = baza.PolDajDT_DA(
                "select * from FARejFakt where RejKorekt=0 and WspolnaNumeracja=1"
                , "FARejFakt");
            return dt;
        }
        public static DataSet DajTylkoKorekty(DataSet ds)
        {
            // The counterpart of DajTylkoFaktury: only rows with RejKorekt=1, and again rows where
            // RejKorekt is NULL are excluded.
            baza.PolDajDS_DA(
                "select * from FARejFakt where RejKorekt=1"
                , "FARejFakt", ds
                );
            ds.Tables["FARejFakt"].PrimaryKey = new DataColumn[] { ds.Tables["FARejFakt"].Columns["RejestrFaktur"] };
            return ds;
        }
        //======================================== atrybuty ============================================
        public string rejestrFaktur = null;
        /// <summary>
        /// Each public field corresponds to the table column with the same name capitalised. A null
        /// value stands for a NULL column and is written as DBNull by Dopisz and Modyfikuj.
        /// </summary>
        public string nazwa = null;
        public string sposobNumeracji = null;
        public string formatNumeruFaktury = null;
        public string znakRozdzielenia = null;
        public Nullable<bool> rejFiskal = null;
        public Nullable<bool> odBrutto = null;
        public Nullable<bool> rejWalut = null;
        public Nullable<bool> zaliczki = null;
        public Nullable<bool> rejKorekt = null;
        public Nullable<bool> nrWlasny = null;
        public Nullable<int> ileNaWskaznik = null;
        public Nullable<bool> wspolnaNumeracja = null;
        public string trescDoFK = null;
        /// <summary>
        /// Holds the login read from the row; the insert and update take the login from upr instead
        /// of from this field.
        /// </summary>
        public string oper = null;
        public Nullable<DateTime> dataCzas = null;

        /// <summary>
        /// Shared by every instance and every static method; it stays null until SetBaza is called,
        /// and each query dereferences it.
        /// </summary>
        private static DostepBd baza;
        /// <summary>
        /// Dopisz, Modyfikuj and Usun read upr.Login, so SetUprawnienia must run before any write.
        /// </summary>
        private static Uprawnienia upr;
        /// <summary>
        /// Replaces the connection used by every FARejFakt call from then on.
        /// </summary>
        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }
	}
}
