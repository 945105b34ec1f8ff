/*
 * Gives static access to the unit groups and units held by one shared SystemUnitsProvider, and
 * loads and saves user-defined physical quantity preference sets kept in an XML file under the
 * user application data folder. The static constructors of the two nested classes call Initialize,
 * which creates the shared instance under a double-checked lock before any accessor body runs.
 * Loading takes a named global mutex, migrates old Vibration entries to Strain in place, parses
 * either a multi-set or a single-set file and hands the result to UnitManager. Saving switches off
 * the file watcher, writes every set that is not system-defined and switches the watcher back on.
 * A file-change callback reloads the sets and then the preference settings.
 */
using System;

using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Units;

using NLog;

namespace ch.AlraBex.Lantaria
{
    public partial class SystemUnitsProvider
    {
        /// <summary>
        /// Read-only facade over the unit groups of the shared provider; each property forwards to
        /// a field of Instance, so callers never touch the provider object directly.
        /// </summary>
        public static class UnitsGroups
        {
            /// <summary>
            /// Every accessor here reads the instance field on each call rather than caching it, so
            /// it returns whatever the shared provider holds at that moment.
            /// </summary>
            public static UnitsGroup None { get { return Instance._unitsGroupNone; } }

            public static UnitsGroup Length { get { return Instance._unitsGroupLength; } }

            public static UnitsGroup EnvelopingLength { get { return Instance._unitsGroupEnvelopingLength; } }

            public static UnitsGroup Mass { get { return Instance._unitsGroupMass; } }

            public static UnitsGroup Time { get { return Instance._unitsGroupTime; } }

            public static UnitsGroup TrackedTime { get { return Instance._unitsGroupTrackedTime; } }

            public static UnitsGroup Current { get { return Instance._unitsGroupCurrent; } }

            public static UnitsGroup Temperature { get { return Instance._unitsGroupTemperature; } }

            public static UnitsGroup Angle { get { return Instance._unitsGroupAngle; } }

            public static UnitsGroup Pole { get { return Instance._unitsGroupPole; } }

            public static UnitsGroup Frequency { get { return Instance._unitsGroupFrequency; } }

            public static UnitsGroup TrackedFrequency { get { return Instance._unitsGroupTrackedFrequency; } }

            public static UnitsGroup Force { get { return Instance._unitsGroupForce; } }

            public static UnitsGroup Energy { get { return Instance._unitsGroupEnergy; } }

            public static UnitsGroup Power { get { return Instance._unitsGroupPower; } }

            public static UnitsGroup ElectricCharge { get { return Instance._unitsGroupElectricCharge; } }

            public static UnitsGroup ElectricChargeTime { get { return Instance._unitsGroupElectricChargeTime; } }

            public static UnitsGroup Voltage { get { return Instance._unitsGroupVoltage; } }

            public static UnitsGroup Acceleration { get { return Instance._unitsGroupAcceleration; } }

            public static UnitsGroup EnvelopingAcceleration { get { return Instance._unitsGroupEnvelopingAcceleration; } }

            public static UnitsGroup Area { get { return Instance._unitsGroupArea; } }

            public static UnitsGroup Volume { get { return Instance._unitsGroupVolume; } }

            public static UnitsGroup Speed { get { return Instance._unitsGroupSpeed; } }

            public static UnitsGroup EnvelopingSpeed { get { return Instance._unitsGroupEnvelopingSpeed; } }

            public static UnitsGroup Pressure { get { return Instance._unitsGroupPressure; } }

            public static UnitsGroup AngularVelocity { get { return Instance._unitsGroupAngularVelocity; } }

            public static UnitsGroup Torque { get { return Instance._unitsGroupTorque; } }

            public static UnitsGroup Ratio { get { return Instance._unitsGroupRatio; } }

            public static UnitsGroup Capacitance { get { return Instance._unitsGroupCapacitance; } }

            public static UnitsGroup FilterSlope { get { return Instance._unitsGroupFilterSlope; } }

            public static UnitsGroup Attenuation { get { return Instance._unitsGroupAttenuation; } }

            public static UnitsGroup VolumetricFlowRate { get { return Instance._unitsGroupVolumetricFlowRate; } }

