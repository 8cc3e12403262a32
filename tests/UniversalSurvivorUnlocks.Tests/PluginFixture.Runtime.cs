using RoR2;

namespace UniversalSurvivorUnlocks.Tests
{
    public sealed partial class PluginFixture
    {
        /// <summary>
        /// The runtime's survivors: two performers with skills, and one locked survivor per
        /// mission test (modded, no unlockable of their own), plus the items the runs use.
        /// </summary>
        partial void PlaceRuntimeContent()
        {
            HostSkill[] commando =
            {
                new HostSkill("primary", "RtDoubleTap", "Double Tap", "Shoot twice for 2x90% damage."),
                new HostSkill("secondary", "RtPhaseRound", "Phase Round", "Fire a piercing bullet for 300% damage.")
            };
            HostContent.AddSurvivor("RtCommandoBody", "Rt Commando", HostContent.VanillaPack, null, commando);
            HostContent.AddSurvivor("RtHuntressBody", "Rt Huntress", HostContent.VanillaPack, null,
                new HostSkill("primary", "RtStrafe", "Strafe", "Fire a seeking arrow for 150% damage."));
            foreach (string body in RuntimeKit.TargetBodies)
            {
                HostContent.AddSurvivor(body, body.Replace("Body", ""), "com.example.RuntimeTargets", null,
                    new HostSkill("primary", body.Replace("Body", "") + "Shot", "Shot", "Shoot for 100% damage."));
            }

            ItemCatalog.Register("RtKey", "RT_KEY_NAME");
            ItemCatalog.Register("RtTrinket", "RT_TRINKET_NAME");
            ItemCatalog.Register("ArmorReductionOnHit", "ITEM_ARMORREDUCTIONONHIT_NAME");
        }
    }
}
