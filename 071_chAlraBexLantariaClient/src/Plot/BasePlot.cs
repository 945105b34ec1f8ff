/*
 * A DevExpress WinForms base control for plots that keeps an optional view model and passes the
 * model's post-processing event to an overridable hook. The control disposes the model along with
 * itself. The base members return null or do nothing, so derived plots supply the real behaviour.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Winform;


namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class BasePlot: XtraUserControl, ISeriesControlUI
    {
        
        private IContainer components;     

        public virtual BasePlotViewModel? ViewModel {get; }
        
        protected BasePlot(BasePlotViewModel? basePlotViewModel)
        {
            ViewModel = basePlotViewModel;
            // Routes each PostProcessCommandsHandled raise to HandlePostProcessCommands, with the
            // counts taken from the event args.
            ViewModel.PostProcessCommandsHandled += ViewModelOnPostProcessCommandsHandled;
            InitializeComponent();
        }

        /// <summary>
        /// Leaves ViewModel null, so no event is hooked and Dispose has no model to release.
        /// </summary>
        protected BasePlot()
        {
            InitializeComponent();
        }

        public virtual Image? GetImage()
        {
            return null;
        }

        public virtual Task ExecuteTask(Control? control, Action action, Logger logger, string taskDescription, bool disableDuringExecution = false, Cursor executionCursor = null)
        {
            return null;
        }

        protected virtual void HandlePostProcessCommands(int commandCount, int mergedCommandCount)
        {
        }


        private void ViewModelOnPostProcessCommandsHandled(BasePlotViewModel sender, PostProcessCommandsHandledEventArgs args)
        {
            HandlePostProcessCommands(args.CommandCount, args.MergedCommandCount);
        }
        

        
        protected override void Dispose(bool disposing)
        {
            // Runs whether or not disposing is true, while components are released only when
            // disposing is true.
            ViewModel?.Dispose();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }

        /// <summary>
        /// Has no setter, so the base getter stays null unless a derived class overrides it.
        /// </summary>
        public virtual IEnumerable<IDataSeries> SortedSeries { get; }
    }
}
