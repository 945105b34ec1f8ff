/*
 * Applies a named character style to the interval held in the command state. The name is looked up
 * first among the document's character styles. If it is not found there, a preset style with the
 * same name is copied into the document, together with its linked paragraph style when it has one.
 * The edit is allowed only when the range is editable and character styles are permitted by the
 * client's capabilities.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Web;
using DevExpress.Web;
using DevExpress.Web.ASPxRichEdit.Internal;
using DevExpress.XtraRichEdit.Model;
namespace DevExpress.Web.ASPxRichEdit.Internal {
	#region ApplyCharacterStyleCommand
	public class ApplyCharacterStyleCommand : WebRichEditStateBasedCommand<IntervalCommandState> {
		public ApplyCharacterStyleCommand(CommandManager commandManager, Hashtable parameters)
			: base(commandManager, parameters) {
		}
		public override CommandType Type { get { return CommandType.ApplyCharacterStyle; } }
		protected override bool IsEnabled() {
			return true;
		}
		protected override void PerformModifyModelCore(IntervalCommandState stateObject) {			
			// An interval with zero length leaves the model untouched.
			if (stateObject.Length > 0) {
				string styleName = (string)stateObject.Value;
				int styleId = DocumentModel.CharacterStyles.GetStyleIndexByName(styleName);
				// A negative index means the name is not among the document's character styles, so
				// the preset collection is searched next.
				if (styleId < 0) {
					ReadOnlyCollection<CharacterStyle> collection = RichEditPresetStylesHelper.PresetCharacterStyles;
					CharacterStyle style = collection.FirstOrDefault(s => s.StyleName == styleName);
					// If no preset matches either, styleId stays negative and is passed to
					// ApplyCharacterStyle as it is.
					if (style != null) {
						styleId = style.Copy(DocumentModel);
						if (style.HasLinkedStyle) {
							int paragraphStyleId;
							// The linked paragraph style is copied as well, and a link is created
							// between the two copies, so the pair in this document is linked like
							// the preset pair.
							paragraphStyleId = style.LinkedStyle.Copy(DocumentModel);
							DocumentModel.StyleLinkManager.CreateLink(DocumentModel.ParagraphStyles[paragraphStyleId], DocumentModel.CharacterStyles[styleId]);
						}
					}
				}
				this.PieceTable.ApplyCharacterStyle(stateObject.Position, stateObject.Length, styleId, false);
			}
		}
		protected override bool IsValidOperation() {
			return Manager.Client.DocumentCapabilitiesOptions.CharacterStyleAllowed;
		}
		protected override bool CanModifyModel(IntervalCommandState stateObject) {
			// Position and Length are the same interval that PerformModifyModelCore styles.
			return this.PieceTable.CanEditRange(stateObject.Position, stateObject.Length);
		}
	}
	#endregion
}
