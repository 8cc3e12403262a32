// Stand-in for the game's generated On.* hook assembly: per hooked method, orig_/hook_ delegates and an event whose hooks wrap the method's body, last added outermost.
using System;
using System.Collections.Generic;

namespace On
{
    /// <summary>The hooks added to one method, in the order they were added.</summary>
    internal sealed class HookEndpoint<THook> where THook : Delegate
    {
        private readonly List<THook> hooks = new List<THook>();

        public void Add(THook hook)
        {
            if (hook != null)
            {
                hooks.Add(hook);
            }
        }

        public void Remove(THook hook)
        {
            int index = hooks.LastIndexOf(hook);
            if (index >= 0)
            {
                hooks.RemoveAt(index);
            }
        }

        /// <summary>Wraps the real body: the first hook sees the body as orig, the last added hook is called first.</summary>
        public TOrig Wrap<TOrig>(TOrig body, Func<THook, TOrig, TOrig> bind)
        {
            TOrig chain = body;
            foreach (THook hook in hooks.ToArray())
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

        private static readonly HookEndpoint<hook_GetLocalizedStringByToken> getLocalizedStringByToken = new HookEndpoint<hook_GetLocalizedStringByToken>();

        public static event hook_GetLocalizedStringByToken GetLocalizedStringByToken
        {
            add => getLocalizedStringByToken.Add(value);
            remove => getLocalizedStringByToken.Remove(value);
        }

        internal static string InvokeGetLocalizedStringByToken(orig_GetLocalizedStringByToken body, global::RoR2.Language self, string token)
            => getLocalizedStringByToken.Wrap(body, (hook, inner) => (s, t) => hook(inner, s, t))(self, token);
    }
}
