/*
 * Hosts an image-export panel and a data-export panel on two tabs, and forwards each public
 * property to whichever child panel owns that setting, so callers configure both exports through
 * this one control. The selected tab decides the export type: the image tab always means Image,
 * and the data tab means whatever type the data panel has active. ExportProperties is pushed to
 * both children. DataSelectionChanged from the data panel is re-raised with this control as the
 * sender, and CheckAllPanelErrors asks the requested children for errors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using ch.AlraBex.Lantaria.Client.DataHandling;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class ExportPanel : XtraUserControl
    {
        public event EventHandler DataSelectionChanged;

        public Size PlotImageSize
        {
            get { return m_exportImagePanel.ImageSize; }
            set { m_exportImagePanel.ImageSize = value; }
        }

        public ExportType ActiveDataExportType
        {
            get { return m_exportDataPanel.ActiveDataExportType; }
            set { m_exportDataPanel.ActiveDataExportType = value; }
        }

        /// <summary>
        /// The getter maps the current tab to a type and throws for any tab other than the two
        /// built in InitializeComponent. The setter handles Image by switching tabs only. Csv and
        /// Excel switch to the data tab and also set the data panel's active type, so setting Csv
        /// leaves the data tab showing with Csv active. Every other value throws
        /// NotSupportedException.
        /// </summary>
        public ExportType SelectedExportType
        {
            get
            {
                if (this.m_xtraTabControl.SelectedTabPage == this.m_xtraTabPageImage)
                {
                    return ExportType.Image;
                }
                else if (this.m_xtraTabControl.SelectedTabPage == this.m_xtraTabPageData)
                {
                    return m_exportDataPanel.ActiveDataExportType;
                }
                else
                {
                    throw new NotSupportedException("Unsupported tab page");
                }
            }
            set
            {
                switch (value)
                {
                    case ExportType.Image:
                        this.m_xtraTabControl.SelectedTabPage = this.m_xtraTabPageImage;
                        return;
                    case ExportType.Csv:
                    case ExportType.Excel:
                        this.m_xtraTabControl.SelectedTabPage = this.m_xtraTabPageData;
                        this.ActiveDataExportType = value;
                        return;
                    default:
                        throw new NotSupportedException($"ExportType [{value}] is not supported");
                }
            }
        }

        /// <summary>
        /// Hidden keeps the designer from writing this property into InitializeComponent. The
        /// setter rejects null before forwarding, as the other configuration setters do.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CsvExportConfiguration CsvExportConfiguration
        {
            get { return m_exportDataPanel.CsvExportConfiguration; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("CsvExportConfiguration");
                }
                m_exportDataPanel.CsvExportConfiguration = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ExcelExportConfiguration ExcelExportConfiguration
        {
            get { return m_exportDataPanel.ExcelExportConfiguration; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("ExcelExportConfiguration");
                }
                m_exportDataPanel.ExcelExportConfiguration = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WavExportConfiguration WavExportConfiguration
        {
            get { return m_exportDataPanel.WaveExportConfiguration; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Wave");
                }
                m_exportDataPanel.WaveExportConfiguration = value;
            }
        }

        /// <summary>
        /// Unlike the data configurations, this one is not hidden from the designer, so
        /// InitializeComponent builds and assigns an ImagePlotExportConfiguration itself.
        /// </summary>
        public ImagePlotExportConfiguration ImagePlotExportConfiguration
        {
            get { return m_exportImagePanel.PlotExportConfiguration; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("ImagePlotExportConfiguration");
                }

                m_exportImagePanel.PlotExportConfiguration = value;
            }
        }

        /// <summary>
        /// Write-only: the same instance goes to both panels, the data panel first.
        /// </summary>
        public PlotExportProperties ExportProperties
        {
            set
            {
                this.m_exportDataPanel.ExportProperties = value;
                this.m_exportImagePanel.ExportProperties = value;
            }
        }
        public ExportPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Short-circuit evaluation: the data panel is checked first, and if its CheckErrors
        /// returns true the image panel's CheckErrors is never called. With both flags false the
        /// result is false and neither child is queried.
        /// </summary>
        public bool CheckAllPanelErrors(bool checkImage, bool checkData)
        {
            return (checkData && m_exportDataPanel.CheckErrors()) ||
                   (checkImage && m_exportImagePanel.CheckErrors());
        }

        #region Event Handlers

        /// <summary>
        /// The handler is copied to a local first, so an unsubscribe between the null test and the
        /// call cannot cause a NullReferenceException. Subscribers receive this control and
        /// EventArgs.Empty, not the inner panel or its arguments.
        /// </summary>
        private void OnExportDataPanelDataSelectionChanged(object sender, EventArgs eventArgs)
        {
            var dataSelectionChanged = DataSelectionChanged;
            if (dataSelectionChanged != null)
            {
                dataSelectionChanged(this, EventArgs.Empty);
            }
        }

        #endregion Event Handlers

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ImagePlotExportConfiguration imagePlotExportConfiguration1 = new ImagePlotExportConfiguration();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportPanel));
            this.m_xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.m_xtraTabPageImage = new DevExpress.XtraTab.XtraTabPage();
            this.m_exportImagePanel = new ch.AlraBex.Lantaria.Client.Plot.ExportImagePanel();
            this.m_xtraTabPageData = new DevExpress.XtraTab.XtraTabPage();
            this.m_exportDataPanel = new ExportDataPanel();
            ((System.ComponentModel.ISupportInitialize)(this.m_xtraTabControl)).BeginInit();
            this.m_xtraTabControl.SuspendLayout();
            this.m_xtraTabPageImage.SuspendLayout();
            this.m_xtraTabPageData.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_xtraTabControl
            // 
            this.m_xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_xtraTabControl.Location = new System.Drawing.Point(0, 0);
            this.m_xtraTabControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_xtraTabControl.Name = "m_xtraTabControl";
            this.m_xtraTabControl.SelectedTabPage = this.m_xtraTabPageImage;
            this.m_xtraTabControl.Size = new System.Drawing.Size(331, 191);
            this.m_xtraTabControl.TabIndex = 1;
            this.m_xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.m_xtraTabPageImage,
            this.m_xtraTabPageData});
            // 
            // m_xtraTabPageImage
            // 
            this.m_xtraTabPageImage.Controls.Add(this.m_exportImagePanel);
            this.m_xtraTabPageImage.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.m_xtraTabPageImage.Name = "m_xtraTabPageImage";
            this.m_xtraTabPageImage.Size = new System.Drawing.Size(325, 163);
            this.m_xtraTabPageImage.Text = "Image";
            // 
            // m_exportImagePanel
            // 
            this.m_exportImagePanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_exportImagePanel.Appearance.Options.UseBackColor = true;
            this.m_exportImagePanel.AutoSize = true;
            this.m_exportImagePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_exportImagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_exportImagePanel.ImageFormat = ImageFormat.Jpeg;
            this.m_exportImagePanel.ImageQualityPercent = 95;
            this.m_exportImagePanel.ImageSize = new Size(0, 0);
            this.m_exportImagePanel.Location = new System.Drawing.Point(0, 0);
            this.m_exportImagePanel.Name = "m_exportImagePanel";
            imagePlotExportConfiguration1.ImageFormat = ImageFormat.Jpeg;
            imagePlotExportConfiguration1.ImageQualityPercent = 95;
            imagePlotExportConfiguration1.ImageSize = new Size(0, 0);
            this.m_exportImagePanel.PlotExportConfiguration = imagePlotExportConfiguration1;
            this.m_exportImagePanel.Size = new System.Drawing.Size(325, 163);
            this.m_exportImagePanel.TabIndex = 0;
            // 
            // m_xtraTabPageData
            // 
            this.m_xtraTabPageData.Controls.Add(this.m_exportDataPanel);
            this.m_xtraTabPageData.Margin = new System.Windows.Forms.Padding(0);
            this.m_xtraTabPageData.Name = "m_xtraTabPageData";
            this.m_xtraTabPageData.Size = new System.Drawing.Size(310, 159);
            this.m_xtraTabPageData.Text = "Data";
            // 
            // m_exportDataPanel
            // 
            this.m_exportDataPanel.ActiveDataExportType = ExportType.Excel;
            this.m_exportDataPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_exportDataPanel.Appearance.Options.UseBackColor = true;
            this.m_exportDataPanel.AutoSize = true;
            this.m_exportDataPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_exportDataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_exportDataPanel.Location = new System.Drawing.Point(0, 0);
            this.m_exportDataPanel.Name = "m_exportDataPanel";
            this.m_exportDataPanel.Size = new System.Drawing.Size(310, 159);
            this.m_exportDataPanel.TabIndex = 0;
            this.m_exportDataPanel.DataSelectionChanged += new System.EventHandler(this.OnExportDataPanelDataSelectionChanged);
            // 
            // ExportPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_xtraTabControl);
            this.Name = "ExportPanel";
            this.Size = new System.Drawing.Size(331, 191);
            ((System.ComponentModel.ISupportInitialize)(this.m_xtraTabControl)).EndInit();
            this.m_xtraTabControl.ResumeLayout(false);
            this.m_xtraTabPageImage.ResumeLayout(false);
            this.m_xtraTabPageImage.PerformLayout();
            this.m_xtraTabPageData.ResumeLayout(false);
            this.m_xtraTabPageData.PerformLayout();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraTab.XtraTabControl m_xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage m_xtraTabPageImage;
        /// <summary>
        /// The two child panels hold all export settings; this class keeps no copy of its own.
        /// </summary>
        private ExportImagePanel m_exportImagePanel;
        private DevExpress.XtraTab.XtraTabPage m_xtraTabPageData;
        private ExportDataPanel m_exportDataPanel;
        private IContainer components;

        #endregion
    }
}
