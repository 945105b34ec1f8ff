/*
 * Static helpers for the Xmc configurator that build default output names for dynamic processing
 * blocks, pick default input ranges from signal mode and coupling, classify machine static data
 * entities into a data-and-output type and an averaging type, copy one entity's settings onto
 * another, and generate numbered automatic names. No state is kept between calls; each method
 * works only on its arguments and the objects reachable from them. GetDataAndOutputType is the
 * shared classifier: GetAveragingType and BuildFrequencyDomainAutomaticName both switch on its
 * result. BuildAutomaticName dispatches on the extraction type to the time or frequency domain
 * builders, and every name builder ends with a number from GetNextAutoNumber, which scans sibling
 * entities for names of the form base, " - ", digits.
 */
using System;
using System.Text.RegularExpressions;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Properties;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.DataTypes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Utils
{
    /// <summary>
    /// Contains helper methods without implementation dependency.
    /// </summary>
    public static class XmcHelper
    {
        /// <summary>
        /// Constructs a default name for the waveform output.
        /// </summary>
        /// <param name="pointName">The point name.</param>
        /// <param name="block">The block.</param>
        /// <returns>The waveform ouput name.</returns>
        public static string ConstructDefaultWaveformOutputName(string pointName, XmcDynamicProcessing block)
        {
            // The name is the point name, the separator resource, then a postfix chosen by the
            // runtime type of block, tested in the order principal, auxiliary, direct; a null
            // block or one matching none of these yields just the point name followed by the
            // separator.
            var defaultWaveformOutputName = new System.Text.StringBuilder();
            defaultWaveformOutputName.Append(pointName);
            defaultWaveformOutputName.Append(Properties.Resources.DashWithSpaces);

            var principalDynamicProcessing = block as XmcPrincipalDynamicProcessing;
            if (principalDynamicProcessing != null)
            {
                defaultWaveformOutputName.Append(Properties.Resources.DefaultNamePostfixPrincipal);
            }
            else if (block is XmcAuxiliaryDynamicProcessing)
            {
                defaultWaveformOutputName.Append(Properties.Resources.DefaultNamePostfixAuxiliary);
            }
            else if (block is XmcDirectDynamicProcessing)
            {
                defaultWaveformOutputName.Append(Properties.Resources.DefaultNamePostfixDirect);
            }
            return defaultWaveformOutputName.ToString();
        }

        /// <summary>
        /// Constructs a default name for the spectrum output.
        /// </summary>
        /// <param name="pointName">The point name.</param>
        /// <param name="block">The block.</param>
        /// <returns>The spectrum ouput name.</returns>
        public static string ConstructDefaultSpectrumOutputName(string pointName, XmcDynamicProcessing block)
        {
            // Same order of type tests as the waveform name, but the spectrum postfix takes the
            // separator's place and the auxiliary case appends the infix resource instead of the
            // auxiliary postfix; a null or unmatched block gives the point name plus the spectrum
            // postfix.
            var defaultSpectrumOutputName = new System.Text.StringBuilder();
            defaultSpectrumOutputName.Append(pointName);
            defaultSpectrumOutputName.Append(Properties.Resources.DefaultNamePostfixSpectrum);

            var principalDynamicProcessing = block as XmcPrincipalDynamicProcessing;
            if (principalDynamicProcessing != null)
            {
                defaultSpectrumOutputName.Append(Properties.Resources.DefaultNamePostfixPrincipal);
            }
            else if (block is XmcAuxiliaryDynamicProcessing)
            {
                defaultSpectrumOutputName.Append(Properties.Resources.DefaultNameInfixAuxiliary);
            }
            else if (block is XmcDirectDynamicProcessing)
            {
                defaultSpectrumOutputName.Append(Properties.Resources.DefaultNamePostfixDirect);
            }
            return defaultSpectrumOutputName.ToString();
        }

        /// <summary>
        /// Constructs a default name for the demodulation spectrum output.
        /// </summary>
        /// <param name="pointName">The point name.</param>
        /// <param name="block">The block.</param>
        /// <returns>The spectrum ouput name.</returns>
        public static string ConstructDefaultDemodulationSpectrumOutputName(string pointName, XmcDynamicProcessing block)
        {
            // Only the auxiliary type adds a further part; every other block, including null, gets
            // the point name followed by the demodulation resource alone.
            var defaultSpectrumOutputName = new System.Text.StringBuilder();
            defaultSpectrumOutputName.Append(pointName);
            defaultSpectrumOutputName.Append(Properties.Resources.XmcDemodulationSpectrumPtw);

            var auxiliaryDynamicProcessing = block as XmcAuxiliaryDynamicProcessing;
            if (auxiliaryDynamicProcessing != null)
            {
                defaultSpectrumOutputName.Append(Properties.Resources.XmcDemodulationSpectrumPtwInfixAuxiliary);
            }
            
            return defaultSpectrumOutputName.ToString();
        }

        /// <summary>
        /// Constructs a default name for the spectrum output.
        /// </summary>
        /// <param name="pointName">The point name.</param>
        /// <param name="block">The block.</param>
        /// <returns>The spectrum ouput name.</returns>
        public static string ConstructDefaultSpectrumOutputName(string pointName, XmcDualShaftAbsoluteProcessingBlock block)
        {
            // Unlike the dynamic processing overload, no type test is made here; the result is the
            // point name followed by the relative and spectrum resources in that order.
            var defaultSpectrumOutputName = new System.Text.StringBuilder();
            defaultSpectrumOutputName.Append(pointName);
            defaultSpectrumOutputName.Append(Properties.Resources.Relative);
            defaultSpectrumOutputName.Append(Properties.Resources.DefaultNamePostfixSpectrum);

            return defaultSpectrumOutputName.ToString();
        }

        /// <summary>
        /// Gets the range based on the input channel and mode of operation. The mode of operation can override the signal transmission mode of the module.
        /// </summary>
        /// <param name="inputChannel">The input channel.</param>
        /// <param name="mode">The mode.</param>
        /// <returns>The range.</returns>
        public static PhysicalValue GetRange(XmcDynamicInputChannel inputChannel, SignalTransmissionMode mode)
        {
            // The explicit mode chooses the unit (volt for voltage, milliampere for current) and
            // the channel's own Coupling chooses between the AcRange and AcdcRange tables; any
            // other mode or coupling throws NotSupportedException.
            Unit selectedUnit;
            switch (mode)
            {
                case SignalTransmissionMode.Voltage:
                    switch (inputChannel.Coupling)
                    {
                        case DynamicInputChannelCoupling.AC:
                            // get the selected unit
                            selectedUnit = SystemUnitsProvider.Units.Volt;
                            // The first table entry is wrapped as a value in the selected unit's
                            // reference unit and then converted to the selected unit, so the table
                            // is read in reference units and the result comes back in volts; an
                            // empty table would make the index throw.
                            return new PhysicalValue(XmcConfiguratorConstants.AcRangeVoltageMode[0], selectedUnit.ReferenceUnit, true).ConvertTo(selectedUnit);
                        case DynamicInputChannelCoupling.DC:
                            selectedUnit = SystemUnitsProvider.Units.Volt;
                            return new PhysicalValue(XmcConfiguratorConstants.AcdcRangeVoltageMode[0], selectedUnit.ReferenceUnit, true).ConvertTo(selectedUnit);
                        default:
                            throw new NotSupportedException(XmcConfiguratorStrings.NotSupportedCouplingValue + inputChannel.Coupling + @".");
                    }
                case SignalTransmissionMode.Current:
                    switch (inputChannel.Coupling)
                    {
                        case DynamicInputChannelCoupling.AC:
                            // get the selected unit
                            selectedUnit = SystemUnitsProvider.Units.Milliampere;
                            // Same construction as the voltage case, with milliampere as the
                            // target unit and the current-mode tables.
                            return new PhysicalValue(XmcConfiguratorConstants.AcRangeCurrentMode[0], selectedUnit.ReferenceUnit, true).ConvertTo(selectedUnit);
                        case DynamicInputChannelCoupling.DC:
                            selectedUnit = SystemUnitsProvider.Units.Milliampere;
                            return new PhysicalValue(XmcConfiguratorConstants.AcdcRangeCurrentMode[0], selectedUnit.ReferenceUnit, true).ConvertTo(selectedUnit);
                        default:
                            throw new NotSupportedException(XmcConfiguratorStrings.NotSupportedCouplingValue + inputChannel.Coupling + @".");
                    }
                default:
                    throw new NotSupportedException(XmcConfiguratorStrings.NotSupportedSignalModeValue + inputChannel.SignalTransmissionMode + @".");
            }
        }

        /// <summary>
        /// Gets the range.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <param name="coupling">The coupling.</param>
        /// <returns>The range.</returns>
        public static PhysicalValue GetRange(XmcDynamicInputChannel channel, DynamicInputChannelCoupling coupling)
        {
            // Mirror of the overload above with the roles swapped: the coupling argument picks the
            // table and the channel's SignalTransmissionMode picks the unit, so both overloads
            // return the same value when the passed argument equals the channel's own setting.
            switch (coupling)
            {
                case DynamicInputChannelCoupling.AC:
                    switch (channel.SignalTransmissionMode)
                    {
                        case SignalTransmissionMode.Voltage:
                            {
                                Unit selectedUnit = SystemUnitsProvider.Units.Volt;
                                return new PhysicalValue(XmcConfiguratorConstants.AcRangeVoltageMode[0], selectedUnit.ReferenceUnit, true).ConvertTo(selectedUnit);
                            }
                        case SignalTransmissionMode.Current:
                            {
                                Unit selectedUnit = SystemUnitsProvider.Units.Milliampere;
                                return new PhysicalValue(XmcConfiguratorConstants.AcRangeCurrentMode[0], selectedUnit.ReferenceUnit, true).ConvertTo(selectedUnit);
                            }
                        default:
                            throw new NotSupportedException(XmcConfiguratorStrings.NotSupportedCouplingValue + channel.Coupling + @".");
                    }
                case DynamicInputChannelCoupling.DC:
                    switch (channel.SignalTransmissionMode)
                    {
                        case SignalTransmissionMode.Voltage:
                            {
                                Unit selectedUnit = SystemUnitsProvider.Units.Volt;
                                return new PhysicalValue(XmcConfiguratorConstants.AcdcRangeVoltageMode[0], selectedUnit.ReferenceUnit, true).ConvertTo(selectedUnit);
                            }
                        case SignalTransmissionMode.Current:
                            {
                                // get the selected unit
                                Unit selectedUnit = SystemUnitsProvider.Units.Milliampere;
                                return new PhysicalValue(XmcConfiguratorConstants.AcdcRangeCurrentMode[0], selectedUnit.ReferenceUnit, true).ConvertTo(selectedUnit);
                            }
                        default:
                            throw new NotSupportedException(XmcConfiguratorStrings.NotSupportedCouplingValue + channel.Coupling + @".");
                    }
                default:
                    throw new NotSupportedException(XmcConfiguratorStrings.NotSupportedSignalModeValue + channel.SignalTransmissionMode + @".");
            }
        }

        /// <summary>
        /// All six types are offered for a frequency domain extraction; any other extraction,
        /// including null since the type test is false for null, offers only scalar amplitude.
        /// </summary>
        public static System.Collections.Generic.List<EnumerationItem<DataAndOutputType>> GetValidDataAndOutputTypes(XmcExtractionProcessing extraction)
        {
            DataAndOutputType[] dataAndOutputTypes;
            if (extraction is XmcFrequencyDomainExtraction)
            {
                dataAndOutputTypes = new[]
                {
                    DataAndOutputType.ScalarAmplitude,
                    DataAndOutputType.ScalarPhase,
                    DataAndOutputType.ScalarFrequency,
                    DataAndOutputType.VectorAmplitudePhase,
                    DataAndOutputType.FrequencyLineAmplitudeFrequency,
                    DataAndOutputType.PhasorAmplitudePhaseFrequency
                };
            }
            else
            {
                dataAndOutputTypes = new[] { DataAndOutputType.ScalarAmplitude };
            }

            // Each item is wrapped in an EnumerationItem, and each call returns a new list, so a
            // caller may modify it without affecting later calls.
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(dataAndOutputTypes, t => new EnumerationItem<DataAndOutputType>(t)));
        }

        /// <summary>
        /// Gets the type of the data and output.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>The type of the data and output.</returns>
        public static DataAndOutputType GetDataAndOutputType(XmcMachineStaticDataEntity entity)
        {
            // Null is rejected before classification; GetAveragingType and the frequency domain
            // name builder depend on this method either returning one of the six types or
            // throwing.
            if (entity == null)
            {
                throw new ArgumentNullException();
            }

            // Scalar entities are split three ways by their output data type and inputs; each
            // other subtype below maps to a single type.
            var scalarEntity = entity as XmcMachineScalarDataEntity;
            if (scalarEntity != null)
            {
                var freqDomExtraction = entity.Extraction as XmcFrequencyDomainExtraction;
                // Phase output is checked first, so a phase scalar stays ScalarPhase even when its
                // magnitude input is the extraction's OutputFrequency; frequency needs a frequency
                // domain extraction and object.Equals between the two, which also counts two nulls
                // as equal; any remaining scalar is amplitude.
                if (scalarEntity.OutputDataType == XmcStaticDataEntityOutputDataType.Phase)
                {
                    return DataAndOutputType.ScalarPhase;
                }
                else if (freqDomExtraction != null && Equals(scalarEntity.MagnitudeInput, freqDomExtraction.OutputFrequency))
                {
                    return DataAndOutputType.ScalarFrequency;
                }
                else
                {
                    return DataAndOutputType.ScalarAmplitude;
                }
            }

            if (entity is XmcMachineVectorDataEntity)
            {
                return DataAndOutputType.VectorAmplitudePhase;
            }

            if (entity is XmcMachineFrequencyLineDataEntity)
            {
                return DataAndOutputType.FrequencyLineAmplitudeFrequency;
            }

            if (entity is XmcMachinePhasorDataEntity)
            {
                return DataAndOutputType.PhasorAmplitudePhaseFrequency;
            }

            // Entities of any other derived type reach this point and are rejected.
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Gets the valid averaging types.
        /// </summary>
        /// <param name="dataAndOutputType">Data and output type of the entity</param>
        /// <param name="isFrequencyDomainExtraction">Frequency domain extraction or not.</param>
        /// <returns>The valid averaging types.</returns>
        public static System.Collections.Generic.IEnumerable<AveragingType> GetValidAveragingTypes(DataAndOutputType dataAndOutputType, bool isFrequencyDomainExtraction)
        {
            // Outside the frequency domain the data type is not inspected and the choices are none
            // or algebraic; inside it, scalar frequency excludes complex, vector and phasor types
            // exclude algebraic, and an unknown type throws.
            if (isFrequencyDomainExtraction)
            {
                switch (dataAndOutputType)
                {
                    case DataAndOutputType.ScalarAmplitude:
                    case DataAndOutputType.ScalarPhase:
                    case DataAndOutputType.FrequencyLineAmplitudeFrequency:
                        {
                            return new[] { AveragingType.None, AveragingType.Algebraic, AveragingType.Complex };
                        }
                    case DataAndOutputType.ScalarFrequency:
                        {
                            return new[] { AveragingType.None, AveragingType.Algebraic };
                        }
                    case DataAndOutputType.VectorAmplitudePhase:
                    case DataAndOutputType.PhasorAmplitudePhaseFrequency:
                        {
                            return new[] { AveragingType.None, AveragingType.Complex };
                        }
                    default:
                        {
                            throw new NotSupportedException();
                        }
                }
            }
            else
            {
                return new[] { AveragingType.None, AveragingType.Algebraic };
            }
        }

        /// <summary>
        /// Gets the type of the averaging.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>The type of averaging to use.</returns>
        public static AveragingType GetAveragingType(XmcMachineStaticDataEntity entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException();
            }

            // With averaging disabled the result is None whatever the type, and
            // GetDataAndOutputType is not called, so an unclassifiable entity throws only when
            // averaging is enabled.
            if (entity.AveragingEnabled)
            {
                var scalarEntity = entity as XmcMachineScalarDataEntity;
                var frequencyLineEntity = entity as XmcMachineFrequencyLineDataEntity;
                // The two as-casts are non-null in the cases that dereference them, because
                // GetDataAndOutputType returns the scalar types only for
                // XmcMachineScalarDataEntity and the frequency line type only for
                // XmcMachineFrequencyLineDataEntity.
                var dataAndOutputType = GetDataAndOutputType(entity);
                switch (dataAndOutputType)
                {
                    case DataAndOutputType.ScalarAmplitude:
                        // A scalar amplitude is averaged as complex only when it also has a phase
                        // input; with amplitude alone the average is algebraic. The phase case
                        // below mirrors this with the magnitude input.
                        if (scalarEntity.PhaseInput == null)
                        {
                            return AveragingType.Algebraic;
                        }

                        return AveragingType.Complex;

                    case DataAndOutputType.ScalarPhase:
                        if (scalarEntity.MagnitudeInput == null)
                        {
                            return AveragingType.Algebraic;
                        }

                        return AveragingType.Complex;
                    case DataAndOutputType.ScalarFrequency:
                        return AveragingType.Algebraic;
                    case DataAndOutputType.VectorAmplitudePhase:
                        return AveragingType.Complex;
                    case DataAndOutputType.PhasorAmplitudePhaseFrequency:
                        return AveragingType.Complex;
                    case DataAndOutputType.FrequencyLineAmplitudeFrequency:
                        // For frequency lines the entity's own ComplexAveraging flag decides
                        // between the two.
                        if (!frequencyLineEntity.ComplexAveraging)
                        {
                            return AveragingType.Algebraic;
                        }

                        return AveragingType.Complex;
                    default:
                        throw new NotSupportedException();
                }
            }

            return AveragingType.None;
        }

        /// <summary>
        /// Gets the type of the averaging.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>The type of averaging to use.</returns>
        public static AveragingType GetAveragingType(XmcSElteToEntity entity)
        {
             if (entity == null)
             {
                 throw new ArgumentNullException();
             }

             // This entity kind has a single averaging choice, algebraic, whenever averaging is
             // enabled; neither argument nor type is inspected further.
             if (entity.AveragingEnabled)
             {
                 return AveragingType.Algebraic;
             }

             return AveragingType.None;
        }

        /// <summary>
        /// Copies the machine static data entity.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="source">The source.</param>
        public static void CopyMachineStaticDataEntity(XmcMachineStaticDataEntity destination, XmcMachineStaticDataEntity source)
        {
            // machine static data entity properties
            destination.UseCustomFullDisplayValues = source.UseCustomFullDisplayValues;
            destination.CustomMaxFullDisplayValue = source.CustomMaxFullDisplayValue;
            destination.CustomMinFullDisplayValue = source.CustomMinFullDisplayValue;
            destination.AveragingEnabled = source.AveragingEnabled;
            destination.AveragingParameter = source.AveragingParameter;

            // static data entity
            destination.Description = source.Description;
            destination.IsDisabled = source.IsDisabled;
            destination.Name = source.Name;
            destination.FixedLimitsAlarm = source.FixedLimitsAlarm;
            destination.SortIndex = source.SortIndex;

            // server alarms
            foreach (var serverAlarm in source.ServerAlarms)
            {
                // Alarms are appended to the destination list without clearing it first, and each
                // is kept only if AlarmFactoryManager accepts its type for the destination entity;
                // unsupported ones are dropped.
                if (Client.Configurator.Common.Services.Alarms.AlarmFactoryManager.IsSupportedType(serverAlarm.Type, destination))
                {
                    destination.ServerAlarms.Add(serverAlarm);
                }
            }
            // The source list is emptied afterwards, so alarms are moved rather than shared: with
            // three source alarms of which one is unsupported, the destination gains two and the
            // source ends with none.
            source.ServerAlarms.Clear();
        }

        /// <summary>
        /// Builds a automatic name for XmcStaticDataEntity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>An automatically generated name.</returns>
        public static string BuildAutomaticName(XmcMachineStaticDataEntity entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException();
            }

            // Frequency and time domain extractions get their own formats; any other extraction
            // type falls through to a fixed base name chosen below.
            if (entity.Extraction is XmcFrequencyDomainExtraction)
            {
                return BuildFrequencyDomainAutomaticName(entity);
            }

            if (entity.Extraction is XmcTimeDomainExtraction)
            {
                return BuildTimeDomainAutomaticName(entity);
            }

            string baseName;
            if (entity.Extraction is XmcSpeedExtraction)
            {
                baseName = Properties.Resources.ExtractionEntityName_Speed;
            }
            else if (entity.Extraction is XmcDcExtraction)
            {
                baseName = Properties.Resources.ExtractionEntityName_ElectricalDc;
            }
            else
            {
                baseName = Properties.Resources.ExtractionEntityName_DefaultName;
            }
            
            // The result is base, " - ", number; for example, if siblings under the same
            // extraction are named "B - 0" and "B - 2", the new name is "B - 3".
            return $"{baseName} - {GetNextAutoNumber(entity, baseName)}";
        }

        /// <summary>
        /// Builds a automatic name for XmcSElteToEntity
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>An automatically generated name.</returns>
        public static string BuildAutomaticName(XmcSElteToEntity entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException();
            }

            // The base name is always the same resource, and numbering is counted among the
            // entities of the same dual-shaft relative processing block.
            string baseName = Properties.Resources.EntityName_SMax;
            return $"{baseName} - {GetNextAutoNumber(entity, baseName)}";
        }

        /// <summary>
        /// Builds a automatic name for Time domain XmcStaticDataEntity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>An automatically generated name.</returns>
        public static string BuildTimeDomainAutomaticName(XmcMachineStaticDataEntity entity)
        {
            // The cast requires a time domain extraction, which BuildAutomaticName checks before
            // calling; any other extraction type makes it throw InvalidCastException.
            var timeDomainExtraction = (XmcTimeDomainExtraction)entity.Extraction;

            // The rectifier's abbreviation is the base when a rectifier is set, otherwise the
            // default name resource.
            string baseName = timeDomainExtraction.Rectifier != null ? timeDomainExtraction.Rectifier.Abbreviation : Properties.Resources.ExtractionEntityName_DefaultName;

            // The time domain marker follows the number, giving "B - N - marker", which the
            // trailing " - " alternative in the machine entity regex is built to accept.
            return $"{baseName} - {GetNextAutoNumber(entity, baseName)} - {Properties.Resources.ExtractionEntityName_TimeDomain}";
        }

        /// <summary>
        /// Builds the frequency domain automatic name.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>An automatically generated name.</returns>
        public static string BuildFrequencyDomainAutomaticName(XmcMachineStaticDataEntity entity)
        {
            // Same precondition as the time domain builder: the extraction must be frequency
            // domain for this cast to succeed.
            var freqDomExtraction = (XmcFrequencyDomainExtraction)entity.Extraction;

            string suffix;
            // The suffix follows the entity's classification; for example, a scalar whose output
            // is phase gets the scalar phase suffix.
            switch (GetDataAndOutputType(entity))
            {
                case DataAndOutputType.ScalarAmplitude:
                    suffix = Properties.Resources.ExtractionEntityName_FrequencyDomain_ScalarAmplitude;
                    break;
                case DataAndOutputType.ScalarPhase:
                    suffix = Properties.Resources.ExtractionEntityName_FrequencyDomain_ScalarPhase;
                    break;
                case DataAndOutputType.ScalarFrequency:
                    suffix = Properties.Resources.ExtractionEntityName_FrequencyDomain_ScalarFrequency;
                    break;
                case DataAndOutputType.VectorAmplitudePhase:
                    suffix = Properties.Resources.ExtractionEntityName_FrequencyDomain_VectorAmplitudePhase;
                    break;
                case DataAndOutputType.FrequencyLineAmplitudeFrequency:
                    suffix = Properties.Resources.ExtractionEntityName_FrequencyDomain_FrequencyLineAmplitudeFrequency;
                    break;
                case DataAndOutputType.PhasorAmplitudePhaseFrequency:
                    suffix = Properties.Resources.ExtractionEntityName_FrequencyDomain_PhasorAmplitudePhaseFrequency;
                    break;
                default:
                    suffix = Properties.Resources.ExtractionEntityName_DefaultName;
                    break;
            }

            // The numbered base is the extraction name, a space, the frequency domain resource and
            // the type suffix joined with no separator, so entities of different types under one
            // extraction are numbered independently of each other.
            suffix = freqDomExtraction.Name + @" " + Properties.Resources.ExtractionEntityName_FrequencyDomain + suffix;

            // This format joins with " - ", as GetNextAutoNumber looks for " - " between name and
            // number.
            return $"{suffix} - {GetNextAutoNumber(entity, suffix)}";
        }

        /// <summary>
        ///  Gets the next auto number.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="name">The name.</param>
        /// <returns> The number for an auto name. </returns>
        public static int GetNextAutoNumber(XmcMachineStaticDataEntity entity, string name)
        {
            // The name is escaped before it is put into the pattern, so it matches literally. A
            // time domain name goes on after its number.
            var regex = new Regex(@"^" + Regex.Escape(name) + @" - (?<number>\d+)( - |$)");
            // Starting at -1 makes the result 0 when no sibling matches, so the first automatic
            // name is numbered 0; numbering continues after the highest number found rather than
            // filling gaps, so siblings numbered 0 and 5 give 6.
            var autoNumber = -1;
            foreach (var temp in entity.Extraction.Entities)
            {
                // The entity being named is skipped, so renaming an entity never counts its own
                // current number; siblings with a null or empty name are skipped too.
                if (temp != entity && !string.IsNullOrEmpty(temp.Name))
                {
                    // The pattern is anchored at the start, so each name yields at most one match
                    // and this loop runs zero or one time.
                    foreach (Match match in regex.Matches(temp.Name))
                    {
                        // The group named "number" holds the trailing number of the sibling name.
                        if (int.TryParse(match.Groups["number"].Value, out var number))
                        {
                            // A digit run too large for int fails TryParse and is ignored rather
                            // than counted.
                            autoNumber = Math.Max(autoNumber, number);
                        }
                    }
                }
            }

            return autoNumber + 1;
        }

        /// <summary>
        /// Gets the next automatic number.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="name">The name.</param>
        /// <returns>The number for an auto name.</returns>
        public static int GetNextAutoNumber(XmcSElteToEntity entity, string name)
        {
            // Unlike the machine entity overload, the digits must end the name, so a name with
            // anything after its number is not counted.
            var regex = new Regex(@"^" + Regex.Escape(name) + @" - (?<number>\d+)$");
            var autoNumber = -1;
            // Siblings are the XmcSElteToEntity values of the entity's
            // DualShaftRelativeProcessingBlock, not the entities of an extraction.
            foreach (var temp in entity.DualShaftRelativeProcessingBlock.GetEntities<XmcSElteToEntity>().Values)
            {
                if (temp != entity && !string.IsNullOrEmpty(temp.Name))
                {
                    foreach (Match match in regex.Matches(temp.Name))
                    {
                        if (int.TryParse(match.Groups["number"].Value, out var number))
                        {
                            autoNumber = Math.Max(autoNumber, number);
                        }
                    }
                }
            }

            // Same rule as the other overload: no match yields 0, otherwise one more than the
            // highest number found.
            return autoNumber + 1;
        }
    }
}
