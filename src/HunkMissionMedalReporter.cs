/*
 * Maps a finished run's body name and route id to a HUNK outcome and shows a themed notification
 * for it. ResolveOutcome yields "escape" or "sacrifice" only for the HUNK body, and
 * ShowIfApplicable repeats that check, so other input does nothing. It neither reads nor writes
 * the route store.
 */
using System;
using BepInEx.Logging;
using RoR2;
using UnityEngine;

namespace UniversalSurvivorUnlocks
{
    internal static class HunkMissionMedalReporter
    {
        private const string HunkBody = "RobHunkBody";
        private const string EscapeRoute = "hunk_escape";
        private const string SacrificeRoute = "hunk_obliterate";
        /// <summary>
        /// These values equal HunkLoreRouteStore.Escape and Sacrifice, so an outcome from
        /// ResolveOutcome matches the strings the store accepts.
        /// </summary>
        private const string Escape = "escape";
        private const string Sacrifice = "sacrifice";

        /// <summary>
        /// Example: ("RobHunkBody", "hunk_obliterate") gives "sacrifice". Any other body name, or
        /// an unknown route id, gives an empty string.
        /// </summary>
        internal static string ResolveOutcome(string bodyName, string routeId)
        {
            if (!string.Equals(bodyName, HunkBody, StringComparison.Ordinal)) return string.Empty;
            if (string.Equals(routeId, EscapeRoute, StringComparison.Ordinal)) return Escape;
            if (string.Equals(routeId, SacrificeRoute, StringComparison.Ordinal)) return Sacrifice;
            return string.Empty;
        }

        internal static void ShowIfApplicable(string bodyName, string outcome, ManualLogSource logger)
        {
            if (!string.Equals(bodyName, HunkBody, StringComparison.Ordinal) ||
                (outcome != Escape && outcome != Sacrifice)) return;
            try
            {
                // Unlike the lore hook, any language whose name does not start with "es" falls
                // back to English here rather than being left alone.
                bool spanish = (RoR2.Language.currentLanguageName ?? string.Empty)
                    .StartsWith("es", StringComparison.OrdinalIgnoreCase);
                bool escaped = outcome == Escape;
                // Title and description repeat the closing lines of the matching lore annex.
                MissionMedalNotificationManager.Show(new MissionMedalNotification
                {
                    Category = escaped
                        ? (spanish ? "UMBRELLA · PERSONAL APROBADO" : "UMBRELLA · RECRUITMENT NOTICE")
                        : (spanish ? "UMBRELLA · DIRECTIVA DE CONTINGENCIA" : "UMBRELLA · CONTINGENCY DIRECTIVE"),
                    Title = escaped
                        ? (spanish ? "Reclutamiento autorizado" : "Recruitment Authorized")
                        : (spanish ? "Solo queda La Parca" : "Only the Grim Reaper Remains"),
                    Description = escaped
                        ? (spanish ? "Operativo aprobado. Preséntese ante HUNK." : "Operative approved. Report to HUNK.")
                        : (spanish
                            ? "Otro operativo perdido. Desplieguen a HUNK."
                            : "Another operative lost. Deploy HUNK."),
                    Accent = escaped
                        ? new Color(0.80f, 0.72f, 0.44f, 1f)
                        : new Color(0.74f, 0.35f, 0.36f, 1f),
                    Symbol = escaped ? "★" : "◆",
                    DurationSeconds = 5.5f
                });
                logger?.LogInfo("[USU MEDAL] HUNK | Desenlace: " + outcome + " | Solo notificación; recompensa original intacta.");
            }
            catch (Exception ex)
            {
                // A failure is only logged, and the exception does not reach the caller.
                logger?.LogWarning("[USU MEDAL] No pudo mostrarse la medalla de HUNK: " + ex.Message);
            }
        }
    }
}
