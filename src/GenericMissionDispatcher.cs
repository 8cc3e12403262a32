/*
 * Starts every mission tracker and objective handler once, then acts as the common sink for
 * evaluator results. Rejected progress is only logged. Accepted progress is recorded by the
 * participation tracker and the contribution ledger. A completed mission picks its recipients by
 * the mission's unlock mode and completes the mission for each, then applies HUNK's route outcome.
 * The shared state is the logger and the initialized flag set by Initialize. HandleProgressResult
 * logs through that stored logger, so before Initialize runs its log calls receive null.
 */
using System.Collections.Generic;
using BepInEx.Logging;
using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Starts the objective handlers and the trackers they rely on, and turns each evaluator
    /// result into its effects: accepted progress feeds the credit trackers; a completed mission
    /// unlocks its survivor for the players its reward scope names.
    /// </summary>
    public static class GenericMissionDispatcher
    {
        private static ManualLogSource logger;
        /// <summary>
        /// Guards Initialize so that repeated calls neither restart the trackers and handlers nor
        /// replace the stored logger.
        /// </summary>
        private static bool initialized;

        public static void Initialize(ManualLogSource log)
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            logger = log;
            // The five trackers are started before the objective handlers that feed progress into
            // this dispatcher.
            MissionStageDeathTracker.Initialize(log);
            MixedMissionParticipationTracker.Initialize(log);
            MissionContributionLedger.Initialize(log);
            MissionSkillHistoryTracker.Initialize(log);
            MissionPreDamageStatusTracker.Initialize(log);
            UseSkillObjectiveHandler.Initialize(log);
            HealingObjectiveHandler.Initialize(log);
            InteractWithTargetObjectiveHandler.Initialize(log);
            ConsumeItemOnInteractionObjectiveHandler.Initialize(log);
            BayonettaDodgeKillsObjectiveHandler.Initialize(log);
            ExposeDashHitsObjectiveHandler.Initialize(log);
            HelPDroneMissionHandler.Initialize(log);
            HornetGrappleFlyingKillsObjectiveHandler.Initialize(log);
            ThreeSurvivorObjectiveHandlers.Initialize(log);
            ShadowPowerWeaponHitsObjectiveHandler.Initialize(log);
            SonicTransportHitsObjectiveHandler.Initialize(log);
            VaderCubeKillsObjectiveHandler.Initialize(log);
            UsuLog.Verbose(logger, "[MISSION V2] GenericMissionDispatcher inicializado.");
        }

        /// <summary>
        /// The user argument is only a fallback completer for when the result names none, and
        /// killedBody goes only to the participation tracker.
        /// </summary>
        public static void HandleProgressResult(MissionObjectiveRuntimeBinding binding, MissionCompositionProgressResult result, string detail, NetworkUser user = null, CharacterBody killedBody = null)
        {
            if (binding == null || result == null)
            {
                return;
            }

            // A rejected result records nothing; only its reason is logged, at diagnostic level.
            if (!result.Accepted)
            {
                UsuLog.Diagnostic(logger, "[MISSION V2] Progreso rechazado | Body: " + binding.BodyName + " | Objetivo: " + result.ObjectiveId + " | Motivo: " + result.Reason);
                return;
            }

            UsuLog.Verbose(logger, "[MISSION V2] Progreso | Body: " + binding.BodyName + " | Objetivo: " + result.ObjectiveId + " | " + detail);
            // Both credit records run for every accepted step, including the one that completes
            // the mission, so that step is already recorded before recipients are chosen.
            MixedMissionParticipationTracker.Record(binding, result, killedBody);
            MissionContributionLedger.Record(binding, result);
            if (!result.MissionCompleted)
            {
                return;
            }

            // The result's own completer wins, and the caller's user is used only when the result
            // carries none; both may be null.
            NetworkUser completer = result.CompletingNetworkUser ?? user;
            MissionUnlockMode mode = MissionModeConfiguration.GetMode(binding.Mission);
            List<NetworkUser> recipients = SelectRecipients(binding, result, completer, mode);
            logger?.LogInfo("[MISSION V2] Misión completada | Body: " + binding.BodyName + " | Ruta: " + result.RouteId + " | Modo: " + mode + " | Jugador: " + (completer?.userName ?? "?") + " | Destinatarios: " + recipients.Count);
            foreach (NetworkUser recipient in recipients)
            {
                // Each list entry gets the completion once; the session branch dedupes by
                // identity, while the Individual and Mixed lists come as their trackers return
                // them.
                SessionUnlockManager.CompleteMissionForPlayer(binding.BodyName, recipient);
            }

            // HUNK's route decides the lore annex each recipient's local profile keeps, and the medal.
            string outcome = HunkMissionMedalReporter.ResolveOutcome(binding.BodyName, result.RouteId);
            // A null or empty outcome skips both the lore record and the medal.
            if (!string.IsNullOrEmpty(outcome))
            {
                foreach (NetworkUser recipient in recipients)
                {
                    // Recipients without a local user profile are skipped for the lore record, but
                    // the medal check below still runs.
                    UserProfile profile = recipient?.localUser?.userProfile;
                    if (profile != null)
                    {
                        HunkLoreRouteStore.RecordFirstUnlock(profile, outcome);
                    }
                }

                HunkMissionMedalReporter.ShowIfApplicable(binding.BodyName, outcome, logger);
            }
        }

        /// <summary>
        /// Individual and Mixed modes delegate to their trackers, and any other mode falls through
        /// to the whole connected session.
        /// </summary>
        private static List<NetworkUser> SelectRecipients(MissionObjectiveRuntimeBinding binding, MissionCompositionProgressResult result, NetworkUser completer, MissionUnlockMode mode)
        {
            if (mode == MissionUnlockMode.Individual)
            {
                return MissionContributionLedger.EligibleRecipients(binding, result.RouteId, completer);
            }

            if (mode == MissionUnlockMode.Mixed)
            {
                return MixedMissionParticipationTracker.EligibleRecipients(binding);
            }

            // Every connected player with an identity, once per identity.
            List<NetworkUser> session = new List<NetworkUser>();
            // Identity keys dedupe players, so one identity reached through several masters is
            // added once; masters without a network user or a creatable identity are left out.
            HashSet<string> identities = new HashSet<string>();
            foreach (CharacterMaster master in MissionConnectedPlayerEnumerator.GetMasters())
            {
                NetworkUser connected = MissionPlayerIdentity.GetNetworkUser(master);
                if (connected != null && MissionPlayerIdentity.TryCreate(connected, out MissionPlayerIdentity identity) && identities.Add(identity.Key))
                {
                    session.Add(connected);
                }
            }

            // In session mode the completer is appended even if no connected master yielded it, so
            // a non-null completer is always among the recipients.
            if (completer != null && !session.Contains(completer))
            {
                session.Add(completer);
            }

            return session;
        }
    }
}
