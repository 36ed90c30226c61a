using System.Data;

namespace Infra.Bezpieczenstwo
{
	/// <summary>
	/// Uprawnienia zalogowanego operatora; Login trafia do kolumny Oper zapisywanych wierszy.
	/// </summary>
	public class Uprawnienia
	{
		public readonly string Login;

		public Uprawnienia(DataTable uprawnienia, string firma, string login, string haslo, DataTable role)
		{
			Login = login;
		}
	}
}
