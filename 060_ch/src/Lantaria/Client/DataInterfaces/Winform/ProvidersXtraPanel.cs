/*
 * Provider data panel: it passes its argument to ProvidersBaseXtraPanel, then builds its controls.
 */
#region 版本 4.0 using 引用
using System.Data.Common;
using Lantaria.Client.DataInterfaces;
#endregion


using System.Windows.Forms;

using DevExpress.XtraEditors;

using Lantaria.Winform;

namespace Lantaria.Client.DataInterfaces.Winform
{
    /// <summary>
    /// xms数据引擎数据管理窗体
    /// </summary>
    public partial class ProvidersXtraPanel : ProvidersBaseXtraPanel
    {
        #region 构造函数

        public ProvidersXtraPanel(ArgumentBase Argument)
            : base(Argument)
        {
            // Runs after the base constructors, so _argument is already set when the controls are
            // built.
            InitializeComponent();
        }

        #endregion
    }
}
