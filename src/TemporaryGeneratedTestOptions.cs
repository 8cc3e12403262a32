namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Test switch for generated missions. Off by default: a survivor that another authority
    /// governs (original unlock, official preset, custom or existing USU mission) gets no
    /// generated mission, not even in its Generated slot.
    /// </summary>
    public static class TemporaryGeneratedTestOptions
    {
        public static bool GenerateAlongsideAuthorities { get; set; }

        public static bool CanGenerateAlongside(GeneratedMissionAuthorityKind authority)
        {
            return GenerateAlongsideAuthorities && authority != GeneratedMissionAuthorityKind.None;
        }
    }
}
