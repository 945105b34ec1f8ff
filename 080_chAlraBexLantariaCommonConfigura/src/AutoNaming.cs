using System.Text;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public static class AutoNaming
    {
        private const int LETTER_COUNT = 26;

        public static string GetIndexToChars(int index, int count)
        {
            var charCount = 1;
            var capacity = LETTER_COUNT;
            while (capacity < count || capacity <= index)
            {
                charCount++;
                capacity *= LETTER_COUNT;
            }

            var chars = new StringBuilder(charCount);
            var remainder = index < 0 ? 0 : index;
            for (var i = 0; i < charCount; i++)
            {
                chars.Insert(0, (char)('A' + remainder % LETTER_COUNT));
                remainder /= LETTER_COUNT;
            }

            return chars.ToString();
        }
    }
}
