/*
 * Gates the Spy lore and an appended Bandit Diary IV page behind the Captain broadcast and a
 * recorded SpyBody victory. Both gates are re-read on every call, and the broadcast is tested
 * first, so its absence always shows the shared corrupted hint. Once both pass, the texts come
 * from SpyBanditEncounterUSU.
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
    /// <summary>
    /// ESPAÑOL: Historia de Spy y Diario IV del Bandido. Desbloqueo: victoria con Spy + transmisión de Captain.
    /// ENGLISH: Spy lore and Bandit Diary IV. Unlock: Spy victory + Captain broadcast.
    /// </summary>
    internal static class USUSpyBanditEncounterGate
    {
        internal static bool HasSpyVictory() => USUVanillaDiaryVictoryTracker.IsModDiaryIUnlockedForLocalProfile("SpyBody");
        internal static bool HasCaptainBroadcast() => VanillaBroadcastUSUDiary.IsUnlockedForLocalProfile();

        /// <summary>
        /// Treats a null language name as empty, which gives false. Any name beginning with es in
        /// any letter case gives true.
        /// </summary>
        private static bool IsSpanish() => (RoR2.Language.currentLanguageName ?? "").StartsWith("es", StringComparison.OrdinalIgnoreCase);

        private static string CaptainHint(bool es) => es
            ? "▓▒████▒██▓░████▒▓██\n...posición establecida...\n██▓▒███▓████▒░██\n...un lugar al que regresar..."
            : "▓▒████▒██▓░████▒▓██\n...position established...\n██▓▒███▓████▒░██\n...somewhere to return...";

        internal static string ResolveSpyLore(bool es)
        {
            // The broadcast gate takes precedence, so a Spy victory alone still returns the hint.
            if (!HasCaptainBroadcast()) return CaptainHint(es);
            if (!HasSpyVictory())
                return es
                    ? "Diario I — Bloqueado.\nCompleta una partida con Spy escapando de la Luna u obliterándote para recuperar su historia."
                    : "Diary I — Locked.\nComplete a run with Spy by escaping the Moon or obliterating to recover his story.";
            return SpyBanditEncounterUSU.GetSpy(es);
        }

        internal static string AppendBanditIV(string previous, bool es)
        {
            var prev = previous ?? "";
            // The checks are case-insensitive and also match any Diario IV or Diary IV heading. An
            // existing Diary IV page from another source therefore stops this one from being
            // added, and the title built below stops repeats.
            if (prev.IndexOf("Un caballero de dudosa confianza", StringComparison.OrdinalIgnoreCase) >= 0
                || prev.IndexOf("A Gentleman of Questionable Trust", StringComparison.OrdinalIgnoreCase) >= 0
                || prev.IndexOf("Diario IV —", StringComparison.OrdinalIgnoreCase) >= 0
                || prev.IndexOf("Diary IV —", StringComparison.OrdinalIgnoreCase) >= 0)
                return prev;
            var title = es ? "Diario IV — Un caballero de dudosa confianza (USU)" : "Diary IV — A Gentleman of Questionable Trust (USU)";
            string body;
            if (!HasCaptainBroadcast()) body = CaptainHint(es);
            else if (!HasSpyVictory()) body = es
                ? "Registro bloqueado. Dos sombras conocen el valor de una espalda descubierta. Una daga puede convertir a un desconocido en un aliado inesperado."
                : "Locked record. Two shadows know the value of an exposed back. A dagger may turn a stranger into an unexpected ally.";
            else body = SpyBanditEncounterUSU.GetBandit(es);
            // Trailing whitespace on the earlier text is trimmed, so the title sits after exactly
            // one blank line. A null input yields text that starts with the separator.
            return prev.TrimEnd() + "\n\n<size=18><b>" + title + "</b></size>\n" + body;
        }
    }
}
