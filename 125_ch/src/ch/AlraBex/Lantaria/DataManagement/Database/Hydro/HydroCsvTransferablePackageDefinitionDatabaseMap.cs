/*
 * Defines six fixed CSV export maps for hydro measurement tables, each a sealed singleton derived
 * from CsvTransferablePackageDefinitionDatabaseMap. Each map builds an ordered list of column
 * names in its private constructor and exposes it through SelectFields. TableDefinition names the
 * table definition singleton those columns belong to. The maps share no state with one another,
 * and each is created once by its own static field initializer before its Instance is first read.
 * AssemblyInitializer passes each Instance to the CSV identifier registry together with the
 * matching table definition.
 */
namespace ch.AlraBex.Lantaria.DataManagement.Database.Hydro
{
    using System;
    using System.Collections.Generic;

    using ch.AlraBex.Lantaria.DataRepository.Database;
    using ch.AlraBex.Lantaria.DataRepository.Database.Hydro;

    /// <summary>
    /// Map for the layer rotor table: 21 columns keyed 0 to 20, running from Id, Revision and
    /// TimeStamp through the gap arrays, sampling settings and rotor shape figures, and ending with
    /// RotationDirection. Unlike the rotor map below, it has no index arrays, synchronization
    /// fields or raw waveform point count.
    /// </summary>
    sealed class HydroLayerRotorCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
    {
        #region Constructors and Destructor

        /// <summary>
        /// The constructor has no access modifier, so it is private, and the only instance is the
        /// one built for m_instance.
        /// </summary>
        HydroLayerRotorCsvTransferablePackageDefinitionDatabaseMap()
        {
            // The integer keys fix the column order, not the insertion order. SortedList keeps its
            // entries sorted by key, so moving a line inside the initializer changes nothing,
            // while changing a key moves that column. Reusing a key makes Add throw
            // ArgumentException during static initialization, which surfaces as a
            // TypeInitializationException when Instance is first read.
            SortedList<Int32, String> fields = new SortedList<Int32, String>
                                                  {
                                                      {0, "Id"},
                                                      {1, "Revision"},
                                                      {2, "TimeStamp"},
                                                      {3, "MinGapValuesSize"},
                                                      {4, "MinGapValues"},
                                                      {5, "PoleValues"},
                                                      {6, "Severities"},
                                                      {7, "SamplingMode"},
                                                      {8, "Bandwidth"},
                                                      {9, "Flags"},
                                                      {10, "Speed"},
                                                      {11, "MinimumGapValue"},
                                                      {12, "MinimumGapValueAngle"},
                                                      {13, "MinimumGapValuePoleNumber"},
                                                      {14, "AverageGapValue"},
                                                      {15, "RotorRoundnessValue"},
                                                      {16, "RotorEccentricityAmplitude"},
                                                      {17, "RotorEccentricityPhase"},
                                                      {18, "RotorEllipticityAmplitude"},
                                                      {19, "RotorEllipticityPhase"},
                                                      {20, "RotationDirection"},
                                                     };

            // Values returns the names in ascending key order, so SelectFields yields Id first and
            // RotationDirection twenty-first. It is a view over the local list, which nothing else
            // can reach, so the sequence stays fixed after construction.
            m_selectFields = fields.Values;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Ties these columns to the layer rotor table definition. AssemblyInitializer registers
        /// this same table definition together with this map, so the two must describe the same
        /// table.
        /// </summary>
        protected override ITableDefinition TableDefinition { get { return HydroLayerRotorDataTableDefinition.Instance; } }

        /// <summary>
        /// Returns the single instance; there is no other way to obtain one.
        /// </summary>
        public static HydroLayerRotorCsvTransferablePackageDefinitionDatabaseMap Instance { get { return m_instance; } }

        /// <summary>
        /// Returns the same sequence object on every call, so all callers enumerate the same
        /// ordered names.
        /// </summary>
        public override IEnumerable<String> SelectFields { get { return m_selectFields; } }
        #endregion

        #region Methods
        #endregion

        #region Fields, Constants
        /// <summary>
        /// Set once in the constructor; readonly prevents any later reassignment.
        /// </summary>
        private readonly IEnumerable<String> m_selectFields;
        /// <summary>
        /// Built by the static field initializer, so the constructor runs once per application
        /// domain, and the runtime guards that initialization against concurrent first access.
        /// </summary>
        private static readonly HydroLayerRotorCsvTransferablePackageDefinitionDatabaseMap m_instance = new HydroLayerRotorCsvTransferablePackageDefinitionDatabaseMap();
        #endregion
    }


    /// <summary>
    /// Map for the pole table: ten columns keyed 0 to 9, with one Value, its Angle and its
    /// PoleNumber per row, plus severity, flags, speed and rotation direction. The identity column
    /// is spelled Timestamp here, as in the scalar and vector maps, but TimeStamp in the rotor,
    /// layer rotor and stator maps; the names are used exactly as written.
    /// </summary>
    sealed class HydroPoleCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
    {
        #region Constructors and Destructor

