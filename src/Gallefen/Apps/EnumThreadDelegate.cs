/*
 * Signature for a callback that receives a window handle and a caller-supplied value, and returns
 * a bool.
 */
using System;

namespace Gallefen.Apps
{
	internal delegate bool EnumThreadDelegate(IntPtr hWnd, IntPtr lParam);
}
