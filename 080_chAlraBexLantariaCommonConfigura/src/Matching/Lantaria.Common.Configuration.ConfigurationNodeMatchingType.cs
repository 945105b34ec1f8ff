namespace ch.AlraBex.Lantaria.Common.Configuration.Matching
{
  /// <summary>
  ///   Indicates how corresponding <see cref="IConfigurationNode" />s can be found.
  ///   <seealso cref="T:ch.AlraBex.Lantaria.Common.Configuration.Hardware.IHardwareStructure" />
  /// </summary>
  public enum ConfigurationNodeMatchingType
  {
    /// <summary>No matching type available.</summary>
    None,

    /// <summary>Only a single matching <see cref="DataEntities.IPhysicalQuantityData" /> or <see cref="MachineryConfigurationNode" /> is found in the machinery view.</summary>
    SingleInMachineryView = 1,

    /// <summary>
    ///   Only a single matching <see cref="DataEntities.IPhysicalQuantityData" /> or <see cref="MachineryConfigurationNode" /> is found in
    ///   the machinery view.
    ///   The matching<see cref="DataEntities.IPhysicalQuantityData" /> or <see cref="MachineryConfigurationNode" /> is the same as the
    ///   <see cref="DataEntities.IPhysicalQuantityData" /> or <see cref="MachineryConfigurationNode" /> set at configuration time.
    /// </summary>
    SingleInMachineryViewWithSameId = 2,

    /// <summary>
    ///   Only a single matching <see cref="DataEntities.IPhysicalQuantityData" /> or <see cref="MachineryConfigurationNode" /> can be found in
    ///   the hardware view.
    ///   The <see cref="DataEntities.IPhysicalQuantityData" /> or <see cref="MachineryConfigurationNode" /> has no corresponding machinery node.
    /// </summary>
    SingleInHardwareViewNoneInMachineryView = 3,

    /// <summary>
    ///   Only a single matching <see cref="DataEntities.IPhysicalQuantityData" /> or <see cref="MachineryConfigurationNode" /> can be found in
    ///   the hardware view.
    ///   The <see cref="DataEntities.IPhysicalQuantityData" /> or <see
    ///   cref="MachineryConfigurationNode" />has multiple corresponding nodes in the machinery view.
    /// </summary>
    SingleInHardwareViewMultipleInMachineryView = 4,

    /// <summary>
    ///   Only a single matching <see cref="DataEntities.IPhysicalQuantityData" /> or <see cref="MachineryConfigurationNode" /> is found in
    ///   the hardware view.
    ///   The matching <see cref="DataEntities.IPhysicalQuantityData" /> or <see
    ///   cref="MachineryConfigurationNode" /> is the same as the <see
    ///   cref="IPhysicalQuantityData" /> or <see cref="MachineryConfigurationNode" /> set at configuration time.
    /// </summary>
    SingleInHardwareViewWithId = 5,

    /// <summary>
    ///   Multiple <see cref="DataEntities.IPhysicalQuantityData" /> or <see cref="MachineryConfigurationNode" />s are found in
    ///   the hardware view
    /// </summary>
    MultipleInHardwareView = 6,

    /// <summary>
    ///   Multiple <see cref="DataEntities.IPhysicalQuantityData" /> or <see cref="MachineryConfigurationNode" />s are found in
    ///   the machinery view
    /// </summary>
    MultipleInMachineryView = 7
  }
}
