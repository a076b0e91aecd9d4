using System.Runtime.InteropServices;

namespace GalviDex.Base.COMInterop
{
	/// <summary>
	/// Exposes methods for accessing LanriNor Base.WTLanguage methods.
	/// </summary>
	[Guid("E8230165-59DA-490f-ABEF-CEE5F4D18DDC")]
	public interface IComInteropWTLanguage
	{
		/// <summary>
		/// Exposes method for accessing Base.WTComInteropLanguage.
		/// </summary>
		/// <param name="dbpath">Database path</param>
		/// <param name="user">Datatbase user</param>
		/// <param name="appName">Verb name</param>
#pragma warning disable IDE1006
		bool Initialize(string dbpath, string user, string appName);
		/// <summary>
		/// Exposes method for accessing Base.WTLanguage.GetMsg method.
		/// </summary>
		/// <param name="msgNo">Mesage number</param>
		string GetMsg(int msgNo);
		/// <summary>
		/// Exposes method for accessing Base.WTLanguage.GetEntry method.
		/// </summary>
		string[] GetEntry(string application, string obj, string name);
	} // interface IComInteropWTLanguage
#pragma warning disable IDE1006
} // namespace GalviDex.Base.COMInterop
#pragma warning restore IDE1006
