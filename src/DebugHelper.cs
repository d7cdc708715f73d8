/*
 * Holds Unity rich-text format strings that wrap a {0} value in a color tag. Only yellow has a
 * helper, DebugLog_Yellow, which fills the value in.
 */
using UnityEngine;


public class DebugHelper : SingletonTemplate<DebugHelper>
{
	public const string DebugColor_Yellow = "<color=yellow>{0}</color>";
	public const string DebugColor_Red = "<color=red>{0}</color>";
	public const string DebugColor_Blue = "<color=blue>{0}</color>";
	public const string DebugColor_White = "<color=white>{0}</color>";

	public string DebugLog_Yellow(string value)
	{
		return string.Format(DebugColor_Yellow, value);
	}

}
