using System;
namespace ch.AlraBex.Lantaria.Configuration.OpcUa;

[Serializable]
public abstract class OpcUaAuthentication
{
	public abstract OpcUaAuthentication Clone();

	public override bool Equals(object obj)
	{
		return obj != null && obj.GetType() == GetType();
	}

	public override int GetHashCode()
	{
		return GetType().GetHashCode();
	}
}

[Serializable]
public class OpcUaAnonymousAuthentication : OpcUaAuthentication
{
	public override OpcUaAuthentication Clone()
	{
		return new OpcUaAnonymousAuthentication();
	}
}

[Serializable]
public class OpcUaUserAuthentication : OpcUaAuthentication
{
	public string UserName { get; set; }

	public string Password { get; set; }

	public override OpcUaAuthentication Clone()
	{
		return new OpcUaUserAuthentication
		{
			UserName = UserName,
			Password = Password
		};
	}

	public override bool Equals(object obj)
	{
		return obj is OpcUaUserAuthentication other && other.GetType() == GetType() && string.Equals(UserName, other.UserName) && string.Equals(Password, other.Password);
	}

	public override int GetHashCode()
	{
		return (UserName ?? string.Empty).GetHashCode();
	}
}

[Serializable]
public class OpcUaCertificateAuthentication : OpcUaAuthentication
{
	public string CertificateFile { get; set; }

	public string CertificatePassword { get; set; }

	public override OpcUaAuthentication Clone()
	{
		return new OpcUaCertificateAuthentication
		{
			CertificateFile = CertificateFile,
			CertificatePassword = CertificatePassword
		};
	}

	public override bool Equals(object obj)
	{
		return obj is OpcUaCertificateAuthentication other && other.GetType() == GetType() && string.Equals(CertificateFile, other.CertificateFile) && string.Equals(CertificatePassword, other.CertificatePassword);
	}

	public override int GetHashCode()
	{
		return (CertificateFile ?? string.Empty).GetHashCode();
	}
}