            public static UnitsGroup MassFlowRate { get { return Instance._unitsGroupMassFlowRate; } }

            public static UnitsGroup MagneticFlux { get { return Instance._unitsGroupMagneticFlux; } }

            public static UnitsGroup MagneticFluxVariation { get { return Instance._unitsGroupMagneticFluxVariation; } }

            public static UnitsGroup AngularAcceleration { get { return Instance._unitsGroupAngularAcceleration; } }

            public static UnitsGroup Conductivity { get { return Instance._unitsGroupConductivity; } }

            public static UnitsGroup Density { get { return Instance._unitsGroupDensity; } }

            public static UnitsGroup HeatRate { get { return Instance._unitsGroupHeatRate; } }

            public static UnitsGroup HeatValueByVolume { get { return Instance._unitsGroupHeatValueByVolume; } }

            public static UnitsGroup HeatValueByMass { get { return Instance._unitsGroupHeatValueByMass; } }

            public static UnitsGroup LoadGradient { get { return Instance._unitsGroupLoadGradient; } }

            public static UnitsGroup MolarMass { get { return Instance._unitsGroupMolarMass; } }

            public static UnitsGroup MoleFraction { get { return Instance._unitsGroupMoleFraction; } }

            public static UnitsGroup PowerFactor { get { return Instance._unitsGroupPowerFactor; } }

            public static UnitsGroup VolumeConcentration { get { return Instance._unitsGroupVolumeConcentration; } }

            public static UnitsGroup Acidity { get { return Instance._unitsGroupAcidity; } }

            public static UnitsGroup HeatCapacity { get { return Instance._unitsGroupHeatCapacity; } }

            public static UnitsGroup FuelConsumption { get { return Instance._unitsGroupFuelConsumption; } }

            public static UnitsGroup GradientRatio { get { return Instance._unitsGroupGradientRatio; } }

            public static UnitsGroup Strain { get { return Instance._unitsGroupStrain; } }

            public static UnitsGroup SurfaceTension { get { return Instance._unitsGroupSurfaceTension; } }

            /// <summary>
            /// A static constructor runs once, before the first access to any member of this class,
            /// so Initialize has created the shared provider before any accessor above reads
            /// Instance.
            /// </summary>
            static UnitsGroups()
            {
                Initialize();
            }
        }

        public static partial class Units
        {
            /// <summary>
            /// Unlike the properties below, this is a plain field filled once in the static
            /// constructor, so it keeps the value captured at type initialization and does not
            /// follow later changes to the instance field.
            /// </summary>
            public static Unit StandardCubicMeterPerKilowattHour;

            /// <summary>
            /// Same pattern as UnitsGroups: every property returns the matching field of the shared
            /// provider, read afresh on each call.
            /// </summary>
            public static Unit NoUnit { get { return Instance._unitNoUnit; } }

            public static Unit NumberSign { get { return Instance._unitNumberSign; } }

            public static Unit Meter { get { return Instance._unitMeter; } }

            public static Unit Kilometer { get { return Instance._unitKilometer; } }

            public static Unit Hectometer { get { return Instance._unitHectometer; } }

            public static Unit Centimeter { get { return Instance._unitCentimeter; } }

            public static Unit Millimeter { get { return Instance._unitMillimeter; } }

            public static Unit Micrometer { get { return Instance._unitMicrometer; } }

            public static Unit Mile { get { return Instance._unitMile; } }

            public static Unit Yard { get { return Instance._unitYard; } }

            public static Unit Foot { get { return Instance._unitFoot; } }

            public static Unit Inch { get { return Instance._unitInch; } }

            public static Unit ThousandthOfAnInch { get { return Instance._unitThousandthOfAnInch; } }

            public static Unit Nanometer { get { return Instance._unitNanometer; } }

            public static Unit Mils { get { return Instance._unitMils; } }

            public static Unit EnvelopingMeter { get { return Instance._unitEnvelopingMeter; } }

            public static Unit EnvelopingKilometer { get { return Instance._unitEnvelopingKilometer; } }

            public static Unit EnvelopingHectometer { get { return Instance._unitEnvelopingHectometer; } }

