// Stand-in for BepInEx's plug-in loader namespace, which the plug-in's analysis files name in using lines.
namespace BepInEx.Bootstrap
{
    public static partial class Chainloader
    {
    }
}
