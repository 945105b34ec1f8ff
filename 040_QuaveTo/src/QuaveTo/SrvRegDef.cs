namespace QuaveTo;

public class SrvRegDef
{
	public string ClsidApp { get; set; }

	public string CompanyName { get; set; }

	public string ClsidServer { get; set; }

	public string PrgidServer { get; set; }

	public string PrgidCurrServer { get; set; }

	public string NameServer { get; set; }

	public string NameCurrServer { get; set; }
}
