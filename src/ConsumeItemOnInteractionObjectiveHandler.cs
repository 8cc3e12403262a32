/*
 * Turns item-consumed-on-interaction events into mission progress for objectives of type
 * "ConsumeItemOnInteraction". Initialize subscribes once to GameplayEventHub. Each event is kept
 * only if it happens on the server, during a run, by a player-owned master and body, with a
 * positive amount. It is then matched against each objective's JSON parameters, first by target
 * (object name, body name, component type) and then by item. Each matching objective gets the
 * consumed amount as progress, and the result goes to GenericMissionDispatcher with a message
 * naming the item.
 */
using System;
using System.Collections.Generic;
using BepInEx.Logging;
using Newtonsoft.Json.Linq;
using RoR2;
using UnityEngine;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    public static class ConsumeItemOnInteractionObjectiveHandler
    {
        /// <summary>
        /// One key serves three purposes: it checks whether this objective kind is active, fetches
        /// its bindings, and is stamped into each event context.
        /// </summary>
        private const string ObjectiveType = "ConsumeItemOnInteraction";
        private static ManualLogSource logger;
        private static bool initialized;

        public static void Initialize(ManualLogSource log)
        {
            // The guard makes repeat calls harmless; without it the handler would be subscribed
            // again and every event would add progress once per subscription.
            if (initialized) return;
            initialized = true;
            logger = log;
            GameplayEventHub.ItemConsumedOnInteraction += OnItemConsumed;
            UsuLog.Verbose(logger, "[MISSION V2] ConsumeItemOnInteraction handler inicializado.");
        }

        private static void OnItemConsumed(GameplayConsumedItemInteractionEvent evt)
        {
            GameplayInteractionEvent interaction = evt?.Interaction;
            // Only the server counts progress. Events with no player master or body, or with a
            // zero or negative amount, are dropped before any catalog lookup.
            if (!NetworkServer.active || Run.instance == null || interaction == null || interaction.PlayerMaster == null || interaction.PlayerBody == null || evt.AmountConsumed <= 0) return;
            if (!MissionRuntimeActivityPlan.IsTypeActive(ObjectiveType) || !MissionRuntimeCatalog.HasObjectiveType(ObjectiveType)) return;
            var localUser = MissionPlayerIdentity.GetNetworkUser(interaction.PlayerMaster);
            // Progress is counted only for masters that resolve to a network user.
            if (localUser == null) return;

            ItemDef item = ItemCatalog.GetItemDef(evt.ItemIndex);
            // A missing item def yields empty name and token, so the matching below never sees
            // null.
            string itemName = item?.name ?? "";
            string itemToken = item?.nameToken ?? "";
            IReadOnlyList<MissionObjectiveRuntimeBinding> bindings = MissionRuntimeCatalog.GetObjectives(ObjectiveType);
            for (int i = 0; i < bindings.Count; i++)
            {
                MissionObjectiveRuntimeBinding route = bindings[i];
                MissionObjective objective = route?.Objective;
                // Target is checked before item. An objective that configures no target keys never
                // matches (see MatchesTarget).
                if (objective == null || !MatchesTarget(objective.Parameters, interaction) || !MatchesItem(objective.Parameters, itemName, itemToken)) continue;
                MissionEventContext ctx = new MissionEventContext { PlayerMaster = interaction.PlayerMaster, PlayerBody = interaction.PlayerBody, ActionBody = interaction.PlayerBody, TargetBody = interaction.TargetBody, EventType = ObjectiveType };
                // The whole consumed amount is added in one call, so consuming 3 items in one
                // interaction counts as 3.
                MissionCompositionProgressResult progressResult = MissionCompositionProgressEvaluator.AddProgress(route.MissionId, route.Mission, route.RouteIndex, route.ObjectiveIndex, ctx, evt.AmountConsumed);
                // The message falls back to the numeric item index when the item has no name.
                GenericMissionDispatcher.HandleProgressResult(route, progressResult, $"Objeto consumido al interactuar: {(string.IsNullOrWhiteSpace(itemName) ? evt.ItemIndex.ToString() : itemName)}");
            }
        }

        /// <summary>
        /// A blank or absent item key lets any item match. Otherwise the value is split on commas,
        /// semicolons or pipes, each option is trimmed, and it is compared case-insensitively to
        /// both the internal name and the name token. For example, "A; B" matches an item named "a"
        /// or one whose token is "B".
        /// </summary>
        private static bool MatchesItem(JObject parameters, string itemName, string itemToken)
        {
            string required = ReadString(parameters, "item", "itemName", "itemToken");
            if (string.IsNullOrWhiteSpace(required)) return true;
            var options = required.Split(new[] { ',', ';', '|' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < options.Length; i++)
            {
                string option = options[i].Trim();
                if (string.Equals(option, itemName, StringComparison.OrdinalIgnoreCase) || string.Equals(option, itemToken, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }

        /// <summary>
        /// Every configured criterion must hold. If none of the three is configured the objective
        /// is rejected, so each objective of this type must name some target. Body name is an
        /// exact, case-insensitive match after trimming; object name honours the optional
        /// "nameMatch" mode.
        /// </summary>
        private static bool MatchesTarget(JObject parameters, GameplayInteractionEvent interaction)
        {
            string objectName = ReadString(parameters, "objectName", "targetObject", "interactable");
            string bodyName = ReadString(parameters, "body", "targetBody", "bodyName");
            string componentType = ReadString(parameters, "componentType", "component");
            if (string.IsNullOrWhiteSpace(objectName) && string.IsNullOrWhiteSpace(bodyName) && string.IsNullOrWhiteSpace(componentType)) return false;
            if (!string.IsNullOrWhiteSpace(objectName) && !MatchesName(objectName, interaction.TargetObjectName, parameters?.Value<string>("nameMatch"))) return false;
            if (!string.IsNullOrWhiteSpace(bodyName) && !string.Equals(bodyName.Trim(), interaction.TargetBodyName ?? "", StringComparison.OrdinalIgnoreCase)) return false;
            if (!string.IsNullOrWhiteSpace(componentType) && !HasComponentType(interaction.ComponentTypeNames, componentType)) return false;
            return true;
        }

        /// <summary>
        /// Both sides lose a trailing "(Clone)" first, so "Shrine(Clone)" matches an expected
        /// "Shrine". "contains" matches a substring, "startswith" or "prefix" matches a prefix, and
        /// anything else (blank or unknown) is exact, all case-insensitive. A blank side on either
        /// end fails.
        /// </summary>
        private static bool MatchesName(string expected, string actual, string mode)
        {
            expected = NormalizeObjectName(expected);
            actual = NormalizeObjectName(actual);
            if (string.IsNullOrWhiteSpace(expected) || string.IsNullOrWhiteSpace(actual)) return false;
            string normalizedMode = string.IsNullOrWhiteSpace(mode) ? "exact" : mode.Trim().ToLowerInvariant();
            if (normalizedMode == "contains") return actual.IndexOf(expected, StringComparison.OrdinalIgnoreCase) >= 0;
            if (normalizedMode == "startswith" || normalizedMode == "prefix") return actual.StartsWith(expected, StringComparison.OrdinalIgnoreCase);
            return string.Equals(expected, actual, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Accepts either full or short type names. For example, "A.B.Baz" matches an expected
        /// "baz" through the text after the last dot. With a trailing dot, the full name is used
        /// because the suffix would be empty.
        /// </summary>
        private static bool HasComponentType(IReadOnlyList<string> types, string expected)
        {
            if (types == null || string.IsNullOrWhiteSpace(expected)) return false;
            expected = expected.Trim();
            for (int i = 0; i < types.Count; i++)
            {
                string actual = types[i];
                if (string.IsNullOrWhiteSpace(actual)) continue;
                if (string.Equals(actual, expected, StringComparison.OrdinalIgnoreCase)) return true;
                int dot = actual.LastIndexOf('.');
                string shortName = dot >= 0 && dot + 1 < actual.Length ? actual.Substring(dot + 1) : actual;
                if (string.Equals(shortName, expected, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }

        /// <summary>
        /// Null becomes "". Only one trailing "(Clone)" is removed.
        /// </summary>
        private static string NormalizeObjectName(string value)
        {
            string normalized = (value ?? "").Trim();
            if (normalized.EndsWith("(Clone)", StringComparison.OrdinalIgnoreCase)) normalized = normalized.Substring(0, normalized.Length - "(Clone)".Length).Trim();
            return normalized;
        }

        /// <summary>
        /// Keys are aliases tried in order, and the first non-blank value wins, trimmed. Null
        /// parameters, or no usable key, give "".
        /// </summary>
        private static string ReadString(JObject parameters, params string[] keys)
        {
            if (parameters == null || keys == null) return "";
            for (int i = 0; i < keys.Length; i++)
            {
                string value = parameters.Value<string>(keys[i]);
                if (!string.IsNullOrWhiteSpace(value)) return value.Trim();
            }
            return "";
        }
    }
}
