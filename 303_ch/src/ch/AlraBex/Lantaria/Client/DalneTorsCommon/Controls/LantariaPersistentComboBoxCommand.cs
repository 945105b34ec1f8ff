/*
 * Combo box command that keeps a most-recent-first history of entered texts in a per-user file.
 * Setting HistorySource to a file name places it under a "History" folder in the user application
 * data folder, creating the folder if needed, and loads the file's lines into Items. UpdateHistory
 * moves or inserts the current text at the head, below ExcludedItem when one is set, and caps the
 * list at NumberItemsKept. PersistContent runs UpdateHistory, then rewrites the file with the
 * hosted control's items, one per line. DeleteCurrentItem and ClearContents persist right away.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;


using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
	[ToolboxItem(true)]
	public class LantariaPersistentComboBoxCommand : NComboBoxCommand
	{
		#region fields

		private static readonly Logger m_log = LoggerProvider.GetLogger("LantariaPersistentComboBoxCommand");

		private string m_historySource = null;

		private int m_numberItemKept = 11;
		/// <summary>
		/// When set, index 0 is left to it, and new or matched entries go to index 1.
		/// </summary>
		private NListBoxItem m_excludedItem;
		#endregion fields

		#region construction

		public LantariaPersistentComboBoxCommand()
		{
		}

		#endregion construction

		#region properties

		public NListBoxItem ExcludedItem
		{
			get { return this.m_excludedItem; }
			set { this.m_excludedItem = value; }
		}

		public int NumberItemsKept
		{
			get
			{
				return m_numberItemKept;
			}
			set
			{
				m_numberItemKept = value;
			}
		}

		[Browsable(false)]
		public string HistorySource
		{
			get
			{
				return m_historySource;
			}
			set
			{
				// A null value is ignored and the previous path is kept; each non-null set appends
				// the file's lines to Items without clearing them.
				if (value != null)
				{
					m_historySource = Path.Combine(LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.UserApplicationData), "History");
					if (!Directory.Exists(m_historySource))
					{
						Directory.CreateDirectory(m_historySource);
					}
					m_historySource = Path.Combine(m_historySource, value);
					LoadHistory();
				}
			}
		}

		#endregion properties

	#region methods

		public void LoadHistory()
		{
			if (!File.Exists(this.HistorySource))
			{
				// First use creates an empty file; Close releases the handle that File.Create
				// opens.
				File.Create(this.HistorySource).Close();
				return;
			}

			using (var reader = new StreamReader(this.HistorySource))
			{
				string line;
				// Reading stops at the first empty line or at end of file, so lines after a blank
				// line are not loaded.
				while (!string.IsNullOrEmpty(line = reader.ReadLine()))
				{
					NListBoxItem item = new NListBoxItem(line);
					this.Items.Add(item);
				}
				reader.Close();
			}
		}

		public void UpdateHistory()
		{
			// Empty text is stored only as a single empty item when the list is empty; otherwise
			// nothing is added.
			if (string.IsNullOrEmpty(this.ControlText))
			{
				if (Items.Count == 0)
				{
					var itemNoTitle = new NListBoxItem(this.ControlText);
					this.Items.Insert(0, itemNoTitle);
				}
				return;
			}

			// highlight existing item
			foreach (var item in Items.Cast<NListBoxItem>().Where((item) => item.Text == this.ControlText))
			{
				// highlight current item, which was found at index item.Index
				this.Items.SetIndex(item.Index, ExcludedItem != null ? 1 : 0);
				// Only the first matching item is moved, and nothing new is inserted.
				return;
			}

			// remove the exceeding items
			if (Items.Count == NumberItemsKept)
			{
				// The check is for equality: with a cap of 11 and 11 items, the last item is
				// dropped and the new one is inserted, leaving 11. A list already longer than the
				// cap is not trimmed.
				Items.RemoveAt(Items.Count - 1);
			}

			NListBoxItem newItem = new NListBoxItem(this.ControlText);
			// insert the new item at the head of the history
			this.Items.Insert(ExcludedItem != null ? 1 : 0, newItem);
		}

		public void PersistContent()
		{
			this.UpdateHistory();

			try
			{
				// The StreamWriter overwrites the file. Only IOException is logged, and other
				// exceptions reach the caller.
				using (var writer = new StreamWriter(this.HistorySource))
				{
					if (this.HostedControl != null)
					{
						var comboBox = HostedControl;
                        foreach (NListBoxItem item in comboBox.Items)
                        {
                            writer.WriteLine(item.Text);
                        }
                    }
                    writer.Flush();
				}
			}
			catch (IOException ex)
			{
				m_log.Error(ex);
			}
		}

		public void DeleteCurrentItem()
		{
			if (!string.IsNullOrEmpty(this.ControlText))
			{
				NListBoxItem existingItem = this.Items[this.ControlText];
				if (existingItem != null && this.Items.Contains(existingItem))
				{
					this.Items.Remove(existingItem);
					// Clearing the text first sends UpdateHistory down its empty-text branch, so
					// the removed entry is not added back.
					this.ControlText = string.Empty;
					this.PersistContent();
				}
			}
		}

		public void ClearContents()
		{
			this.Items.Clear();
			// With Items empty, UpdateHistory inserts one empty item, so the file gets one blank
			// line, and a later LoadHistory stops there and loads nothing.
			this.ControlText = string.Empty;
			this.PersistContent();
		}

		#endregion methods
	}
}
