/*
 * Forwards update notifications, a type plus an object, to any UpdateEvent subscribers; Main
 * carries a helper reference alongside them.
 */
using TDDrawUser;

namespace MiveTix
{
    public class MiveTixMemoryArgs
    {
        public delegate void UpdateHandle(MiveTixMemoryUpdate Type, object Object);
        public event UpdateHandle UpdateEvent;

        public TDHelpMain Main;

        public MiveTixMemoryArgs()
        {

        }

        public void Update(MiveTixMemoryUpdate Type, object Object)
        {
            // With no subscribers the call does nothing.
            if (UpdateEvent == null) return;
            UpdateEvent(Type, Object);
        }
    }
}
