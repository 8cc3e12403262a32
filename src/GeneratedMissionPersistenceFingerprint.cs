using BepInEx;
using HarmonyLib;
using R2API;
using R2API.ContentManagement;
using R2API.Networking.Interfaces;
using RoR2;
using RoR2.ContentManagement;
using UnityEngine;
using System;
using BepInEx.Bootstrap;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UniversalSurvivorUnlocks;


namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Keeps a hash of the generated challenge JSON in its parameters, so later hand edits can be
    /// told apart from generator output.
    /// </summary>
    public static class GeneratedMissionPersistenceFingerprint
    {
        private const string SnapshotHashKey = "generatedSnapshotHash";

        public static void Stamp(SurvivorChallengeJson challenge)
        {
            // A null challenge is ignored; missing Parameters are created before the hash is
            // written.
            if (challenge == null)
                return;

            if (challenge.Parameters == null)
                challenge.Parameters = new JObject();

            challenge.Parameters[SnapshotHashKey] = Calculate(challenge);
        }

        public static bool TryPromoteEditedGeneratedToCustom(
            SurvivorChallengeJson challenge,
            string bodyName,
            BepInEx.Logging.ManualLogSource logger = null)
        {
            MissionConfiguration mission = challenge?.MissionConfig;
            if (challenge == null || mission == null
                || !string.Equals(mission.Source, "Generated", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            string storedHash = challenge.Parameters?
                .Value<string>(SnapshotHashKey)?
                .Trim() ?? "";
            // Challenges that were never stamped are never promoted, so files without a hash stay
            // Generated.
            if (string.IsNullOrWhiteSpace(storedHash))
                return false;

            string currentHash = Calculate(challenge);
            if (string.Equals(storedHash, currentHash, StringComparison.OrdinalIgnoreCase))
                return false;

            MissionDefinition editedMission = CloneMission(challenge.Mission);
            // An edit is promoted only if the cloned mission has at least one route. Otherwise
            // Source stays Generated and the unlock is kept.
            if (editedMission == null || editedMission.Routes == null || editedMission.Routes.Count == 0)
            {
                logger?.LogWarning(
                    "[GENERATED CUSTOM] Se detectaron cambios manuales en " + bodyName +
                    ", pero Mission V2 no es válida. Se conserva Source=Generated para evitar perder el unlock.");
                return false;
            }

            mission.Provider = UnlockProviderKind.Custom;
            mission.SelectionMode = UnlockSelectionMode.UserSelected;
            mission.Source = "Custom";
            mission.CustomMission = CloneMission(editedMission);

            // Después de esta migración, el delegate de runtime pertenece a Custom
            // y no debe volver a interpretar la misión como semilla Generated.
            challenge.Type = "MissionV2";
            challenge.LocalizationKey = "";
            // Dropping the hash makes any later call stop at the empty-hash check, so promotion
            // happens once.
            challenge.Parameters?.Remove(SnapshotHashKey);

            logger?.LogInfo(
                "[GENERATED CUSTOM] Edición detectada y preservada como Custom | Body: " +
                bodyName + " | BaseGenerated: " + mission.BasePresetId);
            return true;
        }

        public static string Calculate(SurvivorChallengeJson challenge)
        {
            if (challenge == null)
                return "";

            // The stored hash is removed from the copy before hashing. Otherwise the value would
            // feed into itself, and a stamped challenge would never match its own hash.
            JObject comparable = JObject.FromObject(challenge);
            if (comparable["parameters"] is JObject parameters)
                parameters.Remove(SnapshotHashKey);

            if (comparable["missionConfig"] is JObject mission)
            {
                // La selección del perfil no cambia la configuración táctica
                // de la misión pero la propiedad no existe todavía en Legacy y
                // se normaliza durante los primeros cambios de equipo. No debe
                // provocar una migración retroactiva de Generated a Custom.
                mission.Remove("provider");
                mission.Remove("selectionMode");
                mission.Remove("usuPresetId");
                // Los snapshots Custom son copias derivadas de la misión del
                // template y se regeneran durante el startup. Deben aceptar la
                // configuración actual en vez de bloquear la migración.
                mission.Remove("customMission");
                mission.Remove("customMissionSnapshot");
                mission.Remove("generatedMission");
            }

            string canonical = Newtonsoft.Json.JsonConvert.SerializeObject(
                comparable,
                Newtonsoft.Json.Formatting.None);
            // The hash is written as hex, at least eight digits. The stored and current values are
            // compared case-insensitively.
            return DeterministicMissionGenerator.StableHash(canonical).ToString("x8");
        }

        private static MissionDefinition CloneMission(MissionDefinition mission)
        {
            if (mission == null)
                return null;

            // Deep copy by a JSON round trip. Only members that Json.NET serializes survive.
            return JObject.FromObject(mission).ToObject<MissionDefinition>();
        }
    }
}
