/*
 * Configures a float editor for a duration in days: no signs, a minimum of 0 and a maximum tied to
 * TimeSpan.MaxValue.
 */
using System;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Winform.Controls
{
    public class LantariaTimeFloatTextEdit : LantariaFloatTextEdit
    {
        private IContainer components;

        public LantariaTimeFloatTextEdit() => InitializeComponent();

        #region Properties

        /// <summary>
        /// With no admitted signs, text starting with a positive or negative sign is rejected as
        /// meaningless.
        /// </summary>
        public override string[] AdmittedSigns => null;

        public override double Min => 0;

        /// <summary>
        /// TimeSpan.MaxValue.TotalDays is about 10,675,199.1; the float cast rounds it to the
        /// nearest float, 10675199.
        /// </summary>
        public override double Max => (float)TimeSpan.MaxValue.TotalDays;

        public override string MinRange => Min.ToString(LantariaCultureInfo.CurrentCulture);

        public override string MaxRange => Max.ToString(LantariaCultureInfo.CurrentCulture);

        public override string Description => global::ch.AlraBex.Lantaria.Winform.Properties.Resources.LantariaTimeFloatTextEdit_Description;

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
