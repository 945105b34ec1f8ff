/*
 * Abstract base for processing blocks that sit in the server's slot collection. Each block carries
 * an UpdateRate, persisted through PersistanceDefinition, set by both constructors to
 * DefaultUpdateRate and checked during validation against the fixed list from
 * SupportedUpdateRates. Slot and Server are read from stored node values, and Server is resolved
 * through the slot's owning collection's owner. Construction also registers two post-processing
 * queue events on the block.
 */
using System;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Localization.Packages.Hydro;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
    /// <summary>
    /// ServerProcesssingBlock class
    /// </summary>
    public abstract class ServerProcessingBlock : ProcessingBlock, ISlotElement
    {
        #region fields

        /// <summary>
        /// One second is itself in SupportedUpdateRates, so a block left at its default passes the
        /// update rate validation.
        /// </summary>
        private static readonly TimeSpan _defaultUpdateRate = TimeSpan.FromSeconds(1);

       /// <summary>Gets an array of supported update rates</summary>
        public static TimeSpan[] SupportedUpdateRates
        {
            get
            {
                // A new array is built on every read, so a caller that changes the returned array
                // cannot alter the ten rates, from 100 ms to 1 minute, that validation checks
                // against.
                return new TimeSpan[] {      TimeSpan.FromMilliseconds(100),
                                             TimeSpan.FromMilliseconds(200),
                                             TimeSpan.FromMilliseconds(500),
                                                 TimeSpan.FromSeconds(1),
                                                 TimeSpan.FromSeconds(2),
                                                 TimeSpan.FromSeconds(5),
                                                TimeSpan.FromSeconds(10),
                                                TimeSpan.FromSeconds(20),
                                                TimeSpan.FromSeconds(30),
                                                TimeSpan.FromMinutes(1) };
            }
        }

        #endregion fields

        #region public constructors

        /// <summary>
        /// Public static readonly part
        /// </summary>
        public static readonly PersistedElementDefinition<ServerProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<ServerProcessingBlock>("ServerProcessingBlock", new IPropertyDefinition<ServerProcessingBlock>[]
            {
                new ObjectDefinition<ServerProcessingBlock, TimeSpan>("UpdateRate", block => block.UpdateRate, (block, span) => block.UpdateRate = span, true),
            },
            ProcessingBlock.PersistanceDefinition, null);

        /// <summary>
        /// This is read from Initialize while the base constructor runs, so a derived override
        /// executes before the derived constructor body and should not rely on state set there.
        /// </summary>
        protected virtual TimeSpan DefaultUpdateRate => _defaultUpdateRate;

        /// <summary>
        /// Instance overriden part of static <see cref="PersistanceDefinition"/>
        /// </summary>
        public override Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => ServerProcessingBlock.PersistanceDefinition;

        #endregion public constructors

        #region public properties

        [LocalizedDisplayName(typeof(HydroProcessingBlock), nameof(UpdateRate))]
        public TimeSpan UpdateRate
        {
            // The value is kept in the node's property store, which is where the persistence
            // definition's getter and setter also read and write it.
            get { return GetValue<TimeSpan>(nameof(UpdateRate)); }
            set { SetValue(value, nameof(UpdateRate)); }
        }

        /// <summary>
        /// Gets the slot in which the processing block is located.
        /// </summary>
        [DependsOnProperty(nameof(Parent))]
        public ISlot Slot => GetValue<ISlot>(nameof(Slot));

        /// <summary>
        /// Gets the server to which this block belongs.
        /// </summary>
        [DependsOnProperty(nameof(Parent))]
        public Server Server => GetValue<ISlot>(nameof(Slot))?.OwningCollection?.Owner as Server;

        /// <summary>
        /// A disabled block reports NotChecked and any other block reports Checked.
        /// </summary>
        public override Configuration.CheckState CheckState => IsDisabled
            ? Configuration.CheckState.NotChecked
            : Configuration.CheckState.Checked;

        #endregion public properties

        #region protected constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerProcessingBlock"/> class.
        /// </summary>
        protected ServerProcessingBlock()
        {
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerProcessingBlock"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        protected ServerProcessingBlock(Guid id)
            : base(id)
        {
            Initialize();
        }

        #endregion protected constructors

        #region public methods

        /// <summary>
        /// Returns true if the instance is involved in one of the specified devices.
        /// </summary>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // The scan stops at the first entry equal to DeviceType.Server, so duplicates do not
            // matter.
            for (int index = 0; index < devices.Length; index++)
            {
                if (Equals(devices[index], DeviceType.Server))
                {
                    return true;
                }
            }

            // An empty array or one without DeviceType.Server ends here.
            return false;
        }

        #endregion	// public methods

        #region protected methods

        /// <summary>
        /// Validates the node.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            // Base validation runs first, so its results come before the update rate result in the
            // collection.
            base.ValidateNode(results);

            // A rate outside the supported list, for example 3 seconds, adds an ActivationError;
            // the name passed is that of ValidateNode, since GetCurrentMethod is evaluated in this
            // method.
            this.ValidateProperty(s => s.UpdateRate, ValidationResultLevel.ActivationError, MethodInfo.GetCurrentMethod().Name,
                new EnumerationValidator<ServerProcessingBlock, TimeSpan>(SupportedUpdateRates), results);
        }

        #endregion	// protected methods

        #region private methods

        private void Initialize()
        {
            // Both constructors call Initialize, so a block created with an id starts with the
            // default rate too.
            UpdateRate = DefaultUpdateRate;

            AddEventEntities();
        }

        private void AddEventEntities()
        {
            // The two post-processing queue events are registered on every block instance, one for
            // the free threshold and one for the capacity limit.
            AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.PostProcessingQueueFreeThresholdReached, this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(EventDefinitionsProvider.PostProcessingQueueCapacityReached, this));
        }

        #endregion	// private methods
    }
}
