/*
 * Sets or clears list numbering on every paragraph that an interval touches. The state's Value
 * holds a two-element array: a numbering list index and a level index. Starting at the paragraph
 * that contains Position, each paragraph first loses any numbering it already has, then gets the
 * given list when the index names a real list. The loop stops at the first paragraph whose end
 * reaches Position plus Length.
 */
using System;
using System.Collections;
using System.Web;
using DevExpress.Web;
using DevExpress.Web.ASPxRichEdit.Internal;
using DevExpress.XtraRichEdit.Model;
namespace DevExpress.Web.ASPxRichEdit.Internal {
	#region ApplyNumberingListCommand
	public class ApplyNumberingListCommand : WebRichEditStateBasedCommand<IntervalCommandState> {
		public ApplyNumberingListCommand(CommandManager commandManager, Hashtable parameters)
			: base(commandManager, parameters) {
		}
		public override CommandType Type { get { return CommandType.ApplyNumberingList; } }
		protected override bool IsEnabled() {
			return true;
		}
		protected override void PerformModifyModelCore(IntervalCommandState stateObject) {
			// list[0] is the numbering list index and list[1] is the level; Convert.ToInt32
			// accepts any boxed numeric type in the array.
			ArrayList list = (ArrayList)stateObject.Value;
			NumberingListIndex listIndex = new NumberingListIndex(Convert.ToInt32(list[0]));
			int listLevelIndex = Convert.ToInt32(list[1]); ;
			ParagraphIndex startParagraphIndex = PieceTable.FindParagraphIndex(stateObject.Position);
			DocumentLogPosition endLogPosition = stateObject.Position + stateObject.Length;
			ParagraphIndex currentParagraphIndex = startParagraphIndex;
			while (true) {
				Paragraph paragraph = PieceTable.Paragraphs[currentParagraphIndex];
				// Existing numbering is removed first, so a paragraph already in another list is
				// moved rather than given a second list.
				if (paragraph.IsInList())
					PieceTable.RemoveNumberingFromParagraph(paragraph);
				// ListIndexNotSetted and NoNumberingList turn the command into removal only, so
				// the numbering removed above is not replaced.
				if (listIndex != NumberingListIndex.ListIndexNotSetted && listIndex != NumberingListIndex.NoNumberingList)
					PieceTable.AddNumberingListToParagraph(paragraph, listIndex, listLevelIndex);
				// For example, Position 10 and Length 15 give an end of 25; a paragraph at 20 with
				// length 8 ends at 28, which is at least 25, so it is the last one changed. The
				// check comes after the change, so the starting paragraph is always processed
				// once, even when Length is 0.
				if (paragraph.LogPosition + paragraph.Length >= endLogPosition)
					break;
				currentParagraphIndex++;
			}
		}
		protected override bool IsValidOperation() {
			return Manager.Client.DocumentCapabilitiesOptions.Numbering.BulletedAllowed || Manager.Client.DocumentCapabilitiesOptions.Numbering.MultiLevelAllowed || Manager.Client.DocumentCapabilitiesOptions.Numbering.SimpleAllowed;
		}
		protected override bool CanModifyModel(IntervalCommandState stateObject) {
			return this.PieceTable.CanEditRange(stateObject.Position, stateObject.Length);
		}
	}
	#endregion
}
