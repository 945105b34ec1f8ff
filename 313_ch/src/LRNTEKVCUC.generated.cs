using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

/// <summary>
/// Editor node for one shaft centerline entity: the two processing-block links are read-only, while
/// the gaps, inversion flags and bearing clearance are written back to the entity.
/// </summary>
internal class ShaftCenterlineDataNode : DmsXtranDataEntityNode<DmsXtranShaftCenterlineDataEntity> {
    public const string X_GAP = "XGap";
    public const string Y_GAP = "YGap";
    public const string X_GAP_INVERTED = "XGapInverted";
    public const string Y_GAP_INVERTED = "YGapInverted";
    public const string BEARING_CLEARANCE = "BearingClearance";
    public const string X_PROCESSING_BLOCK = "XProcessingBlockName";
    public const string Y_PROCESSING_BLOCK = "YProcessingBlockName";
    public ShaftCenterlineDataNode(DmsXtranShaftCenterlineDataEntity entity) : base(entity) { }

    protected override void RegisterProperties() {
        // nameof yields the constant's identifier, so this property is registered as
        // "X_PROCESSING_BLOCK" and not by the constant's value; the same holds for every
        // registration below. Shows null when no dual shaft relative processing block is set.
        RegisterProperty(new ReadOnlyGenericProperty<DmsXtranShaftCenterlineDataEntity, DmsXtranProcessingBlock>(this,
                nameof(X_PROCESSING_BLOCK), entity => entity.DualShaftRelativeProcessingBlock?.XProcessingBlock));
        RegisterProperty(new ReadOnlyGenericProperty<DmsXtranShaftCenterlineDataEntity, DmsXtranProcessingBlock>(this,
                nameof(Y_PROCESSING_BLOCK), entity => entity.DualShaftRelativeProcessingBlock?.YProcessingBlock));
        // The setter replaces the whole XGap reference on the entity.
        RegisterProperty(new GenericProperty<DmsXtranShaftCenterlineDataEntity, DmsXtranScalarDataEntity>(this, nameof(X_GAP), entity => entity.XGap, 
                (processing, entity) => processing.XGap = entity));
        RegisterProperty(new GenericProperty<DmsXtranShaftCenterlineDataEntity, DmsXtranScalarDataEntity>(this, nameof(Y_GAP), entity => entity.YGap, 
                (processing, entity) => processing.YGap = entity));
        RegisterProperty(new GenericProperty<DmsXtranShaftCenterlineDataEntity, bool>(this, nameof(X_GAP_INVERTED), entity => entity.XGapInverted,
                (entity, inverted) => entity.XGapInverted = inverted));
        RegisterProperty(new GenericProperty<DmsXtranShaftCenterlineDataEntity, bool>(this, nameof(Y_GAP_INVERTED), entity => entity.YGapInverted,
                (entity, inverted) => entity.YGapInverted = inverted));
        RegisterProperty(new GenericProperty<DmsXtranShaftCenterlineDataEntity, PhysicalValue>(this, nameof(BEARING_CLEARANCE), entity => entity.BearingClearance,
                (entity, bearingClearance) => entity.BearingClearance = bearingClearance));
        // Base registration runs after this node's own properties.
        base.RegisterProperties();
    }
}
