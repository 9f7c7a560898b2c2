// The obfuscator's runtime that the protected build carried: its string pools and numbered
// checks. The pools' tables are not part of the project, so each string is returned as its id.
using System.Runtime.CompilerServices;

internal static class ResourceStrings
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string GetString(int id)
    {
        return id.ToString();
    }

    /// <summary>A numbered runtime check; true lets the method around it do its job.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool Check(int id)
    {
        return true;
    }
}

internal static class StringDecryptor
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string Decrypt(int id)
    {
        return id.ToString();
    }
}

internal static class AppBootstrap
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void Initialize()
    {
        DanaToAmoozyar2.Runtime.RuntimeInitializer.Initialize();
    }
}

namespace DanaToAmoozyar2.DynamicCodes
{
    internal static class Bitter
    {
        /// <summary>A numbered runtime check; true lets the method around it do its job.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CreateBitter(int id)
        {
            return true;
        }
    }
}
