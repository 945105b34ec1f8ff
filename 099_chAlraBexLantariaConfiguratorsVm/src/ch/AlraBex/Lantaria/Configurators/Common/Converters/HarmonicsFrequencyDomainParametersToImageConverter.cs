/*
 * Turns two values from a WPF multi-binding, a reference order and a number of harmonics, into a
 * bitmap. If either value is not a boxed int the converter returns null, so the target gets no
 * image. The reference order picks one of three image pairs (order 1, order 2, or order 3 and
 * above), and the harmonics count picks the zero or the positive image of that pair. A negative
 * count or an order below 1 throws ArgumentOutOfRangeException, and converting back is not
 * supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Common.Converters
{
    public class HarmonicsFrequencyDomainParametersToImageConverter : IMultiValueConverter
    {
        public Object Convert(Object[] values, Type targetType, Object parameter,
                              CultureInfo culture)
        {
            int  referenceOrder, numHarmonics;

            // values[0] must be a boxed int. A null, unset or otherwise typed value returns null
            // here instead of failing on the cast.
            switch (values[0])
            {
                case int _:
                    referenceOrder = (int) values[0];
                    break;
                default:
                    return null;
            }

            switch (values[1])
            {
                case int _:
                    numHarmonics = (int) values[1];
                    break;
                default:
                    return null;
            }

            // Example: referenceOrder 2 with numHarmonics 3 goes to case 2, then to case >= 1, and
            // returns the second image of that branch.
            switch (referenceOrder)
            {
                case 1:

                    switch (numHarmonics)
                    {
                        case 0:
                            return new BitmapImage(new("pack://application:,,,/CymeDor Configurator;component/Resources/Images/FrequencyDomainParameters/Harmonics_OFF_EvenHarmonics_OFF.png"));
                        // Relational pattern: every positive count shares one image, so 1 and 10
                        // give the same bitmap.
                        case >= 1:
                            return new BitmapImage(new("pack://application:,,,/CymeDor Configurator;component/Resources/Images/FrequencyDomainParameters/Harmonics_ON_EvenHarmonics_OFF.png"));
                        // Only negative counts get here.
                        default:
                            throw new ArgumentOutOfRangeException(nameof(numHarmonics), numHarmonics, null);
                    }

                case 2:

                    switch (numHarmonics)
                    {
                        case 0:
                            return new BitmapImage(new("pack://application:,,,/CymeDor Configurator;component/Resources/Images/FrequencyDomainParameters/Harmonics_OFF_EvenHarmonics_ON.png"));
                        case >= 1:
                            return new BitmapImage(new("pack://application:,,,/CymeDor Configurator;component/Resources/Images/FrequencyDomainParameters/Harmonics_ON_EvenHarmonics_ON.png"));
                        default:
                            throw new ArgumentOutOfRangeException(nameof(numHarmonics), numHarmonics, null);
                    }

                // All orders from 3 upward share this branch, so order 7 with 0 harmonics returns
                // the first image below.
                case >= 3:
                    switch (numHarmonics)
                    {
                        case 0:
                            return new BitmapImage(new("pack://application:,,,/CymeDor Configurator;component/Resources/Images/FrequencyDomainParameters/Harmonics_OFF.png"));
                        case >= 1:
                            return new BitmapImage(new("pack://application:,,,/CymeDor Configurator;component/Resources/Images/FrequencyDomainParameters/Harmonics_ON.png"));
                        default:
                            throw new ArgumentOutOfRangeException(nameof(numHarmonics), numHarmonics, null);
                    }

                // Reached for a reference order of zero or below.
                default:
                    throw new ArgumentOutOfRangeException(nameof(referenceOrder), numHarmonics, null);
            }
        }

        /// <summary>
        /// Throws on every call, so bindings that use this converter work only from source to
        /// target.
        /// </summary>
        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, CultureInfo culture) { throw new NotImplementedException(); }
    }
}
