/*
 * Panel derived from ProvidersBaseXtraPanel. Its constructor only hands the argument to the base,
 * which stores it as ArgumentProviders and handles Winform access setup. Apart from that
 * constructor, no members are declared in this part of the class.
 */
using System.Data.Common;

using Lantaria.Winform;
using Lantaria.Data;

using DevExpress.XtraEditors;
using DevExpress.Data.Browsing;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraGrid.Selection;
using DevExpress.XtraTreeList.Helpers;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using LantariaCommon;
using Lantaria.Data.Common;
using Lantaria.Winform.Customize;
using Lantaria.Procedure.Winform;
using Lantaria.Relation;
using Lantaria.Relation.Winform;
using System.Windows.Forms;
using Lantaria.Winform.Tool;
using Lantaria.Flow;
using DevExpress.XtraReports.UI;
using Lantaria.Client.DataInterfaces;
using DevExpress.Export;
using DevExpress.XtraPrinting;
using System.IO.Compression;
using DevExpress.XtraGrid;
using Lantaria.Relation.Query;
using DevExpress.XtraTreeList;

using ExcelDataReader;
using DevExpress.XtraGrid.Columns;

namespace Lantaria.Client.DataInterfaces.Winform
{
    /// <summary>
    /// xms数据引擎管理界面相关菜单、按钮的相关操作
    /// </summary>
    public partial class ProvidersViewProviders : ProvidersBaseXtraPanel
    {
        #region 构造函数
        /// <summary>
        /// The body is empty and, unlike ProvidersXtraPanel, does not call InitializeComponent, so
        /// all setup comes from the base constructors.
        /// </summary>
        public ProvidersViewProviders(ArgumentBase Argument)
            : base(Argument)
        {

        }
        #endregion
    }
}
