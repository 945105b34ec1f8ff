/*
 * Exposes a DmsXtranSElteToEntity to the configurator as a set of named properties, each built
 * from a getter lambda and, for editable ones, a setter lambda that writes back to the entity.
 * Some values are read-only: the X and Y processing blocks, the data type and the extraction type.
 * The others are editable. RegisterProperties and RegisterDependencies each call the base version
 * first and then add their own entries, so inherited registrations come before the ones added
 * here.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria;
internal class SElteToEntityGraphNode : DmsXtranDataEntityNode<DmsXtranSElteToEntity>
{
    /// <summary>
    /// String keys naming this node's properties; the registrations below take their display names
    /// from StringTable lookups rather than from these constants.
    /// </summary>
    public const string X_PROCESSING_BLOCK_NAME = "XProcessingBlockName";
    public const string Y_PROCESSING_BLOCK_NAME = "YProcessingBlockName";
    public const string DATA_TYPE = "DataType";
    public const string METHOD = "Method";
    public const string USE_CUSTOM_FULL_DISPLAY_VALUES = "UseCustomFullDisplayValues";
    public const string MIN_FULL_DISPLAY_VALUE = "MinFullDisplayValue";
    public const string MAX_FULL_DISPLAY_VALUE = "MaxFullDisplayValue";
    public const string PREFERED_SMAX_QUALIFIER = "SMaxPreferredQualifier";
    public const string EXPONENTIAL_AVERAGE = "ExponentialAverage";
    public const string RESPONSE_TIME = "ResponseTime";
    public const string EXTRACTION_TYPE = "ExtractionType";
    public SElteToEntityGraphNode(DmsXtranSElteToEntity entitiy)
        : base(entitiy)
    {
    } // SElteToEntityGraphNode

    protected override void RegisterProperties()
    {
        base.RegisterProperties();
        // Both X and Y read through DualShaftRelativeProcessingBlock; when it is null they report
        // null instead of dereferencing it, so an entity without a dual-shaft block still shows
        // both rows.
        RegisterProperty(new ReadOnlyGenericProperty<DmsXtranSElteToEntity, DmsXtranProcessingBlock>(this, StringTable.Get(43085), entity => entity.DualShaftRelativeProcessingBlock == null ? null : entity.DualShaftRelativeProcessingBlock.XProcessingBlock));
        RegisterProperty(new ReadOnlyGenericProperty<DmsXtranSElteToEntity, DmsXtranProcessingBlock>(this, StringTable.Get(43216), entity => entity.DualShaftRelativeProcessingBlock == null ? null : entity.DualShaftRelativeProcessingBlock.YProcessingBlock));
        // No setter is supplied, so DataType can be shown but not edited through this node.
        RegisterProperty(new ReadOnlyGenericProperty<DmsXtranSElteToEntity, DataType>(this, StringTable.Get(43205), entity => entity.DataType));
        RegisterProperty(new GenericProperty<DmsXtranSElteToEntity, DmsXtranSMaxMethod>(
            this,
            StringTable.Get(43326),
            entity => entity.Method,
            (entity, newValue) => entity.Method = newValue));
        RegisterProperty(new GenericProperty<DmsXtranSElteToEntity, bool>(this, StringTable.Get(43317), entity => entity.UseCustomFullDisplayValues, (entity, newValue) => entity.UseCustomFullDisplayValues = newValue));
        // The getter shows MinFullDisplayValue while the setter writes CustomMinFullDisplayValue,
        // so an edit goes into the custom slot and what is shown afterwards is whatever the entity
        // reports as its effective minimum.
        RegisterProperty(new GenericProperty<DmsXtranSElteToEntity, PhysicalValue>(this, StringTable.Get(43280), entity => entity.MinFullDisplayValue, (entity, newValue) => entity.CustomMinFullDisplayValue = newValue));
        // Same split as the minimum: MaxFullDisplayValue is read, and CustomMaxFullDisplayValue is
        // written.
        RegisterProperty(new GenericProperty<DmsXtranSElteToEntity, PhysicalValue>(this, StringTable.Get(43268), entity => entity.MaxFullDisplayValue, (entity, newValue) => entity.CustomMaxFullDisplayValue = newValue));
        RegisterProperty(new GenericProperty<DmsXtranSElteToEntity, Rectifier>(this, StringTable.Get(43368), entity => entity.SMaxPreferredQualifier, (entity, newValue) => entity.SMaxPreferredQualifier = newValue));
        RegisterProperty(new GenericProperty<DmsXtranSElteToEntity, int>(this, StringTable.Get(43359), entity => entity.ExponentialAverage, (entity, newValue) => entity.ExponentialAverage = newValue));
        RegisterProperty(new GenericProperty<DmsXtranSElteToEntity, TimeSpan>(this, StringTable.Get(43678), entity => entity.ResponseTime, (entity, newValue) => entity.ResponseTime = newValue));
        // ExtractionType is registered read-only, like DataType.
        RegisterProperty(new ReadOnlyGenericProperty<DmsXtranSElteToEntity, DmsXtranSMaxExtractionType>(this, StringTable.Get(55278), entity => entity.ExtractionType));
    } // RegisterProperties

    protected override void RegisterDependencies()
    {
        base.RegisterDependencies();
        // These four calls pair each of two keys with each of two others (2 × 2 = 4), so every
        // combination is registered.
        RegisterDependency(StringTable.Get(53398), StringTable.Get(55316));
        RegisterDependency(StringTable.Get(55423), StringTable.Get(55316));
        RegisterDependency(StringTable.Get(53398), StringTable.Get(55395));
        RegisterDependency(StringTable.Get(55423), StringTable.Get(55395));
    } // RegisterDependencies
} // SElteToEntityGraphNode
