/*
 * Models a hydro generator that belongs to a machine and links to one OldHydroProcessingBlock. The
 * link runs both ways: the block's Generator points back to this generator. The class also defines
 * how the link is persisted, validates it, exposes the block's machinery nodes as children and
 * carries the block over when the generator is cloned. Every change to the block goes through the
 * ProcessingBlock setter, so the back-reference stays in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

using ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.Validation;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    [ProtoContract] // Do Not Remove or change
    public class HydroGenerator : MachineComponent
    {
        /// <summary>
        /// Assigned only through ProcessingBlock, apart from serialization, so the block's
        /// Generator back-reference matches this field.
        /// </summary>
        private OldHydroProcessingBlock _processingBlock;

        protected override ConfigurationNodeType NodeType
        {
            get {return HydroConfigurationNodeTypeProvider.HydroGenerator;}
        }

        /// <summary>
        /// Persists the block under the name "DefaultHydroProcessingBlock" through the property
        /// getter and setter, so loading also sets the back-reference. New instances are built from
        /// their id, and the base MachineComponent definition is chained in.
        /// </summary>
        public static readonly PersistedElementDefinition<HydroGenerator> PersistanceDefinition =
            new PersistedElementDefinition<HydroGenerator>("HydroGenerator",
                            new ObjectDefinition<HydroGenerator, OldHydroProcessingBlock>(
                                "DefaultHydroProcessingBlock",
                                n => n.ProcessingBlock,
                                (n, v) => n.ProcessingBlock = v,
                                false),
                            id => new HydroGenerator(id),
                            MachineComponent.PersistanceDefinition,null);
        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public OldHydroProcessingBlock ProcessingBlock
        {
            get { return _processingBlock; }
            // Clears the old block's Generator before switching to the new block. Without this, a
            // block that is replaced or removed would still point at this generator. Assigning
            // null just detaches.
            set
            {
                if (_processingBlock != null)
                    _processingBlock.Generator = null;
                _processingBlock = value;
                if (_processingBlock != null)
                    _processingBlock.Generator = this;
            }
        }

        public HydroGenerator()
        {
        }

        public HydroGenerator(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Clears the block only when the node being removed equals the current one. Going through
        /// the setter also resets that block's Generator before the base class handles the other
        /// references.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            if (objToRemove is OldHydroProcessingBlock && ProcessingBlock != null &&
                ProcessingBlock.Equals(objToRemove as OldHydroProcessingBlock))
            {
                ProcessingBlock = null;
            }
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // A missing processing block is an activation error.
            this.ValidateProperty(g => g.ProcessingBlock, ValidationResultLevel.ActivationError, "HYDRO MACH04.2",
                Singleton<NotNullValidator<HydroGenerator, OldHydroProcessingBlock>>.Instance, results);

            // The expression is true only for a machine fixed to counterclockwise rotation.
            // Because the validator expects false, exactly that combination reports
            // GeneratorShaftWrongDirection, under the same code as the null check.
            this.ValidateProperty(g=> g.Machine.CustomRotationDirection == RotationDirection.CounterClockwise &&
                                      g.Machine.RotationDirectionMode == ShaftRotationDirectionMode.Fixed,
                                      ValidationResultLevel.ActivationError,
                                             HydroValidationResultMessageProvider.GeneratorShaftWrongDirection,
                                             "HYDRO MACH04.2",
                                              new EquatableValidator<HydroGenerator, bool>(false),
                                             results);

        }

        /// <summary>
        /// With no block, nothing is added. Otherwise the machinery layers of the active
        /// OldHydroLayer elements are added, followed by the flux probe's machinery node.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
          
            if (ProcessingBlock != null)
            {
                children.AddRange(
                    ProcessingBlock.Layers.ActiveElements.OfType<OldHydroLayer>().Select(l =>l.MachineryLayer)
                 );

                if (ProcessingBlock.FluxProbe != null)
                {
                    children.Add(ProcessingBlock.OldFluxProbe.MachineryFluxProbe);
                }
            }
        }

        /// <summary>
        /// Adds no owned children in any view.
        /// </summary>
        protected override void GetOwnedChildren(List<IConfigurationNode> children, ConfigurationView view)
        {

        }

        /// <summary>
        /// Children appear only in the Machinery view. For any other view the list is left
        /// unchanged.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
        {
            if (Equals(view, ConfigurationView.Machinery))
                GetChildren(children);
        }

        /// <summary>
        /// The owning Machine is added after the parents the base class reports.
        /// </summary>
        protected override void GetParents(List<IConfigurationNode> parents)
        {
            base.GetParents(parents);
            parents.Add(Machine);
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            var source = sourceNode as HydroGenerator;
            // The block is cloned only when the clone manager's origin is not of the
            // HydroGenerator node type. The setter then points the cloned block back at this copy.
            // In other cases the copy keeps whatever block it already had.
            if (source != null && !cloneManager.Origin.Is(HydroConfigurationNodeTypeProvider.HydroGenerator) &&
                source._processingBlock != null)
            {
                ProcessingBlock = cloneManager.GetClone<OldHydroProcessingBlock>(source._processingBlock);
            }
        }
    }
}
