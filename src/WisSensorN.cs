#pragma warning disable 1591

namespace WisSensorNLibLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The coclass interface: callers write new WisSensorN(), which creates a WisSensorNClass.
    /// </summary>
    [ComImport()]
    [Guid("04580B35-8303-4D82-9606-713E73B8EB0D")]
    [CoClass(typeof(WisSensorNClass))]
    public interface WisSensorN : IWisSensorN, _IWisSensorNEvents_Event
    {
    }
}
