/*
 * Holds fixed identifiers for this configuration's validation messages and registers the resource
 * manager that resolves their texts. The static constructor runs on first use of the class,
 * including the empty Register call.
 */
using System;
using System.Resources;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Belrevia.Validation
{
	/// <summary>
	/// A lookup to resolve the validations guids
	/// </summary>
	internal static class ValidationResultMessageProvider
	{
		/// <summary>
		/// The values are constant literals, so each identifier stays the same across runs.
		/// </summary>
		public static readonly Guid FieldbusEmpty = new Guid("213EB2C1-2303-4345-8ECF-E0066E603BB8");
		public static readonly Guid TooMuchTelvodex2Cards = new Guid("F893BFBE-2C5A-40ED-9C6E-48175C44D921");
		public static readonly Guid TooManyManagedCards = new Guid("734D128A-0BB9-437E-A915-B860D8BA9B20");

		static ValidationResultMessageProvider()
		{
			LantariaResourceHelper.RegisterResourceProvider("Belrevia.Validation.ValidationResultMessageProvider", new ResourceManager(typeof(ValidationResultMessageProvider)));
		}

		/// <summary>
		/// Kept for consistency
		/// </summary>
		public static void Register()
		{

		}
	}
}
