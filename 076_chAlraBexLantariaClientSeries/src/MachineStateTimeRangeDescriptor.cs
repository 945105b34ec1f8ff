/*
 * Machine-state time range descriptor: it writes its base state range inside an element whose name
 * differs from the class name, and takes the range's name from the state item's configuration.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using System.Xml;

namespace ch.AlraBex.Lantaria.Client.Series;

public class MachineStateTimeRangeDescriptor : StateTimeRangeDescriptor
{
    /// <summary>
    /// Readers must match this element name, not the class name.
    /// </summary>
    public const string XML_ELEMENT_MACHINE_STATE_TIME_RANGE_DESCRIPTOR = "MachineOperatingConditionStateTimeRangeDescriptor";

    public MachineStateTimeRangeDescriptor(ILantariaStateItem stateItem)
        : base(stateItem)
    {

    }

    public MachineStateTimeRangeDescriptor() : base()
    {
    }

    public override void WriteXml(XmlWriter writer)
    {
        writer.WriteStartElement(XML_ELEMENT_MACHINE_STATE_TIME_RANGE_DESCRIPTOR);

        base.WriteXml(writer);

        writer.WriteEndElement();
    }

    protected override void SetTimeRangeName(ILantariaStateItem stateItem)
    {
        Name = stateItem.Configuration.Name;
    }
}
