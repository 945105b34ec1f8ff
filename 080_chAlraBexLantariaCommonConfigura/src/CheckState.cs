namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public enum CheckState
    {
        NotChecked,
        Checked,
        PartCheck
    }
}
