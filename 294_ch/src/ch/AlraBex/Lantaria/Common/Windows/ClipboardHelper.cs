using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Common.Windows;

public static class ClipboardHelper
{
	public static void CopySerializedXmlToClipboard(string serializedXml, string formatName, string typeName)
	{
		DataObject dataObject = new DataObject();
		dataObject.SetData(formatName, serializedXml);
		dataObject.SetData(DataFormats.UnicodeText, typeName);
		Clipboard.SetDataObject(dataObject, true);
	}

	public static bool TryGetSerializedXmlFromClipboard(string formatName, out string serializedXml)
	{
		serializedXml = null;
		IDataObject dataObject = Clipboard.GetDataObject();
		if (dataObject == null || !dataObject.GetDataPresent(formatName))
		{
			return false;
		}
		serializedXml = dataObject.GetData(formatName) as string;
		return serializedXml != null;
	}

	public static bool ClipboardContainsOnlyText()
	{
		IDataObject dataObject = Clipboard.GetDataObject();
		if (dataObject == null)
		{
			return false;
		}
		foreach (string format in dataObject.GetFormats())
		{
			if (format != DataFormats.Text && format != DataFormats.UnicodeText && format != DataFormats.OemText && format != DataFormats.StringFormat && format != "Locale")
			{
				return false;
			}
		}
		return true;
	}

	public static void CopyToClipboard<T>(T data) where T : class
	{
		Clipboard.SetData(typeof(T).FullName, data);
	}

	public static T GetFromClipboard<T>() where T : class
	{
		if (!Clipboard.ContainsData(typeof(T).FullName))
		{
			return null;
		}
		return Clipboard.GetData(typeof(T).FullName) as T;
	}
}
