/*
 * Adds the survivors the catalog tests read and exposes where the player's Survivors.json lives
 * under the config folder.
 */
using System.IO;

namespace UniversalSurvivorUnlocks.Tests
{
    public sealed partial class PluginFixture
    {
        /// <summary>
        /// The runtime content writes its custom mission to this same path.
        /// </summary>
        public string SurvivorsJsonPath => Path.Combine(ConfigFolder, "UniversalSurvivorUnlocks", "Survivors.json");

        /// <summary>Survivors for the catalog tests: vanilla, modded with locked skills, hidden, official.</summary>
        partial void PlaceCatalogContent()
        {
            HostContent.AddSurvivor("CatalogVanillaBody", "Catalog Vanilla", HostContent.VanillaPack, null,
                new HostSkill("primary", "CatalogShot", "Catalog Shot", "Shoot for 100% damage."),
                new HostSkill("utility", "CatalogRoll", "Catalog Roll", "Roll a short distance."));
            // A modded survivor with its own unlockable. Beside a passive slot it has two
            // primaries, and one of them names its own unlockable as the fifth argument.
            HostContent.AddSurvivor("CatalogModdedBody", "Catalog Modded", "com.catalogtest.Modded", "Characters.CatalogModded",
                new HostSkill("passive", "CatalogPassive", "Catalog Passive", "Heal slowly."),
                new HostSkill("primary", "CatalogSlash", "Catalog Slash", "Slash for 200% damage."),
                new HostSkill("primary", "CatalogStab", "Catalog Stab", "Stab for 300% damage.", "Skills.CatalogStab"),
                new HostSkill("special", "CatalogBurst", "Catalog Burst", "Explode for 800% damage."));
            // Given no skills and marked hidden.
            HostContent.AddSurvivor("CatalogHiddenBody", "Catalog Hidden", "com.catalogtest.Hidden").hidden = true;
            // The objective content's Target also names SonicBody. If that content runs
            // afterwards, Target finds this body in the catalog and leaves it unchanged.
            HostContent.AddSurvivor("SonicBody", "Sonic", "com.ds_gaming.Sonic");
        }
    }
}
