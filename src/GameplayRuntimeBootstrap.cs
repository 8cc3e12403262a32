/*
 * Initializes every gameplay runtime service in one fixed order the first time it is called; later
 * calls do nothing.
 */
using BepInEx.Logging;

namespace UniversalSurvivorUnlocks
{
    public static class GameplayRuntimeBootstrap
    {
        private static bool initialized;

        public static void Initialize(ManualLogSource logger)
        {
            if (initialized)
            {
                return;
            }

            // The flag is set before any service starts. If one Initialize throws, the services
            // after it never run and a second call will not retry them.
            initialized = true;
            ContentRuntimeContextTracker.Initialize(logger);
            GameplayEventHub.Initialize(logger);
            LegacyRunLifecycle.Initialize(logger);
            StatusEffectTracker.Initialize(logger);
            HealHealthTracker.Initialize(logger);
            BossCriticalKillTracker.Initialize(logger);
            HoldItemStackTracker.Initialize(logger);
            BackstabBossKillTracker.Initialize(logger);
            ExplosionKillTracker.Initialize(logger);
            AirborneExplosionKillTracker.Initialize(logger);
            PrecisionExecutionStreakTracker.Initialize(logger);
            ScrapItemBossFinisherTracker.Initialize(logger);
            KillEnemiesTracker.Initialize(logger);
            SessionUnlockManager.Initialize(logger);
            SessionMissionRegistry.Initialize(logger);
            MissionRunLifecycle.Initialize(logger);
            MissionRuntimeActivityPlan.Initialize(logger);
            MissionRuntimeCatalog.Initialize(logger);
            // MissionPresetLibraryService is only asked to log a summary here; it receives no
            // Initialize call.
            MissionPresetLibraryService.LogSummary(logger);
            MissionRuntimeBudget.Initialize(logger);
            MissionLogLimiter.Initialize(logger);
            MissionProgressRegistry.Initialize(logger);
            MissionStageRuntimeTracker.Initialize(logger);
            GenericMissionDispatcher.Initialize(logger);
            SessionMissionLobbySyncManager.Initialize(logger);
            ChallengeCompletionRouter.Initialize(logger);
            MissionRuntimeRefreshService.Initialize(logger);
            AH64CampaignTracker.Initialize(logger);
            USUVanillaDiaryVictoryTracker.Initialize(logger);
            CWTCampaignTracker.Initialize(logger);
            UsuLog.Verbose(logger, "[RUNTIME] Bootstrap gameplay completado.");
        }
    }
}
