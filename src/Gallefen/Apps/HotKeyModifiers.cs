/*
 * Each modifier is a distinct bit, so combinations can be formed by bitwise OR.
 */
namespace Gallefen.Apps
{
	internal enum HotKeyModifiers
	{
		Control = 2,
		Shift = 4,
		Alt = 1,
		Win = 8
	}
}
