/*
 * Maps rows of the FAFaktNag invoice-header table to objects with one public field per column, and
 * writes those fields back. Every database call goes through the static baza, and writes also read
 * the static upr. Both are shared by all instances and by the other part of this class, so SetBaza
 * and SetUprawnienia must run before any query, insert or update. Reads fill a DataSet or
 * DataTable through baza and turn rows into objects with DataRow2FAFaktNag, while Dopisz and
 * Modyfikuj send every field as a typed parameter. A row is identified by four columns together:
 * RejestrFaktur, NrFaktury, RokSprzedazy and MiesiacSprzedazy.
 */
using System;
using Infra.Bazy;
using System.Data;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Faktura
{
	/// <summary>
    /// Klasa odpowiedzialna za dostęp do tabeli <b>FAFaktNag</b>.
    /// Generyczna część to jest ta część klasy, która jest identyczna w każdym systemie Infra.NET i nie zależy od konkretnego układu tabeli.
    /// </summary>
    [InitDb]
    [InitUpr]
	public partial class FAFaktNag : IKlasaDziedzinowa
	{
        /// <summary>
        /// First of the four key parts, together with nrFaktury, rokSprzedazy and miesiacSprzedazy.
        /// Every single-row lookup, update and delete in this class matches all four, so two
        /// invoices may share a number if they differ in register, year or month.
        /// </summary>
        public string rejestrFaktur;
        public System.Nullable<System.Int32> nrFaktury;
        /// <summary>
        /// String of digit codes read one character at a time by DajNrFakt: '1' number, '2'
        /// register, '3' month, '4' year, '5' platnikSyKth. Only the first four characters are used
        /// when building the printed number.
        /// </summary>
        public string formatNumeruFaktury;
        /// <summary>
        /// Text that DajNrFakt puts between the parts of the printed invoice number, except for
        /// format 3, which joins the parts with nothing.
        /// </summary>
        public string znakRozdzielajacy;
        public System.Nullable<System.Int32> rokSprzedazy;
        public System.Nullable<System.Int32> miesiacSprzedazy;
        public System.Nullable<System.DateTime> dataSprzedazy;
        public System.Nullable<System.DateTime> dataWystawienia;
        public String sposobZaplaty;
        public string nazwaSposobuZaplaty;
        public string typZaplaty;
        public System.Nullable<System.DateTime> terminZaplaty;
        public string wystawilUpowazniony;
        public System.Nullable<System.Boolean> wydrukowano;
        public string zamowienieOferta;
        public string srodekTransportu;
        public string pole30;
        public string tekstDodatkowy;
        public string walutaSymbol;
        /// <summary>
        /// Total written on the header. SprawdzSumyWgStawek overwrites it with the net sum of all
        /// items plus the VAT recomputed per rate. Dopisz and Modyfikuj pass it wrapped in a Paczka
        /// together with the numbers 14 and 2.
        /// </summary>
        public System.Nullable<System.Decimal> walutaKwota;
        public System.Nullable<System.Decimal> walutaPrzelwZl;
        public string nrTabeliKursow;
        public System.Nullable<System.Int32> nrParag;
        public string nrKasyFis;
        /// <summary>
        /// The other part of the class selects PrzetranDoFK=1 as posted and PrzetranDoFK=0 as not
        /// posted. A row holding NULL here matches neither of those queries.
        /// </summary>
        public System.Nullable<System.Boolean> przetranDoFK;
        public string platnikSySlow;
        public string platnikSyKth;
        /// <summary>
        /// Single character sent as DbType.StringFixedLength with size 1. When read back,
        /// DataRow2FAFaktNag takes the first character of the column text.
        /// </summary>
        public System.Nullable<Char> platnikTypKth;
        public string platnikSyKraj;
        public string platnikNaSkrKth;
        public string platnikNaKth1;
        public string platnikNaKth2;
        public string platnikNaKth3;
        public string platnikNaKth4;
        public string platnikNaKth5;
        public string platnikNaKth6;
        public string platnikKodPoczt;
        public string platnikPoczta;
        public string platnikMiejscowosc;
        public string platnikUlica;
        public string platnikNrDomu;
        public string platnikNrLokalu;
        public string platnikNIP;
        public string odbiorcaSySlow;
        public string odbiorcaSyKth;
        public System.Nullable<Char> odbiorcaTypKth;
        public string odbiorcaSyKraj;
        public string odbiorcaNaSkrKth;
        public string odbiorcaNaKth1;
        public string odbiorcaNaKth2;
        public string odbiorcaNaKth3;
        public string odbiorcaNaKth4;
        public string odbiorcaNaKth5;
        public string odbiorcaNaKth6;
        public string odbiorcaKodPoczt;
        public string odbiorcaPoczta;
        public string odbiorcaMiejscowosc;
        public string odbiorcaUlica;
        public string odbiorcaNrDomu;
        public string odbiorcaNrLokalu;
        public string odbiorcaNIP;
        public string miejsceWystawienia;
        /// <summary>
        /// Dopisz and Modyfikuj never send this field; both write upr.Login into the Oper column.
        /// Changing it in memory alone therefore does not change the stored operator.
        /// </summary>
        public string oper;
        /// <summary>
        /// Dopisz and Modyfikuj never send this field either; the SQL sets DataCzas from the server
        /// clock with GetDate().
        /// </summary>
        public System.Nullable<System.DateTime> dataCzas;
        /// <summary>
        /// Shared by every instance and by both parts of the class. It stays null until SetBaza is
        /// called, and every data method dereferences it, so any call made before setup throws
        /// NullReferenceException.
        /// </summary>
        static Infra.Bazy.DostepBd baza;
        /// <summary>
        /// Read only for its Login, which becomes the Oper column on every insert, update and
        /// delete. It must be set before the first write, because a null upr throws while the
        /// parameter list is being built.
        /// </summary>
        static Infra.Bezpieczenstwo.Uprawnienia upr;

		/// <summary>
		/// Replaces the connection object for all instances at once. Any later call uses the new
		/// one, including calls on objects created earlier.
		/// </summary>
		public static void SetBaza(Infra.Bazy.DostepBd baza1)
		{
			baza = baza1;
		}

		/// <summary>
		/// Replaces the rights object for all instances. Its Login is read at the moment of each
		/// write, not copied here.
		/// </summary>
		public static void SetUprawnienia(Infra.Bezpieczenstwo.Uprawnienia upr1)
		{
			upr = upr1;
		}

		/// <summary>
		/// Copies each argument into the field of the same name without defaults or checks. A null
		/// argument stays null here and is sent to the database as DBNull on Dopisz or Modyfikuj.
		/// </summary>
		public FAFaktNag( 
					string rejestrFaktur,
					System.Nullable<System.Int32> nrFaktury,
					string formatNumeruFaktury,
					string znakRozdzielajacy,
					System.Nullable<System.Int32> rokSprzedazy,
					System.Nullable<System.Int32> miesiacSprzedazy,
					System.Nullable<System.DateTime> dataSprzedazy,
					System.Nullable<System.DateTime> dataWystawienia,
					string sposobZaplaty,
					string nazwaSposobuZaplaty,
					string typZaplaty,
					System.Nullable<System.DateTime> terminZaplaty,
					string wystawilUpowazniony,
					System.Nullable<System.Boolean> wydrukowano,
					string zamowienieOferta,
					string srodekTransportu,
					string pole30,
					string tekstDodatkowy,
					string walutaSymbol,
					System.Nullable<System.Decimal> walutaKwota,
					System.Nullable<System.Decimal> walutaPrzelwZl,
					string nrTabeliKursow,
					System.Nullable<System.Int32> nrParag,
					string nrKasyFis,
					System.Nullable<System.Boolean> przetranDoFK,
					string platnikSySlow,
					string platnikSyKth,
					System.Nullable<Char> platnikTypKth,
					string platnikSyKraj,
					string platnikNaSkrKth,
					string platnikNaKth1,
					string platnikNaKth2,
					string platnikNaKth3,
					string platnikNaKth4,
					string platnikNaKth5,
					string platnikNaKth6,
					string platnikKodPoczt,
					string platnikPoczta,
					string platnikMiejscowosc,
					string platnikUlica,
					string platnikNrDomu,
					string platnikNrLokalu,
					string platnikNIP,
					string odbiorcaSySlow,
					string odbiorcaSyKth,
					System.Nullable<Char> odbiorcaTypKth,
					string odbiorcaSyKraj,
					string odbiorcaNaSkrKth,
					string odbiorcaNaKth1,
					string odbiorcaNaKth2,
					string odbiorcaNaKth3,
					string odbiorcaNaKth4,
					string odbiorcaNaKth5,
					string odbiorcaNaKth6,
					string odbiorcaKodPoczt,
					string odbiorcaPoczta,
					string odbiorcaMiejscowosc,
					string odbiorcaUlica,
					string odbiorcaNrDomu,
					string odbiorcaNrLokalu,
					string odbiorcaNIP,
					string miejsceWystawienia,
					string oper,
					System.Nullable<System.DateTime> dataCzas
				)
		{
			this.rejestrFaktur = rejestrFaktur;
			this.nrFaktury = nrFaktury;
			this.formatNumeruFaktury = formatNumeruFaktury;
			this.znakRozdzielajacy = znakRozdzielajacy;
			this.rokSprzedazy = rokSprzedazy;
			this.miesiacSprzedazy = miesiacSprzedazy;
			this.dataSprzedazy = dataSprzedazy;
			this.dataWystawienia = dataWystawienia;
			this.sposobZaplaty = sposobZaplaty;
			this.nazwaSposobuZaplaty = nazwaSposobuZaplaty;
			this.typZaplaty = typZaplaty;
			this.terminZaplaty = terminZaplaty;
			this.wystawilUpowazniony = wystawilUpowazniony;
			this.wydrukowano = wydrukowano;
			this.zamowienieOferta = zamowienieOferta;
			this.srodekTransportu = srodekTransportu;
			this.pole30 = pole30;
			this.tekstDodatkowy = tekstDodatkowy;
			this.walutaSymbol = walutaSymbol;
			this.walutaKwota = walutaKwota;
			this.walutaPrzelwZl = walutaPrzelwZl;
			this.nrTabeliKursow = nrTabeliKursow;
			this.nrParag = nrParag;
			this.nrKasyFis = nrKasyFis;
			this.przetranDoFK = przetranDoFK;
			this.platnikSySlow = platnikSySlow;
			this.platnikSyKth = platnikSyKth;
			this.platnikTypKth = platnikTypKth;
			this.platnikSyKraj = platnikSyKraj;
			this.platnikNaSkrKth = platnikNaSkrKth;
			this.platnikNaKth1 = platnikNaKth1;
			this.platnikNaKth2 = platnikNaKth2;
			this.platnikNaKth3 = platnikNaKth3;
			this.platnikNaKth4 = platnikNaKth4;
			this.platnikNaKth5 = platnikNaKth5;
			this.platnikNaKth6 = platnikNaKth6;
			this.platnikKodPoczt = platnikKodPoczt;
			this.platnikPoczta = platnikPoczta;
			this.platnikMiejscowosc = platnikMiejscowosc;
			this.platnikUlica = platnikUlica;
			this.platnikNrDomu = platnikNrDomu;
			this.platnikNrLokalu = platnikNrLokalu;
			this.platnikNIP = platnikNIP;
			this.odbiorcaSySlow = odbiorcaSySlow;
			this.odbiorcaSyKth = odbiorcaSyKth;
			this.odbiorcaTypKth = odbiorcaTypKth;
			this.odbiorcaSyKraj = odbiorcaSyKraj;
			this.odbiorcaNaSkrKth = odbiorcaNaSkrKth;
			this.odbiorcaNaKth1 = odbiorcaNaKth1;
			this.odbiorcaNaKth2 = odbiorcaNaKth2;
			this.odbiorcaNaKth3 = odbiorcaNaKth3;
			this.odbiorcaNaKth4 = odbiorcaNaKth4;
			this.odbiorcaNaKth5 = odbiorcaNaKth5;
			this.odbiorcaNaKth6 = odbiorcaNaKth6;
			this.odbiorcaKodPoczt = odbiorcaKodPoczt;
			this.odbiorcaPoczta = odbiorcaPoczta;
			this.odbiorcaMiejscowosc = odbiorcaMiejscowosc;
			this.odbiorcaUlica = odbiorcaUlica;
			this.odbiorcaNrDomu = odbiorcaNrDomu;
			this.odbiorcaNrLokalu = odbiorcaNrLokalu;
			this.odbiorcaNIP = odbiorcaNIP;
			this.miejsceWystawienia = miejsceWystawienia;
			this.oper = oper;
			this.dataCzas = dataCzas;
		}

		/// <summary>
		/// The defaults are mixed. The key integers, dates and sposobZaplaty start as null, most
		/// strings as "", the two amounts and nrParag as 0, przetranDoFK as false and both type
		/// characters as a space. DataRow2FAFaktNag starts from this object, so these are also the
		/// values left in place for any column it cannot read.
		/// </summary>
		public FAFaktNag()
		{
			this.rejestrFaktur = "";
			this.nrFaktury = null;
			this.formatNumeruFaktury = "";
			this.znakRozdzielajacy = "";
			this.rokSprzedazy = null;
			this.miesiacSprzedazy = null;
			this.dataSprzedazy = null;
			this.dataWystawienia = null;
			// Unlike the strings around it, this starts as null. A freshly built object that is
			// saved without setting it stores NULL rather than an empty string.
			this.sposobZaplaty = null;
			this.nazwaSposobuZaplaty = "";
			this.typZaplaty = "";
			this.terminZaplaty = null;
			this.wystawilUpowazniony = "";
			this.wydrukowano = null;
			this.zamowienieOferta = "";
			this.srodekTransportu = "";
			this.pole30 = "";
			this.tekstDodatkowy = "";
			this.walutaSymbol = "";
			// Builds decimal zero from the double 0.00. The amount starts as 0 rather than null,
			// so Dopisz sends 0 and not DBNull.
			this.walutaKwota = new Decimal(0.00);
			this.walutaPrzelwZl = new Decimal(0.00);
			this.nrTabeliKursow = "";
			this.nrParag = 0;
			this.nrKasyFis = "";
			// new System.Boolean() is false. A new record therefore counts as not posted and is
			// picked up by the PrzetranDoFK=0 queries in the other part of the class.
			this.przetranDoFK = new System.Boolean();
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
			this.dataCzas = null;
		}

		/// <summary>
		/// Loads every row of the table into a table named "FAFaktNag" inside the DataSet that the
		/// caller passes. The same DataSet instance is returned, so the caller may ignore the
		/// return value.
		/// </summary>
		public static System.Data.DataSet DajWszystko(System.Data.DataSet ds) 
		{
			baza.PolDajDS_DA(
				@"select rejestrFaktur, nrFaktury, formatNumeruFaktury, znakRozdzielajacy, rokSprzedazy, miesiacSprzedazy, dataSprzedazy, dataWystawienia, sposobZaplaty, nazwaSposobuZaplaty, typZaplaty, terminZaplaty, wystawilUpowazniony, wydrukowano, zamowienieOferta, srodekTransportu, pole30, tekstDodatkowy, walutaSymbol, walutaKwota, walutaPrzelwZl, nrTabeliKursow, nrParag, nrKasyFis, przetranDoFK, platnikSySlow, platnikSyKth, platnikTypKth, platnikSyKraj, platnikNaSkrKth, platnikNaKth1, platnikNaKth2, platnikNaKth3, platnikNaKth4, platnikNaKth5, platnikNaKth6, platnikKodPoczt, platnikPoczta, platnikMiejscowosc, platnikUlica, platnikNrDomu, platnikNrLokalu, platnikNIP, odbiorcaSySlow, odbiorcaSyKth, odbiorcaTypKth, odbiorcaSyKraj, odbiorcaNaSkrKth, odbiorcaNaKth1, odbiorcaNaKth2, odbiorcaNaKth3, odbiorcaNaKth4, odbiorcaNaKth5, odbiorcaNaKth6, odbiorcaKodPoczt, odbiorcaPoczta, odbiorcaMiejscowosc, odbiorcaUlica, odbiorcaNrDomu, odbiorcaNrLokalu, odbiorcaNIP, miejsceWystawienia, oper, dataCzas from FAFaktNag"
				, "FAFaktNag", ds);
			// The key is set after the fill, so callers can use Rows.Find with the four key
			// values. The select returns lower-case names such as rejestrFaktur, but
			// DataColumnCollection falls back to case-insensitive lookup when there is no exact
			// match. Setting the key throws if the loaded rows repeat a key.
			ds.Tables["FAFaktNag"].PrimaryKey = new DataColumn[] { ds.Tables["FAFaktNag"].Columns["RejestrFaktur"],ds.Tables["FAFaktNag"].Columns["NrFaktury"],ds.Tables["FAFaktNag"].Columns["RokSprzedazy"],ds.Tables["FAFaktNag"].Columns["MiesiacSprzedazy"] };
			return ds;
		}

		/// <summary>
		/// Reads one header by its full four-part key. It returns null when no row matches, and
		/// also when the row cannot be mapped at all.
		/// </summary>
		public static FAFaktNag DajObiekt(
					string rejestrFaktur,
					System.Nullable<System.Int32> nrFaktury,
					System.Nullable<System.Int32> rokSprzedazy,
					System.Nullable<System.Int32> miesiacSprzedazy
				)
		{
			string sql = "select rejestrFaktur, nrFaktury, formatNumeruFaktury, znakRozdzielajacy, rokSprzedazy, miesiacSprzedazy, dataSprzedazy, dataWystawienia, sposobZaplaty, nazwaSposobuZaplaty, typZaplaty, terminZaplaty, wystawilUpowazniony, wydrukowano, zamowienieOferta, srodekTransportu, pole30, tekstDodatkowy, walutaSymbol, walutaKwota, walutaPrzelwZl, nrTabeliKursow, nrParag, nrKasyFis, przetranDoFK, platnikSySlow, platnikSyKth, platnikTypKth, platnikSyKraj, platnikNaSkrKth, platnikNaKth1, platnikNaKth2, platnikNaKth3, platnikNaKth4, platnikNaKth5, platnikNaKth6, platnikKodPoczt, platnikPoczta, platnikMiejscowosc, platnikUlica, platnikNrDomu, platnikNrLokalu, platnikNIP, odbiorcaSySlow, odbiorcaSyKth, odbiorcaTypKth, odbiorcaSyKraj, odbiorcaNaSkrKth, odbiorcaNaKth1, odbiorcaNaKth2, odbiorcaNaKth3, odbiorcaNaKth4, odbiorcaNaKth5, odbiorcaNaKth6, odbiorcaKodPoczt, odbiorcaPoczta, odbiorcaMiejscowosc, odbiorcaUlica, odbiorcaNrDomu, odbiorcaNrLokalu, odbiorcaNIP, miejsceWystawienia, oper, dataCzas from FAFaktNag where RejestrFaktur=@0 AND NrFaktury=@1 AND RokSprzedazy=@2 AND MiesiacSprzedazy=@3";
			// Each parameter is passed as a value (or DBNull when it is null), a DbType and a
			// size. Strings use their length as size, or 1 when null, and integers use 4. For
			// example, register "FV" with number 15 sends ("FV", AnsiString, 2) and (15, Int32,
			// 4).
			DataTable dt=baza.PolDajDT_DA(sql,rejestrFaktur==null?(object)DBNull.Value:(object)rejestrFaktur,DbType.AnsiString,rejestrFaktur==null?1:rejestrFaktur.Length,nrFaktury==null?(object)DBNull.Value:(object)nrFaktury,DbType.Int32,nrFaktury==null?1:4,rokSprzedazy==null?(object)DBNull.Value:(object)rokSprzedazy,DbType.Int32,rokSprzedazy==null?1:4,miesiacSprzedazy==null?(object)DBNull.Value:(object)miesiacSprzedazy,DbType.Int32,miesiacSprzedazy==null?1:4);
			FAFaktNag rec=null;
			// Only the first row is used. With the full key in the WHERE clause at most one row is
			// expected.
			if(dt.Rows.Count>0) rec = DataRow2FAFaktNag(dt.Rows[0]);
			return rec;
		}
		/// <summary>
		/// Sprawdza, czy istnieje rekord o podanym kluczu.
		/// </summary>
		public static bool CzyIstnieje(
					string rejestrFaktur,
					System.Nullable<System.Int32> nrFaktury,
					System.Nullable<System.Int32> rokSprzedazy,
					System.Nullable<System.Int32> miesiacSprzedazy
				)
		{
			int i = 0; 
			string sql = "select count(*) from FAFaktNag where RejestrFaktur=@0 AND NrFaktury=@1 AND RokSprzedazy=@2 AND MiesiacSprzedazy=@3";
			// Counts the matching rows with the same four typed parameters as DajObiekt. Any count
			// above zero means the key exists, and a null key part is sent as DBNull.
			i = baza.PolDajInt(sql, rejestrFaktur==null?(object)DBNull.Value:(object)rejestrFaktur,DbType.AnsiString, rejestrFaktur==null?1:rejestrFaktur.Length, nrFaktury==null?(object)DBNull.Value:(object)nrFaktury,DbType.Int32,nrFaktury==null?1:4, rokSprzedazy==null?(object)DBNull.Value:(object)rokSprzedazy,DbType.Int32,rokSprzedazy==null?1:4, miesiacSprzedazy==null?(object)DBNull.Value:(object)miesiacSprzedazy,DbType.Int32,miesiacSprzedazy==null?1:4);
			return i > 0;
		}

		/// <summary>
		/// Inserts one row built from all fields. The return value is always true; whatever PolBezW
		/// throws reaches the caller unchanged, so success is shown only by the absence of an
		/// exception.
		/// </summary>
		public bool Dopisz()
		{						
			// There are 63 placeholders, @0 to @62, and a call-argument triple fills each one by
			// its number. The column list, the placeholder list and the triples in the call must
			// stay in the same order. DataCzas takes GetDate() instead of a parameter.
			string sql = "insert into FAFaktNag(RejestrFaktur, NrFaktury, FormatNumeruFaktury, ZnakRozdzielajacy, RokSprzedazy, MiesiacSprzedazy, DataSprzedazy, DataWystawienia, SposobZaplaty, NazwaSposobuZaplaty, TypZaplaty, TerminZaplaty, WystawilUpowazniony, Wydrukowano, ZamowienieOferta, SrodekTransportu, Pole30, TekstDodatkowy, WalutaSymbol, WalutaKwota, WalutaPrzelwZl, NrTabeliKursow, NrParag, NrKasyFis, PrzetranDoFK, PlatnikSySlow, PlatnikSyKth, PlatnikTypKth, PlatnikSyKraj, PlatnikNaSkrKth, PlatnikNaKth1, PlatnikNaKth2, PlatnikNaKth3, PlatnikNaKth4, PlatnikNaKth5, PlatnikNaKth6, PlatnikKodPoczt, PlatnikPoczta, PlatnikMiejscowosc, PlatnikUlica, PlatnikNrDomu, PlatnikNrLokalu, PlatnikNIP, OdbiorcaSySlow, OdbiorcaSyKth, OdbiorcaTypKth, OdbiorcaSyKraj, OdbiorcaNaSkrKth, OdbiorcaNaKth1, OdbiorcaNaKth2, OdbiorcaNaKth3, OdbiorcaNaKth4, OdbiorcaNaKth5, OdbiorcaNaKth6, OdbiorcaKodPoczt, OdbiorcaPoczta, OdbiorcaMiejscowosc, OdbiorcaUlica, OdbiorcaNrDomu, OdbiorcaNrLokalu, OdbiorcaNIP, MiejsceWystawienia, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25, @26, @27, @28, @29, @30, @31, @32, @33, @34, @35, @36, @37, @38, @39, @40, @41, @42, @43, @44, @45, @46, @47, @48, @49, @50, @51, @52, @53, @54, @55, @56, @57, @58, @59, @60, @61, @62, GetDate())";
			// The pattern repeats for every field. Dates use DbType.DateTime with size 4, and
			// booleans use size 1. The two amounts go as Paczka objects with the fixed size 5,
			// even when null. The fifth and sixth name lines use DbType.String while the other
			// texts use AnsiString. The last triple is upr.Login for @62 (Oper), not this.oper.
			baza.PolBezW(sql
				, rejestrFaktur==null?(object)DBNull.Value:(object)rejestrFaktur ,DbType.AnsiString, rejestrFaktur==null?1:rejestrFaktur.Length
				, nrFaktury==null?(object)DBNull.Value:(object)nrFaktury ,DbType.Int32, nrFaktury==null?1:4
				, formatNumeruFaktury==null?(object)DBNull.Value:(object)formatNumeruFaktury ,DbType.AnsiString, formatNumeruFaktury==null?1:formatNumeruFaktury.Length
				, znakRozdzielajacy==null?(object)DBNull.Value:(object)znakRozdzielajacy ,DbType.AnsiString, znakRozdzielajacy==null?1:znakRozdzielajacy.Length
				, rokSprzedazy==null?(object)DBNull.Value:(object)rokSprzedazy ,DbType.Int32, rokSprzedazy==null?1:4
				, miesiacSprzedazy==null?(object)DBNull.Value:(object)miesiacSprzedazy ,DbType.Int32, miesiacSprzedazy==null?1:4
				, dataSprzedazy==null?(object)DBNull.Value:(object)dataSprzedazy ,DbType.DateTime, dataSprzedazy==null?1:4
				, dataWystawienia==null?(object)DBNull.Value:(object)dataWystawienia ,DbType.DateTime, dataWystawienia==null?1:4
				, sposobZaplaty==null?(object)DBNull.Value:(object)sposobZaplaty ,DbType.AnsiString, sposobZaplaty==null?1:sposobZaplaty.Length
				, nazwaSposobuZaplaty==null?(object)DBNull.Value:(object)nazwaSposobuZaplaty ,DbType.AnsiString, nazwaSposobuZaplaty==null?1:nazwaSposobuZaplaty.Length
				, typZaplaty==null?(object)DBNull.Value:(object)typZaplaty ,DbType.AnsiString, typZaplaty==null?1:typZaplaty.Length
				, terminZaplaty==null?(object)DBNull.Value:(object)terminZaplaty ,DbType.DateTime, terminZaplaty==null?1:4
				, wystawilUpowazniony==null?(object)DBNull.Value:(object)wystawilUpowazniony ,DbType.AnsiString, wystawilUpowazniony==null?1:wystawilUpowazniony.Length
				, wydrukowano==null?(object)DBNull.Value:(object)wydrukowano ,DbType.Boolean, wydrukowano==null?1:1
				, zamowienieOferta==null?(object)DBNull.Value:(object)zamowienieOferta ,DbType.AnsiString, zamowienieOferta==null?1:zamowienieOferta.Length
				, srodekTransportu==null?(object)DBNull.Value:(object)srodekTransportu ,DbType.AnsiString, srodekTransportu==null?1:srodekTransportu.Length
				, pole30==null?(object)DBNull.Value:(object)pole30 ,DbType.AnsiString, pole30==null?1:pole30.Length
				, tekstDodatkowy==null?(object)DBNull.Value:(object)tekstDodatkowy ,DbType.AnsiString, tekstDodatkowy==null?1:tekstDodatkowy.Length
				, walutaSymbol==null?(object)DBNull.Value:(object)walutaSymbol ,DbType.AnsiString, walutaSymbol==null?1:walutaSymbol.Length
				, new Paczka(walutaKwota==null?(object)DBNull.Value:(object)walutaKwota,14,2),DbType.Decimal,5
				, new Paczka(walutaPrzelwZl==null?(object)DBNull.Value:(object)walutaPrzelwZl,10,4),DbType.Decimal,5
				, nrTabeliKursow==null?(object)DBNull.Value:(object)nrTabeliKursow ,DbType.AnsiString, nrTabeliKursow==null?1:nrTabeliKursow.Length
				, nrParag==null?(object)DBNull.Value:(object)nrParag ,DbType.Int32, nrParag==null?1:4
				, nrKasyFis==null?(object)DBNull.Value:(object)nrKasyFis ,DbType.AnsiString, nrKasyFis==null?1:nrKasyFis.Length
				, przetranDoFK==null?(object)DBNull.Value:(object)przetranDoFK ,DbType.Boolean, przetranDoFK==null?1:1
				, platnikSySlow==null?(object)DBNull.Value:(object)platnikSySlow ,DbType.AnsiString, platnikSySlow==null?1:platnikSySlow.Length
				, platnikSyKth==null?(object)DBNull.Value:(object)platnikSyKth ,DbType.AnsiString, platnikSyKth==null?1:platnikSyKth.Length
				, platnikTypKth==null?(object)DBNull.Value:(object)platnikTypKth ,DbType.StringFixedLength, platnikTypKth==null?1:1
				, platnikSyKraj==null?(object)DBNull.Value:(object)platnikSyKraj ,DbType.AnsiString, platnikSyKraj==null?1:platnikSyKraj.Length
				, platnikNaSkrKth==null?(object)DBNull.Value:(object)platnikNaSkrKth ,DbType.AnsiString, platnikNaSkrKth==null?1:platnikNaSkrKth.Length
				, platnikNaKth1==null?(object)DBNull.Value:(object)platnikNaKth1 ,DbType.AnsiString, platnikNaKth1==null?1:platnikNaKth1.Length
				, platnikNaKth2==null?(object)DBNull.Value:(object)platnikNaKth2 ,DbType.AnsiString, platnikNaKth2==null?1:platnikNaKth2.Length
				, platnikNaKth3==null?(object)DBNull.Value:(object)platnikNaKth3 ,DbType.AnsiString, platnikNaKth3==null?1:platnikNaKth3.Length
				, platnikNaKth4==null?(object)DBNull.Value:(object)platnikNaKth4 ,DbType.AnsiString, platnikNaKth4==null?1:platnikNaKth4.Length
				, platnikNaKth5==null?(object)DBNull.Value:(object)platnikNaKth5 ,DbType.String, platnikNaKth5==null?1:platnikNaKth5.Length
				, platnikNaKth6==null?(object)DBNull.Value:(object)platnikNaKth6 ,DbType.String, platnikNaKth6==null?1:platnikNaKth6.Length
				, platnikKodPoczt==null?(object)DBNull.Value:(object)platnikKodPoczt ,DbType.AnsiString, platnikKodPoczt==null?1:platnikKodPoczt.Length
				, platnikPoczta==null?(object)DBNull.Value:(object)platnikPoczta ,DbType.AnsiString, platnikPoczta==null?1:platnikPoczta.Length
				, platnikMiejscowosc==null?(object)DBNull.Value:(object)platnikMiejscowosc ,DbType.AnsiString, platnikMiejscowosc==null?1:platnikMiejscowosc.Length
				, platnikUlica==null?(object)DBNull.Value:(object)platnikUlica ,DbType.AnsiString, platnikUlica==null?1:platnikUlica.Length
				, platnikNrDomu==null?(object)DBNull.Value:(object)platnikNrDomu ,DbType.AnsiString, platnikNrDomu==null?1:platnikNrDomu.Length
				, platnikNrLokalu==null?(object)DBNull.Value:(object)platnikNrLokalu ,DbType.AnsiString, platnikNrLokalu==null?1:platnikNrLokalu.Length
				, platnikNIP==null?(object)DBNull.Value:(object)platnikNIP ,DbType.AnsiString, platnikNIP==null?1:platnikNIP.Length
				, odbiorcaSySlow==null?(object)DBNull.Value:(object)odbiorcaSySlow ,DbType.AnsiString, odbiorcaSySlow==null?1:odbiorcaSySlow.Length
				, odbiorcaSyKth==null?(object)DBNull.Value:(object)odbiorcaSyKth ,DbType.AnsiString, odbiorcaSyKth==null?1:odbiorcaSyKth.Length
				, odbiorcaTypKth==null?(object)DBNull.Value:(object)odbiorcaTypKth ,DbType.StringFixedLength, odbiorcaTypKth==null?1:1
				, odbiorcaSyKraj==null?(object)DBNull.Value:(object)odbiorcaSyKraj ,DbType.AnsiString, odbiorcaSyKraj==null?1:odbiorcaSyKraj.Length
				, odbiorcaNaSkrKth==null?(object)DBNull.Value:(object)odbiorcaNaSkrKth ,DbType.AnsiString, odbiorcaNaSkrKth==null?1:odbiorcaNaSkrKth.Length
				, odbiorcaNaKth1==null?(object)DBNull.Value:(object)odbiorcaNaKth1 ,DbType.AnsiString, odbiorcaNaKth1==null?1:odbiorcaNaKth1.Length
				, odbiorcaNaKth2==null?(object)DBNull.Value:(object)odbiorcaNaKth2 ,DbType.AnsiString, odbiorcaNaKth2==null?1:odbiorcaNaKth2.Length
				, odbiorcaNaKth3==null?(object)DBNull.Value:(object)odbiorcaNaKth3 ,DbType.AnsiString, odbiorcaNaKth3==null?1:odbiorcaNaKth3.Length
				, odbiorcaNaKth4==null?(object)DBNull.Value:(object)odbiorcaNaKth4 ,DbType.AnsiString, odbiorcaNaKth4==null?1:odbiorcaNaKth4.Length
				, odbiorcaNaKth5==null?(object)DBNull.Value:(object)odbiorcaNaKth5 ,DbType.String, odbiorcaNaKth5==null?1:odbiorcaNaKth5.Length
				, odbiorcaNaKth6==null?(object)DBNull.Value:(object)odbiorcaNaKth6 ,DbType.String, odbiorcaNaKth6==null?1:odbiorcaNaKth6.Length
				, odbiorcaKodPoczt==null?(object)DBNull.Value:(object)odbiorcaKodPoczt ,DbType.AnsiString, odbiorcaKodPoczt==null?1:odbiorcaKodPoczt.Length
				, odbiorcaPoczta==null?(object)DBNull.Value:(object)odbiorcaPoczta ,DbType.AnsiString, odbiorcaPoczta==null?1:odbiorcaPoczta.Length
				, odbiorcaMiejscowosc==null?(object)DBNull.Value:(object)odbiorcaMiejscowosc ,DbType.AnsiString, odbiorcaMiejscowosc==null?1:odbiorcaMiejscowosc.Length
				, odbiorcaUlica==null?(object)DBNull.Value:(object)odbiorcaUlica ,DbType.AnsiString, odbiorcaUlica==null?1:odbiorcaUlica.Length
				, odbiorcaNrDomu==null?(object)DBNull.Value:(object)odbiorcaNrDomu ,DbType.AnsiString, odbiorcaNrDomu==null?1:odbiorcaNrDomu.Length
				, odbiorcaNrLokalu==null?(object)DBNull.Value:(object)odbiorcaNrLokalu ,DbType.AnsiString, odbiorcaNrLokalu==null?1:odbiorcaNrLokalu.Length
				, odbiorcaNIP==null?(object)DBNull.Value:(object)odbiorcaNIP ,DbType.AnsiString, odbiorcaNIP==null?1:odbiorcaNIP.Length
				, miejsceWystawienia==null?(object)DBNull.Value:(object)miejsceWystawienia ,DbType.AnsiString, miejsceWystawienia==null?1:miejsceWystawienia.Length
				, upr.Login, DbType.AnsiString, upr.Login.Length
			);
			// Reached only if PolBezW did not throw; no row count is checked.
			return true;
		}

		/// <summary>
		/// Updates the row whose key equals the current key fields, with all columns taken from
		/// this object. Oper again comes from upr.Login and DataCzas from getdate(). It always
		/// returns true when PolBezW does not throw.
		/// </summary>
		public bool Modyfikuj()
		{
            // The key columns appear both in SET (@0, @1, @4, @5) and in WHERE (@63 to @66). Both
            // take their values from the same fields, so the row found is always the one whose key
            // equals the object's current key values, and the SET leaves that key as it is.
            string sql = "update FAFaktNag set RejestrFaktur=@0, NrFaktury=@1, FormatNumeruFaktury=@2, ZnakRozdzielajacy=@3, RokSprzedazy=@4, MiesiacSprzedazy=@5, DataSprzedazy=@6, DataWystawienia=@7, SposobZaplaty=@8, NazwaSposobuZaplaty=@9, TypZaplaty=@10, TerminZaplaty=@11, WystawilUpowazniony=@12, Wydrukowano=@13, ZamowienieOferta=@14, SrodekTransportu=@15, Pole30=@16, TekstDodatkowy=@17, WalutaSymbol=@18, WalutaKwota=@19, WalutaPrzelwZl=@20, NrTabeliKursow=@21, NrParag=@22, NrKasyFis=@23, PrzetranDoFK=@24, PlatnikSySlow=@25, PlatnikSyKth=@26, PlatnikTypKth=@27, PlatnikSyKraj=@28, PlatnikNaSkrKth=@29, PlatnikNaKth1=@30, PlatnikNaKth2=@31, PlatnikNaKth3=@32, PlatnikNaKth4=@33, PlatnikNaKth5=@34, PlatnikNaKth6=@35, PlatnikKodPoczt=@36, PlatnikPoczta=@37, PlatnikMiejscowosc=@38, PlatnikUlica=@39, PlatnikNrDomu=@40, PlatnikNrLokalu=@41, PlatnikNIP=@42, OdbiorcaSySlow=@43, OdbiorcaSyKth=@44, OdbiorcaTypKth=@45, OdbiorcaSyKraj=@46, OdbiorcaNaSkrKth=@47, OdbiorcaNaKth1=@48, OdbiorcaNaKth2=@49, OdbiorcaNaKth3=@50, OdbiorcaNaKth4=@51, OdbiorcaNaKth5=@52, OdbiorcaNaKth6=@53, OdbiorcaKodPoczt=@54, OdbiorcaPoczta=@55, OdbiorcaMiejscowosc=@56, OdbiorcaUlica=@57, OdbiorcaNrDomu=@58, OdbiorcaNrLokalu=@59, OdbiorcaNIP=@60, MiejsceWystawienia=@61, Oper=@62, DataCzas=getdate() where RejestrFaktur=@63 and NrFaktury=@64 and RokSprzedazy=@65 and MiesiacSprzedazy=@66";

			// The first 63 triples are the same as in Dopisz, ending with upr.Login for @62. Then
			// the four key fields follow again for @63 to @66. Adding a column means inserting its
			// triple before upr.Login and renumbering every placeholder after it.
			baza.PolBezW(sql
				, rejestrFaktur==null?(object)DBNull.Value:(object)rejestrFaktur ,DbType.AnsiString, rejestrFaktur==null?1:rejestrFaktur.Length
				, nrFaktury==null?(object)DBNull.Value:(object)nrFaktury ,DbType.Int32, nrFaktury==null?1:4
				, formatNumeruFaktury==null?(object)DBNull.Value:(object)formatNumeruFaktury ,DbType.AnsiString, formatNumeruFaktury==null?1:formatNumeruFaktury.Length
				, znakRozdzielajacy==null?(object)DBNull.Value:(object)znakRozdzielajacy ,DbType.AnsiString, znakRozdzielajacy==null?1:znakRozdzielajacy.Length
				, rokSprzedazy==null?(object)DBNull.Value:(object)rokSprzedazy ,DbType.Int32, rokSprzedazy==null?1:4
				, miesiacSprzedazy==null?(object)DBNull.Value:(object)miesiacSprzedazy ,DbType.Int32, miesiacSprzedazy==null?1:4
				, dataSprzedazy==null?(object)DBNull.Value:(object)dataSprzedazy ,DbType.DateTime, dataSprzedazy==null?1:4
				, dataWystawienia==null?(object)DBNull.Value:(object)dataWystawienia ,DbType.DateTime, dataWystawienia==null?1:4
				, sposobZaplaty==null?(object)DBNull.Value:(object)sposobZaplaty ,DbType.AnsiString, sposobZaplaty==null?1:sposobZaplaty.Length
				, nazwaSposobuZaplaty==null?(object)DBNull.Value:(object)nazwaSposobuZaplaty ,DbType.AnsiString, nazwaSposobuZaplaty==null?1:nazwaSposobuZaplaty.Length
				, typZaplaty==null?(object)DBNull.Value:(object)typZaplaty ,DbType.AnsiString, typZaplaty==null?1:typZaplaty.Length
				, terminZaplaty==null?(object)DBNull.Value:(object)terminZaplaty ,DbType.DateTime, terminZaplaty==null?1:4
				, wystawilUpowazniony==null?(object)DBNull.Value:(object)wystawilUpowazniony ,DbType.AnsiString, wystawilUpowazniony==null?1:wystawilUpowazniony.Length
				, wydrukowano==null?(object)DBNull.Value:(object)wydrukowano ,DbType.Boolean, wydrukowano==null?1:1
				, zamowienieOferta==null?(object)DBNull.Value:(object)zamowienieOferta ,DbType.AnsiString, zamowienieOferta==null?1:zamowienieOferta.Length
				, srodekTransportu==null?(object)DBNull.Value:(object)srodekTransportu ,DbType.AnsiString, srodekTransportu==null?1:srodekTransportu.Length
				, pole30==null?(object)DBNull.Value:(object)pole30 ,DbType.AnsiString, pole30==null?1:pole30.Length
				, tekstDodatkowy==null?(object)DBNull.Value:(object)tekstDodatkowy ,DbType.AnsiString, tekstDodatkowy==null?1:tekstDodatkowy.Length
				, walutaSymbol==null?(object)DBNull.Value:(object)walutaSymbol ,DbType.AnsiString, walutaSymbol==null?1:walutaSymbol.Length
				, new Paczka(walutaKwota==null?(object)DBNull.Value:(object)walutaKwota,14,2),DbType.Decimal,5
				, new Paczka(walutaPrzelwZl==null?(object)DBNull.Value:(object)walutaPrzelwZl,10,4),DbType.Decimal,5
				, nrTabeliKursow==null?(object)DBNull.Value:(object)nrTabeliKursow ,DbType.AnsiString, nrTabeliKursow==null?1:nrTabeliKursow.Length
				, nrParag==null?(object)DBNull.Value:(object)nrParag ,DbType.Int32, nrParag==null?1:4
				, nrKasyFis==null?(object)DBNull.Value:(object)nrKasyFis ,DbType.AnsiString, nrKasyFis==null?1:nrKasyFis.Length
				, przetranDoFK==null?(object)DBNull.Value:(object)przetranDoFK ,DbType.Boolean, przetranDoFK==null?1:1
				, platnikSySlow==null?(object)DBNull.Value:(object)platnikSySlow ,DbType.AnsiString, platnikSySlow==null?1:platnikSySlow.Length
				, platnikSyKth==null?(object)DBNull.Value:(object)platnikSyKth ,DbType.AnsiString, platnikSyKth==null?1:platnikSyKth.Length
				, platnikTypKth==null?(object)DBNull.Value:(object)platnikTypKth ,DbType.StringFixedLength, platnikTypKth==null?1:1
				, platnikSyKraj==null?(object)DBNull.Value:(object)platnikSyKraj ,DbType.AnsiString, platnikSyKraj==null?1:platnikSyKraj.Length
				, platnikNaSkrKth==null?(object)DBNull.Value:(object)platnikNaSkrKth ,DbType.AnsiString, platnikNaSkrKth==null?1:platnikNaSkrKth.Length
				, platnikNaKth1==null?(object)DBNull.Value:(object)platnikNaKth1 ,DbType.AnsiString, platnikNaKth1==null?1:platnikNaKth1.Length
				, platnikNaKth2==null?(object)DBNull.Value:(object)platnikNaKth2 ,DbType.AnsiString, platnikNaKth2==null?1:platnikNaKth2.Length
				, platnikNaKth3==null?(object)DBNull.Value:(object)platnikNaKth3 ,DbType.AnsiString, platnikNaKth3==null?1:platnikNaKth3.Length
				, platnikNaKth4==null?(object)DBNull.Value:(object)platnikNaKth4 ,DbType.AnsiString, platnikNaKth4==null?1:platnikNaKth4.Length
				, platnikNaKth5==null?(object)DBNull.Value:(object)platnikNaKth5 ,DbType.String, platnikNaKth5==null?1:platnikNaKth5.Length
				, platnikNaKth6==null?(object)DBNull.Value:(object)platnikNaKth6 ,DbType.String, platnikNaKth6==null?1:platnikNaKth6.Length
				, platnikKodPoczt==null?(object)DBNull.Value:(object)platnikKodPoczt ,DbType.AnsiString, platnikKodPoczt==null?1:platnikKodPoczt.Length
				, platnikPoczta==null?(object)DBNull.Value:(object)platnikPoczta ,DbType.AnsiString, platnikPoczta==null?1:platnikPoczta.Length
				, platnikMiejscowosc==null?(object)DBNull.Value:(object)platnikMiejscowosc ,DbType.AnsiString, platnikMiejscowosc==null?1:platnikMiejscowosc.Length
				, platnikUlica==null?(object)DBNull.Value:(object)platnikUlica ,DbType.AnsiString, platnikUlica==null?1:platnikUlica.Length
				, platnikNrDomu==null?(object)DBNull.Value:(object)platnikNrDomu ,DbType.AnsiString, platnikNrDomu==null?1:platnikNrDomu.Length
				, platnikNrLokalu==null?(object)DBNull.Value:(object)platnikNrLokalu ,DbType.AnsiString, platnikNrLokalu==null?1:platnikNrLokalu.Length
				, platnikNIP==null?(object)DBNull.Value:(object)platnikNIP ,DbType.AnsiString, platnikNIP==null?1:platnikNIP.Length
				, odbiorcaSySlow==null?(object)DBNull.Value:(object)odbiorcaSySlow ,DbType.AnsiString, odbiorcaSySlow==null?1:odbiorcaSySlow.Length
				, odbiorcaSyKth==null?(object)DBNull.Value:(object)odbiorcaSyKth ,DbType.AnsiString, odbiorcaSyKth==null?1:odbiorcaSyKth.Length
				, odbiorcaTypKth==null?(object)DBNull.Value:(object)odbiorcaTypKth ,DbType.StringFixedLength, odbiorcaTypKth==null?1:1
				, odbiorcaSyKraj==null?(object)DBNull.Value:(object)odbiorcaSyKraj ,DbType.AnsiString, odbiorcaSyKraj==null?1:odbiorcaSyKraj.Length
				, odbiorcaNaSkrKth==null?(object)DBNull.Value:(object)odbiorcaNaSkrKth ,DbType.AnsiString, odbiorcaNaSkrKth==null?1:odbiorcaNaSkrKth.Length
				, odbiorcaNaKth1==null?(object)DBNull.Value:(object)odbiorcaNaKth1 ,DbType.AnsiString, odbiorcaNaKth1==null?1:odbiorcaNaKth1.Length
				, odbiorcaNaKth2==null?(object)DBNull.Value:(object)odbiorcaNaKth2 ,DbType.AnsiString, odbiorcaNaKth2==null?1:odbiorcaNaKth2.Length
				, odbiorcaNaKth3==null?(object)DBNull.Value:(object)odbiorcaNaKth3 ,DbType.AnsiString, odbiorcaNaKth3==null?1:odbiorcaNaKth3.Length
				, odbiorcaNaKth4==null?(object)DBNull.Value:(object)odbiorcaNaKth4 ,DbType.AnsiString, odbiorcaNaKth4==null?1:odbiorcaNaKth4.Length
				, odbiorcaNaKth5==null?(object)DBNull.Value:(object)odbiorcaNaKth5 ,DbType.String, odbiorcaNaKth5==null?1:odbiorcaNaKth5.Length
				, odbiorcaNaKth6==null?(object)DBNull.Value:(object)odbiorcaNaKth6 ,DbType.String, odbiorcaNaKth6==null?1:odbiorcaNaKth6.Length
				, odbiorcaKodPoczt==null?(object)DBNull.Value:(object)odbiorcaKodPoczt ,DbType.AnsiString, odbiorcaKodPoczt==null?1:odbiorcaKodPoczt.Length
				, odbiorcaPoczta==null?(object)DBNull.Value:(object)odbiorcaPoczta ,DbType.AnsiString, odbiorcaPoczta==null?1:odbiorcaPoczta.Length
				, odbiorcaMiejscowosc==null?(object)DBNull.Value:(object)odbiorcaMiejscowosc ,DbType.AnsiString, odbiorcaMiejscowosc==null?1:odbiorcaMiejscowosc.Length
				, odbiorcaUlica==null?(object)DBNull.Value:(object)odbiorcaUlica ,DbType.AnsiString, odbiorcaUlica==null?1:odbiorcaUlica.Length
				, odbiorcaNrDomu==null?(object)DBNull.Value:(object)odbiorcaNrDomu ,DbType.AnsiString, odbiorcaNrDomu==null?1:odbiorcaNrDomu.Length
				, odbiorcaNrLokalu==null?(object)DBNull.Value:(object)odbiorcaNrLokalu ,DbType.AnsiString, odbiorcaNrLokalu==null?1:odbiorcaNrLokalu.Length
				, odbiorcaNIP==null?(object)DBNull.Value:(object)odbiorcaNIP ,DbType.AnsiString, odbiorcaNIP==null?1:odbiorcaNIP.Length
				, miejsceWystawienia==null?(object)DBNull.Value:(object)miejsceWystawienia ,DbType.AnsiString, miejsceWystawienia==null?1:miejsceWystawienia.Length
				, upr.Login, DbType.AnsiString, upr.Login.Length
				, rejestrFaktur==null?(object)DBNull.Value:(object)rejestrFaktur ,DbType.AnsiString, rejestrFaktur==null?1:rejestrFaktur.Length
				, nrFaktury==null?(object)DBNull.Value:(object)nrFaktury ,DbType.Int32, nrFaktury==null?1:4
				, rokSprzedazy==null?(object)DBNull.Value:(object)rokSprzedazy ,DbType.Int32, rokSprzedazy==null?1:4
				, miesiacSprzedazy==null?(object)DBNull.Value:(object)miesiacSprzedazy ,DbType.Int32, miesiacSprzedazy==null?1:4
			);
			// Returns true whether or not a row matched the key, because the number of changed
			// rows is not read.
			return true;
		}

		/// <summary>
		/// Turns one DataRow into an object. It matches columns by name, so it works with any
		/// select that uses these column names, including partial ones.
		/// </summary>
		public static FAFaktNag DataRow2FAFaktNag(DataRow dr)
		{
			try {
                // Starting from the default constructor means any column that is absent or cannot
                // be read keeps that constructor's value, not null.
                FAFaktNag rec = new FAFaktNag();
                // Each column has its own try/catch. A missing column (for example in the
                // eight-column DajFAFaktNagHelp table) or a bad value skips only that field. A
                // database NULL becomes null.
                try { rec.rejestrFaktur=dr.IsNull("RejestrFaktur")?null:dr["RejestrFaktur"].ToString(); } catch {}
                // Integers make a round trip through text: 15 becomes "15" and is parsed back to
                // 15. A value that is not a whole number fails to parse and leaves the default
                // null.
                try { rec.nrFaktury = dr.IsNull("NrFaktury") ? null : (System.Nullable<System.Int32>)int.Parse(dr["NrFaktury"].ToString()); } catch { }
                try { rec.formatNumeruFaktury=dr.IsNull("FormatNumeruFaktury")?null:dr["FormatNumeruFaktury"].ToString(); } catch {}
                try { rec.znakRozdzielajacy=dr.IsNull("ZnakRozdzielajacy")?null:dr["ZnakRozdzielajacy"].ToString(); } catch {}
                try { rec.rokSprzedazy = dr.IsNull("RokSprzedazy") ? null : (System.Nullable<System.Int32>)int.Parse(dr["RokSprzedazy"].ToString()); } catch { }
                try { rec.miesiacSprzedazy = dr.IsNull("MiesiacSprzedazy") ? null : (System.Nullable<System.Int32>)int.Parse(dr["MiesiacSprzedazy"].ToString()); } catch { }
                // Dates are turned into text and parsed back. Both steps use the current culture,
                // so the value survives as long as the culture does not change between them.
                try { rec.dataSprzedazy = dr.IsNull("DataSprzedazy") ? null : (System.Nullable<System.DateTime>)DateTime.Parse(dr["DataSprzedazy"].ToString()); } catch { }
                try { rec.dataWystawienia = dr.IsNull("DataWystawienia") ? null : (System.Nullable<System.DateTime>)DateTime.Parse(dr["DataWystawienia"].ToString()); } catch { }
                try { rec.sposobZaplaty=dr.IsNull("SposobZaplaty")?null:dr["SposobZaplaty"].ToString(); } catch {}
                try { rec.nazwaSposobuZaplaty=dr.IsNull("NazwaSposobuZaplaty")?null:dr["NazwaSposobuZaplaty"].ToString(); } catch {}
                try { rec.typZaplaty=dr.IsNull("TypZaplaty")?null:dr["TypZaplaty"].ToString(); } catch {}
                try { rec.terminZaplaty = dr.IsNull("TerminZaplaty") ? null : (System.Nullable<System.DateTime>)DateTime.Parse(dr["TerminZaplaty"].ToString()); } catch { }
                try { rec.wystawilUpowazniony=dr.IsNull("WystawilUpowazniony")?null:dr["WystawilUpowazniony"].ToString(); } catch {}
                // A bool column prints as "True" or "False", which bool.Parse accepts. A numeric
                // column holding 1 or 0 would not parse and would leave null.
                try { rec.wydrukowano = dr.IsNull("Wydrukowano") ? null : (System.Nullable<System.Boolean>)bool.Parse(dr["Wydrukowano"].ToString()); } catch { }
                try { rec.zamowienieOferta=dr.IsNull("ZamowienieOferta")?null:dr["ZamowienieOferta"].ToString(); } catch {}
                try { rec.srodekTransportu=dr.IsNull("SrodekTransportu")?null:dr["SrodekTransportu"].ToString(); } catch {}
                try { rec.pole30=dr.IsNull("Pole30")?null:dr["Pole30"].ToString(); } catch {}
                try { rec.tekstDodatkowy=dr.IsNull("TekstDodatkowy")?null:dr["TekstDodatkowy"].ToString(); } catch {}
                try { rec.walutaSymbol=dr.IsNull("WalutaSymbol")?null:dr["WalutaSymbol"].ToString(); } catch {}
                // Decimal.ToString and Decimal.Parse both use the current culture, so the decimal
                // separator matches on the way back.
                try { rec.walutaKwota = dr.IsNull("WalutaKwota") ? null : (System.Nullable<System.Decimal>)Decimal.Parse(dr["WalutaKwota"].ToString()); } catch { }
                try { rec.walutaPrzelwZl = dr.IsNull("WalutaPrzelwZl") ? null : (System.Nullable<System.Decimal>)Decimal.Parse(dr["WalutaPrzelwZl"].ToString()); } catch { }
                try { rec.nrTabeliKursow=dr.IsNull("NrTabeliKursow")?null:dr["NrTabeliKursow"].ToString(); } catch {}
                try { rec.nrParag = dr.IsNull("NrParag") ? null : (System.Nullable<System.Int32>)int.Parse(dr["NrParag"].ToString()); } catch { }
                try { rec.nrKasyFis=dr.IsNull("NrKasyFis")?null:dr["NrKasyFis"].ToString(); } catch {}
                try { rec.przetranDoFK = dr.IsNull("PrzetranDoFK") ? null : (System.Nullable<System.Boolean>)bool.Parse(dr["PrzetranDoFK"].ToString()); } catch { }
                try { rec.platnikSySlow=dr.IsNull("PlatnikSySlow")?null:dr["PlatnikSySlow"].ToString(); } catch {}
                try { rec.platnikSyKth=dr.IsNull("PlatnikSyKth")?null:dr["PlatnikSyKth"].ToString(); } catch {}
                // Takes the first character of the text. An empty string throws
                // IndexOutOfRangeException, which is caught, so the field keeps the constructor's
                // space.
                try { rec.platnikTypKth = dr.IsNull("PlatnikTypKth") ? null : (System.Nullable<Char>)dr["PlatnikTypKth"].ToString()[0]; } catch { }
                try { rec.platnikSyKraj=dr.IsNull("PlatnikSyKraj")?null:dr["PlatnikSyKraj"].ToString(); } catch {}
                try { rec.platnikNaSkrKth=dr.IsNull("PlatnikNaSkrKth")?null:dr["PlatnikNaSkrKth"].ToString(); } catch {}
                try { rec.platnikNaKth1=dr.IsNull("PlatnikNaKth1")?null:dr["PlatnikNaKth1"].ToString(); } catch {}
                try { rec.platnikNaKth2=dr.IsNull("PlatnikNaKth2")?null:dr["PlatnikNaKth2"].ToString(); } catch {}
                try { rec.platnikNaKth3=dr.IsNull("PlatnikNaKth3")?null:dr["PlatnikNaKth3"].ToString(); } catch {}
                try { rec.platnikNaKth4=dr.IsNull("PlatnikNaKth4")?null:dr["PlatnikNaKth4"].ToString(); } catch {}
                try { rec.platnikNaKth5=dr.IsNull("PlatnikNaKth5")?null:dr["PlatnikNaKth5"].ToString(); } catch {}
                try { rec.platnikNaKth6=dr.IsNull("PlatnikNaKth6")?null:dr["PlatnikNaKth6"].ToString(); } catch {}
                try { rec.platnikKodPoczt=dr.IsNull("PlatnikKodPoczt")?null:dr["PlatnikKodPoczt"].ToString(); } catch {}
                try { rec.platnikPoczta=dr.IsNull("PlatnikPoczta")?null:dr["PlatnikPoczta"].ToString(); } catch {}
                try { rec.platnikMiejscowosc=dr.IsNull("PlatnikMiejscowosc")?null:dr["PlatnikMiejscowosc"].ToString(); } catch {}
                try { rec.platnikUlica=dr.IsNull("PlatnikUlica")?null:dr["PlatnikUlica"].ToString(); } catch {}
                try { rec.platnikNrDomu=dr.IsNull("PlatnikNrDomu")?null:dr["PlatnikNrDomu"].ToString(); } catch {}
                try { rec.platnikNrLokalu=dr.IsNull("PlatnikNrLokalu")?null:dr["PlatnikNrLokalu"].ToString(); } catch {}
                try { rec.platnikNIP=dr.IsNull("PlatnikNIP")?null:dr["PlatnikNIP"].ToString(); } catch {}
                try { rec.odbiorcaSySlow=dr.IsNull("OdbiorcaSySlow")?null:dr["OdbiorcaSySlow"].ToString(); } catch {}
                try { rec.odbiorcaSyKth=dr.IsNull("OdbiorcaSyKth")?null:dr["OdbiorcaSyKth"].ToString(); } catch {}
                try { rec.odbiorcaTypKth = dr.IsNull("OdbiorcaTypKth") ? null : (System.Nullable<Char>)dr["OdbiorcaTypKth"].ToString()[0]; } catch { }
                try { rec.odbiorcaSyKraj=dr.IsNull("OdbiorcaSyKraj")?null:dr["OdbiorcaSyKraj"].ToString(); } catch {}
                try { rec.odbiorcaNaSkrKth=dr.IsNull("OdbiorcaNaSkrKth")?null:dr["OdbiorcaNaSkrKth"].ToString(); } catch {}
                try { rec.odbiorcaNaKth1=dr.IsNull("OdbiorcaNaKth1")?null:dr["OdbiorcaNaKth1"].ToString(); } catch {}
                try { rec.odbiorcaNaKth2=dr.IsNull("OdbiorcaNaKth2")?null:dr["OdbiorcaNaKth2"].ToString(); } catch {}
                try { rec.odbiorcaNaKth3=dr.IsNull("OdbiorcaNaKth3")?null:dr["OdbiorcaNaKth3"].ToString(); } catch {}
                try { rec.odbiorcaNaKth4=dr.IsNull("OdbiorcaNaKth4")?null:dr["OdbiorcaNaKth4"].ToString(); } catch {}
                try { rec.odbiorcaNaKth5=dr.IsNull("OdbiorcaNaKth5")?null:dr["OdbiorcaNaKth5"].ToString(); } catch {}
                try { rec.odbiorcaNaKth6=dr.IsNull("OdbiorcaNaKth6")?null:dr["OdbiorcaNaKth6"].ToString(); } catch {}
                try { rec.odbiorcaKodPoczt=dr.IsNull("OdbiorcaKodPoczt")?null:dr["OdbiorcaKodPoczt"].ToString(); } catch {}
                try { rec.odbiorcaPoczta=dr.IsNull("OdbiorcaPoczta")?null:dr["OdbiorcaPoczta"].ToString(); } catch {}
                try { rec.odbiorcaMiejscowosc=dr.IsNull("OdbiorcaMiejscowosc")?null:dr["OdbiorcaMiejscowosc"].ToString(); } catch {}
                try { rec.odbiorcaUlica=dr.IsNull("OdbiorcaUlica")?null:dr["OdbiorcaUlica"].ToString(); } catch {}
                try { rec.odbiorcaNrDomu=dr.IsNull("OdbiorcaNrDomu")?null:dr["OdbiorcaNrDomu"].ToString(); } catch {}
                try { rec.odbiorcaNrLokalu=dr.IsNull("OdbiorcaNrLokalu")?null:dr["OdbiorcaNrLokalu"].ToString(); } catch {}
                try { rec.odbiorcaNIP=dr.IsNull("OdbiorcaNIP")?null:dr["OdbiorcaNIP"].ToString(); } catch {}
                try { rec.miejsceWystawienia=dr.IsNull("MiejsceWystawienia")?null:dr["MiejsceWystawienia"].ToString(); } catch {}
                try { rec.oper=dr.IsNull("Oper")?null:dr["Oper"].ToString(); } catch {}
                try { rec.dataCzas = dr.IsNull("DataCzas") ? null : (System.Nullable<System.DateTime>)DateTime.Parse(dr["DataCzas"].ToString()); } catch { }
                // Every column has been attempted at this point. The outer catch returns null only
                // if something outside the per-column blocks fails.
                return rec;
            } catch { return null; }
		}

		/// <summary>
		/// Finds the index of the first row of dt whose four key columns equal those of x when both
		/// are compared as text. It returns -1 when x is null or no row matches. dt must contain
		/// all four key columns, and x.rejestrFaktur must not be null.
		/// </summary>
		public static int SzukajPozWDT(FAFaktNag x, DataTable dt)
		{
            if (x != null)
            {
                int poz = 0;
                // A null int? prints as "" and so does DBNull, so a null key part in x matches a
                // NULL in the row. For example, NrFaktury 15 in the row gives "15", which matches
                // x.nrFaktury of 15.
                while (poz < dt.Rows.Count
                    && (dt.Rows[poz]["RejestrFaktur"].ToString() != x.rejestrFaktur.ToString()
                    || dt.Rows[poz]["NrFaktury"].ToString() != x.nrFaktury.ToString()
                    || dt.Rows[poz]["RokSprzedazy"].ToString() != x.rokSprzedazy.ToString()
                    || dt.Rows[poz]["MiesiacSprzedazy"].ToString() != x.miesiacSprzedazy.ToString())
                ) poz++;
                // poz reaches Rows.Count only when the loop passed every row without a match.
                if (poz == dt.Rows.Count) return -1;
                else return poz;            
            }
            else return -1;
		}

		/// <summary>
		/// Returns the first row whose named column, printed as text, equals wartKolumny exactly
		/// with an ordinal, case-sensitive comparison. That row is mapped with DataRow2FAFaktNag.
		/// It returns null when nothing matches, when the column does not exist, or when mapping
		/// fails.
		/// </summary>
		public static FAFaktNag SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
		{
			try {
                int poz = 0;
                while (poz < dt.Rows.Count
                    && dt.Rows[poz][nazwaKolumny].ToString() != wartKolumny
                ) poz++;
                if (poz == dt.Rows.Count) return null;
                else return DataRow2FAFaktNag(dt.Rows[poz]);
            } catch { return null; }
		}

        /// <summary>
        /// Ignores the key and always returns null; no object is loaded through this interface
        /// member.
        /// </summary>
        public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
        {
            return null;
        }

        /// <summary>
        /// Ignores the key and always returns false, so any check made through this interface
        /// reports the key as not valid.
        /// </summary>
        public bool I_SprawdzPoprawnosc(string klucz)
        {
            return false;
        }

        /// <summary>
        /// Always returns an empty description, whatever the key.
        /// </summary>
        public string I_PobierzOpis(string klucz)
        {
            return "";
        }

        /// <summary>
        /// Always returns an empty key, not the four key fields.
        /// </summary>
        public string I_DajKlucz()
        {
            return "";
        }
    }
}
