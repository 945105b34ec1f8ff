/*
 * Declares the hydro-specific configuration node types as static fields. Each type is built from a
 * type id from HydroResourceHelper and a list of parent node types. Those parents are generic
 * types from ConfigurationNodeTypeProvider or hydro types declared earlier in the same class:
 * Probe and FluxProbe derive from ProbeBase, and the rotor and flux shapes derive from HydroShape.
 * Type initialization builds every field first and then registers the hydro resource provider.
 * Callers trigger that initialization through Register.
 */
#region Using Directives

using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Resources;

#endregion

namespace ch.AlraBex.Lantaria.Configuration.Hydro;

/// <summary>
/// Static field initializers run in the order they are written. A type used as a parent, such as
/// ProbeBase or HydroShape, must therefore stay above every field that lists it. If it were moved
/// below, the dependent type would receive null in its parent list.
/// </summary>
public static class HydroConfigurationNodeTypeProvider
{
    #region Constructors

    /// <summary>
    /// An explicit static constructor means the runtime runs type initialization on the first
    /// access to any static member, including a call to the empty Register. All field initializers
    /// complete before this body runs, so every node type already exists when the provider is
    /// registered.
    /// </summary>
    static HydroConfigurationNodeTypeProvider()
    {
        // Registers a resource provider, built from this class's type, under the hydro provider
        // id. This happens once per application domain, during type initialization.
        LantariaResourceHelper.RegisterResourceProvider(HydroResourceHelper.HydroResourceProviderId, new(typeof(HydroConfigurationNodeTypeProvider)));
    }

    #endregion

    #region Static Methods : Methods

    /// <summary>
    /// The empty body is intentional: calling this method only forces the static constructor and
    /// the field initializers to run. That makes the hydro node types and the resource provider
    /// available at a point the caller chooses.
    /// </summary>
    internal static void Register()
    {
    }

    #endregion

    #region Static Properties : Properties

    /// <summary>
    ///     Generator processing block.
    /// </summary>
    public static readonly ConfigurationNodeType GeneratorProcessingBlock = new(HydroResourceHelper.GeneratorProcessingBlockTypeId,
                                                                                [ConfigurationNodeTypeProvider.ServerProcessingBlock]);

    /// <summary>
    ///     Hydro generator.
    /// </summary>
    public static readonly ConfigurationNodeType HydroGenerator = new(HydroResourceHelper.HydroGeneratorTypeId,
                                                                      [ConfigurationNodeTypeProvider.MachineComponent]);

    /// <summary>
    ///     Hydro layer.
    /// </summary>
    public static readonly ConfigurationNodeType Layer = new(HydroResourceHelper.LayerTypeId,
                                                             [ConfigurationNodeTypeProvider.HardwareGroup, ConfigurationNodeTypeProvider.MachineComponent]);

    /// <summary>
    ///     Machinery layer.
    /// </summary>
    public static readonly ConfigurationNodeType MachineryLayer = new(HydroResourceHelper.MachineryLayerTypeId,
                                                                      [ConfigurationNodeTypeProvider.MachineComponent]);

    /// <summary>
    ///     Machinery flux probe.
    /// </summary>
    public static readonly ConfigurationNodeType MachineryFluxProbe = new(HydroResourceHelper.MachineryFluxProbeTypeId,
                                                                          [ConfigurationNodeTypeProvider.MachineComponent]);

    /// <summary>
    ///     Probe base.
    /// </summary>
    public static readonly ConfigurationNodeType ProbeBase = new(HydroResourceHelper.ProbeBaseTypeId,
                                                                 [ConfigurationNodeTypeProvider.HardwareGroup, ConfigurationNodeTypeProvider.MachineComponent]);

    /// <summary>
    ///     Probe.
    /// </summary>
    public static readonly ConfigurationNodeType Probe = new(HydroResourceHelper.ProbeTypeId,
                                                             [ProbeBase, ConfigurationNodeTypeProvider.MachineComponent]);

