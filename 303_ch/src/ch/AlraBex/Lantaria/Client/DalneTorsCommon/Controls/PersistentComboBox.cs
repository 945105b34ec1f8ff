using System;
using System.ComponentModel;
using System.IO;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
   /// <summary>
   /// A combo box that allows to save and restore its content from an history (stored in a file).
   /// The following code demonstrates a simple usage
   /// 
   /// m_persistedHistory.HistorySource = "AcquisitionEditorFolder";    // set this value in the designer to configure the file name
   /// m_persistedHistory.LoadHistory();                                // call this method to load the existing history
   /// m_persistedHistory.UpdateHistory();                              // call this method after a modification was made with TextChanged
   /// m_persistedHistory.PersistContent();                             // call this method to save the current history on disk
   /// </summary>
   [ToolboxItem(true)]
   public class PersistentComboBox : NComboBox
   {
      /// <summary>
      /// Shared by every instance, so log entries from all history combo boxes carry the same
      /// logger name.
      /// </summary>
      private static readonly Logger m_log = LoggerProvider.GetLogger("PersistentComboBox");

      /// <summary>
      /// Creates a new instance of the PersistentComboBox class.
      /// </summary>
      public PersistentComboBox()
      {
        InitializeComponent();

        // we need to setup default values to get the good behavior      
        Editable = true;
        // Inherit every palette aspect except Appearance, so this box keeps its own appearance
        // settings.
        PaletteInheritance = PaletteInheritance.All & (~PaletteInheritance.Appearance);

        // This forces the ScrollBar to be properly initialized
        ApplyPalette(NUIManager.Palette);
      }

      NListBoxItem m_excludedItem;
      /// <summary>
      /// Set or get a text that is always displayed at the top of the list of saved values.
      /// </summary>
      public NListBoxItem ExcludedItem
      {
         set { m_excludedItem = value; }
         get { return m_excludedItem; }
      }

      private int m_numberItemKept = 11;

      /// <summary>
      /// Specify the number of item kept in the history when updated
      /// </summary>
      public int NumberItemsKept
      {
         get { return m_numberItemKept; }
         set { m_numberItemKept = value; }
      }

      private string m_historySource = null;
      /// <summary>
      /// Gets or sets the file name for storing and retrieving the history from the disk.
      /// </summary>
      [Browsable(false)]
      public string HistorySource
      {
         get { return m_historySource; }
         set 
         { 
            if (value != null)
            {
               // The value given is only a file name: it is always placed under the per-user
               // History folder, which is created when absent.
               m_historySource = Path.Combine(LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.DocumentsLANTARIAUser), "History");
               if (!Directory.Exists(m_historySource))
               {
                  Directory.CreateDirectory(m_historySource);
               }

               m_historySource = Path.Combine(m_historySource, value);
               // Setting the source loads the file at once; entries the list already holds are
               // not added again.
               LoadHistory();
            }
         }
      }


      /// <summary>
      /// Loads the history from the persisted content. If the history file does not 
      /// exist yet it will be created.
      /// </summary>
      public void LoadHistory()
      {
         // A missing file is created empty so that a later PersistContent has a target; nothing is
         // loaded in that case.
         if (!File.Exists(HistorySource))
         {
            FileStream fileStr = new FileStream(HistorySource, FileMode.Create, FileAccess.ReadWrite);
            fileStr.Close();  // we created the file if id did not6 existed
            return;
         }

         using (StreamReader sr = new StreamReader(HistorySource))
         {
            string str;
            // Reading stops at the first empty line, so an empty entry written by PersistContent
            // ends the load there and later lines are skipped.
            while (!string.IsNullOrEmpty(str = sr.ReadLine()))
            {
               if (Items[str] != null)
               {
                  continue;
               }
               var val = new NListBoxItem(str);
               Items.Add(val);
            }
            sr.Close();
         }
      }

      /// <summary>
      /// Update the current history with the value found in the forms text bix
      /// </summary>
      public void UpdateHistory()
      {
         // With an empty list and empty text, an empty entry is added at the top and no FIFO logic
         // runs.
         if (Items.Count == 0 &&
            string.IsNullOrEmpty(Text))
         {
            // this value is empty and only empt does not disturb us
            var first = new NListBoxItem(Text);
            Items.Insert(0, first);
            return;
         }

         foreach (NListBoxItem item in Items)
         {
            if (item.Text == Text)
            {
               //the change did not produce a new entry into the history, move the existing one to the top of the collection
               Items.SetIndex(item.Index, ExcludedItem != null ? 1 : 0);
               return;
            }
         }

         //is the FIFO full remove last
         if (Items.Count == NumberItemsKept)
         {
            Items.RemoveAt(Items.Count - 1);
         }

         //create the new entry
         var newVal = new NListBoxItem(Text);

         // New entries go to the top (or just below ExcludedItem); with the default of 11, the
         // oldest entry falls off when the twelfth distinct value arrives.
         Items.Insert(ExcludedItem != null ? 1 : 0, newVal);
      }

      /// <summary>
      /// Write the current history into the persisted file.
      /// </summary>
      public void PersistContent()
      {
         // The current text is merged into the history before writing, so callers need not call
         // UpdateHistory first.
         UpdateHistory();
         try
         {
            using (StreamWriter sw = new StreamWriter(HistorySource))
            {
               foreach (NListBoxItem item in Items)
               {
                  if (string.IsNullOrEmpty(item.Text))
                  {
                     continue;
                  }
                  sw.WriteLine(item.Text);
               }
               sw.Flush();
            }
         }
         //the test setup sometimes open the config in another thread, which makes this saving impossible. Just log it, it should be marginal.
         catch (IOException ex)
         {
            m_log.Error(ex);
         }
      }

      private void InitializeComponent()
      {
         SuspendLayout();
         Palette.Scheme = default(ColorScheme);
         ResumeLayout(false);
      }
   }
}
