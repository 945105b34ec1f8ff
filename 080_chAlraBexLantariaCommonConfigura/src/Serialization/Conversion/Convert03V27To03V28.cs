/*
 * Upgrades a standard package document from version 3.27 to 3.28. Two value edits on
 * ModelDataAnalyzer objects rewrite the Formula property, 0 to 100 and -100 to 0. Every object of
 * the ten listed processing types then gets a new ChannelFormula child object, queued by its own
 * node identifier. All edits are applied together at the end.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion
{
    /// <summary>
    /// Converter from XML package version 27 to 28.
    /// <para>Updates the limits of the data analyzer and adds a formula object to the processings.</para>
    /// </summary>
    class Convert03V27To03V28 : GenericXmlUpgrade
    {
        /// <summary>
        /// Passes the version pair and DoUpdate to the base class, the same pattern as the other
        /// steps.
        /// </summary>
        public Convert03V27To03V28()
            : base(PackageIdentifier.Standard, new Version(3, 27), new Version(3, 28),
                DoUpdate)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            // The invariant culture keeps the text as "100" and "-100" whatever the machine's
            // culture. If edits run in list order, putting 0 to 100 first keeps a former -100 at 0
            // rather than carrying it on to 100.
            var modifications = new List<XmlObjectModification>
            {
                new XmlObjectPropertyValueModification(
                    nameof(Common.Configuration.ModelDataAnalyzer),
                    nameof(ChannelFormula.Formula), "0",
                    ((double)100).ToString(NumberFormatInfo.InvariantInfo)),
                
                new XmlObjectPropertyValueModification(
                    nameof(Common.Configuration.ModelDataAnalyzer),
                    nameof(ChannelFormula.Formula),
                    ((double)-100).ToString(NumberFormatInfo.InvariantInfo), "0")
            };

            // Union drops objects returned more than once, and ToList fixes the set before any
            // edit is queued.
            foreach (var processing in document
                         .GetObjects(nameof(ProcessingMovingAverage))
                         .Union(document.GetObjects(nameof(ProcessingMinMax)))
                         .Union(document.GetObjects(nameof(ProcessingPeakHold)))
                         .Union(document.GetObjects(nameof(ProcessingISO7919_AbsoluteShaftVibration)))
                         .Union(document.GetObjects(nameof(ProcessingDynamox)))
                         .Union(document.GetObjects(nameof(ProcessingPeak2PeakDC)))
                         .Union(document.GetObjects(nameof(ProcessingRMS)))
                         .Union(document.GetObjects(nameof(ProcessingPeak2Peak)))
                         .Union(document.GetObjects(nameof(ProcessingTrue)))
                         .Union(document.GetObjects(nameof(ProcessingTrueRMS))).ToList())
            {
                var nodeId = processing.NodeIdentifier;
                // New child: Formula "100" typed as String, an empty FormulaText, and MinValue and
                // MaxValue both "0" typed as Double.
                var newSubNode = new XmlObject(true, nameof(ChannelFormula),
                    new IXmlItem[]
                    {
                        new XmlProperty(nameof(ChannelFormula.Formula), nameof(String),
                            ((double)100).ToString(NumberFormatInfo.InvariantInfo)),
                        new XmlProperty(nameof(ChannelFormula.FormulaText), nameof(String), string.Empty),
                        new XmlProperty(nameof(ChannelFormula.MinValue), nameof(Double), ((double)0).ToString(
                            NumberFormatInfo.InvariantInfo)),
                        new XmlProperty(nameof(ChannelFormula.MaxValue), nameof(Double),
                            ((double)0).ToString(NumberFormatInfo.InvariantInfo))
                    }, nameof(ChannelFormula));
                // Addressed by the processing's own type and node identifier, so each processing
                // receives exactly one formula.
                modifications.Add(
                    new XmlObjectNewObjectModification(processing.NodeType, newSubNode,
                        nodeId));
            }

            // Applies the two analyzer edits and every queued formula insertion in one call.
            document.ApplyObjectModifications(modifications);
            return document;
        }
    }
}
