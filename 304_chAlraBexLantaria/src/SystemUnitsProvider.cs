/*
 * Builds the single shared provider of units, unit groups, physical quantities and plot
 * conventions, and links it to resource lookup and to a user-editable XML file of preference sets.
 * Callers reach it only through Instance, which runs CheckInstance and then returns the static
 * _instance. The private constructor registers one ResourceManager under several names and runs
 * Setup. It then hands two embedded preference sets to UnitManager and makes sure the custom file
 * exists, with the check and the write guarded by a cross-process mutex. Finally it loads the
 * user-defined sets from that file and watches it, so OnCustomFileChanged runs on later edits.
 */
using System;
using System.IO;
using System.Resources;
using System.Text;
using System.Xml;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Units;
using NLog;

namespace ch.AlraBex.Lantaria
{
    public partial class SystemUnitsProvider
    {
        // GUID should not change: Legacy CymeDor use known unit sets
        public const string METRIC_GUID = "3194EAC0-3C72-4549-9384-D783E5483143";
        /// <summary>
        /// These are public const strings, so their text is copied into every assembly that uses
        /// them when that assembly is compiled. Code built against an old value keeps it until
        /// rebuilt, which is one more reason the text must stay exactly as written.
        /// </summary>
        public const string IMPERIAL_GUID = "E62F273D-B6F0-45f1-93A2-C5A4EC67BAAB";
        /// <summary>
        /// The letter case differs across these identifiers: this one and the metric one are all
        /// upper case, while the imperial one has a lower-case letter. Any code that matches them
        /// as plain strings must use each exactly as written.
        /// </summary>
        public const string PREFERRED_GUID = "08FABEAB-7410-4CD3-98CF-16949B47F424";

