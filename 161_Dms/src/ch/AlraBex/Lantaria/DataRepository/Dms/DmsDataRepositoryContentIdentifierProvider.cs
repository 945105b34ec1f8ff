using System;

namespace ch.AlraBex.Lantaria.DataRepository.Dms
{
	public static class DmsDataRepositoryContentIdentifierProvider
	{
		public static readonly DataRepositoryContentIdentifier DmsScalarDataRepositoryContentIdentifier =
			new DataRepositoryContentIdentifier(new Guid("4b912ae2-00c1-474e-b754-73ad0a9210ed"), "DmsScalarData", false);

		public static readonly DataRepositoryContentIdentifier DmsVectorDataRepositoryContentIdentifier =
			new DataRepositoryContentIdentifier(new Guid("5f4f4ee2-ce51-4faf-a624-adb86c0e231e"), "DmsVectorData", false);

		public static readonly DataRepositoryContentIdentifier DmsPhasorDataRepositoryContentIdentifier =
			new DataRepositoryContentIdentifier(new Guid("0be075e5-b527-4b7b-b5bf-21722c57ee52"), "DmsPhasorData", false);

		public static readonly DataRepositoryContentIdentifier DmsFrequencyLineDataRepositoryContentIdentifier =
			new DataRepositoryContentIdentifier(new Guid("15acdc28-752f-43a0-8b77-9d1cd7e9383b"), "DmsFrequencyLineData", false);

		public static readonly DataRepositoryContentIdentifier DmsCartesianPairDataRepositoryContentIdentifier =
			new DataRepositoryContentIdentifier(new Guid("aa4c9b5c-c2ef-46ed-bc72-da8fafceddea"), "DmsCartesianPairData", false);

		public static readonly DataRepositoryContentIdentifier DmsSpectrumDataRepositoryContentIdentifier =
			new DataRepositoryContentIdentifier(new Guid("b01c769b-0f6f-4fd1-87bf-734479bb7066"), "DmsSpectrumData", true);

		public static readonly DataRepositoryContentIdentifier DmsFullSpectrumDataRepositoryContentIdentifier =
			new DataRepositoryContentIdentifier(new Guid("943460f8-e198-4eef-ac85-dc2465401718"), "DmsFullSpectrumData", true);

		public static readonly DataRepositoryContentIdentifier DmsWaveformDataRepositoryContentIdentifier =
			new DataRepositoryContentIdentifier(new Guid("fa0fd27f-714b-4f32-8078-7882634cf629"), "DmsWaveformData", true);

		public static readonly DataRepositoryContentIdentifier DmsOrbitDataRepositoryContentIdentifier =
			new DataRepositoryContentIdentifier(new Guid("35490ec0-bb67-43bd-ab5b-9371f8722b42"), "DmsOrbitData", true);

		public static readonly DataRepositoryContentIdentifier DmsFilteredOrbitDataRepositoryContentIdentifier =
			new DataRepositoryContentIdentifier(new Guid("78b18e76-e94f-4be5-9ef2-772666d72956"), "DmsFilteredOrbitData", true);
	}
}
