namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Preset de misión de la biblioteca USU.
    /// </summary>
    public class MissionPreset
    {
        public string PresetId { get; set; } = "";

        public string Name { get; set; } = "";

        /// <summary>A MissionPresetCategories key.</summary>
        public string Category { get; set; } = "";

        public string TargetBody { get; set; } = "";

        /// <summary>At most two lines of 50 characters.</summary>
        public string Description { get; set; } = "";

        public bool IsLegacy { get; set; }

        public MissionDefinition Mission { get; set; } = new MissionDefinition();
    }
}
