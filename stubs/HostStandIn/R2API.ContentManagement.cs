// Stand-in for R2API's content management namespace, which the plug-in's generation files name in using lines.
namespace R2API.ContentManagement
{
    public static partial class R2APIContentManager
    {
    }
}
