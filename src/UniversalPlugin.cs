using System.Collections.Generic;
using System.Linq;
using BepInEx;
using R2API.Networking;
using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// The plug-in's start. Awake binds the settings and starts the gameplay runtime; the content
    /// start waits for the game's catalogs (RoR2Application.onLoad).
    /// </summary>
    [BepInPlugin("com.dalbelix.UniversalSurvivorUnlocks", "UniversalSurvivorUnlocks", "0.4.0")]
    public class UniversalPlugin : BaseUnityPlugin
    {
        private void Awake()
        {
            UsuLog.Initialize(Config);
            NetworkingAPI.RegisterMessageType<USUVanillaDiaryVictoryMessage>();
            GameplayRuntimeBootstrap.Initialize(Logger);
            RoR2Application.onLoad += OnContentLoaded;
            Logger.LogInfo("[USU] Plug-in iniciado.");
        }

        private void OnContentLoaded()
        {
            Logger.LogInfo("[USU] Contenido del juego cargado.");
            IReadOnlyList<SurvivorContentProfile> profiles = ContentCatalogReflection.ReadSurvivorProfiles(Logger);
            List<SurvivorInfo> survivors = profiles.Select(p => p.SurvivorInfo).ToList();
            SurvivorJsonManager.Initialize(survivors, Logger);
            RegisterSurvivorTexts(survivors);
            TheEndAchievementLocalization.Register(Logger);
            HunkLoreRouteStore.RegisterNativeLoreHook(Logger);
            RunAnalysisPipeline(profiles, survivors);
            SurvivorUnlockManager.RegisterChallengeAchievements(Logger);
            // No legacy presets are made: the validator reports the registry entries without one.
            MissionAuthorityIntegrityValidator.Validate(Logger, BuiltInMissionPresetCatalog.GetOfficial(), new List<MissionPreset>());
            PersistenceMigrationAuditService.Audit(Logger);
        }

        /// <summary>
        /// Profiles, local power, challenge tiers and template compatibility of every installed
        /// survivor; then the generated missions of those no other authority governs, written to
        /// Survivors.json.
        /// </summary>
        private void RunAnalysisPipeline(IReadOnlyList<SurvivorContentProfile> profiles, IReadOnlyList<SurvivorInfo> survivors)
        {
            MissionProfileService.Initialize(profiles, Logger);
            LocalPowerAssessmentService.Initialize(MissionProfileService.GetAll(), Logger);
            ChallengeTierService.Initialize(LocalPowerAssessmentService.GetAll(), Logger);
            MissionTemplateCompatibilityService.Initialize(MissionProfileService.GetAll(), ChallengeTierService.GetAll(), Logger);
            DeterministicMissionGeneratorService.Initialize(MissionProfileService.GetAll(), Logger);
            GeneratedMissionRuntimeMaterializer.Initialize(survivors, MissionProfileService.GetAll(), Logger);
            GeneratedMissionRuntimeMaterializer.PersistGeneratedMissions();
        }

        /// <summary>
        /// Each survivor definition registers its texts for the installed survivors it matches.
        /// </summary>
        private void RegisterSurvivorTexts(IEnumerable<SurvivorInfo> survivors)
        {
            int registered = 0;
            foreach (SurvivorInfo survivor in survivors)
            {
                foreach (SurvivorDefinition definition in SurvivorDefinitionRegistry.Registered)
                {
                    if (definition.Matches(survivor))
                    {
                        definition.RegisterInstalledLocalization(survivor, Logger);
                        registered++;
                    }
                }
            }

            Logger.LogInfo("[LOCALIZATION] Textos de supervivientes registrados: " + registered + ".");
        }
    }
}
