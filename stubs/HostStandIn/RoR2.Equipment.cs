// Stand-in for the game's equipment catalog and the equipment slot of an inventory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace RoR2
{
    public enum EquipmentIndex
    {
        None = -1
    }

    public partial class EquipmentDef
    {
        public string name;
        public EquipmentIndex equipmentIndex = EquipmentIndex.None;
    }

    public static partial class EquipmentCatalog
    {
        private static readonly List<EquipmentDef> equipmentDefs = new List<EquipmentDef>();

        /// <summary>The host's content load: each new equipment gets the next index.</summary>
        public static void SetEquipmentDefs(params EquipmentDef[] defs)
        {
            foreach (EquipmentDef def in defs)
            {
                if (def != null && !equipmentDefs.Contains(def))
                {
                    def.equipmentIndex = (EquipmentIndex)equipmentDefs.Count;
                    equipmentDefs.Add(def);
                }
            }
        }

        public static EquipmentIndex FindEquipmentIndex(string name)
        {
            EquipmentDef def = equipmentDefs.FirstOrDefault(d => string.Equals(d.name, name, StringComparison.Ordinal));
            return def != null ? def.equipmentIndex : EquipmentIndex.None;
        }
    }

    public partial class Inventory
    {
        public EquipmentIndex currentEquipmentIndex { get; private set; } = EquipmentIndex.None;

        public void SetEquipmentIndex(EquipmentIndex newEquipmentIndex)
        {
            currentEquipmentIndex = newEquipmentIndex;
        }
    }
}
