// Stand-in for the game's interactions: interactors, interactables, purchases (item costs), scrappers and blood shrines.
using UnityEngine;

namespace RoR2
{
    public enum Interactability
    {
        ConditionsNotMet = 1,
        Available = 2
    }

    public partial interface IInteractable
    {
        Interactability GetInteractability(Interactor activator);
        void OnInteractionBegin(Interactor activator);
    }

    public partial class Interactor : MonoBehaviour
    {
        /// <summary>The host's interaction: runs the PerformInteraction hook chain around the target's OnInteractionBegin.</summary>
        public void AttemptInteraction(GameObject interactableObject)
        {
            if (interactableObject == null)
            {
                return;
            }

            PerformInteraction(interactableObject);
        }

        public void PerformInteraction(GameObject interactableObject)
        {
            On.RoR2.Interactor.Invoke_PerformInteraction(this, interactableObject, (self, target) =>
            {
                IInteractable interactable = target != null ? target.GetComponent<IInteractable>() : null;
                if (interactable != null && interactable.GetInteractability(self) == Interactability.Available)
                {
                    interactable.OnInteractionBegin(self);
                }
            });
        }
    }

    /// <summary>
    /// A purchasable interactable. An item cost takes that many permanent copies from the buyer's
    /// inventory; a blood shrine on the same object gets its stack.
    /// </summary>
    public partial class PurchaseInteraction : MonoBehaviour, IInteractable
    {
        public ItemIndex costItem { get; set; } = ItemIndex.None;
        public int cost { get; set; }

        public Interactability GetInteractability(Interactor activator)
        {
            Inventory inventory = activator?.GetComponent<CharacterBody>()?.inventory;
            if (costItem != ItemIndex.None && (inventory == null || inventory.GetItemCountPermanent(costItem) < cost))
            {
                return Interactability.ConditionsNotMet;
            }

            return Interactability.Available;
        }

        public void OnInteractionBegin(Interactor activator)
        {
            if (costItem != ItemIndex.None)
            {
                activator?.GetComponent<CharacterBody>()?.inventory?.RemoveItemPermanent(costItem, cost);
            }

            ShrineBloodBehavior shrine = GetComponent<ShrineBloodBehavior>();
            if (shrine != null)
            {
                shrine.AddShrineStack(activator);
            }
        }
    }

    public partial class ShrineBloodBehavior : MonoBehaviour
    {
        public int purchaseCount { get; private set; }

        public void AddShrineStack(Interactor interactor)
        {
            On.RoR2.ShrineBloodBehavior.Invoke_AddShrineStack(this, interactor, (self, activator) => self.purchaseCount++);
        }
    }

    /// <summary>A scrapper: the interactor that opened it chooses a pickup, which is taken from its inventory (up to ten copies).</summary>
    public partial class ScrapperController : MonoBehaviour, IInteractable
    {
        private const int MaxItemsToScrapAtATime = 10;

        public Interactor interactor { get; private set; }

        public Interactability GetInteractability(Interactor activator) => Interactability.Available;

        public void OnInteractionBegin(Interactor activator)
        {
            interactor = activator;
        }

        public void BeginScrapping(UniquePickup pickupToTake)
        {
            On.RoR2.ScrapperController.Invoke_BeginScrapping_UniquePickup(this, pickupToTake, (self, pickup) =>
            {
                PickupDef def = PickupCatalog.GetPickupDef(pickup.pickupIndex);
                Inventory inventory = self.interactor?.GetComponent<CharacterBody>()?.inventory;
                if (def == null || def.itemIndex == ItemIndex.None || inventory == null)
                {
                    return;
                }

                // The items are only removed here, unlike the game's scrapper, which also gives
                // back scrap for what it takes.
                inventory.RemoveItemPermanent(def.itemIndex, MaxItemsToScrapAtATime);
            });
        }
    }
}
