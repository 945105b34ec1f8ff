/*
 * Serializable copy of a WinForms column style that holds only its size type and width, with
 * implicit conversions to and from the WinForms type. GetObjectData writes the two values under
 * the keys SizeType and Width. The private constructor reads them back under the same keys, so
 * both sides must use the same names.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Mimic.Others.TableLayout
{
    // This class is used to be able to make the ColumnStyle (a Winforms type) serializable.
    [Serializable]
    public class ColumnStyle : ISerializable
    {
        private readonly SizeType m_sizeType;
        private readonly float m_width;

        public ColumnStyle(System.Windows.Forms.ColumnStyle columnStyle)
            : base()
        {
            m_sizeType = columnStyle.SizeType;
            m_width = columnStyle.Width;
        }

        private ColumnStyle(SerializationInfo info, StreamingContext context)
        {
            m_sizeType = (SizeType)info.GetValue("SizeType", typeof(SizeType));
            m_width = info.GetSingle("Width");
        }

        /// <summary>
        /// Builds a new WinForms style each time, so Percent and 50 give a 50 percent column; a
        /// null argument throws NullReferenceException because this is a class.
        /// </summary>
        public static implicit operator System.Windows.Forms.ColumnStyle(ColumnStyle columnStyle)
        {
            return new System.Windows.Forms.ColumnStyle(columnStyle.SizeType, columnStyle.Width);
        }

        /// <summary>
        /// Copies the values, so later changes to the WinForms style do not reach this object.
        /// </summary>
        public static implicit operator ColumnStyle(System.Windows.Forms.ColumnStyle columnStyle)
        {
            return new ColumnStyle(columnStyle);
        }

        public SizeType SizeType
        {
            get { return m_sizeType; }
        }

        public float Width
        {
            get { return m_width; }
        }

        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("SizeType", this.SizeType);
            info.AddValue("Width", this.Width);
        }

        #endregion
    }
}
