/*
 * Holds an X and Y integer coordinate pair as a mutable value type.
 */
using DevExpress.XtraEditors.Controls;

namespace Lantaria.Vision.Winform
{
    struct NativePoint
    {
        public int X;
        public int Y;
    }
}
