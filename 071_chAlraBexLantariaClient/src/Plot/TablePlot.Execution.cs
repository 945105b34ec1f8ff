using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Logging;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public partial class TablePlot
    {
        internal void Execute(Action action, Logger logger)
        {
            Win32WindowsExtension.Execute(this, action, logger);
        }
    }
}
