/*
 * Places the content the objective handlers react to. Vanilla performer bodies get the skill slot
 * each test fires, target survivors are added in their own packs, and a separate pack supplies
 * drone and flyer bodies. Performer and Target first look the body up in the body catalog, so
 * bodies placed by other partial methods are extended rather than added twice. The Expose buff,
 * the items and the Blackhole equipment are registered last.
 */
using System.Linq;
using RoR2;
using RoR2.ContentManagement;
using RoR2.Skills;
using UnityEngine;
using UnityEngine.Networking;

namespace UniversalSurvivorUnlocks.Tests
{
    public sealed partial class PluginFixture
    {
        /// <summary>
        /// The objective handlers' content: the vanilla performers with the skill each handler
        /// watches, the survivors they unlock (in their official packs), drones and flyers, the
        /// Expose buff, the items and the Primordial Cube.
        /// </summary>
        partial void PlaceObjectiveContent()
        {
            Performer("CommandoBody", "Commando", "utility");
            // The Mercenary's utility always ends with this fixed name token, even when Performer
            // just created the skill with a generated token.
            Performer("MercBody", "Mercenary", "utility").skillDef.skillNameToken = "MERC_UTILITY_NAME";
            Performer("ToolbotBody", "MUL-T", "primary");
            Performer("LoaderBody", "Loader", "secondary");
            Performer("TreebotBody", "REX", "primary");
            Target("BayoBody", "Bayonetta", "com.psyche.BayoMod");
            Target("KnightBody", "The Knight", "com.fanto.TheKnight");
            Target("HornetBody", "Hornet", "com.fanto.HornetSilksong");
            Target("RobUltronBody", "HEL-P", "com.rob.Ultron");
            Target("ShadowBody", "Shadow", "com.ds_gaming.Shadow");
            Target("SonicBody", "Sonic", "com.ds_gaming.Sonic");
            Target("DarthVaderBody", "Darth Vader", "com.PopcornFactory.DarthVaderMod");
            Target("ObjExposeTargetBody", "Expose Target", "com.example.ObjectiveTargets");

            ContentPack bodies = new ContentPack { identifier = "com.example.ObjectiveBodies" };
            // Each prefab gets a NetworkIdentity, whose id Scrap hands to the scrapper. Each also
            // gets a primary GenericSkill, which serves as the emergency drone's beam.
            foreach (string name in new[] { "Drone1Body", "Drone2Body", "EmergencyDroneBody", "WispBody", "ObjLemurianBody" })
            {
                GameObject prefab = new GameObject(name);
                prefab.AddComponent<CharacterBody>();
                prefab.AddComponent<SkillLocator>().primary = prefab.AddComponent<GenericSkill>();
                prefab.AddComponent<NetworkIdentity>();
                bodies.bodyPrefabs.Add(prefab);
            }

            ContentManager.AddContentPack(bodies);
            BuffCatalog.SetBuffDefs(ObjectiveKit.MercExpose);
            // Items that another partial method has already registered are skipped, so no item is
            // registered twice.
            foreach (string item in new[] { "Dagger", "Infusion", "NovaOnHeal", "NearbyDamageBonus" }.Where(i => ItemCatalog.FindItemIndex(i) == ItemIndex.None))
            {
                ItemCatalog.Register(item);
            }

            // Blackhole is the equipment HoldCube gives a body.
            EquipmentCatalog.SetEquipmentDefs(new EquipmentDef { name = "Blackhole" });
        }

        /// <summary>Adds the vanilla survivor, or gives the one already there the skill slot it lacks.</summary>
        private static GenericSkill Performer(string body, string name, string slot)
        {
            // An absent body is added with one skill, named from the display name without hyphens
            // plus the slot. For example, "MUL-T" and "primary" give "MULTprimary".
            if (BodyCatalog.FindBodyIndex(body) == BodyIndex.None)
            {
                HostContent.AddSurvivor(body, name, HostContent.VanillaPack, null, new HostSkill(slot, name.Replace("-", "") + slot, slot, "A " + slot + " skill."));
            }

            GameObject prefab = BodyCatalog.FindBodyPrefab(body);
            SkillLocator locator = prefab.GetComponent<SkillLocator>() ?? prefab.AddComponent<SkillLocator>();
            // Any slot other than "utility" or "secondary" maps to primary.
            GenericSkill skill = slot == "utility" ? locator.utility : slot == "secondary" ? locator.secondary : locator.primary;
            // A body that exists but lacks the slot gets a new skill. Its token is built from the
            // body name, e.g. "COMMANDOBODY_UTILITY_NAME".
            if (skill == null)
            {
                skill = prefab.AddComponent<GenericSkill>();
                skill.skillName = slot;
                skill.skillDef = new SkillDef { skillName = name + slot, skillNameToken = body.ToUpperInvariant() + "_" + slot.ToUpperInvariant() + "_NAME" };
                switch (slot)
                {
                    case "utility": locator.utility = skill; break;
                    case "secondary": locator.secondary = skill; break;
                    default: locator.primary = skill; break;
                }
            }

            return skill;
        }

        private static void Target(string body, string name, string pack)
        {
            if (BodyCatalog.FindBodyIndex(body) == BodyIndex.None)
            {
                // Only absent bodies are added. Each gets one primary skill named from the body
                // without "Body", e.g. "BayoStrike".
                HostContent.AddSurvivor(body, name, pack, null, new HostSkill("primary", body.Replace("Body", "") + "Strike", "Strike", "Strike for 100% damage."));
            }
        }
    }
}
