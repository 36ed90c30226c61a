using System.Data.Common;
using System.Data.SqlClient;

namespace Infra.Bazy
{
	public static class FabrykaDostepu
	{
		/// <summary>
		/// SQL Server dla jego connection stringa; connection string z kluczem Host
		/// (Host=...;Database=...;Username=...;Password=...) wskazuje bazę zastępczą na PostgreSQL.
		/// </summary>
		public static DostepBd DajDostepBd(string connectionString)
		{
			DbConnectionStringBuilder csb = new DbConnectionStringBuilder { ConnectionString = connectionString };
			if (csb.ContainsKey("Host"))
				return new PostgreSQL(connectionString);
			return new DostepBd(SqlClientFactory.Instance, connectionString);
		}
	}
}