            public static Unit EnvelopingCentimeter { get { return Instance._unitEnvelopingCentimeter; } }

            public static Unit EnvelopingMillimeter { get { return Instance._unitEnvelopingMillimeter; } }

            public static Unit EnvelopingMicrometer { get { return Instance._unitEnvelopingMicrometer; } }

            public static Unit EnvelopingMile { get { return Instance._unitEnvelopingMile; } }

            public static Unit EnvelopingYard { get { return Instance._unitEnvelopingYard; } }

            public static Unit EnvelopingFoot { get { return Instance._unitEnvelopingFoot; } }

            public static Unit EnvelopingInch { get { return Instance._unitEnvelopingInch; } }

            public static Unit EnvelopingThousandthOfAnInch { get { return Instance._unitEnvelopingThousandthOfAnInch; } }

            public static Unit EnvelopingNanometer { get { return Instance._unitEnvelopingNanometer; } }

            public static Unit EnvelopingMils { get { return Instance._unitEnvelopingMils; } }

            public static Unit Kilogram { get { return Instance._unitKilogram; } }

            public static Unit Gram { get { return Instance._unitGram; } }

            public static Unit Microgram { get { return Instance._unitMicrogram; } }

            public static Unit Milligram { get { return Instance._unitMilligram; } }

            public static Unit MetricTonne { get { return Instance._unitMetricTonne; } }

            public static Unit Ounce { get { return Instance._unitOunce; } }

            public static Unit Pound { get { return Instance._unitPound; } }

            public static Unit Second { get { return Instance._unitSecond; } }

            public static Unit Minute { get { return Instance._unitMinute; } }

            public static Unit Hour { get { return Instance._unitHour; } }

            public static Unit Day { get { return Instance._unitDay; } }

            public static Unit Millisecond { get { return Instance._unitMillisecond; } }

            public static Unit Microsecond { get { return Instance._unitMicrosecond; } }

            public static Unit Nanosecond { get { return Instance._unitNanosecond; } }

            public static Unit TrackedTimeRevolution { get { return Instance._unitTrackedTimeRevolution; } }

            public static Unit TrackedTimeRevolutionDash { get { return Instance._unitTrackedTimeRevolutionDash; } }

            public static Unit TrackedTimeRevolutionSharp { get { return Instance._unitTrackedTimeRevolutionSharp; } }

            public static Unit TrackedTimeRevolutionDegree { get { return Instance._unitTrackedTimeRevolutionDegree; } }

            public static Unit Kiloampere { get { return Instance._unitKiloampere; } }

            public static Unit Ampere { get { return Instance._unitAmpere; } }

            public static Unit Milliampere { get { return Instance._unitMilliampere; } }

            public static Unit Microampere { get { return Instance._unitMicroampere; } }

            public static Unit Kelvin { get { return Instance._unitKelvin; } }

            public static Unit Celsius { get { return Instance._unitCelsius; } }

            public static Unit Fahrenheit { get { return Instance._unitFahrenheit; } }

            public static Unit Rankine { get { return Instance._unitRankine; } }

            public static Unit Radian { get { return Instance._unitRadian; } }

            public static Unit Revolution { get { return Instance._unitRevolution; } }

            public static Unit Degree { get { return Instance._unitDegree; } }

            public static Unit Pole { get { return Instance._unitPole; } }

            public static Unit Hertz { get { return Instance._unitHertz; } }

            public static Unit Kilohertz { get { return Instance._unitKilohertz; } }

            public static Unit Megahertz { get { return Instance._unitMegahertz; } }

            public static Unit Gigahertz { get { return Instance._unitGigahertz; } }

            public static Unit Millihertz { get { return Instance._unitMilliHertz; } }

            public static Unit CyclePerMinuteFrequency { get { return Instance._unitCyclePerMinuteFrequency; } }

            public static Unit Orders { get { return Instance._unitOrders; } }

            public static Unit OrdersDash { get { return Instance._unitOrdersDash; } }

            public static Unit Newton { get { return Instance._unitNewton; } }

            public static Unit KiloNewton { get { return Instance._unitKiloNewton; } }

