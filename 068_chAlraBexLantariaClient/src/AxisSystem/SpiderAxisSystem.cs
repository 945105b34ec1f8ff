using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	/// <summary>
	/// Axis system that accepts only SpiderValue axes, which must be value axes, plus single-data
	/// items tied to one series dimension type. It tracks its value axes in its own list alongside
	/// the base bookkeeping. AddSingleData validates and registers data under the single-data and
	/// axes locks. XML nests DimensionType, Base and SingleDataList. On load, the list becomes
	/// SingleDataDescriptor entries in AxisSystemDataDescriptors rather than live SingleData
	/// objects.
	/// </summary>
	public class SpiderAxisSystem : SingleDataAxisSystem
	{
		private const string XML_ELEMENT_ROOT = "SpiderAxisSystem";
		private const string XML_ELEMENT_BASE = "Base";
		private const string XML_ELEMENT_DIMENSIONTYPE = "DimensionType";
		private const string XML_ATTRIBUTE_DIMENSIONTYPE_ID = "Id";
		private const string XML_ELEMENT_SINGLEDATALIST = "SingleDataList";
		private readonly List<ValueAxis> m_valueAxes;

		public override AxisSystemElementType Type => AxisSystemElementType.SpiderAxisSystem;

		public SeriesDimensionType DimensionType
		{
			get;
			private set;
		}

		public SpiderAxisSystem(PlotModel plotModel)
			: base(plotModel)
		{
			m_valueAxes = new List<ValueAxis>();
		}

		public SpiderAxisSystem(PlotModel plotModel, SeriesDimensionType dimensionType)
			: base(plotModel)
		{
			m_valueAxes = new List<ValueAxis>();
			DimensionType = dimensionType;
		}

		public SpiderAxisSystem(PlotModel plotModel, SubAreaComponentType subAreaComponentType, SeriesDimensionType dimensionType)
			: base(plotModel, subAreaComponentType)
		{
			m_valueAxes = new List<ValueAxis>();
			DimensionType = dimensionType;
		}

		/// <summary>
		/// Any id other than SpiderValue throws NotSupportedException, and the cast throws if the
		/// axis is not a ValueAxis. A repeated add of the same axis throws.
		/// </summary>
		protected override void HandleAxisAdded(AxisId axisId, Axis axis)
		{
			if (axisId == AxisId.SpiderValue)
			{
				ValueAxis item = (ValueAxis)axis;
				if (m_valueAxes.Contains(item))
				{
					throw new InvalidOperationException("Axis already added to list");
				}
				m_valueAxes.Add(item);
				return;
			}
			throw new NotSupportedException("Unsupported axis type in axis position group: ");
		}

		/// <summary>
		/// Both error paths throw, so base.RemoveAxis runs only after the axis has left the local
		/// list.
		/// </summary>
		public override void RemoveAxis(AxisId axisId, Axis axis)
		{
			if (axisId == AxisId.SpiderValue)
			{
				ValueAxis item = (ValueAxis)axis;
				if (!m_valueAxes.Contains(item))
				{
					throw new InvalidOperationException("Axis can't be removed because it is not registered.");
				}
				m_valueAxes.Remove(item);
			}
			else
			{
				throw new NotSupportedException("Unsupported axis type in axis position group: ");
			}
			base.RemoveAxis(axisId, axis);
		}

		/// <summary>
		/// Lock order: an upgradeable read on SingleDataLock, then its write lock, then a read lock
		/// on the axes, released in reverse. Notification runs after the write lock is released but
		/// while the upgradeable read is still held.
		/// </summary>
		public override void AddSingleData(SingleData singleData, bool notifySingleDataAdded = true)
		{
			SingleDataLock.EnterUpgradeableReadLock();
			IDataSeries dataSeries;
			try
			{
				SingleDataLock.EnterWriteLock();
				AxesReaderWriterLock.EnterReadLock();
				try
				{
					// Rejects data already in the list, and data whose dimension axis is not among
					// this system's axes.
					if (m_singleDataList.Contains(singleData))
					{
						throw new InvalidOperationException("Single data already added");
					}
					if (!Axes.Contains(singleData.Dimension.Axis))
					{
						throw new InvalidOperationException("Spider axis system does not contain the single data's dimension axis");
					}
					m_singleDataList.Add(singleData);
					// The series is captured inside the locks so that SetErrorState can use it
					// after every lock is released.
					dataSeries = singleData.DataSeries;
					singleData.Active = Active;
					RemoveDimensionDescriptor(singleData);
				}
				finally
				{
					AxesReaderWriterLock.ExitReadLock();
					SingleDataLock.ExitWriteLock();
				}
				if (notifySingleDataAdded)
				{
					NotifySingleDataAdded(new SingleData[] { singleData });
				}
			}
			finally
			{
				SingleDataLock.ExitUpgradeableReadLock();
			}
			SetErrorState(dataSeries);
		}

		public override void Dispose()
		{
			m_valueAxes?.Clear();
			base.Dispose();
		}

		public override void ReadXml(XmlReader reader)
		{
			do
			{
				if (reader.NodeType != XmlNodeType.Element)
				{
					continue;
				}
				switch (reader.LocalName)
				{
				case "Base":
					using (XmlReader reader2 = reader.ReadSubtree())
					{
						reader2.Read();
						reader2.Read();
						base.ReadXml(reader2);
						continue;
					}
				case "DimensionType":
				{
					string attribute = reader.GetAttribute("Id");
					if (string.IsNullOrEmpty(attribute))
					{
						throw new InvalidOperationException($"'{"Id"}' attribute is required");
					}
					// The Id attribute is parsed as a GUID, and malformed text throws
					// FormatException.
					DimensionType = SeriesDimensionType.GetSeriesDimensionType(new Guid(attribute));
					continue;
				}
				case "SingleDataList":
					{
						using (XmlReader xmlReader = reader.ReadSubtree())
						{
							// Only elements named Descriptor in this list are read. Each becomes a
							// SingleDataDescriptor entry, and no SingleData objects are created
							// here.
							while (xmlReader.Read())
							{
								if (xmlReader.NodeType != XmlNodeType.Element || !(xmlReader.LocalName == "Descriptor"))
								{
									continue;
								}
								using XmlReader reader3 = xmlReader.ReadSubtree();
								// Moves the subtree reader onto the Descriptor element before the
								// descriptor reads it.
								reader3.Read();
								AxisSystemDataDescriptor axisSystemDataDescriptor = new AxisSystemDataDescriptor(AxisSystemDataDescriptorType.SingleDataDescriptor);
								axisSystemDataDescriptor.ReadXml(reader3);
								base.AxisSystemDataDescriptors.Add(axisSystemDataDescriptor);
							}
							continue;
						}
					}
				}
			}
			while (reader.Read());
		}

		public override void WriteXml(XmlWriter writer)
		{
			// DimensionType is written before Base, but ReadXml matches elements by name, so their
			// order is not relied on when reading.
			writer.WriteStartElement("SpiderAxisSystem");
			writer.WriteStartElement("DimensionType");
			writer.WriteAttributeString("Id", DimensionType.Id);
			writer.WriteEndElement();
			writer.WriteStartElement("Base");
			base.WriteXml(writer);
			writer.WriteEndElement();
			writer.WriteStartElement("SingleDataList");
			// The single-data list is enumerated through the SingleDataList property, and each
			// item writes its own descriptor.
			foreach (SingleData singleData in SingleDataList)
			{
				singleData.Descriptor.WriteXml(writer);
			}
			writer.WriteEndElement();
			writer.WriteEndElement();
		}
	}
}
