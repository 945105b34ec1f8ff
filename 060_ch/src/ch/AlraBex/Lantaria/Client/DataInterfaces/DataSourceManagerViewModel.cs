/*
 * Builds a BindingList of DataSourceViewModel with one entry for each interface in the facade,
 * each created with the given control. Dispose disposes every entry and then empties the list, so
 * the list is empty after disposal.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
    public class DataSourceManagerViewModel : IDisposable
    {
        public BindingList<DataSourceViewModel> DataSources { get; }

        public DataSourceManagerViewModel(Control control, DataInterfaceFacade dataInterfaceFacade)
        {
            if (control is null)
            {
                throw new ArgumentNullException(nameof(control));
            }
            if (dataInterfaceFacade is null)
            {
                throw new ArgumentNullException(nameof(dataInterfaceFacade));
            }

            this.DataSources = new BindingList<DataSourceViewModel>();

            dataInterfaceFacade.DataInterfaces.ForEach(i => this.DataSources.Add(new DataSourceViewModel(control, i)));
        }

        public void Dispose()
        {
            DataSources.ForEach(d => d.Dispose());
            DataSources.Clear();
        }
    }
}
