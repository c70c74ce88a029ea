/*
 * Declares managed views of a COM component: sink classes that receive its event callbacks, and
 * dual interfaces through which managed code calls into it. Each sink helper implements one event
 * interface and forwards every callback to a public delegate field, doing nothing when that field
 * is null. The interfaces carry no code of their own, and the runtime routes each member call to
 * the underlying COM object. Each member's DispId and declaration order must match the component's
 * own definition, or calls land on the wrong member. Strings cross as BSTRs and object arguments
 * as COM interface pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DravaVo
{
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM reaches this object
    /// only through _IStepModelEvents; FHidden keeps it out of type browsers.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IStepModelEvents_SinkHelper : _IStepModelEvents
    {
        /// <summary>
        /// Assigned from outside this class; OnOutputText invokes it with the arguments the event
        /// source supplied.
        /// </summary>
        public _IStepModelEvents_OnOutputTextEventHandler m_OnOutputTextDelegate;
        /// <summary>
        /// Zeroed in the constructor and never read or written again in this class, so any other
        /// value comes from code outside it.
        /// </summary>
        public int m_dwCookie;

        public void OnOutputText(StepModelEventArgs eventArgs)
        {
            // A null delegate means nobody subscribed, so the callback returns with no effect
            // instead of throwing NullReferenceException.
            if (m_OnOutputTextDelegate != null)
                m_OnOutputTextDelegate(eventArgs);
        }

        /// <summary>
        /// Internal, so only code in this assembly can create a sink, and every sink starts with no
        /// handler attached.
        /// </summary>
        internal _IStepModelEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnOutputTextDelegate = null;
        }
    }

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DGardetoIfcEvents_SinkHelper : _DGardetoIfcEvents
    {
        public _DGardetoIfcEvents_AABBTextChangedEventHandler m_AABBTextChangedDelegate;
        public int m_dwCookie;

        /// <summary>
        /// The text is passed by reference, so a handler can assign a new string and that value
        /// goes back to the caller when this returns. With no handler, the string comes back
        /// unchanged.
        /// </summary>
        public void AABBTextChanged(ref string text)
        {
            if (m_AABBTextChangedDelegate != null)
                m_AABBTextChangedDelegate(ref text);
        }

        internal _DGardetoIfcEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_AABBTextChangedDelegate = null;
        }
    }

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IStepTest2Events_SinkHelper : _IStepTest2Events
    {
        /// <summary>
        /// The three callbacks have independent delegate fields, so subscribing to one leaves the
        /// other two null and silent.
        /// </summary>
        public _IStepTest2Events_OnViewSelectedItemEventHandler m_OnViewSelectedItemDelegate;
        public _IStepTest2Events_OnShowTooltipEventHandler m_OnShowTooltipDelegate;
        public _IStepTest2Events_OnTooltipLinkClickedEventHandler m_OnTooltipLinkClickedDelegate;
        public int m_dwCookie;

        public void OnViewSelectedItem(ViewSelectArgs eventArgs)
        {
            if (m_OnViewSelectedItemDelegate != null)
                m_OnViewSelectedItemDelegate(eventArgs);
        }

        public void OnShowTooltip(ViewTooltipArgs tooltipArgs)
        {
            if (m_OnShowTooltipDelegate != null)
                m_OnShowTooltipDelegate(tooltipArgs);
        }

        /// <summary>
        /// Receives the same ViewTooltipArgs type as OnShowTooltip but goes to a separate delegate,
        /// so the two events can be handled differently.
        /// </summary>
        public void OnTooltipLinkClicked(ViewTooltipArgs tooltipArgs)
        {
            if (m_OnTooltipLinkClickedDelegate != null)
                m_OnTooltipLinkClickedDelegate(tooltipArgs);
        }

        internal _IStepTest2Events_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnViewSelectedItemDelegate = null;
            m_OnShowTooltipDelegate = null;
            m_OnTooltipLinkClickedDelegate = null;
        }
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("C6B08957-C11D-4B4F-9201-735AED96B275")]
    public interface IStepBoundingBox
    {
        /// <summary>
        /// Valid is exposed as an int rather than a bool, exactly as the component declares it.
        /// </summary>
        [DispId(1)]
        int Valid { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2)]
        float MinX { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        float MinY { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(4)]
        float MinZ { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(5)]
        float MaxX { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispIds jump from 5 to 8 here, so the ids are fixed by the component rather than by
        /// position and must not be renumbered. Because PreserveSig is absent, a failing HRESULT
        /// from Add surfaces as a COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void Add(float x, float y, float z);
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("8332D182-3C2D-4F86-AEAA-36CC4B2923FF")]
    public interface IStepDataGen
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void AddRequiredGroupon([In, MarshalAs(UnmanagedType.BStr)] string groupon);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void AddIllegalGroupon([In, MarshalAs(UnmanagedType.BStr)] string illegalGroupon);

        /// <summary>
        /// The int returned is the component's own result value, not an HRESULT; failures are
        /// thrown as exceptions instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        int BuildData([In, MarshalAs(UnmanagedType.Interface)] StepModel model);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDataAsXml();

        /// <summary>
        /// Root returns a StepGenNode, and each node's Child returns another StepGenNode. The
        /// generated data is therefore a tree reached from this call and walked with ChildCount and
        /// Child.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StepGenNode Root();

        /// <summary>
        /// The configuration object is handed over as a COM interface pointer, not copied into
        /// managed data.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void SetConfigOption([MarshalAs(UnmanagedType.Interface)] StepGenDataConfigOption __MIDL_0014);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        int SaveXML2File([In, MarshalAs(UnmanagedType.BStr)] string fileName);
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("0EFE931E-A500-4CC8-BFD4-F7F7B077204F")]
    public interface IStepDisplayList
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void BuildList([MarshalAs(UnmanagedType.Interface)] StepModel model, [MarshalAs(UnmanagedType.Interface)] StepDisplayOffset offset);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        int ClearSelection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void ReDraw();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void ClearList();

        /// <summary>
        /// VertexBuffer and offset are indexed methods rather than properties, so each read is a
        /// separate call into the component.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StepVertexBuffer VertexBuffer([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StepDisplayOffset offset([In] int index);

        /// <summary>
        /// Takes the model, vertex buffer and offset together and returns an int chosen by the
        /// component.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        int Add([MarshalAs(UnmanagedType.Interface)] StepModel model, [MarshalAs(UnmanagedType.Interface)] StepVertexBuffer VertexBuffer, [MarshalAs(UnmanagedType.Interface)] StepDisplayOffset offset);

        /// <summary>
        /// The index is not checked on the managed side, so out-of-range handling is entirely up to
        /// the component.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void Remove(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void PreFillList();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void PostFillList();
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("83FB3479-75BC-4BDF-911D-4D007FC6CDDF")]
    public interface IStepGenGroup
    {
        /// <summary>
        /// The BSTR is converted into a new managed string on every read.
        /// </summary>
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2)]
        int ItemCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Paired with ItemCount. As with every indexed member here, the managed declaration does
        /// no bounds check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StepGenItem Item([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StepGenValue Value([In] int index);
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("FE4A25F5-6B0E-4B52-930E-2BDA39DB39F6")]
    public interface IStepGenItem
    {
        [DispId(1)]
        string Guid { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Child returns another StepGenItem, so items nest below a group's items as their own
        /// tree.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StepGenItem Child([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StepGenValue Value([In] int index);

        [DispId(7)]
        int quantityCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StepGenUnitQuantity Quantity([In] int index);
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("17080609-4EB6-44EF-ADA6-1D33B644F182")]
    public interface IStepGenNode
    {
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2)]
        int ChildCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StepGenNode Child([In] int index);

        [DispId(4)]
        int GroupCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Group returns a StepGenGroup, which links a node to its groups and, through Item, to the
        /// StepGenItem hierarchy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StepGenGroup Group([In] int index);
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("56652314-DDB6-489E-BEB2-6D4123B36D2E")]
    public interface IStepLoadNode
    {
        [DispId(1)]
        string Guid { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Child returns another StepLoadNode, giving the loaded structure its own tree separate
        /// from the StepGen types.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StepLoadNode Child([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StepLoadNodeProperty Property([In] int index);

        /// <summary>
        /// onlySafeCoords is passed as an int and interpreted by the component; the result is a
        /// StepBoundingBox read through the interface above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StepBoundingBox Range(int onlySafeCoords);

        /// <summary>
        /// Returns an int chosen by the component. GetEnumVertexBuffer and ClearEnumVertexBuffers
        /// share the same Enum prefix but are separate calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        int EnumVertexBuffers();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void ClearEnumVertexBuffers();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StepVertexBuffer GetEnumVertexBuffer([In] int index);
    }
}