        HydroPoleCsvTransferablePackageDefinitionDatabaseMap()
        {
            // Keys run contiguously from 0, and the same ordering and duplicate-key rules as in
            // the layer rotor map apply, so RotationDirection is the last of the ten names
            // yielded.
            SortedList<Int32, String> fields = new SortedList<Int32, String>
                                                  {
                                                      {0, "Id"},
                                                      {1, "Revision"},
                                                      {2, "Timestamp"},
                                                      {3, "Value"},
                                                      {4, "Angle"},
                                                      {5, "PoleNumber"},
                                                      {6, "SeverityLevel"},
                                                      {7, "Flags"},
                                                      {8, "SpeedValue"},
                                                      {9, "RotationDirection"},
                                                     };

            m_selectFields = fields.Values;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Pairs these ten columns with the pole table definition, the same one registered with
        /// this map in AssemblyInitializer.
        /// </summary>
        protected override ITableDefinition TableDefinition { get { return HydroPoleDataTableDefinition.Instance; } }

        public static HydroPoleCsvTransferablePackageDefinitionDatabaseMap Instance { get { return m_instance; } }

        public override IEnumerable<String> SelectFields { get { return m_selectFields; } }
        #endregion

        #region Methods
        #endregion

        #region Fields, Constants
        private readonly IEnumerable<String> m_selectFields;
        /// <summary>
        /// Singleton created by the static initializer through the private constructor.
        /// </summary>
        private static readonly HydroPoleCsvTransferablePackageDefinitionDatabaseMap m_instance = new HydroPoleCsvTransferablePackageDefinitionDatabaseMap();
        #endregion
    }


    /// <summary>
    /// Map for the rotor table: 26 columns keyed 0 to 25. Compared with the layer rotor map, it
    /// adds MinGapValuesIndexes and PoleValuesIndexes after Severities, SynchronizationIndex and
    /// PointsCountInRawWaveform after Speed, and SynchronizationIndexOffset at key 25, after
    /// RotationDirection.
    /// </summary>
    sealed class HydroRotorCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
    {
        #region Constructors and Destructor

        HydroRotorCsvTransferablePackageDefinitionDatabaseMap()
        {
            // Because order follows the keys, inserting a column in the middle means renumbering
            // every later key. For example, SamplingMode sits at 9 here but at 7 in the layer
            // rotor map, because the two index columns take keys 7 and 8.
            SortedList<Int32, String> fields = new SortedList<Int32, String>
                                                  {
                                                      {0, "Id"},
                                                      {1, "Revision"},
                                                      {2, "TimeStamp"},
                                                      {3, "MinGapValuesSize"},
                                                      {4, "MinGapValues"},
                                                      {5, "PoleValues"},
                                                      {6, "Severities"},
                                                      {7, "MinGapValuesIndexes"},
                                                      {8, "PoleValuesIndexes"},
                                                      {9, "SamplingMode"},
                                                      {10, "Bandwidth"},
                                                      {11, "Flags"},
                                                      {12, "Speed"},
                                                      {13, "SynchronizationIndex"},
                                                      {14, "PointsCountInRawWaveform"},
                                                      {15, "MinimumGapValue"},
                                                      {16, "MinimumGapValueAngle"},
                                                      {17, "MinimumGapValuePoleNumber"},
                                                      {18, "AverageGapValue"},
                                                      {19, "RotorRoundnessValue"},
                                                      {20, "RotorEccentricityAmplitude"},
                                                      {21, "RotorEccentricityPhase"},
                                                      {22, "RotorEllipticityAmplitude"},
                                                      {23, "RotorEllipticityPhase"},
                                                      {24, "RotationDirection"},
                                                      {25, "SynchronizationIndexOffset"},
                                                     };

            m_selectFields = fields.Values;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Pairs these columns with the rotor table definition.
        /// </summary>
        protected override ITableDefinition TableDefinition { get { return HydroRotorDataTableDefinition.Instance; } }

        public static HydroRotorCsvTransferablePackageDefinitionDatabaseMap Instance { get { return m_instance; } }

        public override IEnumerable<String> SelectFields { get { return m_selectFields; } }
        #endregion

        #region Methods
        #endregion

        #region Fields, Constants
        private readonly IEnumerable<String> m_selectFields;
        private static readonly HydroRotorCsvTransferablePackageDefinitionDatabaseMap m_instance = new HydroRotorCsvTransferablePackageDefinitionDatabaseMap();
        #endregion
    }


    /// <summary>
    /// Map for the scalar table: eight columns keyed 0 to 7, with a single Value plus severity,
    /// flags, speed and rotation direction, and no angle or pole number.
    /// </summary>
    sealed class HydroScalarCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
    {
        #region Constructors and Destructor

