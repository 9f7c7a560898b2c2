/*
 * Turns integer metadata tokens into runtime type and field handles by resolving them against the
 * first module of the assembly that defines this class.
 */
namespace DanaToAmoozyar2.Runtime
{
using System.Runtime.CompilerServices;

internal class TokenResolver
{
    /// <summary>
    /// Captured once when the type initializes, so tokens passed in must come from this module's
    /// metadata.
    /// </summary>
    internal static System.ModuleHandle moduleHandle = typeof(TokenResolver).Assembly.GetModules()[0].ModuleHandle;
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static System.RuntimeTypeHandle ResolveTypeHandle(int token)
    {
        return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static System.RuntimeFieldHandle ResolveFieldHandle(int token)
    {
        return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TokenResolver()
    {
    }
}
}
