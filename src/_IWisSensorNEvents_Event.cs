#pragma warning disable 1591

namespace WisSensorNLibLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The runtime raises DataEvent through the provider that ComEventInterface names.
    /// </summary>
    [ComVisibleAttribute(false)]
    [ComEventInterface(typeof(_IWisSensorNEvents), typeof(_IWisSensorNEvents_EventProvider))]
    public interface _IWisSensorNEvents_Event
    {
        event _IWisSensorNEvents_DataEventEventHandler DataEvent;
    }
}
