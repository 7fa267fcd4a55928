/// <summary>
/// Version information.
/// </summary>
internal sealed class SubversionInfo
{
	/// <summary>
	/// The private constructor stops instances being created, as every member is static.
	/// </summary>
	private SubversionInfo()
	{}

	/// <summary>
	/// System.Version formatted version
	/// </summary>
	public static System.Version Version
	{
		get
		{
			return new System.Version(13, 0, 0, 0);
		}
	}

	public static bool IsBeta
	{
		get
		{
			return false;
		}
	}

	/// <summary>
	/// Human readable version string
	/// </summary>
	public static string VersionString
	{
		get
		{
			System.Version version = SubversionInfo.Version;

			// IsBeta always returns false, so only the second format runs.
			if (IsBeta)
			{
				return string.Format(System.Globalization.CultureInfo.InvariantCulture,
					"{0} beta revision {1}",
					version.ToString(3),
					"13.0.0-0-g6253db36a");
			}
			else
			{
				return string.Format(System.Globalization.CultureInfo.InvariantCulture,
					"{0} revision {1}",
					version.ToString(3),
					"13.0.0-0-g6253db36a");
			}

		}
	}

	public static string WCUrl
	{
		get
		{
			return "";
		}
	}
	
	public static string WCRevision
	{
		get
		{
			return "0-g6253db36a";
		}
	}

	public static string TargetFramework
	{
		get
		{
			return ".Net 4.7";
		}
	}
}
