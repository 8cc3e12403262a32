/*
 * Credits scrapping and teleporter-boss kills to mission objectives, only while the server is
 * active and a mission run is live. Each scrapper transaction first records the player's identity
 * key in a per-stage set. Then, if the ScrapItems type is active and catalogued, it adds the
 * converted amount to every bound objective. A teleporter boss death adds 1 to every
 * ScrapItemBossFinisher objective when the killer's owning player is in that set. The set is
 * emptied at run start, at run destruction and at each stage start, so only scrapping on the
 * current stage counts. Initialize subscribes everything once; later calls return at once.
 */
using System.Collections.Generic;
using BepInEx.Logging;
using RoR2;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// "ScrapItems" objectives add the items a player converts at a scrapper; "ScrapItemBossFinisher"
    /// adds 1 when a player who scrapped an item this stage kills the teleporter boss.
    /// </summary>
    public static class ScrapItemBossFinisherTracker
    {
        private const string ScrapType = "ScrapItems";
        private const string FinisherType = "ScrapItemBossFinisher";
        /// <summary>
        /// Holds MissionPlayerIdentity.Key values, not user names, so the finisher check matches
        /// the same identity the scrap handler stored.
        /// </summary>
        private static readonly HashSet<string> ScrappedThisStage = new HashSet<string>();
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
            GameplayEventHub.ScrapperProcessed += OnScrapperProcessed;
            GameplayEventHub.CharacterDeath += OnCharacterDeath;
            // The initialized guard above keeps these lambdas from being subscribed more than
            // once.
            MissionRunLifecycle.RunStarted += run => ScrappedThisStage.Clear();
            MissionRunLifecycle.RunDestroyed += run => ScrappedThisStage.Clear();
            MissionStageRuntimeTracker.StageStarted += stage => ScrappedThisStage.Clear();
            UsuLog.Verbose(logger, "[MISSION V2] ScrapItems/ScrapItemBossFinisher handler inicializado.");
        }

        private static void OnScrapperProcessed(ScrapperTransaction transaction)
        {
            if (!NetworkServer.active || Run.instance == null || !MissionProgressRegistry.IsRunActive || transaction?.Master == null || transaction.AmountConverted <= 0)
            {
                return;
            }

            NetworkUser user = MissionPlayerIdentity.GetNetworkUser(transaction.Master);
            if (user == null)
            {
                return;
            }

            if (MissionPlayerIdentity.TryCreate(user, out MissionPlayerIdentity identity))
            {
                // Recorded before the ScrapItems activity check, so scrapping still qualifies a
                // player for the finisher objective when no ScrapItems objective is active.
                ScrappedThisStage.Add(identity.Key);
            }

            if (!MissionRuntimeActivityPlan.IsTypeActive(ScrapType) || !MissionRuntimeCatalog.HasObjectiveType(ScrapType))
            {
                return;
            }

            // PlayerBody falls back to the master's current body when the transaction carries
            // none, while ActionBody keeps the transaction's body as given.
            MissionEventContext context = new MissionEventContext
            {
                PlayerMaster = transaction.Master,
                PlayerBody = transaction.Body ?? transaction.Master.GetBody(),
                ActionBody = transaction.Body,
                EventType = ScrapType
            };
            // The item is used only for the progress message, which shows the item index when no
            // ItemDef is found.
            ItemDef item = ItemCatalog.GetItemDef(transaction.ItemIndex);
            var bindings = MissionRuntimeCatalog.GetObjectives(ScrapType);
            for (int i = 0; i < bindings.Count; i++)
            {
                MissionObjectiveRuntimeBinding binding = bindings[i];
                if (binding?.Mission == null || binding.Objective == null)
                {
                    continue;
                }

                // Progress equals the amount converted: scrapping 3 items adds 3 to each bound
                // objective.
                MissionCompositionProgressResult result = MissionCompositionProgressEvaluator.AddProgress(binding.MissionId, binding.Mission, binding.RouteIndex, binding.ObjectiveIndex, context, transaction.AmountConverted);
                GenericMissionDispatcher.HandleProgressResult(binding, result,
                    "Objetos triturados: " + (item?.name ?? transaction.ItemIndex.ToString()) + " x" + transaction.AmountConverted, user, null);
            }
        }

        private static void OnCharacterDeath(DamageReport report)
        {
            if (!NetworkServer.active || Run.instance == null || !MissionProgressRegistry.IsRunActive || report?.victimBody == null
                || !MissionRuntimeActivityPlan.IsTypeActive(FinisherType) || !MissionRuntimeCatalog.HasObjectiveType(FinisherType)
                || !ContentRuntimeContextTracker.IsTeleporterBoss(report.victimBody))
            {
                return;
            }

            // A kill by a minion is credited to the player up its ownership chain, so a drone's
            // kill on the boss counts for the player who owns the drone.
            CharacterMaster player = PlayerOwnerResolver.ResolveOwningPlayerMaster(report.attackerMaster);
            NetworkUser user = MissionPlayerIdentity.GetNetworkUser(player);
            // The identity is created only when a user exists, and the kill counts only if that
            // identity scrapped something this stage.
            if (user == null || !MissionPlayerIdentity.TryCreate(user, out MissionPlayerIdentity identity) || !ScrappedThisStage.Contains(identity.Key))
            {
                return;
            }

            MissionEventContext context = new MissionEventContext
            {
                PlayerMaster = player,
                PlayerBody = player.GetBody(),
                ActionBody = report.attackerBody,
                TargetBody = report.victimBody,
                EventType = FinisherType,
                IsFatalHit = true
            };
            var bindings = MissionRuntimeCatalog.GetObjectives(FinisherType);
            for (int i = 0; i < bindings.Count; i++)
            {
                MissionObjectiveRuntimeBinding binding = bindings[i];
                if (binding?.Mission == null || binding.Objective == null)
                {
                    continue;
                }

                // Each qualifying boss kill adds exactly 1.0, whatever damage the fatal hit dealt.
                MissionCompositionProgressResult result = MissionCompositionProgressEvaluator.AddProgress(binding.MissionId, binding.Mission, binding.RouteIndex, binding.ObjectiveIndex, context, 1.0);
                GenericMissionDispatcher.HandleProgressResult(binding, result, "Jefe del teletransportador tras triturar", user, report.victimBody);
            }
        }
    }
}
