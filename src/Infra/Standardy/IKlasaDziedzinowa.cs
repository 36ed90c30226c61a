namespace Infra.Standardy
{
	/// <summary>
	/// Podstawowe metody klas dziedzinowych Infra.
	/// </summary>
	public interface IKlasaDziedzinowa
	{
		IKlasaDziedzinowa I_PobierzObiekt(string klucz);
		bool I_SprawdzPoprawnosc(string klucz);
		string I_PobierzOpis(string klucz);
		string I_DajKlucz();
	}
}
