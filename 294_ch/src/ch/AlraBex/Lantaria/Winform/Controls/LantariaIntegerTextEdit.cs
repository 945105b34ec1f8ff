/*
 * Integer edit on the base numeric editor. Its range is that of int, its zero is the int 0 and
 * only the culture negative sign is admitted. There is no decimal separator, and scientific
 * notation is off for both display and input. Parsing adds an int.TryParse after the base parse.
 */
using System;
using System.ComponentModel;
using DevExpress.Utils;

namespace ch.AlraBex.Lantaria.Winform.Controls
{
    public class LantariaIntegerTextEdit : LantariaNumericTextEdit
    {
        private IContainer components = null;

        #region Properties

        public override double Min 
        { 
            get 
            {
                // The int limits are converted to double to match the base range properties.
                return Convert.ToDouble(int.MinValue);
            } 
        }

        public override double Max 
        { 
            get 
            {
                return Convert.ToDouble(int.MaxValue);
            } 
        }

        public override object DefaultZeroValue
        { 
            get 
            {
                return 0;
            } 
        }

        public override string[] AdmittedSigns
        { 
            get 
            { 
                return new string[] { LantariaCultureInfo.CurrentCulture.NumberFormat.NegativeSign }; 
            } 
        }

        /// <summary>
        /// An empty string means integer text has no decimal separator.
        /// </summary>
        public override string DecimalSeparator { get { return string.Empty; } }

        public override string Description 
        { 
            get 
            { 
                return Winform.Properties.Resources.LantariaIntegerTextEdit_Description; 
            } 
        }

        public override ScientificNotationOption ScientificNotationDisplayOption
        {
            get
            { 
                // Integers are always shown in plain digits, matching the disabled exponent input
                // below.
                return ScientificNotationOption.NoScientificNotation; 
            } 
        }

        protected override bool AllowScientificNotationInput
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region Methods

        public LantariaIntegerTextEdit()
        {
            InitializeComponent();
        }

        protected override bool TryParseText(string text, out object result, out RepresentationError error)
        {
            // The base parse runs first; its error is kept when it fails.
            if (base.TryParseText(text, out result, out error))
            {
                int intValue;

                // This checking is made since can be too big for int.
                if (!int.TryParse(text, out intValue))
                {
                    error = RepresentationError.SpecificTypeParse;

                    return false;
                }

                // Text beyond int's range, such as 2147483648, fails int.TryParse above and is
                // reported as SpecificTypeParse; otherwise the int replaces the base result.
                result = intValue;
                error = RepresentationError.None;

                return true;
            }

            return false;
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
