namespace ch.AlraBex.Lantaria.Settings
{
    public class AppearanceItem
    {
        public AppearanceItem(string text, AppearanceItemType type)
        {
            Text = text;
            Type = type;
        }

        public string Text { get; }

        public AppearanceItemType Type { get; }

        public override string ToString()
        {
            return Text;
        }
    }
}
