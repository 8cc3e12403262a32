/*
 * Holds Spanish and English overview texts for one survivor as rich-text constants; both carry the
 * same intro and five tips in the same order.
 */
using RoR2;
using UnityEngine;
using System.Linq;
using BepInEx;
using RoR2.ContentManagement;

namespace UniversalSurvivorUnlocks;

internal static class HelPLocalization
{
    /// <summary>
    /// The intro sentence opens a color tag that the final &lt;/color&gt; closes, so all five tips
    /// take that color; each tip ends in a blank line.
    /// </summary>
    internal const string SpanishOverview =
        "HEL-P es un dron de apoyo aéreo extremadamente frágil que combina ataques de energía con curación y protección para sus aliados.<color=#CCD3E0>\n\n" +
        "< ! > Su vuelo libre permite acompañar al equipo desde el aire, pero no conviene exponerse a ataques prolongados.\n\n" +
        "< ! > Imperativo: Reparar envía un dron que cura a los aliados o electrocuta a los enemigos.\n\n" +
        "< ! > El Rayo encefálico y la Explosión repulsora ofrecen opciones ofensivas; esta última también puede curar.\n\n" +
        "< ! > Imperativo: Huir otorga barrera y aceleración para reposicionarse.\n\n" +
        "< ! > Imperativo: Exterminar y el Cañón de pulsos invencible pueden dañar a los enemigos o sanar a los aliados.</color>";

    /// <summary>
    /// English counterpart with the same color tag, tip markers and tip order as the Spanish text.
    /// </summary>
    internal const string EnglishOverview =
        "HEL-P is an extremely fragile flying support drone that combines energy attacks with healing and protection for allies.<color=#CCD3E0>\n\n" +
        "< ! > Free flight lets HEL-P follow the team from above, but extended exposure is dangerous.\n\n" +
        "< ! > IMPERATIVE: PATCH deploys a drone that heals allies or shocks enemies.\n\n" +
        "< ! > ENCEPHALO-RAY and REPULSOR BLAST provide offensive options; the latter can also heal.\n\n" +
        "< ! > IMPERATIVE: FLEE grants barrier and acceleration to reposition safely.\n\n" +
        "< ! > IMPERATIVE: EXTERMINATE and INVINCIBLE PULSE CANNON can damage enemies or heal allies.</color>";
}
