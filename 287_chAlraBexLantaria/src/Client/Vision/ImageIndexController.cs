/*
 * Lazily maps keys to positions in a WinForms ImageList, fetching each key's image once through
 * the supplied getter and reusing the stored index afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    public class ImageIndexController<TKey>
    {
        public ImageIndexController(ImageList imageList, Func<TKey, Image> imageGetter)
        {
            if (imageList == null)
            {
                throw new ArgumentNullException(nameof(imageList));
            }

            if (imageGetter == null)
            {
                throw new ArgumentNullException(nameof(imageGetter));
            }

            m_imageIndex = new Dictionary<TKey, int>();
            m_imageList = imageList;
            m_imageGetter = imageGetter;
        }

        public int GetImageIndex(TKey key)
        {
            int imageIndex;
            if (!m_imageIndex.TryGetValue(key, out imageIndex))
            {
                imageIndex = AddImage(key);
            }

            return imageIndex;
        }

        /// <summary>
        /// Appends a copy of the image and records its position; e.g. with three images already in
        /// the list, the new one gets index 3. A null image is cached as -1, so the getter is not
        /// called again for that key.
        /// </summary>
        private int AddImage(TKey key)
        {
            var image = m_imageGetter(key);
            if (image == null)
            {
                m_imageIndex.Add(key, -1);
                return -1;
            }

            var cloned = new Bitmap(image);
            m_imageList.Images.Add(cloned);
            var index = m_imageList.Images.Count - 1;
            m_imageIndex.Add(key, index);
            return index;
        }

        private readonly Dictionary<TKey, int> m_imageIndex;
        private readonly ImageList m_imageList;
        private readonly Func<TKey, Image> m_imageGetter;
    }

}
