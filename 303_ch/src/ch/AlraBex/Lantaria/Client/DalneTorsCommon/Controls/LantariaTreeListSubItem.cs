/*
 * Hosts a WinForms control over one tree-list cell; a derived class creates it in
 * InitEditingControl, which runs from the constructor. Before each paint, the control is added to
 * the tree view's child controls if it is absent, then moved and sized to the cell's view bounds.
 * It is hidden when its top-left corner falls under the column header or a group-by node. Mouse
 * moves and presses on it are forwarded to the tree list as mouse moves. DestroyEditingControl,
 * also run on Dispose, unhooks, detaches and disposes the control.
 */
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.Interfaces;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls;

public class LantariaTreeListSubItem : NTreeListNodeSubItem, ITreeListNodeEditingSubItem
{
    #region fields
    #endregion

    #region properties
    public Control EditingControl { get; protected set; }
    #endregion

    #region constructor
    public LantariaTreeListSubItem()
    {
      // InitEditingControl runs inside the base constructor, so an override executes before the
      // derived constructor's body and cannot rely on fields that body sets.
      InitEditingControl();
      // Only a control assigned during InitEditingControl gets its mouse handlers; one assigned
      // later through the protected setter does not.
      if (EditingControl != null)
      {
        EditingControl.MouseMove += OnEditingControlMouseMove;
        EditingControl.MouseDown += OnEditingControlMouseDown;
      }
    }

    #endregion

    #region public methods
    public virtual void UpdateEditingControl()
    {
      if (EditingControl != null)
      {
        // Only the control's top-left corner is tested, so a control partly under the header still
        // counts as visible.
        bool visible = true;
        if (Column != null && Column.Header != null)
          visible &= !Column.Header.HitTest(new NPoint(EditingControl.Location));
        if (Owner != null && Owner.TreeView is NTreeList list)
          visible &= list.ViewRectangle.Contains(new NPoint(EditingControl.Location));

        if (Owner != null && Owner.Parent is NTreeListGroupByNode node)
          visible &= !node.HitTest(new NPoint(EditingControl.Location));
        // Single & binds tighter than &&, so this reads Owner != null && Owner.IsVisible && Column
        // != null && (Column.IsVisible & visible).
        EditingControl.Visible = Owner != null && Owner.IsVisible && Column != null && Column.IsVisible & visible;
      }
    }
    public override void PrePaint(NTreeListPaintContext context)
    {
      /// Voir:
      /// https://forum.nevron.com/viewtopic.php?f=7&t=1731
      if (EditingControl != null && Owner != null)
      {
        Control treeList = Owner.TreeView;
        if (treeList != null && !treeList.Controls.Contains(EditingControl))
          treeList.Controls.Add(EditingControl);
        // Each guarded assignment changes the control only when the value differs, avoiding extra
        // layout on every paint.
        NRectangle viewBounds = ViewBounds;
        Point p = viewBounds.Location.ToPoint();
        Size s = viewBounds.Size.ToSize();
        if (EditingControl.Location != p) EditingControl.Location = p;
        if (s != EditingControl.Size) EditingControl.Size = s;
      }

      if (EditingControl != null)
      {
        bool visible = true;
        if (Column != null && Column.Header != null)
          visible &= !Column.Header.HitTest(new NPoint(EditingControl.Location));
        if (Owner != null && Owner.Parent is NTreeListGroupByNode node)
          visible &= !node.HitTest(new NPoint(EditingControl.Location));
        // Unlike UpdateEditingControl, this does not test the view rectangle or column visibility,
        // and it reads Owner.Visible.
        var nextVisibleValue = Owner != null && Owner.Visible && visible;
        if (EditingControl.Visible != nextVisibleValue)
          EditingControl.Visible = nextVisibleValue;
      }

      // The base paint runs after the control has been placed.
      CallToTreeListNodePrePaint(context);
    }

    public virtual void DestroyEditingControl()
    {
      if (EditingControl != null)
      {
        EditingControl.MouseMove -= OnEditingControlMouseMove;
        EditingControl.MouseDown -= OnEditingControlMouseDown;
        Control parent = EditingControl.Parent;
        if (parent != null && parent.Controls.Contains(EditingControl))
          parent.Controls.Remove(EditingControl);
        if (!EditingControl.IsDisposed)
          EditingControl.Dispose();
        // Clearing the reference makes a second call, and later PrePaint calls, do nothing.
        EditingControl = null;
      }
    }

    /// <summary>
    /// Detaches the control but keeps it and its handlers; the next PrePaint adds it back.
    /// </summary>
    public void RemoveEditingControl()
    {
      if (EditingControl != null)
      {
        Control parent = EditingControl.Parent;
        if (parent != null && parent.Controls.Contains(EditingControl))
          parent.Controls.Remove(EditingControl);
      }
    }
    #endregion

    #region protected methods
    protected virtual void InitEditingControl() { }

    /// <summary>
    /// Only to allow the call from a derived class
    /// </summary>
    /// <param name="context"></param>
    protected void CallToTreeListNodePrePaint(NTreeListPaintContext context)
    {
      base.PrePaint(context);
    }

    protected override void Dispose(bool disposing)
    {
      DestroyEditingControl();
      base.Dispose(disposing);
    }
    #endregion

    #region private methods
    private void OnEditingControlMouseMove(object sender, MouseEventArgs e)
    {
      ProcessMouseEvent(sender, e);
    }

    private void OnEditingControlMouseDown(object sender, MouseEventArgs e)
    {
      ProcessMouseEvent(sender, e);
    }

    private void ProcessMouseEvent(
      object sender,
      MouseEventArgs e
      )
    {
      if (Owner.TreeView is LantariaTreeList lantariaTreeList)
      {
        var ctrl = (Control)sender;
        // For example, a control at (100,20) in the list with the mouse at (5,3) inside it gives
        // (105,23) in list coordinates.
        Point p = lantariaTreeList.PointToClient(ctrl.PointToScreen(e.Location));
        MouseEventArgs ee = new(e.Button, e.Clicks, p.X, p.Y, e.Delta);
        // Presses are forwarded as moves too, since both handlers come here.
        lantariaTreeList.ProcessMouseMove(ee);
      }
    }
    #endregion
  }
