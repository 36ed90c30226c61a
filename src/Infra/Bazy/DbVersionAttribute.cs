using System;

namespace Infra.Bazy
{
	/// <summary>
	/// Wersja struktury bazy, której wymaga klasa.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class DbVersionAttribute : Attribute
	{
		public readonly int wersja;
		public readonly int podwersja;

		public DbVersionAttribute(int wersja, int podwersja)
		{
			this.wersja = wersja;
			this.podwersja = podwersja;
		}
	}
}
