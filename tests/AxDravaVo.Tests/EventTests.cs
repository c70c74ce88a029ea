/*
 * Tests the COM event providers named by the imported event interfaces, using a fake connection
 * point in place of a COM object. FakeConnectionPoint acts as both the container and the point and
 * hands itself out. It records which event interface a provider asked for, keeps every advised
 * sink under a cookie, and lists the cookies it was asked to drop. The tests create a provider
 * through Provider, add handlers, and then call the recorded sinks the way the COM object would.
 * They check that each handler runs, that ref edits come back, and that removing a handler or
 * disposing the provider unadvises the matching sinks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using DravaVo;
using Xunit;

namespace AxDravaVo.Tests
{
    /// <summary>Connection point of a fake COM object: records what the event providers ask for.</summary>
    class FakeConnectionPoint : IConnectionPointContainer, IConnectionPoint
    {
        /// <summary>
        /// Set by FindConnectionPoint to the interface id the provider looked up; the tests compare
        /// it with the event interface's GUID.
        /// </summary>
        public Guid Asked;
        /// <summary>
        /// Sinks by cookie: every Advise adds one, and every Unadvise removes one.
        /// </summary>
        public Dictionary<int, object> Sinks = new Dictionary<int, object>();
        /// <summary>
        /// Every cookie passed to Unadvise, in call order, including cookies already removed from
        /// Sinks.
        /// </summary>
        public List<int> Unadvised = new List<int>();
        /// <summary>
        /// Cookies start at 1 and rise by one per Advise, so three handlers added in a row get
        /// cookies 1, 2 and 3.
        /// </summary>
        int next = 1;

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) { Asked = riid; ppCP = this; }
        public void Advise(object pUnkSink, out int pdwCookie) { pdwCookie = next++; Sinks[pdwCookie] = pUnkSink; }
        public void Unadvise(int dwCookie) { Sinks.Remove(dwCookie); Unadvised.Add(dwCookie); }
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { ppEnum = null; }
        public void GetConnectionInterface(out Guid pIID) { pIID = Asked; }
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { ppCPC = this; }
        public void EnumConnections(out IEnumConnections ppEnum) { ppEnum = null; }

        // The runtime makes the provider named by the event interface for a COM object.
        public T Provider<T>()
        {
            // Reads the ComEventInterfaceAttribute of the _Event interface and throws
            // IndexOutOfRangeException if T has none; the attribute's EventProvider is created
            // with this fake as its constructor argument.
            var attr = (System.Runtime.InteropServices.ComEventInterfaceAttribute)typeof(T)
                .GetCustomAttributes(typeof(System.Runtime.InteropServices.ComEventInterfaceAttribute), false)[0];
            return (T)Activator.CreateInstance(attr.EventProvider, this);
        }
    }

    public class EventTests
    {
        [Fact]
        public void ModelEventsAreAdvisedOnTheirInterfaceAndReachTheHandler()
        {
            var cp = new FakeConnectionPoint();
            int calls = 0;
            // Adding the handler makes the provider look up the connection point and advise one
            // sink, which the test then calls as the COM object would.
            cp.Provider<_IStepModelEvents_Event>().OnOutputText += a => calls++;

            Assert.Equal(typeof(_IStepModelEvents).GUID, cp.Asked);
            ((_IStepModelEvents)cp.Sinks.Values.Single()).OnOutputText(null);
            Assert.Equal(1, calls);
        }

        [Fact]
        public void ViewerTextEditedByHandlerGoesBackToTheViewer()
        {
            var cp = new FakeConnectionPoint();
            // The handler takes its argument by ref, so its edit is the value the sink hands back
            // to the caller.
            cp.Provider<_DGardetoIfcEvents_Event>().AABBTextChanged += (ref string t) => t = t + " m";

            Assert.Equal(typeof(_DGardetoIfcEvents).GUID, cp.Asked);
            string text = "10 x 20";
            ((_DGardetoIfcEvents)cp.Sinks.Values.Single()).AABBTextChanged(ref text);
            Assert.Equal("10 x 20 m", text);
        }

        [Fact]
        public void DisplayListEventsShareOnePointAndAreRemovedOneByOne()
        {
            var cp = new FakeConnectionPoint();
            // The three events of this interface all go through one connection point, but each
            // handler added advises a sink of its own.
            var events = cp.Provider<_IStepTest2Events_Event>();
            var raised = new List<string>();
            _IStepTest2Events_OnShowTooltipEventHandler tooltip = a => raised.Add("tooltip");
            events.OnViewSelectedItem += a => raised.Add("select");
            events.OnShowTooltip += tooltip;
            events.OnTooltipLinkClicked += a => raised.Add("link");

            Assert.Equal(typeof(_IStepTest2Events).GUID, cp.Asked);
            // Every sink gets all three calls, yet the expected list holds each name once, so a
            // sink runs only the handler that advised it.
            foreach (_IStepTest2Events sink in cp.Sinks.Values)
            {
                sink.OnViewSelectedItem(null);
                sink.OnShowTooltip(null);
                sink.OnTooltipLinkClicked(null);
            }
            Assert.Equal(new[] { "select", "tooltip", "link" }, raised);

            // Tooltip was the second handler added, so its sink has cookie 2 and only that cookie
            // is unadvised.
            events.OnShowTooltip -= tooltip;
            Assert.Equal(new[] { 2 }, cp.Unadvised);

            // Disposing disconnects the sinks still there.
            ((IDisposable)events).Dispose();
            // Dispose unadvises cookies 1 and 3, which are still connected; the order is sorted
            // because the order of those calls is not checked.
            Assert.Equal(new[] { 1, 2, 3 }, cp.Unadvised.OrderBy(c => c));
        }
    }
}
