namespace ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Goose;

using ch.AlraBex.Lantaria.Persistance.Definitions;
using Common.Configuration.CloneManager;
using Common.Configuration.Validation.Validators;
using Dms;
using Common.Configuration;
using Common.Configuration.Validation;
using ObjectDefinition.PropertyDefinition;
using Registers;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;
using static ch.AlraBex.Lantaria.SystemRectifierProvider;
using Settings;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Implementation of the ethernet protocol.
/// </summary>
public class DmsXmsiGooseInterface : CommunicationInterface
{
    #region Fields

    /// <summary>
    /// Backing field of the Registers.
    /// </summary>
    private OwnedList<DmsXmsiGooseInterface, GooseRegister> _registers;

    #endregion Fields

    #region Properties

    /// <summary>
    /// Gets the node type.
    /// </summary>
    /// <value>
    /// The type of the node.
    /// </value>
    protected override ConfigurationNodeType NodeType
    {
        get { return Dms.DmsConfigurationNodeTypeProvider.DmsXmsiGooseInterface; }
    }

    /// <summary>
    /// Gets the element definition for this object instance.
    /// </summary>
    /// <value>The element definition for this instance.</value>
    public override IElementDefinition ElementDefinition
    {
        get { return PersistanceDefinition; }
    }

    /// <summary>
    /// Gets or sets the appId for this communication interface
    /// </summary>
    public ushort AppId { get; set; }

    /// <summary>
    /// Gets or sets the ethernet protocol goCbRef.
    /// </summary>
    /// <value>
    /// The goCbRef.
    /// </value>
    public string GocbRef { get; set; }

    /// <summary>
    /// Gets or sets the ethernet protocol data set.
    /// </summary>
    /// <value>
    /// The data set.
    /// </value>
    public string DataSet { get; set; }

    /// <summary>
    /// Gets or sets the ethernet protocol Max Retransmission Timeout.
    /// </summary>
    public int MaxRetransmissionTimeout { get; set; }

    /// <summary>
    /// Gets or sets the ethernet protocol Time Allowed to Live (s/1000).
    /// </summary>
    public int TimeAllowedToLive { get; set; }

    /// <summary>
    /// Gets or sets the ethernet protocol Min Time Between a Goose Transmission (s/1000).
    /// </summary>
    public int MinTimeBetweenGooseTransmission { get; set; }

    /// <summary>
    /// Gets or sets the ethernet protocol Gose identifier.
    /// </summary>
    public string GoId { get; set; }

    /// <summary>
    /// Gets or sets the ethernet protocol destination address.
    /// </summary>
    public string DestAddress { get; set; }

    /// <summary>
    /// Gets or sets if network sharing is supported
    /// </summary>
    public bool ConfigureVLan { get; set; }

    /// <summary>
    /// Gets or sets the VLan ID
    /// </summary>
    public int VLanId { get; set; }

    /// <summary>
    /// Gets or sets the VLan Priority
    /// </summary>
    public int VLanPriority { get; set; }

    /// <summary>
    /// Gets the registers.
    /// </summary>
    /// <value>
    /// The registers.
    /// </value>
    public OwnedList<DmsXmsiGooseInterface, GooseRegister> Registers
    {
        get { return _registers; }
        set
        {
            // Replacing the list goes through SetOwnerListField so that ownership of the registers
            // is updated in the same way as when adding them to the list.
            OwnedList<DmsXmsiGooseInterface, GooseRegister>.SetOwnerListField(
                ref _registers,
                value,
                this,
                c => c.CommunicationInterface,
                (c, p) => { c.CommunicationInterface = p; });
        }
    }

    /// <summary>
    /// Gets or sets the default phase rectifier which defines all the migracode related to that rectifier if the register is a bearing condition register.
    /// </summary>
    public Rectifier DefaultPhaseRectifier { get; set; }

    /// <summary>
    /// Gets the default PhysicalQuantities.
    /// </summary>
    /// <value>
    /// The default PhysicalQuantities.
    /// </value>
    public HashSet<UnitPreference> DefaultUnits { get; private set; }

    /// <summary>
    /// Gets or sets the default PhaseDelta%FDR deadband threshold.
    /// </summary>
    /// <value>
    /// The percentfdr.
    /// </value>
    public PhysicalValue DefaultDeltaPercentFdr { get; set; }