    /// <summary>
    ///     Flux probe.
    /// </summary>
    public static readonly ConfigurationNodeType FluxProbe = new(HydroResourceHelper.FluxProbeTypeId,
                                                                 [ProbeBase, ConfigurationNodeTypeProvider.MachineComponent]);

    /// <summary>
    ///     Pole data entity.
    /// </summary>
    public static readonly ConfigurationNodeType PoleDataEntity = new(HydroResourceHelper.PoleDataEntityTypeId,
                                                                      [ConfigurationNodeTypeProvider.PoleDataEntity]);

    /// <summary>
    ///     Machinery probe pole data entity.
    /// </summary>
    public static readonly ConfigurationNodeType PoleGapGroupPoleDataEntity = new(HydroResourceHelper.PoleGapGroupPoleDataEntityTypeId,
                                                                                  [ConfigurationNodeTypeProvider.PoleDataEntity]);

    /// <summary>
    ///     Rotor data entity.
    /// </summary>
    public static readonly ConfigurationNodeType RotorDataEntity = new(HydroResourceHelper.RotorDataEntityTypeId,
                                                                       [ConfigurationNodeTypeProvider.RotorDataEntity]);

    /// <summary>
    ///     Vector data entity.
    /// </summary>
    public static readonly ConfigurationNodeType VectorDataEntity = new(HydroResourceHelper.VectorDataEntityTypeId,
                                                                        [ConfigurationNodeTypeProvider.VectorDataEntity]);

    /// <summary>
    ///     Scalar data entity.
    /// </summary>
    public static readonly ConfigurationNodeType ScalarDataEntity = new(HydroResourceHelper.ScalarDataEntityTypeId,
                                                                        [ConfigurationNodeTypeProvider.ScalarDataEntity]);

    /// <summary>
    ///     Hydro fixed limit alarm.
    /// </summary>
    public static readonly ConfigurationNodeType HydroFixedLimitAlarm = new(HydroResourceHelper.HydroFixedLimitAlarmTypeId,
                                                                            [ConfigurationNodeTypeProvider.Alarm]);

    /// <summary>
    ///     Hydro Probe Gap fixed limit alarm.
    /// </summary>
    public static readonly ConfigurationNodeType HydroPoleGapGroupFixedLimitAlarm = new(HydroResourceHelper.HydroPoleGapGroupFixedLimitAlarmTypeId,
                                                                                        [ConfigurationNodeTypeProvider.Alarm]);

    /// <summary>
    ///     Hydro probe Gap Group.
    /// </summary>
    public static readonly ConfigurationNodeType HydroPolesGapsGroup = new(HydroResourceHelper.HydroPolesGapsGroupTypeId,
                                                                            [ConfigurationNodeTypeProvider.Extraction, ConfigurationNodeTypeProvider.MachineryGroup]);

    /// <summary>
    ///     Hydro Shape.
    /// </summary>
    public static readonly ConfigurationNodeType HydroShape = new(HydroResourceHelper.HydroShapeTypeId,
                                                                  [ConfigurationNodeTypeProvider.WaveformDataEntity]);

    /// <summary>
    ///     Hydro Rotor Shape.
    /// </summary>
    public static readonly ConfigurationNodeType HydroRotorShape = new(HydroResourceHelper.HydroRotorShapeTypeId,
                                                                        [HydroShape]);

    /// <summary>
    ///     Hydro Flux Shape.
    /// </summary>
    public static readonly ConfigurationNodeType HydroFluxShape = new(HydroResourceHelper.HydroFluxShapeTypeId,
                                                                       [HydroShape]);

    /// <summary>
    ///     Hydro waveform data entity.
    /// </summary>
    public static readonly ConfigurationNodeType HydroWaveformDataEntity = new(HydroResourceHelper.HydroWaveformDataEntityTypeId,
                                                                               [ConfigurationNodeTypeProvider.WaveformDataEntity]);

    #endregion
}