        /// <summary>
        /// Holds one unit-group field per kind of quantity. Length, acceleration, pressure and
        /// speed each appear twice, once plain and once with the Enveloping prefix, so the two
        /// families have separate fields and can be set up independently.
        /// </summary>
        private UnitsGroup _unitsGroupAcceleration;
        private UnitsGroup _unitsGroupEnvelopingAcceleration;
        private UnitsGroup _unitsGroupEnvelopingPressure;
        private UnitsGroup _unitsGroupAcidity;
        private UnitsGroup _unitsGroupAngle;
        private UnitsGroup _unitsGroupAngularAcceleration;
        private UnitsGroup _unitsGroupAngularVelocity;
        private UnitsGroup _unitsGroupArea;
        private UnitsGroup _unitsGroupAttenuation;
        private UnitsGroup _unitsGroupCapacitance;
        private UnitsGroup _unitsGroupConductivity;
        private UnitsGroup _unitsGroupCurrent;
        private UnitsGroup _unitsGroupDensity;
        private UnitsGroup _unitsGroupElectricCharge;
        private UnitsGroup _unitsGroupElectricChargeTime;
        private UnitsGroup _unitsGroupEnergy;
        private UnitsGroup _unitsGroupFilterSlope;
        private UnitsGroup _unitsGroupForce;
        private UnitsGroup _unitsGroupFrequency;
        private UnitsGroup _unitsGroupHeatRate;
        private UnitsGroup _unitsGroupHeatValueByMass;
        private UnitsGroup _unitsGroupHeatValueByVolume;
        private UnitsGroup _unitsGroupLength;
        private UnitsGroup _unitsGroupEnvelopingLength;
        private UnitsGroup _unitsGroupLoadGradient;
        private UnitsGroup _unitsGroupMagneticFlux;
        private UnitsGroup _unitsGroupMagneticFluxVariation;
        private UnitsGroup _unitsGroupMass;
        private UnitsGroup _unitsGroupMassFlowRate;
        private UnitsGroup _unitsGroupMolarMass;
        private UnitsGroup _unitsGroupMoleFraction;
        private UnitsGroup _unitsGroupNone;
        private UnitsGroup _unitsGroupPole;
        private UnitsGroup _unitsGroupPower;
        private UnitsGroup _unitsGroupPowerFactor;
        private UnitsGroup _unitsGroupPressure;
        private UnitsGroup _unitsGroupRatio;
        private UnitsGroup _unitsGroupSpeed;
        private UnitsGroup _unitsGroupEnvelopingSpeed;
        private UnitsGroup _unitsGroupTemperature;
        private UnitsGroup _unitsGroupTime;
        private UnitsGroup _unitsGroupTorque;
        private UnitsGroup _unitsGroupTrackedFrequency;
        private UnitsGroup _unitsGroupTrackedTime;
        private UnitsGroup _unitsGroupVoltage;
        private UnitsGroup _unitsGroupVolume;
        private UnitsGroup _unitsGroupVolumeConcentration;
        private UnitsGroup _unitsGroupVolumetricFlowRate;
        private UnitsGroup _unitsGroupHeatCapacity;
        private UnitsGroup _unitsGroupFuelConsumption;
        private UnitsGroup _unitsGroupGradientRatio;
        private UnitsGroup _unitsGroupStrain;
        private UnitsGroup _unitsGroupSurfaceTension;
        /// <summary>
        /// Holds one field per concrete unit. The Enveloping entries repeat the plain length,
        /// acceleration, pressure and speed units name for name, so adding a unit to one of those
        /// families usually means adding its counterpart too.
        /// </summary>
        private Unit _unitNoUnit;
        private Unit _unitNumberSign;
        private Unit _unitMeter;
        private Unit _unitKilometer;
        private Unit _unitHectometer;
        private Unit _unitCentimeter;
        private Unit _unitMillimeter;
        private Unit _unitMicrometer;
        private Unit _unitMile;
        private Unit _unitYard;
        private Unit _unitFoot;
        private Unit _unitInch;
        private Unit _unitThousandthOfAnInch;
        private Unit _unitNanometer;
        private Unit _unitMils;
        private Unit _unitEnvelopingMeter;
        private Unit _unitEnvelopingKilometer;
        private Unit _unitEnvelopingHectometer;
        private Unit _unitEnvelopingCentimeter;
        private Unit _unitEnvelopingMillimeter;
        private Unit _unitEnvelopingMicrometer;
        private Unit _unitEnvelopingMile;
        private Unit _unitEnvelopingYard;
        private Unit _unitEnvelopingFoot;
        private Unit _unitEnvelopingInch;
        private Unit _unitEnvelopingThousandthOfAnInch;
        private Unit _unitEnvelopingNanometer;
        private Unit _unitEnvelopingMils;
        private Unit _unitKilogram;
        private Unit _unitGram;
        private Unit _unitMicrogram;
        private Unit _unitMilligram;
        private Unit _unitMetricTonne;
        private Unit _unitOunce;
        private Unit _unitPound;
        private Unit _unitSecond;
        private Unit _unitMinute;
        private Unit _unitHour;
        private Unit _unitDay;
        private Unit _unitMillisecond;
        private Unit _unitMicrosecond;
        private Unit _unitNanosecond;
        private Unit _unitTrackedTimeRevolution;
        private Unit _unitTrackedTimeRevolutionDash;
        private Unit _unitTrackedTimeRevolutionSharp;
        private Unit _unitTrackedTimeRevolutionDegree;
        private Unit _unitKiloampere;
        private Unit _unitAmpere;
        private Unit _unitMilliampere;
        private Unit _unitMicroampere;
        private Unit _unitKelvin;
        private Unit _unitCelsius;
        private Unit _unitFahrenheit;
        private Unit _unitRankine;
        private Unit _unitRadian;
        private Unit _unitRevolution;
        private Unit _unitDegree;
        private Unit _unitPole;
        private Unit _unitHertz;
        private Unit _unitKilohertz;
        private Unit _unitMegahertz;
        private Unit _unitGigahertz;
        private Unit _unitCyclePerMinuteFrequency;
        private Unit _unitMilliHertz;
        private Unit _unitOrders;
        private Unit _unitOrdersDash;
        private Unit _unitNewton;
        private Unit _unitKiloNewton;
        private Unit _unitKilogramForce;
        private Unit _unitTonneForce;
        private Unit _unitPoundForce;
        private Unit _unitPoundal;
        private Unit _unitJoule;
        private Unit _unitKiloJoule;
        private Unit _unitMegaJoule;
        private Unit _unitGigaJoule;
        private Unit _unitKilowattHour;
        private Unit _unitMegawattHour;
        private Unit _unitWatt;
        private Unit _unitKilowatt;
        private Unit _unitMegawatt;
        private Unit _unitGigawatt;
        private Unit _unitVoltAmpere;
        private Unit _unitKiloVoltAmpere;
        private Unit _unitMegaVoltAmpere;
        private Unit _unitGigaVoltAmpere;
        private Unit _unitVoltAmpereReactive;
        private Unit _unitKiloVoltAmpereReactive;
        private Unit _unitMegaVoltAmpereReactive;
        private Unit _unitGigaJoulePerHour;
        private Unit _unitCoulomb;
        private Unit _unitPicoCoulomb;
        private Unit _unitPicoCoulombSecond;
        private Unit _unitVolt;
        private Unit _unitMillivolt;
        private Unit _unitMicrovolt;
        private Unit _unitKilovolt;
        private Unit _unitMegavolt;
        private Unit _unitMeterPerSecondSquared;
        private Unit _unitCentimeterPerSecondSquared;
        private Unit _unitMillimeterPerSecondSquared;
        private Unit _unitFreeFall;
        private Unit _unitFootPerSecondSquared;
        private Unit _unitInchPerSecondSquared;
        private Unit _unitEnvelopingMeterPerSecondSquared;
        private Unit _unitEnvelopingCentimeterPerSecondSquared;
        private Unit _unitEnvelopingMillimeterPerSecondSquared;
        private Unit _unitEnvelopingFreeFall;
        private Unit _unitEnvelopingFootPerSecondSquared;
        private Unit _unitEnvelopingInchPerSecondSquared;
        private Unit _unitMeterSquared;
        private Unit _unitKilometerSquared;
        private Unit _unitCentimeterSquared;
        private Unit _unitMillimeterSquared;
        private Unit _unitInchSquared;
        private Unit _unitCubicMeter;
        private Unit _unitCubicCentimeter;
        private Unit _unitCubicMillimeter;
        private Unit _unitLiter;
        private Unit _unitMilliliter;
        private Unit _unitCubicInch;
        private Unit _unitCubicFoot;
        private Unit _unitNormalCubicMeter;
        private Unit _unitMeterPerSecond;
        private Unit _unitMillimeterPerSecond;
        private Unit _unitInchPerSecond;
        private Unit _unitFootPerSecond;
        private Unit _unitEnvelopingMeterPerSecond;
        private Unit _unitEnvelopingMillimeterPerSecond;
        private Unit _unitEnvelopingInchPerSecond;
        private Unit _unitEnvelopingFootPerSecond;
        private Unit _unitPascal;
        private Unit _unitKiloPascal;
        private Unit _unitMegaPascal;
        private Unit _unitPsi;
        private Unit _unitBar;
        private Unit _unitMillibar;
        private Unit _unitMillibarAbsolute;
        private Unit _unitMillibarGauge;
        private Unit _unitMillimeterOfMercury;
        private Unit _unitCentimeterOfMercury;
        private Unit _unitMillimeterOfWater;
        private Unit _unitCentimeterOfWater;
        private Unit _unitHectoPascal;
        private Unit _unitBarAbsolute;
        private Unit _unitBarGauge;
        private Unit _unitInchOfMercury;
        private Unit _unitInchOfWater;
        private Unit _unitNewtonPerMeterSquared;
        private Unit _unitNewtonPerMillimeterSquared;
        private Unit _unitTorr;
        private Unit _unitEnvelopingPascal;
        private Unit _unitEnvelopingKiloPascal;
        private Unit _unitEnvelopingMegaPascal;
        private Unit _unitEnvelopingPsi;
        private Unit _unitEnvelopingBar;
        private Unit _unitEnvelopingMillibar;
        private Unit _unitEnvelopingMillibarAbsolute;
        private Unit _unitEnvelopingMillibarGauge;
        private Unit _unitEnvelopingMillimeterOfMercury;
        private Unit _unitEnvelopingCentimeterOfMercury;
        private Unit _unitEnvelopingMillimeterOfWater;
        private Unit _unitEnvelopingCentimeterOfWater;
        private Unit _unitEnvelopingHectoPascal;
        private Unit _unitEnvelopingBarAbsolute;
        private Unit _unitEnvelopingBarGauge;
        private Unit _unitEnvelopingInchOfMercury;
        private Unit _unitEnvelopingInchOfWater;
        private Unit _unitEnvelopingNewtonPerMeterSquared;
        private Unit _unitEnvelopingNewtonPerMillimeterSquared;
        private Unit _unitEnvelopingTorr;
        private Unit _unitRadianPerSecond;
        private Unit _unitRevolutionPerMinute;
        private Unit _unitCyclePerMinute;
        private Unit _unitRevolutionPerSecond;
        private Unit _unitCyclePerSecond;
        private Unit _unitRotationalHertz;
        private Unit _unitRotationalKiloHertz;
        private Unit _unitDegreePerSecond;
        private Unit _unitDegreePerSecondSquared;
        private Unit _unitRadianPerSecondSquared;
        private Unit _unitNewtonMeter;
        private Unit _unitKiloNewtonMeter;
        private Unit _unitPoundFoot;
        private Unit _unitFarad;
        private Unit _unitPicoFarad;
        private Unit _unitRatioNone;
        private Unit _unitPercent;
        private Unit _unitPartsPerBillion;
        private Unit _unitPercentagePerMinute;
        private Unit _unitDecibelPerOctave;
        private Unit _unitDecibelPerDecade;
        private Unit _unitCubicMeterPerSecond;
        private Unit _unitStandardCubicMeterPerHour;
        private Unit _unitKiloStandardCubicMeterPerHour;
        private Unit _unitNormalCubicMeterPerHour;
        private Unit _unitKiloNormalCubicMeterPerHour;
        private Unit _unitNormalCubicMeterPerDay;
        private Unit _unitCubicFeetPerSecond;
        private Unit _unitGallonUsPerSecond;
        private Unit _unitGallonUKPerSecond;
        private Unit _unitLiterPerSecond;
        private Unit _unitLiterPerMinute;
        private Unit _unitLiterPerHour;
        private Unit _unitCubicMeterPerHour;
        private Unit _unitKilogramPerSecond;
        private Unit _unitKiloPoundPerHour;
        private Unit _unitMetricTonPerHour;
        private Unit _unitGramPerSecond;
        private Unit _unitKilogramPerHour;
        private Unit _unitUSTonPerHour;
        private Unit _unitUKTonPerHour;
        private Unit _unitGramPer10KHours;
        private Unit _unitKilogramPer10KHours;
        private Unit _unitDecibel;
        private Unit _unitTesla;
        private Unit _unitGauss;
        private Unit _unitTeslaPerSecond;
        private Unit _unitMicroSiemenPerMeter;
        private Unit _unitMicroSiemenPerCentimeter;
        private Unit _unitKilogramPerCubicMeter;
        private Unit _unitKilogramPerNormalCubicMeter;
        private Unit _unitKilogramPerStandardCubicMeter;
        private Unit _unitKilogramPerCubicCentimeter;
        private Unit _unitMilligramPerCubicMeter;
        private Unit _unitMilligramPerNormalCubicMeter;
        private Unit _unitMilligramPerStandardCubicMeter;
        private Unit _unitGramPerLiter;
        private Unit _unitKiloJoulePerKilowattHour;
        private Unit _unitKiloJoulePerMegawattHour;
        private Unit _unitKiloCaloriePerKilowattHour;
        private Unit _unitKiloCaloriePerMegawattHour;
        private Unit _unitBritishThermalUnitPerKilowattHour;
        private Unit _unitBritishThermalUnitPerMegawattHour;
        private Unit _unitKiloJoulePerCubicMeter;
        private Unit _unitKiloJoulePerNormalCubicMeter;
        private Unit _unitKiloJoulePerStandardCubicMeter;
        private Unit _unitMegaJoulePerCubicMeter;
        private Unit _unitMegaJoulePerNormalCubicMeter;
        private Unit _unitMegaJoulePerStandardCubicMeter;
        private Unit _unitKiloCaloriesPerNormalCubicMeter;
        private Unit _unitKiloJoulePerKilogram;
        private Unit _unitMegaJoulePerKilogram;
        private Unit _unitKiloCarloriePerKilogram;
        private Unit _unitJoulePerKilogram;
        private Unit _unitJoulePerKilogramKelvin;
        private Unit _unitStandardCubicMeterPerKilowattHour;
        private Unit _unitMegawattPerMinute;
        private Unit _unitGramPerMole;
        private Unit _unitKilogramPerKiloMole;
        private Unit _unitKilogramPerMole;
        private Unit _unitMolePerMole;
        private Unit _unitMolePercent;
        private Unit _unitCosinePhi;
        private Unit _unitCubicMeterPerCubicMeter;
        private Unit _unitVolumePercentage;
        private Unit _unitPartsPerMillion;
        private Unit _unitVolumePerVolumePercentage;
        private Unit _unitPH;
        private Unit _unitStrain;
        private Unit _unitMicrostrain;
        private Unit _unitNewtonPerMeter;
        private Unit _unitKiloNewtonPerMeter;
        private Unit _unitMegaNewtonPerMeter;
        private Unit _unitPoundPerInch;

