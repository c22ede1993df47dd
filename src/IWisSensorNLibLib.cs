/*
 * Declares the COM interop surface of a sensor component: the dual IWisSensorN interface, the
 * creatable WisSensorNClass coclass that implements its nine methods as runtime-forwarded extern
 * calls, and the _IWisSensorNEvents source interface. Callers create WisSensorNClass and invoke
 * its methods. StartEnroll, VerifyCapture and IdentifyCapture return void. The component calls
 * back through DataEvent with a DATA status and a BSTR template string.
 */
namespace WisSensorNLibLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The interface is dual, so calls may go through the vtable or through IDispatch. Each DispId
    /// must match the type library for both paths to reach the same member.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("04580B35-8303-4D82-9606-713E73B8EB0D")]
    public interface IWisSensorN
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Open();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Close();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void StartEnroll();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int SetDisplay(int hwnd);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StopCapture();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void VerifyCapture();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        int Verify([MarshalAs(UnmanagedType.BStr)] string Template1, [MarshalAs(UnmanagedType.BStr)] string Template2);
        
        /// <summary>
        /// UnmanagedType.Struct marshals reference as a VARIANT, so any object that fits in a
        /// VARIANT can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        int Identify([MarshalAs(UnmanagedType.BStr)] string sample, [MarshalAs(UnmanagedType.Struct)] object reference);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void IdentifyCapture();
    }
    
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so members are reached
    /// through IWisSensorN. ComSourceInterfaces names _IWisSensorNEvents, in a null-terminated
    /// list, as the outgoing event interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0A9D594D-31D6-4D65-B686-625333B7FB2E")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("WisSensorNLibLib._IWisSensorNEvents\0\0")]
    [ComImport()]
    public class WisSensorNClass : IWisSensorN, WisSensorN, _IWisSensorNEvents_Event
    {
        /// <summary>
        /// These extern InternalCall members have no managed body. The runtime forwards each call
        /// to the COM object, using the same DispId as the matching IWisSensorN member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Open();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Close();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void StartEnroll();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern int SetDisplay(int hwnd);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void StopCapture();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void VerifyCapture();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern int Verify([MarshalAs(UnmanagedType.BStr)] string Template1, [MarshalAs(UnmanagedType.BStr)] string Template2);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int Identify([MarshalAs(UnmanagedType.BStr)] string sample, [MarshalAs(UnmanagedType.Struct)] object reference);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void IdentifyCapture();
        
        public virtual extern event _IWisSensorNEvents_DataEventEventHandler DataEvent;
    }
    
    /// <summary>
    /// InterfaceIsIDispatch means the component's callbacks arrive through IDispatch::Invoke and
    /// are matched by DispId 1.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("60F2A0B5-55F0-457A-A784-400A0F9A8506")]
    public interface _IWisSensorNEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void DataEvent([In, ComAliasName("WisSensorNLibLib.DATA")] DATA status, [In, MarshalAs(UnmanagedType.BStr)] string Template);
    }
}
