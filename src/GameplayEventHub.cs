/*
 * Hooks game events once and re-raises them as plain C# events for the rest of the runtime. A
 * fixed-update callback drives three tick events, and server death procs are forwarded unchanged.
 * Inventory, skill, heal, scrapper, interaction and blood-shrine hooks wrap the original call and
 * compare state before and after. Scrapper, interaction and blood-shrine observation does extra
 * work only while MissionRuntimeActivityPlan reports a matching activity type active. Initialize
 * must run before anything fires, and repeated calls are ignored.
 */
using BepInEx.Logging;
using RoR2;
using RoR2.Networking;
using System;
using UnityEngine;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks
{
    public static class GameplayEventHub
    {
        private static ManualLogSource logger;
        /// <summary>
        /// Guards Initialize; without it a second call would subscribe every hook again and each
        /// event would be raised twice.
        /// </summary>
        private static bool initialized;
        /// <summary>
        /// Intervals are in seconds and compared against Time.unscaledTime, so the rate does not
        /// follow Time.timeScale.
        /// </summary>
        private const float TenHzIntervalSeconds = 0.1f;
        private const float FiveHzIntervalSeconds = 0.2f;
        /// <summary>
        /// Both next-tick times start at zero, so the first fixed update raises TenHzTick and
        /// FiveHzTick immediately.
        /// </summary>
        private static float nextTenHzTickTime;
        private static float nextFiveHzTickTime;

        public static event Action FixedUpdateTick;
        public static event Action TenHzTick;
        public static event Action FiveHzTick;
        public static event Action<DamageReport> CharacterDeath;
        public static event Action<CharacterMaster> InventoryChanged;
        /// <summary>
        /// SkillActivationStarted fires before the original activation runs and SkillActivated
        /// after it, letting subscribers see state on both sides.
        /// </summary>
        public static event Action<CharacterBody, GenericSkill> SkillActivationStarted;
        public static event Action<CharacterBody, GenericSkill> SkillActivated;
        public static event Action<GameplayHealingEvent> HealingProcessed;
        public static event Action<ScrapperTransaction> ScrapperProcessed;
        public static event Action<GameplayInteractionEvent> InteractionPerformed;
        public static event Action<CharacterMaster, CharacterBody, int> BloodShrinePurchased;
        public static event Action<GameplayConsumedItemInteractionEvent> ItemConsumedOnInteraction;

        /// <summary>
        /// A repeated call returns before touching logger, so the first logger passed is kept.
        /// </summary>
        public static void Initialize(ManualLogSource log)
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            logger = log;

            // Subscriptions are never removed; the hub stays attached for the life of the process.
            RoR2Application.onFixedUpdate += OnFixedUpdate;
            GlobalEventManager.onDeathProcServer += OnCharacterDeathGlobal;
            On.RoR2.CharacterMaster.OnInventoryChanged += CharacterMaster_OnInventoryChanged;
            On.RoR2.CharacterBody.OnSkillActivated += CharacterBody_OnSkillActivated;
            On.RoR2.HealthComponent.Heal += HealthComponent_Heal;
            On.RoR2.ScrapperController.BeginScrapping_UniquePickup += ScrapperController_BeginScrapping;
            On.RoR2.Interactor.PerformInteraction += Interactor_PerformInteraction;
            On.RoR2.ShrineBloodBehavior.AddShrineStack += ShrineBloodBehavior_AddShrineStack;

            UsuLog.Verbose(logger, "[RUNTIME] GameplayEventHub inicializado.");
        }

        private static void OnFixedUpdate()
        {
            // Ticks are checked only on fixed updates, so the real spacing is the interval rounded
            // up to the next fixed step. Each next time is set from now, not from the previous
            // target, so a late check never causes catch-up bursts. For example, a check at 1.03
            // sets the ten-hertz target to 1.13.
            float now = Time.unscaledTime;
            if (now >= nextTenHzTickTime)
            {
                nextTenHzTickTime = now + TenHzIntervalSeconds;
                TenHzTick?.Invoke();
            }

            if (now >= nextFiveHzTickTime)
            {
                nextFiveHzTickTime = now + FiveHzIntervalSeconds;
                FiveHzTick?.Invoke();
            }

            // Runs on every fixed update, after any interval ticks due on this step.
            FixedUpdateTick?.Invoke();
        }

        private static void OnCharacterDeathGlobal(DamageReport report)
        {
            CharacterDeath?.Invoke(report);
        }

        /// <summary>
        /// The original runs first, so InventoryChanged subscribers see the updated inventory.
        /// </summary>
        private static void CharacterMaster_OnInventoryChanged(On.RoR2.CharacterMaster.orig_OnInventoryChanged orig, CharacterMaster self)
        {
            orig(self);
            InventoryChanged?.Invoke(self);
        }

        private static void CharacterBody_OnSkillActivated(On.RoR2.CharacterBody.orig_OnSkillActivated orig, CharacterBody self, GenericSkill skill)
        {
            SkillActivationStarted?.Invoke(self, skill);
            orig(self, skill);
            SkillActivated?.Invoke(self, skill);
        }

        /// <summary>
        /// A null self bypasses all measuring. Otherwise health is read before and after the
        /// original, and the event reports only real gain. For example, health 90 of 100 with
        /// amount 25 gives actual 10 and requested 25. Shield and barrier are not read.
        /// </summary>
        private static float HealthComponent_Heal(On.RoR2.HealthComponent.orig_Heal orig, HealthComponent self, float amount, ProcChainMask procChainMask, bool nonRegen)
        {
            if (self == null)
            {
                return orig(self, amount, procChainMask, nonRegen);
            }

            float healthBefore = self.health;
            float result = orig(self, amount, procChainMask, nonRegen);
            // With no subscribers the delta is never computed and no event object is allocated.
            if (HealingProcessed == null)
            {
                return result;
            }

            // Math.Max keeps a health drop during the call from becoming negative healing. Zero
            // gain then suppresses the event.
            float actual = Math.Max(0f, self.health - healthBefore);
            if (actual <= 0f)
            {
                return result;
            }

            HealingProcessed(new GameplayHealingEvent(self.body, actual, amount, nonRegen));
            return result;
        }

        /// <summary>
        /// Passes straight through unless a scrap activity type is active. Otherwise it records the
        /// player's permanent count of the scrapped item, calls the original, and reports how many
        /// were removed.
        /// </summary>
        private static void ScrapperController_BeginScrapping(On.RoR2.ScrapperController.orig_BeginScrapping_UniquePickup orig, ScrapperController self, UniquePickup pickupToTake)
        {
            bool scrapObserved = MissionRuntimeActivityPlan.IsTypeActive("ScrapItems")
                || MissionRuntimeActivityPlan.IsTypeActive("ScrapItemBossFinisher");
            if (!scrapObserved)
            {
                orig(self, pickupToTake);
                return;
            }

            CharacterBody body = null;
            CharacterMaster master = null;
            ItemIndex boundItemIndex = ItemIndex.None;
            int before = 0;
            try
            {
                PickupDef pickup = PickupCatalog.GetPickupDef(pickupToTake.pickupIndex);
                // Only item pickups count; equipment has ItemIndex.None and is ignored. A missing
                // scrapper or interactor also leaves master null.
                if (pickup != null && pickup.itemIndex != ItemIndex.None && self != null && self.interactor != null)
                {
                    body = self.interactor.GetComponent<CharacterBody>();
                    master = body?.master;
                    boundItemIndex = pickup.itemIndex;
                    if (master != null && master.inventory != null)
                    {
                        before = master.inventory.GetItemCountPermanent(boundItemIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                logger?.LogWarning("[RUNTIME] No fue posible leer el estado previo de la trituradora | " + ex.Message);
            }

            orig(self, pickupToTake);

            // before of zero means the player held none permanently, so no conversion is reported.
            if (master == null || master.inventory == null || boundItemIndex == ItemIndex.None || before <= 0)
            {
                return;
            }

            int after = master.inventory.GetItemCountPermanent(boundItemIndex);
            // For example, 3 permanent copies before and 1 after gives converted 2. An unchanged
            // or higher count raises nothing.
            int converted = before - after;
            if (converted <= 0)
            {
                return;
            }

            ScrapperProcessed?.Invoke(new ScrapperTransaction(body, master, boundItemIndex, converted));
        }

        private static void ShrineBloodBehavior_AddShrineStack(On.RoR2.ShrineBloodBehavior.orig_AddShrineStack orig, ShrineBloodBehavior shrine, Interactor interactor)
        {
            // -1 marks a null shrine. The later null check returns anyway, so -1 never reaches a
            // comparison with a real shrine.
            int before = shrine != null ? shrine.purchaseCount : -1;
            orig(shrine, interactor);
            // The event needs a server during a run, a purchase count that actually rose (for
            // example 2 to 3), and an active InteractWithTarget activity. A refused purchase
            // leaves the count unchanged and is ignored.
            if (!NetworkServer.active || Run.instance == null || shrine == null || interactor == null
                || shrine.purchaseCount <= before || !MissionRuntimeActivityPlan.IsTypeActive("InteractWithTarget"))
            {
                return;
            }

            if (BloodShrinePurchased == null)
            {
                return;
            }

            CharacterBody body = interactor.GetComponent<CharacterBody>();
            CharacterMaster master = body?.master;
            if (master == null)
            {
                return;
            }

            // The shrine's instance ID lets subscribers tell separate shrines apart within a
            // scene.
            BloodShrinePurchased(master, body, shrine.GetInstanceID());
        }

        /// <summary>
        /// The snapshot is taken before the original because the interaction can change
        /// availability and consume items. Only targets that were Available at that moment produce
        /// events, so attempts on used or locked objects are ignored. An inventory snapshot is
        /// taken only while ConsumeItemOnInteraction is active.
        /// </summary>
        private static void Interactor_PerformInteraction(On.RoR2.Interactor.orig_PerformInteraction orig, Interactor self, GameObject interactableObject)
        {
            bool observeInteraction = NetworkServer.active && Run.instance != null
                && (MissionRuntimeActivityPlan.IsTypeActive("InteractWithTarget")
                    || MissionRuntimeActivityPlan.IsTypeActive("HelPRepairEmergency")
                    || MissionRuntimeActivityPlan.IsTypeActive("ConsumeItemOnInteraction"))
                && interactableObject != null;

            GameplayInteractionEvent observedInteraction = null;
            int[] inventoryBefore = null;
            try
            {
                if (observeInteraction)
                {
                    IInteractable interactable = interactableObject.GetComponent<IInteractable>();
                    bool currentlyAvailable = interactable != null
                        && interactable.GetInteractability(self) == Interactability.Available;
                    if (currentlyAvailable)
                    {
                        CharacterBody playerBody = self != null ? self.GetComponent<CharacterBody>() : null;
                        // The target body is looked up on the object itself first, then on its
                        // parents.
                        CharacterBody targetBody = interactableObject.GetComponent<CharacterBody>()
                            ?? interactableObject.GetComponentInParent<CharacterBody>();
                        // Full type names of every component are collected so subscribers can
                        // recognise targets by type. A null component or type is stored as "".
                        Component[] components = interactableObject.GetComponents<Component>();
                        string[] componentTypes = new string[components != null ? components.Length : 0];
                        for (int i = 0; i < componentTypes.Length; i++)
                        {
                            Component component = components[i];
                            Type type = component?.GetType();
                            componentTypes[i] = type?.FullName ?? type?.Name ?? "";
                        }

                        observedInteraction = new GameplayInteractionEvent(
                            playerBody,
                            playerBody?.master,
                            targetBody,
                            interactableObject.name ?? "",
                            targetBody != null ? BodyCatalog.GetBodyName(targetBody.bodyIndex) ?? "" : "",
                            componentTypes);

                        if (MissionRuntimeActivityPlan.IsTypeActive("ConsumeItemOnInteraction")
                            && playerBody?.master?.inventory != null)
                        {
                            Inventory inventory = playerBody.master.inventory;
                            int itemCount = ItemCatalog.itemCount;
                            // One permanent count is stored per item index in the catalog. This
                            // full scan runs only for available interactions while consumption
                            // tracking is active.
                            inventoryBefore = new int[itemCount];
                            for (int i = 0; i < itemCount; i++)
                            {
                                inventoryBefore[i] = inventory.GetItemCountPermanent((ItemIndex)i);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger?.LogWarning("[RUNTIME] No fue posible observar interacción | " + ex.Message);
            }

            orig(self, interactableObject);

            if (observedInteraction != null)
            {
                InteractionPerformed?.Invoke(observedInteraction);
                if (inventoryBefore != null && observedInteraction.PlayerMaster?.inventory != null && ItemConsumedOnInteraction != null)
                {
                    Inventory inventory = observedInteraction.PlayerMaster.inventory;
                    // The shorter of snapshot and current catalog length bounds the loop, so a
                    // catalog size change cannot index past the array.
                    int count = Math.Min(inventoryBefore.Length, ItemCatalog.itemCount);
                    for (int itemValue = 0; itemValue < count; itemValue++)
                    {
                        int current = inventory.GetItemCountPermanent((ItemIndex)itemValue);
                        // One event is raised per item whose count fell. For example, 5 before and
                        // 3 after reports 2 consumed; gained or unchanged items are skipped.
                        int consumed = inventoryBefore[itemValue] - current;
                        if (consumed <= 0)
                        {
                            continue;
                        }

                        ItemConsumedOnInteraction(new GameplayConsumedItemInteractionEvent(observedInteraction, (ItemIndex)itemValue, consumed));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Immutable carrier for an observed interaction. The constructor turns null strings into ""
    /// and a null array into an empty one.
    /// </summary>
    public sealed class GameplayInteractionEvent
    {
        public CharacterBody PlayerBody { get; }
        public CharacterMaster PlayerMaster { get; }
        public CharacterBody TargetBody { get; }
        public string TargetObjectName { get; }
        public string TargetBodyName { get; }
        public string[] ComponentTypeNames { get; }

        public GameplayInteractionEvent(CharacterBody playerBody, CharacterMaster playerMaster, CharacterBody targetBody,
            string targetObjectName, string targetBodyName, string[] componentTypeNames)
        {
            PlayerBody = playerBody;
            PlayerMaster = playerMaster;
            TargetBody = targetBody;
            TargetObjectName = targetObjectName ?? "";
            TargetBodyName = targetBodyName ?? "";
            ComponentTypeNames = componentTypeNames ?? Array.Empty<string>();
        }
    }

    /// <summary>
    /// One consumed item type from a single interaction. Several can share the same Interaction
    /// instance.
    /// </summary>
    public sealed class GameplayConsumedItemInteractionEvent
    {
        public GameplayInteractionEvent Interaction { get; }
        public ItemIndex ItemIndex { get; }
        public int AmountConsumed { get; }

        public GameplayConsumedItemInteractionEvent(GameplayInteractionEvent interaction, ItemIndex itemIndex, int amountConsumed)
        {
            Interaction = interaction;
            ItemIndex = itemIndex;
            AmountConsumed = amountConsumed;
        }
    }

    /// <summary>
    /// ActualHealing is the measured health gain and RequestedHealing is the amount passed to Heal.
    /// </summary>
    public sealed class GameplayHealingEvent
    {
        public CharacterBody Body { get; }
        public float ActualHealing { get; }
        public float RequestedHealing { get; }
        public bool NonRegen { get; }

        public GameplayHealingEvent(CharacterBody body, float actualHealing, float requestedHealing, bool nonRegen)
        {
            Body = body;
            ActualHealing = actualHealing;
            RequestedHealing = requestedHealing;
            NonRegen = nonRegen;
        }
    }

    /// <summary>
    /// AmountConverted is always positive when raised by the hub, because non-positive differences
    /// are dropped.
    /// </summary>
    public sealed class ScrapperTransaction
    {
        public CharacterBody Body { get; }
        public CharacterMaster Master { get; }
        public ItemIndex ItemIndex { get; }
        public int AmountConverted { get; }

        public ScrapperTransaction(CharacterBody body, CharacterMaster master, ItemIndex itemIndex, int amountConverted)
        {
            Body = body;
            Master = master;
            ItemIndex = itemIndex;
            AmountConverted = amountConverted;
        }
    }
}
