/*
 * Enumerates the VM600 rack variants, stored in a single byte each.
 */
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Model;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Common.Configuration.Vm600
{
    /// <summary>
    /// Values are numbered from zero in declaration order, so System is 0; reordering or inserting
    /// members changes the number behind each name.
    /// </summary>
    public enum Vm600RackType : byte
    {
        System,

        SlimLine,
        Rack1U,
        Vm600MicroRack,
        Standard,
        Door24Slots,
        NoDoor22,
        Vm601,
        Vm603,
        Demo
    }
}
