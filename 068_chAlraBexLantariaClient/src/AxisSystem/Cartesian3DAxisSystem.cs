/*
 * Three-axis Cartesian system that keeps one X, one Y (value) and one Z axis, plus a lock-guarded
 * surface list beside the base class's curves. CreateCurve and CreateSurface turn a series into
 * dimensions, wrap them in time or value dimensions and bind them to the matching axes, then
 * return the result without registering it. AddSurface validates and registers a surface, and
 * RemoveAxisSystemData unregisters it; each raises an event after its write lock is released. A
 * surface's active flag follows this system's Active and the plot model's Active together. XML
 * round-trips surface descriptors, the Y dimension type and the base content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	public class Cartesian3DAxisSystem : AxisSystem
	{
		private const string XML_ELEMENT_CARTESIAN3DAXISSYSTEM = "Cartesian3DAxisSystem";
		private const string XML_ELEMENT_BASE = "Base";
		private const string XML_ELEMENT_SURFACES = "Surfaces";
		private const string XML_ELEMENT_YDIMENSIONTYPEGUID = "YDimensionTypeGUID";

		/// <summary>
		/// Raised with the affected surfaces after the surface list has changed and the write lock
		/// is released.
		/// </summary>
		public event EventHandler<EventArgs<IEnumerable<Surface>>> SurfacesAdded;
		public event EventHandler<EventArgs<IEnumerable<Surface>>> SurfacesRemoved;

		public override AxisSystemElementType Type
		{
			get
			{
				return AxisSystemElementType.Cartesian3DAxisSystem;
			}
		}

		public Axis XAxis
		{
			get;
			private set;
		}

		public ValueAxis YAxis
		{
			get;
			private set;
		}

		public Axis ZAxis
		{
			get;
			private set;
		}

		public SeriesDimensionType YDimensionType
		{
			get;
			private set;
		}

		/// <summary>
		/// Guarded by m_surfacesReaderWriterLock. That lock allows recursion, so a thread already
		/// holding it can enter it again.
		/// </summary>
		private readonly List<Surface> m_surfaces;
		private readonly ReaderWriterLockSlim m_surfacesReaderWriterLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

		public IEnumerable<Surface> Surfaces
		{
			get
			{
				return m_surfaces;
			}
		}

		public override IEnumerable<AxisSystemData> AxisSystemDataList
		{
			get
			{
				// Takes the curve lock before the surface lock. ToArray runs inside both locks
				// because Union is lazy: the snapshot must be built before the locks are released.
				// Union also drops any item found in both lists.
				CurvesReaderWriterLock.EnterReadLock();
				try
				{
					m_surfacesReaderWriterLock.EnterReadLock();
					try
					{
						return Curves.Cast<AxisSystemData>().Union(m_surfaces).ToArray();
					}
					finally
					{
						m_surfacesReaderWriterLock.ExitReadLock();
					}
				}
				finally
				{
					CurvesReaderWriterLock.ExitReadLock();
				}
			}
		}

		public override bool Active
		{
			get
			{
				return base.Active;
			}
			set
			{
				// Setting the same value does nothing, so surfaces are not touched again.
				if (value.Equals(base.Active))
				{
					return;
				}

				// Surfaces are active only when this system and the plot model are both active.
				// For example, setting true while PlotModel.Active is false leaves every surface
				// inactive.
				SetAxisSystemDataActiveState(value && PlotModel.Active);
				base.Active = value;
			}
		}

		/// <summary>
		/// YDimensionType keeps its default here until ReadXml assigns it.
		/// </summary>
		internal Cartesian3DAxisSystem(PlotModel plotModel)
			: base(plotModel)
		{
			m_surfaces = new List<Surface>();
		}

		public Cartesian3DAxisSystem(PlotModel plotModel, SeriesDimensionType yDimensionType, SubAreaComponentType subAreaComponentType)
			: base(plotModel, subAreaComponentType)
		{
			m_surfaces = new List<Surface>();
			YDimensionType = yDimensionType;
		}

		public override void RemoveAxis(AxisId axisId, Axis axis)
		{
			base.RemoveAxis(axisId, axis);

			// The axis reference held here is cleared, so a replacement axis can be added.
			switch (axisId)
			{
				case AxisId.CartesianX:
					XAxis = null;
					break;
				case AxisId.CartesianY:
					YAxis = null;
					break;
				case AxisId.CartesianZ:
					ZAxis = null;
					break;
			}
		}

		public override void RemoveAxisSystemData(AxisSystemData axisSystemData)
		{
			// Curves go to the base RemoveCurve. Anything that is neither a curve nor a surface is
			// ignored.
			if (axisSystemData is Curve)
			{
				RemoveCurve((Curve)axisSystemData);
				return;
			}

			var surface = axisSystemData as Surface;
			if (surface == null)
			{
				return;
			}

			// The upgradeable lock is held from the removal through the notification, so no other
			// writer can change the list in between. SurfacesRemoved fires only when the surface
			// was actually in the list.
			m_surfacesReaderWriterLock.EnterUpgradeableReadLock();
			try
			{
				bool removed;
				m_surfacesReaderWriterLock.EnterWriteLock();
				try
				{
					removed = m_surfaces.Remove(surface);
				}
				finally
				{
					m_surfacesReaderWriterLock.ExitWriteLock();
				}

				if (removed)
				{
					NotifySurfacesRemoved(new[] { surface });
				}
			}
			finally
			{
				m_surfacesReaderWriterLock.ExitUpgradeableReadLock();
			}
		}

		/// <summary>
		/// The base is disposed first. Then every surface is disposed and the list is cleared under
		/// the write lock, so a second call finds an empty list.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();

			m_surfacesReaderWriterLock.EnterWriteLock();
			try
			{
				if (m_surfaces != null) // Dispose can be called more than 1 time.
				{
					foreach (Surface axisSystemData in m_surfaces)
					{
						axisSystemData.Dispose();
					}
					m_surfaces.Clear();
				}
			}
			finally
			{
				m_surfacesReaderWriterLock.ExitWriteLock();
			}
		}

		public Curve CreateCurve(ISeries2Indexes series, SeriesDimensionType xSeriesDimensionType, SeriesDimensionType ySeriesDimensionType, SeriesDimensionType zSeriesDimensionType, double constantIndex, IndexNumberForSeries2Indexes constantIndexNumber)
		{
			ISeriesDimension xSeriesDimension = series[xSeriesDimensionType];
			// The Y dimension must implement ISeriesDimensionFloat, otherwise the cast throws. A
			// missing dimension yields null and is rejected just below.
			ISeriesDimensionFloat ySeriesDimension = (ISeriesDimensionFloat)series[ySeriesDimensionType];
			ISeriesDimension zSeriesDimension = series[zSeriesDimensionType];

			if (xSeriesDimension == null || ySeriesDimension == null || zSeriesDimension == null)
			{
				throw new ArgumentException(global::StringTable.Get(39688));
			}

			CurveDimension xCurveDimension = CreateCurveDimension(xSeriesDimension);
			CurveDimension yCurveDimension = CreateCurveDimension(ySeriesDimension);
			CurveDimension zCurveDimension = CreateCurveDimension(zSeriesDimension);

			// The adapter factory is chosen from the series. A series with no registered factory
			// cannot be drawn as a curve.
			var adapterFactory = CurveSeries2IndexesAdapterFactoryManager.GetFactory(series);
			if (adapterFactory == null)
			{
				throw new NotSupportedException(global::StringTable.Get(40127));
			}

			// Dimensions are ordered X, Y, Z. The curve starts with the system's current Active
			// value and is not added to the curve list here.
			var curve = new Curve(adapterFactory.CreateAdapter(series, constantIndex, constantIndexNumber), this, new List<CurveDimension> { xCurveDimension, yCurveDimension, zCurveDimension }, BaselineMode.Off, false, Active);

			// Each dimension is bound to its matching axis.
			SetDimensionAxis(xCurveDimension, XAxis);
			SetDimensionAxis(yCurveDimension, YAxis);
			SetDimensionAxis(zCurveDimension, ZAxis);

			return curve;
		}

		public Surface CreateSurface(ISurfaceSeries series, SeriesDimensionType xSeriesDimensionType, SeriesDimensionType zSeriesDimensionType)
		{
			// There is no check of the series dimension type. (Don't use a hard-coded check at this level : that should be defined at a higher level (LANTARIA level?).
			ISeriesDimension xSeriesDimension = series[xSeriesDimensionType];
			// The Y dimension comes from this system's YDimensionType, not from the caller, and it
			// must be a SeriesDimensionFloat.
			var ySeriesDimension = (SeriesDimensionFloat)series[YDimensionType];
			ISeriesDimension zSeriesDimension = series[zSeriesDimensionType];

			if (xSeriesDimension == null || ySeriesDimension == null || zSeriesDimension == null)
			{
				throw new ArgumentException(global::StringTable.Get(39979));
			}

			SurfaceDimension xSurfaceDimension = CreateSurfaceDimension(xSeriesDimension);
			SurfaceDimension ySurfaceDimension = CreateSurfaceDimension(ySeriesDimension);
			SurfaceDimension zSurfaceDimension = CreateSurfaceDimension(zSeriesDimension);

			// Like CreateCurve, the surface is built with dimensions in X, Y, Z order and is left
			// for the caller to pass to AddSurface.
			var surface = new Surface(series, this, new List<SurfaceDimension> { xSurfaceDimension, ySurfaceDimension, zSurfaceDimension }, BaselineMode.Off, Active);

			SetDimensionAxis(xSurfaceDimension, XAxis);
			SetDimensionAxis(ySurfaceDimension, YAxis);
			SetDimensionAxis(zSurfaceDimension, ZAxis);

			return surface;
		}

		/// <summary>
		/// Date/time series dimensions become time dimensions and float ones become value
		/// dimensions. Any other kind throws NotSupportedException.
		/// </summary>
		protected SurfaceDimension CreateSurfaceDimension(ISeriesDimension seriesDimension)
		{
			// Extending the curve dimension types would require an update of this test.
			if (seriesDimension is SeriesDimensionDateTime)
			{
				return new SurfaceTimeDimension((SeriesDimensionDateTime)seriesDimension);
			}
			if (seriesDimension is SeriesDimensionFloat)
			{
				return new SurfaceValueDimension((SeriesDimensionFloat)seriesDimension);
			}
			throw new NotSupportedException(global::StringTable.Get(40059));
		}

		/// <summary>
		/// The surface write lock is taken before the axes read lock and released in reverse order.
		/// A surface that is already present, or that has any dimension whose axis is not in Axes,
		/// is rejected before anything changes. RemoveDimensionDescriptor and SurfacesAdded run
		/// after the write lock is released but while the upgradeable lock is still held.
		/// </summary>
		public void AddSurface(Surface surface)
		{
			m_surfacesReaderWriterLock.EnterUpgradeableReadLock();
			try
			{
				m_surfacesReaderWriterLock.EnterWriteLock();
				AxesReaderWriterLock.EnterReadLock();
				try
				{
					if (m_surfaces.Contains(surface))
					{
						throw new InvalidOperationException(global::StringTable.Get(40367));
					}

					if (surface.Dimensions.Any(curveDimension => !Axes.Contains(curveDimension.Axis)))
					{
						throw new InvalidOperationException(global::StringTable.Get(40320));
					}

					m_surfaces.Add(surface);
					// The error state is derived from the surface's data series once the surface
					// is in the list.
					SetErrorState(surface.DataSeries);
					surface.Active = Active;
				}
				finally
				{
					AxesReaderWriterLock.ExitReadLock();
					m_surfacesReaderWriterLock.ExitWriteLock();
				}

				RemoveDimensionDescriptor(surface);

				NotifySurfacesAdded(new[] { surface });
			}
			finally
			{
				m_surfacesReaderWriterLock.ExitUpgradeableReadLock();
			}
		}

		/// <summary>
		/// A value axis requires a value dimension and a time axis requires a time dimension. For
		/// example, a date/time X dimension paired with a ValueAxis throws. A null axis, or an axis
		/// of another type, leaves the dimension unchanged.
		/// </summary>
		protected void SetDimensionAxis(SurfaceDimension dimension, Axis axis)
		{
			if (axis is ValueAxis)
			{
				if (!(dimension is SurfaceValueDimension))
				{
					throw new InvalidOperationException(global::StringTable.Get(40250));
				}
				((SurfaceValueDimension)dimension).ValueAxis = (ValueAxis)axis;
			}
			else if (axis is TimeAxis)
			{
				if (!(dimension is SurfaceTimeDimension))
				{
					throw new InvalidOperationException(global::StringTable.Get(40622));
				}
				((SurfaceTimeDimension)dimension).TimeAxis = (TimeAxis)axis;
			}
		}

		/// <summary>
		/// Walks the reader from its current node to the end and matches element names against
		/// string-table entries. One name is skipped; note that continue in a do-while still
		/// advances through reader.Read(). One name hands off to base.ReadXml, one collects surface
		/// descriptors from its subtree into AxisSystemDataDescriptors, and one parses a GUID into
		/// YDimensionType.
		/// </summary>
		public override void ReadXml(XmlReader reader)
		{
			do
			{
				if (reader.NodeType == XmlNodeType.Element)
				{
					string localName = reader.LocalName;
					if (localName == global::StringTable.Get(40733))
					{
						continue;
					}

					if (localName == global::StringTable.Get(40811))
					{
						base.ReadXml(reader);
					}
					else if (localName == global::StringTable.Get(40806))
					{
						using (XmlReader surfaceReader = reader.ReadSubtree())
						{
							while (surfaceReader.Read())
							{
								if (surfaceReader.NodeType == XmlNodeType.Element && surfaceReader.LocalName == global::StringTable.Get(32954))
								{
									using (XmlReader descriptorReader = surfaceReader.ReadSubtree())
									{
										// Moves the subtree reader onto its root element before
										// the descriptor reads it.
										descriptorReader.Read();
										var auxillaryData = new AxisSystemDataDescriptor(AxisSystemDataDescriptorType.SurfaceDescriptor);
										auxillaryData.ReadXml(descriptorReader);
										AxisSystemDataDescriptors.Add(auxillaryData);
									}
								}
							}
						}
					}
					else if (localName == global::StringTable.Get(32937))
					{
						// ReadString takes the element's text. A malformed GUID makes the Guid
						// constructor throw a FormatException.
						YDimensionType = SeriesDimensionType.GetSeriesDimensionType(new Guid(reader.ReadString()));
					}
				}
			}
			while (reader.Read());
		}

		public override void WriteXml(XmlWriter writer)
		{
			// Writes the surface descriptors, then the Y dimension type id, then the base content
			// inside its own wrapper element, all within one outer element.
			writer.WriteStartElement(global::StringTable.Get(32944));

			writer.WriteStartElement(global::StringTable.Get(33229));
			foreach (Surface surface in m_surfaces)
			{
				surface.Descriptor.WriteXml(writer);
			}
			writer.WriteEndElement();

			writer.WriteElementString(global::StringTable.Get(33220), YDimensionType.Id.ToString());

			writer.WriteStartElement(global::StringTable.Get(33233));
			base.WriteXml(writer);
			writer.WriteEndElement();
			
			writer.WriteEndElement();
		}

		protected override void HandlePlotModelActiveStateChanged()
		{
			// Surfaces are refreshed before the base reacts to the plot model change, using the
			// same combined rule as the Active setter.
			SetAxisSystemDataActiveState(Active && PlotModel.Active);
			base.HandlePlotModelActiveStateChanged();
		}

		/// <summary>
		/// Each axis slot holds one axis, and adding a second one throws until RemoveAxis clears
		/// the slot. The Y slot accepts only a ValueAxis. Any id other than X, Y or Z is rejected.
		/// </summary>
		protected override void HandleAxisAdded(AxisId axisId, Axis axis)
		{
			switch (axisId)
			{
				case AxisId.CartesianX:
					if (XAxis != null)
					{
						throw new InvalidOperationException(global::StringTable.Get(33068));
					}
					XAxis = axis;
					break;
				case AxisId.CartesianY:
					if (YAxis != null)
					{
						throw new InvalidOperationException(global::StringTable.Get(33034));
					}
					var valueAxis = axis as ValueAxis;
					if (valueAxis == null)
					{
						throw new InvalidOperationException(global::StringTable.Get(33132));
					}
					YAxis = valueAxis;
					break;
				case AxisId.CartesianZ:
					if (ZAxis != null)
					{
						throw new InvalidOperationException(global::StringTable.Get(34595));
					}
					ZAxis = axis;
					break;
				default:
					throw new NotSupportedException(global::StringTable.Get(34565));
			}
		}

		private void SetAxisSystemDataActiveState(bool active)
		{
			// A read lock is enough because only each surface's flag changes, not the list itself.
			m_surfacesReaderWriterLock.EnterReadLock();
			try
			{
				foreach (Surface surface in m_surfaces)
				{
					surface.Active = active;
				}
			}
			finally
			{
				m_surfacesReaderWriterLock.ExitReadLock();
			}
		}

		private void NotifySurfacesAdded(IEnumerable<Surface> surfaces)
		{
			// The event runs synchronously on the calling thread.
			SurfacesAdded?.Invoke(this, new EventArgs<IEnumerable<Surface>>(surfaces));
		}

		private void NotifySurfacesRemoved(IEnumerable<Surface> surfaces)
		{
			SurfacesRemoved?.Invoke(this, new EventArgs<IEnumerable<Surface>>(surfaces));
		}
	}
}
