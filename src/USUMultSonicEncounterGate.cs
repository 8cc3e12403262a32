/*
 * Chooses diary text for a Sonic entry and a fourth MUL-T log from two unlock checks on the local
 * profile, showing garbled placeholder text until both pass. The Captain unlock is checked before
 * the Sonic one, so the Captain-specific placeholder wins whenever that unlock is missing.
 */
namespace UniversalSurvivorUnlocks;

internal static class USUMultSonicEncounterGate
{
    internal static bool CaptainReady() => VanillaBroadcastUSUDiary.IsUnlockedForLocalProfile();

    internal static bool SonicReady() =>
        USUVanillaDiaryVictoryTracker.IsModDiaryIUnlockedForLocalProfile("SonicBody");

    private static string CaptainCorrupt(bool es) => es
        ? "[ARCHIVO CORRUPTO — INTERFERENCIA DE TRANSMISIÓN]\n▓▓██▒░▓▓▓████▒░\n...a todas las unidades...\n...mantengan las comunicaciones...\n▓▒████░▓▓▓▓"
        : "[CORRUPTED FILE — TRANSMISSION INTERFERENCE]\n▓▓██▒░▓▓▓████▒░\n...to all units...\n...maintain communications...\n▓▒████░▓▓▓▓";

    private static string EncounterCorrupt(bool es) => es
        ? "[ARCHIVO CORRUPTO — SECUENCIA NO RECUPERADA]\n▓▒███▒▓████░▓▓\n...un desplazamiento veloz...\n...un mecanismo rodante...\n▓▓▓███▒░██▓▓\n...una señal... dos caminos...\n▓████▒▓▓▒░"
        : "[CORRUPTED FILE — SEQUENCE UNRECOVERED]\n▓▒███▒▓████░▓▓\n...moving fast...\n...wheels in motion...\n▓▓▓███▒░██▓▓\n...one signal... two paths...\n▓████▒▓▓▒░";

    internal static string ResolveSonic(bool es)
    {
        // Order matters: with Sonic unlocked but Captain not, the transmission placeholder is
        // still returned.
        if (!CaptainReady())
            return CaptainCorrupt(es);
        if (!SonicReady())
            return EncounterCorrupt(es);
        return es ? USUMultSonicEncounterTexts.SonicEs : USUMultSonicEncounterTexts.SonicEn;
    }

    internal static string AppendMultIV(string original, bool es)
    {
        // Null input becomes empty, and trailing whitespace is trimmed so the blank-line separator
        // below stays consistent.
        string basePart = (original ?? "").TrimEnd();
        // If either title phrase or the tag already appears, in any letter case, the text is
        // returned unchanged, so repeated calls do not stack the section.
        if (basePart.IndexOf("Un gesto aprendido", System.StringComparison.OrdinalIgnoreCase) >= 0
            || basePart.IndexOf("A Learned Gesture", System.StringComparison.OrdinalIgnoreCase) >= 0
            || basePart.IndexOf("[MUL-T IV / USU]", System.StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return basePart;
        }

        string title = es
            ? "Diario IV — Un gesto aprendido (USU)"
            : "Log IV — A Learned Gesture (USU)";
        // Same two-step gate as ResolveSonic.
        string body = !CaptainReady()
            ? CaptainCorrupt(es)
            : !SonicReady()
                ? EncounterCorrupt(es)
                : (es ? USUMultSonicEncounterTexts.MultEs : USUMultSonicEncounterTexts.MultEn);
        // The title uses size and bold rich-text tags.
        return basePart + "\n\n<size=18><b>" + title + "</b></size>\n" + body;
    }
}
