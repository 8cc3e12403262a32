/*
 * Turns non-regeneration healing on player-team bodies into progress for active "Heal" mission
 * objectives, on the server only. Initialize subscribes once to the gameplay healing event. Each
 * qualifying heal is credited to a player skill use from the last eight seconds, and the amount
 * healed is added to every "Heal" objective binding. Each binding takes the first recent use that
 * the evaluator accepts. The optional parameters selfHealingOnly and afterObjectiveId narrow which
 * uses may claim a heal, and the second one reads stored completion through
 * MeetsPriorObjectiveRequirement.
 */
namespace UniversalSurvivorUnlocks
{
    public static class HealingObjectiveHandler
    {
        private const string ObjectiveType = "Heal";
        /// <summary>
        /// Passed to GetRecentUses, so a heal that lands ten seconds after the last skill use has
        /// no use to be credited to and adds nothing.
        /// </summary>
        private const float AttributionWindowSeconds = 8f;
        private static BepInEx.Logging.ManualLogSource logger;
        private static bool initialized;

        public static void Initialize(BepInEx.Logging.ManualLogSource log)
        {
            // A second call returns before subscribing, so the handler never runs twice per heal,
            // and the logger passed in on that later call is ignored.
            if (initialized) return;
            initialized = true;
            logger = log;
            GameplayEventHub.HealingProcessed += OnHealingProcessed;
            UsuLog.Verbose(logger, "[MISSION V2] Heal handler inicializado.");
        }

        private static void OnHealingProcessed(GameplayHealingEvent healingEvent)
        {
            // A heal counts only on the server during an active run, only when it is flagged
            // NonRegen, heals more than zero and lands on a Player-team body, and only while the
            // "Heal" type is active in the run's plan.
            if (!UnityEngine.Networking.NetworkServer.active ||
                RoR2.Run.instance == null ||
                !MissionProgressRegistry.IsRunActive ||
                healingEvent == null ||
                !healingEvent.NonRegen ||
                healingEvent.ActualHealing <= 0f ||
                healingEvent.Body == null ||
                healingEvent.Body.teamComponent == null ||
                healingEvent.Body.teamComponent.teamIndex != RoR2.TeamIndex.Player ||
                !MissionRuntimeActivityPlan.IsTypeActive(ObjectiveType))
            {
                return;
            }

            if (!MissionRuntimeCatalog.HasObjectiveType(ObjectiveType))
                return;

            System.Collections.Generic.IReadOnlyList<MissionRecentSkillUse> recentUses =
                MissionSkillHistoryTracker.GetRecentUses(AttributionWindowSeconds);

            // A valid heal with no skill use inside the window is dropped, not saved for later.
            if (recentUses == null || recentUses.Count == 0)
                return;

            System.Collections.Generic.IReadOnlyList<MissionObjectiveRuntimeBinding> bindings =
                MissionRuntimeCatalog.GetObjectives(ObjectiveType);

            // Bindings are handled independently, so one heal can advance several objectives, once
            // each.
            for (int i = 0; i < bindings.Count; i++)
            {
                MissionObjectiveRuntimeBinding binding = bindings[i];
                if (binding == null || binding.Mission == null || binding.Objective == null)
                    continue;

                for (int useIndex = 0; useIndex < recentUses.Count; useIndex++)
                {
                    MissionRecentSkillUse recentUse = recentUses[useIndex];
                    if (recentUse == null ||
                        recentUse.PlayerMaster == null ||
                        recentUse.PlayerBody == null ||
                        recentUse.Skill == null)
                    {
                        continue;
                    }

                    // A missing Parameters object or key reads as false, so by default a heal on
                    // any player-team body counts, not only a heal on the body that used the
                    // skill.
                    bool selfOnly = binding.Objective.Parameters?.Value<bool?>("selfHealingOnly") == true;
                    if (selfOnly && healingEvent.Body != recentUse.PlayerBody)
                        continue;

                    // Con { "afterObjectiveId": "..." } se lee el progreso del objetivo previo;
                    // si no está completado, ninguna curación cuenta para este objetivo.
                    if (!MeetsPriorObjectiveRequirement(binding, recentUse.PlayerMaster))
                        continue;

                    MissionEventContext context = new MissionEventContext
                    {
                        PlayerMaster = recentUse.PlayerMaster,
                        PlayerBody = recentUse.PlayerBody,
                        ActionBody = recentUse.PlayerBody,
                        TargetBody = healingEvent.Body,
                        ActivatedSkill = recentUse.Skill,
                        EventType = ObjectiveType
                    };

                    // The amount is the actual healing, so a 35.5 heal adds 35.5 toward
                    // RequiredValue.
                    MissionCompositionProgressResult result =
                        MissionCompositionProgressEvaluator.AddProgress(
                            binding.MissionId,
                            binding.Mission,
                            binding.RouteIndex,
                            binding.ObjectiveIndex,
                            context,
                            healingEvent.ActualHealing);

                    // On rejection the loop tries the next recent use, so a later use can still
                    // claim the same heal for this binding.
                    if (result == null || !result.Accepted)
                        continue;

                    // With {0:0.##}, a current value of 120.456 is shown as 120.46 and 50 as 50.
                    GenericMissionDispatcher.HandleProgressResult(
                        binding,
                        result,
                        string.Format("Curación: {0:0.##}/{1:0.##}", result.CurrentValue, result.RequiredValue),
                        null,
                        null);

                    // No atribuire la misma curación a la vez a varias usos recientes.
                    break;
                }
            }
        }

        /// <summary>
        /// Returns true when afterObjectiveId is absent or blank. Otherwise it finds the first
        /// objective in the same route whose Id matches case-insensitively and reports whether that
        /// objective is stored as completed for the player's scope.
        /// </summary>
        private static bool MeetsPriorObjectiveRequirement(
            MissionObjectiveRuntimeBinding binding,
            RoR2.CharacterMaster playerMaster)
        {
            string afterObjectiveId = binding?.Objective?.Parameters?.Value<string>("afterObjectiveId");
            if (string.IsNullOrWhiteSpace(afterObjectiveId))
                return true;

            if (binding.Route?.Objectives == null)
                return false;

            MissionProgressScope scope = MissionProgressKeyBuilder.GetProgressScope(binding.Mission);
            // Global-scope progress is keyed without a user, so no player lookup is made.
            RoR2.NetworkUser networkUser = scope == MissionProgressScope.Global
                ? null
                : MissionPlayerIdentity.GetNetworkUser(playerMaster);
            // Per-player progress cannot be read without the player's network user, so the
            // requirement counts as unmet.
            if (scope == MissionProgressScope.PerPlayer && networkUser == null)
                return false;

            for (int i = 0; i < binding.Route.Objectives.Count; i++)
            {
                MissionObjective objective = binding.Route.Objectives[i];
                if (objective == null ||
                    !string.Equals(
                        objective.Id,
                        afterObjectiveId,
                        System.StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                // The stored key is built from the route, its index, the objective and that
                // objective's position i, so the loop index must stay the objective's real
                // position.
                string storageId = MissionProgressKeyBuilder.GetStorageObjectiveId(
                    binding.Route,
                    binding.RouteIndex,
                    objective,
                    i);

                return MissionProgressRegistry.IsObjectiveCompleted(
                    scope,
                    networkUser,
                    binding.MissionId,
                    storageId);
            }

            // An afterObjectiveId that matches no objective in the route blocks this objective for
            // the whole run.
            return false;
        }
    }
}
