/*
 * Delegate type for DataEvent handlers, matching the event interface's DATA status and BSTR
 * template parameters.
 */
#pragma warning disable 1591

namespace WisSensorNLibLib
{
    using System.Runtime.InteropServices;

    [ComVisibleAttribute(false)]
    public delegate void _IWisSensorNEvents_DataEventEventHandler([ComAliasName("WisSensorNLibLib.DATA"), In] DATA status, [In, MarshalAs(UnmanagedType.BStr)] string Template);
}
