using System;
using System.Data;
using System.Data.Common;

namespace Infra.Bazy
{
	/// <summary>
	/// Dostęp do bazy danych przez dostawcę ADO.NET. Parametry zapytań przychodzą trójkami:
	/// wartość, DbType, rozmiar, i w SQL nazywają się @0, @1, ... Wartość może być Paczką
	/// (wartość dziesiętna z precyzją i skalą). Połączenie otwarte przez OtworzPolaczenie
	/// i transakcja otwarta przez OtworzTransakcje obowiązują wszystkie polecenia aż do ich zamknięcia.
	/// </summary>
	public class DostepBd
	{
		private readonly DbProviderFactory fabryka;
		private readonly string connectionString;
		private DbConnection polaczenie;
		private DbTransaction transakcja;

		public DostepBd(DbProviderFactory fabryka, string connectionString)
		{
			this.fabryka = fabryka;
			this.connectionString = connectionString;
		}

		/// <summary>
		/// Tekst polecenia w postaci, którą przyjmuje serwer.
		/// </summary>
		protected virtual string PrzygotujSql(string sql)
		{
			return sql;
		}

		private DbConnection NowePolaczenie()
		{
			DbConnection p = fabryka.CreateConnection();
			p.ConnectionString = connectionString;
			p.Open();
			return p;
		}

		public void OtworzPolaczenie()
		{
			if (polaczenie == null)
				polaczenie = NowePolaczenie();
		}

		public void ZamknijPolaczenie()
		{
			if (polaczenie != null && transakcja == null)
			{
				polaczenie.Dispose();
				polaczenie = null;
			}
		}

		/// <summary>
		/// Zwraca false, gdy transakcja jest już otwarta; wtedy zamyka ją ten, kto ją otworzył.
		/// </summary>
		public bool OtworzTransakcje()
		{
			if (transakcja != null)
				return false;
			OtworzPolaczenie();
			transakcja = polaczenie.BeginTransaction();
			return true;
		}

		public void ZamknijTransakcje(bool zatwierdz)
		{
			if (transakcja == null)
				return;
			if (zatwierdz)
				transakcja.Commit();
			else
				transakcja.Rollback();
			transakcja.Dispose();
			transakcja = null;
		}

		private DbCommand NowePolecenie(DbConnection p, string sql, object[] parametry)
		{
			DbCommand cmd = p.CreateCommand();
			cmd.CommandText = PrzygotujSql(sql);
			if (p == polaczenie)
				cmd.Transaction = transakcja;
			for (int i = 0; i + 2 < parametry.Length; i += 3)
			{
				DbParameter par = cmd.CreateParameter();
				par.ParameterName = "@" + (i / 3);
				par.DbType = (DbType)parametry[i + 1];
				Paczka paczka = parametry[i] as Paczka;
				if (paczka != null)
				{
					par.Value = paczka.wartosc;
					par.Precision = paczka.precyzja;
					par.Scale = paczka.skala;
				}
				else
				{
					par.Value = parametry[i];
					if (parametry[i] is string)
						par.Size = (int)parametry[i + 2];
				}
				cmd.Parameters.Add(par);
			}
			return cmd;
		}

		private T Wykonaj<T>(string sql, object[] parametry, Func<DbCommand, T> akcja)
		{
			bool bylo = polaczenie != null;
			OtworzPolaczenie();
			try
			{
				using (DbCommand cmd = NowePolecenie(polaczenie, sql, parametry))
					return akcja(cmd);
			}
			finally
			{
				if (!bylo)
					ZamknijPolaczenie();
			}
		}

		public int PolBezW(string sql, params object[] parametry)
		{
			return Wykonaj(sql, parametry, cmd => cmd.ExecuteNonQuery());
		}

		public int PolDajInt(string sql, params object[] parametry)
		{
			return Wykonaj(sql, parametry, cmd => Convert.ToInt32(cmd.ExecuteScalar()));
		}

		public DataTable PolDajDT_DA(string sql, params object[] parametry)
		{
			return DajTabele(sql, "Tabela", parametry);
		}

		public DataTable PolDajDT_DA(string sql, string tabela)
		{
			return DajTabele(sql, tabela, new object[0]);
		}

		private DataTable DajTabele(string sql, string tabela, object[] parametry)
		{
			DataSet ds = new DataSet();
			PolDajDS_DA(sql, tabela, ds, parametry);
			DataTable dt = ds.Tables[tabela];
			ds.Tables.Remove(dt);
			return dt;
		}

		/// <summary>
		/// Dopisuje wynik zapytania do tabeli o nazwie tabela w ds.
		/// </summary>
		public DataSet PolDajDS_DA(string sql, string tabela, DataSet ds, params object[] parametry)
		{
			return Wykonaj(sql, parametry, cmd =>
			{
				DbDataAdapter da = fabryka.CreateDataAdapter();
				da.SelectCommand = cmd;
				da.Fill(ds, tabela);
				return ds;
			});
		}

		/// <summary>
		/// Czytnik trzyma własne połączenie, gdy nie ma otwartego; zamknięcie czytnika je zamyka.
		/// </summary>
		public DbDataReader PolDajDataReader(string sql, params object[] parametry)
		{
			if (polaczenie != null)
				return NowePolecenie(polaczenie, sql, parametry).ExecuteReader();
			return NowePolecenie(NowePolaczenie(), sql, parametry).ExecuteReader(CommandBehavior.CloseConnection);
		}
	}
}
