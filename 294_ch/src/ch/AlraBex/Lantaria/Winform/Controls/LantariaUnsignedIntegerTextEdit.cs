/*
 * Narrows the integer editor to values from 0 to 65535 without signs. Text must pass the parent's
 * parse and also parse as a ushort, and the stored result is the ushort.
 */
using System;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Winform.Controls
{
    public class LantariaUnsignedIntegerTextEdit : LantariaIntegerTextEdit
    {
        private IContainer components;

        public LantariaUnsignedIntegerTextEdit() => InitializeComponent();

        #region Properties

        public override double Min => 0;

        /// <summary>
        /// Matches ushort.MaxValue, so the range check agrees with the ushort parse below.
        /// </summary>
        public override double Max => 65535;

        public override string[] AdmittedSigns => null;

        public override string Description => global::ch.AlraBex.Lantaria.Winform.Properties.Resources.LantariaUnsignedIntegerTextEdit_Description;

        #endregion

        #region Overridden methods
        /// <summary>
        /// Runs the parent's parse first and keeps its error if that fails.
        /// </summary>
        protected override bool TryParseText(string text, out object result, out RepresentationError error)
        {
            if (base.TryParseText(text, out result, out error))
            {
                // Rejects text the parent accepts but ushort cannot read, such as "1e3" or "1.5",
                // with SpecificTypeParse.
                if (!ushort.TryParse(text, out var unsignedInteger))
                {
                    error = RepresentationError.SpecificTypeParse;
                    return false;
                }

                result = unsignedInteger;
                error = RepresentationError.None;
                return true;   
            }
            
            return false;
        }
        #endregion

        #region IDisposable Support
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion
    }
}
