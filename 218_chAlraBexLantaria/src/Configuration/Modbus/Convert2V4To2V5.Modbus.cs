/*
 * Upgrades the Modbus package's XML from version 2.4 to 2.5 by running DoUpdate on it. The update
 * adds the AlarmStateServer6Entity and AlarmStateServer7Entity alarm state entities and one
 * ActiveUnderRangeAlarm generic state entity under a fixed GUID.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
	public class Convert2V4To2V5
		: GenericXmlUpgrade
	{
		public Convert2V4To2V5()
			: base(
				ModbusGlobalProvider.PackageId,
				new System.Version(2, 4),
				new System.Version(2, 5),
				DoUpdate)
		{

		}

		/// <summary>
		/// Changes the given document and returns that same instance.
		/// </summary>
		private static System.Xml.Linq.XDocument DoUpdate(System.Xml.Linq.XDocument document)
		{
			StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "AlarmStateServer6Entity");
			StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "AlarmStateServer7Entity");
			StatesConfigurationNodesHelper.AddGenericStateEntities(
				document,
				"GenericStateEntities",
				new System.Collections.Generic.List<(string Information, System.Guid Guid)>
				{
					("ActiveUnderRangeAlarm", System.Guid.Parse("8c224ee2-d90d-40c6-93a6-93fa9062288a"))
				});
			return document;
		}
	}
}
