// Stand-in for the game's damage, healing and death flow: HealthComponent, DamageInfo, DamageReport, ProcChainMask and GlobalEventManager.
using System;
using UnityEngine;

namespace RoR2
{
    public partial struct ProcChainMask
    {
    }

    public partial class DamageInfo
    {
        public float damage;
        public bool rejected;
        public GameObject attacker;
        public GameObject inflictor;
    }

    public partial class DamageReport
    {
        public DamageReport(DamageInfo damageInfo, HealthComponent victim)
        {
            victimBody = victim != null ? victim.body : null;
            victimMaster = victimBody != null ? victimBody.master : null;
            GameObject attacker = damageInfo?.attacker;
            attackerBody = attacker != null ? attacker.GetComponent<CharacterBody>() : null;
            attackerMaster = attackerBody != null ? attackerBody.master : null;
        }

        public CharacterBody attackerBody { get; }
        public CharacterMaster attackerMaster { get; }
        public CharacterBody victimBody { get; }
        public CharacterMaster victimMaster { get; }
    }

    public partial class HealthComponent : MonoBehaviour
    {
        public float fullHealth { get; set; } = 100f;
        public float health { get; set; } = 100f;
        public bool alive => health > 0f;
        public CharacterBody body => GetComponent<CharacterBody>();

        /// <summary>The host's damage entry: runs the TakeDamageProcess hook chain around the real damage step.</summary>
        public void TakeDamage(DamageInfo damageInfo)
        {
            if (damageInfo == null || !alive)
            {
                return;
            }

            On.RoR2.HealthComponent.Invoke_TakeDamageProcess(this, damageInfo, (self, info) => self.TakeDamageProcessBody(info));
        }

        private void TakeDamageProcessBody(DamageInfo damageInfo)
        {
            if (damageInfo.rejected || damageInfo.damage <= 0f)
            {
                return;
            }

            float before = health;
            // Damage comes straight off health here, unlike the game's HealthComponent, which
            // applies armor first and spends barrier and shield before health.
            health = Math.Max(0f, health - damageInfo.damage);
            if (before > 0f && health <= 0f)
            {
                GlobalEventManager.RaiseDeath(new DamageReport(damageInfo, this));
            }
        }

        /// <summary>Runs the Heal hook chain; health rises up to full health and the applied amount is returned.</summary>
        public float Heal(float amount, ProcChainMask procChainMask, bool nonRegen = true)
        {
            return On.RoR2.HealthComponent.Invoke_Heal(this, amount, procChainMask, nonRegen, (self, a, mask, nr) => self.HealBody(a));
        }

        private float HealBody(float amount)
        {
            if (!alive || amount <= 0f)
            {
                return 0f;
            }

            float before = health;
            health = Math.Min(fullHealth, health + amount);
            return health - before;
        }
    }

    public static partial class GlobalEventManager
    {
        public static event Action<DamageReport> onDeathProcServer;

        internal static void RaiseDeath(DamageReport report) => onDeathProcServer?.Invoke(report);
    }
}
