/*
 * Exposes a shaft centerline data entity as a graph node whose properties are registered by string
 * key. Public constants supply the keys, and the RegisterProperties override binds each key to a
 * getter on the wrapped entity, plus a setter for editable ones. The two processing block
 * properties are read-only, while gaps, inversion flags and bearing clearance write straight back
 * to the entity.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

internal class ShaftCenterlineDataNode : DmsXtranDataEntityNode<DmsXtranShaftCenterlineDataEntity> {
    /// <summary>
    /// The string value, not the constant name, is the key, so X_PROCESSING_BLOCK registers as
    /// XProcessingBlockName.
    /// </summary>
    public const string X_GAP = "XGap";
    public const string Y_GAP = "YGap";
    public const string X_GAP_INVERTED = "XGapInverted";
    public const string Y_GAP_INVERTED = "YGapInverted";
    public const string BEARING_CLEARANCE = "BearingClearance";
    public const string X_PROCESSING_BLOCK = "XProcessingBlockName";
    public const string Y_PROCESSING_BLOCK = "YProcessingBlockName";
    public ShaftCenterlineDataNode(DmsXtranShaftCenterlineDataEntity entity) : base(entity) { }

    protected override void RegisterProperties() {
        // Each property is registered under the value of its public name constant.
        // Shows null when no dual shaft relative processing block is set.
        RegisterProperty(new ReadOnlyGenericProperty<DmsXtranShaftCenterlineDataEntity, DmsXtranProcessingBlock>(this,
                X_PROCESSING_BLOCK, entity => entity.DualShaftRelativeProcessingBlock?.XProcessingBlock));
        // Null propagation means a missing dual shaft block yields null instead of throwing.
        RegisterProperty(new ReadOnlyGenericProperty<DmsXtranShaftCenterlineDataEntity, DmsXtranProcessingBlock>(this,
                Y_PROCESSING_BLOCK, entity => entity.DualShaftRelativeProcessingBlock?.YProcessingBlock));
        // The setter's first argument is the node's entity despite its name, and the new scalar
        // entity replaces XGap.
        RegisterProperty(new GenericProperty<DmsXtranShaftCenterlineDataEntity, DmsXtranScalarDataEntity>(this, X_GAP, entity => entity.XGap, 
                (processing, entity) => processing.XGap = entity));
        RegisterProperty(new GenericProperty<DmsXtranShaftCenterlineDataEntity, DmsXtranScalarDataEntity>(this, Y_GAP, entity => entity.YGap, 
                (processing, entity) => processing.YGap = entity));
        // Inversion flags are plain booleans assigned directly onto the entity.
        RegisterProperty(new GenericProperty<DmsXtranShaftCenterlineDataEntity, bool>(this, X_GAP_INVERTED, entity => entity.XGapInverted,
                (entity, inverted) => entity.XGapInverted = inverted));
        RegisterProperty(new GenericProperty<DmsXtranShaftCenterlineDataEntity, bool>(this, Y_GAP_INVERTED, entity => entity.YGapInverted,
                (entity, inverted) => entity.YGapInverted = inverted));
        RegisterProperty(new GenericProperty<DmsXtranShaftCenterlineDataEntity, PhysicalValue>(this, BEARING_CLEARANCE, entity => entity.BearingClearance,
                (entity, bearingClearance) => entity.BearingClearance = bearingClearance));
        // Base properties are registered only after this node's own seven.
        base.RegisterProperties();
    }
}
