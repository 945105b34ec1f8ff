/*
 * Abstract base for plot axes. It holds a GUID identity, the owning plot model, scale modes for
 * the minimum and maximum, and a min/max link flag, and it raises events for scale, dimension,
 * range and zoom changes through protected Notify methods. Subclasses supply the type, dimensions,
 * zoom and auto-range behaviour. Id, scale modes and link flag round-trip through an
 * attribute-only Axis element. ReadXml scans forward to the end of the reader and takes these
 * attributes from every Axis element it meets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Settings;
namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	public abstract class Axis : IXmlSerializable, IDisposable
	{
		private const string XML_ELEMENT_AXIS = "Axis";
		private const string XML_ATTRIBUTE_ID = "Id";
		private const string XML_ATTRIBUTE_MIN_SCALE_MODE = "MinScaleMode";
		private const string XML_ATTRIBUTE_MAX_SCALE_MODE = "MaxScaleMode";
		private const string XML_ATTRIBUTE_MIN_MAX_LINKED = "MinMaxLinked";
		/// <summary>
		/// Equals 1/64 (2^-6).
		/// </summary>
		protected const float MIN_ZOOM_FACTOR = 0.015625f;
		/// <summary>
		/// A fresh GUID on construction, overwritten by ReadXml so that a loaded axis keeps its
		/// saved identity.
		/// </summary>
		private Guid _id;
		private ScaleMode _minScaleMode;
		private ScaleMode _maxScaleMode;
		private bool _minMaxLinked = true;
		private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(Axis));

		public Guid Id => _id;

		public AxisPositionGroup AxisPositionGroup { get; set; }

		public PlotModel PlotModel { get; }

		public List<AxisSystem> AxisSystems { get; }

		public string DimensionName
		{
			get
			{
				// Yields a name only when all dimensions share one Name. No dimensions, or two
				// distinct names such as "Speed" and "Torque", give an empty string.
				if (!Dimensions.Any())
				{
					return string.Empty;
				}
				// Grouping by Name and keeping only the keys gives the distinct names, so the
				// count is 1 exactly when all dimensions agree.
				IEnumerable<string> enumerable = from g in Dimensions.GroupBy(delegate(IDimension cd)
					{
						return cd.Name;
					})
					select g.Key;
				if (enumerable.Count() != 1)
				{
					return string.Empty;
				}
				return enumerable.Single();
			}
		}

		public SeriesDimensionType SeriesDimensionType { get; protected set; }

		public ScaleMode MinScaleMode
		{
			get
			{
				return _minScaleMode;
			}
			set
			{
				SetMinScaleMode(value);
			}
		}

		public ScaleMode MaxScaleMode
		{
			get
			{
				return _maxScaleMode;
			}
			set
			{
				SetMaxScaleMode(value);
			}
		}

		public bool MinMaxLinked
		{
			get
			{
				return _minMaxLinked;
			}
			set
			{
				_minMaxLinked = value;
			}
		}

		public abstract bool FullyDisplayed
		{
			get;
		}

		public abstract AxisType Type
		{
			get;
		}

		public abstract IEnumerable<IDimension> Dimensions
		{
			get;
		}

		public event EventHandler ScaleChanged;

		public event EventHandler<Axis, EventArgs<IDimension>> DimensionAdded;

		public event EventHandler<Axis, EventArgs<IDimension>> DimensionRemoved;

		public event EventHandler<Axis, ZoomSyncEventArgs> ViewRangeChanged;

		public event EventHandler<Axis, System.EventArgs> ViewRangeReset;

		public event EventHandler RangeChanged;

		public event EventHandler ZoomRangeChanged;

		protected Axis(PlotModel plotModel)
		{
			// A null model throws. Both scale modes copy the global AxisRangeScaleMode once, at
			// construction.
			PlotModel = plotModel ?? throw new ArgumentNullException("plotModel");
			_id = Guid.NewGuid();
			AxisSystems = new List<AxisSystem>();
			_minScaleMode = GeneralPlotSettings.Instance.AxisRangeScaleMode;
			_maxScaleMode = GeneralPlotSettings.Instance.AxisRangeScaleMode;
		}

		public XmlSchema GetSchema()
		{
			return null;
		}

		/// <summary>
		/// Each Axis element must carry an Id, otherwise this throws, and Guid.Parse throws on
		/// malformed text. Optional attributes that are absent or empty keep their current values.
		/// Fields are set directly, so loading raises no ScaleChanged.
		/// </summary>
		public virtual void ReadXml(XmlReader reader)
		{
			do
			{
				if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "Axis")
				{
					string attribute = reader.GetAttribute("Id");
					if (string.IsNullOrEmpty(attribute))
					{
						throw new InvalidOperationException($"'{"Id"}' attribute is required");
					}
					_id = Guid.Parse(attribute);
					string attribute2 = reader.GetAttribute("MinScaleMode");
					if (!string.IsNullOrEmpty(attribute2))
					{
						_minScaleMode = (ScaleMode)Enum.Parse(typeof(ScaleMode), attribute2);
					}
					string attribute3 = reader.GetAttribute("MaxScaleMode");
					if (!string.IsNullOrEmpty(attribute3))
					{
						_maxScaleMode = (ScaleMode)Enum.Parse(typeof(ScaleMode), attribute3);
					}
					string attribute4 = reader.GetAttribute("MinMaxLinked");
					if (!string.IsNullOrEmpty(attribute4) && !bool.TryParse(attribute4, out _minMaxLinked))
					{
						_logger.Warning("Unable to parse axis minmaxlinked. Restoring to default (true).", Array.Empty<object>());
					}
				}
			}
			while (reader.Read());
		}

		/// <summary>
		/// Writes one self-contained Axis element with four attributes and no children, which
		/// matches what ReadXml looks for.
		/// </summary>
		public virtual void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement("Axis");
			writer.WriteAttributeString("Id", _id);
			writer.WriteAttributeString("MinScaleMode", _minScaleMode);
			writer.WriteAttributeString("MaxScaleMode", _maxScaleMode);
			writer.WriteAttributeString("MinMaxLinked", _minMaxLinked);
			writer.WriteEndElement();
		}

		public abstract void ResetViewRange();

		public abstract void ZoomIn(float zoomFactor);

		public abstract void ZoomOut(float zoomFactor);

		public abstract ZoomSyncEventArgs GetZoomSyncInfo(bool propagateSync);

		protected abstract void SetAutoRange();

		public virtual void Dispose()
		{
		}

		protected SeriesDimensionType GetSeriesDimensionTypeFromDimensions()
		{
			// Returns the default value when the dimensions have no type or more than one distinct
			// type; only a single distinct type is returned as such.
			SeriesDimensionType[] array = (from d in Dimensions.Select((IDimension d) => d.SeriesDimensionType).Distinct()
				select d).Take(2).ToArray();
			// Example: types {A, A, B} give the distinct values {A, B}, so the length is 2 and the
			// result is the default. {A, A} gives length 1 and returns A.
			return (array.Length == 1) ? array[0] : default(SeriesDimensionType);
		}

		/// <summary>
		/// Raises ScaleChanged only when the mode actually changes. Assigning the current mode does
		/// nothing.
		/// </summary>
		protected virtual void SetMinScaleMode(ScaleMode scaleMode)
		{
			if (scaleMode != _minScaleMode)
			{
				_minScaleMode = scaleMode;
				NotifyScaleChanged();
			}
		}

		protected virtual void SetMaxScaleMode(ScaleMode scaleMode)
		{
			if (scaleMode != _maxScaleMode)
			{
				_maxScaleMode = scaleMode;
				NotifyScaleChanged();
			}
		}

		protected void NotifyScaleChanged()
		{
			this.ScaleChanged?.Invoke(this, System.EventArgs.Empty);
		}

		protected void NotifyDimensionAdded(IDimension dimension)
		{
			this.DimensionAdded?.Invoke(this, new EventArgs<IDimension>(dimension));
		}

		protected void NotifyDimensionRemoved(IDimension dimension)
		{
			this.DimensionRemoved?.Invoke(this, new EventArgs<IDimension>(dimension));
		}

		protected void NotifyViewRangeChanged(ZoomSyncEventArgs zoomSyncEventArgs)
		{
			this.ViewRangeChanged?.Invoke(this, zoomSyncEventArgs);
		}

		/// <summary>
		/// Passes on the caller's sender rather than this, so subclasses can relay events from
		/// other objects with their original sender. ZoomRangeChanged works the same way.
		/// </summary>
		protected void NotifyRangeChanged(object sender, System.EventArgs args)
		{
			this.RangeChanged?.Invoke(sender, args);
		}

		protected void NotifyZoomRangeChanged(object sender, System.EventArgs args)
		{
			this.ZoomRangeChanged?.Invoke(sender, args);
		}

		protected void NotifyViewRangeReset()
		{
			this.ViewRangeReset?.Invoke(this, System.EventArgs.Empty);
		}
	}
}
