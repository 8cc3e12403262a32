/*
 * Places what the unlock-text tests read. This covers the achievement format string in English and
 * two Spanish locales, several vanilla survivors, and two modded ones with English skill
 * descriptions. It also places another mod's achievement whose reward is a skin unlockable. The
 * two unlockables the tests compare against are kept in properties set here.
 */
using RoR2;
using RoR2.ContentManagement;
using UnityEngine;

namespace UniversalSurvivorUnlocks.Tests
{
    public sealed partial class PluginFixture
    {
        /// <summary>The unlockable of the "Free the End" skin placed for the texts tests.</summary>
        public UnlockableDef EnderDragonUnlock { get; private set; }

        /// <summary>Acrid's survivor unlockable.</summary>
        public UnlockableDef AcridUnlock { get; private set; }

        partial void PlaceTextContent()
        {
            // The game's language files: the unlock screen formats in English and Spanish.
            Language.english.SetStringByToken("UNLOCK_VIA_ACHIEVEMENT_FORMAT", "Complete the '{0}' challenge to unlock.\n{1}");
            Language.FindOrCreateLanguage("es-419").SetStringByToken("UNLOCK_VIA_ACHIEVEMENT_FORMAT", "Completa el desafío «{0}» para desbloquear.\n{1}");
            Language.FindOrCreateLanguage("es-ES").SetStringByToken("UNLOCK_VIA_ACHIEVEMENT_FORMAT", "Completa el desafío «{0}» para desbloquear.\n{1}");

            HostContent.AddSurvivor("HuntressBody", "Huntress", HostContent.VanillaPack);
            HostContent.AddSurvivor("EngiBody", "Engineer", HostContent.VanillaPack);
            HostContent.AddSurvivor("CaptainBody", "Captain", HostContent.VanillaPack);
            HostContent.AddSurvivor("CommandoBody", "Commando", HostContent.VanillaPack);
            // Acrid is the only vanilla survivor here given an unlockable name, and the property
            // keeps its def for the tests.
            AcridUnlock = HostContent.AddSurvivor("CrocoBody", "Acrid", HostContent.VanillaPack, "Characters.Croco").unlockableDef;
            Language.english.SetStringByToken("ENGIBODY_LORE", "");

            HostContent.AddSurvivor("RobHunkBody", "HUNK", "com.rob.Hunk");
            HostContent.AddSurvivor("KnightBody", "The Knight", "com.fanto.TheKnight");
            // These descriptions keep style tags around the damage text.
            Language.english.SetStringByToken("VIBON_KNIGHT_PRIMARY_NAIL_DESCRIPTION", "Slash for <style=cIsDamage>200% damage</style>. Aim up to slash upward; aim down in the air to pogo off enemies.");
            Language.english.SetStringByToken("VIBON_KNIGHT_SECONDARY_SPIRIT_DESCRIPTION", "Conjure a spirit that flies forward for <style=cIsDamage>300% damage</style>.");

            PlaceTheEnd();
        }

        /// <summary>Another mod's "Free the End" achievement rewarding an "Ender Dragon" skin.</summary>
        private void PlaceTheEnd()
        {
            ContentPack pack = new ContentPack { identifier = "com.texttest.TheEnd" };
            // The achievement's reward identifier below refers to this unlockable through its
            // cachedName.
            EnderDragonUnlock = new UnlockableDef { cachedName = "Skins.TextTestDragon.Ender", nameToken = "TEXTTEST_ENDER_UNLOCKABLE_NAME" };
            pack.unlockableDefs.Add(EnderDragonUnlock);
            GameObject body = new GameObject("TextTestDragonBody");
            body.AddComponent<CharacterBody>();
            GameObject model = new GameObject("mdlTextTestDragon");
            model.transform.SetParent(body.transform);
            // The model is a child of the body and is reached through the ModelLocator. Its skin
            // controller holds a single skin, gated by the unlockable.
            body.AddComponent<ModelLocator>().modelTransform = model.transform;
            model.AddComponent<ModelSkinController>().skins = new[] { new SkinDef { nameToken = "TEXTTEST_ENDER_SKIN_NAME", unlockableDef = EnderDragonUnlock } };
            pack.bodyPrefabs.Add(body);
            ContentManager.AddContentPack(pack);
            // The unlockable and the achievement share the display text "Free the End".
            Language.english.SetStringByToken("TEXTTEST_ENDER_SKIN_NAME", "Ender Dragon");
            Language.english.SetStringByToken("TEXTTEST_ENDER_UNLOCKABLE_NAME", "Free the End");
            Language.english.SetStringByToken("TEXTTEST_FREE_THE_END_NAME", "Free the End");
            Language.english.SetStringByToken("TEXTTEST_FREE_THE_END_DESCRIPTION", "Defeat the Ender Dragon and leave The End through its exit portal.");
            AchievementManager.AddAchievementDef(new AchievementDef
            {
                identifier = "TextTestFreeTheEnd",
                nameToken = "TEXTTEST_FREE_THE_END_NAME",
                descriptionToken = "TEXTTEST_FREE_THE_END_DESCRIPTION",
                unlockableRewardIdentifier = EnderDragonUnlock.cachedName
            });
        }
    }
}
