/*
 * Resolves metadata tokens into runtime type and field handles within the module that holds this
 * class. On first use of the class, the static moduleHandle field is set by going from this
 * class's type to its assembly, taking the first module that assembly reports and reading that
 * module's handle. Both resolvers then look every token up in that one module. Each helper is
 * marked NoInlining so it stays a separate call.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ProtectionHelpers
{
	internal partial class MetadataTokenResolver
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			// The token is checked against moduleHandle's module only, and one that module does
			// not define makes this call throw.
			return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MetadataTokenResolver()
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
		internal static bool ReturnTrue()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ReturnFalse()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetModules(object assembly)
		{
			return ((Assembly)assembly).GetModules();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ModuleHandle GetModuleHandle(object module)
		{
			return ((Module)module).ModuleHandle;
		}

		/// <summary>
		/// Index 0 needs the assembly to report at least one module.
		/// </summary>
		internal static ModuleHandle moduleHandle = MetadataTokenResolver.GetModuleHandle(((Module[])MetadataTokenResolver.GetModules(MetadataTokenResolver.GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly))[0]);
	}
}