    /// <summary>
    /// Gets or sets the default PhaseDeltaFrequency deadband threshold.
    /// </summary>
    /// <value>
    /// The frequency.
    /// </value>
    public PhysicalValue DefaultDeltaFrequency { get; set; }

    #endregion Properties

    #region Constructors/Destructors/Finalizers

    /// <summary>
    /// Initializes a new instance of the <see cref="DmsXmsiGooseInterface"/> class.
    /// </summary>
    public DmsXmsiGooseInterface()
        : base()
    {
        // The owned list sets each register's CommunicationInterface to this interface when added,
        // keeping the back reference in step with membership.
        _registers = new OwnedList<DmsXmsiGooseInterface, GooseRegister>(this, r => r.CommunicationInterface, (r, ci) => r.CommunicationInterface = ci);
        // Initialize runs before InitializeDefaultUnits; the latter only fills DefaultUnits when
        // it is still null or empty, which is always so for a new instance.
        Initialize();
        InitializeDefaultUnits();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DmsXmsiGooseInterface"/> class.
    /// </summary>
    /// <param name="id">
    /// The unique identifier of this object instance.
    /// </param>
    public DmsXmsiGooseInterface(Guid id)
        : base(id)
    {
        // This constructor is used by the persistence definition when loading, so it skips
        // Initialize and the settings-based default units and leaves an empty set for the saved
        // DefaultUnits entries to be added into; properties not restored from storage keep their
        // type defaults, such as null strings.
        _registers = new OwnedList<DmsXmsiGooseInterface, GooseRegister>(this, r => r.CommunicationInterface, (r, ci) => r.CommunicationInterface = ci);
        // The set must exist before loading, because the DefaultUnits collection definition adds
        // into it and has no way to replace it.
        DefaultUnits = new HashSet<UnitPreference>(new DefaultUnitPreferenceComparer());
    }

    #endregion Constructors/Destructors/Finalizers

    #region Methods

    /// <summary>
    /// Gets the children of the node.
    /// </summary>
    /// <param name="children">The list used to populate the children.</param>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
        // Registers are the only child nodes, so they are validated and visited as part of this
        // interface.
        children.AddRange(Registers);
    }

