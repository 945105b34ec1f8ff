/*
 * Panel derived from ProvidersBaseXtraPanel whose constructor only forwards the argument to the
 * base, where it is cast and stored as ArgumentProviders.
 */
using System.Data.Common;

using Lantaria.Winform;
using Lantaria.Data;

using DevExpress.XtraEditors;
using Lantaria.Client.DataInterfaces;

namespace Lantaria.Client.DataInterfaces.Winform
{
    /// <summary>
    /// xms数据引擎管理界面相关菜单、按钮的相关操作
    /// </summary>
    public partial class ProvidersViewProvidersWizard : ProvidersBaseXtraPanel
    {
        #region 构造函数
        public ProvidersViewProvidersWizard(ArgumentBase Argument)
            : base(Argument)
        { 
		}
        #endregion
    }
}
