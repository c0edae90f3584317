using System;

namespace Drabetro.TaskMerlin
{
/// <summary>
/// Summary description for Application Cpt.
/// </summary>
public abstract class DBCptApplication
{
	public ApplicationID ID;
	public Version Version = new Version(1,0,0,0);
	public int Edition;
	public int LicenseCount;
	public long LicenseAcquired;

	public DBCptApplication(ApplicationID id)
	{
		ID = id;
	}
}
public class DefaultApplication : DBCptApplication
{
	public DefaultApplication(ApplicationID id):base(id)
	{
	}
	/// <summary>
	/// Same as the ID-only form but replaces the default version.
	/// </summary>
	public DefaultApplication(ApplicationID id, Version version):base(id)
	{
		Version = version;
	}
}
}
