/*
 * Places four modded survivors for the analysis tests. Their skill names and descriptions carry
 * English damage numbers and effects. Only the locked survivor passes an unlockable name as the
 * fourth argument; the other three pass null.
 */
namespace UniversalSurvivorUnlocks.Tests
{
    public sealed partial class PluginFixture
    {
        /// <summary>
        /// Modded survivors whose skills carry English texts: two without an unlock of their own
        /// (they get generated missions), one locked behind its own unlockable (an original unlock
        /// governs it) and one whose generated mission the tests edit by hand.
        /// </summary>
        partial void PlaceAnalysisContent()
        {
            // Four skills, one per slot. Damage is given in percent, and the special adds a hit
            // count.
            HostContent.AddSurvivor("AnalysisArcherBody", "Analysis Archer", "com.analysistest.Archer", null,
                new HostSkill("primary", "ArcherShot", "Quick Shot", "Fire an arrow for 250% damage."),
                new HostSkill("secondary", "ArcherBolt", "Piercing Bolt", "Launch a piercing projectile for 600% damage."),
                new HostSkill("utility", "ArcherRoll", "Evasive Roll", "Dash forward and become invulnerable for 1 second."),
                new HostSkill("special", "ArcherRain", "Rain of Arrows", "Rain arrows in an area for 8x150% damage."));
            // Mixes damage skills with an ally heal and a plain dash.
            HostContent.AddSurvivor("AnalysisMedicBody", "Analysis Medic", "com.analysistest.Medic", null,
                new HostSkill("primary", "MedicScalpel", "Scalpel", "Slash nearby enemies in melee for 200% damage."),
                new HostSkill("secondary", "MedicField", "Mending Field", "Heal allies for 20% of their maximum health."),
                new HostSkill("utility", "MedicSprint", "Sprint", "Dash forward quickly."),
                new HostSkill("special", "MedicFinisher", "Finisher", "Execute enemies below 20% health for 1000% damage."));
            // Three skills with no utility slot.
            HostContent.AddSurvivor("AnalysisEditedBody", "Analysis Edited", "com.analysistest.Edited", null,
                new HostSkill("primary", "EditedPunch", "Punch", "Punch enemies in melee for 300% damage."),
                new HostSkill("secondary", "EditedHeal", "Heal Up", "Heal yourself for 15% health."),
                new HostSkill("special", "EditedSlam", "Slam", "Slam the ground for 800% damage."));
            // Names its own unlockable as the fourth argument and is given only two skills.
            HostContent.AddSurvivor("AnalysisLockedBody", "Analysis Locked", "com.analysistest.Locked", "Characters.AnalysisLocked",
                new HostSkill("primary", "LockedBlast", "Blast", "Blast enemies for 300% damage."),
                new HostSkill("special", "LockedNova", "Nova", "Explode in an area for 900% damage."));
        }
    }
}
