/*
 * Parameterless, void callback type for code to run when a hot key fires.
 */
namespace Gallefen.Apps
{
	internal delegate void HotKeyCallback();
}
