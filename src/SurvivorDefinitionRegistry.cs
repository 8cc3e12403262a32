/*
 * Holds a fixed array of fourteen SurvivorDefinition instances. The array is built once, when the
 * class is first used, and exposed only as a read-only list. Each definition appears once, so any
 * state one keeps is shared by every reader of this list.
 */
using System.Collections.Generic;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// The survivor definitions this plug-in carries texts for, one instance each.
    /// </summary>
    internal static class SurvivorDefinitionRegistry
    {
        internal static readonly IReadOnlyList<SurvivorDefinition> Registered = new SurvivorDefinition[]
        {
            new AH64Definition(),
            new BayonettaDefinition(),
            new BladedancerDefinition(),
            new CelestialWarTankDefinition(),
            new DarthVaderDefinition(),
            new GwenDefinition(),
            new HelPDefinition(),
            new KindredDefinition(),
            new KnightDefinition(),
            new ShadowDefinition(),
            new SniperClassicDefinition(),
            new SonicDefinition(),
            new WandererDefinition(),
            new WarlockDefinition()
        };
    }
}
