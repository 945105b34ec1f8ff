/*
 * Defines machine unit kinds and a combinable bit-flag filter for facility unit points.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
	public enum MachineUnitType : short
	{
		Standard = 0,
		HydroPowerPlant = 1,
	}

	[System.FlagsAttribute]
	public enum FacilityUnitPointFilter : byte
	{
		None = 0,
		Local = 1,
		Up = 2,
		Down = 4,
		/// <summary>
		/// Equals 7, with every direction flag set.
		/// </summary>
		All = (Local | Up | Down),
	}
}
