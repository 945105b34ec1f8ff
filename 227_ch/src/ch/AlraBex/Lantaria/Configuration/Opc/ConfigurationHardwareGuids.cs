using System;

namespace ch.AlraBex.Lantaria.Configuration.Opc
{
  internal static class ConfigurationHardwareGuids
  {
    internal static class DeviceSystems
    {
      public static readonly Guid OpcWrapperSystem1 = new Guid("bf5dd621-fadc-45e9-a450-f8e07310e020");

      public static readonly Guid OpcWrapperSystem2 = new Guid("1eaf5e6b-6754-4e53-b5d1-98c758590f57");
    }
  }
}
