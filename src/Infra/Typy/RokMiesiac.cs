namespace Infra.Typy
{
	/// <summary>
	/// Rok i miesiąc; dwie wartości są równe, gdy mają ten sam rok i miesiąc.
	/// </summary>
	public struct RokMiesiac
	{
		public readonly int rok;
		public readonly int miesiac;

		public RokMiesiac(int rok, int miesiac)
		{
			this.rok = rok;
			this.miesiac = miesiac;
		}
	}
}
