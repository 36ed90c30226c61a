namespace Infra.XInfra
{
	/// <summary>
	/// Okres obrachunkowy ze słownika okresów.
	/// </summary>
	public class XOkresy
	{
	}
}
