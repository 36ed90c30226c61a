// Zastępstwo: baza ERP (SQL Server) zastąpiona bazą PostgreSQL z tabelami ze stubs/erp.sql.
// Polecenia T-SQL idą bez zmian poza "select top N", który PostgreSQL zapisuje jako "limit N";
// DbType.DateTime oznacza, jak w SQL Server, datę i czas bez strefy.
using System;
using System.Text.RegularExpressions;
using Npgsql;

namespace Infra.Bazy
{
	public class PostgreSQL : DostepBd
	{
		private static readonly Regex selectTop = new Regex(@"^\s*select\s+top\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

		static PostgreSQL()
		{
			AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
		}

		public PostgreSQL(string connectionString) : base(NpgsqlFactory.Instance, connectionString)
		{
		}

		protected override string PrzygotujSql(string sql)
		{
			return selectTop.Replace(sql, "select $2 limit $1");
		}
	}
}
