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

/// <summary>The texts pool of the language manager (the main form's guidance score report calls it).</summary>
internal sealed class LangManager
{
    internal static readonly LangManager Current = new LangManager();
    internal readonly TextPool Texts = new TextPool();

    internal sealed class TextPool
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string Get(int id)
        {
            return id.ToString();
        }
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

namespace elmjOMQltWx0WnwBbX
{
    /// <summary>The main form's string pool and numbered checks (the student and primary-school transfers call them).</summary>
    internal static class ni0xwvuTjQJbCjTCOl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string KRpVGi7yP(int id)
        {
            return id.ToString();
        }

        /// <summary>A numbered runtime check; true lets the method around it do its job.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CmBAiLhoG(int id)
        {
            return true;
        }
    }
}

namespace LP1.EFClasses
{
    /// <summary>The numbered checks that the main form's high-school scores call.</summary>
    internal static class dcCommon
    {
        /// <summary>A numbered runtime check; true lets the method around it do its job.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ValidDate(int id)
        {
            return true;
        }
    }
}
