/*
 * Registers two license key constants with the Rebex licensing key list.
 */
using Rebex.Licensing;

namespace ch.AlraBex.Lantaria
{
  public static class RebexHelper
  {
    private const string REBEX_NU_GET_LICENSE_KEY_TIME = "REBEX_TIME_LICENSE_KEY_PLACEHOLDER";
    private const string REBEX_NU_GET_LICENSE_KEY_ZIP = "REBEX_ZIP_LICENSE_KEY_PLACEHOLDER";

    public static void RegisterRebexNuGetLicenseKeys()
    {
      // Both keys are added on each call, the zip key first.
      Keys.Add(REBEX_NU_GET_LICENSE_KEY_ZIP);
      Keys.Add(REBEX_NU_GET_LICENSE_KEY_TIME);
    }
  }
}
