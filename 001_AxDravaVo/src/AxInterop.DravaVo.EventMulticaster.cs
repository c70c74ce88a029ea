/*
 * Relays the COM text-changed callback to the hosting control by wrapping the by-ref text in an
 * event object, letting the parent raise its handlers, then writing the possibly edited text back.
 */
namespace AxDravaVo {
    using System.Runtime.InteropServices;
    using System.Drawing.Design;
    using System.Windows.Forms;

    public class _DGardetoIfcEvents_AABBTextChangedEvent{

        /// <summary>
        /// Handlers may overwrite this field.
        /// </summary>
        public string text;

        public _DGardetoIfcEvents_AABBTextChangedEvent(string text)
        {
            this.text = text;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class AxGardetoIfcEventMulticaster : DravaVo._DGardetoIfcEvents {
        private AxGardetoIfc parent;

        public AxGardetoIfcEventMulticaster(AxGardetoIfc parent) {
            this.parent = parent;
        }

        public virtual void AABBTextChanged(ref string text) {
            _DGardetoIfcEvents_AABBTextChangedEvent e = new _DGardetoIfcEvents_AABBTextChangedEvent(text);
            parent.RaiseOnAABBTextChanged(parent, e);
            // Copying back through the ref parameter returns a handler's edit to the COM caller.
            text = e.text;
        }
    }
}
