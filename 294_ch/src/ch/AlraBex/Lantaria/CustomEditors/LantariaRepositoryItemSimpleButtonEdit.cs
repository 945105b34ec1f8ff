/*
 * Defines a DevExpress button-edit repository item that acts as a single captioned button with no
 * typing. The static constructor registers it in the default editor registry, pairing it with the
 * stock ButtonEdit, view info and painter. The UserRepositoryItem attribute names that same
 * registration method. Caption reads and writes the first button, and Assign carries it over when
 * settings are copied.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;


namespace ch.AlraBex.Lantaria.CustomEditors
{
    /// <summary>
    /// RepositoryItem to be used with <see cref="LantariaSimpleButtonEdit"/>.
    /// </summary>
    [UserRepositoryItem(nameof(RegisterCustomEdit))]
    public class LantariaRepositoryItemSimpleButtonEdit : RepositoryItemButtonEdit
    {
        #region Constants and Statics

        public const string CUSTOM_EDIT_NAME = "LantariaSimpleButtonEdit";

        /// <summary>
        /// Runs once before the type is first used, so the editor is registered even if
        /// RegisterCustomEdit is never called directly.
        /// </summary>
        static LantariaRepositoryItemSimpleButtonEdit()
        {
            RegisterCustomEdit();
        }

        public static void RegisterCustomEdit()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(global::StringTable.Get(25447),
                                                                           typeof(ButtonEdit),
                                                                           typeof(LantariaRepositoryItemSimpleButtonEdit),
                                                                           typeof(ButtonEditViewInfo),
                                                                           new ButtonEditPainter(), true));
        }

        #endregion Constants and Statics

        #region Public properties

        /// <summary>
        /// Relies on Buttons[0] existing, as the constructor does; there is no check for an empty
        /// button collection.
        /// </summary>
        public string Caption
        {
            get => Buttons[0].Caption;
            set => Buttons[0].Caption = value;
        }

        #endregion Public properties

        #region Constructors

        public LantariaRepositoryItemSimpleButtonEdit()
        {
            ButtonsStyle = BorderStyles.Style3D;
            // Disabling the text editor leaves only the button to interact with, and the Glyph
            // kind lets it show a caption instead of a predefined arrow.
            TextEditStyle = TextEditStyles.DisableTextEditor;
            Buttons[0].Kind = ButtonPredefines.Glyph;
        }

        #endregion Constructors

        #region Overridable methods

        public override void Assign(RepositoryItem item)
        {
            // BeginUpdate and EndUpdate group the base copy and the caption change into one
            // update, and finally guarantees EndUpdate even if copying throws.
            BeginUpdate();
            try
            {
                base.Assign(item);
                // The caption is copied only from another item of this type; other button edits
                // contribute just what the base Assign copies.
                if (item is LantariaRepositoryItemSimpleButtonEdit castItem)
                {
                    Caption = castItem.Caption;
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        #endregion Overridable methods
    }
}
