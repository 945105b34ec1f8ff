/*
 * Designer that lets a text box's text be edited in place by double-clicking it on the design
 * surface. All designer instances share one static control list and one static TextBehavior. Each
 * Initialize replaces that behavior with a new one pushed onto the BehaviorService and loads it
 * with every registered control. Dispose prunes disposed controls and pops the behavior only once
 * it holds none.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.TextBox.Designer;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.TextBox
{
	public class TextBoxToolDesigner : ControlDesigner
	{
		/// <summary>
		/// Static, so every designer instance sees every text box registered by any other instance.
		/// </summary>
		private static readonly List<Control> m_controls = new List<Control>();
		private BehaviorService m_service;
		private static TextBehavior m_behavior;
		private Control m_control;

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			m_service = GetService(typeof (BehaviorService)) as BehaviorService;
			m_control = (Control)component;

			if (m_service != null)
			{
				m_behavior = new TextBehavior(m_service);
				m_service.PushBehavior(m_behavior);

				if (!m_controls.Contains(m_control))
				{
					m_controls.Add(m_control);
				}

				// The new behavior starts empty, so it is refilled from the shared list. Add skips
				// null and disposed controls.
				foreach (var control in m_controls)
				{
					m_behavior.Add(control);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (m_service != null && m_behavior != null)
			{
				m_behavior.TryClean();
				if (m_behavior.CanDispose())
				{
					m_service.PopBehavior(m_behavior);
					m_behavior = null;
				}
			}
			m_controls.Remove(m_control);
			base.Dispose(disposing);
		}

		public class TextBehavior : Behavior
		{
			private readonly BehaviorService m_behaviorService;
			private readonly List<MimicTextBoxControl> m_controls = new List<MimicTextBoxControl>();

			public TextBehavior(BehaviorService behaviorService)
			{
				m_behaviorService = behaviorService;
			}

			public override bool OnMouseDoubleClick(Glyph g, MouseButtons button, Point mouseLoc)
			{
				// Hit-tests each registered control's rectangle in adorner-window coordinates and
				// takes the first one that contains the click. Every path returns false, so the
				// double-click is never reported as handled.
				MimicTextBoxControl control = m_controls
					.Select(control => new {control, rect = m_behaviorService.ControlRectInAdornerWindow(control)})
					.Where(a => a.rect.Contains(mouseLoc))
					.Select(a => a.control)
					.FirstOrDefault();
				if (control == null || control.IsDisposed)
				{
					return false;
				}
				var inputForm = new TextBoxInputForm(control.EditingText) {StartPosition = FormStartPosition.Manual};
				// Turns the parent-relative Location into screen coordinates. For example, a
				// parent origin at screen (100,50) and a control at (10,20) place the popup at
				// (110,70).
				Point p = control.Parent.PointToScreen(Point.Empty);
				inputForm.Location = new Point(control.Location.X + p.X, control.Location.Y + p.Y);
				inputForm.Display(control);
				// This runs after the modal popup has closed, and the popup's text is always
				// copied back.
				control.EditingTextBox.Text = inputForm.GetText();
				return false;
			}

			public void Add(Control control)
			{
				if (control != null && !control.IsDisposed)
				{
					m_controls.Add((MimicTextBoxControl)control);
				}
			}

			public bool CanDispose()
			{
				return m_controls.Count == 0;
			}

			public void TryClean()
			{
				// The index advances only when nothing was removed, because RemoveAt shifts the
				// next item into slot i.
				for (int i = 0; i < m_controls.Count; )
				{
					if (m_controls[i].IsDisposed)
					{
						m_controls.RemoveAt(i);
					}
					else
					{
						i++;
					}
				}
			}
		}
	}
}
