/*
 * Declares a dispatch-only COM event interface for view item selection, tooltip display and
 * tooltip link clicks, plus one .NET delegate per event and the enums used by the interop types.
 * Calls reach the interface methods by DispId rather than by method order. The delegates are
 * hidden from COM and serve .NET subscribers. Each enum appears twice with identical members and
 * values, so casting between a pair keeps the meaning.
 */
namespace DravaVo
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [GuidAttribute("744FB1EB-A609-46C9-A975-4A254EA7D56F")]
    [ComImport()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    public interface _IStepTest2Events
    {
        
        /// <summary>
        /// DispIds 1 to 3 are the identifiers the event source passes to Invoke, so renumbering one
        /// stops that event from reaching its method.
        /// </summary>
        [DispIdAttribute(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnViewSelectedItem([MarshalAs(UnmanagedType.Interface)] ViewSelectArgs eventArgs);
        
        [DispIdAttribute(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnShowTooltip([MarshalAs(UnmanagedType.Interface)] ViewTooltipArgs tooltipArgs);
        
        /// <summary>
        /// Takes the same ViewTooltipArgs type as OnShowTooltip, so one args interface covers both
        /// showing a tooltip and clicking a link in it.
        /// </summary>
        [DispIdAttribute(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTooltipLinkClicked([MarshalAs(UnmanagedType.Interface)] ViewTooltipArgs tooltipArgs);
    }
    
    [ComVisible(false)]
    public delegate void _IStepTest2Events_OnViewSelectedItemEventHandler([MarshalAs(UnmanagedType.Interface)] ViewSelectArgs eventArgs);
    
    [ComVisible(false)]
    public delegate void _IStepTest2Events_OnShowTooltipEventHandler([MarshalAs(UnmanagedType.Interface)] ViewTooltipArgs tooltipArgs);
    
    [ComVisible(false)]
    public delegate void _IStepTest2Events_OnTooltipLinkClickedEventHandler([MarshalAs(UnmanagedType.Interface)] ViewTooltipArgs tooltipArgs);
    
    /// <summary>
    /// Belongs to _IStepModelEvents, not _IStepTest2Events, and carries StepModelEventArgs.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IStepModelEvents_OnOutputTextEventHandler([MarshalAs(UnmanagedType.Interface)] StepModelEventArgs eventArgs);
    
    public enum __MIDL___MIDL_itf_GardetoIfc_0000_0001
    {
        /// <summary>
        /// Numbering starts at 1, so a zero value matches no named node type.
        /// </summary>
        nullNode = 1,
        textNode = 2,
        linkNode = 3,
        itemNode = 4,
        elementNode = 5,
    }
    
    public enum loadNodeType
    {
        nullNode = 1,
        textNode = 2,
        linkNode = 3,
        itemNode = 4,
        elementNode = 5,
    }
    
    public enum __MIDL___MIDL_itf_GardetoIfc_0000_0002
    {
        /// <summary>
        /// Render modes start at 0, so a default-initialised value is transparentMode.
        /// </summary>
        transparentMode = 0,
        solidMode = 1,
        wireFrameMode = 2,
    }
    
    public enum plotRenderMode
    {
        transparentMode = 0,
        solidMode = 1,
        wireFrameMode = 2,
    }
    
    public enum __MIDL___MIDL_itf_GardetoIfc_0000_0003
    {
        /// <summary>
        /// A default-initialised value type is emptyValue, since it is 0.
        /// </summary>
        emptyValue = 0,
        stringValue = 1,
        realValue = 2,
        integerValue = 3,
        booleanValue = 4,
    }
    
    public enum genValueType
    {
        emptyValue = 0,
        stringValue = 1,
        realValue = 2,
        integerValue = 3,
        booleanValue = 4,
    }
    
    public enum __MIDL___MIDL_itf_GardetoIfc_0000_0004
    {
        /// <summary>
        /// A default-initialised output type is unknownType, since it is 0.
        /// </summary>
        unknownType = 0,
        debugText = 1,
        loadInfo = 2,
        genInfo = 3,
    }
    
    public enum outputType
    {
        unknownType = 0,
        debugText = 1,
        loadInfo = 2,
        genInfo = 3,
    }
}
