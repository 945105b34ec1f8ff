/*
 * Builds a fixed catalogue of rectifier families and rectifiers once per process, and exposes it
 * through nested static classes for the time domain, the frequency domain and phase. The outer
 * static constructor does all the work. It registers one resource manager under three keys and
 * creates thirteen families. It then creates each reference rectifier before the rectifiers
 * derived from it, either by a scale factor or by a pair of conversion functions. The nested
 * classes only read the outer private fields. Phase rectifiers also carry minimum and maximum
 * radian values, which GetMinimumValue and GetMaximumValue look up.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using ch.AlraBex.Lantaria.Rectifiers;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Provides a set of predefined rectifiers that represent the rectifiers
    /// that are used in the ch.AlraBex.Lantaria media.
    /// </summary>
    public static class SystemRectifierProvider
    {
        #region Static methods

        /// <summary>
        /// Parses the text into a Guid, wraps it in a new family and appends that family to
        /// m_allFamilies, so AllFamilies lists families in the order of these calls. m_allFamilies
        /// must already exist, which is why the static constructor creates the list first. A text
        /// that is not a valid Guid makes Guid.Parse throw a FormatException. That exception aborts
        /// the static constructor, and every later use of the provider then fails with a
        /// TypeInitializationException.
        /// </summary>
        static private RectifierFamily AddRectifierFamily ( string id )
        {
            var family = new RectifierFamily ( Guid.Parse ( id ) );
            m_allFamilies.Add ( family );
            return family;
        }

        #endregion


        #region Static methods

        /// <summary>
        /// Initializes the provider.
        /// </summary>
        public static void Initialize ()
        {
        }

        #endregion

        
        #region Public types

        /// <summary>
        /// Provides a set of predefined families of rectifiers.
        /// </summary>
        public static class Family
        {
            #region Construction and destruction

            /// <summary>
            /// Calling the empty Initialize touches the outer type, so the runtime finishes the
            /// outer static constructor before any property of this class can hand out a field.
            /// </summary>
            static Family ()
            {
                Initialize ();
            }

            #endregion


            #region Public properties

            /// <summary>
            /// Returns the provider's own list rather than a copy. It holds the thirteen families
            /// in creation order, from Rms to PhaseCosLagAllPositive.
            /// </summary>
            static public IEnumerable<RectifierFamily> AllFamilies
            {
                get
                {
                    return m_allFamilies;
                }
            }

            /// <summary>
            /// Shared by three reference rectifiers: the time-domain true rms one, the band rms one
            /// and the line peak rms one.
            /// </summary>
            static public RectifierFamily Rms
            {
                get
                {
                    return m_familyRms;
                }
            }

            /// <summary>
            /// Shared by seven rectifiers across both domains. Some are references (true peak, band
            /// peak, band interpolated peak) and some are scaled from an rms or peak-peak base, so
            /// membership alone does not tell how a value was obtained.
            /// </summary>
            static public RectifierFamily Peak
            {
                get
                {
                    return m_familyPeak;
                }
            }

            /// <summary>
            /// Holds the true peak-peak reference plus four rectifiers scaled from rms or from true
            /// peak.
            /// </summary>
            static public RectifierFamily PeakPeak
            {
                get
                {
                    return m_familyPeakPeak;
                }
            }

            /// <summary>
            /// Holds the true average reference plus three rectifiers scaled from an rms base with
            /// the factor 2√2/π.
            /// </summary>
            static public RectifierFamily Average
            {
                get
                {
                    return m_familyAverage;
                }
            }

            /// <summary>
            /// Used only by the time-domain Mean reference; the same holds for Minimum, Maximum,
            /// ElectricalDc and CommonModeVoltage below.
            /// </summary>
            static public RectifierFamily Mean
            {
                get
                {
                    return m_familyMean;
                }
            }

            static public RectifierFamily Minimum
            {
                get
                {
                    return m_familyMinimum;
                }
            }

            static public RectifierFamily Maximum
            {
                get
                {
                    return m_familyMaximum;
                }
            }

            static public RectifierFamily ElectricalDc
            {
                get
                {
                    return m_familyElectricalDc;
                }
            }

            static public RectifierFamily CommonModeVoltage
            {
                get
                {
                    return m_familyCommonModeVoltage;
                }
            }

            /// <summary>
            /// Each of the four phase families holds exactly one rectifier from the Phase class,
            /// created with the matching family in the static constructor.
            /// </summary>
            static public RectifierFamily PhaseCosLeadNegativeAndPositive
            {
                get
                {
                    return m_familyPhaseCosLeadNegativeAndPositive;
                }
            }

            static public RectifierFamily PhaseCosLeadAllPositive
            {
                get
                {
                    return m_familyPhaseCosLeadAllPositive;
                }
            }

            static public RectifierFamily PhaseCosLagNegativeAndPositive
            {
                get
                {
                    return m_familyPhaseCosLagNegativeAndPositive;
                }
            }

            static public RectifierFamily PhaseCosLagAllPositive
            {
                get
                {
                    return m_familyPhaseCosLagAllPositive;
                }
            }

            #endregion
        }

        /// <summary>
        /// Provides a set of predefined rectifiers for the time domain.
        /// </summary>
        public static class TimeDomain
        {
            #region Construction and destruction

            /// <summary>
            /// Forces the outer static constructor to finish before any time-domain field is
            /// returned; the nested classes below do the same for their own properties.
            /// </summary>
            static TimeDomain ()
            {
                Initialize ();
            }

            #endregion


            #region Public properties

            /// <summary>
            /// These five properties return reference rectifiers with no base definition, each the
            /// only member of its own family.
            /// </summary>
            static public Rectifier Mean
            {
                get
                {
                    return m_timeDomainMean;
                }
            }

            static public Rectifier Minimum
            {
                get
                {
                    return m_timeDomainMinimum;
                }
            }

            static public Rectifier Maximum
            {
                get
                {
                    return m_timeDomainMaximum;
                }
            }

            static public Rectifier ElectricalDc
            {
                get
                {
                    return m_timeDomainElectricalDc;
                }
            }

            static public Rectifier CommonModeVoltage
            {
                get
                {
                    return m_timeDomainCommonModeVoltage;
                }
            }

            #endregion


            #region Public types

            /// <summary>
            /// Provides a set of predefined rectifiers for the true average family.
            /// </summary>
            public static class TrueAverage
            {
                #region Construction and destruction

                /// <summary>
                /// Forces outer initialization before Average is read.
                /// </summary>
                static TrueAverage ()
                {
                    Initialize ();
                }

                #endregion


                #region Public properties

                /// <summary>
                /// A reference with no base. The average obtained by scaling rms is a separate
                /// rectifier, TrueRms.ScaledAverage, in the same Average family.
                /// </summary>
                static public Rectifier Average
                {
                    get
                    {
                        return m_timeDomainTrueAverageAverage;
                    }
                }

                #endregion
            }

            /// <summary>
            /// Provides a set of predefined rectifiers for the true rms family.
            /// </summary>
            public static class TrueRms
            {
                #region Construction and destruction

                /// <summary>
                /// Forces outer initialization before any true rms rectifier is read.
                /// </summary>
                static TrueRms ()
                {
                    Initialize ();
                }

                #endregion


                #region Public properties

                /// <summary>
                /// Reference rectifier whose definition is the base of the three scaled members
                /// below, so it is created before them in the static constructor.
                /// </summary>
                static public Rectifier Rms
                {
                    get
                    {
                        return m_timeDomainTrueRmsRms;
                    }
                }

                /// <summary>
                /// Created with factor √2 ≈ 1.414, the sine-wave ratio of peak to rms: a sine of
                /// 1.0 rms has a peak of about 1.414.
                /// </summary>
                static public Rectifier ScaledPeak
                {
                    get
                    {
                        return m_timeDomainTrueRmsScaledPeak;
                    }
                }

                /// <summary>
                /// Created with factor 2√2 ≈ 2.828, the sine-wave ratio of peak-peak to rms: 1.0
                /// rms corresponds to about 2.828 peak-peak.
                /// </summary>
                static public Rectifier ScaledPeakPeak
                {
                    get
                    {
                        return m_timeDomainTrueRmsScaledPeakPeak;
                    }
                }

                /// <summary>
                /// Created with factor 2√2/π ≈ 0.900, the sine-wave ratio of rectified average to
                /// rms: 1.0 rms corresponds to about 0.900 average.
                /// </summary>
                static public Rectifier ScaledAverage
                {
                    get
                    {
                        return m_timeDomainTrueRmsScaledAverage;
                    }
                }

                #endregion
            }

            /// <summary>
            /// Provides a set of predefined rectifiers for the true peak family.
            /// </summary>
            public static class TruePeak
            {
                #region Construction and destruction

                /// <summary>
                /// Forces outer initialization before any true peak rectifier is read.
                /// </summary>
                static TruePeak ()
                {
                    Initialize ();
                }

                #endregion


                #region Public properties

                /// <summary>
                /// Reference rectifier and base of ScaledPeakPeak.
                /// </summary>
                static public Rectifier Peak
                {
                    get
                    {
                        return m_timeDomainTruePeakTruePeak;
                    }
                }

                /// <summary>
                /// Created with factor 2 on the true peak base: a peak of 1.5 corresponds to a
                /// peak-peak of 3.0 for a symmetric wave.
                /// </summary>
                static public Rectifier ScaledPeakPeak
                {
                    get
                    {
                        return m_timeDomainTruePeakScaledTruePeakPeak;
                    }
                }

                #endregion
            }

            /// <summary>
            /// Provides a set of predefined rectifiers for the true peak peak family.
            /// </summary>
            public static class TruePeakPeak
            {
                #region Construction and destruction

                /// <summary>
                /// Forces outer initialization before any true peak-peak rectifier is read.
                /// </summary>
                static TruePeakPeak ()
                {
                    Initialize ();
                }

                #endregion


                #region Public properties

                static public Rectifier PeakPeak
                {
                    get
                    {
                        return m_timeDomainTruePeakPeakTruePeakPeak;
                    }
                }

                /// <summary>
                /// Created with factor 0.5 on the true peak-peak base, the inverse of
                /// TruePeak.ScaledPeakPeak: 3.0 peak-peak corresponds to 1.5 peak.
                /// </summary>
                static public Rectifier ScaledPeak
                {
                    get
                    {
                        return m_timeDomainTruePeakPeakScaledTruePeak;
                    }
                }

                #endregion
            }

            #endregion
        }

        /// <summary>
        /// Provides a set of predefined rectifiers for the frequency domain.
        /// </summary>
        public static class FrequencyDomain
        {
            #region Construction and destruction

            /// <summary>
            /// Forces outer initialization when this class is first touched; each nested class
            /// below also does this itself.
            /// </summary>
            static FrequencyDomain ()
            {
                Initialize ();
            }

            #endregion


            #region Public types

            /// <summary>
            /// Provides a set of predefined rectifiers for the bandRms rms family.
            /// </summary>
            public static class BandRms
            {
                #region Construction and destruction

                /// <summary>
                /// Forces outer initialization before any band rms rectifier is read.
                /// </summary>
                static BandRms ()
                {
                    Initialize ();
                }

                #endregion


                #region Public properties

                /// <summary>
                /// Read from the definition of the Rms reference rectifier, which the three scaled
                /// members use as their base.
                /// </summary>
                public static RectifierGroupDefinition GroupDefinition
                {
                    get
                    {
                        return m_frequencyDomainBandRmsRms.Definition.Group;
                    }
                }

                static public Rectifier Rms
                {
                    get
                    {
                        return m_frequencyDomainBandRmsRms;
                    }
                }

                /// <summary>
                /// Uses the same factors as the time-domain true rms set: √2 here, 2√2 for
                /// ScaledPeakPeak and 2√2/π for ScaledAverage, all on the band Rms definition.
                /// </summary>
                static public Rectifier ScaledPeak
                {
                    get
                    {
                        return m_frequencyDomainBandRmsScaledPeak;
                    }
                }

                static public Rectifier ScaledPeakPeak
                {
                    get
                    {
                        return m_frequencyDomainBandRmsScaledPeakPeak;
                    }
                }

                static public Rectifier ScaledAverage
                {
                    get
                    {
                        return m_frequencyDomainBandRmsScaledAverage;
                    }
                }

                #endregion
            }

            /// <summary>
            /// Provides a set of predefined rectifiers for the line family which has the unique peak member that requires a band as rectifier
            /// parameter.
            /// </summary>
            public static class LineBandPeak
            {
                #region Construction and destruction

                /// <summary>
                /// Forces outer initialization before any line band peak rectifier is read.
                /// </summary>
                static LineBandPeak ()
                {
                    Initialize ();
                }

                #endregion


                #region Public properties

                /// <summary>
                /// Read from the BandPeak definition, the first of the two references in this
                /// class.
                /// </summary>
                public static RectifierGroupDefinition GroupDefinition
                {
                    get
                    {
                        return m_frequencyDomainLineBandPeakBandPeak.Definition.Group;
                    }
                }

                static public Rectifier BandPeak
                {
                    get
                    {
                        return m_frequencyDomainLineBandPeakBandPeak;
                    }
                }

                /// <summary>
                /// Created as a second, separate reference in the Peak family, not derived from
                /// BandPeak, so no factor links the two.
                /// </summary>
                static public Rectifier BandInterpolatedPeak
                {
                    get
                    {
                        return m_frequencyDomainLineBandPeakBandInterpolatedPeak;
                    }
                }

                #endregion
            }

            /// <summary>
            /// Provides a set of predefined rectifiers for the line family which has no parameter.
            /// </summary>
            public static class LinePeak
            {
                #region Construction and destruction

                /// <summary>
                /// Forces outer initialization before any line peak rectifier is read.
                /// </summary>
                static LinePeak ()
                {
                    Initialize ();
                }

                #endregion


                #region Public properties

                /// <summary>
                /// Read from the Rms reference definition, which Peak, PeakPeak and Average use as
                /// their base.
                /// </summary>
                public static RectifierGroupDefinition GroupDefinition
                {
                    get
                    {
                        return m_frequencyDomainLinePeakRms.Definition.Group;
                    }
                }

                static public Rectifier Rms
                {
                    get
                    {
                        return m_frequencyDomainLinePeakRms;
                    }
                }

                /// <summary>
                /// Scaled from the line Rms definition with √2; PeakPeak uses 2√2 and Average uses
                /// 2√2/π.
                /// </summary>
                static public Rectifier Peak
                {
                    get
                    {
                        return m_frequencyDomainLinePeakPeak;
                    }
                }

                static public Rectifier Average
                {
                    get
                    {
                        return m_frequencyDomainLinePeakAverage;
                    }
                }

                static public Rectifier PeakPeak
                {
                    get
                    {
                        return m_frequencyDomainLinePeakPeakPeak;
                    }
                }

                #endregion


                #region Public methods

                /// <summary>
                /// Builds a new list on every call, in the order Rms, Peak, Average, PeakPeak.
                /// Callers may change the returned list without affecting the provider's fields.
                /// </summary>
                static public IEnumerable<Rectifier> AllRectifiers ()
                {
                    return new List<Rectifier> ( new[] { m_frequencyDomainLinePeakRms, m_frequencyDomainLinePeakPeak, m_frequencyDomainLinePeakAverage, m_frequencyDomainLinePeakPeakPeak } );
                }

                #endregion
            }

            #endregion
        }

        /// <summary>
        /// Provides a set of predefined rectifiers for the phase family.
        /// </summary>
        public static class Phase
        {
            #region Construction and destruction

            /// <summary>
            /// Forces outer initialization before any phase rectifier or limit is read.
            /// </summary>
            static Phase ()
            {
                Initialize ();
            }

            #endregion


            #region Public properties

            /// <summary>
            /// The −π..π lead reference whose definition the other three phase rectifiers use as
            /// their base.
            /// </summary>
            static public Rectifier PhaseCosLeadNegativeAndPositive
            {
                get
                {
                    return m_phaseCosLeadNegativeAndPositive;
                }
            }

            static public Rectifier PhaseCosLeadAllPositive
            {
                get
                {
                    return m_phaseCosLeadAllPositive;
                }
            }

            static public Rectifier PhaseCosLagNegativeAndPositive
            {
                get
                {
                    return m_phaseCosLagNegativeAndPositive;
                }
            }

            static public Rectifier PhaseCosLagAllPositive
            {
                get
                {
                    return m_phaseCosLagAllPositive;
                }
            }

            /// <summary>
            /// Limits are radian PhysicalValues set in the static constructor: ±π for the two
            /// negative-and-positive variants, and 0 to 2π for the two all-positive ones.
            /// </summary>
            static public PhysicalValue	PhaseCosLeadNegativeAndPositiveMinimumValue
            {
                get
                {
                    return m_phaseCosLeadNegativeAndPositiveMinimumValue;
                }
            }

            static public PhysicalValue PhaseCosLeadAllPositiveMinimumValue
            {
                get
                {
                    return m_phaseCosLeadAllPositiveMinimumValue;
                }
            }

            static public PhysicalValue PhaseCosLagNegativeAndPositiveMinimumValuee
            {
                get
                {
                    return m_phaseCosLagNegativeAndPositiveMinimumValue;
                }
            }

            static public PhysicalValue PhaseCosLagAllPositiveMinimumValue
            {
                get
                {
                    return m_phaseCosLagAllPositiveMinimumValue;
                }
            }

            static public PhysicalValue PhaseCosLeadNegativeAndPositiveMaximumValue
            {
                get
                {
                    return m_phaseCosLeadNegativeAndPositiveMaximumValue;
                }
            }

            static public PhysicalValue PhaseCosLeadAllPositiveMaximumValue
            {
                get
                {
                    return m_phaseCosLeadAllPositiveMaximumValue;
                }
            }

            static public PhysicalValue PhaseCosLagNegativeAndPositiveMaximumValue
            {
                get
                {
                    return m_phaseCosLagNegativeAndPositiveMaximumValue;
                }
            }

            static public PhysicalValue PhaseCosLagAllPositiveMaximumValue
            {
                get
                {
                    return m_phaseCosLagAllPositiveMaximumValue;
                }
            }

            #endregion


            #region Public methods

            /// <summary>
            /// Returns a new list each call, in the order lead negative-and-positive, lead
            /// all-positive, lag negative-and-positive, lag all-positive.
            /// </summary>
            static public IEnumerable<Rectifier> AllRectifiers ()
            {
                return new List<Rectifier> ( new[] { m_phaseCosLeadNegativeAndPositive, m_phaseCosLeadAllPositive, m_phaseCosLagNegativeAndPositive, m_phaseCosLagAllPositive } );
            }

            /// <summary>
            /// Compares the argument with each of the four phase rectifiers in turn through
            /// object.Equals, which also accepts null, and returns the matching minimum. For
            /// example, PhaseCosLagAllPositive yields 0 rad and PhaseCosLeadNegativeAndPositive
            /// yields −π. Any other rectifier, including null or a non-phase rectifier such as
            /// TimeDomain.Mean, reaches the throw and raises NotSupportedException.
            /// </summary>
            static public PhysicalValue GetMinimumValue ( Rectifier phaseRectifier )
            {
                if ( Equals ( phaseRectifier, m_phaseCosLeadNegativeAndPositive ) )
                {
                    return m_phaseCosLeadNegativeAndPositiveMinimumValue;
                }

                if ( Equals ( phaseRectifier, m_phaseCosLeadAllPositive ) )
                {
                    return m_phaseCosLeadAllPositiveMinimumValue;
                }

                if ( Equals ( phaseRectifier, m_phaseCosLagNegativeAndPositive ) )
                {
                    return m_phaseCosLagNegativeAndPositiveMinimumValue;
                }

                if ( Equals ( phaseRectifier, m_phaseCosLagAllPositive ) )
                {
                    return m_phaseCosLagAllPositiveMinimumValue;
                }

                throw new NotSupportedException ();
            }

            /// <summary>
            /// Same matching as GetMinimumValue but returns the upper limit: π for the two
            /// negative-and-positive variants and 2π for the all-positive ones. Unknown or null
            /// input raises NotSupportedException.
            /// </summary>
            static public PhysicalValue GetMaximumValue ( Rectifier phaseRectifier )
            {
                if ( Equals ( phaseRectifier, m_phaseCosLeadNegativeAndPositive ) )
                {
                    return m_phaseCosLeadNegativeAndPositiveMaximumValue;
                }

                if ( Equals ( phaseRectifier, m_phaseCosLeadAllPositive ) )
                {
                    return m_phaseCosLeadAllPositiveMaximumValue;
                }

                if ( Equals ( phaseRectifier, m_phaseCosLagNegativeAndPositive ) )
                {
                    return m_phaseCosLagNegativeAndPositiveMaximumValue;
                }

                if ( Equals ( phaseRectifier, m_phaseCosLagAllPositive ) )
                {
                    return m_phaseCosLagAllPositiveMaximumValue;
                }

                throw new NotSupportedException ();
            }

            #endregion
        }

        #endregion

        
        #region Static fields

        /// <summary>
        /// Assigned only in the static constructor, each through AddRectifierFamily, so every one
        /// of these thirteen families is also an element of m_allFamilies.
        /// </summary>
        static private readonly RectifierFamily m_familyRms;
        static private readonly RectifierFamily m_familyPeak;
        static private readonly RectifierFamily m_familyPeakPeak;
        static private readonly RectifierFamily m_familyAverage;
        static private readonly RectifierFamily m_familyMean;
        static private readonly RectifierFamily m_familyMinimum;
        static private readonly RectifierFamily	m_familyMaximum;
        static private readonly RectifierFamily	m_familyElectricalDc;
        static private readonly RectifierFamily	m_familyCommonModeVoltage;
        static private readonly RectifierFamily	m_familyPhaseCosLeadNegativeAndPositive;
        static private readonly RectifierFamily	m_familyPhaseCosLeadAllPositive;
        static private readonly RectifierFamily	m_familyPhaseCosLagNegativeAndPositive;
        static private readonly RectifierFamily	m_familyPhaseCosLagAllPositive;
        /// <summary>
        /// Backing list of AllFamilies, filled in creation order.
        /// </summary>
        static private readonly List<RectifierFamily> m_allFamilies;

        /// <summary>
        /// Time-domain rectifiers. Each is built from the Id of a definition created in the static
        /// constructor; the scaled ones reference the Definition of their true rms, true peak or
        /// true peak-peak base.
        /// </summary>
        static private readonly Rectifier m_timeDomainTrueRmsRms;
        static private readonly Rectifier m_timeDomainTrueRmsScaledPeak;
        static private readonly Rectifier m_timeDomainTrueRmsScaledPeakPeak;
        static private readonly Rectifier m_timeDomainTrueRmsScaledAverage;
        static private readonly Rectifier m_timeDomainTrueAverageAverage;
        static private readonly Rectifier m_timeDomainTruePeakTruePeak;
        static private readonly Rectifier m_timeDomainTruePeakScaledTruePeakPeak;
        static private readonly Rectifier m_timeDomainTruePeakPeakTruePeakPeak;
        static private readonly Rectifier m_timeDomainTruePeakPeakScaledTruePeak;
        static private readonly Rectifier m_timeDomainMean;
        static private readonly Rectifier	m_timeDomainMinimum;
        static private readonly Rectifier	m_timeDomainMaximum;
        static private readonly Rectifier	m_timeDomainElectricalDc;
        static private readonly Rectifier	m_timeDomainCommonModeVoltage;

        /// <summary>
        /// Frequency-domain band rms set: one reference and three members scaled from it.
        /// </summary>
        static private readonly Rectifier m_frequencyDomainBandRmsRms;
        static private readonly Rectifier m_frequencyDomainBandRmsScaledPeak;
        static private readonly Rectifier m_frequencyDomainBandRmsScaledPeakPeak;
        static private readonly Rectifier m_frequencyDomainBandRmsScaledAverage;

        /// <summary>
        /// Frequency-domain line peak set: an rms reference and three members scaled from it.
        /// </summary>
        static private readonly Rectifier m_frequencyDomainLinePeakRms;
        static private readonly Rectifier m_frequencyDomainLinePeakPeak;
        static private readonly Rectifier m_frequencyDomainLinePeakAverage;
        static private readonly Rectifier m_frequencyDomainLinePeakPeakPeak;

        /// <summary>
        /// Two independent Peak-family references for the line band peak set.
        /// </summary>
        static private readonly Rectifier m_frequencyDomainLineBandPeakBandPeak;
        static private readonly Rectifier m_frequencyDomainLineBandPeakBandInterpolatedPeak;

        /// <summary>
        /// Phase rectifiers. The first is the lead reference; the other three convert to and from
        /// it through function pairs instead of a factor.
        /// </summary>
        static private readonly Rectifier	m_phaseCosLeadNegativeAndPositive;
        static private readonly Rectifier m_phaseCosLeadAllPositive;
        static private readonly Rectifier m_phaseCosLagNegativeAndPositive;
        static private readonly Rectifier m_phaseCosLagAllPositive;

        /// <summary>
        /// Lower limits in radians, returned by GetMinimumValue and by the Phase properties.
        /// </summary>
        static private readonly PhysicalValue m_phaseCosLeadNegativeAndPositiveMinimumValue;
        static private readonly PhysicalValue	m_phaseCosLeadAllPositiveMinimumValue;
        static private readonly PhysicalValue	m_phaseCosLagNegativeAndPositiveMinimumValue;
        static private readonly PhysicalValue	m_phaseCosLagAllPositiveMinimumValue;

        /// <summary>
        /// Upper limits in radians, returned by GetMaximumValue and by the Phase properties.
        /// </summary>
        static private readonly PhysicalValue m_phaseCosLeadNegativeAndPositiveMaximumValue;
        static private readonly PhysicalValue	m_phaseCosLeadAllPositiveMaximumValue;
        static private readonly PhysicalValue	m_phaseCosLagNegativeAndPositiveMaximumValue;
        static private readonly PhysicalValue	m_phaseCosLagAllPositiveMaximumValue;

        #endregion


        #region Static constructors

        /// <summary>
        /// Runs once, before the first access to any static member of this type. Every readonly
        /// field above can only be set here, and the steps must keep this order: list, then
        /// families, then each reference rectifier before the rectifiers that read its Definition.
        /// Reading a base field before it is assigned would pass null as the base definition.
        /// </summary>
        static SystemRectifierProvider ()
        {
			// A ResourceManager built from a type looks up the resources named after that type's
			// full name in its assembly.
			var resourceManager = new ResourceManager(typeof(SystemRectifierProvider));
			// The same manager is registered under three keys, so LantariaResourceHelper finds
			// these resources through any of them.
			LantariaResourceHelper.RegisterResourceProvider("2FE4B5BA-08A4-4ed4-913A-5B97DE489404", resourceManager);
            LantariaResourceHelper.RegisterResourceProvider("EA57AE9D-65B4-4d6b-B638-831D9664E2A8", resourceManager);
            LantariaResourceHelper.RegisterResourceProvider("BDB249F6-49BB-4e20-A2DB-9F76CFD15F21", resourceManager);

            // Created before any AddRectifierFamily call, because each call appends to this list.
            m_allFamilies = new List<RectifierFamily> ();

            // This order fixes the order of AllFamilies: Rms, Peak, PeakPeak, Average, Mean,
            // Minimum, Maximum, ElectricalDc and CommonModeVoltage, then the four phase families.
            m_familyRms               = AddRectifierFamily ( "7A7DB81F-7F64-4f30-9440-73E908C73B8E" );
            m_familyPeak              = AddRectifierFamily ( "BD351EB1-3EE7-47cc-962C-CD864B25AB3A" );
            m_familyPeakPeak          = AddRectifierFamily ( "46F2BB3E-3AA9-4f49-8F17-529B5852CB03" );
            m_familyAverage           = AddRectifierFamily ( "97F41870-811E-4e90-9DC0-ECDC9AC90704" );
            m_familyMean              = AddRectifierFamily ( "9050C481-0DD6-4304-B836-76F71F8E509C" );
            m_familyMinimum           = AddRectifierFamily ( "059A25C9-1902-40d4-B6C8-146AEFF1D396" );
            m_familyMaximum           = AddRectifierFamily ( "69ACB2EA-6739-41a1-818D-E951FFF0E172" );
            m_familyElectricalDc      = AddRectifierFamily ( "33EAC89A-6580-43d1-8572-C485A2440C1E" );
            m_familyCommonModeVoltage = AddRectifierFamily ( "F189C298-2A38-41dc-A20E-46E8D30B6F38" );

            // Phase families come last in AllFamilies.
            m_familyPhaseCosLeadNegativeAndPositive = AddRectifierFamily ( "C7D5EE1A-9C07-4358-9AE1-C64FEC6EA82E" );
            m_familyPhaseCosLeadAllPositive         = AddRectifierFamily ( "E42CF9FA-53FC-4d28-9A2F-D45D04E74DB6" );
            m_familyPhaseCosLagNegativeAndPositive  = AddRectifierFamily ( "3B299716-32D7-40f8-950B-1C3AEA07F0D5" );
            m_familyPhaseCosLagAllPositive          = AddRectifierFamily ( "f7a153a4-cee4-4ac1-a75f-ea1b2a38eaa7" );

            //------------------------------------------------------------------------------------------
            #region Time domain

            //---- True rms
            m_timeDomainTrueRmsRms = new Rectifier ( RectifierDefinition.CreateReferenceRectifier ( "B29C50A8-27B7-4354-A69E-A13D709E55BE", "d603376d-dfac-4465-86a2-2e437826f120", m_familyRms ).Id );
            // The true rms reference was created just above. The three scaled rectifiers that
            // follow pass its Definition as their base, with the factors √2, 2√2 and 2√2/π.
            m_timeDomainTrueRmsScaledPeak = new Rectifier (
                RectifierDefinition.CreateRectifier ( "860F1E37-F53E-4c35-8009-5BA8BC70DB85", "8dbd98bf-f9c9-443f-87a6-400605ae4518", m_familyPeak, Math.Sqrt ( 2 ), m_timeDomainTrueRmsRms.Definition ).Id );
            // 2 × √2 ≈ 2.828: the peak-peak of a sine with 1.0 rms.
            m_timeDomainTrueRmsScaledPeakPeak =
                new Rectifier (
                    RectifierDefinition.CreateRectifier ( "B24EE93A-CB6F-41e9-8710-5CC345A723C7", "4be611fe-4f4e-456b-9057-28a6a3e71e44", m_familyPeakPeak, 2 * Math.Sqrt ( 2 ), m_timeDomainTrueRmsRms.Definition ).Id );
            // 2√2/π ≈ 0.900: the rectified average of a sine with 1.0 rms.
            m_timeDomainTrueRmsScaledAverage =
                new Rectifier (
                    RectifierDefinition.CreateRectifier ( "534D33DB-5A0D-4b63-A1DD-CF0052063A62", "e4dfd679-3ac4-4e21-82eb-6fe664b17392", m_familyAverage, 2 * Math.Sqrt ( 2 ) / Math.PI, m_timeDomainTrueRmsRms.Definition ).Id );

            //---- True peak
            m_timeDomainTruePeakTruePeak        = new Rectifier ( RectifierDefinition.CreateReferenceRectifier ( "F49D393B-E15F-4145-AC0C-9EAD1F029382", "bd1c24da-0f93-49f7-af00-bca82c105052", m_familyPeak ).Id );
            // Peak-peak is derived from the true peak reference with factor 2, so that reference
            // must be assigned first.
            m_timeDomainTruePeakScaledTruePeakPeak =
                new Rectifier ( RectifierDefinition.CreateRectifier ( "4DB0739F-5C7E-4581-94B6-D56167E3593C", "ded3c01f-38bf-4507-8f29-f2ffc20c51c3", m_familyPeakPeak, 2, m_timeDomainTruePeakTruePeak.Definition ).Id );

            //---- True peak peak
            m_timeDomainTruePeakPeakTruePeakPeak = new Rectifier ( RectifierDefinition.CreateReferenceRectifier ( "31E99D69-8E3C-468A-BFEA-BC70DC49B5AE", "c06e0af5-b75f-4840-8f7e-12c157ed2b63", m_familyPeakPeak ).Id );
            // Peak is derived from the true peak-peak reference with factor 0.5, the inverse of
            // the factor just above.
            m_timeDomainTruePeakPeakScaledTruePeak = new Rectifier (
                RectifierDefinition.CreateRectifier ( "C04A9F39-45EE-4940-88BB-9BDE3E43D696", "6af7b192-469c-454f-a8d9-cecf80734ea6", m_familyPeak, 0.5, m_timeDomainTruePeakPeakTruePeakPeak.Definition ).Id );

            //---- True average
            m_timeDomainTrueAverageAverage = new Rectifier ( RectifierDefinition.CreateReferenceRectifier ( "372C01C5-DC68-44a1-8E6D-03194ADE897A", "e8b9212d-3b70-49f1-ad5e-74c0b9f652f1", m_familyAverage ).Id );

            //---- Mean
            m_timeDomainMean = new Rectifier ( RectifierDefinition.CreateReferenceRectifier ( "900B67D3-7747-464d-87D0-0A648FEE68C0", "22e4b967-6e1a-4dd1-8db9-f95490e61e21", m_familyMean ).Id );

            //---- Minimum
            m_timeDomainMinimum = new Rectifier ( RectifierDefinition.CreateReferenceRectifier ( "8FC283A6-59ED-4419-BED2-A8914ADFDAEA", "d8623684-8e62-435b-8d77-585a34e3cfc1", m_familyMinimum ).Id );
            
            //---- Maximum
            m_timeDomainMaximum = new Rectifier ( RectifierDefinition.CreateReferenceRectifier ( "87D3C09B-25F1-40b0-8068-DEED57D5FB7C", "67f04834-ae45-4da9-8960-065769dae419", m_familyMaximum ).Id );

            //---- Electrical Dc
            m_timeDomainElectricalDc = new Rectifier ( RectifierDefinition.CreateReferenceRectifier ( "F41119C9-A7D8-4166-9F4D-43470C10E798", "145f1bba-5aff-49a6-8aa6-3f56b767e634", m_familyElectricalDc).Id );

            //---- CommonModeVoltage
            m_timeDomainCommonModeVoltage = new Rectifier ( RectifierDefinition.CreateReferenceRectifier ( "53419589-3CCE-45d8-9F50-F3E043DD16ED", "f32bd9ea-9bf6-409c-97e8-29d81105e03e", m_familyCommonModeVoltage ).Id );

            #endregion

            #region Frequency domain

            //---- Band rms
            m_frequencyDomainBandRmsRms =
                new Rectifier ( RectifierDefinition.CreateReferenceRectifier ( "C02C7ECD-37C1-402b-862C-4DF9C408EC03", "e0e56fca-62ba-4285-8e2e-7f0bd325c6f2", m_familyRms ).Id );
            // Band rms repeats the true rms factors, but on the band rms reference definition, so
            // the time-domain and frequency-domain sets stay separate even where they share a
            // family.
            m_frequencyDomainBandRmsScaledPeak =
                new Rectifier (
                    RectifierDefinition.CreateRectifier ( "6B512F02-1FC0-11cf-B5BB-08005A039EA0", "7bd1117b-a84c-4ec0-a86a-cc5a667c66df", m_familyPeak, Math.Sqrt ( 2 ), m_frequencyDomainBandRmsRms.Definition ).Id );
            m_frequencyDomainBandRmsScaledPeakPeak =
                new Rectifier (
                    RectifierDefinition.CreateRectifier ( "622CE221-1048-4366-8AE3-9445F13ACB03", "b0a3f443-30ea-4b0a-9fe8-c6006e7bd2b3", m_familyPeakPeak, 2 * Math.Sqrt ( 2 ), m_frequencyDomainBandRmsRms.Definition ).Id );
            m_frequencyDomainBandRmsScaledAverage =
                new Rectifier (
                    RectifierDefinition.CreateRectifier ( "A2780FF5-FB72-4b66-97B3-84042E49736F", "047fde9f-dd1f-428b-96e7-21968eae4a9b", m_familyAverage, 2 * Math.Sqrt ( 2 ) / Math.PI, m_frequencyDomainBandRmsRms.Definition ).Id );

            //---- Line band peak
            m_frequencyDomainLineBandPeakBandPeak = new Rectifier ( RectifierDefinition.CreateReferenceRectifier ( "BB66E07C-8917-4120-8467-D311E841EE92", "6d39bfdf-d5a5-4c41-a844-aed1fd6dc363", m_familyPeak ).Id );
            // A second Peak reference with no base, independent of BandPeak.
            m_frequencyDomainLineBandPeakBandInterpolatedPeak =
                new Rectifier ( RectifierDefinition.CreateReferenceRectifier ( "55523C9D-C63E-4187-AFEA-25CA20D375E0", "23aa3a71-bae5-478f-aeda-bf403bbce55d", m_familyPeak ).Id );

            //---- Line peak
            m_frequencyDomainLinePeakRms = new Rectifier ( RectifierDefinition.CreateReferenceRectifier ( "5A234A37-334D-4432-B717-6244582697D3", "0f6afcc1-f025-44e0-9fdf-20999a48c1f7", m_familyRms ).Id );

            // Both this and the following two members derive from the line peak rms reference
            // created just above; Average is assigned last, although AllRectifiers lists it before
            // PeakPeak.
            m_frequencyDomainLinePeakPeak =
                new Rectifier ( RectifierDefinition.CreateRectifier ( "DFB82370-012A-11d3-8C90-000000000000", "159d7673-8f2c-48f5-b490-6a0064c24955", m_familyPeak, Math.Sqrt ( 2 ), m_frequencyDomainLinePeakRms.Definition ).Id );
            m_frequencyDomainLinePeakPeakPeak =
                new Rectifier ( RectifierDefinition.CreateRectifier ( "2941FB7F-774D-42ba-BA8F-645F07E34196", "9daf0b09-01f1-49b0-8ab5-5057a6aef390", m_familyPeakPeak, 2 * Math.Sqrt ( 2 ), m_frequencyDomainLinePeakRms.Definition ).Id );
            m_frequencyDomainLinePeakAverage =
                new Rectifier ( RectifierDefinition.CreateRectifier ( "90A8DA2A-FD99-43d1-934B-4DF80B840971", "e98bd87c-755c-4094-8278-2f61c38db22f", m_familyAverage, 2 * Math.Sqrt ( 2 ) / Math.PI, m_frequencyDomainLinePeakRms.Definition ).Id );

            #endregion

            #region Phase

            //----- Phase cos lead negative and positive
            m_phaseCosLeadNegativeAndPositive = new Rectifier ( RectifierCustomDefinition.CreateReferenceRectifier ( "594D0080-BB69-11d4-94A9-00C04F3594E2", "e7e53e78-7f55-486c-9fc9-e9ee42e0lf96", m_familyPhaseCosLeadNegativeAndPositive ).Id );

            // The lead reference above uses RectifierCustomDefinition. Its range is −π to π rad,
            // cast to float, about ±3.1416.
            m_phaseCosLeadNegativeAndPositiveMinimumValue = new PhysicalValue ( (float) -Math.PI, SystemUnitsProvider.Units.Radian, true );
            m_phaseCosLeadNegativeAndPositiveMaximumValue = new PhysicalValue ( (float) Math.PI, SystemUnitsProvider.Units.Radian, true );

            //----- Phase cos lead all positive
            m_phaseCosLeadAllPositive =
                new Rectifier ( RectifierCustomDefinition.CreateRectifier ( "C470BF45-BB93-11d4-94A9-00C04F3594E2", "4ca36eee-a770-40ea-924e-5d2b246c5def", m_familyPhaseCosLeadAllPositive,
                                                                            // if greater than 180, then value = value - 360, else no change
                                                                            v => (float) ( v > Math.PI ? v - Math.PI * 2 : v ),
                                                                            // if negative, then value = value + 360, else no change
                                                                            v => (float) ( v < 0 ? v + Math.PI * 2 : v ),
                                                                            m_phaseCosLeadNegativeAndPositive.Definition ).Id );

            // The function pair above maps between this 0 to 2π range and the −π to π reference.
            // The second function lifts negatives by 2π: −1.0 becomes about 5.283. The first
            // lowers values above π by 2π: 5.283 becomes −1.0. The pair therefore round-trips.
            m_phaseCosLeadAllPositiveMinimumValue = new PhysicalValue ( 0, SystemUnitsProvider.Units.Radian, true );
            m_phaseCosLeadAllPositiveMaximumValue = new PhysicalValue ( 2 * (float) Math.PI, SystemUnitsProvider.Units.Radian, true );

            //----- Phase cos lag negative and positive
            m_phaseCosLagNegativeAndPositive =
                new Rectifier ( RectifierCustomDefinition.CreateRectifier ( "DEA4DAA0-FBD6-11d4-94A9-00C04F3594E2", "09104a02-fa88-4b59-8e24-b69c2a12f2f4", m_familyPhaseCosLagNegativeAndPositive, v => v * -1, v => v * -1, m_phaseCosLeadNegativeAndPositive.Definition ).Id );

            // Lag with sign range is the lead reference negated in both directions: a lead of 1.0
            // rad is a lag of −1.0 rad, and back again. The range stays −π to π.
            m_phaseCosLagNegativeAndPositiveMinimumValue = new PhysicalValue ( (float) -Math.PI, SystemUnitsProvider.Units.Radian, true );
            m_phaseCosLagNegativeAndPositiveMaximumValue = new PhysicalValue ( (float) Math.PI, SystemUnitsProvider.Units.Radian, true );

            //----- Phase cos lag all positive
            m_phaseCosLagAllPositive =
                new Rectifier ( RectifierCustomDefinition.CreateRectifier ( "15884782-48cb-4cbc-95eb-23e8428125f7", "f8c399de-3a49-428b-ba2b-c0033d3eabdb", m_familyPhaseCosLagAllPositive,
                                                                            v => (float) ( v <= Math.PI ? v * -1 : Math.PI * 2 - v ),
                                                                            v => (float) ( v > 0 ? -v + Math.PI * 2 : -v ),
                                                                            m_phaseCosLeadNegativeAndPositive.Definition ).Id );

            // The lag all-positive function pair above also converts against the lead reference.
            // The second function maps a lead of 1.0 to 2π − 1.0 ≈ 5.283 and a lead of −1.0 to
            // 1.0. The first maps 5.283, being above π, back to 2π − 5.283 = 1.0, and maps 1.0,
            // being at most π, to −1.0. Values therefore round-trip within 0 to 2π.
            m_phaseCosLagAllPositiveMinimumValue = new PhysicalValue ( 0, SystemUnitsProvider.Units.Radian, true );
            m_phaseCosLagAllPositiveMaximumValue = new PhysicalValue ( 2 * (float) Math.PI, SystemUnitsProvider.Units.Radian, true );

            #endregion
        }

        #endregion
    }
}
