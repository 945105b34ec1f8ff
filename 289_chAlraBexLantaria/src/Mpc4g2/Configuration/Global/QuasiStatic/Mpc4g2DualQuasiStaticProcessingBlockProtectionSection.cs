/*
 * Protection section shared by dual quasi-static processing blocks. It holds one static data
 * entity and one dual sensor-not-OK boolean entity, both persisted by key through the stored-value
 * store. It reaches the X and Y single-channel quasi-static blocks through the parent block's dual
 * channel, and uses them for its activation state, its default physical quantity, and sensor-OK
 * limits converted back through each sensor chain. Setting DataEntity keeps the inherited
 * DataEntities collection in step, so the two views of the entity do not drift apart.
 */
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Sections;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.TransferFunctions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
public abstract class Mpc4g2DualQuasiStaticProcessingBlockProtectionSection : Mpc4g2StaticDataEntityProtectionConfigurationSection
{
    /// <summary>
    /// The string keys here must match the keys used by the matching property getters and setters
    /// below; note that the boolean entity is stored as "DualSensorNotOkCheckBooleanEntity" even
    /// though the property is named SensorNotOkCheckBooleanEntity.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2DualQuasiStaticProcessingBlockProtectionSection> PersistanceDefinition =
        new PersistedElementDefinition<Mpc4g2DualQuasiStaticProcessingBlockProtectionSection>("Mpc4g2DualQuasiStaticProcessingBlockProtectionSection",
            new IPropertyDefinition<Mpc4g2DualQuasiStaticProcessingBlockProtectionSection>[]
            {
                new ObjectDefinition<Mpc4g2DualQuasiStaticProcessingBlockProtectionSection, Mpc4g2StaticDataEntity>("DataEntity",
                    section => section.DataEntity,
                    (section, dataEntity) => section.DataEntity = dataEntity,
                    true),
                new ObjectDefinition<Mpc4g2DualQuasiStaticProcessingBlockProtectionSection, Mpc4g2DualSensorNokCheckBooleanEntity>("DualSensorNotOkCheckBooleanEntity",
                    (section) => section.SensorNotOkCheckBooleanEntity,
                    (section, dualSensorNotOkCheckBooleanEntity) => section.SensorNotOkCheckBooleanEntity = dualSensorNotOkCheckBooleanEntity,
                    true),
            },
            Mpc4g2StaticDataEntityProtectionConfigurationSection.PersistanceDefinition);

    public Mpc4g2StaticDataEntity DataEntity
    {
        get { return GetValue<Mpc4g2StaticDataEntity>("DataEntity"); }
        set { SetValue(value, "DataEntity"); }
    }

    public Mpc4g2DualSensorNokCheckBooleanEntity SensorNotOkCheckBooleanEntity
    {
        get { return GetValue<Mpc4g2DualSensorNokCheckBooleanEntity>("DualSensorNotOkCheckBooleanEntity"); }
        set { SetValue(value, "DualSensorNotOkCheckBooleanEntity"); }
    }

    public override IElementDefinition ElementDefinition
    {
        get { return PersistanceDefinition; }
    }

    /// <summary>
    /// Only the parameterless constructor creates the boolean entity; the Guid overload leaves it
    /// unset until something assigns it, such as the persisted definition's setter.
    /// </summary>
    protected Mpc4g2DualQuasiStaticProcessingBlockProtectionSection()
    {
        SensorNotOkCheckBooleanEntity = new Mpc4g2DualSensorNokCheckBooleanEntity();
    }

    protected Mpc4g2DualQuasiStaticProcessingBlockProtectionSection(Guid id)
        : base(id)
    {
    }

    public override ActivationState ActivationState
    {
        // Activation depends on this section's own disabled flag, both channel blocks and the
        // parent, so a change in either channel can change the result.
        get { return DetermineActivationState(IsDisabled, XProcessingBlock, YProcessingBlock, Parent); }
    }

    public override string Name
    {
        get { return global::ch.AlraBex.Lantaria.Vm600.Properties.Resources.Protection; }
        // The setter discards its value, so the name always comes from the localized resource.
        set { }
    }

    public override LantariaObservableCollection<IDataEntity> StaticDataEntities
    {
        get
        {
            // Builds a new collection on each read, so adding to or removing from the returned
            // collection has no effect on this section.
            if (DataEntity == null)
            {
                return new LantariaObservableCollection<IDataEntity>();
            }

            return new LantariaObservableCollection<IDataEntity> { DataEntity };
        }
        set
        {
            // Keeps only the first Mpc4g2StaticDataEntity and ignores the rest; a null value, or
            // one with no match, clears DataEntity, which in turn removes the entity from
            // DataEntities.
            DataEntity = value?.OfType<Mpc4g2StaticDataEntity>().FirstOrDefault();
        }
    }

