/*
 * Describes one modded survivor for the unlock framework and, once it is installed, registers its
 * achievement name and description in es-419, es-ES and English.
 */
using BepInEx.Logging;

namespace UniversalSurvivorUnlocks
{
    public sealed class CelestialWarTankDefinition : SurvivorDefinition
    {
        public override string SourceIdentifier { get { return CWTCampaignIdentity.ContentPackIdentifier; } }
        public override string BodyName { get { return CWTCampaignIdentity.BodyName; } }
        public override string DefinitionName { get { return "Celestial War Tank (Billy)"; } }
        /// <summary>
        /// Whether a survivor is this one is decided entirely by CWTCampaignIdentity.Observe.
        /// </summary>
        public override bool Matches(SurvivorInfo survivor) { return CWTCampaignIdentity.Observe(survivor); }
        public override void RegisterInstalledLocalization(SurvivorInfo survivor, ManualLogSource logger)
        {
            if (survivor == null || !Matches(survivor)) return;
            // Keys are this prefix plus _ACHIEVEMENT_NAME or _ACHIEVEMENT_DESCRIPTION; both
            // Spanish locales get identical text, and the \n puts a fixed line break in each
            // description.
            string prefix = SurvivorLocalization.GetOfficialTokenPrefix(survivor.BodyName);
            R2API.LanguageAPI.Add(prefix + "_ACHIEVEMENT_NAME", "Campaña de acero: Dominio terrestre", "es-419");
            R2API.LanguageAPI.Add(prefix + "_ACHIEVEMENT_DESCRIPTION", "Que ningún terreno detenga al acero;\ndomina 4 frentes y vence al Carroñero.", "es-419");
            R2API.LanguageAPI.Add(prefix + "_ACHIEVEMENT_NAME", "Campaña de acero: Dominio terrestre", "es-ES");
            R2API.LanguageAPI.Add(prefix + "_ACHIEVEMENT_DESCRIPTION", "Que ningún terreno detenga al acero;\ndomina 4 frentes y vence al Carroñero.", "es-ES");
            R2API.LanguageAPI.Add(prefix + "_ACHIEVEMENT_NAME", "Steel Campaign: Land Supremacy", "en");
            R2API.LanguageAPI.Add(prefix + "_ACHIEVEMENT_DESCRIPTION", "Let no terrain stop the steel;\nconquer four fronts and defeat a Scavenger.", "en");
        }
    }
}
