/*
 * Holds the business queries and operations on invoice headers that go beyond single-row access,
 * using the static baza and upr from the other part of the class. Most methods fill a caller's
 * DataSet with headers chosen by register, period, number range, posting state or payer, and then
 * set the four-column primary key on the result. Usun removes a header, and optionally the linked
 * CZNaliczeniaMc row, inside a transaction it may open itself. DajKolejnyNrFakt picks the next
 * invoice number, SprzedajSumyWgStawek-style correction is done by SprawdzSumyWgStawek, which
 * fixes item VAT per rate and rewrites the total, and DajNrFakt and OdkodujNrFaktTekst convert
 * between key fields and printed invoice numbers using the register's format digits.
 */
using System;
using System.Data;
using System.Windows;
using System.Linq;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Formy;
using Infra.Standardy;
using Infra.Bezpieczenstwo;

namespace Faktura
{
    /// <summary>
    /// Klasa obsługująca wszystkie operacje zależne od charakteru danych 
    /// </summary>
    public partial class FAFaktNag
    {
        /// <summary>
        /// Finds a header by register, number and year without a month, which suits registers
        /// numbered per year. If several months share that number, the first row the database
        /// returns is used.
        /// </summary>
        public static FAFaktNag DajObiekt(
                    string rejestrFaktur,
                    System.Nullable<System.Int32> nrFaktury,
                    System.Nullable<System.Int32> rokSprzedazy
                )
        {
            // Selects every column with *, so DataRow2FAFaktNag finds all fields by their stored
            // names.
            string sql = "select * from FAFaktNag where RejestrFaktur=@0 AND NrFaktury=@1 AND RokSprzedazy=@2";
            DataTable dt = baza.PolDajDT_DA(sql, rejestrFaktur == null ? (object)DBNull.Value : (object)rejestrFaktur, DbType.AnsiString, rejestrFaktur == null ? 1 : rejestrFaktur.Length, nrFaktury == null ? (object)DBNull.Value : (object)nrFaktury, DbType.Int32, nrFaktury == null ? 1 : 4, rokSprzedazy == null ? (object)DBNull.Value : (object)rokSprzedazy, DbType.Int32, rokSprzedazy == null ? 1 : 4);
            FAFaktNag rec = null;
            if (dt.Rows.Count > 0) rec = DataRow2FAFaktNag(dt.Rows[0]);
            return rec;
        }

