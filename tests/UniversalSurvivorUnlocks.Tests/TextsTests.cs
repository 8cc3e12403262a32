/*
 * Tests how the plug-in's texts behave: Spanish skill texts, unlock hints that follow the current
 * language, and lore that changes with flags stored per profile. Every test shares the one
 * PluginFixture start. Each test signs in a Player with its own profile name, triggers events such
 * as a run's game over, an unlockable grant or a finished mission, and then reads language tokens.
 * Profile names differ between tests, so the flag files kept per profile do not mix. InSpanish
 * switches the current language only for the read it wraps.
 */
using System;
using System.IO;
using System.Text;
using RoR2;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace UniversalSurvivorUnlocks.Tests
{
    /// <summary>
    /// Being in the "Plugin" collection gives these tests the shared PluginFixture, and xUnit does
    /// not run them in parallel with the collection's other test classes.
    /// </summary>
    [Collection("Plugin")]
    public sealed class TextsTests
    {
        private readonly PluginFixture plugin;

        public TextsTests(PluginFixture plugin)
        {
            this.plugin = plugin;
        }

        /// <summary>
        /// The first local user signs in with a profile of its own and connects playing one body;
        /// disposing signs the previous profile back in.
        /// </summary>
        private sealed class Player : IDisposable
        {
            private readonly LocalUser local = HostContent.LocalUser;
            private readonly UserProfile previousProfile;
            private readonly NetworkUser previousUser;
            private readonly GameObject master;

            public Player(string profileName, string bodyName)
            {
                // Both the old profile and the old network user are saved before anything is
                // swapped, so Dispose can restore exactly what was there before.
                previousProfile = local.userProfile;
                previousUser = local.currentNetworkUser;
                Profile = new UserProfile { name = profileName, fileName = profileName + ".xml" };
                local.userProfile = Profile;
                User = NetworkUser.Connect(profileName, bodyName, local);
                master = new GameObject("Master " + profileName);
                // If the catalog has no prefab with that body name, a bare object with the name is
                // used, so the master still reports the body by name.
                master.AddComponent<CharacterMaster>().bodyPrefab = BodyCatalog.FindBodyPrefab(bodyName) ?? new GameObject(bodyName);
                master.AddComponent<PlayerCharacterMasterController>().networkUser = User;
            }

            public UserProfile Profile { get; }

            public NetworkUser User { get; }

            public void Dispose()
            {
                // The master goes first, then the connection, and the previous profile and user
                // are restored last. The next Player then starts from the state that was there
                // before this one.
                Object.Destroy(master);
                User.Disconnect();
                local.userProfile = previousProfile;
                local.currentNetworkUser = previousUser;
            }
        }

        /// <summary>
        /// Each call creates a fresh Run only to begin its game over with the named ending, and
        /// then removes it, so no run stays alive between calls.
        /// </summary>
        private static void GameOver(string ending)
        {
            Run run = new GameObject("Run").AddComponent<Run>();
            run.BeginGameOver(new GameEndingDef { cachedName = ending });
            Object.Destroy(run.gameObject);
        }

        private static T InSpanish<T>(Func<T> read)
        {
            Language.SetCurrentLanguage("es-419");
            try
            {
                return read();
            }
            finally
            {
                // This runs in finally, so English comes back even when the read throws. Otherwise
                // lookups in later tests would come back in Spanish.
                Language.SetCurrentLanguage("en");
            }
        }

        /// <summary>
        /// Counts non-overlapping occurrences from the length removed. For "abXYabXY" and "XY": (8
        /// − 4) / 2 = 2. The part must not be empty, since Replace rejects an empty old value.
        /// </summary>
        private static int Count(string text, string part) => (text.Length - text.Replace(part, "").Length) / part.Length;

        /// <summary>
        /// Base64 of the UTF-8 bytes with '/' and '+' swapped for '_' and '-' and the padding
        /// trimmed, which makes it usable as a file or folder name. For example, "ab" gives "YWI="
        /// and then "YWI".
        /// </summary>
        private static string SafeId(string profile) => Convert.ToBase64String(Encoding.UTF8.GetBytes(profile)).Replace('/', '_').Replace('+', '-').TrimEnd('=');

        [Fact]
        public void KnightSkillTextIsRegisteredInSpanishFromItsLiveEnglish()
        {
            Assert.Equal(
                "Ataca e inflige <style=cIsDamage>200% de daño</style>. Apunta hacia arriba para atacar hacia arriba; apunta hacia abajo en el aire para rebotar sobre los enemigos.",
                Language.GetString("VIBON_KNIGHT_PRIMARY_NAIL_DESCRIPTION", "es-419"));
            Assert.Equal("Aguijón", Language.GetString("VIBON_KNIGHT_PRIMARY_NAIL_NAME", "es-ES"));
            // The live English of this skill lacks the expected wording: its Spanish is withheld.
            Assert.Equal(
                "Conjure a spirit that flies forward for <style=cIsDamage>300% damage</style>.",
                Language.GetString("VIBON_KNIGHT_SECONDARY_SPIRIT_DESCRIPTION", "es-419"));
        }

        [Fact]
        public void FreeTheEndHowToUnlockReadsInSpanish()
        {
            string how = InSpanish(() => plugin.EnderDragonUnlock.getHowToUnlockString());

            Assert.Equal("Completa el desafío «Liberar el End» para desbloquear.\nDerrota al Dragón del End y abandona el End a través de su portal de salida.", how);
            Assert.Equal("Dragón del End", Language.GetString("TEXTTEST_ENDER_SKIN_NAME", "es-419"));
            // This read happens after English is restored, which shows the how-to text follows the
            // current language on each call.
            Assert.Contains("Free the End", plugin.EnderDragonUnlock.getHowToUnlockString());
        }

        [Fact]
        public void VanillaLoreGainsDiaryIIAndTheBroadcastHintOncePerLookup()
        {
            using (new Player("texts-huntress", "HuntressBody"))
            {
                string lore = Language.GetString("HUNTRESSBODY_LORE");
                // The lore token is read twice in one Spanish session. The assertions that follow
                // check that a second lookup adds nothing more.
                string[] spanish = InSpanish(() => new[] { Language.GetString("HUNTRESSBODY_LORE"), Language.GetString("HUNTRESSBODY_LORE") });

                Assert.StartsWith("Field notes about Huntress.\n\n<size=18><b>Log II — A Hunter's Trail (USU)</b></size>\n", lore);
                Assert.Contains("<b>Log III — A Signal Among Survivors (USU)</b></size>\n<color=#888888>LOG III · SIGNAL INTERFERENCE</color>", lore);
                Assert.Equal(spanish[0], spanish[1]);
                Assert.Equal(1, Count(spanish[1], "Diario II —"));
                Assert.Equal(1, Count(spanish[1], "Diario III —"));
            }

            using (new Player("texts-loader", "LoaderBody"))
            {
                // A fresh profile that has seen no Captain broadcast gets one damaged Log III
                // entry in Spanish.
                string loader = InSpanish(() => Language.GetString("LOADERBODY_LORE"));

                Assert.Equal(1, Count(loader, "Diario III — [DATOS DAÑADOS]"));
            }
        }

        [Fact]
        public void CaptainMoonEscapeWritesTheProfileFlagsAndOpensTheBroadcast()
        {
            using (new Player("texts-captain", "CaptainBody"))
            {
                GameOver("MainEnding");
                string lore = Language.GetString("HUNTRESSBODY_LORE");

                string root = Path.Combine(plugin.ConfigFolder, "UniversalSurvivorUnlocks");
                // Diary II flags sit in a folder per profile with one file per body, while Diary
                // III keeps a single flag per profile.
                Assert.True(File.Exists(Path.Combine(root, "VanillaDiaryII", SafeId("texts-captain"), "CaptainBody.flag")));
                Assert.True(File.Exists(Path.Combine(root, "VanillaDiaryIII", SafeId("texts-captain") + ".flag")));
                Assert.Contains("UES SAFE TRAVELS — GENERAL BROADCAST", lore);
                Assert.Contains("The expedition signal reached her while tracking a trail.", lore);
            }
        }

        [Fact]
        public void EncounterGatesStayClosedUntilTheCaptainBroadcastAndTheSurvivorsWin()
        {
            string beforeBroadcast;
            string afterBroadcast;
            string bayonettaBefore;
            string bayonettaAfter;
            using (new Player("texts-scout", "ScoutBody"))
            {
                GameOver("ObliterationEnding");
                beforeBroadcast = Language.GetString("KENKO_SCOUT_LORE");
                bayonettaBefore = Language.GetString("PSYCHE_BAYO_LORE");
            }

            // The profile name is the same as in the first block, so its flags carry over and only
            // the body changes. The order of the three blocks is what the assertions depend on.
            using (new Player("texts-scout", "CaptainBody"))
            {
                GameOver("MainEnding");
                afterBroadcast = Language.GetString("KENKO_SCOUT_LORE");
            }

            using (new Player("texts-scout", "BayoBody"))
            {
                GameOver("MainEnding");
                bayonettaAfter = Language.GetString("PSYCHE_BAYO_LORE");
            }

            Assert.Contains("...position established...", beforeBroadcast);
            Assert.DoesNotContain("position established", afterBroadcast);
            Assert.DoesNotContain("Locked", afterBroadcast);
            Assert.True(afterBroadcast.Length > 1000);
            Assert.StartsWith("<color=#888888>[CORRUPTED FILE — SIGNAL INTERFERENCE]</color>", bayonettaBefore);
            Assert.StartsWith("<size=22><b>Bayonetta — Log I: An Audience Without Angels</b></size>", bayonettaAfter);
        }

        [Fact]
        public void DiaryIIIsLockedUntilTheSurvivorWinsARun()
        {
            using (new Player("texts-engi", "EngiBody"))
            {
                string locked = Language.GetString("ENGIBODY_LORE");
                // A LimboEnding leaves the entry unchanged, while the ObliterationEnding
                // afterwards opens it.
                GameOver("LimboEnding");
                string afterLoss = Language.GetString("ENGIBODY_LORE");
                GameOver("ObliterationEnding");
                string unlocked = Language.GetString("ENGIBODY_LORE");

                Assert.Contains("<b>Log II — Locked (USU)</b>", locked);
                Assert.Equal(locked, afterLoss);
                Assert.Contains("<b>Log II — Beyond the Blueprints (USU)</b>", unlocked);
                Assert.DoesNotContain("Locked (USU)", unlocked);
            }
        }

        [Fact]
        public void AcridUnlockRecordsTheBodyThePlayerWasUsing()
        {
            using (Player player = new Player("texts-acrid", "CommandoBody"))
            {
                string before = Language.GetString("CROCOBODY_LORE");
                player.Profile.GrantUnlockable(plugin.AcridUnlock);
                string after = Language.GetString("CROCOBODY_LORE");

                Assert.DoesNotContain("Log II —", before);
                Assert.Contains("<b>Log II — The Hunger to Be Free (USU)</b>", after);
                // A leading byte order mark is trimmed, so a file written with one still matches
                // the stored body name.
                Assert.Equal("Commando", File.ReadAllText(Path.Combine(plugin.ConfigFolder, "UniversalSurvivorUnlocks", "diaries", "acrid-" + SafeId("texts-acrid") + ".txt")).Trim('\uFEFF'));
            }
        }

        [Fact]
        public void HunkEscapeCompletionStoresTheRouteTheLoreShowsItsAnnexAndTheMedalIsShown()
        {
            using (Player player = new Player("texts-hunk", "RtCommandoBody"))
            {
                string before = Language.GetString("ROB_HUNK_BODY_LORE");
                // The mission's first route gets the id "hunk_escape", and the test then expects
                // the lore annex and the escape medal to appear after the run finishes.
                RuntimeKit.GiveMission("RobHunkBody", RuntimeKit.Objective("Kill", 1)).Routes[0].Id = "hunk_escape";
                Run.Begin();
                RuntimeKit.Kill(RuntimeKit.Body(player.User), RuntimeKit.Monster());
                RuntimeKit.Finish();
                string after = Language.GetString("ROB_HUNK_BODY_LORE");

                Assert.StartsWith("[U.S.S. FIELD RECORDER — PARTIAL RECOVERY]", before);
                Assert.DoesNotContain("ANNEX A", before);
                Assert.StartsWith(before + "\n\nANNEX A — RECRUITMENT AUTHORIZED", after);
                // plugin.Lines holds every BepInEx log message the fixture has captured, so the
                // medal line is searched for among them.
                Assert.Contains(plugin.Lines, l => l.StartsWith("[USU MEDAL] HUNK | Desenlace: escape"));
            }
        }
    }
}
