using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon
{
    /// <summary>
    /// this class provides a list of images that will be used later on the 
    /// different windows. For example, for the dataview nodes, there are 2 list one
    /// small image list that will be used when the view is in тlist modeт, and one
    /// big that will be used when the view is in тlarge icons modeт.
    /// </summary>
    public class PhotoStock : UserControl
    {
        #region Private fields

        private const int MARKER_SHAPE_BOX_WIDTH = 10;
        private const int MARKER_SHAPE_BOX_HEIGHT = 10;
        private const int MAKRER_SHAPE_BOX_HALF_WIDTH = 5;
        private const int MAKRER_SHAPE_BOX_HALF_HEIGHT = 5;

        /// <summary>
        /// Unique instance
        /// </summary>
        private static PhotoStock m_instance = null;

        #endregion Private fields

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public PhotoStock()
        {
            // All image lists are loaded here from the PhotoStock resources and are owned by
            // components, so Dispose releases them together.
            InitializeComponent();
        }

        #endregion Constructors

        #region Public properties

        /// <summary>
        /// Index 0 is the plain filter icon and 1 the active filter icon, in the order their keys
        /// are set.
        /// </summary>
        [XmlObjectSerializationIgnore]
        public ImageList FilterTabImages
        {
            get { return m_filterTabImages; }
        }

        /// <summary>
        /// returns the unique instance
        /// </summary>
        [XmlObjectSerializationIgnore]
        public static PhotoStock Instance
        {
            // Created on first access and kept for the life of the process, so every window shares
            // the same image lists and they are loaded once.
            get
            {
                if (m_instance == null)
                {
                    m_instance = new PhotoStock();
                }
                return m_instance;
            }
        }  // ?property

        /// <summary>
        /// This facade is used since we want the imagelsit to be strongly typed.
        /// </summary>
        [XmlObjectSerializationIgnore]
        public ImageList ButtonCellSmallImages
        {
            // Index 0 points right and 1 points left, the same order as ButtonCellLargeImages.
            get
            {
                return m_buttonCellSmallImages;
            }
        }


        /// <summary>
        /// This facade is used since we want the imagelsit to be strongly typed.
        /// </summary>
        [XmlObjectSerializationIgnore]
        public ImageList ButtonCellLargeImages
        {
            get
            {
                return m_buttonCellLargeImages;
            }
        }


        /// <summary>
        /// This facade is used since we want the imagelsit to be strongly typed.
        /// </summary>
        [XmlObjectSerializationIgnore]
        public ImageList HeaderCellCloseBtnImages
        {
            // Holds a single image at index 0.
            get
            {
                return m_headerCellCloseBtnImages;
            }
        } // ?property

        /// <summary>
        /// This facade is used since we want the imagelsit to be strongly typed.
        /// </summary>
        [XmlObjectSerializationIgnore]
        public ImageList HeaderCellImages
        {
            // Index 0 is the up arrow and 1 the down arrow.
            get
            {
                return m_headerCellImages;
            }
        } // ?property

        /// <summary>
        /// This facade is used since we want the imagelsit to be strongly typed.
        /// </summary>
        [XmlObjectSerializationIgnore]
        public ImageList EntityTypeCellImages
        {
            get { return m_entityTypeCellImages; }
        } // ?property

        /// <summary>
        /// This facade is used since we want the imagelsit to be strongly typed.
        /// </summary>
        [XmlObjectSerializationIgnore]
        public ImageList DataDomainImages
        {
            get { return m_dataDomainImages; }
        } // ?property

        /// <summary>
        /// This facade is used since we want the imagelsit to be strongly typed.
        /// </summary>
        [XmlObjectSerializationIgnore]
        public ImageList DataCursorsImages
        {
            // Indices 0 to 2 are the frequency, angle and order cursor icons, and index 6 is the
            // time icon.
            get { return m_dataCursorImages; }
        } // ?property

        /// <summary>
        /// Gets the image list used by the NvChannelInfo plot categories nodes  of the configuration tree
        /// </summary>
        [XmlObjectSerializationIgnore]
        public ImageList PlotImages
        {
            get { return m_plotImages; }
        } // ?property

        #endregion Public properties


        /// <summary>
        /// simple helper to fill the cell of the dataviewnode tree
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public static int GetImageIndex(DataType dataType)
        {
            // Returned indices follow the key order of m_entityTypeCellImages: 0 waveform, 1
            // spectrum, 2 scalar, 3 event, 4 orbit, 5 cartesian. Reordering that list changes
            // every icon shown without any error.
            switch (dataType)
            {
                // Vector, frequency line and phasor have no icon of their own and reuse the scalar
                // one.
                case DataType.Scalar:
                case DataType.Vector:
                case DataType.FrequencyLine:
                case DataType.Phasor:
                    return 2;
                case DataType.Spectrum:
                    return 1;

                case DataType.Waveform:
                    return 0;
                case DataType.Orbit:
                    return 4;
                case DataType.Cartesian:
                    return 5;
                case DataType.Event:
                    return 3;
                // -1 means no image. Undefined and any data type not listed above land here.
                default:
                    return -1;
            }   // ?select
        }  // ?method
        
        /// <summary>
        /// returns the image for a given data domain
        /// </summary>
        /// <param name="dataDomain"></param>
        /// <returns></returns>
        public static int GetImageIndex(DataDomain dataDomain)
        {
            // Indices match the key order of m_dataDomainImages: constant, independent time,
            // independent frequency.
            switch ( dataDomain )
            {
                case DataDomain.Static:
                    return 0;
                case DataDomain.Time:
                    return 1;
                case DataDomain.Frequency:
                    return 2;
                // Domains without an icon yield -1 rather than an exception.
                default:
                    return -1;
            }
        }  // ?method

        /// <summary>
        /// Retrieves the index corresponding to the given plot category within the plot 
        /// category image list.
        /// </summary>
        /// <param name="plotCatName">Name of the plot category</param>
        /// <returns></returns>
        public int GetPlotImageIndex(String plotCatName)
        {
            // The name is looked up among the keys set in InitializeComponent, ignoring case, so
            // passing "Waterfall.png" gives 2.
            int index = 0;
            index = m_plotImages.Images.IndexOfKey(plotCatName);
            // Unknown, null or empty names give -1. Falling back to 0 shows the Undefined image
            // instead of leaving the node without one.
            if (index < 0)
            {
                index = 0;
            }
            return index;
        } // ?method

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns every image list created in InitializeComponent, so disposing it
            // frees all of them. This is skipped on the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }   // ?dispose

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoStock));
            this.m_entityTypeCellImages = new System.Windows.Forms.ImageList(this.components);
            this.m_headerCellImages = new System.Windows.Forms.ImageList(this.components);
            this.m_headerCellCloseBtnImages = new System.Windows.Forms.ImageList(this.components);
            this.m_buttonCellLargeImages = new System.Windows.Forms.ImageList(this.components);
            this.m_buttonCellSmallImages = new System.Windows.Forms.ImageList(this.components);
            this.m_markerStyleImages = new System.Windows.Forms.ImageList(this.components);
            this.m_filterTabImages = new System.Windows.Forms.ImageList(this.components);
            this.m_dataCursorImages = new System.Windows.Forms.ImageList(this.components);
            this.m_dataDomainImages = new System.Windows.Forms.ImageList(this.components);
            this.m_plotImages = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // m_entityTypeCellImages
            // 
            this.m_entityTypeCellImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_entityTypeCellImages.ImageStream")));
            this.m_entityTypeCellImages.TransparentColor = System.Drawing.Color.Transparent;
            this.m_entityTypeCellImages.Images.SetKeyName(0, "WAVEFORM.png");
            this.m_entityTypeCellImages.Images.SetKeyName(1, "SPECTRUM.png");
            this.m_entityTypeCellImages.Images.SetKeyName(2, "SCALAR.png");
            this.m_entityTypeCellImages.Images.SetKeyName(3, "EVENT.png");
            this.m_entityTypeCellImages.Images.SetKeyName(4, "ORBIT.png");
            this.m_entityTypeCellImages.Images.SetKeyName(5, "CARTESIAN.png");
            // 
            // m_headerCellImages
            // 
            this.m_headerCellImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_headerCellImages.ImageStream")));
            this.m_headerCellImages.TransparentColor = System.Drawing.Color.Transparent;
            this.m_headerCellImages.Images.SetKeyName(0, "Up.png");
            this.m_headerCellImages.Images.SetKeyName(1, "Down.png");
            // 
            // m_headerCellCloseBtnImages
            // 
            this.m_headerCellCloseBtnImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_headerCellCloseBtnImages.ImageStream")));
            this.m_headerCellCloseBtnImages.TransparentColor = System.Drawing.Color.Transparent;
            this.m_headerCellCloseBtnImages.Images.SetKeyName(0, "Shutdown.ico");
            // 
            // m_buttonCellLargeImages
            // 
            this.m_buttonCellLargeImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_buttonCellLargeImages.ImageStream")));
            this.m_buttonCellLargeImages.TransparentColor = System.Drawing.Color.Transparent;
            this.m_buttonCellLargeImages.Images.SetKeyName(0, "ArrowRight.ico");
            this.m_buttonCellLargeImages.Images.SetKeyName(1, "ArrowLeft.ico");
            // 
            // m_buttonCellSmallImages
            // 
            this.m_buttonCellSmallImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_buttonCellSmallImages.ImageStream")));
            this.m_buttonCellSmallImages.TransparentColor = System.Drawing.Color.Transparent;
            this.m_buttonCellSmallImages.Images.SetKeyName(0, "ArrowRight14x14.ico");
            this.m_buttonCellSmallImages.Images.SetKeyName(1, "ArrowLeft14x14.ico");
            // 
            // m_markerStyleImages
            // 
            this.m_markerStyleImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.m_markerStyleImages, "m_markerStyleImages");
            this.m_markerStyleImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_filterTabImages
            // 
            this.m_filterTabImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_filterTabImages.ImageStream")));
            this.m_filterTabImages.TransparentColor = System.Drawing.Color.Transparent;
            this.m_filterTabImages.Images.SetKeyName(0, "Filter.ico");
            this.m_filterTabImages.Images.SetKeyName(1, "FilterActive.ico");
            // 
            // m_dataCursorImages
            // 
            this.m_dataCursorImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_dataCursorImages.ImageStream")));
            this.m_dataCursorImages.TransparentColor = System.Drawing.Color.Transparent;
            this.m_dataCursorImages.Images.SetKeyName(0, "Frequency.bmp");
            this.m_dataCursorImages.Images.SetKeyName(1, "Angle.bmp");
            this.m_dataCursorImages.Images.SetKeyName(2, "Order.bmp");
            this.m_dataCursorImages.Images.SetKeyName(3, "111aaa.ico");
            this.m_dataCursorImages.Images.SetKeyName(4, "ConfigVirtualSensor.ico");
            this.m_dataCursorImages.Images.SetKeyName(5, "ConfigTalker.ico");
            this.m_dataCursorImages.Images.SetKeyName(6, "Time.ico");
            // 
            // m_dataDomainImages
            // 
            this.m_dataDomainImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_dataDomainImages.ImageStream")));
            this.m_dataDomainImages.TransparentColor = System.Drawing.Color.Transparent;
            this.m_dataDomainImages.Images.SetKeyName(0, "Constant.ico");
            this.m_dataDomainImages.Images.SetKeyName(1, "IndependentTime.ico");
            this.m_dataDomainImages.Images.SetKeyName(2, "IndependentFrequency.ico");
            // 
            // m_plotImages
            // 
            this.m_plotImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_plotImages.ImageStream")));
            this.m_plotImages.TransparentColor = System.Drawing.Color.Transparent;
            this.m_plotImages.Images.SetKeyName(0, "Undefined.png");
            this.m_plotImages.Images.SetKeyName(1, "Average.png");
            this.m_plotImages.Images.SetKeyName(2, "Waterfall.png");
            this.m_plotImages.Images.SetKeyName(3, "Add.ico");
            this.m_plotImages.Images.SetKeyName(4, "DataExport.ico");
            this.m_plotImages.Images.SetKeyName(5, "DataManager.ico");
            this.m_plotImages.Images.SetKeyName(6, "DataProcessing.ico");
            this.m_plotImages.Images.SetKeyName(7, "DataSearcher.ico");
            this.m_plotImages.Images.SetKeyName(8, "History.ico");
            this.m_plotImages.Images.SetKeyName(9, "ico00216.ico");
            this.m_plotImages.Images.SetKeyName(10, "ico0239.ico");
            this.m_plotImages.Images.SetKeyName(11, "icoConfigKeyMike.ico");
            this.m_plotImages.Images.SetKeyName(12, "icoDatabase.ico");
            this.m_plotImages.Images.SetKeyName(13, "icoType.ico");
            this.m_plotImages.Images.SetKeyName(14, "icoVariable.ico");
            this.m_plotImages.Images.SetKeyName(15, "icoVarManager.ico");
            this.m_plotImages.Images.SetKeyName(16, "icoViewResult.ico");
            this.m_plotImages.Images.SetKeyName(17, "InputGroup.ico");
            this.m_plotImages.Images.SetKeyName(18, "VariableManager.ico");
            // 
            // PhotoStock
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PhotoStock";
            this.ResumeLayout(false);

        }   // ?initializecomponent

        #endregion

        /// <summary>
        /// This facade is used since we want the imagelsit to be strongly typed.
        /// </summary>
        private System.Windows.Forms.ImageList m_entityTypeCellImages;

        /// <summary>
        /// This facade is used since we want the imagelsit to be strongly typed.
        /// </summary>
        private System.Windows.Forms.ImageList m_headerCellImages;

        /// <summary>
        /// This facade is used since we want the imagelsit to be strongly typed.
        /// </summary>
        private System.Windows.Forms.ImageList m_headerCellCloseBtnImages;

        /// <summary>
        /// This facade is used since we want the imagelsit to be strongly typed.
        /// </summary>
        private System.Windows.Forms.ImageList m_buttonCellLargeImages;

        /// <summary>
        /// This facade is used since we want the imagelsit to be strongly typed.
        /// </summary>
        private System.Windows.Forms.ImageList m_buttonCellSmallImages;

        /// <summary>
        /// This facade is used since we want the imagelsit to be strongly typed.
        /// </summary>
        private System.Windows.Forms.ImageList m_markerStyleImages;

        /// <summary>
        /// This facade is used since we want the imagelsit to be strongly typed.
        /// </summary>
        private System.Windows.Forms.ImageList m_filterTabImages;

        /// <summary>
        /// Holds the data cursor icons
        /// </summary>
        private System.Windows.Forms.ImageList m_dataCursorImages;

        /// <summary>
        /// This facade is used since we want the imagelsit to be strongly typed.
        /// </summary>
        private System.Windows.Forms.ImageList m_dataDomainImages;

        /// <summary>
        /// Holds the plot category icons
        /// </summary>
        private System.Windows.Forms.ImageList m_plotImages;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }   // ?class PhotoStock
}   // ?name space