        /// <summary>
        /// Holds one field per named physical quantity. There are more of these than unit groups,
        /// and many have no group field with a matching name (for example Airgap, Gap, Position and
        /// Weight).
        /// </summary>
        private PhysicalQuantity _physicalQuantityAcceleration;
        private PhysicalQuantity _physicalQuantityAcidity;
        private PhysicalQuantity _physicalQuantityActivePower;
        private PhysicalQuantity _physicalQuantityAirgap;
        private PhysicalQuantity _physicalQuantityAngle;
        private PhysicalQuantity _physicalQuantityAngularAcceleration;
        private PhysicalQuantity _physicalQuantityAngularDisplacement;
        private PhysicalQuantity _physicalQuantityAngularVelocity;
        private PhysicalQuantity _physicalQuantityApparentPower;
        private PhysicalQuantity _physicalQuantityAttenuation;
        private PhysicalQuantity _physicalQuantityCapacitance;
        private PhysicalQuantity _physicalQuantityConductivity;
        private PhysicalQuantity _physicalQuantityCurrent;
        private PhysicalQuantity _physicalQuantityDensity;
        private PhysicalQuantity _physicalQuantityDisplacement;
        private PhysicalQuantity _physicalQuantityEnvelopingDisplacement;
        private PhysicalQuantity _physicalQuantityDistance;
        private PhysicalQuantity _physicalQuantityDynamicPressure;
        private PhysicalQuantity _physicalQuantityEnvelopingDynamicPressure;
        private PhysicalQuantity _physicalQuantityEfficiency;
        private PhysicalQuantity _physicalQuantityElapsedTime;
        private PhysicalQuantity _physicalQuantityEnergy;
        private PhysicalQuantity _physicalQuantityEnvelopingAcceleration;
        private PhysicalQuantity _physicalQuantityExpansion;
        private PhysicalQuantity _physicalQuantityFilterSlope;
        private PhysicalQuantity _physicalQuantityForce;
        private PhysicalQuantity _physicalQuantityFrequency;
        private PhysicalQuantity _physicalQuantityFuelConsumption;
        private PhysicalQuantity _physicalQuantityGap;
        private PhysicalQuantity _physicalQuantityGapCurrent;
        private PhysicalQuantity _physicalQuantityGapVoltage;
        private PhysicalQuantity _physicalQuantityGeneric;
        private PhysicalQuantity _physicalQuantityGradientRatio;
        private PhysicalQuantity _physicalQuantityHead;
        private PhysicalQuantity _physicalQuantityHeatRate;
        private PhysicalQuantity _physicalQuantityHeatOfCombustion;
        private PhysicalQuantity _physicalQuantityHeatValueByMass;
        private PhysicalQuantity _physicalQuantityHeatValueByVolume;
        private PhysicalQuantity _physicalQuantityHigherCalorificValue;
        private PhysicalQuantity _physicalQuantityLevel;
        private PhysicalQuantity _physicalQuantityLoadGradient;
        private PhysicalQuantity _physicalQuantityLowerCalorificValue;
        private PhysicalQuantity _physicalQuantityMagneticFlux;
        private PhysicalQuantity _physicalQuantityMagneticFluxVariation;
        private PhysicalQuantity _physicalQuantityMass;
        private PhysicalQuantity _physicalQuantityWeight;
        private PhysicalQuantity _physicalQuantityMassConcentration;
        private PhysicalQuantity _physicalQuantityMassFlowRate;
        private PhysicalQuantity _physicalQuantityMassLossRate;
        private PhysicalQuantity _physicalQuantityMolarMass;
        private PhysicalQuantity _physicalQuantityMoleFraction;
        private PhysicalQuantity _physicalQuantityPhase;
        private PhysicalQuantity _physicalQuantityPole;
        private PhysicalQuantity _physicalQuantityPosition;
        private PhysicalQuantity _physicalQuantityPower;
        private PhysicalQuantity _physicalQuantityPowerFactor;
        private PhysicalQuantity _physicalQuantityPressure;
        private PhysicalQuantity _physicalQuantityRatio;
        private PhysicalQuantity _physicalQuantityReactivePower;
        private PhysicalQuantity _physicalQuantityRelativeHumidity;
        private PhysicalQuantity _physicalQuantityRotationSpeed;
        private PhysicalQuantity _physicalQuantitySpeed;
        private PhysicalQuantity _physicalQuantityEnvelopingSpeed;
        private PhysicalQuantity _physicalQuantityState;
        private PhysicalQuantity _physicalQuantityStaticPressure;
        private PhysicalQuantity _physicalQuantityStiffness;
        private PhysicalQuantity _physicalQuantityStrain;
        private PhysicalQuantity _physicalQuantityStress;
        private PhysicalQuantity _physicalQuantitySurface;
        private PhysicalQuantity _physicalQuantityTemperature;
        private PhysicalQuantity _physicalQuantityTemperatureDifference;
        private PhysicalQuantity _physicalQuantityTime;
        private PhysicalQuantity _physicalQuantityTorque;
        private PhysicalQuantity _physicalQuantityTrackedFrequency;
        private PhysicalQuantity _physicalQuantityTrackedTime;
        private PhysicalQuantity _physicalQuantityTurbidity;
        private PhysicalQuantity _physicalQuantityVacuum;
        private PhysicalQuantity _physicalQuantityVelocity;
        private PhysicalQuantity _physicalQuantityVoltage;
        private PhysicalQuantity _physicalQuantityVolume;
        private PhysicalQuantity _physicalQuantityVolumeConcentration;
        private PhysicalQuantity _physicalQuantityVolumetricFlowRate;
        private PhysicalQuantity _physicalQuantityWeightRatio;

