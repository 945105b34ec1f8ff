namespace ch.AlraBex.Lantaria.Colors
{
    public struct Color
    {
        private readonly int _argb;

        public Color(long argb)
        {
            _argb = unchecked((int)argb);
        }

        public int ToArgb()
        {
            return _argb;
        }
    }
}
