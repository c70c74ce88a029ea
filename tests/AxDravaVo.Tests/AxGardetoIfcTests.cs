/*
 * Tests a Windows Forms ActiveX wrapper that has no control created behind it. Its members throw
 * AxHost.InvalidActiveXStateException. An event raised through AxGardetoIfcEventMulticaster
 * reaches the wrapper's handlers with the wrapper as sender, and text the handler changes comes
 * back through the ref argument.
 */
using System.Windows.Forms;
using Xunit;

namespace AxDravaVo.Tests
{
    public class AxGardetoIfcTests
    {
        [Fact]
        public void WithoutTheControlEveryMemberThrowsInvalidActiveXState()
        {
            using (var viewer = new AxGardetoIfc())
            {
                Assert.Throws<AxHost.InvalidActiveXStateException>(() => viewer.RenderMode);
                Assert.Throws<AxHost.InvalidActiveXStateException>(() => viewer.BackgroundColor = System.Drawing.Color.White);
                Assert.Throws<AxHost.InvalidActiveXStateException>(() => viewer.SetDisplayList(null));
            }
        }

        [Fact]
        public void ControlEventIsRaisedByTheWrapperAndTheEditedTextReturns()
        {
            using (var viewer = new AxGardetoIfc())
            {
                object sender = null;
                viewer.AABBTextChanged += (s, e) => { sender = s; e.text = e.text + " m"; };

                string text = "10 x 20";
                // The multicaster is called directly in place of the control firing the event, so
                // no ActiveX control has to exist.
                new AxGardetoIfcEventMulticaster(viewer).AABBTextChanged(ref text);

                Assert.Same(viewer, sender);
                Assert.Equal("10 x 20 m", text);
            }
        }
    }
}
