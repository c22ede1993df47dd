// The library's example: enrolls, verifies and identifies fingers on the sensor stand-in.
// Arguments: enroll:FINGER, verify:FINGER, identify:FINGER, stop:FINGER.
namespace WisSensorNLibLib.Example
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using WisSensorNLibLib.Stubs;

    public static class Program
    {
        public static int Main(string[] args)
        {
            SensorServer server = new SensorServer();
            // Register must come before new WisSensorN on the next line, because creating the
            // coclass goes through the registry entry that points it at server.
            ComRuntime.Register(typeof(WisSensorNClass), server);
            WisSensorN sensor = new WisSensorN();
            // The provider is built for the same server, so handlers added to events receive the
            // DataEvent calls that server.PutFinger makes.
            _IWisSensorNEvents_Event events = ComRuntime.Events<_IWisSensorNEvents_Event>(server);

            List<string> templates = new List<string>();
            // Enrollments append to templates, so the printed number is the list index, and the
            // first enrollment prints 0. Verification compares against the latest enrollment, or
            // against null when there is none, which prints verify: 0.
            _IWisSensorNEvents_DataEventEventHandler handler = (status, template) =>
            {
                switch (status)
                {
                    case DATA.DATA_ENROLL:
                        templates.Add(template);
                        Console.WriteLine("enrolled as " + (templates.Count - 1));
                        break;
                    case DATA.DATA_VERIFY_CAPTURE:
                        Console.WriteLine("verify: " + sensor.Verify(template, templates.LastOrDefault()));
                        break;
                    case DATA.DATA_IDENTIFY_CAPTURE:
                        int index = sensor.Identify(template, templates.ToArray());
                        Console.WriteLine(index < 0 ? "identify: none matched" : "identify: " + index);
                        break;
                }
            };
            events.DataEvent += handler;
            sensor.Open();
            sensor.SetDisplay(0);

            foreach (string arg in args)
            {
                // A limit of two keeps any later colons in the finger, so enroll:a:b puts finger
                // a:b.
                string[] parts = arg.Split(new[] { ':' }, 2);
                switch (parts[0])
                {
                    case "enroll": sensor.StartEnroll(); break;
                    case "verify": sensor.VerifyCapture(); break;
                    case "identify": sensor.IdentifyCapture(); break;
                    // Starting an identify capture and cancelling it means the PutFinger below
                    // sends no event.
                    case "stop": sensor.IdentifyCapture(); sensor.StopCapture(); break;
                    default:
                        Console.Error.WriteLine("usage: enroll:FINGER verify:FINGER identify:FINGER stop:FINGER");
                        return 1;
                }
                // Each argument's event is raised here. An argument without a colon puts an empty
                // finger, whose template is an empty string.
                server.PutFinger(parts.Length > 1 ? parts[1] : "");
            }

            events.DataEvent -= handler;
            sensor.Close();
            return 0;
        }
    }
}
