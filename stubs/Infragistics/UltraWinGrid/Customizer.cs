// Stand-in for the Infragistics UltraGrid resource customizer: replaces, by key, the texts the stand-in grid shows
// (the delete prompt, data error messages).
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid.Resources
{
    /// <summary>Replaces the texts the grid shows (by key).</summary>
    public static class Customizer
    {
        private static readonly Dictionary<string, string> s_strings = new Dictionary<string, string>();

        public static void SetCustomizedString(string key, string value)
        {
            if (key == null) return;
            lock (s_strings) s_strings[key] = value;
        }

        internal static string GetString(string key, string defaultText)
        {
            string text;
            lock (s_strings) return s_strings.TryGetValue(key, out text) && text != null ? text : defaultText;
        }
    }
}
