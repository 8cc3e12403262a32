using System;
using System.Text;
using System.Text.RegularExpressions;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Prepares a lore text written with dialogue lines ("Lobo: —…") for the logbook: line breaks
    /// become "\n" whatever the source file used, and the speaker of each dialogue line is shown in
    /// bold.
    /// </summary>
    internal static class LoreDialogueLineFormatter
    {
        private static readonly Regex DialogueLine = new Regex(@"^(?<speaker>[^\s:<][^:\n<]{0,39}):\s*(?<line>—.*)$", RegexOptions.Compiled);

        internal static string Format(string lore)
        {
            if (string.IsNullOrEmpty(lore))
            {
                return lore ?? "";
            }

            string[] lines = lore.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            StringBuilder formatted = new StringBuilder(lore.Length + 64);
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd();
                Match match = DialogueLine.Match(line);
                if (match.Success)
                {
                    line = "<b>" + match.Groups["speaker"].Value.Trim() + ":</b> " + match.Groups["line"].Value;
                }

                if (i > 0)
                {
                    formatted.Append('\n');
                }

                formatted.Append(line);
            }

            return formatted.ToString();
        }
    }
}
