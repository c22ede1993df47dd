namespace WisSensorNLibLib.Tests
{
    using System;
    using System.Collections.Generic;
    using WisSensorNLibLib.Stubs;
    using Xunit;

    public class SensorTests : IDisposable
    {
        private readonly SensorServer server = new SensorServer();
        private readonly WisSensorN sensor;
        private readonly _IWisSensorNEvents_Event events;
        private readonly List<string> seen = new List<string>();

        /// <summary>
        /// Registering comes before creating the sensor. Open is needed because a capture started
        /// on a closed server never begins.
        /// </summary>
        public SensorTests()
        {
            ComRuntime.Register(typeof(WisSensorNClass), server);
            sensor = new WisSensorN();
            events = ComRuntime.Events<_IWisSensorNEvents_Event>(server);
            sensor.Open();
        }

        // As the runtime does when the sensor is released.
        public void Dispose() { ((IDisposable)events).Dispose(); }

        /// <summary>
        /// Template is Base64, which has no spaces, so Capture can split each entry on its one
        /// space.
        /// </summary>
        private void Record(DATA status, string template) { seen.Add(status + " " + template); }

        private void RecordAgain(DATA status, string template) { seen.Add("again"); }

        /// <summary>
        /// Returns null only when seen is empty. Otherwise it returns the last entry's template,
        /// which comes from an earlier capture when this one raised no event.
        /// </summary>
        private string Capture(Action start, string finger)
        {
            events.DataEvent += Record;
            start();
            server.PutFinger(finger);
            events.DataEvent -= Record;
            // For example, DATA_ENROLL dGh1bWI= yields dGh1bWI=, the Base64 of thumb.
            return seen.Count == 0 ? null : seen[seen.Count - 1].Split(' ')[1];
        }

        /// <summary>
        /// Clearing seen first makes the count cover only the one enrollment below, so it equals
        /// the number of handler calls it caused.
        /// </summary>
        private void AssertEvents(int count)
        {
            seen.Clear();
            sensor.StartEnroll();
            server.PutFinger("thumb");
            Assert.Equal(count, seen.Count);
        }

        [Fact]
        public void OpensShowsAndCloses()
        {
            Assert.Equal(0, sensor.SetDisplay(0x1234));
            Assert.Equal(0x1234, server.Display);
            sensor.Close();
            // After Close no capture starts, so PutFinger returns early and seen stays empty.
            Assert.Null(Capture(sensor.StartEnroll, "thumb"));
        }

        [Fact]
        public void EnrollsAFinger()
        {
            string template = Capture(sensor.StartEnroll, "thumb");
            Assert.Equal(new[] { "DATA_ENROLL " + template }, seen);
        }

        [Fact]
        public void VerifiesTwoTemplates()
        {
            string enrolled = Capture(sensor.StartEnroll, "thumb");
            string sample = Capture(sensor.VerifyCapture, "thumb");
            Assert.StartsWith("DATA_VERIFY_CAPTURE ", seen[1]);
            // Same finger gives equal templates and 1; a different finger gives 0.
            Assert.Equal(1, sensor.Verify(sample, enrolled));
            Assert.Equal(0, sensor.Verify(Capture(sensor.VerifyCapture, "index"), enrolled));
        }

        [Fact]
        public void IdentifiesAmongTemplates()
        {
            string[] templates = { Capture(sensor.StartEnroll, "thumb"), Capture(sensor.StartEnroll, "index") };
            string sample = Capture(sensor.IdentifyCapture, "index");
            // Index 2 because the two enrollments added the first two entries.
            Assert.StartsWith("DATA_IDENTIFY_CAPTURE ", seen[2]);
            // The sample for index equals the second template, at position 1; ring matches none
            // and gives -1.
            Assert.Equal(1, sensor.Identify(sample, templates));
            Assert.True(sensor.Identify(Capture(sensor.IdentifyCapture, "ring"), templates) < 0);
        }

        [Fact]
        public void StoppedCaptureSendsNoEvent()
        {
            // StopCapture clears the pending capture, so the finger raises no event.
            Assert.Null(Capture(() => { sensor.IdentifyCapture(); sensor.StopCapture(); }, "thumb"));
        }

        [Fact]
        public void EachHandlerGetsItsOwnSink()
        {
            events.DataEvent += Record;
            events.DataEvent += RecordAgain;
            // Both handlers run for one enrollment, giving two entries; after RecordAgain is
            // removed only Record remains.
            AssertEvents(2);
            events.DataEvent -= RecordAgain;
            AssertEvents(1);
            Assert.StartsWith("DATA_ENROLL ", seen[0]);
        }

        [Fact]
        public void HandlerAddedTwiceIsCalledTwiceAndNeedsTwoRemovals()
        {
            events.DataEvent += Record;
            events.DataEvent += Record;
            // Each addition counts separately, and each removal drops one of them.
            AssertEvents(2);
            events.DataEvent -= Record;
            AssertEvents(1);
            events.DataEvent -= Record;
            AssertEvents(0);
        }

        [Fact]
        public void RemovingAHandlerNeverAddedDoesNothing()
        {
            // Removing a handler that was never added does not throw and leaves the added one
            // working.
            events.DataEvent -= Record;
            events.DataEvent += Record;
            events.DataEvent -= RecordAgain;
            AssertEvents(1);
        }

        [Fact]
        public void AddAfterLastRemovalFindsTheConnectionPointAgain()
        {
            events.DataEvent += Record;
            events.DataEvent -= Record;
            events.DataEvent += RecordAgain;
            // A subscription after every handler was removed still receives events.
            AssertEvents(1);
        }

        [Fact]
        public void DisposeUnadvisesEverySink()
        {
            events.DataEvent += Record;
            events.DataEvent += RecordAgain;
            ((IDisposable)events).Dispose();
            // After the provider is disposed, no handler is called.
            AssertEvents(0);
        }
    }
}
