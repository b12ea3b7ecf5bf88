namespace Interop
{
	/// <summary>
	/// Placeholders for the string hider's calls: they return no text, so their callers still throw
	/// their exceptions.
	/// </summary>
	internal partial class NativeHelper
	{
		internal static string GetString(int index)
		{
			return null;
		}

		internal static string GiBCtdJyJ3(int index)
		{
			return GetString(index);
		}
	}
}
