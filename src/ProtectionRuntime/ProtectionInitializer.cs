/*
 * Declares an Initialize entry point, a constructor that hands each new instance to
 * ConstructorHook, and a static constructor, all with empty bodies apart from that hand-off and
 * all marked NoInlining.
 */
using System.Runtime.CompilerServices;

namespace ProtectionRuntime
{
	internal partial class ProtectionInitializer
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProtectionInitializer()
		{
			ConstructorHook(this);
		}

		/// <summary>
		/// Constructor hook; it has nothing to set up.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ConstructorHook(object instance)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ProtectionInitializer()
		{
		}

		private static bool initialized;
	}
}
