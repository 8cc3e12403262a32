/*
 * Supplies Spanish text for Warlock skill and skin tokens through R2API's LanguageAPI. Register
 * adds fixed strings under both es-419 and es-ES. TryLocalizeRuntime builds text on demand for two
 * cases: the utility empower description, whose damage percent is copied from the English text it
 * receives, and a keyword block recognized by its wording rather than its token.
 */
using System.Text.RegularExpressions;
using R2API;

namespace UniversalSurvivorUnlocks;

internal static class WarlockSkillLocalization
{
    /// <summary>
    /// Each token is added for both Spanish codes, so Latin American and Spain Spanish show the
    /// same text.
    /// </summary>
    private static void Add(string token, string value)
    {
        LanguageAPI.Add(token, value, "es-419");
        LanguageAPI.Add(token, value, "es-ES");
    }

    /// <summary>
    /// The utility empower description is not registered here because its number comes from the
    /// English text; TryLocalizeRuntime builds it.
    /// </summary>
    internal static void Register()
    {
        Add("KENKO_WARLOCK_PRIMARY_EMPOWER1_NAME", "Potenciar Oleada sobrenatural");
        Add(
            "KENKO_WARLOCK_PRIMARY_EMPOWER1_DESCRIPTION",
            "Gasta <color=#981e33>1 de Maná carmesí</color> para preparar <style=cIsUtility>1 activación potenciada de Oleada sobrenatural</style>. Todos sus disparos <style=cIsUtility>debilitan y repelen a los enemigos</style>."
        );
        Add("KENKO_WARLOCK_SECONDARY_EMPOWER_NAME", "Potenciar Maleficio");
        Add(
            "KENKO_WARLOCK_SECONDARY_EMPOWER_DESCRIPTION",
            "Gasta <color=#981e33>1 de Maná carmesí</color> para <style=cIsUtility>restaurar todas las cargas de Maleficio</style> y preparar activaciones potenciadas equivalentes a la mitad de sus cargas máximas, redondeada hacia abajo. El Maleficio potenciado convierte el daño adicional en una <style=cIsDamage>explosión alrededor del enemigo maldito</style>."
        );
        Add("KENKO_WARLOCK_UTILITY_EMPOWER_NAME", "Potenciar Desplazamiento sangriento");
        Add("KENKO_WARLOCK_SPECIAL_EMPOWER_NAME", "Obtener Metamagia");
        Add(
            "KENKO_WARLOCK_SPECIAL_EMPOWER_DESCRIPTION",
            "Gasta <color=#981e33>1 de Maná carmesí</color> para obtener <color=#b97f8a>1 acumulación de Metamagia</color>."
        );
        Add("KENKO_WARLOCK_SPECIAL_SCEPTER_RITUAL_NAME", "Rito");
        Add(
            "KENKO_WARLOCK_SPECIAL_SCEPTER_RITUAL_DESCRIPTION",
            "Abre un menú para recuperar las cargas de una habilidad elegida y potenciarla. Vuelve a activar Ritual para obtener <color=#b97f8a>1 acumulación de Metamagia</color> a cambio de <color=#981e33>1 de Maná carmesí</color>."
        );
        Add("KENKO_WARLOCK_MASTERY_SKIN_NAME", "Alternativa");
        Add("KENKO_WARLOCK_DEFAULT_SKIN", "Predeterminada");
    }

    internal static bool TryLocalizeRuntime(string token, string original, out string localized)
    {
        localized = null;
        // Both English phrases must be present, so a description worded differently returns false
        // and keeps its own text.
        if (string.Equals(token, "KENKO_WARLOCK_UTILITY_EMPOWER_DESCRIPTION", System.StringComparison.OrdinalIgnoreCase))
        {
            if (string.IsNullOrWhiteSpace(original)
                || original.IndexOf("Crimson Mana", System.StringComparison.OrdinalIgnoreCase) < 0
                || original.IndexOf("stunning damage", System.StringComparison.OrdinalIgnoreCase) < 0)
                return false;

            // Takes the first number before a percent sign, allowing a dot or comma decimal and
            // spaces. For "deals 300% stunning damage" the amount is "300"; for "2,5 %" it is
            // "2,5", copied unchanged.
            Match percent = Regex.Match(original, @"(?<amount>\d+(?:[.,]\d+)?)\s*%", RegexOptions.CultureInvariant);
            if (!percent.Success)
                return false;

            var amount = percent.Groups["amount"].Value;
            localized = "Gasta <color=#981e33>1 de Maná carmesí</color> para <style=cIsUtility>restaurar todas las cargas de Desplazamiento sangriento</style> y preparar <style=cIsUtility>1 activación potenciada</style>. Esa activación inflige <style=cIsDamage>" + amount + "% de daño con aturdimiento tanto al salir como al llegar</style>.";
            return true;
        }

        // With no original text the token itself is tested. On every false return, localized stays
        // null.
        var sourceText = string.IsNullOrEmpty(original) ? token : original;
        if (string.IsNullOrEmpty(sourceText))
            return false;
        if (sourceText.IndexOf("Crimson Mana Empowerment", System.StringComparison.OrdinalIgnoreCase) < 0
            || sourceText.IndexOf("Empowered casts stack until used", System.StringComparison.OrdinalIgnoreCase) < 0)
            return false;

        localized = "<style=cKeywordName>Potenciación de Maná carmesí</style><style=cSub>Las activaciones potenciadas se acumulan hasta usarse.\nPrincipal: 1 activación.\nSecundaria: la mitad de las cargas máximas.\nUtilidad: 1 activación.</style>";
        return true;
    }
}
