/*
 * Gives plots the width and height to size their data for, through a lazily created singleton. The
 * methods are virtual and ChangeSizeHelper swaps the instance, so a subclass can replace the
 * screen-based values.
 */
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Client.Plot.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Utils
{
    public class SizeHelper
    {
        public static SizeHelper Instance
        {
            get
            {
                if (m_sizeHelper == null)
                {
                    m_sizeHelper = new SizeHelper();
                }
                return m_sizeHelper;
            }
        }
        /// <summary>
        /// Passing null makes the next read of Instance create a fresh default helper.
        /// </summary>
        public static void ChangeSizeHelper(SizeHelper sizeHelper)
        {
            m_sizeHelper = sizeHelper;
        }
        public virtual void GetZoomedResolution(out int width, out int height, DataCategory dataCategory)
        {
            width = GetWidthResolution(dataCategory);
            height = Screen.PrimaryScreen.Bounds.Height;
        }
        /// <summary>
        /// Single-point data uses the primary screen's width in pixels. Every other category takes
        /// PerformanceSettings.MaxDynamicItemsCount instead, so the width follows a setting rather
        /// than the screen.
        /// </summary>
        public virtual int GetWidthResolution(DataCategory dataCategory)
        {
            if (dataCategory == DataCategory.SinglePoint)
                return Screen.PrimaryScreen.Bounds.Width;
            return PerformanceSettings.Instance.MaxDynamicItemsCount;
        }

        private static SizeHelper m_sizeHelper;
    }
}
