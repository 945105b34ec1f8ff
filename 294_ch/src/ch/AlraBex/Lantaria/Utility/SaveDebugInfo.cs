using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Configuration.Utils.Helpers;

namespace ch.AlraBex.Lantaria.Utility
{
    public static class SaveDebugInfo
    {
        public static void Save(IWin32Window owner)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "Zip (*.zip)|*.zip";
                saveFileDialog.DefaultExt = "zip";
                saveFileDialog.AddExtension = true;
                saveFileDialog.FileName = ExecutionContext.Instance.EntryAssemblyName.Name + "_DebugInfo_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".zip";

                if (saveFileDialog.ShowDialog(owner) == DialogResult.OK)
                {
                    DebugInfo.SaveInfo(saveFileDialog.FileName);
                }
            }
        }
    }
}
