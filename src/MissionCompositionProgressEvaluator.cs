/*
 * AddProgress and SetProgress both go through Apply, which finds the route and objective by index
 * and builds a result naming the scope, player and required amount. It then runs a fixed series of
 * refusals before touching storage: run active, player present, mission not yet completed, stored
 * state available, objective not yet completed, route conditions, objective conditions, and
 * finally prerequisites. The first refusal fills Reason and returns. Progress values and
 * completion flags live in MissionProgressRegistry, keyed by scope, network user, mission id and
 * the storage id built by MissionProgressKeyBuilder. The condition checks read the performer's
 * body name and skills from the event context, and the allowed options from JSON parameters.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// The one gate every handler's progress goes through: checks the run, the performer, the
    /// route's and objective's conditions and the objective's prerequisites, stores the value
    /// clamped to the objective's amount, and completes the mission when every objective of the
    /// route is complete.
    /// </summary>
    public static class MissionCompositionProgressEvaluator
    {
        /// <summary>
        /// Adds the amount to the stored value. A negative amount can lower it, but the stored
        /// value never goes below zero. Example: stored 3 of a required 5, adding 4 gives 7, which
        /// is clamped to 5 and completes the objective.
        /// </summary>
        public static MissionCompositionProgressResult AddProgress(string missionId, MissionDefinition mission, int routeIndex, int objectiveIndex, MissionEventContext context, double amount)
        {
            return Apply(missionId, mission, routeIndex, objectiveIndex, context, amount, false);
        }

        /// <summary>
        /// Replaces the stored value, clamped to the range 0 to required. Setting it to zero cannot
        /// undo a completion, because a completed objective is refused before the value is written.
        /// </summary>
        public static MissionCompositionProgressResult SetProgress(string missionId, MissionDefinition mission, int routeIndex, int objectiveIndex, MissionEventContext context, double value)
        {
            return Apply(missionId, mission, routeIndex, objectiveIndex, context, value, true);
        }

        /// <summary>
        /// The set flag chooses between replacing and adding. Everything else is shared, so both
        /// entry points obey the same refusals and the same clamping.
        /// </summary>
        private static MissionCompositionProgressResult Apply(string missionId, MissionDefinition mission, int routeIndex, int objectiveIndex, MissionEventContext context, double value, bool set)
        {
            // A mission, route or objective that does not exist gives no result at all.
            if (string.IsNullOrWhiteSpace(missionId) || mission?.Routes == null || routeIndex < 0 || routeIndex >= mission.Routes.Count)
                return null;

            MissionRoute route = mission.Routes[routeIndex];
            // The index points into the list that GetEffectiveObjectives returns. IsRouteComplete
            // walks the same list, so both must agree on positions.
            IReadOnlyList<MissionObjective> objectives = route?.GetEffectiveObjectives();
            if (objectives == null || objectiveIndex < 0 || objectiveIndex >= objectives.Count || objectives[objectiveIndex] == null)
                return null;

            MissionObjective objective = objectives[objectiveIndex];
            MissionProgressScope scope = MissionProgressKeyBuilder.GetProgressScope(mission);
            // The registry keys progress on this storage id. IsRouteComplete rebuilds it from the
            // same route, route index, objective and position, so a change to how it is derived
            // affects both places.
            string storageId = MissionProgressKeyBuilder.GetStorageObjectiveId(route, routeIndex, objective, objectiveIndex);
            // PlayerMaster is used before the body's master. If both are missing, the user lookup
            // yields null and the event is refused as not_a_player.
            CharacterMaster master = context?.PlayerMaster ?? context?.PlayerBody?.master;
            NetworkUser user = MissionPlayerIdentity.GetNetworkUser(master);
            // The result is filled before any check, so even a refused event reports which route
            // and objective it aimed at and the amount they require.
            MissionCompositionProgressResult result = new MissionCompositionProgressResult
            {
                ProgressScope = scope,
                CompletingNetworkUser = user,
                RouteIndex = routeIndex,
                RouteId = route.Id ?? "",
                ObjectiveId = objective.Id ?? "",
                RequiredValue = RequiredAmount(objective)
            };

            // Refusals raised before the state is read report PreviousValue and CurrentValue as 0,
            // not as the stored value.
            if (!MissionProgressRegistry.IsRunActive)
                return Reject(result, "no_run");
            if (user == null)
                return Reject(result, "not_a_player");
            if (MissionProgressRegistry.IsMissionCompleted(scope, user, missionId))
                return Reject(result, "mission_completed");

            // The objective's reset scope text is parsed and passed to the registry along with the
            // storage id. A null state means the registry could not place this user and is
            // reported as no_identity.
            MissionObjectiveProgressState state = MissionProgressRegistry.GetState(scope, user, missionId, storageId, MissionProgressKeyBuilder.ParseResetScope(objective.ResetScope), true);
            if (state == null)
                return Reject(result, "no_identity");

            // Both values start at the stored value, so any refusal after this point reports the
            // real, unchanged progress.
            result.PreviousValue = state.Value;
            result.CurrentValue = state.Value;
            if (state.Completed)
                return Reject(result, "objective_completed");

            // Route conditions are checked before the objective's, and ?? keeps only the first
            // refusal. An event that fails both reports the route's reason.
            string refusal = CheckConditions(route.Conditions, context) ?? CheckConditions(objective.Conditions, context);
            if (refusal != null)
                return Reject(result, refusal);
            // Prerequisites are checked after conditions, so an event that fails both reports the
            // condition's reason.
            if (!MissionObjectivePrerequisiteEvaluator.AreSatisfied(missionId, route, routeIndex, objective, scope, user))
                return Reject(result, "prerequisite_pending");

            double next = set ? value : state.Value + value;
            // Example: required 10 and stored 8. AddProgress with 5 gives 13, which is clamped to
            // 10. SetProgress with -3 gives 0.
            next = Math.Max(0.0, Math.Min(result.RequiredValue, next));
            state.SetValue(next);
            result.Accepted = true;
            result.CurrentValue = next;
            // Because of the clamp, next can equal RequiredValue but never exceed it.
            if (next >= result.RequiredValue)
            {
                state.SetCompleted(true);
                result.ObjectiveCompleted = true;
                // The mission completes only when every non-null objective of this same route is
                // stored as completed; other routes do not count. MissionCompleted takes whatever
                // MarkMissionCompleted returns.
                if (IsRouteComplete(missionId, route, routeIndex, scope, user))
                    result.MissionCompleted = MissionProgressRegistry.MarkMissionCompleted(scope, user, missionId);
            }

            return result;
        }

        /// <summary>
        /// Every other field is left as it stood, so callers see the values at the point of
        /// refusal.
        /// </summary>
        private static MissionCompositionProgressResult Reject(MissionCompositionProgressResult result, string reason)
        {
            result.Accepted = false;
            result.Reason = reason;
            return result;
        }

        /// <summary>An amount of zero or less counts as one.</summary>
        private static double RequiredAmount(MissionObjective objective)
        {
            // Amount is already a double, so fractional amounts such as 2.5 stay as they are. A
            // NaN amount fails the comparison and becomes 1.
            double amount = Convert.ToDouble(objective.Amount);
            return amount > 0.0 ? amount : 1.0;
        }

        private static bool IsRouteComplete(string missionId, MissionRoute route, int routeIndex, MissionProgressScope scope, NetworkUser user)
        {
            IReadOnlyList<MissionObjective> objectives = route.GetEffectiveObjectives();
            for (int i = 0; i < objectives.Count; i++)
            {
                // Null objectives are skipped, so a route whose objectives are all null counts as
                // complete.
                if (objectives[i] == null)
                    continue;
                string storageId = MissionProgressKeyBuilder.GetStorageObjectiveId(route, routeIndex, objectives[i], i);
                if (!MissionProgressRegistry.IsObjectiveCompleted(scope, user, missionId, storageId))
                    return false;
            }

            return true;
        }

        /// <summary>Returns the refusal reason of the first condition the event fails, or null.</summary>
        private static string CheckConditions(List<MissionCondition> conditions, MissionEventContext context)
        {
            // A null list means there are no conditions, so nothing is refused.
            if (conditions == null)
                return null;

            foreach (MissionCondition condition in conditions)
            {
                // Type names are matched case-insensitively after trimming. An empty or
                // unrecognised type is ignored and passes.
                string type = condition?.Type?.Trim() ?? "";
                if (string.Equals(type, "ExcludedSurvivor", StringComparison.OrdinalIgnoreCase))
                {
                    // The performer is PlayerBody, not ActionBody, so an action by a minion is
                    // judged by its owner's survivor.
                    string performer = GetBodyName(context?.PlayerBody);
                    // The bodies parameter may be a single string or an array of strings, and
                    // blank or non-string entries are dropped. With no player body the performer
                    // is empty, and no listed name can match it.
                    foreach (string body in ReadStrings(condition.Parameters, "bodies"))
                    {
                        if (string.Equals(body, performer, StringComparison.OrdinalIgnoreCase))
                            return "excluded_survivor";
                    }
                }
                else if (string.Equals(type, "AllowedPerformerSkill", StringComparison.OrdinalIgnoreCase))
                {
                    if (!MatchesAllowedPerformerSkill(condition.Parameters, context))
                        return "performer_skill_not_allowed";
                }
                else if (string.Equals(type, "NoDeath", StringComparison.OrdinalIgnoreCase))
                {
                    if (!MissionStageDeathTracker.HasNotDied(context))
                        return "died_this_stage";
                }
            }

            return null;
        }

        /// <summary>
        /// The performer must be one of the options' bodies. With an activated skill, that skill
        /// must be the option's (slot and token or name); without one, the performer must have the
        /// option's skill in that slot.
        /// </summary>
        private static bool MatchesAllowedPerformerSkill(JObject parameters, MissionEventContext context)
        {
            CharacterBody body = context?.PlayerBody;
            string performer = GetBodyName(body);
            // Missing options or an unknown performer makes the condition fail rather than pass.
            if (!(parameters?["options"] is JArray options) || string.IsNullOrWhiteSpace(performer))
                return false;

            foreach (JToken token in options)
            {
                // Options for other bodies are skipped. An option with no body never matches.
                if (!(token is JObject option) || !string.Equals(option.Value<string>("body")?.Trim(), performer, StringComparison.OrdinalIgnoreCase))
                    continue;

                string slot = option.Value<string>("slot")?.Trim() ?? "";
                GenericSkill skill = context.ActivatedSkill;
                // With an activated skill, the option's slot must be blank or match the slot that
                // skill sits in. A mismatch moves on to the next option without checking the
                // equipped skill.
                if (skill != null)
                {
                    if (string.IsNullOrWhiteSpace(slot) || string.Equals(GetSlotName(body, skill), slot, StringComparison.OrdinalIgnoreCase))
                    {
                        if (MatchesSkill(option, skill))
                            return true;
                    }

                    continue;
                }

                // Without an activated skill, a blank or unrecognised slot yields no equipped
                // skill, so that option cannot match.
                GenericSkill equipped = GetSkillInSlot(body, slot);
                if (equipped != null && MatchesSkill(option, equipped))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// skillToken takes precedence over skillName. An option that names neither matches any
        /// skill that reached this check. A name matches either the definition's skillName or the
        /// GenericSkill's own skillName.
        /// </summary>
        private static bool MatchesSkill(JObject option, GenericSkill skill)
        {
            string token = option.Value<string>("skillToken")?.Trim();
            string name = option.Value<string>("skillName")?.Trim();
            if (!string.IsNullOrWhiteSpace(token))
                return string.Equals(token, skill.skillDef?.skillNameToken, StringComparison.OrdinalIgnoreCase);
            if (!string.IsNullOrWhiteSpace(name))
                return string.Equals(name, skill.skillDef?.skillName, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(name, skill.skillName, StringComparison.OrdinalIgnoreCase);
            return true;
        }

        /// <summary>
        /// The skill is compared by reference against the four locator slots. A skill outside them
        /// yields an empty name, which only a blank option slot accepts.
        /// </summary>
        internal static string GetSlotName(CharacterBody body, GenericSkill skill)
        {
            SkillLocator locator = body != null ? body.skillLocator : null;
            if (locator == null || skill == null)
                return "";
            if (ReferenceEquals(locator.primary, skill)) return "Primary";
            if (ReferenceEquals(locator.secondary, skill)) return "Secondary";
            if (ReferenceEquals(locator.utility, skill)) return "Utility";
            if (ReferenceEquals(locator.special, skill)) return "Special";
            return "";
        }

        private static GenericSkill GetSkillInSlot(CharacterBody body, string slot)
        {
            SkillLocator locator = body != null ? body.skillLocator : null;
            if (locator == null)
                return null;
            // The slot text is lowercased with the invariant culture, so "PRIMARY" and "Primary"
            // select the same skill.
            switch ((slot ?? "").ToLowerInvariant())
            {
                case "primary": return locator.primary;
                case "secondary": return locator.secondary;
                case "utility": return locator.utility;
                case "special": return locator.special;
                default: return null;
            }
        }

        private static string GetBodyName(CharacterBody body)
        {
            if (body == null)
                return "";
            // The catalog name is preferred. The fallback strips the "(Clone)" suffix that Unity
            // adds to instantiated objects, so "SomeBody(Clone)" becomes "SomeBody".
            string name = BodyCatalog.GetBodyName(body.bodyIndex);
            if (string.IsNullOrWhiteSpace(name))
            {
                name = body.gameObject.name ?? "";
                if (name.EndsWith("(Clone)", StringComparison.Ordinal))
                    name = name.Substring(0, name.Length - "(Clone)".Length);
            }

            return name.Trim();
        }

        private static IEnumerable<string> ReadStrings(JObject parameters, string key)
        {
            JToken token = parameters?[key];
            if (token is JArray array)
            {
                foreach (JToken item in array)
                {
                    // Each value is trimmed before it is yielded, so " X " compares equal to "X".
                    if (item != null && item.Type == JTokenType.String && !string.IsNullOrWhiteSpace(item.Value<string>()))
                        yield return item.Value<string>().Trim();
                }
            }
            else if (token != null && token.Type == JTokenType.String && !string.IsNullOrWhiteSpace(token.Value<string>()))
            {
                yield return token.Value<string>().Trim();
            }
        }
    }
}
