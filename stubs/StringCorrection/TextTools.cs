// Stand-in for the StringCorrection library (outside code, not in the project): only the
// members that the project calls, written from its callers.
namespace StringCorrection
{
    public static class TextTools
    {
        // Persian forms as the program shows them, Arabic forms as the Dana databases store them.
        private const string Persian = "\u06CC\u06A9\u06CC";
        private const string Arabic = "\u064A\u0643\u0649";

        /// <summary>Turns the Persian forms of ye and kaf into the Arabic forms that the databases store.</summary>
        public static string CorrectChars(string text)
        {
            return Replace(text, Persian, Arabic);
        }

        /// <summary>Turns the Arabic forms of ye and kaf read from a database back into the Persian forms.</summary>
        public static string RecorrectChars(string text)
        {
            return Replace(text, Arabic, Persian);
        }

        private static string Replace(string text, string from, string to)
        {
            if (text == null)
                return null;
            char[] chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                int index = from.IndexOf(chars[i]);
                if (index >= 0)
                    chars[i] = to[index];
            }
            return new string(chars);
        }
    }
}
