/*
 * Base model whose NotifyChange raises PropertyChanged for a named property, and does nothing when
 * no handler is attached.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls
{
    public class MimicControlModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void NotifyChange(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
