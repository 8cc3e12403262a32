/*
 * Records on the server the skill activations of player bodies and of bodies whose master resolves
 * to a player, crediting each one to that player. OnSkillActivated inserts each use at the front
 * of a list capped at 64 and drops the oldest when the cap is passed. The list is emptied at both
 * run start and run end. GetRecentUses filters it by run stopwatch time.
 */
using System.Collections.Generic;
using BepInEx.Logging;
using RoR2;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Server side: remembers the run's recent skill activations by players and their minions
    /// (credited to the owning player), newest first, so healing can be credited to the skill
    /// that caused it.
    /// </summary>
    public static class MissionSkillHistoryTracker
    {
        /// <summary>
        /// Bounds the list: when a 65th use arrives, the last and oldest entry is removed.
        /// </summary>
        private const int MaxEntries = 64;
        private static readonly List<MissionRecentSkillUse> Uses = new List<MissionRecentSkillUse>();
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
            GameplayEventHub.SkillActivated += OnSkillActivated;
            MissionRunLifecycle.RunStarted += Clear;
            MissionRunLifecycle.RunDestroyed += Clear;
            UsuLog.Verbose(logger, "[MISSION V2] MissionSkillHistoryTracker inicializado.");
        }

        private static void Clear(Run run)
        {
            Uses.Clear();
        }

        private static void OnSkillActivated(CharacterBody body, GenericSkill skill)
        {
            if (!NetworkServer.active || Run.instance == null || body == null || skill == null)
            {
                return;
            }

            // A minion's activation resolves to its owning player's master, and the stored use
            // carries that player's current body rather than the minion's.
            CharacterMaster player = PlayerOwnerResolver.ResolveOwningPlayerMaster(body.master);
            CharacterBody playerBody = player?.GetBody();
            if (player == null || playerBody == null)
            {
                return;
            }

            Uses.Insert(0, new MissionRecentSkillUse(player, playerBody, skill,
                MissionCompositionProgressEvaluator.GetSlotName(body, skill),
                skill.skillDef?.skillNameToken, skill.skillDef?.skillName ?? skill.skillName,
                Run.instance.GetRunStopwatch()));
            if (Uses.Count > MaxEntries)
            {
                Uses.RemoveAt(Uses.Count - 1);
            }
        }

        /// <summary>Uses no older than the window, newest first.</summary>
        public static IReadOnlyList<MissionRecentSkillUse> GetRecentUses(float windowSeconds)
        {
            List<MissionRecentSkillUse> recent = new List<MissionRecentSkillUse>();
            if (Run.instance == null)
            {
                // Without a run an empty list is returned; every call allocates a new list.
                return recent;
            }

            float now = Run.instance.GetRunStopwatch();
            foreach (MissionRecentSkillUse use in Uses)
            {
                // Example: a window of 2 at stopwatch 10.5 keeps uses at 8.5 or later. Order stays
                // newest first because Uses is already sorted that way.
                if (now - use.RunTime <= windowSeconds)
                {
                    recent.Add(use);
                }
            }

            return recent;
        }
    }
}
