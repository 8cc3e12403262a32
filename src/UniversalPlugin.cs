using BepInEx;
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
            GameplayRuntimeBootstrap.Initialize(Logger);
            RoR2Application.onLoad += OnContentLoaded;
            Logger.LogInfo("[USU] Plug-in iniciado.");
        }

        private void OnContentLoaded()
        {
            Logger.LogInfo("[USU] Contenido del juego cargado.");
            SurvivorUnlockManager.RegisterChallengeAchievements(Logger);
        }
    }
}
