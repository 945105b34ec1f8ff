// Stand-in for DevExpress.XtraLayout: item size constraints, visibility and images, the empty space item, the layout control's option sets and style controller use of simple buttons
using System.Drawing;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
	public enum LayoutVisibility
	{
		Always,
		Never,
		OnlyInCustomization,
		OnlyInRuntime
	}

	public static class LayoutVisibilityConvertor
	{
		public static LayoutVisibility FromBoolean(bool visible)
		{
			return visible ? LayoutVisibility.Always : LayoutVisibility.Never;
		}

		public static bool ToBoolean(LayoutVisibility visibility)
		{
			return visibility != LayoutVisibility.Never && visibility != LayoutVisibility.OnlyInCustomization;
		}
	}
}

namespace DevExpress.XtraLayout
{
	public enum SizeConstraintsType
	{
		Default,
		SupportHorzAlignment,
		Custom
	}

	public partial class BaseLayoutItem
	{
		public bool AllowHotTrack { get; set; } = true;

		public Size MaxSize { get; set; }

		public Size MinSize { get; set; }

		public SizeConstraintsType SizeConstraintsType { get; set; }

		public int BestFitWeight { get; set; } = 100;
	}

	public partial class LayoutControlItem
	{
		private LayoutVisibility m_visibility;

		public Image Image { get; set; }

		public LayoutVisibility Visibility
		{
			get { return m_visibility; }
			set
			{
				m_visibility = value;
				if (Control != null)
				{
					Control.Visible = LayoutVisibilityConvertor.ToBoolean(value);
				}
			}
		}
	}

	public class EmptySpaceItem : BaseLayoutItem
	{
		public Size TextSize { get; set; }
	}

	public class OptionsCustomizationForm
	{
		public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
	}

	public class LayoutOptionsView
	{
		public bool UseDefaultDragAndDropRendering { get; set; } = true;
	}

	public partial class LayoutControl
	{
		public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

		public LayoutOptionsView OptionsView { get; } = new LayoutOptionsView();
	}
}

namespace DevExpress.XtraEditors
{
	public partial class SimpleButton
	{
		public IStyleController StyleController { get; set; }
	}
}

namespace DevExpress.Data.Filtering
{
	using System;
	using System.Linq;

	public class InOperator : CriteriaOperator
	{
		public InOperator(CriteriaOperator leftOperand, params CriteriaOperator[] operands)
		{
			LeftOperand = leftOperand;
			Operands = new System.Collections.Generic.List<CriteriaOperator>(operands);
		}

		public CriteriaOperator LeftOperand { get; }

		public System.Collections.Generic.List<CriteriaOperator> Operands { get; }

		public override bool Fit(Func<string, object> getValue)
		{
			return (bool)Evaluate(getValue);
		}

		internal override object Evaluate(Func<string, object> getValue)
		{
			object left = LeftOperand.Evaluate(getValue);
			return Operands.Any(o => Equals(o.Evaluate(getValue), left));
		}
	}
}
