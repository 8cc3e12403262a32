/*
 * Tracks, per mission route, which players in a run made validated progress, so that a finished
 * route can credit more than just the player who completed it. MissionConnectedPlayerEnumerator
 * gathers player masters from two sources, PlayerCharacterMasterController instances and
 * NetworkUser lists read by reflection. MissionContributionLedger records identity evidence from
 * accepted per-player progress, boss assists and one cube-ownership case. EligibleRecipients then
 * matches the connected players against that evidence. Recording and queries do nothing unless the
 * server is active, and Initialize must run once so the ledger is cleared whenever a run starts or
 * is destroyed.
 */
using System;
using System.Collections.Generic;
using BepInEx.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RoR2;
using UnityEngine;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Objects built without JSON keep schema version 2 and an empty mission map; when
    /// Newtonsoft.Json reads JSON that lacks either key, these initializer defaults stay in place.
    /// </summary>
    public sealed class SessionMissionSnapshot
    {
        [JsonProperty("schemaVersion")]
        public int SchemaVersion { get; set; } = 2;

        [JsonProperty("missions")]
        public Dictionary<string, JObject> Missions { get; set; } = new Dictionary<string, JObject>();
    }

    /// <summary>
    /// Stage name is never null after construction, while Teleporter is null whenever the caller
    /// omits it.
    /// </summary>
    public sealed class MissionStageEventContext
    {
        public string StageName { get; }
        public int SceneHandle { get; }
        public int StageSequence { get; }
        public TeleporterInteraction Teleporter { get; }

        public MissionStageEventContext(
            string stageName,
            int sceneHandle,
            int stageSequence,
            TeleporterInteraction teleporter = null)
        {
            StageName = stageName ?? "";
            SceneHandle = sceneHandle;
            StageSequence = stageSequence;
            Teleporter = teleporter;
        }
    }

    internal static class MissionConnectedPlayerEnumerator
    {
        /// <summary>
        /// Covers instance and static members of any visibility, so one lookup can read the static
        /// user lists and the per-user master link alike.
        /// </summary>
        private const System.Reflection.BindingFlags All =
            System.Reflection.BindingFlags.Instance |
            System.Reflection.BindingFlags.NonPublic |
            System.Reflection.BindingFlags.Public |
            System.Reflection.BindingFlags.Static;

        /// <summary>
        /// Masters reachable through both sources are listed once, in the order first seen. Masters
        /// that MissionPlayerIdentity cannot map to a NetworkUser are dropped.
        /// </summary>
        internal static List<CharacterMaster> GetMasters()
        {
            var result = new List<CharacterMaster>();
            var seen = new HashSet<CharacterMaster>();
            foreach (PlayerCharacterMasterController pcm in PlayerCharacterMasterController.instances)
                Add(pcm?.master, seen, result);
            foreach (NetworkUser user in GetNetworkUsers())
                Add(GetLinkedMaster(user), seen, result);
            return result;
        }

        /// <summary>
        /// Scans the reflected user list and matches by reference on the resolved master. It
        /// returns null for a null master or when no user links to it.
        /// </summary>
        internal static NetworkUser FindNetworkUser(CharacterMaster master)
        {
            if (master == null) return null;
            foreach (NetworkUser user in GetNetworkUsers())
            {
                if (object.ReferenceEquals(GetLinkedMaster(user), master)) return user;
            }
            return null;
        }

        /// <summary>
        /// The linked member may hold the master itself or a GameObject that carries one, so both
        /// shapes are accepted. Anything else gives null.
        /// </summary>
        private static CharacterMaster GetLinkedMaster(NetworkUser user)
        {
            if (user == null) return null;
            // The fallback to "masterObject" runs only when "master" gives null, whether the
            // member is missing, holds null or the lookup threw.
            object value = GetMember(typeof(NetworkUser), user, "master")
                ?? GetMember(typeof(NetworkUser), user, "masterObject");
            if (value is CharacterMaster master) return master;
            if (value is GameObject go) return go.GetComponent<CharacterMaster>();
            return null;
        }

        /// <summary>
        /// Lazy iterator, so the static list is read again on each enumeration. If neither member
        /// resolves to an enumerable, it yields nothing, and it skips items that are not
        /// NetworkUser.
        /// </summary>
        private static IEnumerable<NetworkUser> GetNetworkUsers()
        {
            object users = GetMember(typeof(NetworkUser), null, "readOnlyInstancesList")
                ?? GetMember(typeof(NetworkUser), null, "instancesList");
            if (!(users is System.Collections.IEnumerable enumerable)) yield break;
            foreach (object user in enumerable)
            {
                if (user is NetworkUser nu) yield return nu;
            }
        }

        private static void Add(CharacterMaster master, HashSet<CharacterMaster> seen,
            List<CharacterMaster> result)
        {
            if (master != null && MissionPlayerIdentity.GetNetworkUser(master) != null
                && seen.Add(master))
                result.Add(master);
        }

        /// <summary>
        /// A field wins over a property of the same name. Any reflection exception gives null,
        /// which callers treat the same as a missing member.
        /// </summary>
        private static object GetMember(Type type, object instance, string name)
        {
            try
            {
                var f = type.GetField(name, All);
                if (f != null) return f.GetValue(instance);
                var p = type.GetProperty(name, All);
                return p != null ? p.GetValue(instance, null) : null;
            }
            catch (Exception) { return null; }
        }
    }

    internal static class MissionContributionLedger
    {
        private static ManualLogSource logger;
        private static bool initialized;
        /// <summary>
        /// Outer key is the route key from RouteKey, inner key is a player identity key. Both use
        /// ordinal comparison.
        /// </summary>
        private static readonly Dictionary<string,
            Dictionary<string, Contribution>> ByRoute =
            new Dictionary<string, Dictionary<string, Contribution>>(StringComparer.Ordinal);

        /// <summary>
        /// The display name is fixed when the identity is first seen on a route. Evidence holds
        /// distinct reason strings, so repeat reports add nothing.
        /// </summary>
        private sealed class Contribution
        {
            internal string DisplayName;
            internal readonly HashSet<string> Evidence =
                new HashSet<string>(StringComparer.Ordinal);
        }

        /// <summary>
        /// Idempotent: a second call, even with a different log, is ignored. Hooking Clear to both
        /// lifecycle events stops contributions from leaking between runs.
        /// </summary>
        internal static void Initialize(ManualLogSource log)
        {
            if (initialized) return;
            initialized = true;
            logger = log;
            MissionRunLifecycle.RunStarted += Clear;
            MissionRunLifecycle.RunDestroyed += Clear;
        }

        private static void Clear(Run run) { ByRoute.Clear(); }

        /// <summary>
        /// Uses the mission id, else the body name, else empty, joined with "::". For example, a
        /// null MissionId, BodyName "ScoutBody" and route "r1" give "ScoutBody::r1". An empty but
        /// non-null MissionId is used as is.
        /// </summary>
        private static string RouteKey(MissionObjectiveRuntimeBinding binding,
            string routeId) =>
            (binding?.MissionId ?? binding?.BodyName ?? "") + "::" + routeId;

        private static void AddIdentity(MissionObjectiveRuntimeBinding binding,
            string routeId, string identityKey, string displayName, string evidence)
        {
            if (string.IsNullOrWhiteSpace(identityKey)) return;
            string key = RouteKey(binding, routeId);
            if (!ByRoute.TryGetValue(key, out var entries))
            {
                entries = new Dictionary<string, Contribution>(StringComparer.Ordinal);
                ByRoute.Add(key, entries);
            }
            if (!entries.TryGetValue(identityKey, out var contribution))
            {
                contribution = new Contribution { DisplayName = displayName ?? identityKey };
                entries.Add(identityKey, contribution);
            }
            // Only new evidence is logged, so repeated progress on the same objective stays quiet.
            if (contribution.Evidence.Add(evidence) && UsuLog.VerboseEnabled)
                UsuLog.Verbose(logger,
                    "[MISSION CREDIT] Contribución validada | Body: " + binding.BodyName +
                    " | Route: " + routeId + " | Identity: " + identityKey +
                    " | User: " + contribution.DisplayName + " | Evidence: " + evidence);
        }

        /// <summary>
        /// Credits only progress that was accepted, scoped per player, tied to a known completing
        /// user, and that raised the value.
        /// </summary>
        internal static void Record(MissionObjectiveRuntimeBinding binding,
            MissionCompositionProgressResult result)
        {
            if (!NetworkServer.active || Run.instance == null || binding == null ||
                result == null || !result.Accepted ||
                result.ProgressScope != MissionProgressScope.PerPlayer ||
                result.CompletingNetworkUser == null ||
                result.CurrentValue <= result.PreviousValue) return;
            // For ScoutBody, partial progress earns no credit; only the step that completes the
            // objective is recorded. RecordBossAssist skips this body entirely.
            if (binding.BodyName == "ScoutBody" && !result.ObjectiveCompleted) return;
            if (!MissionPlayerIdentity.TryCreate(result.CompletingNetworkUser,
                out MissionPlayerIdentity identity)) return;
            AddIdentity(binding, result.RouteId, identity.Key,
                result.CompletingNetworkUser.userName,
                "objective:" + result.ObjectiveId);
        }

        /// <summary>
        /// Credits the owner's user, not CompletingNetworkUser, and only for the DarthVaderBody
        /// objective vader_cube_66, using the same progress gates as Record.
        /// </summary>
        internal static void RecordValidatedVaderCubeOwner(
            MissionObjectiveRuntimeBinding binding,
            MissionCompositionProgressResult result, CharacterMaster owner)
        {
            if (!NetworkServer.active || Run.instance == null || owner == null ||
                binding == null || binding.BodyName != "DarthVaderBody" || result == null ||
                !result.Accepted || result.CurrentValue <= result.PreviousValue ||
                result.ProgressScope != MissionProgressScope.PerPlayer ||
                result.ObjectiveId != "vader_cube_66") return;
            NetworkUser user = MissionPlayerIdentity.GetNetworkUser(owner);
            if (user == null || !MissionPlayerIdentity.TryCreate(user,
                out MissionPlayerIdentity identity) ||
                string.IsNullOrWhiteSpace(identity.Key)) return;
            AddIdentity(binding, result.RouteId, identity.Key, user.userName,
                "validated_primordial_cube_field:vader_cube_66");
        }

        /// <summary>
        /// Each assister key serves as both identity key and display name. It only matches later in
        /// EligibleRecipients if it equals a MissionPlayerIdentity key.
        /// </summary>
        internal static void RecordBossAssist(MissionObjectiveRuntimeBinding binding,
            MissionCompositionProgressResult result, IEnumerable<string> assisterKeys)
        {
            if (!NetworkServer.active || binding == null || result == null ||
                !result.Accepted || result.CurrentValue <= result.PreviousValue ||
                result.ProgressScope != MissionProgressScope.PerPlayer ||
                assisterKeys == null || binding.BodyName == "ScoutBody") return;
            foreach (string key in assisterKeys)
                AddIdentity(binding, result.RouteId, key, key,
                    "boss_damage_before_valid_kill:" + result.ObjectiveId);
        }

        internal static List<NetworkUser> EligibleRecipients(
            MissionObjectiveRuntimeBinding binding, string completedRouteId,
            NetworkUser completingUser)
        {
            var result = new List<NetworkUser>();
            if (!NetworkServer.active || Run.instance == null || binding == null)
                return result;
            // Entries stay null when nothing was recorded for the route; then only the completing
            // user can qualify.
            ByRoute.TryGetValue(RouteKey(binding, completedRouteId), out var entries);
            // Deduplicates by identity key, so two masters resolving to the same identity yield
            // one recipient.
            var included = new HashSet<string>(StringComparer.Ordinal);
            foreach (CharacterMaster master in MissionConnectedPlayerEnumerator.GetMasters())
            {
                NetworkUser user = master == null
                    ? null
                    : MissionPlayerIdentity.GetNetworkUser(master);
                // Skips users without a live game object.
                if (user?.gameObject == null) continue;
                if (!MissionPlayerIdentity.TryCreate(user,
                    out MissionPlayerIdentity identity) || string.IsNullOrWhiteSpace(identity.Key) ||
                    !included.Add(identity.Key))
                {
                    continue;
                }
                Contribution contribution = null;
                bool eligible = entries != null &&
                    entries.TryGetValue(identity.Key, out contribution);
                // The completer qualifies even without a ledger entry. Contribution then stays
                // null, which the audit reports as completer_verified.
                if (ReferenceEquals(user, completingUser)) eligible = true;
                if (UsuLog.VerboseEnabled)
                    UsuLog.Verbose(logger,
                        "[MISSION CREDIT AUDIT] Individual | Body: " + binding.BodyName +
                        " | Route: " + completedRouteId + " | User: " + user.userName +
                        " | Identity: " + identity.Key +
                        " | Eligible: " + eligible.ToString() +
                        " | Reason: " + (eligible
                            ? (contribution == null
                                ? "completer_verified"
                                : string.Join(",", contribution.Evidence))
                            : "no_validated_contribution_in_route"));
                if (eligible) result.Add(user);
            }
            // Adds a completer the enumerator missed, provided it has a game object and a usable
            // identity key. The included set prevents adding it twice.
            if (completingUser?.gameObject != null &&
                MissionPlayerIdentity.TryCreate(completingUser,
                    out MissionPlayerIdentity completingIdentity) &&
                !string.IsNullOrWhiteSpace(completingIdentity.Key) &&
                included.Add(completingIdentity.Key))
            {
                result.Add(completingUser);
                logger?.LogWarning(
                    "[MISSION CREDIT AUDIT] Recuperado completador fuera del enumerador de jugadores" +
                    " | Body: " + binding.BodyName + " | User: " + completingUser.userName +
                    " | Identity: " + completingIdentity.Key);
            }
            return result;
        }
    }
}
