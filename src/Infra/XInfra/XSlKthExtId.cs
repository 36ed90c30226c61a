/*
 * Maps rows of the XSlKthExtId table, each keyed by the pair sySlow and syKth and holding up to
 * four external ids, to objects and back. The static methods read through the shared baza
 * connection, and the instance methods insert, update or delete the row for the current key. Every
 * write stamps Oper with upr.Login and DataCzas with the server's GetDate(). SetBaza and
 * SetUprawnienia must run before any query or write, since every method uses these static fields.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Standardy;

namespace Infra.XInfra
{
	[Infra.Formy.InitDb]
	[Infra.Formy.InitUpr]	
	public class XSlKthExtId : IKlasaDziedzinowa
	{
		#region Baza danych i uprawnienia
		/// <summary>
		/// Shared by all instances and set only through SetBaza; every query and write goes through
		/// it.
		/// </summary>
		private static DostepBd baza;
		/// <summary>
		/// Its Login is written into Oper by Dopisz and Modyfikuj and copied into oper by Usun.
		/// </summary>
		private static Bezpieczenstwo.Uprawnienia upr;
		#endregion
		#region dodatkowe funkcje
		public static void SetBaza(DostepBd baza1)
		{
			baza = baza1;
		}
		public static void SetUprawnienia(Bezpieczenstwo.Uprawnienia upr1)
		{
			upr = upr1;
		}
		#endregion

		public string sySlow = "";
		public string syKth = "";
		public string extId1 = "";
		public string extId2 = "";
		public string extId3 = "";
		public string extId4 = "";
		public string oper = "";
		/// <summary>
		/// Stays DateTime.MinValue on a parameterless instance unless DataRow2XSlKthExtId finds a
		/// value; a null column gives null.
		/// </summary>
		public DateTime? dataCzas = DateTime.MinValue;
		#region konstruktory
		public XSlKthExtId(string sySlow, string syKth, string extId1, string extId2, string extId3, string extId4, string oper, DateTime? dataCzas) 
		{
			this.sySlow = sySlow;
			this.syKth = syKth;
			this.extId1 = extId1;
			this.extId2 = extId2;
			this.extId3 = extId3;
			this.extId4 = extId4;
			this.oper = oper;
			this.dataCzas = dataCzas;
		}
		public XSlKthExtId() {}
		#endregion
		#region metody statyczne	
		public static DataSet DajWszystko(DataSet ds)
		{
			baza.PolDajDS_DA("select sySlow, syKth, extId1, extId2, extId3, extId4, oper, dataCzas from XSlKthExtId", "XSlKthExtId", ds);
			// Keys the loaded table on the pair so Rows.Find can look rows up by both values; if
			// the data held two rows with the same pair, setting the key would throw.
			ds.Tables["XSlKthExtId"].PrimaryKey = new DataColumn[] {ds.Tables["XSlKthExtId"].Columns["SySlow"], ds.Tables["XSlKthExtId"].Columns["SyKth"] };
			return ds;
		}

		public static XSlKthExtId DajObiekt(string sySlow, string syKth)
		{
			// Parameters go as triples of value, DbType.AnsiString and length; sySlow "AB" gives
			// "AB", AnsiString, 2, while null gives DBNull.Value with length 1.
			DataTable dt = baza.PolDajDT_DA("select sySlow, syKth, extId1, extId2, extId3, extId4, oper, dataCzas from XSlKthExtId where SySlow=@0 AND SyKth=@1", new object[] {sySlow == null ? (object)DBNull.Value:sySlow , DbType.AnsiString, sySlow == null ? 1 : sySlow.Length , syKth == null ? (object)DBNull.Value:syKth , DbType.AnsiString, syKth == null ? 1 : syKth.Length } );
			XSlKthExtId x = null;
			// No matching row yields null; only the first row is used.
			if (dt.Rows.Count > 0)
				x = DataRow2XSlKthExtId(dt.Rows[0]);
			return x;
		} 

		public static bool CzyIstnieje(string sySlow, string syKth)
		{
			int il = 0;
			il = baza.PolDajInt("select count(*) from XSlKthExtId where SySlow=@0 AND SyKth=@1", new object[] {sySlow == null ? (object)DBNull.Value:sySlow , DbType.AnsiString, sySlow == null ? 1 : sySlow.Length , syKth == null ? (object)DBNull.Value:syKth , DbType.AnsiString, syKth == null ? 1 : syKth.Length } );
			return il > 0;
		}
		#endregion
		#region metody obiektowe

#region generated
		public bool Dopisz()
		{
			// Oper comes from upr.Login and DataCzas from GetDate(), so the instance's oper and
			// dataCzas fields are not written here.
			baza.PolBezW("insert into XSlKthExtId(SySlow, SyKth, ExtId1, ExtId2, ExtId3, ExtId4, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, GetDate())", new object[] {sySlow == null ? (object)DBNull.Value:sySlow , DbType.AnsiString, sySlow == null ? 1 : sySlow.Length , syKth == null ? (object)DBNull.Value:syKth , DbType.AnsiString, syKth == null ? 1 : syKth.Length , extId1 == null ? (object)DBNull.Value:extId1 , DbType.AnsiString, extId1 == null ? 1 : extId1.Length , extId2 == null ? (object)DBNull.Value:extId2 , DbType.AnsiString, extId2 == null ? 1 : extId2.Length , extId3 == null ? (object)DBNull.Value:extId3 , DbType.AnsiString, extId3 == null ? 1 : extId3.Length , extId4 == null ? (object)DBNull.Value:extId4 , DbType.AnsiString, extId4 == null ? 1 : extId4.Length , upr.Login, DbType.AnsiString, upr.Login.Length } );
			return true;
		}

		public bool Modyfikuj()
		{
			// The WHERE pair @7 and @8 repeats the current sySlow and syKth, so the row is found
			// by the same values the SET writes and the key itself cannot be changed here.
			baza.PolBezW("update XSlKthExtId set SySlow=@0, SyKth=@1, ExtId1=@2, ExtId2=@3, ExtId3=@4, ExtId4=@5, Oper=@6, DataCzas=GetDate() where SySlow=@7 and SyKth=@8", new object[] {sySlow == null ? (object)DBNull.Value:sySlow , DbType.AnsiString, sySlow == null ? 1 : sySlow.Length , syKth == null ? (object)DBNull.Value:syKth , DbType.AnsiString, syKth == null ? 1 : syKth.Length , extId1 == null ? (object)DBNull.Value:extId1 , DbType.AnsiString, extId1 == null ? 1 : extId1.Length , extId2 == null ? (object)DBNull.Value:extId2 , DbType.AnsiString, extId2 == null ? 1 : extId2.Length , extId3 == null ? (object)DBNull.Value:extId3 , DbType.AnsiString, extId3 == null ? 1 : extId3.Length , extId4 == null ? (object)DBNull.Value:extId4 , DbType.AnsiString, extId4 == null ? 1 : extId4.Length , upr.Login, DbType.AnsiString, upr.Login.Length , sySlow == null ? (object)DBNull.Value:sySlow , DbType.AnsiString, sySlow == null ? 1 : sySlow.Length , syKth == null ? (object)DBNull.Value:syKth , DbType.AnsiString, syKth == null ? 1 : syKth.Length } );
			return true;
		}

		public bool Usun()
		{
			baza.OtworzPolaczenie();
			// Only when this returns true does Usun close the transaction and the connection
			// itself.
			bool czyTransakcja = baza.OtworzTransakcje();
			oper = upr.Login;
			dataCzas = DateTime.Now;
			try
			{
				// modyfikacja rejestracji usuwanej
				Modyfikuj();

				// Runs after Modyfikuj in the same transaction, so the last update stamps Oper and
				// DataCzas with the deleting login and time before the row goes.
				baza.PolBezW("delete from XSlKthExtId where SySlow=@0 and SyKth=@1 ", new object[] {sySlow == null ? (object)DBNull.Value:sySlow , DbType.AnsiString, sySlow == null ? 1 : sySlow.Length , syKth == null ? (object)DBNull.Value:syKth , DbType.AnsiString, syKth == null ? 1 : syKth.Length } );
				if ( czyTransakcja )
				{
					baza.ZamknijTransakcje(true);
					baza.ZamknijPolaczenie();
				}
			}
			catch(Exception ex)
			{
				if ( czyTransakcja ) 
				{
					// Passes false, as opposed to true on the success path, then rethrows the
					// exception.
					baza.ZamknijTransakcje(false);
					baza.ZamknijPolaczenie();
				}
				throw ex;
			}
			return true;
		}
		#endregion
		#endregion

		public static XSlKthExtId DataRow2XSlKthExtId(System.Data.DataRow dr)
		{
			// wydzialnie stworzony obiekt w petli w try - catch musi byc to,
			// aby na wypadek gdyby klasa miała wiecej niz 10 propertisów nie 
			// wyskakiwal wyjatek poprzez zabezpieczenie dostepu dr[] dodatkowym 
			// try-catchem
			try
			{
				XSlKthExtId ob = new XSlKthExtId();
				// Each field has its own try, so a missing column leaves that field at its default
				// ("" or DateTime.MinValue) while the rest still load.
				try { ob.sySlow = dr.IsNull("SySlow") ? null : dr["SySlow"].ToString(); } catch {} 
				try { ob.syKth = dr.IsNull("SyKth") ? null : dr["SyKth"].ToString(); } catch {} 
				try { ob.extId1 = dr.IsNull("ExtId1") ? null : dr["ExtId1"].ToString(); } catch {} 
				try { ob.extId2 = dr.IsNull("ExtId2") ? null : dr["ExtId2"].ToString(); } catch {} 
				try { ob.extId3 = dr.IsNull("ExtId3") ? null : dr["ExtId3"].ToString(); } catch {} 
				try { ob.extId4 = dr.IsNull("ExtId4") ? null : dr["ExtId4"].ToString(); } catch {} 
				try { ob.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); } catch {} 
				// The value is turned into text and parsed back; text DateTime.Parse rejects
				// leaves dataCzas at DateTime.MinValue.
				try { ob.dataCzas = dr.IsNull("DataCzas") ? null : (DateTime?)DateTime.Parse(dr["DataCzas"].ToString()); } catch {} 
				return ob;
			}
			catch
			{
				return null;
			}
		}
		#region szukanie w DT
		public static int SzukajPozWDT(XSlKthExtId x, DataTable dt)
		{
			if (x != null)
			{
				int p = 0;
				// Linear scan comparing both key columns as text; with three rows and the match in
				// the second, p stops at 1.
				while( p < dt.Rows.Count && ( ( dt.Rows[p]["SySlow"].ToString() != x.sySlow.ToString() ) || ( dt.Rows[p]["SyKth"].ToString() != x.syKth.ToString() ) ) )
				{
					p++;
				}
				// Reaching the end without a match gives -1, the same as a null x.
				return p == dt.Rows.Count ? -1 : p;
			}
			else
				return -1;
		}

		public static XSlKthExtId SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
		{
			try
			{
				int p = 0;
				// Compares the named column's text exactly with wartKolumny and stops at the first
				// match.
				while( p < dt.Rows.Count && (dt.Rows[p][nazwaKolumny].ToString() != wartKolumny) )
				{
					p++;
				}
				if (p == dt.Rows.Count)
					return null;
				return DataRow2XSlKthExtId(dt.Rows[p]);
			}
			catch
			{
				// An unknown column name or any other exception gives null, the same as no match.
				return null;
			}
		}


		#endregion

		/// <summary>
		/// Interfejs IKlasaDziedzinowa definiuje podstawowe metody klas wykorzystywane w 
		/// Infra (np. FWiK). Metody mają zazwyczaj implementację typu 'return null' lub 'return false'
		/// </summary>
		#region interface IKlasaDziedzinowa
		public Standardy.IKlasaDziedzinowa I_PobierzObiekt(string klucz) {return null;}
		/// <summary>
		/// Returns false for every key, so any check that relies on it never passes for this class.
		/// </summary>
		public bool I_SprawdzPoprawnosc(string klucz) { return false; }

		public string I_PobierzOpis(string klucz) { return ""; }
		public string I_DajKlucz() { return ""; }
		#endregion

		#region extId traktowane jako unique
		public static XSlKthExtId DajObiekt(string extId, int ExtIdNumer)
		{
			// The column name is built from the number, so ExtIdNumer 2 selects on ExtId2.
			string zdanieSql = string.Format( "select sySlow, syKth, extId1, extId2, extId3, extId4, oper, dataCzas from XSlKthExtId where ExtId{0}=@0", ExtIdNumer);
			DataTable dt = baza.PolDajDT_DA( zdanieSql , new object[] {extId == null ? (object)DBNull.Value:extId , DbType.AnsiString, extId == null ? 1 : extId.Length } );
			XSlKthExtId x = null;
			// Only the first matching row is returned, even if several rows share that extId.
			if (dt.Rows.Count > 0)
				x = DataRow2XSlKthExtId(dt.Rows[0]);
			return x;
		} 
		#endregion extId traktowane jako unique
	}
}
