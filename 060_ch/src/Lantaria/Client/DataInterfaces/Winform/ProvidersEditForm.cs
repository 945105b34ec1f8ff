/*
 * Edit form for a single entity record. Every constructor argument, including the parent
 * XtraPanel, connection and transaction, goes unchanged to EditFormBase. The only extra step is
 * InitializeComponent, which runs after the base constructor has finished.
 */
#region 版本 4.0 using 引用
using System;
using System.Data.Common;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Lantaria.Winform;
#endregion


using DevExpress.XtraWizard;
using Lantaria.Data;
using Lantaria.Data.Common;
using Lantaria.Relation;
using Lantaria.Winform.Customize;
using DevExpress.XtraEditors.DXErrorProvider;
using Lantaria.Client.DataInterfaces;
using LantariaCommon;
using Lantaria.Security;

namespace Lantaria.Client.DataInterfaces.Winform
{
    /// <summary>
    /// xms数据引擎维护实体编辑窗口类文件
    /// </summary>
    public partial class ProvidersEditForm : EditFormBase
    {
        #region 构造函数
        public ProvidersEditForm(string EntityID, string ID, string TransferID, string Code, string RelationShipID, string ProcessID, int Action, string PartOfTheUnit, XtraPanel f, string strQueryData, DbConnection conn, DbTransaction Transaction)
            : base(EntityID, ID, TransferID, Code, RelationShipID, ProcessID, Action, PartOfTheUnit, f, strQueryData, conn, Transaction)
        {
            // C# runs the base constructor first, so EditFormBase already holds the connection and
            // transaction when these controls are created.
            InitializeComponent();
        }
        #endregion
    }
}
