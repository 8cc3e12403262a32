// Stand-in for the generated hook assembly (On.RoR2.*) for the runtime's hooked methods: each event's chain runs with the last added hook outermost and the method's real body innermost.
namespace On.RoR2
{
    public static partial class CharacterMaster
    {
        public delegate void orig_OnInventoryChanged(global::RoR2.CharacterMaster self);
        public delegate void hook_OnInventoryChanged(orig_OnInventoryChanged orig, global::RoR2.CharacterMaster self);
        public static event hook_OnInventoryChanged OnInventoryChanged;

        /// <summary>
        /// Adding a hook to these events patches nothing. The chain runs only when the host calls
        /// an Invoke_ method with the body to wrap, whereas the generated hook events install a
        /// detour on the game's method as soon as a hook is added.
        /// </summary>
        internal static void Invoke_OnInventoryChanged(global::RoR2.CharacterMaster self, orig_OnInventoryChanged body)
            => HookChain.Wrap(OnInventoryChanged, body, (hook, inner) => s => hook(inner, s))(self);
    }

    public static partial class CharacterBody
    {
        public delegate void orig_OnSkillActivated(global::RoR2.CharacterBody self, global::RoR2.GenericSkill skill);
        public delegate void hook_OnSkillActivated(orig_OnSkillActivated orig, global::RoR2.CharacterBody self, global::RoR2.GenericSkill skill);
        public static event hook_OnSkillActivated OnSkillActivated;

        internal static void Invoke_OnSkillActivated(global::RoR2.CharacterBody self, global::RoR2.GenericSkill skill, orig_OnSkillActivated body)
            => HookChain.Wrap(OnSkillActivated, body, (hook, inner) => (s, k) => hook(inner, s, k))(self, skill);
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
            => HookChain.Wrap(TakeDamageProcess, body, (hook, inner) => (s, d) => hook(inner, s, d))(self, damageInfo);

        internal static float Invoke_Heal(global::RoR2.HealthComponent self, float amount, global::RoR2.ProcChainMask procChainMask, bool nonRegen, orig_Heal body)
            => HookChain.Wrap(Heal, body, (hook, inner) => (s, a, m, n) => hook(inner, s, a, m, n))(self, amount, procChainMask, nonRegen);
    }

    public static partial class ScrapperController
    {
        public delegate void orig_BeginScrapping_UniquePickup(global::RoR2.ScrapperController self, global::RoR2.UniquePickup pickupToTake);
        public delegate void hook_BeginScrapping_UniquePickup(orig_BeginScrapping_UniquePickup orig, global::RoR2.ScrapperController self, global::RoR2.UniquePickup pickupToTake);
        public static event hook_BeginScrapping_UniquePickup BeginScrapping_UniquePickup;

        internal static void Invoke_BeginScrapping_UniquePickup(global::RoR2.ScrapperController self, global::RoR2.UniquePickup pickupToTake, orig_BeginScrapping_UniquePickup body)
            => HookChain.Wrap(BeginScrapping_UniquePickup, body, (hook, inner) => (s, p) => hook(inner, s, p))(self, pickupToTake);
    }

    public static partial class Interactor
    {
        public delegate void orig_PerformInteraction(global::RoR2.Interactor self, global::UnityEngine.GameObject interactableObject);
        public delegate void hook_PerformInteraction(orig_PerformInteraction orig, global::RoR2.Interactor self, global::UnityEngine.GameObject interactableObject);
        public static event hook_PerformInteraction PerformInteraction;

        internal static void Invoke_PerformInteraction(global::RoR2.Interactor self, global::UnityEngine.GameObject interactableObject, orig_PerformInteraction body)
            => HookChain.Wrap(PerformInteraction, body, (hook, inner) => (s, o) => hook(inner, s, o))(self, interactableObject);
    }

    public static partial class ShrineBloodBehavior
    {
        public delegate void orig_AddShrineStack(global::RoR2.ShrineBloodBehavior self, global::RoR2.Interactor interactor);
        public delegate void hook_AddShrineStack(orig_AddShrineStack orig, global::RoR2.ShrineBloodBehavior self, global::RoR2.Interactor interactor);
        public static event hook_AddShrineStack AddShrineStack;

        internal static void Invoke_AddShrineStack(global::RoR2.ShrineBloodBehavior self, global::RoR2.Interactor interactor, orig_AddShrineStack body)
            => HookChain.Wrap(AddShrineStack, body, (hook, inner) => (s, i) => hook(inner, s, i))(self, interactor);
    }
}
