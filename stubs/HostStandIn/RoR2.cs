// Stand-in for the game's application entry points that the plug-in subscribes to.
using System;

namespace RoR2
{
    public static partial class RoR2Application
    {
        /// <summary>Raised by the host once the game's catalogs are filled.</summary>
        public static Action onLoad;
    }
}
