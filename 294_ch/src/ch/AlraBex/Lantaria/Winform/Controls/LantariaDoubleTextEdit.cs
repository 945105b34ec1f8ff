/*
 * Double-precision variant of the float edit. It widens the range to the full double limits, uses
 * 0.0 as its zero and raises the allowed significant digits to 15. Parsing gains a final
 * double.TryParse, while digit counting, the near-zero checks and the tooltips stay those of the
 * float edit.
 */
using System.ComponentModel;
using DevExpress.Utils;

namespace ch.AlraBex.Lantaria.Winform.Controls
{
    public class LantariaDoubleTextEdit : LantariaFloatTextEdit
    {
        private IContainer components = null;

        #region Properties

        public override double Min 
        { 
            get 
            {
                return double.MinValue;
            } 
        }

        public override double Max 
        { 
            get 
            {
                return double.MaxValue;
            } 
        }

        public override object DefaultZeroValue
        { 
            get 
            {
                return 0.0;
            } 
        }

        public override int Precision 
        { 
            get 
            {
                // Read by the inherited precision check: up to 15 counted significant digits are
                // accepted, against 7 in the float edit.
                return 15;
            } 
        }

        public override string Description 
        { 
            get 
            { 
                return Winform.Properties.Resources.LantariaDoubleTextEdit_Description; 
            } 
        }

        #endregion

        #region Methods

        public LantariaDoubleTextEdit()
        {
            InitializeComponent();
        }

        protected override bool TryParseText(string text, out object result, out RepresentationError error)
        {
            // The float edit's parse, including its float.TryParse, must succeed first; only then
            // is the text parsed again as double, and that value replaces the float result.
            if (base.TryParseText(text, out result, out error))
            {
                double doubleValue;

                if (!double.TryParse(text, out doubleValue))
                {
                    error = RepresentationError.SpecificTypeParse;

                    return false;
                }

                result = doubleValue;
                error = RepresentationError.None;

                return true;
            }

            return false;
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
