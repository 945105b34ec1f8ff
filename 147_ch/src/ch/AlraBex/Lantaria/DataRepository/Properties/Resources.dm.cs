namespace ch.AlraBex.Lantaria.DataRepository.Properties
{
  internal partial class Resources
  {
    internal static string DataRepositoryContent_BasicMathScalarData => ResourceManager.GetString("DataRepositoryContent_BasicMathScalarData", resourceCulture);
  }
}