            public static Unit KilogramForce { get { return Instance._unitKilogramForce; } }

            public static Unit TonneForce { get { return Instance._unitTonneForce; } }

            public static Unit PoundForce { get { return Instance._unitPoundForce; } }

            public static Unit Poundal { get { return Instance._unitPoundal; } }

            public static Unit Joule { get { return Instance._unitJoule; } }

            public static Unit KiloJoule { get { return Instance._unitKiloJoule; } }

            public static Unit MegaJoule { get { return Instance._unitMegaJoule; } }

            public static Unit GigaJoule { get { return Instance._unitGigaJoule; } }

            public static Unit KilowattHour { get { return Instance._unitKilowattHour; } }

            public static Unit MegawattHour { get { return Instance._unitMegawattHour; } }

            public static Unit Watt { get { return Instance._unitWatt; } }

            public static Unit Kilowatt { get { return Instance._unitKilowatt; } }

            public static Unit Megawatt { get { return Instance._unitMegawatt; } }

            public static Unit Gigawatt { get { return Instance._unitGigawatt; } }

            public static Unit VoltAmpere { get { return Instance._unitVoltAmpere; } }

            public static Unit KiloVoltAmpere { get { return Instance._unitKiloVoltAmpere; } }

            public static Unit MegaVoltAmpere { get { return Instance._unitMegaVoltAmpere; } }

            public static Unit GigaVoltAmpere { get { return Instance._unitGigaVoltAmpere; } }

            public static Unit VoltAmpereReactive { get { return Instance._unitVoltAmpereReactive; } }

            public static Unit KiloVoltAmpereReactive { get { return Instance._unitKiloVoltAmpereReactive; } }

            public static Unit MegaVoltAmpereReactive { get { return Instance._unitMegaVoltAmpereReactive; } }

            public static Unit GigaJoulePerHour { get { return Instance._unitGigaJoulePerHour; } }

            public static Unit Coulomb { get { return Instance._unitCoulomb; } }

            public static Unit PicoCoulomb { get { return Instance._unitPicoCoulomb; } }

            public static Unit PicoCoulombSecond { get { return Instance._unitPicoCoulombSecond; } }

            public static Unit Volt { get { return Instance._unitVolt; } }

            public static Unit Millivolt { get { return Instance._unitMillivolt; } }

            public static Unit Microvolt { get { return Instance._unitMicrovolt; } }

            public static Unit Kilovolt { get { return Instance._unitKilovolt; } }

            public static Unit Megavolt { get { return Instance._unitMegavolt; } }

            public static Unit MeterPerSecondSquared { get { return Instance._unitMeterPerSecondSquared; } }

            public static Unit CentimeterPerSecondSquared { get { return Instance._unitCentimeterPerSecondSquared; } }

            public static Unit MillimeterPerSecondSquared { get { return Instance._unitMillimeterPerSecondSquared; } }

            public static Unit FreeFall { get { return Instance._unitFreeFall; } }

            public static Unit FootPerSecondSquared { get { return Instance._unitFootPerSecondSquared; } }

            public static Unit InchPerSecondSquared { get { return Instance._unitInchPerSecondSquared; } }

            public static Unit EnvelopingMeterPerSecondSquared { get { return Instance._unitEnvelopingMeterPerSecondSquared; } }

            public static Unit EnvelopingCentimeterPerSecondSquared { get { return Instance._unitEnvelopingCentimeterPerSecondSquared; } }

            public static Unit EnvelopingMillimeterPerSecondSquared { get { return Instance._unitEnvelopingMillimeterPerSecondSquared; } }

            public static Unit EnvelopingFreeFall { get { return Instance._unitEnvelopingFreeFall; } }

            public static Unit EnvelopingFootPerSecondSquared { get { return Instance._unitEnvelopingFootPerSecondSquared; } }

            public static Unit EnvelopingInchPerSecondSquared { get { return Instance._unitEnvelopingInchPerSecondSquared; } }

            public static Unit MeterSquaredSquared { get { return Instance._unitMeterSquared; } }

            public static Unit KilometerSquaredSquared { get { return Instance._unitKilometerSquared; } }

