// Stand-in for the WisSensorN COM component and its fingerprint sensor (a device), which this
// machine lacks. A finger is put on the sensor with PutFinger; a running capture then ends with
// DataEvent to every advised sink, the template being the Base64 of the finger's UTF-8 bytes.
namespace WisSensorNLibLib.Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Text;

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class SensorServer : IWisSensorN, IConnectionPointContainer, IConnectionPoint
    {
        private readonly Dictionary<int, _IWisSensorNEvents> sinks = new Dictionary<int, _IWisSensorNEvents>();
        private int lastCookie;
        private bool open;
        private DATA? capture;

        /// <summary>The preview window's handle that SetDisplay kept.</summary>
        public int Display { get; private set; }

        public void Open() { open = true; }

        public void Close()
        {
            open = false;
            capture = null;
        }

        public int SetDisplay(int hwnd)
        {
            Display = hwnd;
            return 0;
        }

        public void StartEnroll() { Start(DATA.DATA_ENROLL); }

        public void VerifyCapture() { Start(DATA.DATA_VERIFY_CAPTURE); }

        public void IdentifyCapture() { Start(DATA.DATA_IDENTIFY_CAPTURE); }

        public void StopCapture() { capture = null; }

        private void Start(DATA kind)
        {
            if (open)
                capture = kind;
        }

        public void PutFinger(string finger)
        {
            if (capture == null)
                return;
            DATA kind = capture.Value;
            capture = null;
            string template = Convert.ToBase64String(Encoding.UTF8.GetBytes(finger));
            foreach (_IWisSensorNEvents sink in new List<_IWisSensorNEvents>(sinks.Values))
                sink.DataEvent(kind, template);
        }

        public int Verify(string Template1, string Template2)
        {
            return Template1 == Template2 ? 1 : 0;
        }

        public int Identify(string sample, object reference)
        {
            return Array.IndexOf((Array)reference, sample);
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_IWisSensorNEvents).GUID)
                throw new COMException("No such connection point", unchecked((int)0x80040200));
            // Mono unwraps its wrapper of a managed object, so hand out a COM wrapper of this one.
            ppCP = (IConnectionPoint)Marshal.GetTypedObjectForIUnknown(Marshal.GetIUnknownForObject(this), typeof(WisSensorNClass));
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            sinks.Add(pdwCookie, (_IWisSensorNEvents)pUnkSink);
        }

        public void Unadvise(int dwCookie) { sinks.Remove(dwCookie); }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }

        public void GetConnectionInterface(out Guid pIID) { throw new NotImplementedException(); }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotImplementedException(); }

        public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }
    }
}
