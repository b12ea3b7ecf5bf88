namespace Interop
{
	/// <summary>
	/// Placeholder for the string hider's call: it returns no text, so its callers still throw
	/// their exceptions.
	/// </summary>
	internal partial class NativeHelper
	{
		internal static string GetString(int index)
		{
			return null;
		}
	}
}
