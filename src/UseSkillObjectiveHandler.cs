/*
 * On the server, turns each skill activation into one unit of UseSkill progress for every catalog
 * binding of that type while the type is active. The activating body is resolved to its owning
 * player master. That master's body becomes both PlayerBody and TargetBody, while the activating
 * body stays ActionBody and the skill travels in the context.
 */
using BepInEx.Logging;
using RoR2;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    public static class UseSkillObjectiveHandler
    {
        private const string ObjectiveType = "UseSkill";
        private static ManualLogSource logger;
        private static bool initialized;

        public static void Initialize(ManualLogSource log)
        {
            if (initialized) return;
            initialized = true;
            logger = log;

            GameplayEventHub.SkillActivated += OnSkillActivated;
            UsuLog.Verbose(logger, "[MISSION V2] UseSkill handler inicializado.");
        }

        private static void OnSkillActivated(CharacterBody actionBody, GenericSkill skill)
        {
            if (!NetworkServer.active || Run.instance == null || !MissionProgressRegistry.IsRunActive || actionBody == null || skill == null || !MissionRuntimeActivityPlan.IsTypeActive(ObjectiveType) || !MissionRuntimeCatalog.HasObjectiveType(ObjectiveType)) return;
            RoR2.CharacterMaster master = PlayerOwnerResolver.ResolveOwningPlayerMaster(actionBody.master);
            CharacterBody body = master?.GetBody();
            // Stops when no owning master is found or the master currently has no body.
            if (master == null || body == null) return;

            MissionEventContext context = new MissionEventContext
            {
                PlayerMaster = master,
                PlayerBody = body,
                ActionBody = actionBody,
                TargetBody = body,
                ActivatedSkill = skill,
                EventType = ObjectiveType
            };

            var objectives = MissionRuntimeCatalog.GetObjectives(ObjectiveType);
            // No body-name or completion filter is applied here, so each non-null binding receives
            // the event. The dispatcher gets a detail such as "Usos: 3/10", or an empty string
            // when the evaluator returns null, and no user or victim.
            for (int index = 0; index < objectives.Count; index++)
            {
                MissionObjectiveRuntimeBinding binding = objectives[index];
                if (binding == null || binding.Mission == null || binding.Objective == null) continue;
                var result = MissionCompositionProgressEvaluator.AddProgress(
                    binding.MissionId,
                    binding.Mission,
                    binding.RouteIndex,
                    binding.ObjectiveIndex,
                    context,
                    1.0);
                GenericMissionDispatcher.HandleProgressResult(
                    binding,
                    result,
                    result == null ? "" : string.Format("Usos: {0:0.##}/{1:0.##}", result.CurrentValue, result.RequiredValue),
                    null,
                    null);
            }
        }
    }
}
