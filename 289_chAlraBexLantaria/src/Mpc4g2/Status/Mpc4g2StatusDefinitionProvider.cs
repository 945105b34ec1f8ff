/*
 * Declares status definitions for device configuration state. Each definition pairs a constant
 * GUID with a localized status text and the configuration data domain. They sit as static fields
 * of a nested struct, so they are reached through the struct name, not through an instance.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using System;

namespace ch.AlraBex.Lantaria.Mpc4g2.Status

{
  using Status = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Status;

  public static class Mpc4g2StatusDefinitionProvider

  {
    #region Nested Types

    public struct DeviceStatus
    {
      /// <summary>
      /// Every definition here is created once, when the struct's statics are first touched, and is
      /// shared by all users.
      /// </summary>
      public static LantariaStatusDefinition ProtectionConfigurationStatus
        = new(new Guid("{5E23CF7C-DEBA-44FF-BB52-C107DF8C11E2}"), Status.ProtectionConfigurationStatus,
              DataDomain.Configuration);

      /// <summary>
      /// The signature entries cover validity, CRC, time, operator name and operator PC id. Each
      /// one uses its own localized text from the Status resources.
      /// </summary>
      public static LantariaStatusDefinition ConfigurationSignatureValidity
        = new(new Guid("{a9fc42e3-0892-4733-8955-cba68d75a0cc}"), Status.ConfigurationSignatureValidity,
              DataDomain.Configuration);

      public static LantariaStatusDefinition ConfigurationSignatureCrc
        = new(new Guid("{252b3eb0-b0c9-4130-bed9-31e46c65e13a}"), Status.ConfigurationSignatureCrc,
              DataDomain.Configuration);

      public static LantariaStatusDefinition ConfigurationSignatureTime
        = new(new Guid("{24108D55-0151-4BB7-8E1A-648D9BC8ACE9}"), Status.ConfigurationSignatureTime,
              DataDomain.Configuration);

      public static LantariaStatusDefinition ConfigurationSignatureOperatorName
        = new(new Guid("{37AE596D-7638-425F-A792-7A218602FAAE}"), Status.ConfigurationSignatureOperatorName,
              DataDomain.Configuration);

      public static LantariaStatusDefinition ConfigurationSignatureOperatorPcId
        = new(new Guid("{37AE596D-7638-425F-A792-7A218602FAAE}"), Status.ConfigurationSignatureOperatorPcId,
              DataDomain.Configuration);
    }

    #endregion
  }
}
