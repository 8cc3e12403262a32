using System.Collections.Generic;
using BepInEx.Logging;
using RoR2;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Server side: for each victim, the players whose hits left it poisoned. While a hit is
    /// being processed, the appliers recorded before that hit are the ones it reports.
    /// </summary>
    public static class MissionPreDamageStatusTracker
    {
        private const string PoisonBuffName = "Poisoned";
        private static readonly Dictionary<CharacterBody, HashSet<string>> Appliers = new Dictionary<CharacterBody, HashSet<string>>();
        private static readonly Dictionary<CharacterBody, List<string>> BeforeCurrentDamage = new Dictionary<CharacterBody, List<string>>();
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
            On.RoR2.HealthComponent.TakeDamageProcess += OnTakeDamageProcess;
            MissionRunLifecycle.RunStarted += Clear;
            MissionRunLifecycle.RunDestroyed += Clear;
            UsuLog.Verbose(logger, "[MISSION V2] MissionPreDamageStatusTracker inicializado.");
        }

        private static void Clear(Run run)
        {
            Appliers.Clear();
            BeforeCurrentDamage.Clear();
        }

        private static void OnTakeDamageProcess(On.RoR2.HealthComponent.orig_TakeDamageProcess orig, HealthComponent self, DamageInfo damageInfo)
        {
            CharacterBody victim = self != null ? self.body : null;
            if (!NetworkServer.active || victim == null)
            {
                orig(self, damageInfo);
                return;
            }

            Appliers.TryGetValue(victim, out HashSet<string> known);
            BeforeCurrentDamage[victim] = known != null ? new List<string>(known) : new List<string>();
            BuffDef poison = BuffCatalog.GetBuffDef(BuffCatalog.FindBuffIndex(PoisonBuffName));
            int poisonBefore = victim.GetBuffCount(poison);
            try
            {
                orig(self, damageInfo);
            }
            finally
            {
                BeforeCurrentDamage.Remove(victim);
            }

            // A hit that adds poison records its attacker's owning player for later hits.
            if (poison == null || victim.GetBuffCount(poison) <= poisonBefore || damageInfo?.attacker == null)
            {
                return;
            }

            CharacterBody attacker = damageInfo.attacker.GetComponent<CharacterBody>();
            CharacterMaster player = PlayerOwnerResolver.ResolveOwningPlayerMaster(attacker?.master);
            if (player != null && MissionPlayerIdentity.TryCreate(player, out MissionPlayerIdentity identity))
            {
                if (known == null)
                {
                    Appliers[victim] = known = new HashSet<string>();
                }

                known.Add(identity.Key);
            }
        }

        public static IReadOnlyList<string> GetPoisonAppliersBeforeCurrentDamage(CharacterBody victim)
        {
            if (victim != null && BeforeCurrentDamage.TryGetValue(victim, out List<string> before))
            {
                return before;
            }

            return victim != null && Appliers.TryGetValue(victim, out HashSet<string> known) ? new List<string>(known) : new List<string>();
        }
    }
}
