using System.Windows.Forms;
using Lantaria.Data;
using Lantaria.Mimic;
using Lantaria.Mimic.Graph;
using Lantaria.Mimic.Host;
using Lantaria.Mimic.PropertyHandler;
using RalroRen.Helpers.Common;

namespace CymeDorMimic
{
    /// <summary>
    /// Plain mutable value type; copies are independent, fields default to zero.
    /// </summary>
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
