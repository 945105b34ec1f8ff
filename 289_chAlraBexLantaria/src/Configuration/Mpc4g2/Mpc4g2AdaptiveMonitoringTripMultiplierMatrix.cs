using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public class Mpc4g2AdaptiveMonitoringTripMultiplierMatrix : ConfigurationNode, IAdaptiveMonitoringTripMultiplierMatrix
	{
		public const int MAX_NUMBER_OF_LIMITS = 9;

		public const int MIN_NUMBER_OF_LIMITS = 2;

		public static readonly PersistedElementDefinition<Mpc4g2AdaptiveMonitoringTripMultiplierMatrix> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2AdaptiveMonitoringTripMultiplierMatrix>(nameof(Mpc4g2AdaptiveMonitoringTripMultiplierMatrix), new IPropertyDefinition<Mpc4g2AdaptiveMonitoringTripMultiplierMatrix>[]
		{
			new ObjectDefinition<Mpc4g2AdaptiveMonitoringTripMultiplierMatrix, bool>(nameof(TripMultiplierMatrixDisabled), m => m.TripMultiplierMatrixDisabled, (m, v) => m.TripMultiplierMatrixDisabled = v, false),
			new ObjectDefinition<Mpc4g2AdaptiveMonitoringTripMultiplierMatrix, Mpc4g2ScalarComponent>(nameof(XAdaptiveMonitoringInput), m => m.XAdaptiveMonitoringInput, (m, v) => m.XAdaptiveMonitoringInput = v, false),
			new ObjectDefinition<Mpc4g2AdaptiveMonitoringTripMultiplierMatrix, Mpc4g2ScalarComponent>(nameof(YAdaptiveMonitoringInput), m => m.YAdaptiveMonitoringInput, (m, v) => m.YAdaptiveMonitoringInput = v, false),
			new CollectionDefinition<Mpc4g2AdaptiveMonitoringTripMultiplierMatrix, IAdaptiveMonitoringTripMultiplierMatrixLimitInfo>(nameof(XLimitsInfo), m => m.XLimitsInfo, (m, v) => m.XLimitsInfo.Add(v), (m, v) => m.XLimitsInfo.Remove(v)),
			new CollectionDefinition<Mpc4g2AdaptiveMonitoringTripMultiplierMatrix, IAdaptiveMonitoringTripMultiplierMatrixLimitInfo>(nameof(YLimitsInfo), m => m.YLimitsInfo, (m, v) => m.YLimitsInfo.Add(v), (m, v) => m.YLimitsInfo.Remove(v)),
			new CollectionDefinition<Mpc4g2AdaptiveMonitoringTripMultiplierMatrix, IAdaptiveMonitoringTripMultiplierMatrixRow>(nameof(MultipliersMatrix), m => m.MultipliersMatrix, (m, v) => m.MultipliersMatrix.Add(v), (m, v) => m.MultipliersMatrix.Remove(v))
		}, (Guid id) => new Mpc4g2AdaptiveMonitoringTripMultiplierMatrix(id), ConfigurationNode.PersistanceDefinition);

		protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2AdaptiveMonitoringTripMultiplierMatrix;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public bool TripMultiplierMatrixDisabled
		{
			get => GetValue<bool>(nameof(TripMultiplierMatrixDisabled));
			set => SetValue(value, nameof(TripMultiplierMatrixDisabled));
		}

		public LantariaObservableCollection<IAdaptiveMonitoringTripMultiplierMatrixRow> MultipliersMatrix
		{
			get => GetValue<LantariaObservableCollection<IAdaptiveMonitoringTripMultiplierMatrixRow>>(nameof(MultipliersMatrix));
			set => SetValue(value, nameof(MultipliersMatrix));
		}

		public LantariaObservableCollection<IAdaptiveMonitoringTripMultiplierMatrixLimitInfo> XLimitsInfo
		{
			get => GetValue<LantariaObservableCollection<IAdaptiveMonitoringTripMultiplierMatrixLimitInfo>>(nameof(XLimitsInfo));
			set => SetValue(value, nameof(XLimitsInfo));
		}

		public LantariaObservableCollection<IAdaptiveMonitoringTripMultiplierMatrixLimitInfo> YLimitsInfo
		{
			get => GetValue<LantariaObservableCollection<IAdaptiveMonitoringTripMultiplierMatrixLimitInfo>>(nameof(YLimitsInfo));
			set => SetValue(value, nameof(YLimitsInfo));
		}

		public Mpc4g2ScalarComponent XAdaptiveMonitoringInput
		{
			get => GetValue<Mpc4g2ScalarComponent>(nameof(XAdaptiveMonitoringInput));
			set => SetValue(value, nameof(XAdaptiveMonitoringInput));
		}

		public Mpc4g2ScalarComponent YAdaptiveMonitoringInput
		{
			get => GetValue<Mpc4g2ScalarComponent>(nameof(YAdaptiveMonitoringInput));
			set => SetValue(value, nameof(YAdaptiveMonitoringInput));
		}

		IScalarComponent IAdaptiveMonitoringTripMultiplierMatrix.XAdaptiveMonitoringInput
		{
			get => XAdaptiveMonitoringInput;
			set => XAdaptiveMonitoringInput = (Mpc4g2ScalarComponent)value;
		}

		IScalarComponent IAdaptiveMonitoringTripMultiplierMatrix.YAdaptiveMonitoringInput
		{
			get => YAdaptiveMonitoringInput;
			set => YAdaptiveMonitoringInput = (Mpc4g2ScalarComponent)value;
		}

		public int XMaxNumberOfLimits => MAX_NUMBER_OF_LIMITS;

		public int YMaxNumberOfLimits => MAX_NUMBER_OF_LIMITS;

		public int XMinNumberOfLimits => MIN_NUMBER_OF_LIMITS;

		public int YMinNumberOfLimits => MIN_NUMBER_OF_LIMITS;

		public decimal CoefficientMinValue => Mpc4g2AdaptiveMonitoringLimit.COEFFICIENT_MIN_VALUE;

		public decimal CoefficientMaxValue => Mpc4g2AdaptiveMonitoringLimit.COEFFICIENT_MAX_VALUE;

		public Mpc4g2AdaptiveMonitoringTripMultiplierMatrix()
		{
			TripMultiplierMatrixDisabled = true;
			XLimitsInfo = new LantariaObservableCollection<IAdaptiveMonitoringTripMultiplierMatrixLimitInfo>();
			YLimitsInfo = new LantariaObservableCollection<IAdaptiveMonitoringTripMultiplierMatrixLimitInfo>();
			MultipliersMatrix = new LantariaObservableCollection<IAdaptiveMonitoringTripMultiplierMatrixRow>();
			for (int i = 0; i < MIN_NUMBER_OF_LIMITS; i++)
			{
				XLimitsInfo.Add(new Mpc4g2AdaptiveMonitoringTripMultiplierMatrixLimitInfo());
				YLimitsInfo.Add(new Mpc4g2AdaptiveMonitoringTripMultiplierMatrixLimitInfo());
			}
			MultipliersMatrix.Add(new Mpc4g2AdaptiveMonitoringTripMultiplierMatrixRow(XLimitsInfo.Count - 1));
		}

		public Mpc4g2AdaptiveMonitoringTripMultiplierMatrix(Guid id)
			: base(id)
		{
			XLimitsInfo = new LantariaObservableCollection<IAdaptiveMonitoringTripMultiplierMatrixLimitInfo>();
			YLimitsInfo = new LantariaObservableCollection<IAdaptiveMonitoringTripMultiplierMatrixLimitInfo>();
			MultipliersMatrix = new LantariaObservableCollection<IAdaptiveMonitoringTripMultiplierMatrixRow>();
		}

		public void AddRow()
		{
			if (YLimitsInfo.Count >= YMaxNumberOfLimits)
			{
				return;
			}
			YLimitsInfo.Add(new Mpc4g2AdaptiveMonitoringTripMultiplierMatrixLimitInfo());
			MultipliersMatrix.Add(new Mpc4g2AdaptiveMonitoringTripMultiplierMatrixRow(XLimitsInfo.Count - 1));
		}

		public void AddColumn()
		{
			if (XLimitsInfo.Count >= XMaxNumberOfLimits)
			{
				return;
			}
			XLimitsInfo.Add(new Mpc4g2AdaptiveMonitoringTripMultiplierMatrixLimitInfo());
			foreach (IAdaptiveMonitoringTripMultiplierMatrixRow row in MultipliersMatrix)
			{
				row.CoefficientsInfo.Add(new Mpc4g2AdaptiveMonitoringTripMultiplierMatrixCoefficientInfo());
			}
		}

		public void RemoveRow(int rowIndex)
		{
			if (YLimitsInfo.Count <= YMinNumberOfLimits || rowIndex < 0 || rowIndex >= MultipliersMatrix.Count)
			{
				return;
			}
			MultipliersMatrix.RemoveAt(rowIndex);
			YLimitsInfo.RemoveAt(rowIndex + 1);
		}

		public void RemoveColumn(int columnIndex)
		{
			if (XLimitsInfo.Count <= XMinNumberOfLimits || columnIndex < 0 || columnIndex >= XLimitsInfo.Count - 1)
			{
				return;
			}
			foreach (IAdaptiveMonitoringTripMultiplierMatrixRow row in MultipliersMatrix)
			{
				row.CoefficientsInfo.RemoveAt(columnIndex);
			}
			XLimitsInfo.RemoveAt(columnIndex + 1);
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
		}

		protected override bool IsInView(ConfigurationView view)
		{
			return ConfigurationView.Hardware.Equals(view);
		}
	}

	public class Mpc4g2AdaptiveMonitoringTripMultiplierMatrixRow : IAdaptiveMonitoringTripMultiplierMatrixRow
	{
		public static readonly PersistedElementDefinition<Mpc4g2AdaptiveMonitoringTripMultiplierMatrixRow> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2AdaptiveMonitoringTripMultiplierMatrixRow>(nameof(Mpc4g2AdaptiveMonitoringTripMultiplierMatrixRow), new IPropertyDefinition<Mpc4g2AdaptiveMonitoringTripMultiplierMatrixRow>[]
		{
			new CollectionDefinition<Mpc4g2AdaptiveMonitoringTripMultiplierMatrixRow, IAdaptiveMonitoringTripMultiplierMatrixCoefficientInfo>(nameof(CoefficientsInfo), r => r.CoefficientsInfo, (r, v) => r.CoefficientsInfo.Add(v), (r, v) => r.CoefficientsInfo.Remove(v))
		}, () => new Mpc4g2AdaptiveMonitoringTripMultiplierMatrixRow(), null);

		public IElementDefinition ElementDefinition => PersistanceDefinition;

		public LantariaObservableCollection<IAdaptiveMonitoringTripMultiplierMatrixCoefficientInfo> CoefficientsInfo { get; } = new LantariaObservableCollection<IAdaptiveMonitoringTripMultiplierMatrixCoefficientInfo>();

		public Mpc4g2AdaptiveMonitoringTripMultiplierMatrixRow()
		{
		}

		public Mpc4g2AdaptiveMonitoringTripMultiplierMatrixRow(int numberOfCoefficients)
		{
			for (int i = 0; i < numberOfCoefficients; i++)
			{
				CoefficientsInfo.Add(new Mpc4g2AdaptiveMonitoringTripMultiplierMatrixCoefficientInfo());
			}
		}
	}

	public class Mpc4g2AdaptiveMonitoringTripMultiplierMatrixCoefficientInfo : IAdaptiveMonitoringTripMultiplierMatrixCoefficientInfo
	{
		public static readonly PersistedElementDefinition<Mpc4g2AdaptiveMonitoringTripMultiplierMatrixCoefficientInfo> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2AdaptiveMonitoringTripMultiplierMatrixCoefficientInfo>(nameof(Mpc4g2AdaptiveMonitoringTripMultiplierMatrixCoefficientInfo), new IPropertyDefinition<Mpc4g2AdaptiveMonitoringTripMultiplierMatrixCoefficientInfo>[]
		{
			new ObjectDefinition<Mpc4g2AdaptiveMonitoringTripMultiplierMatrixCoefficientInfo, decimal>(nameof(Coefficient), c => c.Coefficient, (c, v) => c.Coefficient = v, true)
		}, () => new Mpc4g2AdaptiveMonitoringTripMultiplierMatrixCoefficientInfo(), null);

		public IElementDefinition ElementDefinition => PersistanceDefinition;

		public decimal Coefficient { get; set; } = 1m;
	}

	public class Mpc4g2AdaptiveMonitoringTripMultiplierMatrixLimitInfo : IAdaptiveMonitoringTripMultiplierMatrixLimitInfo
	{
		public static readonly PersistedElementDefinition<Mpc4g2AdaptiveMonitoringTripMultiplierMatrixLimitInfo> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2AdaptiveMonitoringTripMultiplierMatrixLimitInfo>(nameof(Mpc4g2AdaptiveMonitoringTripMultiplierMatrixLimitInfo), new IPropertyDefinition<Mpc4g2AdaptiveMonitoringTripMultiplierMatrixLimitInfo>[]
		{
			new ObjectDefinition<Mpc4g2AdaptiveMonitoringTripMultiplierMatrixLimitInfo, PhysicalValue>(nameof(Limit), l => l.Limit, (l, v) => l.Limit = v, true)
		}, () => new Mpc4g2AdaptiveMonitoringTripMultiplierMatrixLimitInfo(), null);

		public IElementDefinition ElementDefinition => PersistanceDefinition;

		public PhysicalValue Limit { get; set; }
	}
}
