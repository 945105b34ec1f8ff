/*
 * Sets up the properties dialog for an orbit plot. The constructor installs an orbit-specific
 * general pane, builds the axis tabs, refreshes the axis panes, applies the Y-axis mode options,
 * and then sets the general pane's Y axis title. Axis tabs are built from properties items for the
 * valid axes, split by axis position group into an orbit-axes set and a waveform X set, with one
 * tab per non-empty set. The initial setup and later grouping-type changes apply the same
 * display-mode rule to the general pane.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Properties;

namespace ch.AlraBex.Lantaria.Client.Plot;
using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;

public sealed class OrbitPlotPropertiesController : PlotPropertiesController
{
	/// <summary>
	/// Kept as the concrete OrbitPlot so that PlotViewModel and its axis position groups can be
	/// reached; the base receives the same instance.
	/// </summary>
	private readonly OrbitPlot m_orbitPlot;

	/// <summary>
	/// Stays null when no properties item falls in the waveform X group.
	/// </summary>
	private PlotPropertiesAxisTab m_waveformXAxisTab;

	/// <summary>
	/// Stays null when no properties item falls in any of the orbit groups.
	/// </summary>
	private PlotPropertiesAxisTab m_orbitAxesTab;

	private List<AxisPropertiesItem> m_waveformXAxisPropertiesItems;

	private List<AxisPropertiesItem> m_orbitAxesPropertiesItems;

	public OrbitPlotPropertiesController(OrbitPlot plot, PlotPropertiesDialog propertiesDialog)
		: base(plot, propertiesDialog)
	{
		m_orbitPlot = plot;
		
		AddPlotSpecificGeneralPane();
		AddAxisTabs();
		
		// Runs after the tabs and panes exist, so the refresh acts on the panes just created.
		UpdateAxesPanesGui();
		SetYModeOptions();

		PropertiesDialog.GeneralTab.Pane.YAxisTitle = Resources.OrbitPlot_PlotPropertiesGeneralPane_YAxisTitle;

	}

	protected override void AddAxisTabs()
	{
		List<AxisPropertiesItem> axisPropertiesItems = new List<AxisPropertiesItem>();
		GetValidAxes().ForEach(delegate(Axis axis)
		{
			// Axes for which no properties item can be made appear in neither tab.
			if (AxisPropertiesHelper.TryGetPropertiesItem(axis, this, out var propertiesItem))
			{
				axisPropertiesItems.Add(propertiesItem);
			}
		});
		// Single throws if zero groups, or more than one group, contain the main Cartesian X
		// position.
		AxisPositionGroup waveformXAxisPositionGroup = m_orbitPlot.PlotViewModel.PlotModel.AxisPositionGroups.Single((AxisPositionGroup g) => g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.Main)));
		m_waveformXAxisPropertiesItems = axisPropertiesItems.Where((AxisPropertiesItem i) => i.AxisPositionGroup.Equals(waveformXAxisPositionGroup)).ToList();
		AxisPositionGroup xWaveformYAxisPositionGroup = m_orbitPlot.PlotViewModel.PlotModel.AxisPositionGroups.Single((AxisPositionGroup g) => g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.Main)));
		AxisPositionGroup yWaveformYAxisPositionGroup = m_orbitPlot.PlotViewModel.PlotModel.AxisPositionGroups.Single((AxisPositionGroup g) => g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.Main)));
		AxisPositionGroup mainXAxisPositionGroup = m_orbitPlot.PlotViewModel.PlotModel.AxisPositionGroups.Single((AxisPositionGroup g) => g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.Main)));
		AxisPositionGroup mainYAxisPositionGroup = m_orbitPlot.PlotViewModel.PlotModel.AxisPositionGroups.Single((AxisPositionGroup g) => g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.Main)));
		// An item is kept if its group equals any of the four groups. mainXAxisPositionGroup is
		// found by the same predicate as waveformXAxisPositionGroup, so every waveform X item is
		// also in this list.
		m_orbitAxesPropertiesItems = axisPropertiesItems.Where((AxisPropertiesItem i) => i.AxisPositionGroup.Equals(xWaveformYAxisPositionGroup) || i.AxisPositionGroup.Equals(yWaveformYAxisPositionGroup) || i.AxisPositionGroup.Equals(mainXAxisPositionGroup) || i.AxisPositionGroup.Equals(mainYAxisPositionGroup)).ToList();
		if (m_orbitAxesPropertiesItems.Any())
		{
			// The orbit tab is added before the waveform X tab.
			m_orbitAxesTab = AddAxisTab(AxisId.CartesianY);
			m_orbitAxesTab.Text = Resources.PlotPropertiesTabAxesOrbit;
			CreatePanesForValueAxes(m_orbitAxesTab, m_orbitAxesPropertiesItems);
		}
		if (m_waveformXAxisPropertiesItems.Any())
		{
			m_waveformXAxisTab = AddAxisTab(AxisId.CartesianX);
			m_waveformXAxisTab.Text = Resources.PlotPropertiesTabAxisOrbitWaveformCartesianX;
			// Only value-axis items get the dimension-selection pane; other axis types in this
			// group get no pane.
			CreatePaneWithDimensionSelection(m_waveformXAxisTab, m_waveformXAxisPropertiesItems.Where((AxisPropertiesItem i) => i.AxisType.Equals(AxisType.ValueAxis)));
		}
	}

	protected override void AddPlotSpecificGeneralPane()
	{
		OrbitPlotGeneralPropertiesPane orbitPlotGeneralPropertiesPane = new OrbitPlotGeneralPropertiesPane(m_orbitPlot);
		PropertiesDialog.GeneralTab.Pane.PlotSpecificPane = orbitPlotGeneralPropertiesPane;
		// The pane's own controller is added as a sub-controller of this one.
		AddSubController(orbitPlotGeneralPropertiesPane.Controller);
	}

	protected override void HandleGeneralPaneGroupingTypeChanged()
	{
		// Overlaid mode forces a single Y axis and disables the per-curve and
		// per-physical-quantity options. Any display mode other than the two handled leaves the
		// pane unchanged.
		switch (SelectedGroupingType.GetDisplayMode())
		{
		case PlotDisplayMode.Overlaid:
			PropertiesDialog.GeneralTab.Pane.EnableOnePerCurveOption = false;
			PropertiesDialog.GeneralTab.Pane.EnablePerPhysicalQuantityOptionVisibility = false;
			PropertiesDialog.GeneralTab.Pane.YAxisMode = YAxisMode.Single;
			break;
		case PlotDisplayMode.Separated:
			PropertiesDialog.GeneralTab.Pane.EnableOnePerCurveOption = true;
			PropertiesDialog.GeneralTab.Pane.EnablePerPhysicalQuantityOptionVisibility = true;
			break;
		}
	}

	/// <summary>
	/// Applies the same rule as HandleGeneralPaneGroupingTypeChanged, once at construction, to the
	/// grouping type selected when the dialog opens.
	/// </summary>
	private void SetYModeOptions()
	{
		switch (SelectedGroupingType.GetDisplayMode())
		{
		case PlotDisplayMode.Overlaid:
			PropertiesDialog.GeneralTab.Pane.EnableOnePerCurveOption = false;
			PropertiesDialog.GeneralTab.Pane.EnablePerPhysicalQuantityOptionVisibility = false;
			PropertiesDialog.GeneralTab.Pane.YAxisMode = YAxisMode.Single;
			break;
		case PlotDisplayMode.Separated:
			PropertiesDialog.GeneralTab.Pane.EnableOnePerCurveOption = true;
			PropertiesDialog.GeneralTab.Pane.EnablePerPhysicalQuantityOptionVisibility = true;
			break;
		}
	}
}
