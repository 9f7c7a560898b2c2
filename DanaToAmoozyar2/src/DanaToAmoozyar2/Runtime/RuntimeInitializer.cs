/*
 * Provides an initialization hook whose Initialize body is empty.
 */
namespace DanaToAmoozyar2.Runtime
{
using System.Runtime.CompilerServices;

internal class RuntimeInitializer
{
    private static bool initialized;

    /// <summary>
    /// NoInlining keeps each call a separate call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void Initialize()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public RuntimeInitializer()
    {
    }
}
}
