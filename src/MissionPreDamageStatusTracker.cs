/*
 * Hooks HealthComponent.TakeDamageProcess on the server and compares the victim's Poisoned buff
 * count before and after the original method runs. When the count rises, it adds the owning
 * player's identity key to a set kept for that victim. The sets are cleared whenever a run starts
 * or is destroyed. GetPoisonAppliersBeforeCurrentDamage reads them and returns a copy.
 */
using System.Collections.Generic;
using BepInEx.Logging;
using RoR2;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Server side: for each victim, the players whose hits left it poisoned. A hit's applier is
    /// recorded after the hit, so while a hit is being processed the appliers are those before it.
    /// </summary>
    public static class MissionPreDamageStatusTracker
    {
        private const string PoisonBuffName = "Poisoned";
        private static readonly Dictionary<CharacterBody, HashSet<string>> Appliers = new Dictionary<CharacterBody, HashSet<string>>();
        private static ManualLogSource logger;
        private static bool initialized;

        public static void Initialize(ManualLogSource log)
        {
            // The guard keeps the damage hook and the run events from being subscribed twice.
            if (initialized)
            {
                return;
            }

            initialized = true;
            logger = log;
            On.RoR2.HealthComponent.TakeDamageProcess += OnTakeDamageProcess;
            MissionRunLifecycle.RunStarted += Clear;
            MissionRunLifecycle.RunDestroyed += Clear;
            UsuLog.Verbose(logger, "[MISSION V2] MissionPreDamageStatusTracker inicializado.");
        }

        private static void Clear(Run run)
        {
            Appliers.Clear();
        }

        private static void OnTakeDamageProcess(On.RoR2.HealthComponent.orig_TakeDamageProcess orig, HealthComponent self, DamageInfo damageInfo)
        {
            CharacterBody victim = self != null ? self.body : null;
            // Clients and health components without a body pass straight through with no tracking.
            if (!NetworkServer.active || victim == null)
            {
                orig(self, damageInfo);
                return;
            }

            BuffDef poison = BuffCatalog.GetBuffDef(BuffCatalog.FindBuffIndex(PoisonBuffName));
            int poisonBefore = victim.GetBuffCount(poison);
            orig(self, damageInfo);

            // A hit that adds poison records its attacker's owning player for later hits.
            if (poison == null || victim.GetBuffCount(poison) <= poisonBefore || damageInfo?.attacker == null)
            {
                return;
            }

            CharacterBody attacker = damageInfo.attacker.GetComponent<CharacterBody>();
            // Hits by minions are credited to the player who owns them.
            CharacterMaster player = PlayerOwnerResolver.ResolveOwningPlayerMaster(attacker?.master);
            if (player != null && MissionPlayerIdentity.TryCreate(player, out MissionPlayerIdentity identity))
            {
                if (!Appliers.TryGetValue(victim, out HashSet<string> known))
                {
                    Appliers[victim] = known = new HashSet<string>();
                }

                // Keys are held in a set, so repeated poisoning by the same player is recorded
                // once. A victim's entry stays until the next run start or destroy.
                known.Add(identity.Key);
            }
        }

        public static IReadOnlyList<string> GetPoisonAppliersBeforeCurrentDamage(CharacterBody victim)
        {
            // A copy is returned, so callers cannot change the tracked set. An unknown victim
            // gives an empty list.
            return victim != null && Appliers.TryGetValue(victim, out HashSet<string> known) ? new List<string>(known) : new List<string>();
        }
    }
}
