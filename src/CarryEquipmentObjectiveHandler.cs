/*
 * Tells whether a player's master currently holds, as active equipment, the equipment a
 * CarryEquipment objective names. It returns false as soon as any piece is missing.
 */
using System;
using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// "CarryEquipment" objectives: a player carries the objective's equipment (parameter
    /// "equipment" or "equipmentName") as current equipment.
    /// </summary>
    public static class CarryEquipmentObjectiveHandler
    {
        public static bool IsValidCarrier(MissionObjectiveRuntimeBinding carryBinding, CharacterMaster master)
        {
            // Without an objective, an inventory, or a network user behind the master, there is no
            // carrier.
            if (carryBinding?.Objective == null || master?.inventory == null || MissionPlayerIdentity.GetNetworkUser(master) == null)
                return false;

            string equipment = carryBinding.Objective.Parameters?.Value<string>("equipment")
                ?? carryBinding.Objective.Parameters?.Value<string>("equipmentName");
            if (string.IsNullOrWhiteSpace(equipment))
                return false;

            // An unknown name resolves to None and fails here, so None never matches an empty
            // equipment slot.
            EquipmentIndex index = EquipmentCatalog.FindEquipmentIndex(equipment.Trim());
            return index != EquipmentIndex.None && master.inventory.currentEquipmentIndex == index;
        }
    }
}
