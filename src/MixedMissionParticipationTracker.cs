/*
 * Keeps a server-side record of which players made a personal contribution to certain survivors'
 * missions, so that only those players get credit when a mixed-mode mission ends. The Record
 * methods add player identity keys to a set for each mission, keyed by MissionId or, when that is
 * null, by the body name. EligibleRecipients walks the connected players and checks each one
 * against that set; a few bodies are checked against inventory or carried equipment instead. Both
 * collections are emptied at run start and run end once Initialize has subscribed to the lifecycle
 * events. The entry keyed by the Wooper body name is also dropped at every stage start.
 */
using System;
using System.Collections.Generic;
using BepInEx.Logging;
using RoR2;
using UnityEngine;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    internal static class MixedMissionParticipationTracker
    {
        /// <summary>
        /// Holds, for each mission key, the ordinal identity keys of the players whose contribution
        /// has been validated.
        /// </summary>
        private static readonly Dictionary<string, HashSet<string>> Participants = new Dictionary<string, HashSet<string>>(StringComparer.Ordinal);
        /// <summary>
        /// Holds the mission keys whose missing-poison-owner warning was already logged, so the
        /// warning appears once per key until the next clear.
        /// </summary>
        private static readonly HashSet<string> WarnedUnresolvedPoisonOwners = new HashSet<string>(StringComparer.Ordinal);
        private static bool initialized;
        private static ManualLogSource logger;

        /// <summary>
        /// Repeated calls do nothing. Until the first call, no hook is attached, so recorded
        /// participants would carry over between runs and stages.
        /// </summary>
        internal static void Initialize(ManualLogSource log)
        {
            if (initialized) return;
            initialized = true; logger = log;
            MissionRunLifecycle.RunStarted += Clear;
            MissionRunLifecycle.RunDestroyed += Clear;
            MissionStageRuntimeTracker.StageStarted += OnStageStarted;
        }

        /// <summary>
        /// The run argument is ignored, and both collections are emptied whether the run is
        /// starting or ending.
        /// </summary>
        private static void Clear(Run run)
        {
            Participants.Clear();
            WarnedUnresolvedPoisonOwners.Clear();
        }

        private const string WooperRuntimeMissionId = "WooperBody";

        private static void OnStageStarted(MissionStageEventContext stage)
        {
            // Un stock simultáneo por stage evita compartir ambas progresiones si una mueve a la otra.
            Participants.Remove(WooperRuntimeMissionId);
            // Also resets the warning flag, so a later stage can log the unresolved-owner warning
            // again.
            WarnedUnresolvedPoisonOwners.Remove(WooperRuntimeMissionId);
        }

        /// <summary>
        /// Lists the body and objective pairs that count as personal evidence. For example,
        /// TinkatonBody with "scrap_6" returns true, TinkatonBody with any other objective returns
        /// false, and any unlisted body returns false. GwenBody, RobHunkBody and SoraBody are not
        /// listed, so Record never stores anything for them.
        /// </summary>
        private static bool IsPersonalEvidence(string body, string objective)
        {
            switch (body)
            {
                case "DarthVaderBody": return objective == "vader_cube_66";
                case "KnightBody": return objective == "knight_skulls_40";
                case "HornetBody": return objective == "hornet_flying_9";
                case "SpyBody": return objective == "spy_boss";
                case "MinerBody": return objective == "miner_abyssal_boss";
                case "RalseiBody": return objective == "devotion_friends_3";
                case "TinkatonBody": return objective == "scrap_6" || objective == "mechanical_eye";
                case "KindredBody": return objective == "kindred_unique_boss_hunt";
                case WooperRuntimeMissionId: return objective == "poisoned_bite_20";
                case "SeamstressBody": return objective == "seamstress_rex_spend_health" || objective == "seamstress_rex_heal_1000" || objective == "seamstress_boss_after_healing";
                case "WarlockBody": return objective == "warlock_five_hundred_souls" || objective == "warlock_overlord_after_500";
                default: return false;
            }
        }

        internal static void Record(MissionObjectiveRuntimeBinding binding, MissionCompositionProgressResult result, CharacterBody killedBody = null)
        {
            // Only counts accepted, server-side progress that actually rose and has a completing
            // user. A result going from 5 to 5, or one that was rejected, records nothing.
            if (!NetworkServer.active || Run.instance == null || binding == null || result == null || !result.Accepted || result.CurrentValue <= result.PreviousValue || result.CompletingNetworkUser == null || !IsPersonalEvidence(binding.BodyName, result.ObjectiveId)) return;
            MissionPlayerIdentity identity;
            // A user without a usable identity key is dropped and not stored under a blank key.
            if (!MissionPlayerIdentity.TryCreate(result.CompletingNetworkUser, out identity) || string.IsNullOrWhiteSpace(identity.Key)) return;

            string key = binding.MissionId ?? binding.BodyName;
            // Creates the mission's set the first time it is needed.
            if (!Participants.TryGetValue(key, out HashSet<string> set)) Participants[key] = set = new HashSet<string>(StringComparer.Ordinal);
            // HashSet.Add returns false for a key already present, so each identity is logged only
            // on its first addition.
            if (set.Add(identity.Key) && UsuLog.VerboseEnabled) UsuLog.Verbose(logger, "[MISSION PARTICIPATION] Acción validada | Body: " + binding.BodyName + " | Objective: " + result.ObjectiveId + " | User: " + result.CompletingNetworkUser.userName + " | Identity: " + identity.Key);

            // Evidencia instantánea: veneno aplicado por ese jugador antes del daño del stock.
            if (binding.BodyName == WooperRuntimeMissionId && result.ObjectiveId == "poisoned_bite_20" && killedBody != null)
            {
                // Also credits every player who had poisoned the killed body before this damage,
                // not only the player who completed the bite.
                var poisonOwners = MissionPreDamageStatusTracker.GetPoisonAppliersBeforeCurrentDamage(killedBody);
                // The warning is logged only when no owner is found and this mission key has not
                // warned yet.
                if (poisonOwners.Count == 0 && WarnedUnresolvedPoisonOwners.Add(key))
                    logger?.LogWarning("[MISSION CREDIT AUDIT] Wooper Mordida aceptada pero sin propietario de veneno recuperable; no se fabrican identidades | Target: " + killedBody.name + " | Objective: " + result.ObjectiveId);
                foreach (string ownerKey in poisonOwners)
                    if (set.Add(ownerKey) && UsuLog.VerboseEnabled) UsuLog.Verbose(logger, "[MISSION PARTICIPATION] Wooper Veneno | Identity: " + ownerKey);
            }
        }
        /// <summary>
        /// Credits the master who owns the cube rather than the completing user, under the same
        /// rule that the result must be accepted and must increase.
        /// </summary>
        internal static void RecordVaderCubeOwner(MissionObjectiveRuntimeBinding binding, MissionCompositionProgressResult result, CharacterMaster cubeOwner)
        {
            if (!NetworkServer.active || Run.instance == null || binding == null || binding.BodyName != "DarthVaderBody" || cubeOwner == null || result == null || !result.Accepted || result.CurrentValue <= result.PreviousValue || result.ObjectiveId != "vader_cube_66") return;
            // A master with no network user behind it is skipped.
            NetworkUser user = MissionPlayerIdentity.GetNetworkUser(cubeOwner);
            if (user == null || !MissionPlayerIdentity.TryCreate(user, out MissionPlayerIdentity identity) || string.IsNullOrWhiteSpace(identity.Key)) return;
            string key = binding.MissionId ?? binding.BodyName;
            if (!Participants.TryGetValue(key, out var set)) Participants[key] = set = new HashSet<string>(StringComparer.Ordinal);
            set.Add(identity.Key);
        }

        /// <summary>
        /// Adds contributor keys that the caller has already verified, skipping null or blank ones.
        /// No identity lookup takes place here.
        /// </summary>
        internal static void RecordSoraWave(MissionObjectiveRuntimeBinding binding, MissionCompositionProgressResult result, IEnumerable<string> verifiedContributorKeys)
        {
            if (!NetworkServer.active || Run.instance == null || binding == null || binding.BodyName != "SoraBody" || result == null || !result.Accepted || result.ObjectiveId != "vengeance_waves_3" || result.CurrentValue <= result.PreviousValue || verifiedContributorKeys == null) return;
            string key = binding.MissionId ?? binding.BodyName;
            if (!Participants.TryGetValue(key, out HashSet<string> set)) Participants[key] = set = new HashSet<string>(StringComparer.Ordinal);
            foreach (string contributor in verifiedContributorKeys) if (!string.IsNullOrWhiteSpace(contributor)) set.Add(contributor);
        }

        /// <summary>
        /// Builds the list of network users who should get the mixed-mode reward for this binding's
        /// mission. Off the server, or for a body outside the supported list, the list is empty.
        /// </summary>
        internal static List<NetworkUser> EligibleRecipients(MissionObjectiveRuntimeBinding binding)
        {
            var result = new List<NetworkUser>();
            if (!NetworkServer.active || binding == null || Run.instance == null) return result;
            string body = binding.BodyName;
            if (body != "DarthVaderBody" && body != "KnightBody" && body != "HornetBody" && body != "GwenBody" && body != "KindredBody" && body != WooperRuntimeMissionId && body != "SeamstressBody" && body != "WarlockBody" && body != "SpyBody" && body != "RobHunkBody" && body != "RalseiBody" && body != "SoraBody" && body != "MinerBody" && body != "TinkatonBody") return result;
            // The set stays null when nothing was recorded. Only Gwen dagger holders, Hunk battery
            // carriers and Tinkaton hammer holders can then be eligible.
            Participants.TryGetValue(binding.MissionId ?? body, out HashSet<string> set);
            var recipients = new HashSet<string>(StringComparer.Ordinal);
            foreach (CharacterMaster master in MissionConnectedPlayerEnumerator.GetMasters())
            {
                NetworkUser user = master == null ? null : MissionPlayerIdentity.GetNetworkUser(master);
                if (user?.gameObject == null) continue;
                // The recipients set drops repeated identity keys, so one player reached through
                // several masters is judged and added only once.
                if (!MissionPlayerIdentity.TryCreate(user, out MissionPlayerIdentity identity) || string.IsNullOrWhiteSpace(identity.Key) || !recipients.Add(identity.Key)) continue;
                bool eligible;
                string reason;
                // Gwen needs at least two Dagger items, so one fails and two passes; Hunk needs to
                // be a valid carrier on this route. For both, recorded contributions are ignored.
                // Every other body needs a recorded contribution, and Tinkaton also qualifies by
                // holding the hammer item.
                if (body == "GwenBody") { eligible = HoldsGwenDaggers(master); reason = eligible ? "holds_two_daggers" : "missing_two_daggers"; }
                else if (body == "RobHunkBody") { eligible = HoldsValidHunkBattery(binding, master); reason = eligible ? "valid_route_battery_carrier" : "invalid_or_no_battery"; }
                else { eligible = set != null && set.Contains(identity.Key); if (body == "TinkatonBody" && HoldsTinkatonHammer(master)) eligible = true; reason = eligible ? "validated_contribution" : "no_personal_contribution_recorded"; }
                if (UsuLog.VerboseEnabled) UsuLog.Verbose(logger, "[MISSION CREDIT AUDIT] Mixed | Body: " + body + " | User: " + user.userName + " | Identity: " + identity.Key + " | Eligible: " + eligible + " | Reason: " + reason);
                if (eligible) result.Add(user);
            }
            return result;
        }

        private static bool HoldsValidHunkBattery(MissionObjectiveRuntimeBinding endingBinding, CharacterMaster master)
        {
            if (endingBinding == null || master == null) return false;
            // Only CarryEquipment objectives with the same mission and route index count. One
            // valid carrier among them is enough.
            foreach (MissionObjectiveRuntimeBinding carry in MissionRuntimeCatalog.GetObjectives("CarryEquipment"))
            {
                if (carry == null || carry.MissionId != endingBinding.MissionId || carry.RouteIndex != endingBinding.RouteIndex) continue;
                if (CarryEquipmentObjectiveHandler.IsValidCarrier(carry, master)) return true;
            }
            return false;
        }

        private static bool HoldsTinkatonHammer(CharacterMaster master)
        {
            if (master?.inventory == null) return false;
            // The item is looked up by name on every call. If the catalog does not have it, the
            // result is false rather than an error.
            ItemIndex item = ItemCatalog.FindItemIndex("ArmorReductionOnHit");
            return item != ItemIndex.None && master.inventory.GetItemCountPermanent(item) > 0;
        }

        private static bool HoldsGwenDaggers(CharacterMaster master)
        {
            if (master?.inventory == null) return false;
            ItemIndex dagger = ItemCatalog.FindItemIndex("Dagger");
            // Only permanent item stacks count toward the threshold of two.
            return dagger != ItemIndex.None && master.inventory.GetItemCountPermanent(dagger) >= 2;
        }
    }
}
