// Stand-in for the generated hook assembly (On.RoR2.*) for the runtime's hooked methods: each event's chain runs with the last added hook outermost and the method's real body innermost.
using System;

namespace On.RoR2
{
    public static partial class CharacterMaster
    {
        public delegate void orig_OnInventoryChanged(global::RoR2.CharacterMaster self);
        public delegate void hook_OnInventoryChanged(orig_OnInventoryChanged orig, global::RoR2.CharacterMaster self);
        public static event hook_OnInventoryChanged OnInventoryChanged;

        internal static void Invoke_OnInventoryChanged(global::RoR2.CharacterMaster self, orig_OnInventoryChanged body)
        {
            orig_OnInventoryChanged chain = body;
            foreach (hook_OnInventoryChanged hook in OnInventoryChanged?.GetInvocationList() ?? Array.Empty<Delegate>())
            {
                orig_OnInventoryChanged inner = chain;
                chain = s => hook(inner, s);
            }

            chain(self);
        }
    }

    public static partial class CharacterBody
    {
        public delegate void orig_OnSkillActivated(global::RoR2.CharacterBody self, global::RoR2.GenericSkill skill);
        public delegate void hook_OnSkillActivated(orig_OnSkillActivated orig, global::RoR2.CharacterBody self, global::RoR2.GenericSkill skill);
        public static event hook_OnSkillActivated OnSkillActivated;

        internal static void Invoke_OnSkillActivated(global::RoR2.CharacterBody self, global::RoR2.GenericSkill skill, orig_OnSkillActivated body)
        {
            orig_OnSkillActivated chain = body;
            foreach (hook_OnSkillActivated hook in OnSkillActivated?.GetInvocationList() ?? Array.Empty<Delegate>())
            {
                orig_OnSkillActivated inner = chain;
                chain = (s, k) => hook(inner, s, k);
            }

            chain(self, skill);
        }
    }

    public static partial class HealthComponent
    {
        public delegate void orig_TakeDamageProcess(global::RoR2.HealthComponent self, global::RoR2.DamageInfo damageInfo);
        public delegate void hook_TakeDamageProcess(orig_TakeDamageProcess orig, global::RoR2.HealthComponent self, global::RoR2.DamageInfo damageInfo);
        public static event hook_TakeDamageProcess TakeDamageProcess;

        public delegate float orig_Heal(global::RoR2.HealthComponent self, float amount, global::RoR2.ProcChainMask procChainMask, bool nonRegen);
        public delegate float hook_Heal(orig_Heal orig, global::RoR2.HealthComponent self, float amount, global::RoR2.ProcChainMask procChainMask, bool nonRegen);
        public static event hook_Heal Heal;

        internal static void Invoke_TakeDamageProcess(global::RoR2.HealthComponent self, global::RoR2.DamageInfo damageInfo, orig_TakeDamageProcess body)
        {
            orig_TakeDamageProcess chain = body;
            foreach (hook_TakeDamageProcess hook in TakeDamageProcess?.GetInvocationList() ?? Array.Empty<Delegate>())
            {
                orig_TakeDamageProcess inner = chain;
                chain = (s, d) => hook(inner, s, d);
            }

            chain(self, damageInfo);
        }

        internal static float Invoke_Heal(global::RoR2.HealthComponent self, float amount, global::RoR2.ProcChainMask procChainMask, bool nonRegen, orig_Heal body)
        {
            orig_Heal chain = body;
            foreach (hook_Heal hook in Heal?.GetInvocationList() ?? Array.Empty<Delegate>())
            {
                orig_Heal inner = chain;
                chain = (s, a, m, n) => hook(inner, s, a, m, n);
            }

            return chain(self, amount, procChainMask, nonRegen);
        }
    }

    public static partial class ScrapperController
    {
        public delegate void orig_BeginScrapping_UniquePickup(global::RoR2.ScrapperController self, global::RoR2.UniquePickup pickupToTake);
        public delegate void hook_BeginScrapping_UniquePickup(orig_BeginScrapping_UniquePickup orig, global::RoR2.ScrapperController self, global::RoR2.UniquePickup pickupToTake);
        public static event hook_BeginScrapping_UniquePickup BeginScrapping_UniquePickup;

        internal static void Invoke_BeginScrapping_UniquePickup(global::RoR2.ScrapperController self, global::RoR2.UniquePickup pickupToTake, orig_BeginScrapping_UniquePickup body)
        {
            orig_BeginScrapping_UniquePickup chain = body;
            foreach (hook_BeginScrapping_UniquePickup hook in BeginScrapping_UniquePickup?.GetInvocationList() ?? Array.Empty<Delegate>())
            {
                orig_BeginScrapping_UniquePickup inner = chain;
                chain = (s, p) => hook(inner, s, p);
            }

            chain(self, pickupToTake);
        }
    }

    public static partial class Interactor
    {
        public delegate void orig_PerformInteraction(global::RoR2.Interactor self, global::UnityEngine.GameObject interactableObject);
        public delegate void hook_PerformInteraction(orig_PerformInteraction orig, global::RoR2.Interactor self, global::UnityEngine.GameObject interactableObject);
        public static event hook_PerformInteraction PerformInteraction;

        internal static void Invoke_PerformInteraction(global::RoR2.Interactor self, global::UnityEngine.GameObject interactableObject, orig_PerformInteraction body)
        {
            orig_PerformInteraction chain = body;
            foreach (hook_PerformInteraction hook in PerformInteraction?.GetInvocationList() ?? Array.Empty<Delegate>())
            {
                orig_PerformInteraction inner = chain;
                chain = (s, o) => hook(inner, s, o);
            }

            chain(self, interactableObject);
        }
    }

    public static partial class ShrineBloodBehavior
    {
        public delegate void orig_AddShrineStack(global::RoR2.ShrineBloodBehavior self, global::RoR2.Interactor interactor);
        public delegate void hook_AddShrineStack(orig_AddShrineStack orig, global::RoR2.ShrineBloodBehavior self, global::RoR2.Interactor interactor);
        public static event hook_AddShrineStack AddShrineStack;

        internal static void Invoke_AddShrineStack(global::RoR2.ShrineBloodBehavior self, global::RoR2.Interactor interactor, orig_AddShrineStack body)
        {
            orig_AddShrineStack chain = body;
            foreach (hook_AddShrineStack hook in AddShrineStack?.GetInvocationList() ?? Array.Empty<Delegate>())
            {
                orig_AddShrineStack inner = chain;
                chain = (s, i) => hook(inner, s, i);
            }

            chain(self, interactor);
        }
    }
}
