/*
 * A UserControl pairing a caption-less CheckEdit with a LabelControl that shows text and an
 * optional image. Clicking the label toggles the check box, and Checked reads and writes the inner
 * box directly. Setting Label or Image stores the value and moves the two inner controls relative
 * to each other.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Configuration;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Controls
{
    public partial class ImageCheckEdit : UserControl
    {
        public ImageCheckEdit() {
            InitializeComponent();
        }

        void OnImageEditCheckedChanged( object sender, EventArgs e ) {
            Checked = m_chkImageEdit.Checked;
        }

        void OnImageLabelClick( object sender, EventArgs e ) {
            // Toggling the inner box raises its CheckedChanged, which routes back through
            // OnImageEditCheckedChanged.
            m_chkImageEdit.Checked = !m_chkImageEdit.Checked;
        }



        #region Description Properties

        /// <summary>
        /// Returns or sets the text displayed on the ImageCheckEdit.
        /// </summary>
        [
        Browsable( true )
        ]
        public string Label
        {
            get { return m_Label; }
            set
            {
                m_Label = value;
                m_lblImage.Text = m_Label;

                // Text-only layout: the box sits 2 px above the label's top and the label starts 4
                // px right of the box.
                if ( Image == null ) {
                    m_chkImageEdit.Top = m_lblImage.Top - 2;
                    m_lblImage.Left = m_chkImageEdit.Right + 4;
                }
            }
        }


        /// <summary>
        /// Returns or sets the image displayed on the ImageCheckEdit.
        /// </summary>
        [
        Browsable(true)
        ]
        public Image Image
        {
            get { return m_LabelImage; }
            set
            {
                m_LabelImage = value;
                m_lblImage.Appearance.Image = m_LabelImage;
                // Applied on every set, null included: label flush against the box's right edge,
                // box 1 px below the label's top.
                m_lblImage.Left = m_chkImageEdit.Right;
                m_chkImageEdit.Top = m_lblImage.Top + 1;
            }
        }


        /// <summary>
        /// Returns or sets the value indicating whether the CheckEdit is checked.
        /// </summary>
        [
        Browsable( true )
        ]
        public bool Checked
        {
            get { return m_chkImageEdit.Checked; }
            set { m_chkImageEdit.Checked = value; }
        }

        #endregion Description properties
     

        #region Data

        /// <summary>
        /// Matches the designer's initial label text, so Label reads the same as the label before
        /// it is first set.
        /// </summary>
        private string m_Label = "m_lblImage";
        private Image m_LabelImage;
        #endregion Data

    }
}
