/*
 * Creates a numbering list that refers to an abstract numbering list by index, fills its levels
 * from the client's parameters, and appends it to the document model's numbering lists. Each level
 * entry takes one of two forms. An entry that contains an InnerId key carries full formatting and
 * becomes an override level. Any other entry becomes a reference level, which keeps only the start
 * override settings. IsEnabled and CanModifyModel return true unconditionally.
 */
using System;
using System.Collections;
using System.Web;
using DevExpress.Web;
using DevExpress.Web.ASPxRichEdit.Export;
using DevExpress.Web.ASPxRichEdit.Internal;
using DevExpress.XtraRichEdit.Model;
namespace DevExpress.Web.ASPxRichEdit.Internal {
	#region AddNumberingListCommand
	public class AddNumberingListCommand : WebRichEditUpdateModelCommandBase {
		public AddNumberingListCommand(CommandManager commandManager, Hashtable parameters)
			: base(commandManager, parameters) {
		}
		public override CommandType Type { get { return CommandType.AddNumberingList; } }
		protected override bool CanModifyModel() {
			return true;
		}
		protected override bool IsEnabled() {
			return true;
		}
		protected override void PerformModifyModel() {
			// The abstract list index is read from the parameters and given to the constructor; no
			// check is made here that an abstract list exists at that index.
			NumberingList newNumberingList = new NumberingList(DocumentModel,
				new AbstractNumberingListIndex(JSONImportHelper.HtValue<int>(ServerParameters, JSONAddAbstractNumberingListCommandPropery.AbstractNumberingListIndex)));
			newNumberingList.SetId(JSONImportHelper.HtValue<int>(ServerParameters, JSONAddAbstractNumberingListCommandPropery.InnerId));
			ArrayList levels = JSONImportHelper.HtValue<ArrayList>(ServerParameters, JSONAddAbstractNumberingListCommandPropery.Levels);
			for (int i = 0; i < levels.Count; i++) {
				Hashtable level = (Hashtable)levels[i];
				// The presence of InnerId picks the branch. For example, with levels [{InnerId,
				// formatting...}, {OverrideStart: true, NewStart: 5}], level 0 gets its own
				// formatting, and level 1 becomes a reference level with NewStart 5.
				if (level[JSONImportHelper.StringKey(JSONAddAbstractNumberingListCommandPropery.InnerId)] != null) {
					// This branch reads the same three hashtables as
					// AddAbstractNumberingListCommand and applies them in the same order.
					OverrideListLevel listLevel = new OverrideListLevel(DocumentModel);
					Hashtable paragraphProperties = JSONImportHelper.HtValue<Hashtable>(level, JSONAddAbstractNumberingListCommandPropery.ParagraphProperties);
					Hashtable listLevelProperties = JSONImportHelper.HtValue<Hashtable>(level, JSONAddAbstractNumberingListCommandPropery.ListLevelProperties);
					Hashtable characterProperties = JSONImportHelper.HtValue<Hashtable>(level, JSONAddAbstractNumberingListCommandPropery.CharacterProperties);
					CharacterFormattingExporter.ApplyHashtableToCharacterProperties(listLevel.CharacterProperties, characterProperties, WorkSession.FontInfoCache, DocumentModel);
					ListLevelPropertiesExporter.FromHashtable(listLevelProperties, listLevel.ListLevelProperties);
					ParagraphFormattingExporter.ApplyHashtableToParagraphProperties(listLevel.ParagraphProperties, paragraphProperties);
					newNumberingList.SetLevel(i, listLevel);
				} else {
					// The reference level is given the new list and its own position i.
					NumberingListReferenceLevel listLevel = new NumberingListReferenceLevel(newNumberingList, i);
					// No formatting hashtables are read on this branch; only the override flag and
					// the start value are copied.
					listLevel.SetOverrideStart(JSONImportHelper.HtBool(level, JSONAddAbstractNumberingListCommandPropery.OverrideStart));
					listLevel.NewStart = JSONImportHelper.HtValue<int>(level, JSONAddAbstractNumberingListCommandPropery.NewStart);
					newNumberingList.SetLevel(i, listLevel);
				}
			}
			// The list is added only after every level position from the array has been set.
			DocumentModel.NumberingLists.Add(newNumberingList);
		}
	}
	#endregion
}
