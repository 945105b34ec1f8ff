/*
 * Extends the float edit so that, when IsAngleValue is set and DisplayedAngleConvention is
 * assigned, values are parsed and shown through that convention. In that mode scientific notation
 * is turned off for display and input. Parsing must pass both the float edit's checks and the
 * convention's own TryParse. Formatted text gets the convention's sign character in front of or
 * after the number. When the convention puts the sign at the end, edit-value changes are rewritten
 * into a culture-signed form before they are taken. Without both settings every member falls back
 * to the float edit.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Winform.Controls
{
    /// <summary>
    /// Float edit that can show angles in a convention with its own sign characters, optionally
    /// placed after the number. Without IsAngleValue and a convention it acts as LantariaFloatTextEdit.
    /// </summary>
    public class LantariaAngleFloatTextEdit : LantariaFloatTextEdit
    {
        /// <summary>
        /// Designer container, created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components = null;

        #region Properties

        public override string[] AdmittedSigns
        {
            get
            {
                // Angle mode needs both the flag and a convention; with either missing, the float
                // edit's list holding only the culture negative sign applies.
                if (IsAngleValue && DisplayedAngleConvention != null)
                {
                    if (DisplayedAngleConvention.IsNumberSignAtEnd)
                    {
                        // When the convention writes its sign after the number, no sign list is
                        // returned at all.
                        return null;
                    }
                    else if (DisplayedAngleConvention.ShowAlwaysSign)
                    {
                        // When the sign is shown in front of every value, the DefaultSigns list
                        // replaces the negative-only list of the float edit; if neither convention
                        // option is set, the float edit's list is used.
                        return DefaultSigns;
                    }
                }

                return base.AdmittedSigns;
            }
        }

        public override ScientificNotationOption ScientificNotationDisplayOption
        { 
            get 
            {
                // Angle text always comes out in fixed notation, matching
                // AllowScientificNotationInput below, which turns off exponent input in the same
                // mode.
                if (IsAngleValue && DisplayedAngleConvention != null)
                {
                    return ScientificNotationOption.NoScientificNotation;
                }

                return base.ScientificNotationDisplayOption;
            }
        }

        /// <summary>
        /// Switches angle handling on; it has effect only while DisplayedAngleConvention is also
        /// set.
        /// </summary>
        public bool IsAngleValue { get; set; }

        /// <summary>
        /// Supplies sign characters, their placement and the final parse for angle mode; null keeps
        /// plain float behaviour.
        /// </summary>
        public AngleConvention DisplayedAngleConvention { get; set; }

        protected override bool AllowScientificNotationInput
        { 
            get 
            {
                if (IsAngleValue && DisplayedAngleConvention != null)
                {
                    return false;
                }

                return base.AllowScientificNotationInput;
            }
        }

        #endregion

        #region Methods

        public LantariaAngleFloatTextEdit()
        {
            InitializeComponent();
        }

        public override bool IsNumberValidRepresentable(string number, out RepresentationError error)
        { 
            // With a trailing sign, the text passes through TrimStartDefaultSigns before the float
            // checks count digits; in every other case it goes through unchanged.
            if (IsAngleValue && DisplayedAngleConvention != null && DisplayedAngleConvention.IsNumberSignAtEnd)
                return base.IsNumberValidRepresentable(TrimStartDefaultSigns(number), out error);
            else
                return base.IsNumberValidRepresentable(number, out error);
        }

        public override string GetTextFromValue(object number)
        {
            // The float edit formats first; angle mode only swaps the sign.
            string text = base.GetTextFromValue(number);

            if (IsAngleValue && DisplayedAngleConvention != null && DisplayedAngleConvention.ShowAlwaysSign)
            {
                // The value is unboxed as float, so number must hold a float here; zero gets an
                // empty sign and so is shown bare.
                string sign = GetAngleConventionSignFromNumber((float)number);

                // The culture negative sign is trimmed first, then the positive one, so a leading
                // sign of either kind is gone before the convention sign is added; for example
                // -12.5 becomes 12.5 with the convention's negative sign attached at the chosen
                // end.
                text = text.
                    TrimStart(LantariaCultureInfo.CurrentCulture.NumberFormat.NegativeSign.ToCharArray()).
                    TrimStart(LantariaCultureInfo.CurrentCulture.NumberFormat.PositiveSign.ToCharArray());

                if (DisplayedAngleConvention.IsNumberSignAtEnd)
                    return text + sign;
                else
                    return sign + text;
            }

            return text;
        }

        protected override void OnEditValuePreChanging(ChangingEventArgs e)
        {
            // Base handling of the new value runs before the rewrite below.
            base.OnEditValuePreChanging(e);

            if (IsAngleValue && DisplayedAngleConvention != null && DisplayedAngleConvention.IsNumberSignAtEnd)
            {
                float value;

                // Text the convention can't parse cancels the change, so the edit value is not
                // replaced.
                if (!DisplayedAngleConvention.TryParse(e.NewValue.ToString(), out value))
                {
                    e.Cancel = true;

                    return;
                }

                // Rebuilds the text with the culture sign derived from the parsed value in front,
                // after uppercasing, trimming whitespace and stripping any leading culture sign; a
                // zero value gets no sign.
                e.NewValue = GetRealSignFromNumber(value) +
                                  e.NewValue.ToString().ToUpper().
                                      Trim().
                                      TrimStart(LantariaCultureInfo.CurrentCulture.NumberFormat.NegativeSign.ToCharArray()).
                                      TrimStart(LantariaCultureInfo.CurrentCulture.NumberFormat.PositiveSign.ToCharArray());

                // IgnoreLastCharacter then gets the convention sign matching the parsed value's
                // sign, so the trailing character is handled against the right sign.
                e.NewValue = IgnoreLastCharacter(e.NewValue.ToString(), GetAngleConventionSignFromNumber(value));
            }
        }

        protected override bool TryParseText(string text, out object result, out RepresentationError error)
        {
            if (IsAngleValue && DisplayedAngleConvention != null)
            {
                // The float edit's checks must pass first; their error is kept when they fail.
                if (base.TryParseText(text, out result, out error))
                {
                    float floatValue;

                    // The convention's parse decides the stored value: its float replaces the
                    // result the float edit produced, and a failure is reported as
                    // SpecificTypeParse.
                    if (!DisplayedAngleConvention.TryParse(text, out floatValue))
                    {
                        error = RepresentationError.SpecificTypeParse;

                        return false;
                    }

                    result = floatValue;
                    error = RepresentationError.None;

                    return true;
                }

                return false;
            }

            return base.TryParseText(text, out result, out error);
        }

        /// <summary>
        /// Maps a value to the culture's sign strings; zero, and NaN because both comparisons are
        /// false, yield an empty string.
        /// </summary>
        protected static string GetRealSignFromNumber(float number)
        {
            if (number < 0)
                return LantariaCultureInfo.CurrentCulture.NumberFormat.NegativeSign;

            if (number > 0)
                return LantariaCultureInfo.CurrentCulture.NumberFormat.PositiveSign;

            return string.Empty;
        }

        /// <summary>
        /// Same mapping with the convention's sign characters; it needs DisplayedAngleConvention to
        /// be set.
        /// </summary>
        protected string GetAngleConventionSignFromNumber(float number)
        {
            if (number < 0)
                return DisplayedAngleConvention.NumberNegativeSign.ToString();

            if (number > 0)
                return DisplayedAngleConvention.NumberPositiveSign.ToString();

            return string.Empty;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container before the base control is disposed.
            if (disposing && (components != null))
            {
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
