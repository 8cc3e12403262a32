// Stand-in for the game's skill catalog: every skill definition of the loaded content packs.
using System.Collections.Generic;
using System.Linq;
using RoR2.ContentManagement;

namespace RoR2.Skills
{
    public static partial class SkillCatalog
    {
        /// <summary>The packs' skill definitions and their skill families' variants, each once.</summary>
        public static IEnumerable<SkillDef> allSkillDefs =>
            ContentManager.allLoadedContentPacks
                .SelectMany(pack => pack.skillDefs.Concat(pack.skillFamilies.SelectMany(family => family.variants.Select(variant => variant.skillDef))))
                .Where(def => def != null)
                .Distinct()
                .ToArray();
    }
}
