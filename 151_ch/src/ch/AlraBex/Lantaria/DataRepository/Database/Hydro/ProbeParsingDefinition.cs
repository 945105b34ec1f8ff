/*
 * Reads the probes of one revision from a single table, with no joins, and turns each row into a
 * "Probe" XML element. When a layer id is present, the probe is also registered as a child of that
 * layer. GetCommand returns the query, and GenerateXmlElement consumes its columns by position.
 */
using System;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.DataRepository.Database.Standard;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Hydro
{
internal class ProbeParsingDefinition : ClassParsingDefinition
{
    /// <summary>
    /// Column positions 0–7 must match the reader indices in GenerateXmlElement.
    /// </summary>
    private const string SQL_REQUEST = "SELECT Id, LayerId, Name, IsDisabled, WaveFormId, SensorThicknessValue, SensorThicknessUnit,InputChannelId FROM HydroProbes WHERE Revision = ?";

    public ProbeParsingDefinition(RelationManager relationManager) : base(nameof(ProbeParsingDefinition), relationManager)
    {

    }

    protected override XElement GenerateXmlElement( SADataReader reader, int revision, out IObjectIdentifier id)
    {
        Int32 lLocalId = reader.GetInt32(0);
        Int32? lLayerId = reader.TryGetInt32(1);
        String lMeasurementPointName = reader.TryGetString(2);
        Boolean? lIsDisabled = reader.TryGetBoolean(3);
        Int32? lMeasurementWaveFormId = reader.TryGetInt32(4);
        Single? lSensorThickness = reader.TryGetFloat(5);
        String lSensorThicknessUnit = reader.TryGetString(6);
        Int32? lInputChannelId = reader.TryGetInt32(7);
        id = new ConfigurationNodeIdentifier(lLocalId);

        // LayerId 3 on probe 11 registers node 3 as parent of node 11, added to the layer's
        // "Probes" sub-collection; a probe without a layer gets no parent link.
        if (lLayerId.HasValue)
        {
            RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(lLayerId.Value), id, (parent, child) =>
                 XmlPersistanceHelper.AddElementToSubCollection(parent, "Probes", child));
        }


        // Layer appears both as a reference and through the relation above, while input channel
        // and waveform appear only as references. Description is always written empty, and
        // Samplings starts as an empty container.
        return new XElement("Probe",
            new XAttribute("Version","0.0.0.0"),
            new XAttribute("LocalId",lLocalId.Write()),
            XmlPersistanceHelper.GenerateReference("InputChannel", lInputChannelId),
            XmlPersistanceHelper.GenerateReference("Layer", lLayerId),
            XmlPersistanceHelper.GenerateReference("WaveForm", lMeasurementWaveFormId),
            XmlPersistanceHelper.GeneratePropertyElement("Name", lMeasurementPointName,"System.String"),
            XmlPersistanceHelper.GeneratePropertyElement("Description", "","System.String"),
            XmlPersistanceHelper.GeneratePropertyElement("IsDisabled", lIsDisabled,"System.Boolean"),
            new XElement("Samplings", new XAttribute("Version","0.0.0.0")),
            StandardParsingHelper.GeneratePhysicalValueElement("SensorThickness", lSensorThickness, lSensorThicknessUnit, null));
    }

    protected override String GetCommand()
    {
        return SQL_REQUEST;
    }

}
}
