/*
 * Fills a combo box with severity levels, each shown with a name and a colored icon. Setting
 * SeverityLevels, Configuration or DataEntity rebuilds the whole list. Names and colors come from
 * the data entity first, else from the configuration, else from the level itself. The previous
 * selection is saved before the rebuild and put back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Controls
{
   public class LantariaSeverityLevelComboBox : LantariaComboBox
   {
      private SeverityLevel[] m_levels;
      private LantariaConfiguration m_configuration;
      private IDataEntity m_dataEntity;

      public SeverityLevel[] SeverityLevels
      {
         get { return m_levels; }
         set
         {
            m_levels = value;
            UpdateListItems();
         }
      }

      public LantariaConfiguration Configuration
      {
         get { return m_configuration; }
         set
         {
            m_configuration = value;
            UpdateListItems();
         }
      }

      public IDataEntity DataEntity
      {
         get { return m_dataEntity; }
         set
         {
            m_dataEntity = value;
            UpdateListItems();
         }
      }

      private void UpdateListItems()
      {
         object previousSelected = SelectedValue; // Save selected value to restore it afterward

         // Items and images are cleared first, so a null or empty level array leaves an empty list
         // and the saved selection is not restored.
         ListBoxItems.Clear();
         ImageList = null;

         if (m_levels != null && m_levels.Length > 0)
         {
            Func<SeverityLevel, string> nameCallback;
            Func<SeverityLevel, Color> colorCallback;
            
            if (m_dataEntity != null)
            {
               nameCallback = l => m_dataEntity.GetSeverityName(l, true);
               colorCallback = l => m_dataEntity.GetSeverityColor(l);
            }
            else if (m_configuration != null)
            {
               nameCallback = l => m_configuration.GetSeverityName(l, true);
               colorCallback = l => m_configuration.GetSeverityColor(l);
            }
            else
            {
               nameCallback = l => l.GetName(true);
               colorCallback = l => l.GetColor();
            }
            
            ImageList newImageList = new ImageList();

            // Maps each level to its icon position, for example levels [a, b, c] get images 0, 1,
            // 2; a level listed twice makes Add throw.
            var imageIndex = new Dictionary<SeverityLevel, int>(m_levels.Length);
            int count = 0;
            foreach (SeverityLevel level in m_levels)
            {
               newImageList.Images.Add(level.GetIcon(colorCallback(level)));
               imageIndex.Add(level, count);
               count++;
            }

            // Assigned only after every icon is added, so the combo box receives the complete
            // image list.
            ImageList = newImageList;

            foreach (SeverityLevel level in m_levels)
            {
               ListBoxItems.Add
               (
                  new NListBoxItem()
                  {
                     Text = nameCallback(level),
                     Tag = level,
                     ImageIndex = imageIndex[level]
                  }
               );
            }

            SelectedValue = previousSelected; // Restore selected value
         }
      }
   }
}
