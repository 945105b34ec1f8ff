/*
 * Alarm-state time range descriptor: it wraps the base state range XML in its own element and
 * names the range after the alarm severity level that StatesDefinitionProvider assigns to the
 * item's state value.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using System.Xml;

namespace ch.AlraBex.Lantaria.Client.Series;

public class AlarmStateTimeRangeDescriptor : StateTimeRangeDescriptor
{
    public const string XML_ELEMENT_ALARM_STATE_TIME_RANGE_DESCRIPTOR = "AlarmStateTimeRangeDescriptor";

    public AlarmStateTimeRangeDescriptor(ILantariaStateItem stateItem)
        : base(stateItem)
    {

    }

    public AlarmStateTimeRangeDescriptor() : base()
    {
    }

    public override void WriteXml(XmlWriter writer)
    {
        writer.WriteStartElement(XML_ELEMENT_ALARM_STATE_TIME_RANGE_DESCRIPTOR);

        base.WriteXml(writer);

        writer.WriteEndElement();
    }

    /// <summary>
    /// The name is the severity level's name for the state value, not the name from the item's
    /// configuration.
    /// </summary>
    protected override void SetTimeRangeName(ILantariaStateItem stateItem)
    {
        Name = StatesDefinitionProvider.AlarmState.GetSeverityLevel(stateItem.StateValue).GetName(false);
    }
}
