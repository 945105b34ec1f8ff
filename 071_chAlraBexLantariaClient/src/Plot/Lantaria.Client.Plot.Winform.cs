/*
 * Finds the rectifier families that every given series dimension supports, and checks whether a
 * set of ring-sector acceptance-region alarms all match one another. The axis overloads collect
 * each value dimension's float series dimension, drop nulls and pass the rest to the
 * series-dimension overload. That overload and the family-set overload both group families and
 * count them. A family is kept only when its count equals the number of inputs. Alarm matching
 * runs Distinct with a comparer chosen by value mode and expects one survivor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public static class RectifierHelper
    {
        public static IEnumerable<RectifierFamily> GetAvailableRectifierFamilies(ch.AlraBex.Lantaria.Client.AxisSystem.ValueAxis valueAxis)
        {
            // Only IValueDimension entries take part, and those with a null SeriesDimensionFloat
            // are removed first, so they cannot force an empty result.
            return GetAvailableRectifierFamilies((valueAxis.Dimensions.OfType<ch.AlraBex.Lantaria.Client.AxisSystem.IValueDimension>()).Select<ch.AlraBex.Lantaria.Client.AxisSystem.IValueDimension, ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat>((ch.AlraBex.Lantaria.Client.AxisSystem.IValueDimension vd) => vd.SeriesDimensionFloat).Where<ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat>((ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat s) => s != null));
        }

        public static IEnumerable<RectifierFamily> GetAvailableRectifierFamilies(IEnumerable<ch.AlraBex.Lantaria.Client.AxisSystem.ValueAxis> valueAxes)
        {
            // Dimensions of all axes are flattened into one sequence, so the result holds only
            // families shared by every series on every axis.
            return GetAvailableRectifierFamilies(((valueAxes.SelectMany<ch.AlraBex.Lantaria.Client.AxisSystem.ValueAxis, ch.AlraBex.Lantaria.Client.AxisSystem.IDimension>((ch.AlraBex.Lantaria.Client.AxisSystem.ValueAxis a) => a.Dimensions)).OfType<ch.AlraBex.Lantaria.Client.AxisSystem.IValueDimension>()).Select<ch.AlraBex.Lantaria.Client.AxisSystem.IValueDimension, ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat>((ch.AlraBex.Lantaria.Client.AxisSystem.IValueDimension vd) => vd.SeriesDimensionFloat).Where<ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat>((ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat s) => s != null));
        }

        public static IEnumerable<RectifierFamily> GetAvailableRectifierFamilies(IEnumerable<IEnumerable<RectifierFamily>> rectifierFamilies)
        {
            // Each family's total occurrences are compared against the number of sets. For
            // example, {A,B}, {A} and {A,C} give A:3, B:1 and C:1, so only A is returned. With no
            // sets, count is 0 and no family can match, so the result is empty.
            int count = rectifierFamilies.Count<IEnumerable<RectifierFamily>>();
            return ((from f in rectifierFamilies.SelectMany<IEnumerable<RectifierFamily>, RectifierFamily>((IEnumerable<RectifierFamily> f) => f)
                     group f by f).ToDictionary<IGrouping<RectifierFamily, RectifierFamily>, RectifierFamily, int>((IGrouping<RectifierFamily, RectifierFamily> g) => g.Key, delegate (IGrouping<RectifierFamily, RectifierFamily> g)
                     {
                         IGrouping<RectifierFamily, RectifierFamily> grouping = g;
                         return grouping.Count<RectifierFamily>();
                     })).Where<KeyValuePair<RectifierFamily, int>>((KeyValuePair<RectifierFamily, int> f) => f.Value == count).Select<KeyValuePair<RectifierFamily, int>, RectifierFamily>((KeyValuePair<RectifierFamily, int> f) => f.Key);
        }

        public static IEnumerable<RectifierFamily> GetAvailableRectifierFamilies(PhysicalQuantityInfo physicalQuantityInfo)
        {
            // ToArray gives a fixed array, so the repeated walks in the overload below (Any, the
            // projection and Count) all see the same items.
            return GetAvailableRectifierFamilies(physicalQuantityInfo.SeriesDimensions.ToArray<ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat>());
        }

        public static IEnumerable<RectifierFamily> GetAvailableRectifierFamilies(IEnumerable<ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat> seriesDimensions)
        {
            // If a dimension has no rectifier, no family can be common to all, so an empty array
            // is returned. An empty input passes this check and still yields nothing below.
            if (seriesDimensions.Any<ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat>((ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat d) => d.Rectifier == null))
            {
                return new RectifierFamily[0];
            }
            // Each dimension's rectifier contributes the families of its compatible rectifiers.
            // For example, two dimensions with families [F1,F2] and [F1] count F1:2 and F2:1, and
            // only F1 matches the dimension count of 2.
            return ((from f in (from d in seriesDimensions
                                select d.Rectifier).SelectMany<Rectifier, Rectifier>((Rectifier r) => r.CompatibleRectifiers).Select<Rectifier, RectifierFamily>((Rectifier r) => r.Family)
                     group f by f).ToDictionary<IGrouping<RectifierFamily, RectifierFamily>, RectifierFamily, int>((IGrouping<RectifierFamily, RectifierFamily> g) => g.Key, delegate (IGrouping<RectifierFamily, RectifierFamily> g)
                     {
                         IGrouping<RectifierFamily, RectifierFamily> grouping = g;
                         return grouping.Count<RectifierFamily>();
                     })).Where<KeyValuePair<RectifierFamily, int>>((KeyValuePair<RectifierFamily, int> f) => f.Value == seriesDimensions.Count<ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat>()).Select<KeyValuePair<RectifierFamily, int>, RectifierFamily>((KeyValuePair<RectifierFamily, int> f) => f.Key);
        }
    }

    public class RingSectorAcceptanceRegionAlarmHelper
    {
        /// <summary>
        /// A null argument throws, no alarms gives false, and one alarm gives true. Otherwise the
        /// result is true only when the value mode's comparer reduces all alarms to one distinct
        /// entry.
        /// </summary>
        public static bool AreAlarmsEqual(IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Alarms.IRingSectorAcceptanceRegionAlarm> alarms, ch.AlraBex.Lantaria.Client.AxisSystem.ValueMode valueMode)
        {
            if (alarms == null)
            {
                throw new ArgumentNullException("alarms");
            }
            if (!alarms.Any<ch.AlraBex.Lantaria.Common.Configuration.Alarms.IRingSectorAcceptanceRegionAlarm>())
            {
                return false;
            }
            if (alarms.Count<ch.AlraBex.Lantaria.Common.Configuration.Alarms.IRingSectorAcceptanceRegionAlarm>() == 1)
            {
                return true;
            }
            switch (valueMode)
            {
                case ch.AlraBex.Lantaria.Client.AxisSystem.ValueMode.EngineeringUnits:
                    // Distinct keeps the first alarm and drops each later one that is similar to
                    // an alarm already kept. A count of 1 therefore means every alarm was judged
                    // similar to the first.
                    return alarms.Distinct<ch.AlraBex.Lantaria.Common.Configuration.Alarms.IRingSectorAcceptanceRegionAlarm>(new SimilarAlarmComparer()).Count<ch.AlraBex.Lantaria.Common.Configuration.Alarms.IRingSectorAcceptanceRegionAlarm>() == 1;
                case ch.AlraBex.Lantaria.Client.AxisSystem.ValueMode.Fsd:
                    return alarms.Distinct<ch.AlraBex.Lantaria.Common.Configuration.Alarms.IRingSectorAcceptanceRegionAlarm>(new SimilarFsdAlarmComparer()).Count<ch.AlraBex.Lantaria.Common.Configuration.Alarms.IRingSectorAcceptanceRegionAlarm>() == 1;
                default:
                    // Value modes other than the two handled above throw NotSupportedException.
                    throw new NotSupportedException(string.Format("Not supported {0}.", valueMode));
            }
        }

        /// <summary>
        /// Equality here means IsSimilar, which is used for engineering-unit values.
        /// </summary>
        private class SimilarAlarmComparer : IEqualityComparer<ch.AlraBex.Lantaria.Common.Configuration.Alarms.IRingSectorAcceptanceRegionAlarm>
        {
            public bool Equals(ch.AlraBex.Lantaria.Common.Configuration.Alarms.IRingSectorAcceptanceRegionAlarm x, ch.AlraBex.Lantaria.Common.Configuration.Alarms.IRingSectorAcceptanceRegionAlarm y)
            {
                return x.IsSimilar(y);
            }

            public int GetHashCode(ch.AlraBex.Lantaria.Common.Configuration.Alarms.IRingSectorAcceptanceRegionAlarm obj)
            {
                // A constant hash places every alarm in one bucket, so Distinct decides by calling
                // Equals and does not need similar alarms to share a hash.
                return 0;
            }
        }
        /// <summary>
        /// This variant compares with IsSimilarFsd for Fsd values.
        /// </summary>
        private class SimilarFsdAlarmComparer : IEqualityComparer<ch.AlraBex.Lantaria.Common.Configuration.Alarms.IRingSectorAcceptanceRegionAlarm>
        {
            public bool Equals(ch.AlraBex.Lantaria.Common.Configuration.Alarms.IRingSectorAcceptanceRegionAlarm x, ch.AlraBex.Lantaria.Common.Configuration.Alarms.IRingSectorAcceptanceRegionAlarm y)
            {
                return x.IsSimilarFsd(y);
            }

            public int GetHashCode(ch.AlraBex.Lantaria.Common.Configuration.Alarms.IRingSectorAcceptanceRegionAlarm obj)
            {
                // The hash is constant for the same reason as in the engineering-unit comparer.
                return 0;
            }
        }
    }
}
