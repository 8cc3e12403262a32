/*
 * Builds the fixed list of built-in presets once, each through Recipe and Objective, which turn an
 * id, target body, name, description and objectives into a MissionPreset. The preset's mission has
 * one single-run route named main, or no route at all. GetAll copies that list on every call and
 * appends the steel campaign preset whenever CWTCampaignIdentity.Detected is true at that moment,
 * so the campaign preset follows detection rather than being stored. GetOfficial and Get both work
 * from GetAll: the first filters by the official registry, and the second looks up one preset by
 * id, ignoring case.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Presets oficiales integrados: uno por cada entrada del registro oficial cuya misión describe
    /// el propio mod (un handler de objetivo que nombra al survivor, o una campaña que comprueba el
    /// preset). Las demás entradas del registro no tienen preset y no hay presets Legacy.
    /// </summary>
    public static class BuiltInMissionPresetCatalog
    {
        /// <summary>
        /// Ten presets built once when the type loads. Nine carry objectives and get a route. The
        /// AH-64 one passes no objective, so its mission has no route. Extra objective rules travel
        /// in the JObject parameters, such as requiredItemCount 10 for the cube preset.
        /// </summary>
        private static readonly List<MissionPreset> Fixed = new List<MissionPreset>
        {
            MissionModeConfiguration.Mixed(Recipe("creator.official.darthvader.counterorder_66", "DarthVaderBody", "Contraorden 66",
                "Con Mercenario y el Cubo, elimina 66 enemigos.",
                Objective("vader_cube_66", "VaderCubeKills", 66, new JObject { ["requiredItemCount"] = 10 }))),
            MissionModeConfiguration.Mixed(Recipe("creator.official.knight.beyond_the_shell", "KnightBody", "Más allá del caparazón",
                "Como REX, lanza 40 calaveras espectrales.",
                Objective("knight_skulls_40", "KnightSkullLaunches", 40))),
            MissionModeConfiguration.Individual(Recipe("creator.official.shadow.omega_protocol", "ShadowBody", "Protocolo Omega",
                "Como MUL-T, acierta con el arma de poder.",
                Objective("shadow_power_weapon", "ShadowPowerWeaponHits", 1, new JObject { ["weapon"] = "nail" }))),
            MissionModeConfiguration.Individual(Recipe("creator.official.sonic.rolling_at_speed_of_sound", "SonicBody", "A la velocidad del sonido",
                "Como MUL-T, golpea enemigos en plena carrera.",
                Objective("sonic_transport", "SonicTransportHits", 1))),
            MissionModeConfiguration.Mixed(Recipe("creator.official.hornet.wind_loom", "HornetBody", "Telar del viento",
                "Como Loader en el cementerio de naves,\nengancha y elimina 9 enemigos voladores.",
                Objective("hornet_flying_9", "HornetGrappleFlyingKills", 9))),
            MissionModeConfiguration.Individual(Recipe("creator.official.help.reconstruction_clean_v2", "RobUltronBody", "Reconstrucción limpia",
                "Desguaza drones, repara el de emergencia\ny usa su rayo.",
                Objective("help_scrap_healing", "HelPScrapHealing", 1),
                Objective("help_scrap_gunner", "HelPScrapGunner", 1),
                Objective("help_repair_emergency", "HelPRepairEmergency", 1),
                Objective("help_emergency_beam", "HelPEmergencyBeam", 1))),
            MissionModeConfiguration.Mixed(Recipe("creator.official.tinkaton.forged_in_scrap", "TinkatonBody", "Forjada en chatarra",
                "Convierte 6 objetos en chatarra.",
                Objective("scrap_6", "ScrapItems", 6))),
            MissionModeConfiguration.Mixed(Recipe("creator.official.gwen.threads_and_needles", "GwenBody", "Hilos y agujas",
                "Con 2 Dagas ceremoniales, golpea enemigos\nexpuestos con el impulso de Mercenario.",
                Objective("gwen_expose_dash", "ExposeDashHits", 1, new JObject { ["requiredItem"] = "Dagger", ["requiredItemCount"] = 2 }))),
            MissionModeConfiguration.Individual(Recipe("creator.official.bayonetta.dance_without_wounds", "BayoBody", "Danza sin heridas",
                "Como Comando, elimina tras esquivar.",
                Objective("bayonetta_dodge_kills", "BayonettaDodgeKills", 1, new JObject { ["secondsAfterDodge"] = 4, ["damagePenalty"] = 2 }))),
            MissionModeConfiguration.Individual(Recipe("creator.official.ah64.air_supremacy", "AH64Body", "Supremacía aérea",
                "Completa la campaña aérea del AH-64."))
        };

        /// <summary>Every built-in preset; the CWT campaign preset only while that survivor is detected.</summary>
        public static IReadOnlyList<MissionPreset> GetAll()
        {
            // A fresh copy on each call, so a caller may change the returned list without touching
            // Fixed.
            List<MissionPreset> all = new List<MissionPreset>(Fixed);
            // Read at every call, so the campaign preset appears only while detection holds. Its
            // target body comes from CWTCampaignIdentity.BodyName, not from a fixed name.
            if (CWTCampaignIdentity.Detected)
            {
                all.Add(MissionModeConfiguration.Individual(Recipe("creator.official.celestialwar_tank.steel_campaign", CWTCampaignIdentity.BodyName,
                    "Campaña de acero", "Domina 4 frentes y vence al Carroñero.")));
            }

            return all;
        }

        public static IReadOnlyList<MissionPreset> GetOfficial()
        {
            // The cast holds because GetAll always builds a List. FindAll then keeps, in catalog
            // order, only the presets whose id the official registry accepts.
            return ((List<MissionPreset>)GetAll()).FindAll(p => OfficialMissionPresetRegistry.IsOfficialPresetId(p.PresetId));
        }

        /// <summary>The preset with this id (trimmed, any case), or null.</summary>
        public static MissionPreset Get(string presetId)
        {
            // A null id becomes empty and surrounding spaces are cut, so "
            // Creator.Official.Knight.Beyond_The_Shell " still finds the knight preset. A blank id
            // returns null without building the list.
            string id = presetId?.Trim() ?? "";
            if (id.Length == 0)
            {
                return null;
            }

            // Linear scan of a freshly built list where the first match wins. The shown ids are
            // all distinct, so at most one preset can match.
            foreach (MissionPreset preset in GetAll())
            {
                if (string.Equals(preset.PresetId, id, StringComparison.OrdinalIgnoreCase))
                {
                    return preset;
                }
            }

            return null;
        }

        /// <summary>
        /// A campaign preset has no route: its campaign tracker follows the progress across runs.
        /// </summary>
        private static MissionPreset Recipe(string presetId, string body, string name, string description, params MissionObjective[] objectives)
        {
            MissionDefinition mission = new MissionDefinition();
            // With no objectives no route is added. Otherwise every objective goes into one route
            // named main that must be finished within a single run.
            if (objectives.Length > 0)
            {
                mission.Routes.Add(new MissionRoute
                {
                    Id = "main",
                    Objectives = new List<MissionObjective>(objectives),
                    Rules = new MissionRules { SingleRun = true }
                });
            }

            // Every built-in preset gets the CharacterRecipe category, and TargetBody is the
            // survivor body the mission belongs to.
            return new MissionPreset
            {
                PresetId = presetId,
                Name = name,
                Category = MissionPresetCategories.CharacterRecipe,
                TargetBody = body,
                Description = description,
                Mission = mission
            };
        }

        private static MissionObjective Objective(string id, string type, int amount, JObject parameters = null)
        {
            // Parameters is never null on a built-in objective, because a missing JObject becomes
            // an empty one and handlers can read keys without a null check.
            return new MissionObjective
            {
                Id = id,
                Type = type,
                Amount = amount,
                Parameters = parameters ?? new JObject()
            };
        }
    }
}
