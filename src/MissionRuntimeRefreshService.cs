using BepInEx.Logging;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Re-applies a body's saved mission configuration after it changed outside a run (reroll,
    /// provider switch). Runs bind their missions from Survivors.json when they start, so between
    /// runs applying means checking what the next run will bind and reporting it.
    /// </summary>
    public static class MissionRuntimeRefreshService
    {
        public static bool ApplyBodyConfiguration(string bodyName, ManualLogSource logger, string reason)
        {
            string body = bodyName?.Trim() ?? "";
            SurvivorJsonEntry entry = string.IsNullOrWhiteSpace(body) ? null : SurvivorJsonManager.GetEntryAnywhere(body);
            SurvivorChallengeJson challenge = entry?.Challenge;
            if (challenge == null)
            {
                logger?.LogWarning("[MISSION REFRESH] Sin entrada en Survivors.json | Body: " + body + " | Motivo: " + reason);
                return false;
            }

            MissionConfiguration config = challenge.MissionConfig;
            logger?.LogInfo(
                "[MISSION REFRESH] Configuración aplicada | Body: " + body +
                " | Motivo: " + reason +
                " | Activa: " + (challenge.Enabled ? "sí" : "no") +
                " | Fuente: " + (config?.Source ?? "Preset") +
                " | Misión: " + (challenge.Name ?? "") +
                " | Rutas: " + (challenge.Mission?.Routes?.Count ?? 0));
            return true;
        }
    }
}
