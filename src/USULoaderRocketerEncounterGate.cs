using System;


using HarmonyLib;
using RoR2;
using UnityEngine;

namespace UniversalSurvivorUnlocks;

/// <summary>
/// Captain → Rocketer I → Loader III.
/// Nothing is revealed until unlocked; the corrupted log is shown instead.
///
/// Loader III "A Matter of Height" reveals after Captain's broadcast AND Rocketer victory.
/// Rocketer I "Directive Observed" reveals after Captain's broadcast AND Rocketer victory.
/// </summary>
internal static class USULoaderRocketerEncounterGate
{
    /// <summary>
    /// The Captain's broadcast diary unlock for the local profile is half of both gates in this
    /// file.
    /// </summary>
    private static bool HasCaptainBroadcast()
        => VanillaBroadcastUSUDiary.IsUnlockedForLocalProfile();

    private static bool HasRocketerVictory()
        => USUVanillaDiaryVictoryTracker.IsModDiaryIUnlockedForLocalProfile("RocketSurvivorBody");

    /// <summary>
    /// Both conditions must hold. A Rocketer victory alone still shows the corrupted log.
    /// </summary>
    private static bool IsRocketerEncounterUnlocked()
        => HasCaptainBroadcast() && HasRocketerVictory();

    /// <summary>Loader III — same gate as Rocketer I.</summary>
    private static bool IsLoaderIIIUnlocked()
        => IsRocketerEncounterUnlocked();

    private static string Corrupt(bool es) => es
        ? "<color=#888888>REGISTRO · SEÑAL INTERFERIDA</color>\n" +
          "<color=#666666>▓▒████░▓██▒████▓▒░███▓▒░</color>\n" +
          "<color=#BBBBBB>██▓▒ ...a todas las unidades... ▓██</color>\n" +
          "<color=#666666>▒████▓░▒███▓████▒░▓████</color>\n" +
          "<color=#BBBBBB>▓▒██ ...mantengan... ███▒▓</color>\n" +
          "<color=#666666>██▓▒░████▒▓███░▒████▓▒</color>\n" +
          "<color=#FFFFFF>▒██ ...un lugar al que regresar... ██▓</color>\n" +
          "<color=#666666>▓▒██████░▓██▒████░▓▒███</color>\n" +
          "<color=#BBBBBB>███ ...comunicaciones... ░▓██</color>\n" +
          "<color=#666666>▒▓███░████▓▒██░▓████▒░</color>"
        : "<color=#888888>LOG · SIGNAL INTERFERENCE</color>\n" +
          "<color=#666666>▓▒████░▓██▒████▓▒░███▓▒░</color>\n" +
          "<color=#BBBBBB>██▓▒ ...to all units... ▓██</color>\n" +
          "<color=#666666>▒████▓░▒███▓████▒░▓████</color>\n" +
          "<color=#BBBBBB>▓▒██ ...maintain... ███▒▓</color>\n" +
          "<color=#666666>██▓▒░████▒▓███░▒████▓▒</color>\n" +
          "<color=#FFFFFF>▒██ ...a place to return to... ██▓</color>\n" +
          "<color=#666666>▓▒██████░▓██▒████░▓▒███</color>\n" +
          "<color=#BBBBBB>███ ...communications... ░▓██</color>\n" +
          "<color=#666666>▒▓███░████▓▒██░▓████▒░</color>";

    internal static string ResolveRocketerLore(bool es)
    {
        if (!IsRocketerEncounterUnlocked())
            return Corrupt(es);
        return LoaderRocketerEncounterUSU.Rocketer(es);
    }

    internal static string AppendLoaderIII(string original, bool es)
    {
        // A null original becomes empty, so the result then starts with the blank lines before the
        // title.
        var t = original ?? "";
        // If either language's title, locked or unlocked, is already in the text, return it
        // unchanged so a second call doesn't append the entry again.
        if (t.IndexOf("Una cuestión de altura", StringComparison.OrdinalIgnoreCase) >= 0 ||
            t.IndexOf("A Matter of Height", StringComparison.OrdinalIgnoreCase) >= 0 ||
            t.IndexOf("Diario III — [DATOS DAÑADOS]", StringComparison.OrdinalIgnoreCase) >= 0 ||
            t.IndexOf("Log III — [CORRUPTED DATA]", StringComparison.OrdinalIgnoreCase) >= 0)
            return t;

        var title = IsLoaderIIIUnlocked()
            ? (es ? "Diario III — Una cuestión de altura (USU)" : "Log III — A Matter of Height (USU)")
            : (es ? "Diario III — [DATOS DAÑADOS]" : "Log III — [CORRUPTED DATA]");

        var body = IsLoaderIIIUnlocked()
            ? LoaderRocketerEncounterUSU.Loader(es)
            : Corrupt(es);

        // TrimEnd drops trailing whitespace so exactly one blank line separates the existing lore
        // from the new title.
        return t.TrimEnd() + "\n\n<size=18><b>" + title + "</b></size>\n" + body;
    }
}
