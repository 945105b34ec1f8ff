using System;
using Nevron.Nov.Internal;

namespace Nevron.Nov.Graphics
{
	/// <summary>
	/// Class NFontFaceVariantDescriptor describes a font face variant.
	/// </summary>
	public class NFontFaceVariantDescriptor : NFontFaceDescriptor
	{
		#region Constructors

		/// <summary>
		/// Default constructor,
		/// </summary>
		public NFontFaceVariantDescriptor()
		{
			// The base descriptor is built by its default constructor; only the variant is set
			// here.
			this.m_eVariant = ENFontVariant.Regular;
		}

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public NFontFaceVariantDescriptor(NFontFaceVariantDescriptor source)
            : base(source)
        {
            this.m_eVariant = source.m_eVariant;
        }

        /// <summary>
        /// NFontFaceVariantDescriptor creation constructor.
        /// </summary>
        /// <param name="fontDescriptor">the font descriptor of the new NFontFaceVariantDescriptor.</param>
        /// <param name="size">the size of the font face.</param>
        /// <param name="rasterizationMode">the rasterization mode of the new NFontFaceVariantDescriptor.</param>
        public NFontFaceVariantDescriptor(NFontDescriptor fontDescriptor, double size, ENFontRasterizationMode rasterizationMode)
            : base(fontDescriptor.FamilyName, size, rasterizationMode)
        {
            // Takes the family name and the variant from the font descriptor; a null descriptor
            // throws in the base constructor call.
            this.m_eVariant = fontDescriptor.FontVariant;
        }

        /// <summary>
        /// NFontFaceVariantDescriptor creation constructor.
        /// </summary>
		/// <param name="familyName">family name.</param>
		/// <param name="size">the size of the font face.</param>
		/// <param name="fontVariant">the font variant.</param>
		public NFontFaceVariantDescriptor(string familyName, double size, ENFontVariant fontVariant)
			: base(familyName, size)
		{
			this.m_eVariant = fontVariant;
		}

		/// <summary>
		/// NFontFaceVariantDescriptor creation constructor.
		/// </summary>
		/// <param name="familyName">family name.</param>
		/// <param name="size">the size of the font face.</param>
		/// <param name="fontVariant">the font variant.</param>
		/// <param name="rasterizationMode">the rasterization mode of the new NFontFaceVariantDescriptor.</param>
		public NFontFaceVariantDescriptor(
			string familyName, 
			double size,
			ENFontVariant fontVariant,
			ENFontRasterizationMode rasterizationMode
			)
			: base(familyName, size, rasterizationMode)
		{
			this.m_eVariant = fontVariant;
		}

		#endregion
        
        /// <summary>
        /// Gets the font variant of the font variant.
        /// </summary>
        public ENFontVariant FontVariant
        {
            get
            {
                return this.m_eVariant;
            }
        }

        /// <summary>
        /// Creates a scaled version of this variant descriptor.
        /// </summary>
        /// <param name="scaleFactor">the scale factor.</param>
        /// <returns></returns>
        public NFontFaceVariantDescriptor Scale(double scaleFactor)
        {
            // Only the size is scaled; the family, variant and rasterization mode are kept.
            return new NFontFaceVariantDescriptor(
                this.䎑,
                this.嚀 * scaleFactor,
                this.m_eVariant,
                this.힅);
        }

        /// <summary>
        /// Gets the font descriptor of this font variant descriptor.
        /// </summary>
        /// <returns>a font descriptor of this font variant descriptor.</returns>
        public NFontDescriptor GetFontDescriptor()
        {
            return new NFontDescriptor(this.䎑, this.m_eVariant);
        }

		/// <summary>
		/// Gets the font face style descriptor of this font face variant descriptor.
		/// </summary>
		/// <returns></returns>
		public NFontFaceStyleDescriptor GetFontFaceStyleDescriptor()
		{
			return new NFontFaceStyleDescriptor(
				this.䎑,
				this.嚀,
				FontVariantToFontStyle(this.m_eVariant),
				this.힅);
		}

        #region Internal Methods

        internal NSize MeasureText(char[] chars, double maxWidth, double maxHeight, bool wordWrap, ref NPaintTextRectSettings settings)
        {
            return NSize.Zero;
        }

        internal NFontFaceVariantDescriptor SnapSizeToPixels(double resolution)
        {
            // Pixels per point at the given resolution; for example 72 gives 96 / 72 and 96 gives
            // 128 / 72.
            double num = resolution / 72.0 * ((double)96f / 72.0);
            // Rounds the size to a whole number of pixels, then converts back to points.
            double num2 = System.Math.Round((double)this.嚀 * num) / num;
            if (num2 == this.嚀)
            {
                // Returns this same instance when rounding changes nothing, so callers must not
                // depend on getting a new object.
                return this;
            }
            return new NFontFaceVariantDescriptor(this.䎑, num2, this.m_eVariant, this.힅);
        }
        #endregion

        #region Public Methods
        
        /// <summary>
        /// Compares this object to another one.
        /// </summary>
        /// <param name="obj">the other object to compare to this one</param>
        /// <returns>true if the object are equal; otherwise false</returns>
        public override bool Equals(object obj)
        {
            // A null argument or an object of another type is not equal to this one.
            NFontFaceVariantDescriptor fontFaceVariant = obj as NFontFaceVariantDescriptor;
            if (fontFaceVariant == null)
            {
                return false;
            }

            return this.힅 == fontFaceVariant.힅 &&
                this.嚀 == fontFaceVariant.嚀 &&
                this.䎑 == fontFaceVariant.䎑 &&
                this.m_eVariant == fontFaceVariant.m_eVariant;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>Returns the hash code.</returns>
        public override int GetHashCode()
        {
            // Uses the base hash, which does not include the variant; descriptors that differ only
            // in variant land in the same bucket.
            return base.GetHashCode();
        }
        #endregion

        #region Fields

        private Nevron.Nov.Internal.矲 m_FontData;
        internal readonly ENFontVariant m_eVariant;

        #endregion
    }
}
