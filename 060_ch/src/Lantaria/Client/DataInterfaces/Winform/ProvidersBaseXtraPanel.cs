/*
 * Base panel for the provider screens. The constructor passes the argument to XtraPanel, then
 * keeps the base's _argumentBase cast to ArgumentProviders for subclasses. InitWinformAccess
 * forwards to the base only when reGread is false.
 */
#region 版本 4.0 using 引用
using System.Data.Common;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using Lantaria.Data;
using Lantaria.Data.Common;
using Lantaria.Winform;
using Lantaria.Relation;
using Lantaria.Schema.Entity;
using Lantaria.RelationDescription.Winform;
#endregion


using LantariaCommon;

namespace Lantaria.Client.DataInterfaces.Winform
{
    /// <summary>
    /// 窗体基类 
    /// </summary>
    public partial class ProvidersBaseXtraPanel : XtraPanel
    {
        #region 属性
        /// <summary>
        /// Typed view of _argumentBase, set once in the constructor for derived panels to use.
        /// </summary>
        protected ArgumentProviders _argument;
        #endregion

        #region 构造函数
        public ProvidersBaseXtraPanel(ArgumentBase Argument)
            : base(Argument)
        {
            // An explicit cast, so a non-null _argumentBase of another type throws
            // InvalidCastException here.
            this._argument = (ArgumentProviders)_argumentBase;
        }
        #endregion


        #region 继承类可重载的虚方法
        protected override void InitWinformAccess(bool reGread)
        {
            // When reGread is true, nothing runs and the base initialization is skipped.
            if (!reGread)
            {
                base.InitWinformAccess(reGread);
            }
        }
        #endregion
    }
}
