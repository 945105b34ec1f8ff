/*
 * Numeric edit for single-precision floats that adds two checks to the base numeric editor. The
 * first counts significant digits against Precision. The second rejects values too close to zero
 * to be represented. GetNumberSignificantDigits feeds both the precision check and the dynamic
 * format string. A precision failure can be reported as roundable instead of invalid when the text
 * converts back to something other than NaN and holds no group separator. Parsing chains the base
 * parse with float.TryParse, and the virtual Precision and ZeroLimitValue let derived edits reuse
 * these checks with other limits.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace ch.AlraBex.Lantaria.Winform.Controls
{
    public class LantariaFloatTextEdit : LantariaNumericTextEdit
    {
        /// <summary>
        /// Threshold below which a non-zero magnitude is rejected as infinitely small;
        /// ZeroLimitValue returns it.
        /// </summary>
        public const float EPSILON = 9.99e-38F;

        /// <summary>
        /// Exponent format with six decimals, used for the range strings of MinRange and MaxRange.
        /// </summary>
        private const string NUMBER_FORMAT_STRING = "E6";

        /// <summary>
        /// Compared with the result of GetTextConvertedBackToValue; a match makes the value not
        /// roundable.
        /// </summary>
        private const string NAN_NUMBER = "NaN";

        private IContainer components = null;

        #region Properties

        public override double Min
        {
            get
            {
                // The float limits are widened to double because the base range properties are
                // double.
                return Convert.ToDouble(float.MinValue);
            }
        }

        public override double Max
        {
            get
            {
                return Convert.ToDouble(float.MaxValue);
            }
        }

        public override object DefaultZeroValue
        {
            get
            {
                return 0.0F;
            }
        }

        public override string[] AdmittedSigns
        {
            get
            {
                // Only the culture negative sign is admitted; no explicit positive sign is listed.
                return new string[] { LantariaCultureInfo.CurrentCulture.NumberFormat.NegativeSign };
            }
        }

        public virtual int Precision
        {
            get
            {
                // Maximum count of significant digits allowed by IsNumberValidRepresentable; also
                // shown in the precision tooltips.
                return 7;
            }
        }

        public virtual float ZeroLimitValue
        {
            get
            {
                return EPSILON;
            }
        }

        public override string Description
        {
            get
            {
                return Winform.Properties.Resources.LantariaFloatTextEdit_Description;
            }
        }

        public override string MinRange
        {
            get
            {
                return Min.ToString(NUMBER_FORMAT_STRING, LantariaCultureInfo.CurrentCulture).NormalizeScientificNotation();
            }
        }

        public override string MaxRange
        {
            get
            {
                return Max.ToString(NUMBER_FORMAT_STRING, LantariaCultureInfo.CurrentCulture).NormalizeScientificNotation();
            }
        }

        protected override bool AllowScientificNotationInput
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region Methods

        public LantariaFloatTextEdit()
        {
            InitializeComponent();
        }

        public int GetNumberSignificantDigits(string number)
        {
            double result;

            // Text that double.TryParse rejects returns -1, which IsNumberValidRepresentable
            // treats as out of range and so as a precision error.
            if (double.TryParse(number, out result))
            {
                int count = 0;

                string significantPart, exponentPart;

                if (number.SeparateScientificNumber(out significantPart, out exponentPart))
                {
                    // A value should only have significant digits in scientific notation.
                    number = significantPart;
                }

                // Sign and insignificant digits are dropped by the helper before counting; if
                // nothing is left, the count is 0.
                number = IgnoreAdmittedSignAndInsignificantDigits(number);

                if (string.IsNullOrWhiteSpace(number))
                {
                    return 0;
                }

                // Only digit characters add to the count, and separators and any other characters
                // add nothing, so once the significand has been split off exponent digits never
                // count; text reduced to 1.25 counts 3.
                for (int i = 0; i < number.Length; i++)
                {
                    if (char.IsDigit(number[i]))
                    {
                        count += 1;
                    }
                    else if (number[i].ToString() == DecimalSeparator)
                    {
                        // That separator isn't important.
                    }
                    else if (number[i].ToString() == GroupSeparator)
                    {
                        // That separator isn't important.
                    }
                }

                return count;
            }

            return -1;
        }

        public override bool IsNumberMeaningful(string number, out RepresentationError error)
        {
            // Base checks run first; a false result there keeps the base error.
            if (base.IsNumberMeaningful(number, out error))
            {
                float floatValue;

                // Parsing as float means inputs beyond float's smallest magnitudes come out as
                // zero or as a very small non-zero float here.
                if (float.TryParse(number, out floatValue))
                {
                    // A zero here can be a typed zero or an input that underflowed, such as 1e-50.
                    if (floatValue.Equals(DefaultZeroValue))
                    {
                        // Here we remove insignificant number at the right to see if some digits are non-zero.
                        string numberWithOnlySignificantNonZeroDigits = IgnoreAdmittedSignAndInsignificantDigits(number);

                        // If the helper leaves digits and they parse, the zero came from input
                        // with non-zero digits and is reported as infinitely small; an empty
                        // remainder lets the zero pass.
                        if (!string.IsNullOrWhiteSpace(numberWithOnlySignificantNonZeroDigits))
                        {
                            if (float.TryParse(numberWithOnlySignificantNonZeroDigits, out floatValue))
                            {
                                error = RepresentationError.InfinitelySmall;

                                return false;
                            }
                        }
                    }
                    else if (Math.Abs(floatValue) < ZeroLimitValue)
                    {
                        error = RepresentationError.InfinitelySmall;

                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        public override bool IsNumberValidRepresentable(string number, out RepresentationError error)
        {
            if (base.IsNumberValidRepresentable(number, out error))
            {
                // Digits are counted only after the base checks pass.
                int significativeDigits = GetNumberSignificantDigits(number);

                // A count of -1 from unparseable text falls outside this range; with Precision 7,
                // eight counted digits give a precision error.
                if (0 <= significativeDigits && significativeDigits <= Precision)
                {
                    error = RepresentationError.None;

                    return true;
                }

                error = RepresentationError.Precision;

                return false;
            }

            return false;
        }

        /// <summary>
        /// This function check if the exceed number is roundable or convertible.
        /// </summary>
        /// <param name="value">The number which the user typed.</param>
        /// <param name="textConvertedBackToValue">The value that will be set if the value is convertible.</param>
        /// <returns>If is convertible or not.</returns>
        public bool IsValueRoundable(string value, out string textConvertedBackToValue)
        {
            // The text is uppercased before conversion and before the group separator test.
            string upperValue = value.ToUpper();

            textConvertedBackToValue =
                this.GetTextConvertedBackToValue(upperValue);

            // Roundable only when conversion gives something other than NaN and the typed text
            // holds no group separator.
            return textConvertedBackToValue != NAN_NUMBER &&
                !upperValue.Contains(GroupSeparator);
        }

        protected override string GetDynamicToStringFormat(char format, string number)
        {
            // One less than the digit count becomes the number of decimals in the format, so three
            // counted digits with 'E' give E2; a count of 0, or the -1 for unparseable text, gives
            // an empty format.
            int precision = GetNumberSignificantDigits(number) - 1;

            return precision < 0 ? string.Empty : format + precision.ToString();
        }

        protected override bool TryParseText(string text, out object result, out RepresentationError error)
        {
            if (base.TryParseText(text, out result, out error))
            {
                float floatValue;

                // This checking is made due to the number can be too big to be represented by a Float.
                if (!float.TryParse(text, out floatValue))
                {
                    error = RepresentationError.SpecificTypeParse;

                    return false;
                }

                // The parsed float replaces whatever result the base parse produced.
                result = floatValue;
                error = RepresentationError.None;

                return true;
            }

            return false;
        }

        protected override bool IsValueRoundable(string value, RepresentationError error)
        {
            string textConvertedBackToValue;

            // Only precision errors can turn into rounding; every other error stays an invalid
            // entry.
            return error == RepresentationError.Precision &&
                IsValueRoundable(value.ToUpper(), out textConvertedBackToValue);
        }

        protected override string GetInvalidEntryToolTipText(string value, RepresentationError error)
        {
            // Format arguments are the typed value, Description and, for precision, the Precision
            // limit, in that order; other errors use the base text.
            switch (error)
            {
                case RepresentationError.Precision:
                    return string.Format(
                        Winform.Properties.Resources.LantariaFloatTextEdit_InvalidEntryToolTipText_Precision,
                        value,
                        Description,
                        Precision
                    );
                case RepresentationError.InfinitelySmall:
                    return string.Format(
                        Winform.Properties.Resources.LantariaFloatTextEdit_InvalidEntryToolTipText_InfinitelySmall,
                        value,
                        Description
                    );
                default:
                    return base.GetInvalidEntryToolTipText(value, error);
            }
        }

        protected override string GetValueRoundedToolTipText(string value)
        { 
            // Same arguments as the precision error text, used for values that were rounded
            // instead of rejected.
            return string.Format(
                Winform.Properties.Resources.LantariaFloatTextEdit_ValueRoundedToolTipText_Precision, 
                value, 
                Description, 
                Precision
            );
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Releases the designer container before the base control is disposed.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
