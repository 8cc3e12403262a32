/*
 * Records, on the server, which players have died during the current stage, so mission checks can
 * require a no-death stage for one player without penalizing the others. Initialize subscribes
 * once to run start, run teardown, stage start and character death. The first three clear a shared
 * set of player identity keys, and each death adds the victim's key. HasNotDied answers against
 * that set. A mutable assessment record of how a mission template fits a survivor is also declared
 * here.
 */
using System;
using System.Collections.Generic;
using BepInEx.Logging;
using RoR2;
using UnityEngine;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    /// <summary>Server-owned per-stage personal death state.</summary>
    internal static class MissionStageDeathTracker
    {
        /// <summary>
        /// Ordinal comparison means identity keys match only when they are exactly equal.
        /// </summary>
        private static readonly HashSet<string> DeadThisStage = new HashSet<string>(StringComparer.Ordinal);
        private static bool initialized;
        private static ManualLogSource logger;
        internal static void Initialize(ManualLogSource log)
        {
            // Later calls return early, so handlers are never subscribed twice and the logger
            // passed later is ignored.
            if (initialized) return;
            initialized = true; logger = log;
            MissionRunLifecycle.RunStarted += OnRun;
            MissionRunLifecycle.RunDestroyed += OnRun;
            MissionStageRuntimeTracker.StageStarted += OnStage;
            GameplayEventHub.CharacterDeath += OnDeath;
        }
        private static void OnRun(Run run) { DeadThisStage.Clear(); }
        private static void OnStage(MissionStageEventContext context) { DeadThisStage.Clear(); }
        private static void OnDeath(DamageReport report)
        {
            // Deaths count only on an active server during a run; without a victim master there is
            // nothing to record.
            if (!NetworkServer.active || Run.instance == null || report?.victimMaster == null) return;
            var victim = MissionPlayerIdentity.GetNetworkUser(report.victimMaster);
            // Victims without a network user, such as monsters, or without a resolvable identity
            // are skipped.
            if (victim == null || !MissionPlayerIdentity.TryCreate(victim, out var key)) return;
            // Add returns false on a second death in the same stage, so the audit line is written
            // once per player per stage.
            if (DeadThisStage.Add(key.Key) && UsuLog.VerboseEnabled)
                UsuLog.Verbose(logger, $"[MISSION SCOUT AUDIT] Muerte personal | Jugador: {victim.userName} | Identity: {key.Key} | NoDeath: false solo para este jugador");
        }
        internal static bool HasNotDied(MissionEventContext context)
        {
            // Falls back to the body's master when the context carries no master.
            var master = context?.PlayerMaster ?? context?.PlayerBody?.master;
            // An unresolvable master or identity yields false, so the player is treated as not
            // eligible.
            return master != null && MissionPlayerIdentity.TryCreate(master, out var key) && !DeadThisStage.Contains(key.Key);
        }
    }

    /// <summary>
    /// Defaults describe an unassessed template: version 1, unknown family, incompatible, Tier3 and
    /// Level3. The lists are read-only references, filled in place.
    /// </summary>
    public sealed class MissionTemplateCompatibilityAssessment
    {
        public int ResolverVersion { get; set; } = 1;
        public string SurvivorId { get; set; } = "";
        public string BodyName { get; set; } = "";
        public string DisplayName { get; set; } = "";
        public MissionTemplateFamily Family { get; set; } = MissionTemplateFamily.Unknown;
        public bool IsModded { get; set; }
        public bool HasOriginalUnlock { get; set; }
        public bool LacksOriginalUnlock { get; set; }
        public float ThemeScore { get; set; }
        public float PerformerFeasibilityScore { get; set; }
        public float TierFitScore { get; set; }
        public float CompatibilityScore { get; set; }
        public MissionTemplateCompatibilityLevel CompatibilityLevel { get; set; } = MissionTemplateCompatibilityLevel.Incompatible;
        public ChallengeTier ChallengeTier { get; set; } = ChallengeTier.Tier3;
        public GameplayComplexityLevel GameplayComplexity { get; set; } = GameplayComplexityLevel.Level3;
        public List<string> SupportingSignals { get; } = new List<string>();
        public List<string> SupportingSkillIds { get; } = new List<string>();
        public bool RequiresTargetUsage { get; set; }
        public int AlternativePerformerCount { get; set; }
        public int UnlockedAlternativePerformerCount { get; set; }
    }
}
