/*
 * Wraps the measurements editor view in a user control whose dependency properties let a host bind
 * the data entity owner, its name, the entity collection, two measurement type filters and three
 * display flags. Each property has a change callback that copies the new value onto the
 * MeasurementsEditorControlViewModel stored as DataContext of RootContainer. That view model does
 * all filtering, text building and dialog handling. Values flow one way, from host to view model.
 * WPF runs the callbacks only on a real change, so defaults reach the view model only if it sets
 * the same defaults itself.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.UserControls.MeasurementsEditor
{
    /// <summary>
    /// Interaction logic for MeasurementsEditorControl.xaml
    /// </summary>
    public partial class MeasurementsEditorControl : UserControl
    {
        /// <summary>
        /// The owner passed to the measurements dialog when it opens. The callback uses an as cast,
        /// so a null owner clears the view model's value instead of throwing.
        /// </summary>
        public static readonly DependencyProperty DataEntityOwnerProperty = DependencyProperty.Register(nameof(DataEntityOwner), typeof(IDataEntityOwner), typeof(MeasurementsEditorControl), new PropertyMetadata(null, DataEntityOwnerChangedCallback));

        /// <summary>
        /// Every callback in this control assumes RootContainer's DataContext is already the view
        /// model. A null DataContext gives a NullReferenceException, and any other type gives an
        /// InvalidCastException.
        /// </summary>
        private static void DataEntityOwnerChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MeasurementsEditorControlViewModel) ((MeasurementsEditorControl) d).RootContainer.DataContext).DataEntityOwner = e.NewValue as IDataEntityOwner;
        }

        public IDataEntityOwner DataEntityOwner
        {
            get => (IDataEntityOwner) GetValue(DataEntityOwnerProperty);
            set => SetValue(DataEntityOwnerProperty, value);
        }

        /// <summary>
        /// The name that is formatted into the title of the undo transaction wrapping a dialog
        /// session.
        /// </summary>
        public static readonly DependencyProperty DataEntityOwnerNameProperty = DependencyProperty.Register(nameof(DataEntityOwnerName), typeof(string), typeof(MeasurementsEditorControl), new PropertyMetadata(null, OnDataEntityOwnerNameChanged));

        private static void OnDataEntityOwnerNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MeasurementsEditorControlViewModel) ((MeasurementsEditorControl) d).RootContainer.DataContext).DataEntityOwnerName = e.NewValue as string;
        }

        public string DataEntityOwnerName
        {
            get => (string) GetValue(DataEntityOwnerNameProperty);
            set => SetValue(DataEntityOwnerNameProperty, value);
        }

        /// <summary>
        /// When true, an empty list shows the no measurements text instead of the add prompt, and
        /// the flag is passed on to the dialog.
        /// </summary>
        public static readonly DependencyProperty IsNonEditableProperty = DependencyProperty.Register(nameof(IsNonEditable), typeof(bool),
            typeof(MeasurementsEditorControl), new PropertyMetadata(false, OnIsNonEditableChanged));

        public bool IsNonEditable
        {
            get => (bool) GetValue(IsNonEditableProperty);
            set => SetValue(IsNonEditableProperty, value);
        }

        /// <summary>
        /// The direct unboxing cast cannot meet null here, because a bool dependency property
        /// always holds a value.
        /// </summary>
        private static void OnIsNonEditableChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            ((MeasurementsEditorControlViewModel) ((MeasurementsEditorControl) dependencyObject).RootContainer.DataContext).IsNonEditable = (bool) args.NewValue;
        }

        /// <summary>
        /// Passed unchanged to the measurements dialog view model.
        /// </summary>
        public static readonly DependencyProperty HideTimePropertiesProperty = DependencyProperty.Register(nameof(HideTimeProperties), typeof(bool),
            typeof(MeasurementsEditorControl), new PropertyMetadata(false, OnHideTimePropertiesChanged));

        public bool HideTimeProperties
        {
            get => (bool) GetValue(HideTimePropertiesProperty);
            set => SetValue(HideTimePropertiesProperty, value);
        }

        private static void OnHideTimePropertiesChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            ((MeasurementsEditorControlViewModel) ((MeasurementsEditorControl) dependencyObject).RootContainer.DataContext).HideTimeProperties = (bool) args.NewValue;
        }

        /// <summary>
        /// The collection whose names make up the summary text. When the instance is replaced, the
        /// view model moves its collection and item change subscriptions to the new one.
        /// </summary>
        public static readonly DependencyProperty DataEntitiesProperty = DependencyProperty.Register(nameof(DataEntities),
            typeof(LantariaObservableCollection<IDataEntity>), typeof(MeasurementsEditorControl),
            new PropertyMetadata(null, DataEntitiesChanged));

        private static void DataEntitiesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MeasurementsEditorControlViewModel) ((MeasurementsEditorControl) d).RootContainer.DataContext).DataEntities = e.NewValue as LantariaObservableCollection<IDataEntity>;
        }

        public LantariaObservableCollection<IDataEntity> DataEntities
        {
            get => (LantariaObservableCollection<IDataEntity>) GetValue(DataEntitiesProperty);
            set => SetValue(DataEntitiesProperty, value);
        }

        /// <summary>
        /// These types are handed only to the dialog. Unlike the text filter, they do not affect
        /// the summary text.
        /// </summary>
        public static readonly DependencyProperty ListFilterMeasurementTypesProperty = DependencyProperty.Register(nameof(ListFilterMeasurementTypes), typeof(IEnumerable<MeasurementTypeIdentifier>),
            typeof(MeasurementsEditorControl), new PropertyMetadata(null, OnListFilterMeasurementTypesChanged));

        private static void OnListFilterMeasurementTypesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MeasurementsEditorControlViewModel) ((MeasurementsEditorControl) d).RootContainer.DataContext).ListFilterMeasurementTypes = e.NewValue as IEnumerable<MeasurementTypeIdentifier>;
        }

        public IEnumerable<MeasurementTypeIdentifier> ListFilterMeasurementTypes
        {
            get => (IEnumerable<MeasurementTypeIdentifier>) GetValue(ListFilterMeasurementTypesProperty);
            set => SetValue(ListFilterMeasurementTypesProperty, value);
        }

        /// <summary>
        /// Limits which entities appear in the summary text. Null or empty means no filtering, and
        /// each change rebuilds the text.
        /// </summary>
        public static readonly DependencyProperty TextFilterMeasurementTypesProperty = DependencyProperty.Register(nameof(TextFilterMeasurementTypes), typeof(IEnumerable<MeasurementTypeIdentifier>),
            typeof(MeasurementsEditorControl), new PropertyMetadata(null, OnTextFilterMeasurementTypesChanged));

        private static void OnTextFilterMeasurementTypesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MeasurementsEditorControlViewModel) ((MeasurementsEditorControl) d).RootContainer.DataContext).TextFilterMeasurementTypes = e.NewValue as IEnumerable<MeasurementTypeIdentifier>;
        }

        public IEnumerable<MeasurementTypeIdentifier> TextFilterMeasurementTypes
        {
            get => (IEnumerable<MeasurementTypeIdentifier>) GetValue(TextFilterMeasurementTypesProperty);
            set => SetValue(TextFilterMeasurementTypesProperty, value);
        }

        /// <summary>
        /// Defaults to true, both here and in the view model constructor. When true, the summary is
        /// sorted by output number, so every listed entity must be an INumberedStaticDataEntity.
        /// </summary>
        public static readonly DependencyProperty ShowMeasurementsOutputNumberProperty = DependencyProperty.Register(nameof(ShowMeasurementsOutputNumber), typeof(bool),
            typeof(MeasurementsEditorControl), new PropertyMetadata(true, OnShowMeasurementsOutputNumberChanged));

        public bool ShowMeasurementsOutputNumber
        {
            get => (bool) GetValue(ShowMeasurementsOutputNumberProperty);
            set => SetValue(ShowMeasurementsOutputNumberProperty, value);
        }

        private static void OnShowMeasurementsOutputNumberChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            ((MeasurementsEditorControlViewModel) ((MeasurementsEditorControl) dependencyObject).RootContainer.DataContext).ShowMeasurementsOutputNumber = (bool) args.NewValue;
        }

        /// <summary>
        /// InitializeComponent builds the XAML tree containing RootContainer, which every callback
        /// above reads.
        /// </summary>
        public MeasurementsEditorControl()
        {
            InitializeComponent();
        }
    }
}
