/*
 * Shows one image check box per LantariaEventLevel value, built in the constructor, and exposes
 * the checked ones as an array. Each box carries its level in Tag, which both reading and writing
 * SelectedLevels rely on.
 */
namespace ch.AlraBex.Lantaria.Controls;

using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Events;
using DevExpress.XtraEditors;

public partial class EventLevelsControl : XtraUserControl
{
    #region Public Properties

    public LantariaEventLevel[] SelectedLevels
    {
        // The result follows the order the boxes were added, which is the enum's value order.
        get =>
            this.Controls
                .OfType<ImageCheckEdit>()
                .Where(i => i.Checked)
                .Select(i => (LantariaEventLevel)i.Tag)
                .ToArray();
        set
        {
            // A null array unchecks every box; listed levels without a box are ignored.
            foreach (var cb in this.Controls.OfType<ImageCheckEdit>())
                cb.Checked = value != null && value.Contains((LantariaEventLevel)cb.Tag);
        }
    }

    #endregion Public Properties

    #region Constructors

    public EventLevelsControl()
    {
        InitializeComponent();
        this.UpdateEventList();
    }

    #endregion Constructors

    #region Private Methods

    private void UpdateEventList()
    {
        // Boxes are stacked from the top by adding each box's height to y; Name and Label both
        // take the enum name.
        var y = 0;
        foreach (LantariaEventLevel lantariaEventLevel in System.Enum.GetValues(
            typeof(LantariaEventLevel)
        ))
        {
            var checkEdit = new ImageCheckEdit
            {
                Name = lantariaEventLevel.ToString(),
                Location = new System.Drawing.Point(0, y)
            };
            y += checkEdit.Height;
            checkEdit.Label = lantariaEventLevel.ToString();
            checkEdit.Image = lantariaEventLevel.GetIcon().Resize(16, 16);
            this.Controls.Add(checkEdit);
            checkEdit.Tag = lantariaEventLevel;
        }
    }

    #endregion Private Methods

    #region Unmanaged Resources and Objects references
    private System.ComponentModel.IContainer components;
    #endregion Unmanaged Resources and Objects references
}
