using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components
{
    /// <summary>
    /// Base for canvas components: the size is fixed at construction, the position changes on
    /// moves, and the connection points are built once from the descriptor mappings.
    /// </summary>
    public abstract class ComponentViewModel : LantariaViewModel, IMovableComponent
    {
        #region Constants

        /// <summary>
        /// Connection points default offset
        /// </summary>
        private const double CONNECTION_POINT_OFFSET = 0.5;

        #endregion

        #region Members

        /// <summary>
        /// These lists are filled only in the constructor and are exposed only as IEnumerable.
        /// </summary>
        private readonly List<ConnectionPoint> _backwardConnectionPoints;
        private readonly List<ConnectionPoint> _forwardConnectionPoints;

        #endregion

        #region Properties

        /// <summary>
        /// Top position of the element in the canvas grid
        /// </summary>
        public double Top
        {
            get { return GetValue<double>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Left position of the element in the canvas grid
        /// </summary>
        public double Left
        {
            get { return GetValue<double>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Width of the element in the canvas world, in units
        /// </summary>
        public double Width { get; }

        /// <summary>
        /// Height of the element in the canvas world, in units
        /// </summary>
        public double Height { get; }

        /// <summary>
        /// Enumerable collection of connection points on the backward direction
        /// </summary>
        public IEnumerable<ConnectionPoint> BackwardConnectionPoints
        {
            get { return _backwardConnectionPoints; }
        }

        /// <summary>
        /// Enumerable collection of connection points on the forward direction
        /// </summary>
        public IEnumerable<ConnectionPoint> ForwardConnectionPoints
        {
            get { return _forwardConnectionPoints; }
        }

        #endregion

        /// <summary>
        /// Every point is created with this component as its owner, so a point can lead back to the
        /// component that carries it.
        /// </summary>
        protected ComponentViewModel(
            double width,
            double height,
            ConnectionDescriptorMappings connectionDescriptorMappings)
        {
            Width = width;
            Height = height;

            _backwardConnectionPoints = new List<ConnectionPoint>();
            _forwardConnectionPoints = new List<ConnectionPoint>();

            // Backward points move right by CONNECTION_POINT_OFFSET and forward points move left
            // by it. A descriptor XOffset of 2 gives 2.5 backward and 1.5 forward. YOffset is used
            // unchanged.
            connectionDescriptorMappings.BackwardConnections.ForEach(c =>
            {
                _backwardConnectionPoints.Add(new ConnectionPoint(
                    this,
                    c.XOffset + CONNECTION_POINT_OFFSET,
                    c.YOffset,
                    c.ConnectionDescriptor));
            });

            connectionDescriptorMappings.ForwardConnections.ForEach(
                c =>
                {
                    _forwardConnectionPoints.Add(new ConnectionPoint(
                        this,
                        c.XOffset - CONNECTION_POINT_OFFSET,
                        c.YOffset,
                        c.ConnectionDescriptor));
                });
        }
    }
}
