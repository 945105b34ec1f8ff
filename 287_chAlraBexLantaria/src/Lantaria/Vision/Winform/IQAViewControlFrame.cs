using DevExpress.XtraEditors;

namespace Lantaria.Vision.Winform
{
    /// <summary>
    /// 数据浏览框架界面接口
    /// </summary>
    interface IQAViewControlFrame
    {
        /// <summary>
        /// 数据浏览主界面
        /// </summary>
        XtraUserControl UserControl { get; }
        /// <summary>
        /// 状态栏信息
        /// </summary>
        string InformationMessage { get; set; }
        /// <summary>
        /// 激活
        /// </summary>
        void Activate();
        /// <summary>
        /// 取消激活
        /// </summary>
        void Deactivate();
    }
}
