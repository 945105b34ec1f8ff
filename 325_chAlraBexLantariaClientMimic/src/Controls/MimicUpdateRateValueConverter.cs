using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls
{
    public class MimicUpdateRateValueConverter : Int32Converter
    {
    }
}
