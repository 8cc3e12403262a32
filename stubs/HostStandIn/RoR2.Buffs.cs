// Stand-in for the game's buff catalog and the buffs a body carries.
using System;
using System.Collections.Generic;
using System.Linq;

namespace RoR2
{
    public enum BuffIndex
    {
        None = -1
    }

    public partial class BuffDef
    {
        public string name;
        public BuffIndex buffIndex = BuffIndex.None;
    }

    public static partial class BuffCatalog
    {
        private static readonly List<BuffDef> buffDefs = new List<BuffDef>();

        /// <summary>The host's content load: each new buff gets the next index.</summary>
        public static void SetBuffDefs(params BuffDef[] defs)
        {
            foreach (BuffDef def in defs)
            {
                if (def != null && !buffDefs.Contains(def))
                {
                    def.buffIndex = (BuffIndex)buffDefs.Count;
                    buffDefs.Add(def);
                }
            }
        }

        public static BuffDef GetBuffDef(BuffIndex buffIndex)
        {
            int index = (int)buffIndex;
            return index >= 0 && index < buffDefs.Count ? buffDefs[index] : null;
        }

        public static BuffIndex FindBuffIndex(string name)
        {
            BuffDef def = buffDefs.FirstOrDefault(d => string.Equals(d.name, name, StringComparison.Ordinal));
            return def != null ? def.buffIndex : BuffIndex.None;
        }
    }

    public partial class CharacterBody
    {
        private readonly Dictionary<BuffIndex, int> buffCounts = new Dictionary<BuffIndex, int>();

        /// <summary>The buffs with at least one stack.</summary>
        public BuffIndex[] activeBuffsList => buffCounts.Where(p => p.Value > 0).Select(p => p.Key).ToArray();

        public int GetBuffCount(BuffDef buffDef) => buffDef != null ? GetBuffCount(buffDef.buffIndex) : 0;

        public int GetBuffCount(BuffIndex buffIndex) => buffCounts.TryGetValue(buffIndex, out int count) ? count : 0;

        public void AddBuff(BuffDef buffDef)
        {
            // There is no server check here, unlike the game's CharacterBody.AddBuff, which
            // changes the count only on an active server and otherwise logs a warning.
            if (buffDef != null && buffDef.buffIndex != BuffIndex.None)
            {
                buffCounts[buffDef.buffIndex] = GetBuffCount(buffDef) + 1;
            }
        }
    }
}
