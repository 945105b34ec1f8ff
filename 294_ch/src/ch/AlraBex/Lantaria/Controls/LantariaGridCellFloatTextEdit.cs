using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Winform.Controls;

namespace ch.AlraBex.Lantaria.Controls
{
    /// <summary>
    /// Represents the float text edit to be used only in an auto-created grid cell.
    /// </summary>
    public class LantariaGridCellFloatTextEdit : LantariaFloatTextEdit
    {
        /// <summary>
        /// The container is created in InitializeComponent and released in Dispose. Nothing is
        /// added to it here.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The value to be stored in the database instead of the null values.
        /// </summary>
        public override object ReturnZeroValue => DBNull.Value;

        /// <summary>
        /// ctor
        /// </summary>
        public LantariaGridCellFloatTextEdit()
        {
            InitializeComponent();
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The null check covers an instance whose construction stopped before
            // InitializeComponent assigned components.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion
    }
}
