/*
 * Declares a disposable source of wizard step controls and of the data interfaces built from them,
 * which is also notified when the wizard succeeds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Forms.Wizard;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Factory
{
    public interface IGuiDataInterfaceFactory : IDisposable
    {
        /// <summary>
        /// Handlers receive the raising factory and its new step sequence, so a single handler can
        /// serve several factories.
        /// </summary>
        event Action<IGuiDataInterfaceFactory, IEnumerable<BaseWizardUserControl>> WizardStepsChanged;

        DataInterfaceType Type { get; }

        string Name { get; }

        IEnumerable<BaseWizardUserControl> WizardSteps { get; }

        int SortIndex { get; }

        Image Logo { get; }

        string Description { get; }

        IEnumerable<IDataInterface> CreateDataInterfaces();

        void HandleWizardSucceeded();
    }
}
