/*
 * Gates the Merc and Sora lore on two unlock checks for the local profile: the Captain broadcast
 * diary, then the Sora mod diary I. ResolveSora returns the Sora entry, and AppendMercIV adds a
 * titled Merc IV entry to existing text; both fall back to the same corrupted placeholders in the
 * same order.
 */
using System;
using UnityEngine;

namespace UniversalSurvivorUnlocks;

/// <summary>
/// Chain:
/// 1. Until the Captain diary is unlocked, the corrupted Captain transmission is shown.
/// 2. Lo que permanece (Merc) + Encounter diaries reveal when the Sora diary I AND the Captain diary are unlocked;
///    otherwise the corrupted encounter records are shown.
/// </summary>
internal static class USUMercSoraEncounterGate
{
    internal static bool CaptainReady()
        => VanillaBroadcastUSUDiary.IsUnlockedForLocalProfile();

    internal static bool SoraReady()
        => USUVanillaDiaryVictoryTracker.IsModDiaryIUnlockedForLocalProfile("SoraBody");

    private static string CaptainCorrupt(bool es) => es
        ? "[ARCHIVO CORRUPTO — TRANSMISIÓN INCOMPLETA]\n▓▓██▒░▓▓▓████▒░\n...a todas las unidades...\n...mantengan las comunicaciones...\n▓▒████░▓▓▓▓"
        : "[CORRUPTED FILE — INCOMPLETE TRANSMISSION]\n▓▓██▒░▓▓▓████▒░\n...to all units...\n...maintain communications...\n▓▒████░▓▓▓▓";

    private static string EncounterCorrupt(bool es) => es
        ? "[ARCHIVO CORRUPTO — REGISTROS SIN RECUPERAR]\n▓▓██▒░▓▓▓████▒░\n...una secuencia de símbolos...\n...la abertura...\n▓▒████░▓▓▓▓\n...dos siluetas..."
        : "[CORRUPTED FILE — RECORDS NOT RECOVERED]\n▓▓██▒░▓▓▓████▒░\n...a sequence of symbols...\n...the passage...\n▓▒████░▓▓▓▓\n...two silhouettes...";

    internal static string ResolveSora(bool es)
    {
        // Captain is checked first, so a profile that has the Sora diary but not the Captain one
        // sees the Captain transmission placeholder.
        if (!CaptainReady()) return CaptainCorrupt(es);
        if (!SoraReady())    return EncounterCorrupt(es);
        return es ? USUMercSoraEncounterTexts.SoraEs : USUMercSoraEncounterTexts.SoraEn;
    }

    internal static string AppendMercIV(string original, bool es)
    {
        var t = (original ?? "").TrimEnd();
        // Case-insensitive substring matches on either title or the marker make repeated calls
        // return the trimmed text without appending a second entry.
        if (t.IndexOf("Lo que permanece", StringComparison.OrdinalIgnoreCase) >= 0 ||
            t.IndexOf("What Remains", StringComparison.OrdinalIgnoreCase) >= 0 ||
            t.IndexOf("[MERC IV / USU]", StringComparison.OrdinalIgnoreCase) >= 0)
            return t;

        // The title is the same whether or not the body is corrupted.
        var title = es ? "Diario IV — Lo que permanece (USU)" : "Log IV — What Remains (USU)";

        string body;
        if (!CaptainReady())
            body = CaptainCorrupt(es);
        else if (!SoraReady())
            body = EncounterCorrupt(es);
        else
            body = es ? USUMercSoraEncounterTexts.MercEs : USUMercSoraEncounterTexts.MercEn;

        // Because t was trimmed, exactly one blank line separates the existing text from the new
        // header.
        return t + "\n\n<size=18><b>" + title + "</b></size>\n" + body;
    }
}
