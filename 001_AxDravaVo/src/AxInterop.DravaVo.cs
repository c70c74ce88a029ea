/*
 * Wraps an ActiveX control in a Windows Forms control by deriving from AxHost, so a form can host
 * it and reach its COM interface through typed .NET members. AxHost drives the lifecycle.
 * AttachInterfaces fetches the control's interface into ocx, CreateSink then connects an event
 * sink to the control's event interface, and DetachSink disconnects it on teardown. Every property
 * and method forwards to ocx, converting colors between Color and OLE colors, and throws
 * InvalidActiveXStateException while ocx is null. The AABBTextChanged event keeps its handlers in
 * one delegate field, which RaiseOnAABBTextChanged invokes.
 */
namespace AxDravaVo
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// DefaultEvent makes the designer wire AABBTextChanged when the control is double-clicked. The
    /// class id here matches the string passed to the base constructor.
    /// </summary>
    [DesignTimeVisible(true), DefaultEvent("AABBTextChanged"), ClsidAttribute("{47d95b3b-572f-4c0b-b666-9a76c40365a7}")]
    public class AxGardetoIfc : AxHost
    {
        /// <summary>
        /// Typed COM interface of the hosted control. It is null until AttachInterfaces succeeds,
        /// and it stays null if the cast there throws, which makes every member below fail with
        /// InvalidActiveXStateException.
        /// </summary>
        private DravaVo._DGardetoIfc ocx;
        /// <summary>
        /// Event sink object handed to the connection point in CreateSink, together with this
        /// wrapper.
        /// </summary>
        private AxGardetoIfcEventMulticaster eventMulticaster;
        /// <summary>
        /// Connection handle returned when the sink is connected; DetachSink uses it to disconnect.
        /// It is null if CreateSink failed.
        /// </summary>
        private ConnectionPointCookie cookie;
        /// <summary>
        /// Combined delegate of all AABBTextChanged subscribers, or null when there are none. It is
        /// changed only through the compare-exchange loops in the event accessors.
        /// </summary>
        private _DGardetoIfcEvents_AABBTextChangedEventHandler onAABBTextChangedEvent;

        public AxGardetoIfc() : 
                base("47d95b3b-572f-4c0b-b666-9a76c40365a7")
        {
            // AxHost uses this delegate when the host asks the control to show its about box,
            // routing the request to AboutBox below, which itself needs ocx.
            SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(this.AboutBox));
        }

        /// <summary>
        /// Hidden from designer serialization, so a value chosen in the property grid is not
        /// written into the form's InitializeComponent code and must be assigned at run time, once
        /// the control exists. The enum value is passed through unchanged.
        /// </summary>
        [DispId(1), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual DravaVo.plotRenderMode RenderMode
        {
            get
            {
                // Guard used by every member: ocx is null before the control is created or if
                // attaching its interface failed. The exception names the member and whether it
                // was a get, a set or a method call.
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("RenderMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RenderMode;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("RenderMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RenderMode = value;
            }
        }

        /// <summary>
        /// Plain int forwarded both ways with no range check here, so any limit is left to the
        /// control.
        /// </summary>
        [DispId(2), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int AnimateGoto
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AnimateGoto", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AnimateGoto;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AnimateGoto", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AnimateGoto = value;
            }
        }

        [DispId(3), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int UseModelTranslations
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UseModelTranslations", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UseModelTranslations;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UseModelTranslations", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.UseModelTranslations = value;
            }
        }

        [DispId(4), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ClickRotate2
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ClickRotate2", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ClickRotate2;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ClickRotate2", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ClickRotate2 = value;
            }
        }

        [DispId(5), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ModelSelectionRotate2
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ModelSelectionRotate2", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ModelSelectionRotate2;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ModelSelectionRotate2", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ModelSelectionRotate2 = value;
            }
        }

        [DispId(6), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ModelSelectionGotoOwner
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ModelSelectionGotoOwner", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ModelSelectionGotoOwner;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ModelSelectionGotoOwner", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ModelSelectionGotoOwner = value;
            }
        }

        [DispId(7), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ShowTooltip
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ShowTooltip", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowTooltip;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ShowTooltip", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ShowTooltip = value;
            }
        }

        [DispId(8), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int RenderSpaces
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("RenderSpaces", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RenderSpaces;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("RenderSpaces", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RenderSpaces = value;
            }
        }

        /// <summary>
        /// The control stores colors as 32-bit OLE colors, hence the alias. The getter converts
        /// with GetColorFromOleColor and the setter with GetOleColorFromColor. For example,
        /// Color.Blue is sent as 0x00FF0000, because OLE colors keep red in the low byte and blue
        /// in the third.
        /// </summary>
        [DispId(9), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), ComAliasName("System.UInt32")]
        public virtual Color BackgroundColor
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BackgroundColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return AxHost.GetColorFromOleColor(this.ocx.BackgroundColor);
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BackgroundColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BackgroundColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// Same conversion as BackgroundColor; setting Color.Red sends 0x000000FF.
        /// </summary>
        [DispId(10), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), ComAliasName("System.UInt32")]
        public virtual Color SelectionColor
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("SelectionColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return AxHost.GetColorFromOleColor(this.ocx.SelectionColor);
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("SelectionColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.SelectionColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// Subscriptions use a lock-free retry loop, so concurrent adds and removes from different
        /// threads do not overwrite each other's changes.
        /// </summary>
        public event _DGardetoIfcEvents_AABBTextChangedEventHandler AABBTextChanged
        {
            add
            {
                _DGardetoIfcEvents_AABBTextChangedEventHandler handler;
                handler = this.onAABBTextChangedEvent;
                _DGardetoIfcEvents_AABBTextChangedEventHandler snapshot;
                do
                {
                    snapshot = handler;
                    // Builds a new delegate from the snapshot rather than changing the field in
                    // place, since delegates are immutable and Combine returns a new invocation
                    // list.
                    _DGardetoIfcEvents_AABBTextChangedEventHandler combined = ((_DGardetoIfcEvents_AABBTextChangedEventHandler)(System.Delegate.Combine(snapshot, value)));
                    // Stores combined only if the field still equals snapshot; CompareExchange
                    // returns the field's value from before the call. If another thread changed
                    // the field in between, that value differs from snapshot and the loop retries
                    // with it. Example: the field holds A, this thread adds B, and another thread
                    // adds C first. The exchange then sees A+C rather than A, and the next pass
                    // builds A+C+B.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.onAABBTextChangedEvent, combined, snapshot);
                }
                while ((handler != snapshot));
            }
            remove
            {
                _DGardetoIfcEvents_AABBTextChangedEventHandler handler;
                handler = this.onAABBTextChangedEvent;
                _DGardetoIfcEvents_AABBTextChangedEventHandler snapshot;
                do
                {
                    snapshot = handler;
                    // Remove drops the last occurrence of value. If value was never added, the
                    // result equals snapshot and nothing changes. If value was the only handler,
                    // the result is null and the field returns to its empty state.
                    _DGardetoIfcEvents_AABBTextChangedEventHandler remaining = ((_DGardetoIfcEvents_AABBTextChangedEventHandler)(System.Delegate.Remove(snapshot, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.onAABBTextChangedEvent, remaining, snapshot);
                }
                while ((handler != snapshot));
            }
        }

        /// <summary>
        /// Each method below applies the same null guard with MethodInvoke as the kind and then
        /// calls the control directly. Exceptions raised by the control are not caught here.
        /// </summary>
        public virtual void Demo()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Demo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Demo();
        }

        /// <summary>
        /// displayList is passed through as an object without any check, so what it must contain is
        /// decided by the control.
        /// </summary>
        public virtual void SetDisplayList(object displayList)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetDisplayList", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetDisplayList(displayList);
        }

        public virtual void Home()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Home", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Home();
        }

        /// <summary>
        /// Returns the control's string as given, with no conversion or caching here.
        /// </summary>
        public virtual string GetAABBText()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAABBText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetAABBText();
        }

        /// <summary>
        /// The int result is returned unchanged; this wrapper gives it no meaning.
        /// </summary>
        public virtual int CanDropModelTranslations()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("CanDropModelTranslations", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CanDropModelTranslations();
        }

        public virtual void HideSelected()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("HideSelected", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.HideSelected();
        }

        public virtual void ShowAllHidden()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ShowAllHidden", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ShowAllHidden();
        }

        public virtual void Bomb()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Bomb", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Bomb();
        }

        public virtual void UnBomb()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("UnBomb", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.UnBomb();
        }

        /// <summary>
        /// Target of the about-box delegate set in the constructor. Like the other methods, it
        /// throws if ocx is null.
        /// </summary>
        public virtual void AboutBox()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }

        /// <summary>
        /// AxHost calls this after AttachInterfaces, so ocx is already set when it is used here.
        /// Connecting the sink to the control's _DGardetoIfcEvents connection point is how the
        /// control's events reach this wrapper. Any failure is swallowed, which leaves cookie null
        /// and means the control's events do not arrive.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxGardetoIfcEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(DravaVo._DGardetoIfcEvents));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this when the control is torn down. If CreateSink failed, cookie is null,
        /// and the resulting exception is swallowed along with any error from Disconnect.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this once the control has been created. The cast fails if the object from
        /// GetOcx lacks the _DGardetoIfc interface; that exception is swallowed and ocx stays null.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((DravaVo._DGardetoIfc)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can fire the event. With no subscribers, the
        /// null check makes the call a no-op. Otherwise, handlers run on the calling thread one
        /// after another, in subscription order.
        /// </summary>
        internal void RaiseOnAABBTextChanged(object sender, AxDravaVo._DGardetoIfcEvents_AABBTextChangedEvent e)
        {
            if ((this.onAABBTextChangedEvent != null))
            {
                this.onAABBTextChangedEvent(sender, e);
            }
        }
    }

    /// <summary>
    /// Handler signature for AABBTextChanged: the sender plus an event-argument object of a type in
    /// this namespace.
    /// </summary>
    public delegate void _DGardetoIfcEvents_AABBTextChangedEventHandler(object sender, AxDravaVo._DGardetoIfcEvents_AABBTextChangedEvent e);
}
