namespace Infra.Bazy
{
	/// <summary>
	/// Wartość parametru dziesiętnego razem z jego precyzją i skalą.
	/// </summary>
	public class Paczka
	{
		public readonly object wartosc;
		public readonly byte precyzja;
		public readonly byte skala;

		public Paczka(object wartosc, byte precyzja, byte skala)
		{
			this.wartosc = wartosc;
			this.precyzja = precyzja;
			this.skala = skala;
		}
	}
}
