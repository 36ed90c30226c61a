using FirebirdSql.Data.FirebirdClient;

namespace Infra.Bazy
{
	/// <summary>
	/// Dostęp do bazy Firebird. DSQL Firebirda nie przyjmuje średnika na końcu polecenia,
	/// więc jest on odcinany.
	/// </summary>
	public class FirebirdSQL : DostepBd
	{
		public FirebirdSQL(string connectionString) : base(FirebirdClientFactory.Instance, connectionString)
		{
		}

		protected override string PrzygotujSql(string sql)
		{
			return sql.TrimEnd().TrimEnd(';');
		}
	}
}
