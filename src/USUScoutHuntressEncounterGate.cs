/*
 * Gates the Scout lore and an appended Huntress Diary IV page behind the Captain broadcast and a
 * recorded ScoutBody victory. The broadcast is checked first, so without it both methods yield the
 * same corrupted hint. The finished texts come from ScoutHuntressEncounterUSU once both checks
 * pass.
 */
using System;
using RoR2;
using UnityEngine;
using R2API.Networking.Interfaces;
using BepInEx;
using R2API;
using R2API.Networking;
using UnityEngine.Networking;
using RoR2.UI;
using System.Net.Http.Headers;

namespace UniversalSurvivorUnlocks
{
    /// <summary>Scout lore and Huntress Diary IV page, gated by a Scout victory and the Captain broadcast.</summary>
    internal static class USUScoutHuntressEncounterGate
    {
        internal static bool HasScoutVictory() => USUVanillaDiaryVictoryTracker.IsModDiaryIUnlockedForLocalProfile("ScoutBody");
        internal static bool HasCaptainBroadcast() => VanillaBroadcastUSUDiary.IsUnlockedForLocalProfile();

        private static string CaptainHint(bool es) => es
            ? "▓▒████▒██▓░████▒▓██\n...posición establecida...\n██▓▒███▓████▒░██\n...un lugar al que regresar..."
            : "▓▒████▒██▓░████▒▓██\n...position established...\n██▓▒███▓████▒░██\n...somewhere to return...";

        internal static string ResolveScoutLore(bool es)
        {
            // With no broadcast, the hint is returned even when a Scout victory exists. The locked
            // message below shows only after the broadcast is unlocked.
            if (!HasCaptainBroadcast()) return CaptainHint(es);
            if (!HasScoutVictory())
                return es
                    ? "Diario I — Bloqueado.\nCompleta una partida con Scout escapando de la Luna u obliterándote para recuperar su historia."
                    : "Diary I — Locked.\nComplete a run with Scout by escaping the Moon or obliterating to recover his story.";
            return ScoutHuntressEncounterUSU.GetScout(es);
        }

        internal static string AppendHuntressIV(string previous, bool es)
        {
            var prev = previous ?? "";
            // The case-insensitive search also matches any existing Diario IV or Diary IV heading,
            // not just this page's title, so any earlier Diary IV page blocks this append.
            if (prev.IndexOf("La presa que no sabía detenerse", StringComparison.OrdinalIgnoreCase) >= 0
                || prev.IndexOf("The Prey That Wouldn't Stop", StringComparison.OrdinalIgnoreCase) >= 0
                || prev.IndexOf("Diario IV —", StringComparison.OrdinalIgnoreCase) >= 0
                || prev.IndexOf("Diary IV —", StringComparison.OrdinalIgnoreCase) >= 0)
                return prev;
            var title = es ? "Diario IV — La presa que no sabía detenerse (USU)" : "Diary IV — The Prey That Wouldn't Stop (USU)";
            string body;
            if (!HasCaptainBroadcast()) body = CaptainHint(es);
            else if (!HasScoutVictory()) body = es
                ? "Registro bloqueado. No todas las presas huyen por miedo. Algunas corren tan deprisa que olvidan mirar hacia dónde van."
                : "Locked record. Not everything that runs is fleeing in fear. Some move so fast they forget where they are going.";
            else body = ScoutHuntressEncounterUSU.GetHuntress(es);
            // TrimEnd removes trailing whitespace first, so exactly one blank line precedes the
            // title. For example, Text followed by two newlines becomes Text, then two newlines,
            // then the title.
            return prev.TrimEnd() + "\n\n<size=18><b>" + title + "</b></size>\n" + body;
        }
    }
}
