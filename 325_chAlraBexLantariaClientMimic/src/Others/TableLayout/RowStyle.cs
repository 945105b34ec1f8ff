/*
 * Serializable copy of a WinForms row style that holds its size type and height, convertible to
 * and from the WinForms type by implicit operators. Being a struct, unlike ColumnStyle, a default
 * value has the default SizeType and height 0, and conversion never meets null. Serialization
 * writes SizeType and Height, and the private constructor reads the same keys back.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Mimic.Others.TableLayout
{
    // This struct is used to be able to make the RowStyle (a Winforms type) serializable.
    [Serializable]
    public struct RowStyle : ISerializable
    {
        private readonly SizeType m_sizeType;
        private readonly float m_height;

        public RowStyle(System.Windows.Forms.RowStyle rowStyle)
        {
            m_sizeType = rowStyle.SizeType;
            m_height = rowStyle.Height;
        }

        private RowStyle(SerializationInfo info, StreamingContext context)
        {
            m_sizeType = (SizeType)info.GetValue("SizeType", typeof(SizeType));
            m_height = info.GetSingle("Height");
        }

        public static implicit operator System.Windows.Forms.RowStyle(RowStyle rowStyle)
        {
            // Creates a new WinForms style each time, so Absolute and 30 give a 30-pixel row.
            return new System.Windows.Forms.RowStyle(rowStyle.SizeType, rowStyle.Height);
        }

        public static implicit operator RowStyle(System.Windows.Forms.RowStyle rowStyle)
        {
            // Copies the values, so later changes to the WinForms style do not reach this struct.
            return new RowStyle(rowStyle);
        }

        public SizeType SizeType
        {
            get { return m_sizeType; }
        }

        public float Height
        {
            get { return m_height; }
        }

        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("SizeType", this.SizeType);
            info.AddValue("Height", this.Height);
        }

        #endregion
    }
}
