using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

/// <summary>
/// Class containing the description of a fieldbus register for the profinet protocol, as understood by all subclasses.
/// </summary>
public abstract class ProfinetFieldbusRegister : FieldbusRegister
{
    #region Static fields, properties and methods

    /// <summary>
    /// One Profinet address location is one byte, so bit numbers run from 0 to 7.
    /// </summary>
    private const byte BITS_PER_BYTE = 8;

    /// <summary>
    /// PersistanceDefinition of the <see cref="ProfinetFieldbusRegister"/> class.
    /// </summary>
    public new static readonly PersistedElementDefinition<ProfinetFieldbusRegister> PersistanceDefinition;

    static ProfinetFieldbusRegister()
    {
        PersistanceDefinition = new PersistedElementDefinition<ProfinetFieldbusRegister>(
            "PROFINET-REGISTER",
            new IPropertyDefinition<ProfinetFieldbusRegister>[]
            {
            },
            FieldbusRegister.PersistanceDefinition);
    }

    #endregion

    #region Properties and overrides

    /// <summary>
    /// Definition of the persistance for this object.
    /// </summary>
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// XMSi Profinet Interface always transfers 8 bits per location
    /// </summary>
    public override byte BitsPerAddressLocation => BITS_PER_BYTE;

    /// <summary>
    /// The stored bit may be out of range if it was written before BitsPerAddressLocation changed
    /// in a subclass, so the getter clamps it.
    /// </summary>
    private byte _destinationBitNumber;
    /// <summary>
    /// Bit number within the specified destination addres byte. Between 0 and 7 for Profinet.
    /// </summary>
    public override byte DestinationBitNumber
    {
        get
        {
            // Clamps to the highest valid bit and saves it; for 8 bits per location a stored 9 is
            // read back as 7.
            if (BitsPerAddressLocation <= _destinationBitNumber)
            {
                _destinationBitNumber = (byte)(BitsPerAddressLocation - 1);
            }

            return _destinationBitNumber;
        }
        set
        {
            // The setter rejects rather than clamps, so loading a saved bit of 8 or more throws.
            if (value >= BitsPerAddressLocation)
            {
                throw new ArgumentException($"Destination Bit number can not be larger than {BitsPerAddressLocation - 1}.");
            }

            _destinationBitNumber = value;
        }
    }

    /// <summary>
    /// Profinet interface this input register is linked to.
    /// </summary>
    [DependsOnProperty(nameof(ConfigurationNode.Parent))]
    public DmsXmsiProfinetSlot? Slot => GetValue<DmsXmsiProfinetSlot>();

    #endregion Properties and overrides

    #region Constructors

    /// <summary>
    /// Creates a profinet fieldbus register with the preset id.
    /// </summary>
    /// <param name="id">Id provided for this register.</param>
    protected ProfinetFieldbusRegister(Guid id) : base(id)
    {
    }

    /// <summary>
    /// Creates a profinet fieldbus register with no preset values.
    /// </summary>
    protected ProfinetFieldbusRegister()
    {
    }

    #endregion Constructors

    #region Compare methods

    /// <summary>
    /// Compares this register with the given object, by slot number first.
    /// </summary>
    /// <param name="obj">Profinet register to compare with.</param>
    /// <returns>The relative order of the two registers.</returns>
    public override int CompareTo(object? obj)
    {
        // Only Profinet registers can be ordered together; any other object throws instead of
        // returning an order.
        if (obj is not ProfinetFieldbusRegister rgstr)
            throw new NotSupportedException("Comparing these values is not supported");

        // Both registers need a slot; the sort is by slot number first and falls back to the base
        // ordering inside the same slot.
        if (Slot!.SlotNumber == rgstr.Slot!.SlotNumber)
        {
            return base.CompareTo(obj);
        }

        // A negative result means this register's slot comes first, for example slot 2 against
        // slot 5 gives -3.
        return Slot.SlotNumber - rgstr.Slot.SlotNumber;
    }

    /// <summary>
    /// Compares the destination parameters of the provided register with those of this instance.
    /// </summary>
    /// <param name="register">Register to compare with, should not be null.</param>
    /// <returns>True if the destination parameters of the two registers are identical.</returns>
    public override bool CompareAddress(FieldbusRegister register)
    {
        // A non-Profinet register, not only a null one, throws ArgumentNullException here.
        if (register is not ProfinetFieldbusRegister rgstr)
            throw new ArgumentNullException(nameof(register));

        // Slots are compared by reference, so two distinct slot objects with the same number count
        // as different addresses.
        return ReferenceEquals(Slot, rgstr.Slot) && base.CompareAddress(register);
    }

    #endregion Compare methods

    /// <inheritdoc />
    protected override void GetParents(List<IConfigurationNode> parents)
    {
        base.GetParents(parents);
        // The slot is added as a parent after the base parents; a register without a slot adds a
        // null entry.
        parents.Add(Slot!);
    }
    /// <summary>
    /// Profinet registers always show in the hardware view, besides any view the base allows.
    /// </summary>
    protected override bool IsInView(ConfigurationView view)
    {
        return Equals(view, ConfigurationView.Hardware) || base.IsInView(view);
    }

    #region ValidateNode (from ConfigurationNodeBase)

    /// <summary>
    /// Validates this node.
    /// </summary>
    /// <param name="results">Results of the validation. It will be returned empty and will contain any validation results after validation of this node.</param>
    /// <remarks>Inheriters should call the base implementation after they finish validating their instance.</remarks>
    protected override void ValidateNode(ValidationResultCollection results)
    {
        base.ValidateNode(results);
        // An out-of-range address is an error only on an active register; on an inactive one it is
        // only a warning.
        var resultLevel = IsActive ? ValidationResultLevel.ActivationError : ValidationResultLevel.Warning;
        // Checks the address of the last byte against the slot size, lower bound 0
        // included and upper bound excluded; a 4-byte register at address 10 is checked as 10 + 3
        // = 13.
        this.ValidateProperty(
            _ => DestinationAddress + (ByteSize - 1), resultLevel, nameof(DestinationAddress),
            new RangeValidator<ProfinetFieldbusRegister, int>(
                0,
                true,
                Slot!.ByteSize,
                false), results);
    }

    #endregion
}
