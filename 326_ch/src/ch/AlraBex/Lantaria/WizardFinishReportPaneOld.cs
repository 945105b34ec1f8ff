using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria {
    /// <summary>
    /// Simple text content pane for wizard dialog boxes
    /// </summary>
    [Obsolete]
    public class WizardFinishReportPaneOld : WizardTextPaneOld {
        private IContainer components;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="shortDescription">Pane short description title</param>
        /// <param name="longDescription">
        /// Pane long description title. The description can be separated by an endline character to
        /// be a multiple line description.
        /// </param>
        public WizardFinishReportPaneOld(string shortDescription, string longDescription)
            : base(shortDescription, longDescription) {
            // Runs after the base constructor chain, so the AutoScaleMode set below is the last
            // one applied.
            InitializeComponent();
        }

        /// <summary>
        /// Check if the current pane enables the back capability of the wizard associated.
        /// </summary>
        /// <returns>
        /// True if the back capacility is allowed, otherwise false
        /// </returns>
        public override bool AllowBack() {
            // The finish report is final: returning to earlier panes is not offered from it.
            return false;
        }

        /// <summary>
        /// Check if the current pane enables the cancel capability of the wizard associated.
        /// </summary>
        /// <returns>
        /// True if the cancel capacility is allowed, otherwise false
        /// </returns>
        public override bool AllowCancel() {
            // Cancelling is not offered either, which leaves finishing as the only way out of the
            // wizard.
            return false;
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container, so the Dispose override above has something to release.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
