/*
 * Checks that the bands of a spectral bands processing node do not overlap. A private routine
 * compares every pair of bands and collects the bands that overlap any other band. The public
 * IsValid runs it and passes only when the collection is empty. The message-argument path runs the
 * same routine again and joins the overlapping bands' text with the localised comma and a space.
 */
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Properties;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace ch.AlraBex.Lantaria.Configuration.Cm.Validation
{
    public class FrequencyBandOverlapValidator : ConfigurationValidatorBase<CmSpectralBandsProcessing, IEnumerable<CmBand>>
    {
        public override Guid DefaultResultMessageId
        {
            get { return CmValidationResultMessageProvider.FrequencyBandOverlap; }
        }

        /// <summary>
        /// Discards the list of overlapping bands; only the yes or no answer is needed here.
        /// </summary>
        public override bool IsValid(CmSpectralBandsProcessing validable, Func<CmSpectralBandsProcessing, IEnumerable<CmBand>> propertyGetter, IConfigurationValidationSession validationSession)
        {
            List<string> overlappers;
            return IsValid(validable, propertyGetter, out overlappers);
        }

        /// <summary>
        /// Recomputes the overlaps rather than caching them, so the message always matches the
        /// current bands. With bands A, B and C where only A and C overlap, the single argument is
        /// "A" + comma + " " + "C", each part built with the band's ToString.
        /// </summary>
        protected override IEnumerable<object> GetSpecificMessageArguments(CmSpectralBandsProcessing validable, Func<CmSpectralBandsProcessing, IEnumerable<CmBand>> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            List<string> overlappers;
            IsValid(validable, propertyGetter, out overlappers);
            var bandOverlapping = new StringBuilder();
            for (var i = 0; i < overlappers.Count; i++)
            {
                if (i > 0)
                {
                    bandOverlapping.Append(Resource.Comma + " ");
                }
                bandOverlapping.Append(overlappers[i]);
            }
            return new object[] { bandOverlapping.ToString() };
        }

        /// <summary>
        /// Copies the bands into a list so the getter runs only once, then tests each unordered
        /// pair once, with j starting at i + 1. For three bands the pairs are (0,1), (0,2) and
        /// (1,2). Keying on Id means a band that overlaps several others is listed once. No bands,
        /// or a single band, gives an empty list and a valid result.
        /// </summary>
        private static bool IsValid(CmSpectralBandsProcessing validable, Func<CmSpectralBandsProcessing, IEnumerable<CmBand>> propertyGetter, out List<string> overlappers)
        {
            overlappers = new List<string>();
            var overlappingBands = new Dictionary<Guid, CmBand>();
            var bands = new List<CmBand>(propertyGetter(validable));
            for (var i = 0; i < bands.Count; i++)
            {
                for (var j = i + 1; j < bands.Count; j++)
                {
                    if (bands[i].Overlap(bands[j]))
                    {
                        if (!overlappingBands.ContainsKey(bands[i].Id))
                        {
                            overlappingBands.Add(bands[i].Id, bands[i]);
                        }
                        if (!overlappingBands.ContainsKey(bands[j].Id))
                        {
                            overlappingBands.Add(bands[j].Id, bands[j]);
                        }
                    }
                }
            }

            foreach (var overlapper in overlappingBands.Values)
            {
                overlappers.Add(overlapper.ToString());
            }

            return overlappers.Count == 0;
        }
    }
}
