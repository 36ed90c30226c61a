using System.Windows.Forms;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
	/// <summary>
	/// Kontroler obsługi słownika okresów obrachunkowych
	/// </summary>
	[InfraExecutable("Infra", "Obsługa słownika okresów obrachunkowych")]
	[DbVersion(1, 11)]
	public class CntrlXOkresy
	{
		/// <summary>
		/// Okres obrachunkowy firmy wykonującej oprogramowanie
		/// </summary>
		public static XOkresy okresFirmy = null;

		/// <summary>
		/// Empty constructor; the static okresFirmy field starts null and stays so until assigned
		/// elsewhere, so readers must check for null.
		/// </summary>
		public CntrlXOkresy()
		{
		}
	}
}