    public Mpc4g2QuasiStaticProcessingBlock XProcessingBlock
    {
        get
        {
            // Yields null if the block, its channel or the slot is missing, or if the channel is
            // not a dual channel; the cast throws if the slot's block is not a quasi-static block.
            return (Mpc4g2QuasiStaticProcessingBlock)(ProcessingBlock?.Channel as Mpc4g2DualChannel)?.XSingleChannelSlot?.Object?.ProcessingBlock;
        }
    }

    public Mpc4g2QuasiStaticProcessingBlock YProcessingBlock
    {
        get
        {
            return (Mpc4g2QuasiStaticProcessingBlock)(ProcessingBlock?.Channel as Mpc4g2DualChannel)?.YSingleChannelSlot?.Object?.ProcessingBlock;
        }
    }

    /// <summary>
    /// Each of the four values is resolved independently, so every call needs both X and Y blocks
    /// with their sensor chains in place.
    /// </summary>
    public void GetUpperLowerLimit(out PhysicalValue xUpperLimitValue, out PhysicalValue xLowerLimitValue, out PhysicalValue yUpperLimitValue, out PhysicalValue yLowerLimitValue)
    {
        xUpperLimitValue = GetXUpperLimit();
        xLowerLimitValue = GetXLowerLimit();
        yUpperLimitValue = GetYUpperLimit();
        yLowerLimitValue = GetYLowerLimit();
    }

    public PhysicalValue GetXUpperLimit()
    {
        var results = new List<TransferFunctionResultInfo>();
        // Runs the sensor chain's transfer function from destination back to source, turning the
        // sensor-OK upper limit into an input-side value; the collected result info is not used
        // afterwards.
        return TransferFunctionExecutionEngine.Instance.CalculateInputValue(XProcessingBlock.InputChannel.SensorChain.SensorOkCheckParameters.UpperLimitValue,
            XProcessingBlock.InputChannel.SensorChain, TransferFunctionCalculationMode.DestinationToSource, ref results);
    }

    public PhysicalValue GetXLowerLimit()
    {
        var results = new List<TransferFunctionResultInfo>();
        return TransferFunctionExecutionEngine.Instance.CalculateInputValue(XProcessingBlock.InputChannel.SensorChain.SensorOkCheckParameters.LowerLimitValue,
            XProcessingBlock.InputChannel.SensorChain, TransferFunctionCalculationMode.DestinationToSource, ref results);
    }

    public PhysicalValue GetYUpperLimit()
    {
        var results = new List<TransferFunctionResultInfo>();
        return TransferFunctionExecutionEngine.Instance.CalculateInputValue(YProcessingBlock.InputChannel.SensorChain.SensorOkCheckParameters.UpperLimitValue,
            YProcessingBlock.InputChannel.SensorChain, TransferFunctionCalculationMode.DestinationToSource, ref results);
    }

    public PhysicalValue GetYLowerLimit()
    {
        var results = new List<TransferFunctionResultInfo>();
        return TransferFunctionExecutionEngine.Instance.CalculateInputValue(YProcessingBlock.InputChannel.SensorChain.SensorOkCheckParameters.LowerLimitValue,
            YProcessingBlock.InputChannel.SensorChain, TransferFunctionCalculationMode.DestinationToSource, ref results);
    }

    public override PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IMpc4g2StaticDataEntity dataEntity)
    {
        PhysicalQuantity physicalQuantity;
        // Only Component1 is handled; any other dimension throws NotSupportedException. The X
        // block is preferred, Y is the fallback, and the result is null when neither exists.
        if (dimension == ScalarComponentDimension.Component1)
        {
            physicalQuantity = XProcessingBlock is not null ? XProcessingBlock.PhysicalQuantity : YProcessingBlock?.PhysicalQuantity;
        }
        else
            throw new NotSupportedException();

        return physicalQuantity;
    }

    public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
    {
        // Only the static data entity is collected here, and the boolean entity is left out of
        // this dictionary.
        Mpc4g2ConfigurationSection.AddEntityToDictionary(entities, DataEntity);
    }

    public override void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
    {
    }

    protected override void GetChildren(List<IConfigurationNode> children)
    {
        // Order is data entity first, then the boolean entity, whether or not either one is set.
        children.Add(DataEntity);
        children.Add(SensorNotOkCheckBooleanEntity);
    }

    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        // The base handling runs first, then DataEntities is synchronized. Replacing entity A with
        // B removes A and adds B; setting null only removes the old entity.
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        if (propertyName == "DataEntity")
        {
            //Remove old data entity
            if (previousValue is Mpc4g2StaticDataEntity previousDataEntity)
            {
                DataEntities.RemoveItem(previousDataEntity);
            }

            //Add new data entity
            if (newValue is Mpc4g2StaticDataEntity dataEntity)
            {
                DataEntities.AddItem(dataEntity);
            }
        }
    }
}