        /// <summary>
        /// Holds four angle conventions and two plot layout conventions, kept next to the unit data
        /// and separate from it.
        /// </summary>
        private AngleConvention _angleConventionMathematical;
        private AngleConvention _angleConventionAmerican;
        private AngleConvention _angleConventionEuropean;
        private AngleConvention _angleConventionPolarWaveform;
        private PlotLayoutConvention _plotLayoutConventionAmerican;
        private PlotLayoutConvention _plotLayoutConventionEuropean;

        #region === Singleton implementation ===

        /// <summary>
        /// This is an instance field created with the instance. nameof keeps the logger name in
        /// step if the class is renamed.
        /// </summary>
        private readonly Logger _logger = LoggerProvider.GetLogger(nameof(SystemUnitsProvider));
        /// <summary>
        /// Assigned once, at the very end of the constructor. Holding the watcher in a field keeps
        /// it reachable for as long as the instance lives, so its Changed events keep arriving.
        /// </summary>
        private readonly FileSystemWatcher _customFileWatcher;
        /// <summary>
        /// Marked volatile so a thread reading the reference sees the value another thread wrote,
        /// not a stale null kept in a register or cache.
        /// </summary>
        private static volatile SystemUnitsProvider? _instance;

        /// <summary>
        /// This is the only public way to get the provider, because the constructor is private.
        /// </summary>
        public static SystemUnitsProvider Instance
        {
            get
            {
                // CheckInstance is called on every read, before the field is returned. The
                // null-forgiving operator only quiets the compiler; no null check happens at run
                // time, so the returned value depends on what CheckInstance leaves in _instance.
                CheckInstance();
                return _instance!;
            }
        }

