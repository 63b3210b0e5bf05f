namespace Newtonsoft.Json
{
#if !(DOTNET || PORTABLE40 || PORTABLE)
	using System.Security.Permissions;
#endif

	public interface IJsonLineInfo
	{
		bool HasLineInfo ();
		int  LineNumber { get; }
		int  LinePosition { get; }
	}
}
