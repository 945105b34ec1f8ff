using System.Xml;

namespace ch.AlraBex.Lantaria.Client.Vision.TimeRange
{
	public partial class LiveDataTimeRangeModel
	{
		private static void ReadConfigurationElement(XmlReader reader, out bool isDataLoadedForANumberOfItems, out int numberOfItemsToLoad, out int intervalNumberOfItems, out Duration durationToLoad, out DurationUnit intervalDurationUnit)
		{
			isDataLoadedForANumberOfItems = reader.GetAttribute<bool>(IS_DATA_LOADED_FOR_A_NUMBER_OF_ITEMS_ATTRIBUTE_NAME);
			numberOfItemsToLoad = reader.GetAttribute<int>(NUMBER_OF_ITEMS_TO_LOAD_ATTRIBUTE_NAME);
			intervalNumberOfItems = reader.GetAttribute<int>(INTERVAL_NUMBER_OF_ITEMS_ATTRIBUTE_NAME);
			intervalDurationUnit = reader.GetAttribute<DurationUnit>(INTERVAL_DURATION_UNIT_ATTRIBUTE_NAME);
			durationToLoad = default(Duration);

			using (XmlReader subReader = reader.ReadSubtree())
			{
				while (subReader.Read())
				{
					if (subReader.NodeType == XmlNodeType.Element && subReader.LocalName == DURATION_ELEMENT_NAME)
					{
						durationToLoad = Duration.ReadXml(subReader);
					}
				}
			}
		}
	}
}
