/*
 * Builds and maintains a side bar of clickable action links, grouped into one collapsible expander
 * per action category, and raises ActionClick with the descriptor of the link the user clicks.
 * Setting Actions reconciles the existing expanders and links against the new list instead of
 * rebuilding them: unused ones are unhooked and removed, missing ones are created, and each
 * expander's links are then laid out again. Everything is found again through control Tags, with
 * an ICategoryDescriptor on each expander and an IActionDescriptor on each link.
 * UpdateAuthorisation evaluates each descriptor's IsAuthorized for the current node selection and
 * enables or disables its link.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Properties;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Threading;
using Nevron.UI.WinForm.Controls;


namespace ch.AlraBex.Lantaria.Client.SystemManager.Controls;

using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Properties.Resources;

[DefaultEvent("ActionClick")]
public class ActionsBar : UserControl
{
    #region Fields

    private static readonly Logger _logger = LoggerProvider.GetLogger("Client.SystemManager.ActionsBar");

    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Child expanders carry their ICategoryDescriptor in Tag, and every lookup and removal in this
    /// class matches on that Tag.
    /// </summary>
    private Nevron.UI.WinForm.Controls.NExplorerBar m_explorerBar;

    #endregion Fields

    #region Events

    /// <summary>
    /// Raised only from link clicks, with the clicked link's IActionDescriptor as payload.
    /// </summary>
    [Browsable(true)]
    public event EventHandler<Lantaria.EventArgs<IActionDescriptor>> ActionClick;
    #endregion Events

    #region Properties

    /// <summary>
    /// Reading collects the descriptors from the link Tags; writing reconciles the expanders and
    /// links with the given list.
    /// </summary>
    public IActionDescriptor[] Actions
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "This exception is acceptable.")]
        get
        {
            // The HashSet collapses a descriptor that appears in several expanders into one entry,
            // so the returned order is not the display order.
            var result = new HashSet<IActionDescriptor>();

            foreach (var expander in m_explorerBar.Controls.OfType<NExpander>())
            {
                foreach (var ctrl in expander.Controls.OfType<Control>().Where(l => l.Tag is IActionDescriptor))
                {
                    result.Add((IActionDescriptor) ctrl.Tag);
                }
            }

            return result.ToArray();
        }
        set
        {
            // A null value counts as an empty list, which removes every expander.
            var actions = value ?? new IActionDescriptor[0];

            // Seek removed expanders and delete them
            RemoveUnusedExpanders(actions);

            // Create all needed expanders and update them
            int offset = 0;
            // Duplicate descriptors are dropped first; expanders are then handled in ascending
            // category SortIndex, so three categories get child indexes 0, 1 and 2.
            foreach (var categorized in actions.Distinct().GroupBy(a => a.Category).OrderBy(g => g.Key.SortIndex))
            {
                var expander = GetExpander(categorized.Key);
                m_explorerBar.Controls.SetChildIndex(expander, offset++);

                // Remove all actions which are not anymore registered
                RemoveUnusedActionControl(categorized, expander);

                // Create all needed button and update them
                foreach (var action in categorized)
                {
                    // Links that already exist are reused unchanged; only missing ones are
                    // created.
                    GetActionControl(action, expander);
                }
                // Runs after all links of the category exist, so new and reused links are laid out
                // together.
                SetActionControlsPosition(expander);
            }
        }
    }

    #endregion Properties

    #region Constructors

    public ActionsBar()
    {
        InitializeComponent();
    }

    #endregion Constructors

    #region Methods

    /// <summary>
    /// Reads every link's descriptor and asks IsAuthorized for the given nodes inside a
    /// MonitoredTask, then writes all Enabled flags in a single InvokeIfRequired call.
    /// </summary>
    public void UpdateAuthorisation(ISystemManagerNode[] selectedNodes)
    {
        MonitoredTask.ExecuteTask(() =>
        {
            var areControlsAuthorized = new Dictionary<Control, Boolean>();

            foreach (var expander in m_explorerBar.Controls.OfType<NExpander>())
            {
                foreach (var ctrl in expander.Controls.OfType<Control>().Where(l => l.Tag is IActionDescriptor))
                {
                    // A control reached twice keeps only its last result.
                    areControlsAuthorized[ctrl] = ((IActionDescriptor) ctrl.Tag).IsAuthorized(selectedNodes);
                }
            }

            this.InvokeIfRequired(() => { foreach (var controlAndAuhtorization in areControlsAuthorized) { controlAndAuhtorization.Key.Enabled = controlAndAuhtorization.Value; } });
        }, "ActionsBars -> Update Authorizations");
    }

    /// <summary>
    /// Returns the expander whose Tag equals the category, creating and adding one when none
    /// matches.
    /// </summary>
    private NExpander GetExpander(ICategoryDescriptor category)
    {
        var result = m_explorerBar.Controls.OfType<NExpander>()
            .Where(e => e.Tag is ICategoryDescriptor && ((ICategoryDescriptor) e.Tag).Equals(category))
            .FirstOrDefault();

        if (result == null)
        {
            result = CreateExpander(category);
        }

        return result;
    }

    /// <summary>
    /// The new expander is appended to the bar; the Actions setter then moves it to its sorted
    /// child index.
    /// </summary>
    private NExpander CreateExpander(ICategoryDescriptor category)
    {
        var createdExpander = new NExpander()
        {
            BackColor = Color.White,
            Text = category.Text,
            HeaderImage = category.Icon,
            Tag = category
        };

        m_explorerBar.Controls.Add(createdExpander);
        return createdExpander;
    }

    /// <summary>
    /// Removes every expander whose Tag is not the category of some action, including expanders
    /// whose Tag is not a category at all.
    /// </summary>
    private void RemoveUnusedExpanders(IEnumerable<IActionDescriptor> actions)
    {
        // Seek removed expanders and delete them
        var categories = actions.Select(a => a.Category);
        // ToArray takes a snapshot, so removing controls does not change the collection while it
        // is being enumerated.
        foreach (var toDeleteExpander in m_explorerBar.Controls.OfType<NExpander>().Where(e => !categories.Contains(e.Tag as ICategoryDescriptor)).ToArray())
        {
            ClearExpander(toDeleteExpander);
            m_explorerBar.Controls.Remove(toDeleteExpander);
        }
    }

    /// <summary>
    /// Unhooks each link, empties the expander and clears its Tag before it is removed from the
    /// bar.
    /// </summary>
    private void ClearExpander(NExpander expander)
    {
        foreach (var ctrl in expander.Controls.OfType<Control>())
        {
            ClearActionControl(ctrl);
        }
        expander.Controls.Clear();
        expander.Tag = null;
    }

    private const Int32 ACTION_CONTROL_TEXT_PADDING = 22;
    /// <summary>
    /// Matches links by descriptor equality inside this expander only, so the same descriptor can
    /// have a separate link in another expander.
    /// </summary>
    private Control GetActionControl(IActionDescriptor action, NExpander expander)
    {
        var result = expander.Controls.OfType<Control>()
            .Where(e => e.Tag is IActionDescriptor && ((IActionDescriptor) e.Tag).Equals(action))
            .FirstOrDefault();

        if (result == null)
        {
            result = CreateActionControl(action, expander);
        }

        return result;
    }

    private Control CreateActionControl(IActionDescriptor action, NExpander expander)
    {
        // The 22-pixel left padding leaves room for the icon, which is aligned to the left behind
        // the text.
        var createdActionBtnCtrl = new LinkLabel()
        {
            Text = action.Text,
            Image = action.Icon,
            ImageAlign = ContentAlignment.MiddleLeft,
            TextAlign = ContentAlignment.MiddleLeft,
            Padding = new Padding(ACTION_CONTROL_TEXT_PADDING, 0, 0, 0),
            Tag = action,
            BackColor = Color.Transparent,
            Height = ACTION_CONTROL_HEIGHT,
            Anchor = AnchorStyles.Left,
            AutoEllipsis = true
        };
        // Width is the measured text width plus the same 22-pixel padding, so the text fits beside
        // the icon.
        createdActionBtnCtrl.Width = TextRenderer.MeasureText(createdActionBtnCtrl.Text, createdActionBtnCtrl.Font).Width + ACTION_CONTROL_TEXT_PADDING;
        createdActionBtnCtrl.Click += new System.EventHandler(this.OnActionControlClick);

        expander.Controls.Add(createdActionBtnCtrl);

        return createdActionBtnCtrl;
    }

    private void RemoveUnusedActionControl(IEnumerable<IActionDescriptor> actions, NExpander expander)
    {
        // A child whose Tag is not one of the category's actions is unhooked and removed; this
        // also removes children that carry no descriptor.
        foreach (var toDeleteCtrl in expander.Controls.OfType<Control>().Where(l => !actions.Contains(l.Tag as IActionDescriptor)).ToArray())
        {
            ClearActionControl(toDeleteCtrl);
            expander.Controls.Remove(toDeleteCtrl);
        }
    }

    private void ClearActionControl(Control actionControl)
    {
        // A new delegate for the same method and target removes the handler added in
        // CreateActionControl.
        actionControl.Click -= new System.EventHandler(OnActionControlClick);
        actionControl.Tag = null;
    }

    private const Int32 ACTION_CONTROL_TOP_BASE = 28;
    private const Int32 ACTION_CONTROL_VERTICAL_SPACE = 24;
    private const Int32 ACTION_CONTROL_HEIGHT = 22;
    private const Int32 ACTION_CONTROL_BOTTOM_SPACE = 10;
    private const Int32 ACTION_CONTROL_LEFT_MARGIN = 10;
    private const Int32 ACTION_CONTROL_RIGHT_MARGIN = 10;

    /// <summary>
    /// Stacks the links vertically from a 28-pixel top offset in 24-pixel steps and sizes the
    /// expander to fit; for three links the tops are 28, 52 and 76 and the height is 28 + 3·24 + 10
    /// = 110.
    /// </summary>
    private static void SetActionControlsPosition(NExpander expander)
    {
        // Sorting by Top first and then by SortIndex keeps the current vertical order among links
        // with equal SortIndex, because OrderBy is stable; new links start at Top 0 and so come
        // before older links with the same SortIndex.
        List<Control> orderedChildControl = expander.Controls
            .OfType<Control>()
            .Where(l => l.Tag is IActionDescriptor)
            .OrderBy(l => l.Top)
            .ToArray()
            .OrderBy(l => ((IActionDescriptor) l.Tag).SortIndex)
            .ToList();

        expander.SuspendLayout();

        for (int i = 0; i < orderedChildControl.Count; i++)
        {
            orderedChildControl[i].Top = ACTION_CONTROL_TOP_BASE + i * ACTION_CONTROL_VERTICAL_SPACE;
            orderedChildControl[i].Left = ACTION_CONTROL_LEFT_MARGIN;
        }
        // An empty expander still gets 28 + 10 = 38 pixels.
        expander.Height = ACTION_CONTROL_TOP_BASE + orderedChildControl.Count * ACTION_CONTROL_VERTICAL_SPACE + ACTION_CONTROL_BOTTOM_SPACE;

        expander.ResumeLayout(false);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActionsBar));
        this.m_explorerBar = new Nevron.UI.WinForm.Controls.NExplorerBar();
        ((System.ComponentModel.ISupportInitialize)(this.m_explorerBar)).BeginInit();
        this.SuspendLayout();
        //
        // m_explorerBar
        //
        this.m_explorerBar.ClientPadding = new Nevron.UI.NPadding(8);
        resources.ApplyResources(this.m_explorerBar, "m_explorerBar");
        this.m_explorerBar.Name = "m_explorerBar";
        //
        // ActionsBar
        //
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.m_explorerBar);
        this.Name = "ActionsBar";
        ((System.ComponentModel.ISupportInitialize)(this.m_explorerBar)).EndInit();
        this.ResumeLayout(false);
    }
    #endregion Methods

    #region Event Handlers

    /// <summary>
    /// Raises ActionClick only when a handler is attached and the sender's Tag is an action
    /// descriptor, and turns handler exceptions into error dialogs.
    /// </summary>
    private void OnActionControlClick(object sender, EventArgs e)
    {
        try
        {
            Control senderControl;
            if (ActionClick != null && (senderControl = sender as Control) != null && senderControl.Tag is IActionDescriptor)
            {
                ActionClick(this, new Lantaria.EventArgs<IActionDescriptor>((IActionDescriptor) senderControl.Tag));
            }
        }
        catch (ApplicationException ex)
        {
            // An ApplicationException is logged and its message is shown as an ordinary error.
            _logger.Error(ex);
            LantariaMessageBox.ShowError(Resources.Msg_Error_Title, ex.Message);
        }
        catch (Exception ex)
        {
            // Any other exception is logged and shown through the unhandled-error dialog.
            _logger.Error(ex);
            LantariaMessageBox.ShowUnhandledError(this, Resources.Msg_Message_UnknownError, ex);
        }
    }

    #endregion Event Handlers
}
