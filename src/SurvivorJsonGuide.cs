/*
 * Holds the help block written at the top of Survivors.json: a title, a list of instructions and a
 * complete sample challenge. The sample is a Custom, user-selected mission with one route and one
 * objective. A new file gets all of these defaults, and Newtonsoft.Json fills this object from the
 * file on load.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Guía al principio de Survivors.json: cómo editar los desafíos, con un ejemplo.
    /// </summary>
    public class SurvivorJsonGuide
    {
        [JsonProperty("title", Order = 1)]
        public string Title { get; set; } = "Guía de Survivors.json";

        /// <summary>
        /// Replace makes a loaded list take the place of this default list. Under the
        /// deserializer's default handling, the loaded strings would be appended to the six
        /// defaults instead, so the list would grow on every load and save.
        /// </summary>
        [JsonProperty("instructions", Order = 2, ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<string> Instructions { get; set; } = new List<string>
        {
            "Cada survivor instalado tiene una entrada en availableSurvivors con su desafío (challenge).",
            "challenge.enabled activa la misión USU; missionConfig.provider elige quién gobierna el desbloqueo: Original, USU o Custom.",
            "missionConfig.source indica la fuente activa: Preset, Generated o Custom; cada fuente guarda su propia ranura.",
            "Una misión editada a mano dentro de Mission se conserva como Custom en la siguiente carga.",
            "Los survivors que ya no están instalados pasan a unavailableSurvivors y su misión queda en dormantMissions hasta que vuelvan.",
            "Las claves desconocidas se conservan al reescribir el archivo."
        };

        /// <summary>
        /// This is only a sample: the manager's sync reads challenges from the two survivor lists,
        /// never from the guide.
        /// </summary>
        [JsonProperty("exampleChallenge", Order = 3)]
        public SurvivorChallengeJson ExampleChallenge { get; set; } = new SurvivorChallengeJson
        {
            Enabled = true,
            Name = "Ejemplo: 30 eliminaciones",
            Description = "Elimina 30 enemigos en una partida.",
            Type = "MissionV2",
            MissionConfig = new MissionConfiguration
            {
                Provider = UnlockProviderKind.Custom,
                SelectionMode = UnlockSelectionMode.UserSelected,
                Source = "Custom"
            },
            Mission = new MissionDefinition
            {
                Routes = new List<MissionRoute>
                {
                    new MissionRoute
                    {
                        Id = "main",
                        Rules = new MissionRules { SingleRun = true },
                        Objectives = new List<MissionObjective>
                        {
                            new MissionObjective
                            {
                                Id = "kills_30",
                                Type = "Kill",
                                Amount = 30,
                                Target = new MissionTarget { Category = "AnyEnemy" }
                            }
                        }
                    }
                }
            }
        };

        /// <summary>
        /// Keys added inside the guide block are kept and written back on save.
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, JToken> ExtraData { get; set; } = new Dictionary<string, JToken>();
    }
}
