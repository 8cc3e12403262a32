// Stand-in for the game's items and pickups: catalogs filled by the host, and inventories that tell their master after each change.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RoR2
{
    public enum ItemIndex
    {
        None = -1
    }

    public partial class ItemDef
    {
        public string name { get; set; } = "";
        public string nameToken { get; set; } = "";
        public ItemIndex itemIndex { get; internal set; } = ItemIndex.None;
    }

    public static partial class ItemCatalog
    {
        private static readonly List<ItemDef> defs = new List<ItemDef>();

        public static int itemCount => defs.Count;

        /// <summary>The host adds an item to the catalog (or returns the one of that name).</summary>
        public static ItemDef Register(string name, string nameToken = "")
        {
            ItemIndex existing = FindItemIndex(name);
            if (existing != ItemIndex.None)
            {
                return defs[(int)existing];
            }

            ItemDef def = new ItemDef { name = name, nameToken = nameToken ?? "", itemIndex = (ItemIndex)defs.Count };
            defs.Add(def);
            PickupCatalog.RegisterItem(def.itemIndex);
            return def;
        }

        public static ItemDef GetItemDef(ItemIndex itemIndex) => (int)itemIndex >= 0 && (int)itemIndex < defs.Count ? defs[(int)itemIndex] : null;

        public static ItemIndex FindItemIndex(string name)
        {
            int index = defs.FindIndex(d => string.Equals(d.name, name, StringComparison.Ordinal));
            return index < 0 ? ItemIndex.None : (ItemIndex)index;
        }
    }

    public partial struct PickupIndex
    {
        public static readonly PickupIndex none = new PickupIndex(-1);

        public PickupIndex(int value)
        {
            this.value = value;
        }

        public int value;
    }

    public partial struct UniquePickup
    {
        public UniquePickup(PickupIndex pickupIndex)
        {
            this.pickupIndex = pickupIndex;
        }

        public PickupIndex pickupIndex;
    }

    public partial class PickupDef
    {
        public PickupIndex pickupIndex { get; internal set; }
        public ItemIndex itemIndex { get; internal set; } = ItemIndex.None;
    }

    public static partial class PickupCatalog
    {
        private static readonly List<PickupDef> defs = new List<PickupDef>();

        internal static void RegisterItem(ItemIndex itemIndex)
        {
            defs.Add(new PickupDef { pickupIndex = new PickupIndex(defs.Count), itemIndex = itemIndex });
        }

        public static PickupDef GetPickupDef(PickupIndex pickupIndex) => pickupIndex.value >= 0 && pickupIndex.value < defs.Count ? defs[pickupIndex.value] : null;

        public static PickupIndex FindPickupIndex(ItemIndex itemIndex)
        {
            PickupDef def = defs.Find(d => d.itemIndex == itemIndex && itemIndex != ItemIndex.None);
            return def != null ? def.pickupIndex : PickupIndex.none;
        }
    }

    public partial class Inventory : MonoBehaviour
    {
        private readonly Dictionary<ItemIndex, int> permanent = new Dictionary<ItemIndex, int>();

        public int GetItemCountPermanent(ItemIndex itemIndex) => permanent.TryGetValue(itemIndex, out int count) ? count : 0;

        public void GiveItemPermanent(ItemIndex itemIndex, int count = 1)
        {
            if (itemIndex == ItemIndex.None || count <= 0)
            {
                return;
            }

            permanent[itemIndex] = GetItemCountPermanent(itemIndex) + count;
            Changed();
        }

        /// <summary>Removes up to count copies and returns how many were removed.</summary>
        public int RemoveItemPermanent(ItemIndex itemIndex, int count = 1)
        {
            int removed = Math.Min(GetItemCountPermanent(itemIndex), Math.Max(0, count));
            if (removed <= 0)
            {
                return 0;
            }

            permanent[itemIndex] = GetItemCountPermanent(itemIndex) - removed;
            Changed();
            return removed;
        }

        private void Changed()
        {
            CharacterMaster master = GetComponent<CharacterMaster>();
            if (master != null)
            {
                master.OnInventoryChanged();
            }
        }
    }
}
