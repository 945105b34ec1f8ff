/*
 * Assembles the ordered list of VM600 package upgrade steps returned by GetPackagesUpgrades. The
 * converter class names run in sequence from 1.0 up to 1.42. One step, from 1.2 to 1.3, is not a
 * converter class: it is a TypeRenamingUpgrade on GlobalProvider.PackageId that renames
 * VB_VIB_REM_DX to VB_VIB_REM. Each call builds new step instances.
 */
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
  /// <summary>
  /// The VM600 configuration version conversions definitions.
  /// </summary>
  internal static class SerializationVersionConversions
  {
    /// <summary>
    /// See <see cref="IPackageUpgradeProvider.GetPackagesUpgrades"/> 
    /// </summary>
    public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades()
    {
      // The initializer holds the first twenty steps, through 1.19 to 1.20. The renaming step
      // states its source and target versions explicitly and carries a single rename pair.
      var upgradeRules = new List<IPackageUpgrade>
            {
                new Convert1V0To1V1 (),
                new Convert1V1To1V2 (),
                new TypeRenamingUpgrade(GlobalProvider.PackageId, new Version(1, 2), new Version(1, 3),
                    new[]
                    {
                        new TypeRenamingUpgrade.TypeRenameInfo("VB_VIB_REM_DX", "VB_VIB_REM"),
                    }),
              new Convert1V3To1V4(),
              new Convert1V4To1V5(),
                new Convert1V5To1V6(),
                new Convert1V6To1V7(),
                new Convert1V7To1V8(),
                new Convert1V8To1V9(),
                new Convert1V9To1V10(),
                new Convert1V10To1V11(),
                new Convert1V11To1V12(),
                new Convert1V12To1V13(),
                new Convert1V13To1V14(),
                new Convert1V14To1V15(),
                new Convert1V15To1V16(),
                new Convert1V16To1V17(),
                new Convert1V17To1V18(),
                new Convert1V18To1V19(),
                new Convert1V19To1V20(),
            };

      // The remaining 22 steps, 1.20 to 1.42, are appended with Add after the initializer, so the
      // list stays in ascending version order. A further step should be added after the last Add
      // to preserve that order.
      upgradeRules.Add(new Convert01V20To01V21());
      upgradeRules.Add(new Convert01V21To01V22());
      upgradeRules.Add(new Convert01V22To01V23());
      upgradeRules.Add(new Convert01V23To01V24());
      upgradeRules.Add(new Convert01V24To01V25());
      upgradeRules.Add(new Convert01V25To01V26());
      upgradeRules.Add(new Convert01V26To01V27());
      upgradeRules.Add(new Convert01V27To01V28());
      upgradeRules.Add(new Convert01V28To01V29());
      upgradeRules.Add(new Convert01V29To01V30());
      upgradeRules.Add(new Convert01V30To01V31());
      upgradeRules.Add(new Convert01V31To01V32());
      upgradeRules.Add(new Convert01V32To01V33());
      upgradeRules.Add(new Convert01V33To01V34());
      upgradeRules.Add(new Convert01V34To01V35());
      upgradeRules.Add(new Convert01V35To01V36());
      upgradeRules.Add(new Convert01V36To01V37());
      upgradeRules.Add(new Convert01V37To01V38());
      upgradeRules.Add(new Convert01V38To01V39());
      upgradeRules.Add(new Convert01V39To01V40());
      upgradeRules.Add(new Convert01V40To01V41());
      upgradeRules.Add(new Convert01V41To01V42());

      // Returns the list typed as IEnumerable, holding 42 steps in the order they were inserted.
      return upgradeRules;
    }
  }
}
