/*
 * Advances InteractWithTarget objectives from two server-side event streams. For ordinary
 * interactions, each objective's JSON parameters are matched against the target's object name,
 * body name or component types, and each match adds one unit. Objectives flagged bloodShrine are
 * skipped there and handled on shrine purchases instead. For those, progress is overwritten with
 * the highest purchase count reached on any single shrine instance. That tally lives in
 * SameTarget, keyed by mission, objective and player or shared scope, and is cleared when a run
 * starts or is destroyed; Initialize subscribes only once.
 */
using BepInEx.Logging;
using Newtonsoft.Json.Linq;
using RoR2;
using System;
using System.Collections.Generic;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    public static class InteractWithTargetObjectiveHandler
    {
        private const string ObjectiveType = "InteractWithTarget";
        private static ManualLogSource logger;
        private static bool initialized;
        /// <summary>
        /// Purchase counts per shrine instance ID, plus the largest of them, which is the value
        /// written as progress.
        /// </summary>
        private sealed class SameTargetProgress { public readonly Dictionary<int, int> CountsByInstance = new Dictionary<int, int>(); public int HighestCount; }
        private static readonly Dictionary<string, SameTargetProgress> SameTarget = new Dictionary<string, SameTargetProgress>(StringComparer.Ordinal);
        private static void ResetSameTarget(Run run) => SameTarget.Clear();
        public static void Initialize(ManualLogSource log)
        {
            if (initialized) return;
            initialized = true; logger = log;
            GameplayEventHub.InteractionPerformed += OnInteractionPerformed;
            GameplayEventHub.BloodShrinePurchased += OnBloodShrinePurchased;
            MissionRunLifecycle.RunStarted += ResetSameTarget; MissionRunLifecycle.RunDestroyed += ResetSameTarget;
            UsuLog.Verbose(logger, "[MISSION V2] InteractWithTarget handler inicializado.");
        }
        private static void OnInteractionPerformed(GameplayInteractionEvent interaction)
        {
            if (!NetworkServer.active || Run.instance == null || interaction == null || interaction.PlayerMaster == null || interaction.PlayerBody == null) return;
            if (!MissionRuntimeActivityPlan.IsTypeActive(ObjectiveType) || !MissionRuntimeCatalog.HasObjectiveType(ObjectiveType)) return;
            // Only masters backed by a network user, so players, can advance these objectives.
            if (MissionPlayerIdentity.GetNetworkUser(interaction.PlayerMaster) == null) return;
            var bindings = MissionRuntimeCatalog.GetObjectives(ObjectiveType);
            for (int i = 0; i < bindings.Count; i++)
            {
                var binding = bindings[i]; var objective = binding?.Objective;
                // Blood-shrine objectives never progress from plain interactions, even when the
                // target matches; OnBloodShrinePurchased feeds them.
                if (objective?.Parameters?.Value<bool?>("bloodShrine") == true) continue;
                if (objective == null || !MatchesTarget(objective.Parameters, interaction)) continue;
                var context = new MissionEventContext { PlayerMaster = interaction.PlayerMaster, PlayerBody = interaction.PlayerBody, ActionBody = interaction.PlayerBody, TargetBody = interaction.TargetBody, EventType = ObjectiveType };
                var result = MissionCompositionProgressEvaluator.AddProgress(binding.MissionId, binding.Mission, binding.RouteIndex, binding.ObjectiveIndex, context, 1d);
                GenericMissionDispatcher.HandleProgressResult(binding, result, "Interacción: " + (interaction.TargetObjectName ?? "<unknown>"));
            }
        }
        private static void OnBloodShrinePurchased(CharacterMaster master, CharacterBody body, int shrineInstanceId)
        {
            // A shrine instance ID of 0 is rejected along with the usual server and activity
            // checks.
            if (!NetworkServer.active || Run.instance == null || master == null || body == null || shrineInstanceId == 0 || MissionPlayerIdentity.GetNetworkUser(master) == null || !MissionRuntimeActivityPlan.IsTypeActive(ObjectiveType) || !MissionRuntimeCatalog.HasObjectiveType(ObjectiveType)) return;
            var bindings = MissionRuntimeCatalog.GetObjectives(ObjectiveType);
            for (int i = 0; i < bindings.Count; i++)
            {
                var binding = bindings[i]; var objective = binding?.Objective;
                if (objective?.Parameters?.Value<bool?>("bloodShrine") != true) continue;
                // Blood-shrine objectives lacking sameTargetInstance receive no progress from this
                // handler.
                if (objective.Parameters.Value<bool?>("sameTargetInstance") != true) continue;
                var scope = MissionProgressKeyBuilder.GetProgressScope(binding.Mission);
                // Shared-scope missions pool one tally for all players; otherwise the network
                // user's instance ID keeps each player's tally separate.
                var uiKey = scope == MissionProgressScope.Shared ? "shared" : MissionPlayerIdentity.GetNetworkUser(master).GetInstanceID().ToString();
                var key = binding.MissionId + "|" + binding.StorageObjectiveId + "|" + uiKey;
                SameTarget.TryGetValue(key, out var progress);
                // Once the highest count reaches Amount, further purchases are ignored for that
                // key.
                if (progress?.HighestCount >= objective.Amount) continue;
                int localCount = 0; progress?.CountsByInstance.TryGetValue(shrineInstanceId, out localCount);
                // Example: shrine A bought twice gives {A:2}, highest 2; one buy on shrine B gives
                // nextLocal 1 and nextHighest max(1,2)=2, so progress stays 2; a third buy on A
                // makes it 3.
                int nextLocal = localCount + 1; int nextHighest = Math.Max(nextLocal, progress?.HighestCount ?? 0);
                var context = new MissionEventContext { PlayerMaster = master, PlayerBody = body, ActionBody = body, EventType = ObjectiveType };
                // SetProgress overwrites rather than adds, so progress tracks the best single
                // shrine instead of total purchases.
                var overwrite = MissionCompositionProgressEvaluator.SetProgress(binding.MissionId, binding.Mission, binding.RouteIndex, binding.ObjectiveIndex, context, nextHighest);
                // The tally changes only after an accepted write, so a rejected write leaves the
                // counts unchanged and the next purchase tries the same number again.
                if (overwrite?.Accepted != true) continue;
                if (progress == null) SameTarget[key] = progress = new SameTargetProgress();
                progress.CountsByInstance[shrineInstanceId] = nextLocal; progress.HighestCount = nextHighest;
                GenericMissionDispatcher.HandleProgressResult(binding, overwrite, "Santuario de sangre: " + nextHighest + "/" + objective.Amount);
            }
        }
        /// <summary>
        /// Each criterion takes the first non-blank value among its alias keys, and every criterion
        /// given must match. With none given the result is false, so a target-less objective never
        /// progresses. The body name comparison is exact after trimming and ignores case.
        /// </summary>
        private static bool MatchesTarget(JObject parameters, GameplayInteractionEvent interaction)
        { if (interaction == null) return false; var objectName = ReadString(parameters, "objectName","targetObject","interactable"); var body = ReadString(parameters,"body","targetBody","bodyName"); var component = ReadString(parameters,"componentType","component"); if (string.IsNullOrWhiteSpace(objectName)&&string.IsNullOrWhiteSpace(body)&&string.IsNullOrWhiteSpace(component)) return false; if (!string.IsNullOrWhiteSpace(objectName)&&!MatchesName(objectName,interaction.TargetObjectName,parameters?.Value<string>("nameMatch"))) return false; if (!string.IsNullOrWhiteSpace(body)&&!string.Equals(body.Trim(),interaction.TargetBodyName??"",StringComparison.OrdinalIgnoreCase)) return false; if (!string.IsNullOrWhiteSpace(component)&&!HasComponentType(interaction.ComponentTypeNames,component)) return false; return true; }
        /// <summary>
        /// Both names are trimmed with any trailing "(Clone)" removed. "contains" and
        /// "startswith"/"prefix" are honoured; any other or missing mode means exact, all ignoring
        /// case. Example: expected "Chest1" equals actual "Chest1(Clone)".
        /// </summary>
        private static bool MatchesName(string expected,string actual,string mode) { expected=NormalizeObjectName(expected); actual=NormalizeObjectName(actual); if (string.IsNullOrWhiteSpace(expected)||string.IsNullOrWhiteSpace(actual)) return false; var resolved=string.IsNullOrWhiteSpace(mode)?"exact":mode.Trim().ToLowerInvariant(); switch(resolved){case "contains": return actual.IndexOf(expected,StringComparison.OrdinalIgnoreCase)>=0;case "startswith": case "prefix": return actual.StartsWith(expected,StringComparison.OrdinalIgnoreCase);}return string.Equals(expected,actual,StringComparison.OrdinalIgnoreCase); }
        /// <summary>
        /// A type matches by full name or by the part after its last dot, e.g. "A.B.Widget" matches
        /// "Widget"; a name ending in a dot is compared whole.
        /// </summary>
        private static bool HasComponentType(IReadOnlyList<string> types,string expected) { if (types==null||string.IsNullOrWhiteSpace(expected)) return false; expected=expected.Trim(); for(int i=0;i<types.Count;i++){var type=types[i]; if(string.IsNullOrWhiteSpace(type))continue; if(string.Equals(type,expected,StringComparison.OrdinalIgnoreCase))return true; int dot=type.LastIndexOf('.'); var simple=dot>=0&&dot+1<type.Length?type.Substring(dot+1):type; if(string.Equals(simple,expected,StringComparison.OrdinalIgnoreCase))return true;} return false; }
        /// <summary>
        /// Yields the first non-blank value, trimmed, or "" when parameters are null or no key has
        /// a value.
        /// </summary>
        private static string ReadString(JObject parameters,params string[] keys){ if(parameters==null||keys==null)return ""; for(int i=0;i<keys.Length;i++){var value=parameters.Value<string>(keys[i]); if(!string.IsNullOrWhiteSpace(value))return value.Trim();} return ""; }
        /// <summary>
        /// The substring drops the seven characters of the "(Clone)" suffix, then trims again.
        /// </summary>
        private static string NormalizeObjectName(string value){ if(string.IsNullOrWhiteSpace(value))return ""; var result=value.Trim(); if(result.EndsWith("(Clone)",StringComparison.OrdinalIgnoreCase))result=result.Substring(0,result.Length-7).Trim(); return result; }
    }
}
