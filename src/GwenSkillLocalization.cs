/*
 * Adds Spanish overlays for Gwen's skill names, skill descriptions, passive and skin names, each
 * applied to both "es-419" and "es-ES". RegisterFor finds the game's skill list through
 * reflection, keeps skills whose name token contains "Gwen", and matches each skill's current
 * English name against a fixed table. A curated Spanish description replaces a skill's description
 * only if the English text still contains every expected stat string for that token.
 * RegisterPassive and RegisterSkins take their tokens or survivor from the caller. All four paths
 * write through AddSpanish, which shares one record of applied language and token pairs, so
 * repeated registration adds no duplicate overlays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using RoR2;
using RoR2.ContentManagement;
using RoR2.Skills;
using R2API;
using Newtonsoft.Json;
using UnityEngine;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Adds Spanish names and descriptions for Gwen's abilities and skins.
    /// </summary>
    internal static class GwenSkillLocalization{
        /// <summary>
        /// Applied only when the current English passive text still mentions all three phrases that
        /// RegisterPassive checks; otherwise the English text is kept.
        /// </summary>
        private const string SpanishPassive=
            "Los Cortes sagrados de Gwen, el centro de ¡Corta, corta! y " +
            "Labores de aguja infligen daño adicional según la salud " +
            "máxima del objetivo.";

        /// <summary>
        /// Builds the skill list first, then translates names, then descriptions. A skill's
        /// description is considered only after its name matched, so an unmatched name skips both.
        /// </summary>
        internal static void RegisterFor(BepInEx.Logging.ManualLogSource logger)
        {
            // Any reflection or language failure is caught below and logged as one warning, so the
            // caller never sees an exception and translations added before the failure stay in
            // place.
            try
            {
                Type type=typeof(SkillCatalog);
                BindingFlags flags=BindingFlags.Static|BindingFlags.Public|
                    BindingFlags.NonPublic;
                IEnumerable skills=null;

                // Tries the two known member names in order, a static field first and then a
                // property of the same name, and stops at the first one that yields an
                // IEnumerable.
                foreach(string name in new[]{"allSkillDefs","skillDefs"})
                {
                    FieldInfo field=type.GetField(name,flags);
                    if(field!=null)
                        skills=field.GetValue(null) as IEnumerable;
                    // A field that exists but holds null or a non-enumerable value still falls
                    // through to the property lookup.
                    if(skills==null)
                    {
                        PropertyInfo property=type.GetProperty(name,flags);
                        // Indexed properties are skipped because they cannot be read without
                        // arguments.
                        if(property!=null&&property.GetIndexParameters().Length==0)
                            skills=property.GetValue(null,null) as IEnumerable;
                    }
                    if(skills!=null)break;
                }

                if(skills==null)
                {
                    // Fallback scan over every static field. The first one whose declared
                    // collection type holds SkillDef is used, even if that collection is currently
                    // empty.
                    foreach(FieldInfo field in type.GetFields(flags))
                    {
                        // Strings are enumerable (of char), so they are excluded before the type
                        // test.
                        if(field.FieldType==typeof(string))continue;
                        IEnumerable candidate=
                            field.GetValue(null) as IEnumerable;
                        if(candidate!=null&&ContainsSkillDef(candidate))
                        {
                            skills=candidate;
                            break;
                        }
                    }
                }

                if(skills==null)
                {
                    logger?.LogWarning(
                        "[Gwen LOCALIZATION] SkillCatalog no ofrece una " +
                        "colección de skills; no se aplicaron traducciones.");
                    return;
                }

                int names=0;
                int descriptions=0;
                foreach(object item in skills)
                {
                    // Non-SkillDef entries are ignored so the fallback collection may be loosely
                    // typed.
                    SkillDef skill=item as SkillDef;
                    if(skill==null)continue;
                    string token=skill.skillNameToken;
                    // The filter is a case-insensitive substring test on the name token, so a
                    // token such as "MOD_gwen_M1" qualifies.
                    if(string.IsNullOrWhiteSpace(token)||
                       token.IndexOf("Gwen",StringComparison.OrdinalIgnoreCase)<0)
                        continue;

                    // Curly apostrophes become ASCII and whitespace is trimmed, so "Skip ’n Slash
                    // " resolves to the "Skip 'n Slash" key. A missing string becomes "" and then
                    // finds no match.
                    string englishName=(RoR2.Language.GetString(token)??"")
                        .Replace('’','\'').Trim();
                    string spanishName;
                    // Unmatched names are only logged in verbose mode, leaving the English name
                    // untouched.
                    if(!Names.TryGetValue(englishName,out spanishName))
                    {
                        UsuLog.Verbose(logger,"[GWEN AUDIT] Skill sin " +
                            "coincidencia | "+token+" | "+englishName);
                        continue;
                    }
                    AddSpanish(token,spanishName);
                    names++;

                    if(!string.IsNullOrWhiteSpace(skill.skillDescriptionToken))
                    {
                        string englishDescription=
                            RoR2.Language.GetString(skill.skillDescriptionToken)??
                            "";
                        string spanishDescription;
                        // Curated descriptions are looked up by description token, not by English
                        // text.
                        if(CompleteDescriptions.TryGetValue(
                               skill.skillDescriptionToken,out spanishDescription))
                        {
                            // A curated description is written only when all expected stats are
                            // still present. If the skill's numbers were changed, the English text
                            // stays so that no outdated Spanish text is shown.
                            if(StatsMatch(englishDescription,
                                          skill.skillDescriptionToken))
                            {
                                AddSpanish(skill.skillDescriptionToken,
                                           spanishDescription);
                                descriptions++;
                            }
                            else
                            {
                                logger?.LogWarning(
                                    "[GWEN LOCALIZATION] Estadísticas " +
                                    "cambiadas; no se sobrescribe el texto " +
                                    "original: "+
                                    skill.skillDescriptionToken);
                            }
                        }
                        else UsuLog.Verbose(logger,"[GWEN AUDIT] Descripción no " +
                            "curada | "+skill.skillDescriptionToken+" | "+
                            "EN="+englishDescription);
                    }
                }
                UsuLog.Verbose(logger,
                    "[Gwen LOCALIZATION] ES: "+names+" nombres, "+
                    descriptions+" descripciones completas verificadas contra estadísticas.");
            }
            catch(Exception exp)
            {
                logger?.LogWarning("[Gwen LOCALIZATION] "+
                    exp.GetType().Name+": "+exp.Message);
            }
        }

        internal static void RegisterPassive(string nameToken,
                                             string descriptionToken,
                                             BepInEx.Logging.ManualLogSource logger)
        {
            // The name is overlaid whenever a token is given, without checking the English text.
            if(!string.IsNullOrWhiteSpace(nameToken))
                AddSpanish(nameToken,"Mil cortes");

            // An empty description token ends the method early, so the detection log below is also
            // skipped.
            if(string.IsNullOrWhiteSpace(descriptionToken))return;
            string english=RoR2.Language.GetString(descriptionToken)??"";
            // All three phrases must appear, in any case. Missing any one of them keeps the
            // English description and logs it.
            if(english.IndexOf("Hallowed Cuts",StringComparison.OrdinalIgnoreCase)>=0&&
               english.IndexOf("Needlework",StringComparison.OrdinalIgnoreCase)>=0&&
               english.IndexOf("maximum health",StringComparison.OrdinalIgnoreCase)>=0)
                AddSpanish(descriptionToken,SpanishPassive);
            else logger?.LogWarning("[GWEN LOCALIZATION] Pasiva cambió; conservar "+
                "original: "+english);
            UsuLog.Verbose(logger,"[GWEN LOCALIZATION] Pasiva detectada | "+
                nameToken+" / "+descriptionToken);
        }

        /// <summary>
        /// Empty or whitespace tokens and translations are ignored. Only the first translation
        /// registered for a token in each language is kept, and later calls with other text are
        /// dropped.
        /// </summary>
        private static void AddSpanish(string token,string translation)
        {
            if(string.IsNullOrWhiteSpace(token)||string.IsNullOrWhiteSpace(translation))
                return;
            foreach(string language in new[]{"es-419","es-ES"})
            {
                // HashSet.Add returns false for an existing "language:token" key, and the
                // comparison ignores case.
                if(!Applied.Add(language+":"+token))continue;
                // The handle returned by LanguageAPI.AddOverlay is kept in Overlays for the life
                // of the class.
                Overlays.Add(LanguageAPI.AddOverlay(token,translation,language));
            }
        }
        /// <summary>
        /// Collects the survivor's skins from two sources and merges them in a HashSet, so a
        /// SkinDef found by both is translated once.
        /// </summary>
        internal static void RegisterSkins(SurvivorInfo survivor, BepInEx.Logging.ManualLogSource logger)
        {
            // Without a SurvivorDef and a body prefab there is nothing to inspect, so the method
            // returns before logging anything.
            if(survivor?.SurvivorDef?.bodyPrefab==null) return;
            var skins=new System.Collections.Generic.HashSet<RoR2.SkinDef>();
            var body=survivor.SurvivorDef.bodyPrefab.GetComponent<RoR2.CharacterBody>();
            if(body!=null)
            {
                try
                {
                    // Looks up SkinCatalog.GetBodySkins(BodyIndex) by reflection, and logs any
                    // failure without aborting the second source.
                    var method=typeof(RoR2.SkinCatalog).GetMethod("GetBodySkins",
                        System.Reflection.BindingFlags.Static|System.Reflection.BindingFlags.Public|
                        System.Reflection.BindingFlags.NonPublic,null,
                        new[]{typeof(RoR2.BodyIndex)},null);
                    if(method?.Invoke(null, new object[]{body.bodyIndex}) is System.Collections.IEnumerable catalog)
                        foreach(var item in catalog) if(item is RoR2.SkinDef skin)skins.Add(skin);
                }
                catch(Exception exp){logger?.LogWarning("[GWEN SKINS] Catálogo: "+exp.Message);}
            }
            var locator=survivor.SurvivorDef.bodyPrefab.GetComponent<RoR2.ModelLocator>();
            if(locator?.modelTransform!=null)
            {
                var controller=locator.modelTransform.GetComponent<RoR2.ModelSkinController>();
                if(controller!=null)
                {
                    // Reads the model skin controller's "skins" field, whether public or private,
                    // by reflection. Unlike the catalog lookup, this read is not wrapped in
                    // try/catch.
                    var field=controller.GetType().GetField("skins",
                        System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.Public|
                        System.Reflection.BindingFlags.NonPublic);
                    if(field?.GetValue(controller) is System.Collections.IEnumerable list)
                        foreach(var item in list) if(item is RoR2.SkinDef skin)skins.Add(skin);
                }
            }
            int translated=0;
            foreach(var skin in skins)
            {
                if(skin==null||string.IsNullOrWhiteSpace(skin.nameToken))continue;
                string english=RoR2.Language.GetString(skin.nameToken)??"";
                string spanish;
                if(!TryTranslateSkin(english,out spanish))
                {
                    // A skin whose English name has no entry in SkinNames is logged and keeps its
                    // English name.
                    UsuLog.Verbose(logger,"[GWEN AUDIT] Skin sin traducción | "+skin.nameToken+" | "+english);continue;
                }
                // The comparison with == is case-sensitive. Tokens exactly "Default" or
                // "DEFAULT_SKIN" are skipped even when their English name did translate.
                if(skin.nameToken=="Default" || skin.nameToken=="DEFAULT_SKIN")
                    continue;
                AddSpanish(skin.nameToken,spanish);translated++;
            }
            UsuLog.Verbose(logger,"[GWEN SKINS] Encontrados: "+skins.Count+"; traducidos: "+translated);
        }
        private static bool TryTranslateSkin(string name,out string spanish)
        {
            // Example: " café cuties " is trimmed and matched case-insensitively, giving "Dulzura
            // de cafetería".
            spanish=null; if(string.IsNullOrWhiteSpace(name))return false;
            string normalized=name.Trim();
            return SkinNames.TryGetValue(normalized,out spanish);
        }

        /// <summary>
        /// Returns false when the token has no expected-stats entry. Otherwise every listed string
        /// must occur in the English text as a case-insensitive substring.
        /// </summary>
        private static bool StatsMatch(string source,string token)
        {
            string[] expected;
            if(!ExpectedStats.TryGetValue(token,out expected))return false;
            foreach(string stat in expected)
                if(source.IndexOf(stat,StringComparison.OrdinalIgnoreCase)<0)return false;
            return true;
        }
        /// <summary>
        /// Judges the collection by its runtime type only: an array with a SkillDef-compatible
        /// element type, or any IEnumerable&lt;T&gt; interface whose T is SkillDef or derives from
        /// it.
        /// </summary>
        private static bool ContainsSkillDef(IEnumerable sequence)
        {
            Type type=sequence.GetType();
            if(type.IsArray)
                return typeof(SkillDef).IsAssignableFrom(type.GetElementType());
            foreach(Type iface in type.GetInterfaces())
                if(iface.IsGenericType&&iface.GetGenericTypeDefinition()==typeof(IEnumerable<>)&&typeof(SkillDef).IsAssignableFrom(iface.GetGenericArguments()[0]))
                    return true;
            return false;
        }

        /// <summary>
        /// Keyed by normalized English display name, case-insensitive. Two spellings of the passive
        /// map to the same Spanish name.
        /// </summary>
        private static readonly Dictionary<string,string> Names=
            new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase){
            {"A Thousand Cuts","Mil cortes"},{"Thousand Cuts","Mil cortes"},
            {"Hallowed Cuts","Cortes sagrados"},{"Snip Snip!","¡Corta, corta!"},
            {"Hallowed Mist","Niebla Sagrada"},{"Skip 'n Slash","Salto y corte"},
            {"Needlework","Labores de aguja"}};

        /// <summary>
        /// Each entry's numbers match the strings listed under the same token in ExpectedStats.
        /// </summary>
        private static readonly Dictionary<string,string> CompleteDescriptions=
            new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase){
            {"GWEN__M1_DESCRIPTION",
             "Corta hacia delante e inflige <style=cIsDamage>250% de daño</style>. " +
             "Cada tercer golpe realiza una estocada que inflige " +
             "<style=cIsDamage>350% de daño</style>. Genera una acumulación de " +
             "<style=cIsDamage>Snippy</style> por golpe, hasta un máximo de " +
             "<style=cIsDamage>4</style>."},
            {"GWEN__M2_DESCRIPTION",
             "Gwen realiza al menos dos cortes hacia delante con sus tijeras e " +
             "inflige <style=cIsDamage>150% de daño</style> por corte. El último " +
             "corte inflige <style=cIsDamage>400% de daño</style>. Ejecuta a " +
             "enemigos con menos del " +
             "<style=cIsHealing>5% de salud</style>."},
            {"GWEN__UTIL_DESCRIPTION",
             "Gwen se abalanza hacia delante y potencia sus Cortes sagrados " +
             "durante <style=cIsUtility>5 s</style>: cada golpe inflige el daño " +
             "del tercer impacto, más un <style=cIsDamage>50% adicional</style>, " +
             "y obtiene <style=cIsDamage>50% de velocidad de ataque</style>. " +
             "Cada impacto reduce <style=cIsUtility>4 s</style> su enfriamiento."},
            {"GWEN__SPEC_DESCRIPTION",
             "<style=cIsDamage>Ralentiza</style>. Gwen lanza una aguja en la " +
             "dirección apuntada e inflige " +
             "<style=cIsDamage>350% de daño</style>. Puede volver a usar " +
             "Labores de aguja dos veces durante los siguientes 8 segundos; " +
             "cada lanzamiento aumenta en <style=cIsDamage>2</style> el número " +
             "de agujas disparadas."}};

        /// <summary>
        /// Example: the M2 description passes only if its English text contains "150%", "400%" and
        /// "5%".
        /// </summary>
        private static readonly Dictionary<string,string[]> ExpectedStats=
            new Dictionary<string,string[]>(StringComparer.OrdinalIgnoreCase){
            {"GWEN__M1_DESCRIPTION",new[]{"250%","350%","4"}},
            {"GWEN__M2_DESCRIPTION",new[]{"150%","400%","5%"}},
            {"GWEN__UTIL_DESCRIPTION",new[]{"5s","50%","4s"}},
            {"GWEN__SPEC_DESCRIPTION",new[]{"350%","8 seconds","2"}}};

        /// <summary>
        /// Holds every overlay handle returned by LanguageAPI.AddOverlay, one per language and
        /// token pair.
        /// </summary>
        private static readonly List<object> Overlays=new List<object>();
        /// <summary>
        /// Keys have the form "es-ES:TOKEN" and are compared without regard to case.
        /// </summary>
        private static readonly HashSet<string> Applied=new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        // Unknown skins remain English instead of showing a missing-translation marker.
        private static readonly Dictionary<string,string> SkinNames=
            new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase){
            {"Rain Shepherd","Pastora de la lluvia"},
            {"Space Groove","Ritmo espacial"},
            {"Cafe Cuties","Dulzura de cafetería"},{"Café Cuties","Dulzura de cafetería"},
            {"Soul Fighter","Luchadora de almas"},{"Battle Queen","Reina de batalla"},
            {"Mythmaker","Creadora de mitos"},{"Prestige","Prestigio"},
            {"Prestige Gwen","Gwen de prestigio"},{"Default Gwen","Gwen predeterminada"}};
    }
}
