using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hydro
{
	/// <summary>
	/// Provider of hydro data repository content identifier.
	/// </summary>
	public static class HydroDataRepositoryContentIdentifierProvider
	{
		/// <summary>
		/// DataRepositoryContentIdentifier
		/// </summary>
		public static readonly DataRepositoryContentIdentifier HydroLayerRotorDataRepositoryContentIdentifier =
			new DataRepositoryContentIdentifier(
				new Guid("1C3FBB82-4397-4E31-BF0F-780DFE5968C0"),
				Properties.Resources.DataRepositoryContent_HydroLayerRotorData,
				true);

		/// <summary>
		/// DataRepositoryContentIdentifier
		/// </summary>
		public static readonly DataRepositoryContentIdentifier HydroPoleDataRepositoryContentIdentifier =
			new DataRepositoryContentIdentifier(
				new Guid("91A78672-6B16-4EF8-8C34-9C8142F8FA90"),
				Properties.Resources.DataRepositoryContent_HydroPoleData,
				false);

		/// <summary>
		/// DataRepositoryContentIdentifier
		/// </summary>
		public static readonly DataRepositoryContentIdentifier HydroRotorDataRepositoryContentIdentifier =
			new DataRepositoryContentIdentifier(
				new Guid("D01F3CC3-F0E1-4E46-9F27-9CE2E62E86DB"),
				Properties.Resources.DataRepositoryContent_HydroRotorData,
				true);

		/// <summary>
		/// DataRepositoryContentIdentifier
		/// </summary>
		public static readonly DataRepositoryContentIdentifier HydroScalarDataRepositoryContentIdentifier =
			new DataRepositoryContentIdentifier(
				new Guid("89728A3B-86F2-443A-9AD1-A9489C76662B"),
				Properties.Resources.DataRepositoryContent_HydroScalarData,
				false);

		/// <summary>
		/// DataRepositoryContentIdentifier
		/// </summary>
		public static readonly DataRepositoryContentIdentifier HydroStatorShapeWaveformDataRepositoryContentIdentifier =
			new DataRepositoryContentIdentifier(
				new Guid("80B8788C-6846-4F19-92DC-3EEC0D5AC472"),
				Properties.Resources.DataRepositoryContent_HydroStatorShapeWaveformData,
				true);

		/// <summary>
		/// DataRepositoryContentIdentifier
		/// </summary>
		public static readonly DataRepositoryContentIdentifier HydroVectorDataRepositoryContentIdentifier =
			new DataRepositoryContentIdentifier(
				new Guid("43E5621D-AFD9-4FEE-BBC8-2C6291E6D61C"),
				Properties.Resources.DataRepositoryContent_HydroVectorData,
				false);

		/// <summary>
		/// DataRepositoryContentIdentifier
		/// </summary>
		public static readonly DataRepositoryContentIdentifier HydroWaveformDataRepositoryContentIdentifier =
			new DataRepositoryContentIdentifier(
				new Guid("FAC85CE3-16DA-4946-A10D-2CEAA7CDB0F7"),
				Properties.Resources.DataRepositoryContent_HydroWaveformData,
				true);
	}
}
