// Stand-in for the game's generated On.* hook assembly: per hooked method, orig_/hook_ delegates and an event whose hooks wrap the method's body, last added outermost.
using System;

namespace On
{
    internal static class HookChain
    {
        /// <summary>Wraps the real body in the event's hooks: the first added sees the body as orig, the last added is called first.</summary>
        public static TOrig Wrap<THook, TOrig>(THook hooks, TOrig body, Func<THook, TOrig, TOrig> bind) where THook : Delegate
        {
            TOrig chain = body;
            foreach (THook hook in hooks?.GetInvocationList() ?? Array.Empty<Delegate>())
            {
                chain = bind(hook, chain);
            }

            return chain;
        }
    }
}

namespace On.RoR2
{
    public static partial class Language
    {
        public delegate string orig_GetLocalizedStringByToken(global::RoR2.Language self, string token);

        public delegate string hook_GetLocalizedStringByToken(orig_GetLocalizedStringByToken orig, global::RoR2.Language self, string token);

        public static event hook_GetLocalizedStringByToken GetLocalizedStringByToken;

        internal static string Invoke_GetLocalizedStringByToken(global::RoR2.Language self, string token, orig_GetLocalizedStringByToken body)
            => HookChain.Wrap(GetLocalizedStringByToken, body, (hook, inner) => (s, t) => hook(inner, s, t))(self, token);
    }
}