    /// <summary>
    /// Actions to be performed once the clone is done to set additional properties between the clone and the origin.
    /// </summary>
    /// <param name="sourceNode">The node with the values to copy from.</param>
    /// <param name="cloneManager">The current clone manager.</param>
    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
        base.CopyFrom(sourceNode, cloneManager);
        var node = sourceNode as DmsXmsiGooseInterface;
        if (node != null)
        {
            IsDisabled = node.IsDisabled;
            AppId = node.AppId;
            GocbRef = node.GocbRef;
            DataSet = node.DataSet;
            MaxRetransmissionTimeout = node.MaxRetransmissionTimeout;
            TimeAllowedToLive = node.TimeAllowedToLive;
            MinTimeBetweenGooseTransmission = node.MinTimeBetweenGooseTransmission;
            GoId = node.GoId;
            DestAddress = node.DestAddress;
            ConfigureVLan = node.ConfigureVLan;
            VLanId = node.VLanId;
            VLanPriority = node.VLanPriority;
            DefaultDeltaPercentFdr = node.DefaultDeltaPercentFdr;
            DefaultDeltaFrequency = node.DefaultDeltaFrequency;
            // A fresh set with the same comparer is built so the clone never shares its unit
            // preferences with the source; the UnitPreference items themselves are added as they
            // are.
            DefaultUnits = new HashSet<UnitPreference>(new DefaultUnitPreferenceComparer());
            foreach (var defaultUnit in node.DefaultUnits)
            {
                DefaultUnits.Add(defaultUnit);
            }

            DefaultPhaseRectifier = node.DefaultPhaseRectifier;
            // Registers are copied here only when the clone did not start from a goose interface;
            // when it did, the clone manager is left to copy them as children.
            if (!cloneManager.Origin.Is(Dms.DmsConfigurationNodeTypeProvider.DmsXmsiGooseInterface))
            {
                // clone the registers if the clone is a special one and if not, let him do it himself.
                foreach (GooseRegister register in node.Registers)
                {
                    Registers.Add((GooseRegister)register.Clone(cloneManager));
                }
            }
        }
    }

    /// <summary>
    /// Validates the node.
    /// </summary>
    /// <param name="results">The results.</param>
    protected override void ValidateNode(ValidationResultCollection results)
    {
        base.ValidateNode(results);

        // AppId is a ushort, so the 0..65535 range can never fail; the check is kept alongside the
        // others for a uniform set of results.
        this.ValidateProperty(c => c.AppId,
            ValidationResultLevel.ActivationError,
            "XmsiInterfaceGoose_AppIdRange",
            new RangeValidator<DmsXmsiGooseInterface, int>(0, true, 65535, true),
            results);

        // Both ends of the range are inclusive; 100 to 60000 is read as thousandths of a second,
        // i.e. 0.1 s to 60 s.
        this.ValidateProperty(c => c.TimeAllowedToLive,
            ValidationResultLevel.ActivationError,
            "XmsiInterfaceGoose_TTLRange",
            new RangeValidator<DmsXmsiGooseInterface, int>(100, true, 60000, true),
            results);

        this.ValidateProperty(c => c.MinTimeBetweenGooseTransmission,
            ValidationResultLevel.ActivationError,
            "XmsiInterfaceGoose_MinTimeRange",
            new RangeValidator<DmsXmsiGooseInterface, int>(100, true, 60000, true),
            results);

        this.ValidateProperty(c => c.MaxRetransmissionTimeout,
            ValidationResultLevel.ActivationError,
            "XmsiInterfaceGoose_MaxTimeRange",
            new RangeValidator<DmsXmsiGooseInterface, int>(100, true, 60000, true),
            results);

        // VLAN ids 0..4095 inclusive are accepted whether or not ConfigureVLan is set.
        this.ValidateProperty(c => c.VLanId,
            ValidationResultLevel.ActivationError,
            "XmsiInterfaceGoose_VlanIdRange",
            new RangeValidator<DmsXmsiGooseInterface, int>(0, true, 4095, true),
            results);

        // Priority is 0..7 inclusive; the default set in Initialize is 4.
        this.ValidateProperty(c => c.VLanPriority,
            ValidationResultLevel.ActivationError,
            "XmsiInterfaceGoose_VlanPriorityRange",
            new RangeValidator<DmsXmsiGooseInterface, int>(0, true, 7, true),
            results);

        // A GocbRef of 1 to 65 characters is required, so the empty default set by Initialize
        // fails validation until a value is given.
        this.ValidateProperty(_ => GocbRef,
            ValidationResultLevel.ActivationError,
            "XmsiInterfaceGoose_GoocbRefLength",
            new StringLengthValidator<DmsXmsiGooseInterface>(1, 65),
            results);

        this.ValidateProperty(_ => DataSet,
            ValidationResultLevel.ActivationError,
            "XmsiInterfaceGoose_DataSetLength",
            new StringLengthValidator<DmsXmsiGooseInterface>(1, 65),
            results);

        // Unlike GocbRef and DataSet, an empty GoId is allowed; it is read through Length, so a
        // null GoId would throw here.
        this.ValidateProperty(c => c.GoId.Length,
            ValidationResultLevel.ActivationError,
            "XmsiInterfaceGoose_GoIdLength",
            new RangeValidator<DmsXmsiGooseInterface, int>(0, true, 65, true),
            results);

        // Six hex byte pairs separated by hyphens, for example 01-0C-CD-01-00-00; colons or a
        // missing pair are rejected.
        this.ValidateProperty(c => c.DestAddress,
            ValidationResultLevel.ActivationError,
            "XmsiInterfaceGoose_DestAddressRegex",
            new RegexValidator<DmsXmsiGooseInterface>(@"^[0-9A-Fa-f]{2}-[0-9A-Fa-f]{2}-[0-9A-Fa-f]{2}-[0-9A-Fa-f]{2}-[0-9A-Fa-f]{2}-[0-9A-Fa-f]{2}$"),
            results);

        // Skipped for an empty list, because Last() would throw on no registers.
        if (Registers.Any())
        {
            // The highest register address plus one must equal the count of distinct addresses, so
            // addresses have to fill 0..n-1 without gaps; for example addresses 0, 1, 2 give
            // maxIndex 3 and three distinct values, while 0, 1, 3 give maxIndex 4 against three
            // and fail. Duplicates also fail, since they lower the distinct count.
            var maxIndex = Registers.OrderBy(r => r.DestinationAddress).Last().DestinationAddress + 1;
            this.ValidateProperty(c => c.Registers.Select(r => r.DestinationAddress).Distinct().Count(),
               ValidationResultLevel.ActivationError,
               DmsValidationResultMessageProvider.GooseAddressConsecutive,
               "XmsiInterfaceGoose_DuplicateAddresses",
               new ComparisonValidator<DmsXmsiGooseInterface, int>(ComparisonOperator.Equal, maxIndex),
               results);
        }

        // Registers without a deadband are ignored; a single negative deadband fails the whole
        // interface.
        this.ValidateProperty(c => c.Registers.OfType<GooseScalarComponentRegister>().Select(r => r.DeadBandValue).Where(dbv => dbv != null).All(dbv => dbv.Value >= 0),
               ValidationResultLevel.ActivationError,
               DmsValidationResultMessageProvider.GooseDeadBandEqualOrGreaterThanZero,
               "XmsiInterfaceGoose_DeadBandGreaterThanZero",
               new ComparisonValidator<DmsXmsiGooseInterface, bool>(ComparisonOperator.Equal, true),
               results);

        // The register count is capped at 60 inclusive.
        this.ValidateProperty(c => c.Registers.Count(),
               ValidationResultLevel.ActivationError,
               DmsValidationResultMessageProvider.GooseAddressConsecutive,
               "XmsiInterfaceGoose_MaxThirtyRegistersRequired",
               new ComparisonValidator<DmsXmsiGooseInterface, int>(ComparisonOperator.LessOrEqual, 60),
               results);
    }

    internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
    {
        // True when any register refers to the given scalar component; false for an empty register
        // list.
        return _registers.Any(r => r.IsUsedOnRealTimeNetwork(scalarComponent));
    }

    /// <summary>
    /// Initialize the interface.
    /// </summary>
    private void Initialize()
    {
        IsDisabled = false;
        // These defaults sit inside the ranges checked in ValidateNode, apart from GocbRef and
        // DataSet, which must be filled in.
        AppId = 1000;
        DestAddress = "00-0C-CD-01-00-00";
        TimeAllowedToLive = 100;
        MaxRetransmissionTimeout = 100;
        MinTimeBetweenGooseTransmission = 100;
        ConfigureVLan = false;
        VLanId = 0;
        VLanPriority = 4;
        GocbRef = string.Empty;
        DataSet = string.Empty;
        GoId = string.Empty;

        // The trailing flag is passed the same way for both default deadbands.
        DefaultDeltaPercentFdr = new PhysicalValue(0.001f,
            SystemUnitsProvider.Units.Percent,
            true);

        DefaultDeltaFrequency = new PhysicalValue(1,
            SystemUnitsProvider.Units.Hertz,
            true);

        // Used as the default rectifier for registers of this interface.
        DefaultPhaseRectifier = SystemRectifierProvider.Phase.PhaseCosLagAllPositive;
    }

    /// <summary>
    /// Initializes the default units.
    /// </summary>
    private void InitializeDefaultUnits()
    {
        // Existing entries are kept, so this never overwrites units that were already set.
        if (DefaultUnits == null || DefaultUnits.Count == 0)
        {
            DefaultUnits = new HashSet<UnitPreference>(new DefaultUnitPreferenceComparer());
            // Each preference in the selected preferences set becomes one entry using that
            // quantity's default unit, not the preferred unit.
            foreach (var quantity in LantariaPhysicalQuantityPreferencesSettings.Instance.SelectedPreferencesSet.Preferences)
            {
                DefaultUnits.Add(new UnitPreference()
                {
                    PhysicalQuantity = quantity.Quantity,
                    Unit = quantity.Quantity.DefaultUnit
                });
            }
        }
    }

    #endregion Methods

    #region Persistance

    #region Fields

    /// <summary>
    /// The definition of the element to be persisted.
    /// </summary>
    public static readonly PersistedElementDefinition<DmsXmsiGooseInterface> PersistanceDefinition = new PersistedElementDefinition<DmsXmsiGooseInterface>("XmsiInterfaceGoose",
        new IPropertyDefinition<DmsXmsiGooseInterface>[] {
            new ObjectDefinition<DmsXmsiGooseInterface, ushort>("AppId",
                gooseInterface => gooseInterface.AppId,
                (gooseInterface, value) => gooseInterface.AppId = value, true),
            new ObjectDefinition<DmsXmsiGooseInterface, string>("GocbRef",
                gooseInterface => gooseInterface.GocbRef,
                (gooseInterface, value) => gooseInterface.GocbRef = value, true),
            new ObjectDefinition<DmsXmsiGooseInterface, string>("DataSet",
                gooseInterface => gooseInterface.DataSet,
                (gooseInterface, value) => gooseInterface.DataSet = value, true),
            new ObjectDefinition<DmsXmsiGooseInterface, int>("MaxRetransmissionTimeout",
                gooseInterface => gooseInterface.MaxRetransmissionTimeout,
                (gooseInterface, value) => gooseInterface.MaxRetransmissionTimeout = value, true),
            new ObjectDefinition<DmsXmsiGooseInterface, int>("TimeAllowedToLive",
                gooseInterface => gooseInterface.TimeAllowedToLive,
                (gooseInterface, value) => gooseInterface.TimeAllowedToLive = value, true),
            new ObjectDefinition<DmsXmsiGooseInterface, int>("MinTimeBetweenGooseTransmission",
                gooseInterface => gooseInterface.MinTimeBetweenGooseTransmission,
                (gooseInterface, value) => gooseInterface.MinTimeBetweenGooseTransmission = value, true),
            new ObjectDefinition<DmsXmsiGooseInterface, string>("GoId",
                gooseInterface => gooseInterface.GoId,
                (gooseInterface, value) => gooseInterface.GoId = value, true),
            new ObjectDefinition<DmsXmsiGooseInterface, string>("Destination",
                gooseInterface => gooseInterface.DestAddress,
                (gooseInterface, value) => gooseInterface.DestAddress = value, true),
            new ObjectDefinition<DmsXmsiGooseInterface, bool>("NetworkSharing",
                gooseInterface => gooseInterface.ConfigureVLan,
                (gooseInterface, value) => gooseInterface.ConfigureVLan = value, true),
            new ObjectDefinition<DmsXmsiGooseInterface, int>("VlanId",
                gooseInterface => gooseInterface.VLanId,
                (gooseInterface, value) => gooseInterface.VLanId = value, true),
             new ObjectDefinition<DmsXmsiGooseInterface, int>("VlanPriority",
                gooseInterface => gooseInterface.VLanPriority,
                (gooseInterface, value) => gooseInterface.VLanPriority = value, true),
            new ObjectDefinition<DmsXmsiGooseInterface, PhysicalValue>("DeltaPercentFDR",
                gooseInterface => gooseInterface.DefaultDeltaPercentFdr,
                (gooseInterface, value) => gooseInterface.DefaultDeltaPercentFdr = value, true),
           new ObjectDefinition<DmsXmsiGooseInterface, PhysicalValue>("DeltaFrequency",
                gooseInterface => gooseInterface.DefaultDeltaFrequency,
                (gooseInterface, value) => gooseInterface.DefaultDeltaFrequency = value, true),
           new CollectionDefinition<DmsXmsiGooseInterface, UnitPreference>("DefaultUnits",
                gooseInterface => gooseInterface.DefaultUnits,
                (gooseInterface, value) => gooseInterface.DefaultUnits.Add(value),
                (gooseInterface, value) => gooseInterface.DefaultUnits.Remove(value), true),
           new ObjectDefinition<DmsXmsiGooseInterface, Rectifier>("DefaultPhaseRectifier",
                gooseInterface => gooseInterface.DefaultPhaseRectifier,
                (gooseInterface, value) => gooseInterface.DefaultPhaseRectifier = value, true),
           new CollectionDefinition<DmsXmsiGooseInterface, GooseRegister>("Registers",
                gooseInterface => gooseInterface.Registers,
                (gooseInterface, v) => gooseInterface.Registers.Add(v),
                (gooseInterface, v) => gooseInterface.Registers.Remove(v), true)
        }, (id) => new DmsXmsiGooseInterface(id), CommunicationInterface.PersistanceDefinition);

    #endregion Fields

    #endregion Persistance
}
