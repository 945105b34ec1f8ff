using System;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Base
{
    [Serializable]
    public class BaseTransparentMimicComponent : BaseMimicComponent
    {
        private const int WS_EX_TRANSPARENT = 0x20;

        protected BaseTransparentMimicComponent()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ExStyle |= WS_EX_TRANSPARENT;
                return createParams;
            }
        }
    }
}
