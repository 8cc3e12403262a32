// Stand-in for the game's run flow: Run start and destroy, stages, the run stopwatch, difficulty and the fixed update.
using System;
using System.Linq;
using UnityEngine;

namespace RoR2
{
    public enum DifficultyIndex
    {
        Normal = 1,
        Hard = 2
    }

    public partial class Run : MonoBehaviour
    {
        private float runStopwatch;

        public static Run instance { get; private set; }

        public static event Action<Run> onRunStartGlobal;
        public static event Action<Run> onRunDestroyGlobal;

        public DifficultyIndex selectedDifficulty { get; set; } = DifficultyIndex.Normal;

        public float GetRunStopwatch() => runStopwatch;

        /// <summary>
        /// The host starts a run: one master per connected network user (body from the user's
        /// preference), onRunStartGlobal, then the first stage.
        /// </summary>
        public static Run Begin(DifficultyIndex difficulty = DifficultyIndex.Normal, string firstSceneName = "golemplains")
        {
            if (instance != null)
            {
                Destroy(instance.gameObject);
            }

            Run run = new GameObject("Run").AddComponent<Run>();
            run.selectedDifficulty = difficulty;
            instance = run;
            foreach (NetworkUser user in NetworkUser.readOnlyInstancesList.ToArray())
            {
                CharacterMaster.CreatePlayerMaster(user);
            }

            onRunStartGlobal?.Invoke(run);
            run.BeginStage(firstSceneName);
            return run;
        }

        /// <summary>A new stage: its scene becomes the active scene, player bodies are (re)spawned, then Stage.onStageStartGlobal.</summary>
        public Stage BeginStage(string sceneName)
        {
            if (Stage.instance != null)
            {
                Destroy(Stage.instance.gameObject);
            }

            Stage stage = new GameObject("Stage " + sceneName).AddComponent<Stage>();
            stage.sceneDef = new SceneDef { baseSceneName = sceneName ?? "" };
            UnityEngine.SceneManagement.SceneManager.LoadScene(sceneName);
            Stage.instance = stage;
            foreach (PlayerCharacterMasterController pcm in PlayerCharacterMasterController.instances.ToArray())
            {
                if (pcm.master != null && pcm.master.bodyPrefab != null)
                {
                    pcm.master.SpawnBody();
                }
            }

            Stage.RaiseStageStart(stage);
            return stage;
        }

        /// <summary>The host ends the run: the Run object is destroyed, which raises onRunDestroyGlobal.</summary>
        public void End()
        {
            Destroy(gameObject);
        }

        internal void AdvanceStopwatch(float deltaTime)
        {
            runStopwatch += deltaTime;
        }

        private void OnDestroy()
        {
            if (ReferenceEquals(instance, this))
            {
                onRunDestroyGlobal?.Invoke(this);
                instance = null;
                foreach (PlayerCharacterMasterController pcm in PlayerCharacterMasterController.instances.ToArray())
                {
                    Destroy(pcm.gameObject);
                }

                if (Stage.instance != null)
                {
                    Destroy(Stage.instance.gameObject);
                }
            }
        }
    }

    public partial class SceneDef
    {
        public string baseSceneName { get; set; } = "";
    }

    public partial class Stage : MonoBehaviour
    {
        public static Stage instance { get; internal set; }
        public static event Action<Stage> onStageStartGlobal;

        public SceneDef sceneDef { get; set; }

        internal static void RaiseStageStart(Stage stage) => onStageStartGlobal?.Invoke(stage);

        private void OnDestroy()
        {
            if (ReferenceEquals(instance, this))
            {
                instance = null;
            }
        }
    }

    /// <summary>The stage's teleporter; the host adds it to a game object.</summary>
    public partial class TeleporterInteraction : MonoBehaviour
    {
        public static TeleporterInteraction instance { get; private set; }

        private void Awake()
        {
            instance = this;
        }

        private void OnDestroy()
        {
            if (ReferenceEquals(instance, this))
            {
                instance = null;
            }
        }
    }

    public static partial class RoR2Application
    {
        /// <summary>Raised once per fixed step of the game loop.</summary>
        public static event Action onFixedUpdate;

        /// <summary>The host's fixed step: advances the clock and the run stopwatch, then raises onFixedUpdate.</summary>
        public static void FixedStep(float deltaTime)
        {
            Time.time += deltaTime;
            Time.unscaledTime += deltaTime;
            if (Run.instance != null)
            {
                Run.instance.AdvanceStopwatch(deltaTime);
            }

            onFixedUpdate?.Invoke();
        }
    }
}
