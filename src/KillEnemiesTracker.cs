/*
 * Counts enemy kills for generated Kill objectives on the server. It subscribes to the shared
 * character-death event, credits each kill to the player master that owns the attacker, and adds
 * one unit of progress to every registered Kill binding, handing each result to
 * GenericMissionDispatcher. Nothing happens unless a run is active and the Kill type is both
 * active in the runtime plan and present in the catalog.
 */
using BepInEx.Logging;
using RoR2;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// "Kill" objectives (generated missions): each enemy (any body of another team) a player or
    /// the player's minion kills adds 1.
    /// </summary>
    public static class KillEnemiesTracker
    {
        private const string ObjectiveType = "Kill";
        private static ManualLogSource logger;
        private static bool initialized;

        public static void Initialize(ManualLogSource log)
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            logger = log;
            // Subscribing only inside the guarded branch keeps the handler from being attached
            // twice when Initialize is called again.
            GameplayEventHub.CharacterDeath += OnCharacterDeath;
            UsuLog.Verbose(logger, "[MISSION V2] Kill handler inicializado.");
        }

        private static void OnCharacterDeath(DamageReport report)
        {
            // Only the server counts kills, and the cheap run and type checks come before any
            // resolution work.
            if (!NetworkServer.active || Run.instance == null || !MissionProgressRegistry.IsRunActive || report?.victimBody == null
                || !MissionRuntimeActivityPlan.IsTypeActive(ObjectiveType) || !MissionRuntimeCatalog.HasObjectiveType(ObjectiveType))
            {
                return;
            }

            // If no owning player master is found, or that master has no body, the kill is
            // ignored.
            CharacterMaster player = PlayerOwnerResolver.ResolveOwningPlayerMaster(report.attackerMaster);
            CharacterBody playerBody = player?.GetBody();
            if (player == null || playerBody == null)
            {
                return;
            }

            // A body of the killer's own team is never an enemy.
            TeamIndex victimTeam = report.victimBody.teamComponent != null ? report.victimBody.teamComponent.teamIndex : TeamIndex.None;
            if (victimTeam == player.teamIndex)
            {
                return;
            }

            MissionEventContext context = new MissionEventContext
            {
                PlayerMaster = player,
                PlayerBody = playerBody,
                ActionBody = report.attackerBody,
                TargetBody = report.victimBody,
                EventType = ObjectiveType,
                IsFatalHit = true
            };

            var bindings = MissionRuntimeCatalog.GetObjectives(ObjectiveType);
            for (int i = 0; i < bindings.Count; i++)
            {
                MissionObjectiveRuntimeBinding binding = bindings[i];
                if (binding?.Mission == null || binding.Objective == null)
                {
                    continue;
                }

                // Every Kill binding gets the same step of 1.0; the evaluator decides per binding
                // whether this context applies and reports that through Accepted.
                MissionCompositionProgressResult result = MissionCompositionProgressEvaluator.AddProgress(binding.MissionId, binding.Mission, binding.RouteIndex, binding.ObjectiveIndex, context, 1.0);
                // A null result still reaches the dispatcher, which returns on it; the victim body
                // is passed along for the participation tracker.
                GenericMissionDispatcher.HandleProgressResult(binding, result,
                    result == null ? "" : string.Format("Bajas: {0:0.##}/{1:0.##}", result.CurrentValue, result.RequiredValue),
                    null, report.victimBody);
            }
        }
    }
}
