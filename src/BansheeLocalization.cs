/*
 * Holds Spanish rich-text strings for one survivor's description and two skill keywords; the file
 * has no logic of its own.
 */
using RoR2;
using UnityEngine;
using BepInEx;
using HG;
namespace UniversalSurvivorUnlocks;

internal static class BansheeLocalization
{
    /// <summary>
    /// An intro sentence comes first, then four "&lt; ! &gt;" tips that each end in a blank line;
    /// the color tag opened after the intro covers all the tips.
    /// </summary>
    internal const string SpanishDescription =
        "Banshee es una superviviente aérea que destaca al entrar y salir del combate a corta distancia.<color=#CCD3E0>\n\n" +
        "< ! > El Paraguas ATK tarda en golpear, pero es excelente para elevarte. También puedes atacar mientras flotas si no tienes un enemigo fijado.\n\n" +
        "< ! > Acumula cargas de Ataque en picada antes de liberarlas para causar un daño devastador en la zona de impacto óptima.\n\n" +
        "< ! > Los Propulsores HDN mejoran mucho tu movilidad aérea. Úsalos con moderación para esquivar proyectiles mortales.\n\n" +
        "< ! > La Granada CAL agrupa a los enemigos. Apunta al centro con Ataque en picada para maximizar su eficacia.\n\n";

    /// <summary>
    /// A keyword block that puts the name in cKeywordName and the body in cSub, with cIsDamage and
    /// cIsUtility nested in the body to mark its figures.
    /// </summary>
    internal const string OmenSpanishKeyword =
        "<style=cKeywordName>Presagio</style>" +
        "<style=cSub>Al completar esta habilidad, dispara un fuego fatuo etéreo que inflige " +
        "<style=cIsDamage>200% de daño</style> al impactar y recupera <style=cIsUtility>1 carga</style> de tu habilidad secundaria.</style>";

    /// <summary>
    /// Uses the same name-and-body layout as the other keyword, with a plain body and no nested
    /// highlights.
    /// </summary>
    internal const string AerodynamicSpanishKeyword =
        "<style=cKeywordName>Aerodinámico</style>" +
        "<style=cSub>Esta habilidad inflige más daño cuanta mayor sea la distancia recorrida antes del impacto.</style>";
}
