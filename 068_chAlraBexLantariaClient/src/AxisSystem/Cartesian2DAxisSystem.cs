namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Xml;
    using Client.Plot;
    using Client.Series;
    using ch.AlraBex.Lantaria.Client;

    #endregion

    /// <summary>
    /// The <see cref="Cartesian2DAxisSystem"/> class.
    /// </summary>
    public class Cartesian2DAxisSystem : SingleDataAxisSystem
    {
        #region Constructors and Destructors

        /// <summary>
        /// Unlike the machine data list, the Y axes list has no lock of its own.
        /// </summary>
        private readonly List<Axis> _yAxes;
        private readonly List<MachineData> _machineDataList;
        /// <summary>
        /// This lock guards only the machine data list; curves and axes use the locks of the base
        /// class.
        /// </summary>
        private readonly ReaderWriterLockSlim _machineDataLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        #region XML element names

        private const string XML_ELEMENT_ROOT = "Cartesian2DAxisSystem";
        private const string XML_ELEMENT_BASE = "Base";
        private const string XML_ELEMENT_YDIMENSIONTYPE = "YDimensionType";
        private const string XML_ATTRIBUTE_YDIMENSIONTYPE_ID = "Id";
        private const string XML_ELEMENT_BARDATALIST = "BarDataList";

        #endregion



        internal Cartesian2DAxisSystem(PlotModel plotModel) : base(plotModel)
        {
            _yAxes = new List<Axis>();
            _machineDataList = new List<MachineData>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Cartesian2DAxisSystem"/> class.
        /// </summary>
        /// <param name="plotModel">The plot model.</param>
        /// <param name="yDimensionType">The Y dimension type.</param>
        /// <param name="subAreaComponentType">Type of axis system component.</param>
        public Cartesian2DAxisSystem(PlotModel plotModel, SeriesDimensionType yDimensionType, SubAreaComponentType subAreaComponentType) : base(plotModel, subAreaComponentType)
        {
            // The Y dimension type is set only here or when read from XML, and it is written back
            // out on save.
            YDimensionType = yDimensionType;
            _yAxes = new List<Axis>();
            _machineDataList = new List<MachineData>();
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Occurs when machine data are added.
        /// </summary>
        public event EventHandler<MachineDataAddedEventArgs> MachineDataAdded;

        /// <summary>
        /// Occurs when machine data are removed.
        /// </summary>
        public event EventHandler<MachineDataRemovedEventArgs> MachineDataRemoved;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the type of the axis system.
        /// </summary>
        public override AxisSystemElementType Type => AxisSystemElementType.Cartesian2DAxisSystem;

        /// <summary>
        /// Gets or sets the X axis.
        /// </summary>
        public Axis XAxis { get; private set; }

        /// <summary>
        /// Gets the Y axes.
        /// </summary>
        public IEnumerable<Axis> YAxes => _yAxes;

        /// <summary>
        /// Gets or sets the type of the Y dimension.
        /// </summary>
        public SeriesDimensionType YDimensionType { get; private set; }

        /// <summary>
        /// Gets the Y machine data list.
        /// </summary>
        public IEnumerable<MachineData> MachineDataList
        {
            get
            {
                _machineDataLock.EnterReadLock();
                try
                {
                    return _machineDataList.ToArray();
                }
                finally
                {
                    _machineDataLock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Gets the axis system data list.
        /// </summary>
        /// <value>
        /// The axis system data list.
        /// </value>
        public override IEnumerable<AxisSystemData> AxisSystemDataList
        {
            get
            {
                CurvesReaderWriterLock.EnterReadLock();
                try
                {
                    // The curve lock is taken before the machine data lock, so both lists are read
                    // as one consistent snapshot.
                    _machineDataLock.EnterReadLock();

                    try
                    {
                        // concatenate all lists and return
                        return base.AxisSystemDataList.Union(_machineDataList).ToArray();
                    }
                    finally
                    {
                        _machineDataLock.ExitReadLock();
                    }
                }
                finally
                {
                    CurvesReaderWriterLock.ExitReadLock();
                }
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Removes the axis.
        /// </summary>
        /// <param name="axisId">The axis id.</param>
        /// <param name="axis">The axis.</param>
        public override void RemoveAxis(AxisId axisId, Axis axis)
        {
            base.RemoveAxis(axisId, axis);

            // The base class removes the axis first; then the shortcut references held here are
            // cleared to match. Other axis ids are left untouched.
            switch (axisId)
            {
                case AxisId.CartesianX:
                    XAxis = null;
                    break;
                case AxisId.CartesianY:
                    _yAxes.Remove(axis);
                    break;
            }
        }

        /// <summary>
        /// Creates a new curve to the plot model from a series.
        /// </summary>
        /// <param name="series">The new series to add to the plot.</param>
        /// <param name="xSeriesDimensionType">The X dimension type. Must be defined in the series.</param>
        /// <param name="ySeriesDimensionType">The Y dimension type. Must be defined in the series.</param>
        /// <param name="baselineMode">The baseline mode.</param>
        /// <param name="applySlowRollCompensation">if true, slow roll compensation (SRC) is applied to the curve; otherwise, false.</param>
        /// <param name="curveSeries1IndexAdapter">The curve series 1 index adapter for dependency injection.</param>
        /// <returns>
        /// The curve to create.
        /// </returns>
        /// <exception cref="ArgumentException">Raised when one the parameter <paramref name="xSeriesDimensionType"/> or
        /// <paramref name="ySeriesDimensionType"/> is not present in the series.</exception>
        public Curve CreateCurve(ISeries1Index series, SeriesDimensionType xSeriesDimensionType, SeriesDimensionType ySeriesDimensionType, BaselineMode baselineMode, bool applySlowRollCompensation, CurveSeries1IndexAdapter curveSeries1IndexAdapter = null)
        {
            // get the dimensions from the series
            ISeriesDimension xSeriesDimension = series[xSeriesDimensionType];

            ISeriesDimension ySeriesDimension = series[ySeriesDimensionType];

            // A missing dimension is reported before any curve dimension is built, so a failed
            // call leaves no partly built state behind.
            if ((xSeriesDimension == null) || (ySeriesDimension == null))
            {
                throw new ArgumentException("One or both dimension types are not present in the series.");
            }

            // create the curve dimensions
            CurveDimension xCurveDimension = CreateCurveDimension(xSeriesDimension);

            CurveDimension yCurveDimension = CreateCurveDimension(ySeriesDimension);

            // create the curve
            Curve curve = new Curve(curveSeries1IndexAdapter ?? new CurveSeries1IndexAdapter(series), this, new List<CurveDimension> { xCurveDimension, yCurveDimension },
                baselineMode, applySlowRollCompensation, Active);

            // set the X axis
            SetDimensionAxis(xCurveDimension, XAxis);

            return curve;
        }

        /// <summary>
        /// Creates the curve.
        /// </summary>
        /// <param name="series">The series.</param>
        /// <param name="xSeriesDimensionType">The X series dimension type.</param>
        /// <param name="ySeriesDimensionType">The Y series dimension type.</param>
        /// <param name="constantIndex">The constant index.</param>
        /// <param name="constantIndexNumber">The index number representing the constant index.</param>
        /// <returns>The created curve.</returns>
        public Curve CreateCurve(ISeries2Indexes series, SeriesDimensionType xSeriesDimensionType, SeriesDimensionType ySeriesDimensionType, double constantIndex, IndexNumberForSeries2Indexes constantIndexNumber)
        {
            // get the dimensions
            ISeriesDimension xSeriesDimension = series[xSeriesDimensionType];

            // The direct cast throws InvalidCastException when the Y dimension is not a float
            // dimension. A dimension that is missing comes back as null and reaches the check
            // below.
            SeriesDimensionFloat ySeriesDimension = (SeriesDimensionFloat)series[ySeriesDimensionType];

            if ((xSeriesDimension == null) || (ySeriesDimension == null))
            {
                throw new ArgumentException("One or both dimension types are not present in the series.");
            }

            // create the curve dimensions
            CurveDimension xCurveDimension = CreateCurveDimension(xSeriesDimension);

            CurveDimension yCurveDimension = new CurveValueDimension(ySeriesDimension);

            // creates the adapter factory
            ICurveSeries2IndexesAdapterFactory curveSeries2IndexesAdapterFactory = CurveSeries2IndexesAdapterFactoryManager.GetFactory(series);

            if (curveSeries2IndexesAdapterFactory == null)
            {
                throw new NotSupportedException("The given type of series cannot be associated with a Curve, because there is no ICurveSeries2IndexesAdapterFactory registered which can adapt this kind of series.");
            }

            // create the curve
            Curve curve = new Curve(curveSeries2IndexesAdapterFactory.CreateAdapter(series, constantIndex, constantIndexNumber), this, new List<CurveDimension> { xCurveDimension, yCurveDimension }, BaselineMode.Off, false, Active);

            // set the X axis
            SetDimensionAxis(xCurveDimension, XAxis);

            return curve;
        }

        /// <summary>
        /// Adds the machine data.
        /// </summary>
        /// <param name="machineData">The <see cref="MachineData"/> to add.</param>
        /// <exception cref="InvalidOperationException">Raised when the given <see cref="MachineData"/> is already existing in the axis system.</exception>
        public void AddMachineData(MachineData machineData)
        {
            _machineDataLock.EnterUpgradeableReadLock();

            try
            {
                // The write lock is taken at once, because the duplicate check and the add must be
                // one step.
                _machineDataLock.EnterWriteLock();

                // The axes read lock keeps the axis from being removed between the membership
                // check and the add.
                AxesReaderWriterLock.EnterReadLock();

                try
                {
                    if (_machineDataList.Contains(machineData))
                    {
                        throw new InvalidOperationException("The machine data is already existing in the axis system.");
                    }

                    // Machine data can be added only when its axis already belongs to this axis
                    // system.
                    if (!Axes.Contains(machineData.Dimension.Axis))
                    {
                        throw new InvalidOperationException("The machine data axis is not existing in the axis system.");
                    }

                    // add the machine data
                    _machineDataList.Add(machineData);

                    // set the active state
                    machineData.Active = Active;
                }
                finally
                {
                    AxesReaderWriterLock.ExitReadLock();
                    _machineDataLock.ExitWriteLock();
                }

                // notify the event
                NotifyMachineDataAdded(new[] { machineData });
            }
            finally
            {
                _machineDataLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Removes the machine data.
        /// </summary>
        /// <param name="machineData">The <see cref="MachineData"/> to remove.</param>
        /// <exception cref="InvalidOperationException">Raised when the given <see cref="MachineData"/> is not existing in the axis system.</exception>
        public void RemoveMachineData(MachineData machineData)
        {
            _machineDataLock.EnterUpgradeableReadLock();
            try
            {
                _machineDataLock.EnterWriteLock();
                try
                {
                    if (!_machineDataList.Contains(machineData))
                    {
                        throw new InvalidOperationException("The machine data is not existing in the axis system.");
                    }

                    // remove the machine data
                    _machineDataList.Remove(machineData);

                    // detach the value axis of the removed machine data
                    HandleMachineDataRemoved(new[] { machineData });
                }
                finally
                {
                    _machineDataLock.ExitWriteLock();
                }

                // notify the event
                NotifyMachineDataRemoved(new[] { machineData });
            }
            finally
            {
                _machineDataLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Removes the given axis system data.
        /// </summary>
        /// <param name="axisSystemData">The axis system data.</param>
        /// <exception cref="InvalidOperationException">
        /// Raised when the given axis system data is not existing in the axis system.
        /// </exception>
        public override void RemoveAxisSystemData(AxisSystemData axisSystemData)
        {
            // test if the axis system data is a machine data
            if (axisSystemData is MachineData machineData)
            {
                RemoveMachineData(machineData);
            }
            else
            {
                base.RemoveAxisSystemData(axisSystemData);
            }
        }

        /// <summary>
        /// Implements the IDisposable interface.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            // The base class disposes its data first; then the machine data is disposed and
            // cleared under its own lock.
            _machineDataLock.EnterWriteLock();

            try
            {
                foreach (var machineData in _machineDataList)
                {
                    machineData.Dispose();
                }

                _machineDataList.Clear();
            }
            finally
            {
                _machineDataLock.ExitWriteLock();
            }

            _yAxes?.Clear();
        }

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The <see cref="System.Xml.XmlReader"/> stream from which the object is deserialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            // loop though xml file
            do
            {
                // look for element
                if (reader.NodeType != XmlNodeType.Element)
                {
                    // The continue statement jumps to the loop condition, so the reader still
                    // advances on nodes that are not elements.
                    continue;
                }

                // switch according to element name

                switch (reader.LocalName)
                {
                    case XML_ELEMENT_ROOT:
                        // <Cartesian2DAxisSystem>
                        break;

                    case XML_ELEMENT_BASE:
                        // <Base>
                        using (var baseReader = reader.ReadSubtree())
                        {
                            // The first Read moves onto the Base element and the second onto its
                            // first child, so the base class sees its own content rather than the
                            // wrapper.
                            baseReader.Read();
                            baseReader.Read();

                            // let base class resolve that
                            base.ReadXml(baseReader);
                        }

                        break;

                    case XML_ELEMENT_YDIMENSIONTYPE:
                        // <YDimensionType ...
                        string yDimensionTypeId = reader.GetAttribute(XML_ATTRIBUTE_YDIMENSIONTYPE_ID);

                        if (string.IsNullOrEmpty(yDimensionTypeId))
                        {
                            throw new InvalidOperationException("The YDimensionType id is missing.");
                        }

                        // The id must be a valid GUID string, or the Guid constructor throws
                        // FormatException.
                        YDimensionType = SeriesDimensionType.GetSeriesDimensionType(new Guid(yDimensionTypeId));

                        break;

                    case XML_ELEMENT_BARDATALIST:
                        // <BarDataList
                        using (var barDataListReader = reader.ReadSubtree())
                        {
                            while (barDataListReader.Read())
                            {
                                if ((barDataListReader.NodeType == XmlNodeType.Element) && (barDataListReader.LocalName == AxisSystemDataDescriptor.XML_ELEMENT_ROOT))
                                {
                                    //<AxisSystemDataDescriptor
                                    using (var axisSystemDataDescriptorReader = barDataListReader.ReadSubtree())
                                    {
                                        //<AxisSystemDataDescriptor
                                        axisSystemDataDescriptorReader.Read();

                                        // Bar data comes back only as single-data descriptors; the
                                        // bar data itself is rebuilt from them later.
                                        var axisSystemDataDescriptor = new AxisSystemDataDescriptor(AxisSystemDataDescriptorType.SingleDataDescriptor);
                                        axisSystemDataDescriptor.ReadXml(axisSystemDataDescriptorReader);
                                        AxisSystemDataDescriptors.Add(axisSystemDataDescriptor);
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            while (reader.Read());
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The stream to which the object is serialized.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // <Cartesian2DAxisSystem
            writer.WriteStartElement(XML_ELEMENT_ROOT);

            // <YDimensionType
            writer.WriteStartElement(XML_ELEMENT_YDIMENSIONTYPE);
            // The Y dimension type element is written before Base, but reading matches elements by
            // name, so the order of the two does not matter on load.
            writer.WriteAttributeString(XML_ATTRIBUTE_YDIMENSIONTYPE_ID, YDimensionType.Id);
            writer.WriteEndElement();

            // </YDimensionType>

            // <Base>
            writer.WriteStartElement(XML_ELEMENT_BASE);

            // get through base class
            base.WriteXml(writer);

            // </Base>
            writer.WriteEndElement();

            // <BarDataList

            writer.WriteStartElement(XML_ELEMENT_BARDATALIST);

            // Only the descriptors of the single data are saved, never the data values themselves.
            foreach (var singleData in SingleDataList)
            {
                singleData.Descriptor.WriteXml(writer);
            }

            writer.WriteEndElement();

            // </BarDataList>

            // </Cartesian2DAxisSystem>
            writer.WriteEndElement();
        }

        /// <summary>
        /// Sets the curves and bar data active state.
        /// </summary>
        /// <param name="active">if set to <c>true</c> all curves are set to active state.</param>
        /// <param name="forceRebuild">Force the rebuild of the axis system data, even if nothing is changed, when
        /// the <paramref name="active"/> parameter is true.</param>
        protected override void SetAxisSystemDataActiveState(bool active, bool forceRebuild)
        {
            // set curves active state
            base.SetAxisSystemDataActiveState(active, forceRebuild);

            // set bar data active state
            foreach (var barData in MachineDataList)
            {
                barData.Active = active;

                // Data is rebuilt only when it is being activated and a rebuild is forced. Data
                // with an error is never rebuilt.
                if (forceRebuild & active)
                {
                    if (barData.HasError == false)
                    {
                        barData.Rebuild();
                    }
                }
            }
        }

        /// <summary>
        /// Call this method when the plot model active state is changed.
        /// </summary>
        protected override void HandlePlotModelActiveStateChanged()
        {
            // Data stays active only while both this system and its plot model are active. A
            // rebuild is forced each time that combined state changes.
            SetAxisSystemDataActiveState(Active && PlotModel.Active, true);

            base.HandlePlotModelActiveStateChanged();
        }

        /// <summary>
        /// Handles the axis added.
        /// </summary>
        /// <param name="axisId">The axis id.</param>
        /// <param name="axis">The axis.</param>
        protected override void HandleAxisAdded(AxisId axisId, Axis axis)
        {
            switch (axisId)
            {
                case AxisId.CartesianX:
                    // An axis system holds one X axis only; adding a second one throws instead of
                    // replacing the first.
                    if (XAxis != null)
                    {
                        throw new InvalidOperationException("The X axis is already defined in the Axis system.");
                    }

                    XAxis = axis;
                    break;

                case AxisId.CartesianY:
                    // Several Y axes are allowed, but the same axis instance may be added only
                    // once.
                    if (_yAxes.Contains(axis))
                    {
                        throw new InvalidOperationException("The Y axis is already defined in the Axis system.");
                    }

                    _yAxes.Add(axis);
                    break;

                default:
                    // This system accepts only Cartesian X and Cartesian Y axes.
                    throw new NotSupportedException("The axis id is not supported by the axis system.");
            }
        }

        private void NotifyMachineDataAdded(IEnumerable<MachineData> machineDataList)
        {
            MachineDataAdded?.Invoke(this, new MachineDataAddedEventArgs(machineDataList));
        }

        private void NotifyMachineDataRemoved(IEnumerable<MachineData> machineDataList)
        {
            MachineDataRemoved?.Invoke(this, new MachineDataRemovedEventArgs(machineDataList));
        }

        private static void HandleMachineDataRemoved(IEnumerable<MachineData> machineDataList)
        {
            foreach (var dimension in from machineData in machineDataList select machineData.Dimension)
            {
                dimension.ValueAxis = null;
            }
        }

        #endregion
    }
}
