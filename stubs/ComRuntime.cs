// Stand-in for the two parts of Windows' COM runtime that Mono lacks: the class registry behind
// CoCreateInstance, and the creation of the event provider that ComEventInterface names.
namespace WisSensorNLibLib.Stubs
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;

    public static class ComRuntime
    {
        /// <summary>Makes new on the coclass type create a wrapper of server.</summary>
        public static void Register(Type coclass, object server)
        {
            Hashtable table = (Hashtable)typeof(ExtensibleClassFactory)
                .GetField("hashtable", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            table[coclass] = (ObjectCreationDelegate)(outer => Marshal.GetIUnknownForObject(server));
        }

        /// <summary>
        /// Creates the provider that ComEventInterface on TEvents names, for server, as the runtime
        /// does on the first subscription; Dispose it as the runtime does on release.
        /// </summary>
        public static TEvents Events<TEvents>(object server)
        {
            ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(
                typeof(TEvents), typeof(ComEventInterfaceAttribute));
            return (TEvents)Activator.CreateInstance(attribute.EventProvider,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { server }, null);
        }
    }
}
