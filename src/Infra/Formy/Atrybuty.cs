using System;

namespace Infra.Formy
{
	/// <summary>
	/// Klasa uruchamiana jako program modułu.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class InfraExecutableAttribute : Attribute
	{
		public readonly string modul;
		public readonly string opis;

		public InfraExecutableAttribute(string modul, string opis)
		{
			this.modul = modul;
			this.opis = opis;
		}
	}

	/// <summary>
	/// Klasa dostaje połączenie z bazą przez SetBaza.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class InitDbAttribute : Attribute
	{
	}

	/// <summary>
	/// Klasa dostaje uprawnienia przez SetUprawnienia.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class InitUprAttribute : Attribute
	{
	}
}
