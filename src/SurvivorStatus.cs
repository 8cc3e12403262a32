namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Estado de un survivor instalado en el catálogo del juego.
    /// </summary>
    public enum SurvivorStatus
    {
        Available,
        Hidden,
        MissingBody
    }
}
