/*
 * Picks the diary text for the Commando and Bayonetta encounter from three local-profile checks
 * taken in a fixed order: the Captain broadcast diary, then the mod diary for "BayoBody", then
 * whether Commando's slide utility is unlocked. ResolveBayonetta returns a whole text.
 * AppendCommandoIV adds a titled section to existing text. Both fall back to a corrupted
 * placeholder at the first check that fails, so a later check only matters once the earlier ones
 * pass.
 */
using System;
using RoR2;
using RoR2.Skills;

namespace UniversalSurvivorUnlocks
{
    internal static class USUCommandoBayonettaEncounterGate
    {
        internal static bool CaptainReady()
        {
            return VanillaBroadcastUSUDiary.IsUnlockedForLocalProfile();
        }

        internal static bool BayonettaReady()
        {
            return USUVanillaDiaryVictoryTracker.IsModDiaryIUnlockedForLocalProfile("BayoBody");
        }

        internal static bool HasTacticalSlide()
        {
            try
            {
                // With no local user or no profile there is nothing to test unlocks against, so
                // the slide counts as locked.
                if (LocalUserManager.GetFirstLocalUser() is not LocalUser user || user.userProfile == null)
                    return false;
                var prefab = BodyCatalog.FindBodyPrefab("CommandoBody");
                if (prefab == null)
                    return false;
                var skills = prefab.GetComponent<SkillLocator>();
                if (skills == null || skills.utility == null || skills.utility.skillFamily == null)
                    return false;
                // Only the first variant whose skillName or skillNameToken contains "slide"
                // (ignoring case) decides the result; a match without an unlockableDef returns
                // false.
                foreach (var variant in skills.utility.skillFamily.variants)
                {
                    if (variant.skillDef == null)
                        continue;
                    // Null names become empty strings so the IndexOf calls below cannot throw on
                    // them.
                    string sn = variant.skillDef.skillName ?? "";
                    string st = variant.skillDef.skillNameToken ?? "";
                    if (sn.IndexOf("slide", StringComparison.OrdinalIgnoreCase) < 0
                        && st.IndexOf("slide", StringComparison.OrdinalIgnoreCase) < 0)
                        continue;
                    if (variant.unlockableDef == null)
                        return false;
                    return user.userProfile.HasUnlockable(variant.unlockableDef);
                }
            }
            catch (Exception)
            {
            }

            // Reached when no variant matches or any lookup throws; a swallowed exception counts
            // as locked.
            return false;
        }

        private static string MissingCaptain(bool es)
        {
            return es
                ? "<color=#888888>[ARCHIVO CORRUPTO — SEÑAL INTERFERIDA]</color>\n<color=#666666>▓▒████░▓██▒████▓▒░███▓▒░</color>\n...a todas las unidades...\n▓▓▓▓▓▓▓▓▓▓▓▓▓▓\n...mantengan...\n▓██▒████▓▒██\n...un lugar al que regresar...\n▓▓▓▓▓▓▓▓▓▓"
                : "<color=#888888>[CORRUPTED FILE — SIGNAL INTERFERENCE]</color>\n<color=#666666>▓▒████░▓██▒████▓▒░███▓▒░</color>\n...to all units...\n▓▓▓▓▓▓▓▓▓▓▓▓▓▓\n...maintain...\n▓██▒████▓▒██\n...a place to return to...\n▓▓▓▓▓▓▓▓▓▓";
        }

        private static string MissingBayonetta(bool es)
        {
            return es
                ? "<color=#888888>[ARCHIVO CORRUPTO — REGISTRO NO RECUPERADO]</color>\n▓▒███▓████▒░▓██\n...dos pistolas...\n████▒▓███░▒████\n...una desconocida...\n▓▓▓▓▓▓▓▓▓▓▓▓▓▓"
                : "<color=#888888>[CORRUPTED FILE — RECORD NOT RECOVERED]</color>\n▓▒███▓████▒░▓██\n...two pistols...\n████▒▓███░▒████\n...a stranger...\n▓▓▓▓▓▓▓▓▓▓▓▓▓▓";
        }

        internal static string ResolveBayonetta(bool es)
        {
            // The Captain check comes first, so a missing Captain diary hides whether the
            // Bayonetta diary is unlocked.
            if (!CaptainReady())
                return MissingCaptain(es);
            if (!BayonettaReady())
                return MissingBayonetta(es);
            // Once both diaries are unlocked, the slide unlock picks the complete text over the
            // corrupt one.
            if (es)
                return HasTacticalSlide()
                    ? USUCommandoBayonettaTexts.BayonettaCompleteEs
                    : USUCommandoBayonettaTexts.BayonettaCorruptEs;
            return HasTacticalSlide()
                ? USUCommandoBayonettaTexts.BayonettaCompleteEn
                : USUCommandoBayonettaTexts.BayonettaCorruptEn;
        }

        /// <summary>Appends Commando's Log IV section to the given text unless it is already there.</summary>
        internal static string AppendCommandoIV(string original, bool es)
        {
            // A null original becomes empty, and trimming trailing whitespace keeps the "\n\n"
            // separator below at exactly one blank line.
            string o = (original ?? "").TrimEnd();
            // The title fragment is checked in both languages, so repeated calls or a change of
            // language never append the section twice.
            if (o.IndexOf("Signals Among the Ruins", StringComparison.OrdinalIgnoreCase) >= 0
                || o.IndexOf("Señales entre las ruinas", StringComparison.OrdinalIgnoreCase) >= 0)
                return o;
            string title = es
                ? "Diario IV — Señales entre las ruinas (USU)"
                : "Log IV — Signals Among the Ruins (USU)";
            // This is the same gate order as ResolveBayonetta, but it selects the Commando texts.
            string tRead;
            if (!CaptainReady())
                tRead = MissingCaptain(es);
            else if (!BayonettaReady())
                tRead = MissingBayonetta(es);
            else
            {
                tRead = es
                    ? (HasTacticalSlide()
                        ? USUCommandoBayonettaTexts.CommandoCompleteEs
                        : USUCommandoBayonettaTexts.CommandoCorruptEs)
                    : (HasTacticalSlide()
                        ? USUCommandoBayonettaTexts.CommandoCompleteEn
                        : USUCommandoBayonettaTexts.CommandoCorruptEn);
            }
            // Unity rich-text size and bold tags set the section title apart from the body text.
            return o + "\n\n<size=18><b>" + title + "</b></size>\n" + tRead;
        }
    }
}