        /// <summary>
        /// Deletes this header. When usuwacCZNaliczenia is true and the linked rent key has four
        /// parts, it also deletes the matching CZNaliczeniaMc row. nrFaktury, rokSprzedazy and
        /// miesiacSprzedazy must be non-null, because their .Value is read before the first try.
        /// </summary>
        public bool Usun(bool usuwacCZNaliczenia) {
            // OtworzTransakcje reports whether this call started a transaction. Only then does
            // Usun commit or roll back and close the connection; otherwise the caller's
            // transaction stays open for the caller to finish.
            baza.OtworzPolaczenie(); bool rozpoczetoTransakcje = baza.OtworzTransakcje();
            //-- sprawdz czy istnieje powiązanie faktury z czynszem właściciela i czynszu właściciela z naliczeniami
            FAFaktNagDodInfo fv = FAFaktNagDodInfo.DajObiekt(rejestrFaktur, nrFaktury.Value, rokSprzedazy.Value, miesiacSprzedazy.Value);
            try {
                if (fv != null) {
                    // The rent key is split on '|'. For example, "B1|12|3|1" gives tab[0] "B1" as
                    // KodBudynku, tab[1] "12" as NrDomu, tab[2] "3" as NrLokalu and tab[3] "1" as
                    // LpLokatora. A null key becomes "" and gives one part, so nothing is deleted
                    // from CZNaliczeniaMc.
                    string[] tab = (fv.czynszKlucz ?? "").Split('|');
                    // The single & evaluates both sides. The charge row is removed only when there
                    // are exactly four parts and the caller asked for it.
                    if (tab.Length == 4 & usuwacCZNaliczenia) {
                        string sql_naliczMc = "delete from CZNaliczeniaMc where rok=@0 and Mc=@1 and KodBudynku=@2 AND NrDomu=@3 AND NrLokalu=@4 AND LpLokatora=@5 and NrDowodu=@6";
                        // Year and month come from this invoice, and NrDowodu is the invoice
                        // number as text. tab[3] must parse as an integer; otherwise int.Parse
                        // throws, the catch below rolls back, and the exception goes on to the
                        // caller.
                        baza.PolBezW(sql_naliczMc, rokSprzedazy, DbType.Int16, 16, miesiacSprzedazy, DbType.Int16, 16, tab[0], DbType.AnsiString, tab[0].Length, tab[1], DbType.AnsiString, tab[1].Length, tab[2], DbType.AnsiString, tab[2].Length, int.Parse(tab[3]), DbType.Int16, 16, nrFaktury.Value.ToString(), DbType.String, nrFaktury.ToString().Length);
                    }
                }
            } catch {
                // Rolls back only what this call opened; then the bare throw passes the original
                // exception on.
                if (rozpoczetoTransakcje) {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                throw;
            }
            // These assignments change only the object in memory. Modyfikuj itself writes
            // upr.Login into Oper and the server time into DataCzas.
            oper = upr.Login;
            dataCzas = DateTime.Now;
            try {
                //-- najpierw zapisz operatora usuwającego, potem skasuj rekord
                this.Modyfikuj();
                string sql = "delete from FAFaktNag where RejestrFaktur=@0 and NrFaktury=@1 and RokSprzedazy=@2 and MiesiacSprzedazy=@3 ";
                // Deletes by the full four-part key; null key parts are sent as DBNull.
                baza.PolBezW(sql, rejestrFaktur == null ? (object)DBNull.Value : (object)rejestrFaktur, DbType.AnsiString, rejestrFaktur == null ? 1 : rejestrFaktur.Length, nrFaktury == null ? (object)DBNull.Value : (object)nrFaktury, DbType.Int32, nrFaktury == null ? 1 : 4, rokSprzedazy == null ? (object)DBNull.Value : (object)rokSprzedazy, DbType.Int32, rokSprzedazy == null ? 1 : 4, miesiacSprzedazy == null ? (object)DBNull.Value : (object)miesiacSprzedazy, DbType.Int32, miesiacSprzedazy == null ? 1 : 4);
                // Commits only when this call started the transaction, so the charge delete, the
                // update and the header delete are kept together.
                if (rozpoczetoTransakcje) { 
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }catch(Exception e){ 
                // On any failure in the update or delete, a transaction this call opened is rolled
                // back and the connection closed before the exception is thrown again.
                if(rozpoczetoTransakcje) {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                throw e;
            }
            // Reached only when nothing threw; the number of deleted rows is not checked.
            return true;
        }
    
        /// <summary>
        /// Przygotowuje dataset wg podanych kryteriów 
        /// </summary>
        public static DataSet DajDoListyFaktur(DateTime pDataSprzedazyOD, DateTime pDataSprzedazyDO, string pWarunekWhere, bool czynsze, DataSet ds)
        {
            // Builds the invoice list for issue dates from pDataSprzedazyOD to pDataSprzedazyDO,
            // both ends included. pWarunekWhere is pasted into the SQL text as it is, so it must
            // be empty or a complete continuation such as " and fn.RejestrFaktur='FV'". When
            // czynsze is true, the PlatnikMiejscowosc column carries fnDod.CzynszAdres instead.
            // Zaplaty is a constant 0 column. Sporzadzil falls back to WystawilUpowazniony when
            // the linked value is NULL or empty.
            baza.PolDajDS_DA (@"Select fn.RejestrFaktur, fn.NrFaktury, fn.RokSprzedazy, fn.MiesiacSprzedazy, fn.DataWystawienia,
                                       fn.TerminZaplaty, fn.PlatnikSySlow, fn.PlatnikSyKth, fn.PlatnikNaSkrKth, 
                                       " + (czynsze ? "fnDod.CzynszAdres PlatnikMiejscowosc," : "fn.PlatnikMiejscowosc,") + @"
                                       fn.WalutaPrzelwZl, 
                                       fn.PlatnikSyKraj, fn.WalutaSymbol, 
                                       fn.WalutaKwota, fn.WystawilUpowazniony,
                                       0 Zaplaty, 
                                       case when coalesce(fnDod.Sporzadzil,'')='' then fn.WystawilUpowazniony else coalesce(fnDod.Sporzadzil,'') end Sporzadzil,
                                       coalesce(fnDod.Sprzedawca,'') Sprzedawca,
                                       fn.dataczas
                                 from FAFaktNag fn
                                      LEFT OUTER JOIN
	                                 FAFaktNagDodInfo fnDod ON fn.RejestrFaktur = fnDod.RejestrFaktur AND fn.NrFaktury=fnDod.NrFaktury and fn.RokSprzedazy=fnDod.RokSprzedazy and fn.MiesiacSprzedazy=fnDod.MiesiacSprzedazy
                                 where fn.DataWystawienia>=@0 and fn.DataWystawienia<=@1 " + pWarunekWhere + @"
                                 order by fn.DataWystawienia desc, fn.DataCzas desc"
                                , "FAFaktNag", ds, pDataSprzedazyOD, DbType.DateTime, 10, pDataSprzedazyDO, DbType.DateTime, 10);
            // The key is the same four columns as the table. Rows come newest issue date first,
            // and then newest DataCzas within a date.
            ds.Tables["FAFaktNag"].PrimaryKey = new DataColumn[] { ds.Tables["FAFaktNag"].Columns["RejestrFaktur"], ds.Tables["FAFaktNag"].Columns["NrFaktury"], ds.Tables["FAFaktNag"].Columns["RokSprzedazy"], ds.Tables["FAFaktNag"].Columns["MiesiacSprzedazy"] };
            return ds;
        }
        /// <summary>
        /// Returns the headers of one register, year and month whose numbers lie from pNrFaktOd to
        /// pNrFaktDo, both ends included, sorted by number. pRejestr must not be null, because its
        /// Length is read.
        /// </summary>
        public static DataSet DajPrzedzialFaktur(string pRejestr, int pRok, int pMies, int pNrFaktOd, int pNrFaktDo, DataSet ds) {
            baza.PolDajDS_DA(@"Select * from FAFaktNag
                            where RejestrFaktur=@0 and RokSprzedazy=@1 and MiesiacSprzedazy=@2 and NrFaktury>=@3 and NrFaktury<=@4
                            order by NrFaktury"
                            , "FAFaktNag", ds
                            , pRejestr, DbType.String, pRejestr.Length
                            , pRok, DbType.Int32, 32
                            , pMies, DbType.Int32, 32
                            , pNrFaktOd, DbType.Int32, 32
                            , pNrFaktDo, DbType.Int32, 32);
            ds.Tables["FAFaktNag"].PrimaryKey = new DataColumn[] { ds.Tables["FAFaktNag"].Columns["RejestrFaktur"], ds.Tables["FAFaktNag"].Columns["NrFaktury"], ds.Tables["FAFaktNag"].Columns["RokSprzedazy"], ds.Tables["FAFaktNag"].Columns["MiesiacSprzedazy"] };
            return ds;
        }
        /// <summary>
        /// Returns true when the given invoice exists with PrzetranDoFK=1. An invoice that does not
        /// exist also gives false.
        /// </summary>
        public static bool CzyFakturaZaksiegowana(string pRejestr, int pRok, int pMies, int pNrFakt) {
            return 0 < baza.PolDajInt(@"Select count(*) from FAFaktNag
                            where RejestrFaktur=@0 and RokSprzedazy=@1 and MiesiacSprzedazy=@2 and NrFaktury=@3 and PrzetranDoFK=1"
                            , pRejestr, DbType.String, pRejestr.Length
                            , pRok, DbType.Int32, 32
                            , pMies, DbType.Int32, 32
                            , pNrFakt, DbType.Int32, 32);
        }
        /// <summary>
        /// Selects unposted headers (PrzetranDoFK=0) with DataSprzedazy in the range and numbers
        /// from pNrFaktOD to pNrFaktDO. The register bounds apply only when given. When pRejCzynsz
        /// is not blank, that register is left out.
        /// </summary>
        public static DataSet DajNiezaksiegowaneBezCzynszu(DateTime pDataSprzedazyOD, DateTime pDataSprzedazyDO, string pRejOD, string pRejDO, int pNrFaktOD, int pNrFaktDO, DataSet ds, string pRejCzynsz) {
            // A blank or whitespace pRejOD or pRejDO drops that bound. For example, pRejOD "A" and
            // pRejDO "" keep every register from "A" upward.
            string sql = @"select * from FAFaktNag where PrzetranDoFK=0 and DataSprzedazy>=@0 and DataSprzedazy<=@1 " + (string.IsNullOrWhiteSpace(pRejOD) ? "" : "and RejestrFaktur>=@2 ")
                                                            + (string.IsNullOrWhiteSpace(pRejDO) ? "" : "and RejestrFaktur<=@3 ") ;
            // Leaves out one register by adding a clause that uses @6. The placeholder numbers
            // match argument positions, not their order in the text.
            if (!string.IsNullOrWhiteSpace(pRejCzynsz))
                sql += "and RejestrFaktur <> @6 ";
            sql += @"and NrFaktury>=@4 and NrFaktury<=@5";
            // All seven parameters are always passed, even when their clause is absent. pRejOD and
            // pRejDO must not be null, because their Length is read. Only pRejCzynsz is guarded
            // and sent as DBNull when null.
            baza.PolDajDS_DA(sql, "FAFaktNag", ds, pDataSprzedazyOD, DbType.Date, 10, pDataSprzedazyDO, DbType.Date, 10, pRejOD, DbType.String, pRejOD.Length, pRejDO, DbType.String, pRejDO.Length, pNrFaktOD, DbType.Int32, 32, pNrFaktDO, DbType.Int32, 32
                , pRejCzynsz == null ? (object)DBNull.Value : (object)pRejCzynsz, DbType.String, string.IsNullOrEmpty(pRejCzynsz) ? 1 : pRejCzynsz.Length);
            ds.Tables["FAFaktNag"].PrimaryKey = new DataColumn[] { ds.Tables["FAFaktNag"].Columns["RejestrFaktur"], ds.Tables["FAFaktNag"].Columns["NrFaktury"], ds.Tables["FAFaktNag"].Columns["RokSprzedazy"], ds.Tables["FAFaktNag"].Columns["MiesiacSprzedazy"] };
            return ds;
        }

        public static DataSet DajNiezaksiegowaneDlaRejestru(DateTime pDataSprzedazyOD, DateTime pDataSprzedazyDO, string pRejestr, int pNrFaktOD, int pNrFaktDO, DataSet ds) {
            // Same as the previous query but for exactly one register, with no exclusion. The
            // number range is inclusive at both ends.
            string sql = @"select * from FAFaktNag where PrzetranDoFK=0 and DataSprzedazy>=@0 and DataSprzedazy<=@1 and RejestrFaktur=@2 ";
            sql += @"and NrFaktury>=@3 and NrFaktury<=@4";
            baza.PolDajDS_DA(sql, "FAFaktNag", ds, pDataSprzedazyOD, DbType.Date, 10, pDataSprzedazyDO, DbType.Date, 10, pRejestr, DbType.String, pRejestr.Length, pNrFaktOD, DbType.Int32, 32, pNrFaktDO, DbType.Int32, 32);
            ds.Tables["FAFaktNag"].PrimaryKey = new DataColumn[] { ds.Tables["FAFaktNag"].Columns["RejestrFaktur"], ds.Tables["FAFaktNag"].Columns["NrFaktury"], ds.Tables["FAFaktNag"].Columns["RokSprzedazy"], ds.Tables["FAFaktNag"].Columns["MiesiacSprzedazy"] };
            return ds;
        }

        /// <summary>
        /// Loads one year and month, for one register or for all registers when pRejestr is "*".
        /// The table is named "FAFaktNag" and has the four-column key.
        /// </summary>
        public static DataSet DajWszystko(string pRejestr, decimal pRok, decimal pMies, DataSet ds)
        {
            string sql = @"select * from FAFaktNag where RokSprzedazy=@0 and MiesiacSprzedazy=@1";
            // With "*" the query has no @2, but pRejestr is still passed as the third argument. It
            // therefore must not be null.
            if (pRejestr != "*")
                sql = @"select * from FAFaktNag where RokSprzedazy=@0 and MiesiacSprzedazy=@1 and RejestrFaktur=@2";
            // The decimals are turned into integers through text. 2024m gives "2024" and then
            // 2024, but a value holding a scale, such as 5.0m, prints as "5.0" and int.Parse
            // throws FormatException.
            baza.PolDajDS_DA(sql, "FAFaktNag", ds, int.Parse(pRok.ToString()), DbType.Int32, 32, int.Parse(pMies.ToString()), DbType.Int32, 32, pRejestr, DbType.String, pRejestr.Length);
            ds.Tables["FAFaktNag"].PrimaryKey = new DataColumn[] { ds.Tables["FAFaktNag"].Columns["RejestrFaktur"], ds.Tables["FAFaktNag"].Columns["NrFaktury"], ds.Tables["FAFaktNag"].Columns["RokSprzedazy"], ds.Tables["FAFaktNag"].Columns["MiesiacSprzedazy"] };
            return ds;
        }
		/// <summary>
		/// czy w ogóle są jakieś faktury z konkretnego rejestru
		/// </summary>
		public static bool CzyIstniejeRejestr(string rejestrFaktur)
		{
			int i = 0; 
			// Counts every header of the register across all periods. rejestrFaktur must not be
			// null, because its Length is read.
			i = baza.PolDajInt("select count(*) from FAFaktNag where RejestrFaktur=@0", rejestrFaktur, DbType.AnsiString, rejestrFaktur.Length);
			return i > 0;
		}
		/// <summary>
		/// czy są jakieś faktury z konkretnego rejestru w danym roku i miesiącu
		/// </summary>
		public static bool CzySaFaktury(string rejestrFaktur, int? rokSprzedazy, int? miesiacSprzedazy)
		{
			int i = 0; 
			// Unlike CzyIstniejeRejestr, this one accepts null arguments and sends them as DBNull.
			i = baza.PolDajInt("select count(*) from FAFaktNag where RejestrFaktur=@0 AND RokSprzedazy=@1 AND MiesiacSprzedazy=@2", rejestrFaktur == null ? (object)DBNull.Value : (object)rejestrFaktur, DbType.AnsiString, rejestrFaktur == null ? 1 : rejestrFaktur.Length
                , rokSprzedazy == null ? (object)DBNull.Value : (object)rokSprzedazy, DbType.Int32, rokSprzedazy == null ? 1 : 4
                , miesiacSprzedazy == null ? (object)DBNull.Value : (object)miesiacSprzedazy, DbType.Int32, miesiacSprzedazy == null ? 1 : 4);
			return i > 0;
		}

        public static DataSet DajFAFaktNagHelp(string pRejestrFaktur, int pRokSprzedazy, int pMiesiacSprzedazy, DataSet ds)
		{
            // Fills a table named "FAFaktNagHelp" with a few key and name columns for one register
            // and year, for months up to and including the given one. The newest invoices come
            // first. pRejestrFaktur must not be null.
            baza.PolDajDS_DA("select rejestrFaktur, nrFaktury, rokSprzedazy, miesiacSprzedazy, platnikNaSkrKth, platnikMiejscowosc, odbiorcaNaSkrKth, odbiorcaMiejscowosc from FAFaktNag where RejestrFaktur=@0 and RokSprzedazy=@1 and MiesiacSprzedazy<=@2 order by RokSprzedazy desc, MiesiacSprzedazy desc, NrFaktury desc", "FAFaktNagHelp", ds, pRejestrFaktur, DbType.AnsiString, pRejestrFaktur.Length, pRokSprzedazy, DbType.Int32, 32, pMiesiacSprzedazy, DbType.Int32, 32);
            ds.Tables["FAFaktNagHelp"].PrimaryKey = new DataColumn[] { ds.Tables["FAFaktNagHelp"].Columns["RejestrFaktur"], ds.Tables["FAFaktNagHelp"].Columns["NrFaktury"], ds.Tables["FAFaktNagHelp"].Columns["RokSprzedazy"], ds.Tables["FAFaktNagHelp"].Columns["MiesiacSprzedazy"] };
			return ds;
		}

        public static DataSet DajFAFaktNagHelpRejRokMies(string pRejestrFaktur, int pRokSprzedazy, int pMiesiacSprzedazy, DataSet ds)
        {
            // Like DajFAFaktNagHelp but for exactly one month, and it adds the amount and NrParag
            // columns. The result goes into the same "FAFaktNagHelp" table name.
            baza.PolDajDS_DA("select rejestrFaktur, nrFaktury, rokSprzedazy, miesiacSprzedazy, WalutaKwota, NrParag, WalutaKwota, NrParag, platnikNaSkrKth, platnikMiejscowosc, odbiorcaNaSkrKth, odbiorcaMiejscowosc from FAFaktNag where RejestrFaktur=@0 and RokSprzedazy=@1 and MiesiacSprzedazy=@2 order by RokSprzedazy desc, MiesiacSprzedazy desc, NrFaktury desc", "FAFaktNagHelp", ds, pRejestrFaktur, DbType.AnsiString, pRejestrFaktur.Length, pRokSprzedazy, DbType.Int32, 32, pMiesiacSprzedazy, DbType.Int32, 32);
            ds.Tables["FAFaktNagHelp"].PrimaryKey = new DataColumn[] { ds.Tables["FAFaktNagHelp"].Columns["RejestrFaktur"], ds.Tables["FAFaktNagHelp"].Columns["NrFaktury"], ds.Tables["FAFaktNagHelp"].Columns["RokSprzedazy"], ds.Tables["FAFaktNagHelp"].Columns["MiesiacSprzedazy"] };
            return ds;
        }

        public static DataSet DajZaliczkiKontrahenta(string pSySlow, string pSlKth, DataSet ds)
		{
            // Returns the payer's invoices from registers whose FARejFakt row has Zaliczki=1,
            // except those whose FAFaktNagDodInfo row is marked RozliczonaZaliczka=1. An invoice
            // with no FAFaktNagDodInfo row at all is still returned.
            baza.PolDajDS_DA(@"select * from FAFaktNag 
                                  where exists(select * from FARejFakt 
                                                where FARejFakt.RejestrFaktur=FAFaktNag.RejestrFaktur and FARejFakt.Zaliczki=1)   
                                    and not exists(select * from FAFaktNagDodInfo 
                                                where FAFaktNagDodInfo.RejestrFaktur = FAFaktNag.RejestrFaktur and 
                                                      FAFaktNagDodInfo.NrFaktury = FAFaktNag.NrFaktury and
                                                      FAFaktNagDodInfo.RokSprzedazy = FAFaktNag.RokSprzedazy and
                                                      FAFaktNagDodInfo.MiesiacSprzedazy = FAFaktNag.MiesiacSprzedazy and
                                                      FAFaktNagDodInfo.RozliczonaZaliczka = 1) 
                                and PlatnikSySlow=@0 and PlatnikSyKth=@1 order by RokSprzedazy desc, MiesiacSprzedazy desc, NrFaktury desc", "FAFaktNag", ds, pSySlow, DbType.String, pSySlow.Length, pSlKth, DbType.String, pSlKth.Length);
            ds.Tables["FAFaktNag"].PrimaryKey = new DataColumn[] { ds.Tables["FAFaktNag"].Columns["RejestrFaktur"], ds.Tables["FAFaktNag"].Columns["NrFaktury"], ds.Tables["FAFaktNag"].Columns["RokSprzedazy"], ds.Tables["FAFaktNag"].Columns["MiesiacSprzedazy"] };
			return ds;
		}

		public static DataSet DajFakturyKontrahenta(string pSySlow, string pSlKth, DataSet ds)
		{
			// Returns every invoice of the payer, newest year, month and number first. Both
			// arguments must be non-null, because their Length is read.
			baza.PolDajDS_DA(
			@"select * from FAFaktNag 
                                where PlatnikSySlow=@0 and PlatnikSyKth=@1 
                                order by RokSprzedazy desc, MiesiacSprzedazy desc, NrFaktury desc"
			, "FAFaktNag", ds, pSySlow, DbType.String, pSySlow.Length, pSlKth, DbType.String, pSlKth.Length);
			ds.Tables["FAFaktNag"].PrimaryKey = new DataColumn[] { ds.Tables["FAFaktNag"].Columns["RejestrFaktur"], ds.Tables["FAFaktNag"].Columns["NrFaktury"], ds.Tables["FAFaktNag"].Columns["RokSprzedazy"], ds.Tables["FAFaktNag"].Columns["MiesiacSprzedazy"] };
			return ds;
		}

        public static DataTable DajUwagi()
        {
            // Returns each distinct TekstDodatkowy in sort order. If NULLs exist, they form one
            // row of their own.
            return baza.PolDajDT_DA("select distinct TekstDodatkowy from FAFaktNag order by TekstDodatkowy");
        }

        /// <summary>
        /// Zwraca kolejny wolny numer faktury dla podanego rejestru
        /// </summary>
        /// <param name="pRejestr">Identyfikator rejestru faktur</param>
        public static int DajKolejnyNrFakt(string pRejestr, bool pNumeracjaMiesieczna, int pMies, int pRok)
        {
            // Returns the next number for pRejestr in year pRok, and also in month pMies when
            // pNumeracjaMiesieczna is true. The register must exist and its wspolnaNumeracja must
            // be set, because both are dereferenced.
            DataTable dt = new DataTable();
            FARejFakt fr = FARejFakt.DajObiekt(pRejestr);
            int max = 0;
            // Registers with their own numbering fill the highest gap among their latest 100
            // numbers. Registers with shared numbering take the highest number across all shared
            // registers and add one.
            if (!fr.wspolnaNumeracja.Value)  
            {
                int doSprawdzenia;
                int pierwszyWolny = 0;
                try{
                    // Despite its name, this holds the highest existing number. pMies is always
                    // passed; it is used only when the month clause is in the SQL.
                    pierwszyWolny = baza.PolDajInt("select top 1 NrFaktury from FAFaktNag where RejestrFaktur = @0 and RokSprzedazy = @1 "+(pNumeracjaMiesieczna?" and MiesiacSprzedazy = @2 ":"")+"order by NrFaktury desc", pRejestr, DbType.AnsiString, pRejestr.Length, pRok, DbType.Int32, 4, pMies, DbType.Int32, 4);
                    dt.Clear();
                    // Only the 100 highest numbers are examined, so gaps below them are never
                    // offered.
                    dt = baza.PolDajDT_DA("select top 100 NrFaktury from FAFaktNag where RejestrFaktur = @0 and RokSprzedazy = @1 "+(pNumeracjaMiesieczna?" and MiesiacSprzedazy = @2 ":"")+"order by NrFaktury desc", pRejestr, DbType.AnsiString, pRejestr.Length, pRok, DbType.Int32, 4, pMies, DbType.Int32, 4);
                    // The scan starts just above the highest number.
                    doSprawdzenia = pierwszyWolny + 1;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int nr = int.Parse(dt.Rows[i]["NrFaktury"].ToString());
                        // The rows are in descending order, so nr+1 below the previous number
                        // means a gap. For example, with 10, 9, 7, 6: 10 and 9 follow on, then
                        // 7+1=8 is below 9, so the method returns 8. With 10, 7 it also returns 8,
                        // the bottom of the highest gap.
                        if (nr + 1 < doSprawdzenia)
                        {
                            return (nr + 1);
                        }
                        doSprawdzenia = nr;
                    }
                }catch{
                    // Any failure here, including PolDajInt being unable to give a number, resets
                    // the result so the method returns 1.
                    pierwszyWolny = 0;
                }
                // With no gap found, the next number after the highest is returned. For example,
                // with 10, 9, 8 this is 11.
                return pierwszyWolny + 1;
            }else
            {
                max = 0;
                dt.Clear();
                // Lists every register that uses shared numbering; pRejestr itself does not need
                // to be among them for its number to come from this list.
                dt = FARejFakt.DajRejestryFakturWspolnaNumeracja(dt);
                foreach(DataRow dr in dt.Rows)
                {
                    FARejFakt fr1 = FARejFakt.DataRow2FARejFakt(dr);
                    int nrRej = 0;
                    try
                    {
                        // Highest number for this register in the period. A failed read counts as
                        // 0, so a register with no invoices does not stop the loop.
                        nrRej = baza.PolDajInt("select top 1 NrFaktury from FAFaktNag where RejestrFaktur = @0 and RokSprzedazy = @1 " + (pNumeracjaMiesieczna ? " and MiesiacSprzedazy = @2 " : "") + "order by NrFaktury desc", fr1.rejestrFaktur, DbType.AnsiString, fr1.rejestrFaktur.Length, pRok, DbType.Int32, 4, pMies, DbType.Int32, 4);
                    }
                    catch
                    {
                        nrRej = 0;
                    }
                    if (nrRej > max) max = nrRej;
                }
                // There is no gap filling here: the result is one above the largest number of any
                // shared register. For example, 12 and 15 give 16.
                return max + 1;
            }
        }

        public static DataSet DajSprzedazyWgPlatnosci(string pRejestr, DateTime pDataWystOd, DateTime pDataWystDo, DataSet ds)
        {
            // When global parameter PARAGONBEZFAKTURY is "T", the register named by
            // PARAGONREJESTRFAKTUR is left out of the report. When that register is the one
            // requested, it is still included.
            FAParGlob par = FAParGlob.DajObiekt("PARAGONBEZFAKTURY");
            string nieWlaczajRejestr = "";
            if (par != null)
                if (par.wartoscParam == "T")
                    nieWlaczajRejestr = FAParGlob.DajObiekt("PARAGONREJESTRFAKTUR").wartoscParam;
            // The header table holds empty NazwaRejestru and NrFakturyTxt columns for the caller
            // to fill. The dates include both ends. The sort by payment method and then register
            // groups the rows for the report.
            baza.PolDajDS_DA(
                @"Select fn.RejestrFaktur, '' as NazwaRejestru, fn.NrFaktury, '' as NrFakturyTxt, 
                                fn.FormatNumeruFaktury, fn.ZnakRozdzielajacy, 
                                fn.RokSprzedazy, fn.MiesiacSprzedazy, fn.DataSprzedazy, fn.DataWystawienia, fn.SposobZaplaty,
                                fn.NazwaSposobuZaplaty, fn.WalutaSymbol, fn.WalutaKwota, fn.PlatnikSySlow, fn.PlatnikSyKth,
                                fn.PlatnikNaSkrKth, fn.PlatnikMiejscowosc
                            from FAFaktNag fn
                            where fn.DataWystawienia>=@0 and fn.DataWystawienia<=@1 " +
                               (string.IsNullOrEmpty(pRejestr) ? "" : " and fn.RejestrFaktur=@2") +
                               (string.IsNullOrEmpty(nieWlaczajRejestr) || nieWlaczajRejestr == pRejestr ? "" : " and fn.RejestrFaktur<>@3") + 
                                                                                                    " order by fn.Sposobzaplaty, fn.RejestrFaktur, fn.RokSprzedazy, fn.MiesiacSprzedazy, fn.NrFaktury"
                , "FAFaktNag", ds, pDataWystOd, DbType.Date, 10, pDataWystDo, DbType.Date, 10
                , string.IsNullOrEmpty(pRejestr) ? (object)DBNull.Value : (object)pRejestr, DbType.AnsiString, string.IsNullOrEmpty(pRejestr) ? 1 : pRejestr.Length
                , string.IsNullOrEmpty(nieWlaczajRejestr) ? (object)DBNull.Value : (object)nieWlaczajRejestr, DbType.AnsiString, string.IsNullOrEmpty(nieWlaczajRejestr) ? 1 : nieWlaczajRejestr.Length);
            // The item table joins each FAFaktPoz row to its header under the same filters. It is
            // ordered by register before payment method, unlike the headers. No primary key is set
            // on either table.
            baza.PolDajDS_DA(
                @"Select * from FAFaktPoz fp
                                INNER Join FAFaktNag fn ON fn.RejestrFaktur = fp.RejestrFaktur and fn.NrFaktury = fp.NrFaktury and 
                                                           fn.RokSprzedazy = fp.RokSprzedazy and fn.MiesiacSprzedazy = fp.MiesiacSprzedazy
                            where fn.DataWystawienia>=@0 and fn.DataWystawienia<=@1 " +
                               (string.IsNullOrEmpty(pRejestr) ? "" : " and fn.RejestrFaktur=@2") +
                               (string.IsNullOrEmpty(nieWlaczajRejestr) || nieWlaczajRejestr == pRejestr ? "" : " and fn.RejestrFaktur<>@3") + 
                                                                                                    " order by fn.RejestrFaktur, fn.SposobZaplaty, fn.RokSprzedazy, fn.MiesiacSprzedazy, fn.NrFaktury, fp.Lp"
                , "FAFaktPoz", ds, pDataWystOd, DbType.Date, 10, pDataWystDo, DbType.Date, 10
                , string.IsNullOrEmpty(pRejestr) ? (object)DBNull.Value : (object)pRejestr, DbType.AnsiString, string.IsNullOrEmpty(pRejestr) ? 1 : pRejestr.Length
                , string.IsNullOrEmpty(nieWlaczajRejestr) ? (object)DBNull.Value : (object)nieWlaczajRejestr, DbType.AnsiString, string.IsNullOrEmpty(nieWlaczajRejestr) ? 1 : nieWlaczajRejestr.Length);
            // Both tables go into the caller's DataSet, under the names "FAFaktNag" and
            // "FAFaktPoz".
            return ds;
        }

        public static DataSet DajSprzedazyWgHandlowcow(string pRejestr, DateTime pDataWystOd, DateTime pDataWystDo, DataSet ds)
        {
            // The same exclusion rule as in DajSprzedazyWgPlatnosci, based on PARAGONBEZFAKTURY
            // and PARAGONREJESTRFAKTUR.
            FAParGlob par = FAParGlob.DajObiekt("PARAGONBEZFAKTURY");
            string nieWlaczajRejestr = "";
            if (par != null)
                if (par.wartoscParam == "T")
                    nieWlaczajRejestr = FAParGlob.DajObiekt("PARAGONREJESTRFAKTUR").wartoscParam;
            // Adds the linked Sprzedawca as Handlowiec, and per-invoice sums of item Ilosc and
            // NettoWartosc from correlated subqueries. An invoice with no items gets NULL in both
            // sums, and a missing FAFaktNagDodInfo row gives NULL Handlowiec.
            baza.PolDajDS_DA(
                @"Select fn.RejestrFaktur, '' as NazwaRejestru, fn.NrFaktury, '' as NrFakturyTxt, 
                                fn.FormatNumeruFaktury, fn.ZnakRozdzielajacy, 
                                fn.RokSprzedazy, fn.MiesiacSprzedazy, fn.DataSprzedazy, fn.DataWystawienia, fn.SposobZaplaty,
                                fn.NazwaSposobuZaplaty, fn.WalutaSymbol, fn.WalutaKwota, fn.PlatnikSySlow, fn.PlatnikSyKth,
                                fn.PlatnikNaSkrKth, fn.PlatnikMiejscowosc, fnDod.Sprzedawca as Handlowiec,
                                (select sum(Ilosc) from FAFaktPoz fp where fp.RejestrFaktur = fn.RejestrFaktur AND fp.NrFaktury=fn.NrFaktury and fp.RokSprzedazy=fn.RokSprzedazy and fp.MiesiacSprzedazy=fn.MiesiacSprzedazy) as Ilosc,
                                (select sum(NettoWartosc) from FAFaktPoz fp where fp.RejestrFaktur = fn.RejestrFaktur AND fp.NrFaktury=fn.NrFaktury and fp.RokSprzedazy=fn.RokSprzedazy and fp.MiesiacSprzedazy=fn.MiesiacSprzedazy) as NettoWartosc
                            from FAFaktNag fn
                                 LEFT OUTER JOIN
	                                FAFaktNagDodInfo fnDod ON fn.RejestrFaktur = fnDod.RejestrFaktur AND fn.NrFaktury=fnDod.NrFaktury and fn.RokSprzedazy=fnDod.RokSprzedazy and fn.MiesiacSprzedazy=fnDod.MiesiacSprzedazy
                            where fn.DataWystawienia>=@0 and fn.DataWystawienia<=@1 " +
                               (string.IsNullOrEmpty(pRejestr) ? "" : " and fn.RejestrFaktur=@2") +
                               (string.IsNullOrEmpty(nieWlaczajRejestr) || nieWlaczajRejestr == pRejestr ? "" : " and fn.RejestrFaktur<>@3") +
                                                                                                    " order by fn.Sposobzaplaty, fn.RejestrFaktur, fn.RokSprzedazy, fn.MiesiacSprzedazy, fn.NrFaktury"
                , "FAFaktNag", ds, pDataWystOd, DbType.Date, 10, pDataWystDo, DbType.Date, 10
                , string.IsNullOrEmpty(pRejestr) ? (object)DBNull.Value : (object)pRejestr, DbType.AnsiString, string.IsNullOrEmpty(pRejestr) ? 1 : pRejestr.Length
                , string.IsNullOrEmpty(nieWlaczajRejestr) ? (object)DBNull.Value : (object)nieWlaczajRejestr, DbType.AnsiString, string.IsNullOrEmpty(nieWlaczajRejestr) ? 1 : nieWlaczajRejestr.Length);
            // The items query is the same as in DajSprzedazyWgPlatnosci, so both reports get
            // identical "FAFaktPoz" tables.
            baza.PolDajDS_DA(
                @"Select * from FAFaktPoz fp
                                INNER Join FAFaktNag fn ON fn.RejestrFaktur = fp.RejestrFaktur and fn.NrFaktury = fp.NrFaktury and 
                                                           fn.RokSprzedazy = fp.RokSprzedazy and fn.MiesiacSprzedazy = fp.MiesiacSprzedazy
                            where fn.DataWystawienia>=@0 and fn.DataWystawienia<=@1 " +
                               (string.IsNullOrEmpty(pRejestr) ? "" : " and fn.RejestrFaktur=@2") +
                               (string.IsNullOrEmpty(nieWlaczajRejestr) || nieWlaczajRejestr == pRejestr ? "" : " and fn.RejestrFaktur<>@3") +
                                                                                                    " order by fn.RejestrFaktur, fn.SposobZaplaty, fn.RokSprzedazy, fn.MiesiacSprzedazy, fn.NrFaktury, fp.Lp"
                , "FAFaktPoz", ds, pDataWystOd, DbType.Date, 10, pDataWystDo, DbType.Date, 10
                , string.IsNullOrEmpty(pRejestr) ? (object)DBNull.Value : (object)pRejestr, DbType.AnsiString, string.IsNullOrEmpty(pRejestr) ? 1 : pRejestr.Length
                , string.IsNullOrEmpty(nieWlaczajRejestr) ? (object)DBNull.Value : (object)nieWlaczajRejestr, DbType.AnsiString, string.IsNullOrEmpty(nieWlaczajRejestr) ? 1 : nieWlaczajRejestr.Length);
            return ds;
        }

        /// <summary>
        /// Wpisuje do klasy puste wartości (aby można było z rejestru wyploztować do klasy).
        /// </summary>
        public void WpiszPuste()
        {
            // Unlike the default constructor, this uses non-null values everywhere. The key
            // integers become 0, the three dates DateTime.MinValue, both flags false,
            // sposobZaplaty "", and dataCzas the local time now.
            this.rejestrFaktur = "";
            this.nrFaktury = 0;
            this.formatNumeruFaktury = "";
            this.znakRozdzielajacy = "";
            this.rokSprzedazy = 0;
            this.miesiacSprzedazy = 0;
            // DateTime.MinValue stands in for a null date so that every field has a value.
            this.dataSprzedazy = DateTime.MinValue;
            this.dataWystawienia = DateTime.MinValue;
            this.sposobZaplaty = "";
            this.nazwaSposobuZaplaty = "";
            this.typZaplaty = "";
            this.terminZaplaty = DateTime.MinValue;
            this.wystawilUpowazniony = "";
            this.wydrukowano = false;
            this.zamowienieOferta = "";
            this.srodekTransportu = "";
            this.pole30 = "";
            this.tekstDodatkowy = "";
            this.walutaSymbol = "";
            this.walutaKwota = new decimal(0.00);
            this.walutaPrzelwZl = new decimal(0.00);
            this.nrTabeliKursow = "";
            this.nrParag = 0;
            this.nrKasyFis = "";
            this.przetranDoFK = false;
            this.platnikSySlow = "";
            this.platnikSyKth = "";
            this.platnikTypKth = ' ';
            this.platnikSyKraj = "";
            this.platnikNaSkrKth = "";
            this.platnikNaKth1 = "";
            this.platnikNaKth2 = "";
            this.platnikNaKth3 = "";
            this.platnikNaKth4 = "";
            this.platnikNaKth5 = "";
            this.platnikNaKth6 = "";
            this.platnikKodPoczt = "";
            this.platnikPoczta = "";
            this.platnikMiejscowosc = "";
            this.platnikUlica = "";
            this.platnikNrDomu = "";
            this.platnikNrLokalu = "";
            this.platnikNIP = "";
            this.odbiorcaSySlow = "";
            this.odbiorcaSyKth = "";
            this.odbiorcaTypKth = ' ';
            this.odbiorcaSyKraj = "";
            this.odbiorcaNaSkrKth = "";
            this.odbiorcaNaKth1 = "";
            this.odbiorcaNaKth2 = "";
            this.odbiorcaNaKth3 = "";
            this.odbiorcaNaKth4 = "";
            this.odbiorcaNaKth5 = "";
            this.odbiorcaNaKth6 = "";
            this.odbiorcaKodPoczt = "";
            this.odbiorcaPoczta = "";
            this.odbiorcaMiejscowosc = "";
            this.odbiorcaUlica = "";
            this.odbiorcaNrDomu = "";
            this.odbiorcaNrLokalu = "";
            this.odbiorcaNIP = "";
            this.miejsceWystawienia = "";
            this.oper = "";
            // Set to the local clock, while saving takes DataCzas from the server instead.
            this.dataCzas = DateTime.Now;
        }
        /// <summary>
        /// Sprawdza, czy suma VAT w stawkach jest poprawna. Jeżeli nie, to koryguje VAT pozycji o największej wartości netto w danej stawce.
        /// </summary>
        public static void SprawdzSumyWgStawek(FAFaktNag faFaktNag)
        {
            // Loads the invoice's items and groups them by VAT rate. For each positive rate, it
            // compares the summed item VAT with the VAT computed from the summed net. Any
            // difference is moved onto the item with the largest net, and then the header total is
            // rewritten. The header's four key fields must be non-null.
            DataSet ds = new DataSet();
            FAFaktPoz.DajPozycjeFaktury(faFaktNag.rejestrFaktur, faFaktNag.nrFaktury, faFaktNag.rokSprzedazy, faFaktNag.miesiacSprzedazy, ds);
            // Each row of tabWart is one rate. Column 0 is the rate, 1 the net sum, 2 the largest
            // net so far, 3 that item's lp, and 4 the VAT sum. tabGdziePoz holds each rate as text
            // for lookup, so at most 10 distinct rates fit.
            decimal[,] tabWart = new decimal[10, 5];
            string[] tabGdziePoz = new string[10];
            for (int i = 0; i < 10; i++)
            {
                tabGdziePoz[i] = "";
                tabWart[i, 0] = 0;
                tabWart[i, 1] = 0;
                tabWart[i, 2] = 0;
                tabWart[i, 3] = 0;
                tabWart[i, 4] = 0;
            }
            int nrTabWart = 0;
            decimal wszNet = 0;
            foreach (DataRow dr in ds.Tables["FAFaktPoz"].Rows)
            {
                FAFaktPoz pozfaFaktPoz = FAFaktPoz.DataRow2FAFaktPoz(dr);
                int gdzieStPozycje = -1;
                for (int i = 0; i < 10; i++)
                {
                    // Rates are matched by their decimal text, which keeps scale. For example, 23
                    // and 23.00 print differently and would form separate groups. Every item's
                    // vatProcent must be non-null.
                    if (tabGdziePoz[i] == pozfaFaktPoz.vatProcent.Value.ToString()) gdzieStPozycje = i;
                }
                // A new rate takes the next free slot. An eleventh distinct rate would index past
                // the arrays and throw IndexOutOfRangeException.
                if (gdzieStPozycje < 0)
                {
                    gdzieStPozycje = nrTabWart;
                    tabGdziePoz[gdzieStPozycje] = pozfaFaktPoz.vatProcent.Value.ToString();
                    tabWart[gdzieStPozycje, 0] = pozfaFaktPoz.vatProcent.Value;
                    nrTabWart++;
                }
                tabWart[gdzieStPozycje, 1] += pozfaFaktPoz.nettoWartosc.Value;
                // Column 3 is 0 until a first item is recorded, so the first item of each rate is
                // always taken. Later items replace it only with a strictly larger net, so on ties
                // the earlier item is kept.
                if (tabWart[gdzieStPozycje, 3] == 0 || tabWart[gdzieStPozycje, 2] < pozfaFaktPoz.nettoWartosc.Value)
                {
                    tabWart[gdzieStPozycje, 2] = pozfaFaktPoz.nettoWartosc.Value;
                    tabWart[gdzieStPozycje, 3] = pozfaFaktPoz.lp.Value;
                }
                tabWart[gdzieStPozycje, 4] += pozfaFaktPoz.vatWartosc.Value;
                wszNet += pozfaFaktPoz.nettoWartosc.Value;
            }
            decimal vatWart = 0;
            for (int i = 0; i < nrTabWart; i++)
            {
                // Rates of zero or below are not checked and add no VAT to the total.
                if (tabWart[i, 0] > 0)
                {
                    // For example, at rate 23 with net 10.00 (VAT 2.30) and 0.02 (VAT 0.01), the
                    // net sum is 10.02. 10.02×23/100 = 2.3046, which rounds to 2.30, while the
                    // summed item VAT is 2.31.
                    vatWart = Math.Round(tabWart[i, 1] * tabWart[i, 0] / 100, 2, MidpointRounding.AwayFromZero);
                    if (vatWart != tabWart[i, 4])
                    {
                        // Continuing the example, the difference is 2.31 − 2.30 = 0.01. It is
                        // subtracted from the 10.00 item, whose VAT becomes 2.29, so the item VAT
                        // again adds up to 2.30.
                        decimal roznica = tabWart[i, 4] - vatWart;

                        // The lp was stored in a decimal cell and is turned back into int through
                        // text; lp 3 gives "3" and then 3.
                        FAFaktPoz faFaktPoz = FAFaktPoz.DajObiekt(faFaktNag.rejestrFaktur, faFaktNag.nrFaktury.Value, faFaktNag.rokSprzedazy.Value, faFaktNag.miesiacSprzedazy.Value, int.Parse(tabWart[i, 3].ToString()));
                        faFaktPoz.vatWartosc -= roznica;
                        faFaktPoz.Modyfikuj();
                    }
                    // wszNet started as the net sum of all items and now adds each positive rate's
                    // computed VAT. The total therefore uses the rounded rate VAT, not the item
                    // VAT read from the rows.
                    wszNet += vatWart;
                }
            }
            // The header total becomes net plus VAT, 12.32 in the example, and is saved through
            // Modyfikuj.
            faFaktNag.walutaKwota = wszNet;
            faFaktNag.Modyfikuj();
        }
        public string DajNrDokum()
        {
            // The format comes from global parameter FKFORMATNRDOKUM, which must exist and hold an
            // integer, or this line throws.
            int format = int.Parse(FAParGlob.DajObiekt("FKFORMATNRDOKUM").wartoscParam);
            return DajNrFakt(format);
        }

        public string DajNrFaktText() {
            // Format 10 gives unpadded number and month and a four-digit year, with the register's
            // separator.
            return DajNrFakt(10); 
        }
        /// <summary>
        /// Odkodowuje numer faktury z tekstu na podstawie formatu numeru rejestru
        /// </summary>
        public static void OdkodujNrFaktTekst(string pNrFaktTxt, string pRejestr, out int retRok, out int retMies, out int retNrFakt, out bool retFakturaIstnieje) { 
            // All outputs start at zero or false, so an early return leaves them so. Blank text or
            // an unknown register returns at once.
            retRok = 0; retMies = 0; retNrFakt = 0; retFakturaIstnieje = false;
            string pName = pNrFaktTxt;
            if (string.IsNullOrWhiteSpace(pName)) 
                return;
            FARejFakt rfakt = FARejFakt.DajObiekt(pRejestr);
            if (rfakt == null)
                return;
            string znak = rfakt.znakRozdzielenia;
            // The register code is replaced before splitting, so a separator character inside the
            // code cannot add parts. The code's part becomes a run of braces, which no format
            // digit reads as a number.
            string newName = pName.Replace(pRejestr, "{{{{{{{{{{");
            // Only the first character of the register's separator is used. znakRozdzielenia must
            // hold at least one character, or this line throws.
            string[] tab = newName.Split(znak[0]);
            // With numbering mode "R" the text holds no month, so the month is read from the
            // stored invoice. Position i of the register's format string says which kind of value
            // part i holds.
            if (rfakt.sposobNumeracji == "R") {
                //---- zaczytaj rok i nr z nazwy
                int nr = 0;
                int rok = 0;
                for (int i = 0; i < rfakt.formatNumeruFaktury.Length; i++) { 
                    // For example, format "214" with separator "/" and text "FV/15/2024" splits
                    // into {braces, "15", "2024"}. This gives number 15 and year 2024. A
                    // non-numeric part, or fewer parts than format digits, throws out of the
                    // method.
                    if (rfakt.formatNumeruFaktury[i] == '1') { // --- nr
                        nr = int.Parse(tab[i]);
                    }
                    if (rfakt.formatNumeruFaktury[i] == '4') { // --- rok
                        rok = int.Parse(tab[i]);
                    }
                }
                // Nothing is looked up unless both number and year are positive.
                if (nr > 0 && rok > 0) { 
                    // The three-part lookup is used because the month is unknown. The outputs are
                    // filled only when an invoice was found, and the month comes from it.
                    FAFaktNag fv = DajObiekt(rfakt.rejestrFaktur, nr, rok);
                    if (fv != null) {
                        retMies = fv.miesiacSprzedazy.Value;
                        retNrFakt = nr;
                        retRok = rok;
                        retFakturaIstnieje = true;
                    }
                }
            } else { 
                //---- zaczytaj miesiac nr rok z nazwy
                int nr = 0;
                int rok = 0;
                int mies = 0;
                for (int i = 0; i < rfakt.formatNumeruFaktury.Length; i++) {
                    if (rfakt.formatNumeruFaktury[i] == '1') { // --- nr
                        nr = int.Parse(tab[i]);
                    }
                    if (rfakt.formatNumeruFaktury[i] == '4') { // --- rok
                        rok = int.Parse(tab[i]);
                    }
                    if (rfakt.formatNumeruFaktury[i] == '3') { // --- mies
                        mies = int.Parse(tab[i]);
                    }
                }
                // In the other numbering modes the month is in the text too. For example, format
                // "2134" and "FV/15/03/2024" give number 15, month 3 and year 2024.
                if (nr > 0 && rok > 0 && mies > 0) { 
                    // Here the year, month and number are returned even when no invoice exists;
                    // only retFakturaIstnieje tells the cases apart.
                    retFakturaIstnieje = DajObiekt(rfakt.rejestrFaktur, nr, rok, mies) != null; 
                    retMies = mies;
                    retNrFakt = nr;
                    retRok = rok;
                }
            }
        }
        /// <summary>
        /// Builds the printed number from up to four format digits of this header. nrFaktury must
        /// be non-null, and formatNumeruFaktury must have at least one character. Formats 0 to 3
        /// pad the number to four digits and the month to two. Formats 0 and 10 print the full
        /// year, while all others print its last two digits.
        /// </summary>
        public string DajNrFakt(int pFormat)
        {
            string nr_fv = "";
            // A number of 0 gives an empty string, whatever the format.
            if (nrFaktury.Value == 0) return nr_fv; else { 
                // Positions past the end of the format become a space, which matches no case below
                // and so adds nothing.
                string p0 = formatNumeruFaktury.Substring(0, 1);
                string p1 = formatNumeruFaktury.Length>1? formatNumeruFaktury.Substring(1, 1):" ";
                string p2 = formatNumeruFaktury.Length > 2 ? formatNumeruFaktury.Substring(2, 1) : " ";
                string p3 = formatNumeruFaktury.Length > 3 ? formatNumeruFaktury.Substring(3, 1) : " ";
                string znak = znakRozdzielajacy;
                // Format 3 joins the parts with nothing in between.
                if (pFormat == 3) znak = "";
                // The first part never gets a separator in front; each later part adds one before
                // its value.
                if (p0 == "1")
                {
                     if (pFormat == 0 || pFormat == 1 || pFormat == 2 || pFormat == 3) nr_fv += nrFaktury.Value.ToString("0000"); else nr_fv += nrFaktury.Value.ToString();
                }
                else if (p0 == "2") nr_fv += rejestrFaktur;
                else if (p0 == "3") {
                    if (pFormat == 0 || pFormat == 1 || pFormat == 2 || pFormat == 3) nr_fv += miesiacSprzedazy.Value.ToString("00"); else nr_fv += miesiacSprzedazy.Value.ToString();
                }
                else if (p0 == "4")
                    if (pFormat == 0 || pFormat == 10) nr_fv += rokSprzedazy.Value.ToString(); else nr_fv += rokSprzedazy.Value.ToString().Substring(2, 2);
                else if (p0 == "5") nr_fv += platnikSyKth; 
                // For example, format "2134", register "FV", separator "/", number 15, month 3,
                // year 2024 gives "FV/15/3/2024" with pFormat 10, "FV/0015/03/24" with pFormat 1,
                // and "FV00150324" with pFormat 3.
                if (p1 == "1") {
                    if (pFormat == 0 || pFormat == 1 || pFormat == 2 || pFormat == 3) nr_fv += znak + nrFaktury.Value.ToString("0000"); else nr_fv += znak + nrFaktury.Value.ToString();
                }
                else if (p1 == "2") nr_fv += znak + rejestrFaktur;
                else if (p1 == "3") {
                    if (pFormat == 0 || pFormat == 1 || pFormat == 2 || pFormat == 3) nr_fv += znak + miesiacSprzedazy.Value.ToString("00"); else nr_fv += znak + miesiacSprzedazy.Value.ToString();
                }
                else if (p1 == "4")
                    if (pFormat == 0 || pFormat == 10) nr_fv += znak + rokSprzedazy.Value.ToString(); else nr_fv += znak + rokSprzedazy.Value.ToString().Substring(2, 2);
                else if (p1 == "5") nr_fv += znak + platnikSyKth; 
                if (p2 == "1") {
                    if (pFormat == 0 || pFormat == 1 || pFormat == 2 || pFormat == 3) nr_fv += znak + nrFaktury.Value.ToString("0000"); else nr_fv += znak + nrFaktury.Value.ToString();
                }
                else if (p2 == "2") nr_fv += znak + rejestrFaktur;
                else if (p2 == "3") {
                    if (pFormat == 0 || pFormat == 1 || pFormat == 2 || pFormat == 3) nr_fv += znak + miesiacSprzedazy.Value.ToString("00"); else nr_fv += znak + miesiacSprzedazy.Value.ToString();
                }
                else if (p2 == "4")
                    if (pFormat == 0 || pFormat == 10) nr_fv += znak + rokSprzedazy.Value.ToString(); else nr_fv += znak + rokSprzedazy.Value.ToString().Substring(2, 2);
                else if (p2 == "5") nr_fv += znak + platnikSyKth;

                if (p3 == "1")
                {
                    if (pFormat == 0 || pFormat == 1 || pFormat == 2 || pFormat == 3) nr_fv += znak + nrFaktury.Value.ToString("0000"); else nr_fv += znak + nrFaktury.Value.ToString();
                }
                else if (p3 == "2") nr_fv += znak + rejestrFaktur;
                else if (p3 == "3") {
                    if (pFormat == 0 || pFormat == 1 || pFormat == 2 || pFormat == 3) nr_fv += znak + miesiacSprzedazy.Value.ToString("00"); else nr_fv += znak + miesiacSprzedazy.Value.ToString();
                }
                else if (p3 == "4")
                    if (pFormat == 0 || pFormat == 10) nr_fv += znak + rokSprzedazy.Value.ToString(); else nr_fv += znak + rokSprzedazy.Value.ToString().Substring(2, 2);
                else if (p3 == "5") nr_fv += znak + platnikSyKth;
                // The year code takes Substring(2, 2) for formats other than 0 and 10, which needs
                // a year of at least four digits.
                return nr_fv;
            }

        }
    }
}