            public static Unit CentimeterSquaredSquared { get { return Instance._unitCentimeterSquared; } }

            public static Unit MillimeterSquaredSquared { get { return Instance._unitMillimeterSquared; } }

            public static Unit InchSquaredSquared { get { return Instance._unitInchSquared; } }

            public static Unit CubicMeter { get { return Instance._unitCubicMeter; } }

            public static Unit CubicCentimeter { get { return Instance._unitCubicCentimeter; } }

            public static Unit CubicMillimeter { get { return Instance._unitCubicMillimeter; } }

            public static Unit Liter { get { return Instance._unitLiter; } }

            public static Unit Milliliter { get { return Instance._unitMilliliter; } }

            public static Unit CubicInch { get { return Instance._unitCubicInch; } }

            public static Unit CubicFoot { get { return Instance._unitCubicFoot; } }

            public static Unit NormalCubicMeter { get { return Instance._unitNormalCubicMeter; } }

            public static Unit MeterPerSecond { get { return Instance._unitMeterPerSecond; } }

            public static Unit MillimeterPerSecond { get { return Instance._unitMillimeterPerSecond; } }

            public static Unit InchPerSecond { get { return Instance._unitInchPerSecond; } }

            public static Unit FootPerSecond { get { return Instance._unitFootPerSecond; } }

            public static Unit EnvelopingMeterPerSecond { get { return Instance._unitEnvelopingMeterPerSecond; } }

            public static Unit EnvelopingMillimeterPerSecond { get { return Instance._unitEnvelopingMillimeterPerSecond; } }

            public static Unit EnvelopingInchPerSecond { get { return Instance._unitEnvelopingInchPerSecond; } }

            public static Unit EnvelopingFootPerSecond { get { return Instance._unitEnvelopingFootPerSecond; } }

            public static Unit Pascal { get { return Instance._unitPascal; } }

            public static Unit KiloPascal { get { return Instance._unitKiloPascal; } }

            /// <summary>
            /// Runs once, before the first use of any member of Units, including the public field
            /// StandardCubicMeterPerKilowattHour.
            /// </summary>
            static Units()
            {
                // This assignment is the only place the public field gets its value; the
                // properties need no such step because they read Instance on every access.
                StandardCubicMeterPerKilowattHour = Instance._unitStandardCubicMeterPerKilowattHour;
                Initialize();
            }
        }

        /// <summary>
        /// Computed once when the provider type is initialized; the file name is appended directly
        /// to the string GetFolderPath returns, with no separator added, and both the loader and
        /// the saver use this path.
        /// </summary>
        private static readonly string _customFileName =
            LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.UserApplicationData) +
                "PhysicalQuantityPreferencesCustom.xml";

        /// <summary>
        /// Private lock object used only by CheckInstance, so no outside code can take the same
        /// lock and block instance creation.
        /// </summary>
        private static readonly object _syncRoot = new object();

        /// <summary>
        /// Public entry used by both nested static constructors; calling it more than once is
        /// harmless because CheckInstance creates the instance only when none exists yet.
        /// </summary>
        public static void Initialize()
        {
            CheckInstance();
        }

