// Stand-in for DevExpress.XtraLayout: item size constraints, visibility and images, the empty space item, the layout control's option sets and style controller use of simple buttons
using System.Drawing;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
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
	public partial class BaseLayoutItem
	{
		public bool AllowHotTrack { get; set; } = true;

		public int BestFitWeight { get; set; } = 100;
	}

	public partial class LayoutControlItem
	{
		public Image Image { get; set; }
	}

	public partial class LayoutOptionsView
	{
		public bool UseDefaultDragAndDropRendering { get; set; } = true;
	}

	public partial class LayoutControl
	{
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
