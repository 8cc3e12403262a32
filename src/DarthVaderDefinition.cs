/*
 * Describes one modded survivor, matched by body name, and supplies its localized text.
 * Registration passes the lore pair to the diary token resolver and hands the survivor to the
 * skill localization class. The description and lore resolvers pick their text from the current
 * language name each time they are called.
 */
using System;
using BepInEx.Logging;
using R2API;

namespace UniversalSurvivorUnlocks
{
    public sealed class DarthVaderDefinition : SurvivorDefinition
    {
        private const string VaderSpanishOverview = "Darth Vader es un superviviente resistente que sacrifica movilidad a cambio de supervivencia.\n\n<color=#CCD3E0>< ! > Las bonificaciones de velocidad de ataque y de movimiento no aumentan directamente esos atributos.\n\n< ! > La velocidad de ataque adicional se convierte en daño, y la velocidad de movimiento adicional en armadura.\n\n< ! > Ira desatada elimina los límites de ambas velocidades y permite aprovechar esas bonificaciones.\n\n< ! > La Fuerza afecta a los objetivos situados en un cono frente a Vader.</color>";
        public override string SourceIdentifier { get { return "com.PopcornFactory.DarthVaderMod"; } }
        public override string BodyName { get { return "DarthVaderBody"; } }
        public override string DefinitionName { get { return "Darth Vader"; } }
        /// <summary>
        /// The IsModded check excludes any non-modded survivor that shares the body name.
        /// </summary>
        public override bool Matches(SurvivorInfo survivor)
        {
            return survivor != null && survivor.IsModded && string.Equals(survivor.BodyName, BodyName, StringComparison.OrdinalIgnoreCase);
        }
        public override void RegisterInstalledLocalization(SurvivorInfo survivor, ManualLogSource logger)
        {
            // Matches already rejects null, so the calls below only ever receive a matching
            // survivor.
            if (!Matches(survivor)) return;
            NewSurvivorDiaryTokenResolver.Register(survivor, BodyName, DarthVaderLore.SpanishLore, DarthVaderLore.EnglishLore, logger);
            DarthVaderSkillLocalization.RegisterFor(survivor, logger);
        }
        public override string ResolveDescription(SurvivorContentProfile profile, string fallback)
        {
            string language = RoR2.Language.currentLanguageName ?? "";
            // ?? binds tighter than ?:, so a non-Spanish language returns fallback, or empty when
            // fallback is null; for example, es-419 gives the Spanish overview and en gives
            // fallback.
            return language.StartsWith("es", StringComparison.OrdinalIgnoreCase) ? VaderSpanishOverview : fallback ?? "";
        }
        public override string ResolveLore(SurvivorContentProfile profile, string fallback)
        {
            string language = RoR2.Language.currentLanguageName ?? "";
            if (language.StartsWith("es", StringComparison.OrdinalIgnoreCase)) return DarthVaderLore.SpanishLore;
            if (language.StartsWith("en", StringComparison.OrdinalIgnoreCase)) return DarthVaderLore.EnglishLore;
            // Other languages keep a non-blank fallback; a blank one falls back to the English
            // lore.
            return string.IsNullOrWhiteSpace(fallback) ? DarthVaderLore.EnglishLore : fallback;
        }
    }
}
