using System.Web;

/// <summary>
/// Summary description for _tmpFile
/// </summary>
public class _tmpFile
{
	/// <summary>
	/// Empty constructor; the class holds no state or members.
	/// </summary>
	public _tmpFile()
	{
	}
}