        /// <summary>
        /// Instance method, so it needs an existing provider object; it runs Setup on that object
        /// rather than creating a new one.
        /// </summary>
        public void SetDefaultValues()
        {
            Setup();
        }

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops a second thread, which passed the outer test at the same time, from
        /// creating another provider after the first one has finished.
        /// </summary>
        private static void CheckInstance()
        {
            if (_instance == null)
            {
                lock (_syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new SystemUnitsProvider();
                    }
                }
            }
        }

        /// <summary>
        /// Reads a preference set stored as a manifest resource of the executing assembly; name
        /// must be the full resource name, and a missing resource makes GetManifestResourceStream
        /// return null, which ends up as a KeyNotFoundException.
        /// </summary>
        private PhysicalQuantityPreferencesSet LoadEmbeddedResource(string name)
        {
            using (var s = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
            {
                if (s != null)
                {
                    using (var xmlReader = new XmlTextReader(s))
                    {
                        // Moves the reader to the first physicalQuantityPreferencesSets element,
                        // so the set's ReadXml starts at that element and not at the document
                        // root.
                        xmlReader.ReadToDescendant("physicalQuantityPreferencesSets");
                        // The set loaded from the embedded resource is always named System,
                        // whatever its XML contains.
                        var p = new PhysicalQuantityPreferencesSet("System");
                        ((IXmlSerializable)p).ReadXml(xmlReader);
                        return p;
                    }
                }
                else
                {
                    throw new KeyNotFoundException();
                }
            }
        }

        /// <summary>
        /// Replaces the user-defined sets held by UnitManager with the contents of the custom file.
        /// Without the file nothing happens and UnitManager keeps its current sets. Any exception,
        /// whether from the migration, from parsing or from UnitManager, is logged and swallowed,
        /// and if it comes before the UnitManager call the old sets stay in place.
        /// </summary>
        private void LoadUserDefinedPreferencesSets()
        {
            string customFile = _customFileName;
            // The mutex is held for the whole load, including the migration step, which may
            // rewrite the file on disk.
            using (GlobalMutex.GetGlobalMutex("LoadUserDefinedPreferencesSets", 31, 2000, 6000))
            {
                if (File.Exists(customFile))
                {
                    try
                    {
                        // Update vibration to strain if needed
                        UpdateCustomPreferenceSetFileIfNeeded(customFile);

                        using (var r = new XmlTextReader(customFile))
                        {
                            // With no resolver, the reader does not fetch external DTDs or
                            // entities that the file refers to.
                            r.XmlResolver = null;
                            var prefSets = new List<PhysicalQuantityPreferencesSet>();

                            // Two file layouts are accepted. A UserPreferenceSets root, which
                            // SaveUserDefinedPreferencesSets writes, holds one
                            // PhysicalQuantityPreferencesSet element per set. Any other file is
                            // read as a single set.
                            if (r.ReadToFollowing("UserPreferenceSets"))
                            {
                                // Example: <UserPreferenceSets> holding sets named A and B
                                // produces a list of A and B in document order; an empty root
                                // gives an empty list, which is still passed to UnitManager.
                                while (r.ReadToFollowing("PhysicalQuantityPreferencesSet"))
                                {
                                    // ReadSubtree returns a reader limited to the current element,
                                    // so each set's ReadXml cannot read past its own end tag into
                                    // the next set.
                                    var subtree = r.ReadSubtree();
                                    // Set elements with no attributes are skipped. If an element
                                    // has other attributes but no name attribute, GetAttribute
                                    // returns null and the set gets a null name.
                                    if (r.HasAttributes)
                                    {

                                        var p = new PhysicalQuantityPreferencesSet(r.GetAttribute("name"));
                                        ((IXmlSerializable)p).ReadXml(subtree);
                                        prefSets.Add(p);
                                    }
                                }
                            }
                            else
                            {
                                // The failed ReadToFollowing has already moved the reader to the
                                // end of the file, so the file is opened again to read it from the
                                // start.
                                r.Close();
                                using (var r1 = new XmlTextReader(customFile))
                                {
                                    r1.XmlResolver = null;
                                    // A file without the wrapper element is read whole as a single
                                    // set named DefaultSet.
                                    var p = new PhysicalQuantityPreferencesSet("DefaultSet");
                                    ((IXmlSerializable)p).ReadXml(r1);
                                    prefSets.Add(p);
                                }

                            }

                            UnitManager.UpdateUserPreferenceSets(prefSets);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "Problem while reading physical quantity preferences.");
                    }

                }

            }
        }

        /// <summary>
        /// Single place where migrations of the custom file run before it is parsed; Strain is
        /// currently its only step.
        /// </summary>
        private void UpdateCustomPreferenceSetFileIfNeeded(string customFileName)
        {
            UpdateStrainPhysicalQuantity(customFileName);
        }

        /// <summary>
        /// Rewrites every physicalQuantity element whose type is Vibration, at any depth, into a
        /// Strain quantity. Its type attribute becomes Strain and its whole content is replaced
        /// with a fixed block: one conversion to µm/m, µm/m as default unit and suffix, and a
        /// single µm/m unit. A file with no such elements is left untouched. Any failure is logged
        /// and loading continues with the file as it is on disk.
        /// </summary>
        private void UpdateStrainPhysicalQuantity(string customFileName)
        {
            try
            {
                var doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(customFileName);
                // SelectNodes returns an empty list, not null, when nothing matches, so for a file
                // with no Vibration entries the loop does nothing and isUpdated stays false.
                var stringsToUpdateList = doc.SelectNodes("//physicalQuantity[@type = 'Vibration']");
                if (stringsToUpdateList == null)
                {
                    return;
                }
                var isUpdated = false;
                foreach (XmlNode node in stringsToUpdateList)
                {
                    var attribute = node.Attributes?["type"];
                    if (attribute != null && attribute.Value != "Strain")
                    {

                        attribute.Value = "Strain";
                        // The replacement markup uses the xsi prefix, so the file must declare
                        // that namespace on an ancestor of the node; otherwise setting InnerXml
                        // throws, the catch logs it and the file is not saved.
                        node.InnerXml = "<conversions xsi:type=\"ureven\">   <conversion targetUnit=\"µm/m\" dom=\"µm/m\"><factors>      <factor p1=\"0\" /></factors>   </conversion></conversions><defaultUnit xsi:type=\"unit\">µm/m</defaultUnit><suffix>µm/m</suffix><units>   <unit symbol=\"µm/m\" name=\"Micrometer per Meter\" /></units>";
                        isUpdated = true;
                    }
                }

                if (isUpdated)
                {
                    // The copy is made before saving, so the backup holds the content from before
                    // the migration; its name adds a timestamp to the minute, in the form
                    // _yyyyMMdd_HHmm.bak. If a backup with that name already exists, File.Copy
                    // throws, and the catch below logs it before the save runs.
                    File.Copy(customFileName, $"{customFileName}_{DateTime.Now:yyyyMMdd_HHmm}.bak");
                    // Saving rewrites the custom file in place; the next parse by
                    // LoadUserDefinedPreferencesSets then reads the migrated content.
                    doc.Save(customFileName);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error while updating physical quantity preferences.");
            }
        }

        /// <summary>
        /// File-watcher callback for the custom file. The sets are reloaded into UnitManager first,
        /// so the settings reload that follows runs after the new sets are in place.
        /// </summary>
        private void OnCustomFileChanged(object sender, FileSystemEventArgs e)
        {
            LoadUserDefinedPreferencesSets();
            LantariaPhysicalQuantityPreferencesSettings.Instance.Reload();
        }

        /// <summary>
        /// Writes all user-defined sets to the custom file in the wrapper layout that
        /// LoadUserDefinedPreferencesSets parses first. System-defined sets are left out, because
        /// they are read from the embedded resource instead.
        /// </summary>
        public void SaveUserDefinedPreferencesSets()
        {
            string customFile = _customFileName;
            using (GlobalMutex.GetGlobalMutex("SaveUserDefinedPreferencesSets", 31, 2000, 6000))
            {
                // With watcher events off, this process's own write does not fire
                // OnCustomFileChanged and trigger a reload of the file it has just written.
                _customFileWatcher.EnableRaisingEvents = false;
                // XmlTextWriter creates the file or overwrites an existing one, so the file
                // afterwards holds only the sets listed here.
                using (XmlTextWriter w = new XmlTextWriter(customFile, System.Text.Encoding.UTF8))
                {
                    w.Indentation = 3;
                    w.Formatting = Formatting.Indented;
                    w.WriteStartElement("UserPreferenceSets");

                    // For a round trip, each set's WriteXml must write a
                    // PhysicalQuantityPreferencesSet element with a name attribute, because the
                    // loader skips elements without attributes and takes the name from that
                    // attribute.
                    foreach (var prefSet in PhysicalQuantityPreferencesSet.AvailableSets.Where(
                        set => !set.IsSystemDefined))
                    {
                        ((IXmlSerializable)prefSet).WriteXml(w);
                    }

                    w.WriteEndElement();
                }

                // Events are switched back on only after the writer has been disposed, so the file
                // is closed before any outside change can trigger a reload.
                _customFileWatcher.EnableRaisingEvents = true;
            }
        }
    }
}