        HydroScalarCsvTransferablePackageDefinitionDatabaseMap()
        {
            SortedList<Int32, String> fields = new SortedList<Int32, String>
                                                  {
                                                      { 0, "Id" },
                                                      { 1, "Revision" },
                                                      { 2, "Timestamp" },
                                                      { 3, "Value" },
                                                      { 4, "SeverityLevel" },
                                                      { 5, "Flags" },
                                                      { 6, "SpeedValue" },
                                                      { 7, "RotationDirection" },
                                                     };

            m_selectFields = fields.Values;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Pairs these columns with the scalar table definition.
        /// </summary>
        protected override ITableDefinition TableDefinition { get { return HydroScalarDataTableDefinition.Instance; } }

        public static HydroScalarCsvTransferablePackageDefinitionDatabaseMap Instance { get { return m_instance; } }

        public override IEnumerable<String> SelectFields { get { return m_selectFields; } }
        #endregion

        #region Methods
        #endregion

        #region Fields, Constants
        private readonly IEnumerable<String> m_selectFields;
        private static readonly HydroScalarCsvTransferablePackageDefinitionDatabaseMap m_instance = new HydroScalarCsvTransferablePackageDefinitionDatabaseMap();
        #endregion
    }


    /// <summary>
    /// Map for the stator shape waveform table: 20 columns keyed 0 to 19. Here RotationDirection is
    /// not last; it sits at key 15, and the minimum and average gap columns follow at keys 16 to
    /// 19, with MinimumGapPoleNumber before MinimumGapAngle.
    /// </summary>
    sealed class HydroStatorShapeWaveformCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
    {
        #region Constructors and Destructor

        HydroStatorShapeWaveformCsvTransferablePackageDefinitionDatabaseMap()
        {
            // The entry for key 19 spans two lines only in layout; it is still a single entry, and
            // Values yields AverageGapValue last.
            SortedList<Int32, String> fields = new SortedList<Int32, String>
                                                  {
                                                      {0, "Id"},
                                                      {1, "Revision"},
                                                      {2, "TimeStamp"},
                                                      {3, "Value"},
                                                      {4, "WaveformSize"},
                                                      {5, "ProbeNumbers"},
                                                      {6, "SamplingMode"},
                                                      {7, "Bandwidth"},
                                                      {8, "Flags"},
                                                      {9, "Speed"},
                                                      {10, "StatorRoundnessValue"},
                                                      {11, "StatorEccentricityAmplitude"},
                                                      {12, "StatorEccentricityPhase"},
                                                      {13, "StatorEllipticityAmplitude"},
                                                      {14, "StatorEllipticityPhase"},
                                                      {15, "RotationDirection"},
                                                      {16, "MinimumGapValue"},
                                                      {17, "MinimumGapPoleNumber"},
                                                      {18, "MinimumGapAngle"},
                                                      {19, "AverageGapValue"
                                                      },
                                                     };

            m_selectFields = fields.Values;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Pairs these columns with the stator shape waveform table definition.
        /// </summary>
        protected override ITableDefinition TableDefinition { get { return HydroStatorShapeWaveformDataTableDefinition.Instance; } }

        public static HydroStatorShapeWaveformCsvTransferablePackageDefinitionDatabaseMap Instance { get { return m_instance; } }

        public override IEnumerable<String> SelectFields { get { return m_selectFields; } }
        #endregion

        #region Methods
        #endregion

        #region Fields, Constants
        private readonly IEnumerable<String> m_selectFields;
        private static readonly HydroStatorShapeWaveformCsvTransferablePackageDefinitionDatabaseMap m_instance = new HydroStatorShapeWaveformCsvTransferablePackageDefinitionDatabaseMap();
        #endregion
    }


    /// <summary>
    /// Map for the vector table: nine columns keyed 0 to 8. Amplitude and Phase take keys 3 and 4
    /// where the scalar map has a single Value, so each later column sits one key higher, for
    /// example RotationDirection at 8 instead of 7.
    /// </summary>
    sealed class HydroVectorCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
    {
        #region Constructors and Destructor

        HydroVectorCsvTransferablePackageDefinitionDatabaseMap()
        {
            SortedList<Int32, String> fields = new SortedList<Int32, String>
                                                  {
                                                      { 0, "Id" },
                                                      { 1, "Revision" },
                                                      { 2, "Timestamp" },
                                                      { 3, "Amplitude" },
                                                      { 4, "Phase" },
                                                      { 5, "SeverityLevel" },
                                                      { 6, "Flags" },
                                                      { 7, "SpeedValue" },
                                                      { 8, "RotationDirection" },
                                                     };

            m_selectFields = fields.Values;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Pairs these columns with the vector table definition.
        /// </summary>
        protected override ITableDefinition TableDefinition { get { return HydroVectorDataTableDefinition.Instance; } }

        public static HydroVectorCsvTransferablePackageDefinitionDatabaseMap Instance { get { return m_instance; } }

        public override IEnumerable<String> SelectFields { get { return m_selectFields; } }
        #endregion

        #region Methods
        #endregion

        #region Fields, Constants
        private readonly IEnumerable<String> m_selectFields;
        /// <summary>
        /// Singleton created by the static initializer, as in the other five maps.
        /// </summary>
        private static readonly HydroVectorCsvTransferablePackageDefinitionDatabaseMap m_instance = new HydroVectorCsvTransferablePackageDefinitionDatabaseMap();
        #endregion
    }
}