        /// <summary>
        /// Private, so only code inside this class can construct it. Everything below runs once per
        /// construction, in this order, and the order matters for the file handling at the end.
        /// </summary>
        private SystemUnitsProvider()
        {
            // The ResourceManager built from a Type looks up resources whose base name is that
            // type's full name, in the type's assembly. This single manager is then shared by
            // every registration below.
            var resourceManager = new ResourceManager(typeof(SystemUnitsProvider));
            // Each name is a key callers may use to ask LantariaResourceHelper for this resource set.
            // Removing one breaks lookups that still use it.
            LantariaResourceHelper.RegisterResourceProvider("LantariaCommonResourcesAPI", resourceManager);
            LantariaResourceHelper.RegisterResourceProvider("GenericParsers.Services.UnitsProvider", resourceManager);
            LantariaResourceHelper.RegisterResourceProvider("ch.AlraBex.CommonResources.SystemUnitsProvider", resourceManager);
            LantariaResourceHelper.RegisterResourceProvider("ch.AlraBex.Resources.LantariaCommon", resourceManager);
            LantariaResourceHelper.RegisterResourceProvider("ch.AlraBex.Resources.LantariaSystem", resourceManager);
            LantariaResourceHelper.RegisterResourceProvider("ch.AlraBex.Lantaria.Services.SystemUnitsProvider", resourceManager);

            // Runs only after all resource registrations are done, so any lookup it makes through
            // LantariaResourceHelper can already find this manager.
            Setup();

            // Both embedded sets are loaded before either is handed to UnitManager. If loading the
            // second one throws, UnitManager has not yet received the first.
            var preferredUnitsPreferencesSet = LoadEmbeddedResource("ch.AlraBex.Lantaria.PreferredUnits.xml");
            var metricUnitsPreferencesSet = LoadEmbeddedResource("ch.AlraBex.Lantaria.MetricUnits.xml");
            // The preferred set is added before the metric set; keep this order if
            // AddPreferencesSet's results depend on which set arrives first.
            UnitManager.AddPreferencesSet(preferredUnitsPreferencesSet);
            UnitManager.AddPreferencesSet(metricUnitsPreferencesSet);

            // The same path is used three times: to decide whether to create the file, to load
            // user sets from it, and for the watcher's directory and filter.
            string fileName = _customFileName;
            // A named global mutex lets other processes doing the same check-and-create wait for
            // this one, so two of them cannot both find the file missing and write it at once. The
            // lock covers only the check and the write; loading happens after the using block
            // ends.
            using (var mutex = GlobalMutex.GetGlobalMutex("SelneBex.Lantaria.Xml", 31, 2000, 6000)) 
            {
                // A missing file and an empty file are handled the same way. A file that already
                // has content is never touched here, so user edits survive a restart.
                if (!File.Exists(fileName) || FileEx.IsFileEmpty(fileName))
                {
                    // Path.GetDirectoryName returns null for a root path or a null input. In that
                    // case nothing is created or written, and construction moves straight on to
                    // loading.
                    string? directoryName = Path.GetDirectoryName(fileName);
                    if (directoryName is not null)
                    {
                        try
                        {
                            // Directory.CreateDirectory also creates any missing parent folders,
                            // so a deep custom path works on first run.
                            if (!Directory.Exists(directoryName))
                            {
                                Directory.CreateDirectory(directoryName);
                            }

                            // The using block closes the file and flushes it before
                            // LoadUserDefinedPreferencesSets opens it further down.
                            using (var writer = new XmlTextWriter(fileName, Encoding.UTF8))
                            {
                                // Indentation only affects nested content. With a single empty
                                // element the file ends up as just "<UnitsPreferencesSets2 />",
                                // with no XML declaration, because WriteStartDocument is never
                                // called.
                                writer.Indentation = 3;
                                writer.Formatting = Formatting.Indented;

                                // An empty root element gives the later load a well-formed
                                // document containing no sets, instead of a missing or zero-length
                                // file.
                                writer.WriteStartElement("UnitsPreferencesSets2");
                                writer.WriteEndElement();
                            }
                        }
                        catch (Exception ex) 
                        {
                            // The exception is logged and swallowed, and construction goes on. If
                            // the directory could not be made, the FileSystemWatcher built below
                            // still needs it, because that constructor rejects a directory that
                            // does not exist.
                            _logger.Error(ex, "Ups: Exception to Create new UnitsPreferencesSets");
                        }
                    }
                }
            }
            // Runs after the mutex is released and after any empty file has been written, so it
            // sees either the user's file or the fresh empty root.
            LoadUserDefinedPreferencesSets();

            // The filter is the exact file name, so only this file's events are raised. The path
            // must include a directory part, since the watcher needs a directory and the
            // null-forgiving operator does not supply one.
            _customFileWatcher = new FileSystemWatcher(Path.GetDirectoryName(fileName)!, Path.GetFileName(fileName));
            // The handler is attached before raising is enabled, so no change after the next line
            // is missed. FileSystemWatcher raises Changed on thread-pool threads, so
            // OnCustomFileChanged can run at the same time as other calls on this instance.
            _customFileWatcher.Changed += OnCustomFileChanged;
            // Watching starts only here, so writes made earlier in this constructor, including the
            // empty-file creation, do not raise Changed.
            _customFileWatcher.EnableRaisingEvents = true;
        }
        #endregion //Singleton
    }
}
