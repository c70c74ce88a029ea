namespace DravaVo
{
    using System.Runtime.InteropServices;

    // Event interfaces of the coclasses. The runtime creates the named event provider for a COM
    // object when the first handler is added, and the provider hands each handler to a sink.

    [ComEventInterface(typeof(_IStepModelEvents), typeof(_IStepModelEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IStepModelEvents_Event
    {
        event _IStepModelEvents_OnOutputTextEventHandler OnOutputText;
    }

    [ComEventInterface(typeof(_DGardetoIfcEvents), typeof(_DGardetoIfcEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _DGardetoIfcEvents_Event
    {
        event _DGardetoIfcEvents_AABBTextChangedEventHandler AABBTextChanged;
    }

    [ComEventInterface(typeof(_IStepTest2Events), typeof(_IStepTest2Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IStepTest2Events_Event
    {
        event _IStepTest2Events_OnViewSelectedItemEventHandler OnViewSelectedItem;
        event _IStepTest2Events_OnShowTooltipEventHandler OnShowTooltip;
        event _IStepTest2Events_OnTooltipLinkClickedEventHandler OnTooltipLinkClicked;
    }

    internal sealed partial class _IStepModelEvents_EventProvider
    {
        event _IStepModelEvents_OnOutputTextEventHandler _IStepModelEvents_Event.OnOutputText
        {
            add { add_OnOutputText(value); }
            remove { remove_OnOutputText(value); }
        }

        /// <summary>
        // Disconnects every sink still registered, each with its own cookie, and releases the
        // connection point; the next add starts over with Init.
        /// </summary>
        public void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    int nSinkCount = m_aEventSinkHelpers.Count;
                    for (int nSinkIndex = 0; nSinkIndex < nSinkCount; ++nSinkIndex)
                    {
                        _IStepModelEvents_SinkHelper spSinkHelper = (_IStepModelEvents_SinkHelper)m_aEventSinkHelpers[nSinkIndex];
                        m_ConnectionPoint.Unadvise(spSinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception)
            {
                // The server may already be gone; there is nothing left to disconnect from then.
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _DGardetoIfcEvents_EventProvider
    {
        event _DGardetoIfcEvents_AABBTextChangedEventHandler _DGardetoIfcEvents_Event.AABBTextChanged
        {
            add { add_AABBTextChanged(value); }
            remove { remove_AABBTextChanged(value); }
        }

        /// <summary>
        // Disconnects every sink still registered, each with its own cookie, and releases the
        // connection point; the next add starts over with Init.
        /// </summary>
        public void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    int nSinkCount = m_aEventSinkHelpers.Count;
                    for (int nSinkIndex = 0; nSinkIndex < nSinkCount; ++nSinkIndex)
                    {
                        _DGardetoIfcEvents_SinkHelper spSinkHelper = (_DGardetoIfcEvents_SinkHelper)m_aEventSinkHelpers[nSinkIndex];
                        m_ConnectionPoint.Unadvise(spSinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception)
            {
                // The server may already be gone; there is nothing left to disconnect from then.
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IStepTest2Events_EventProvider
    {
        event _IStepTest2Events_OnViewSelectedItemEventHandler _IStepTest2Events_Event.OnViewSelectedItem
        {
            add { add_OnViewSelectedItem(value); }
            remove { remove_OnViewSelectedItem(value); }
        }

        event _IStepTest2Events_OnShowTooltipEventHandler _IStepTest2Events_Event.OnShowTooltip
        {
            add { add_OnShowTooltip(value); }
            remove { remove_OnShowTooltip(value); }
        }

        event _IStepTest2Events_OnTooltipLinkClickedEventHandler _IStepTest2Events_Event.OnTooltipLinkClicked
        {
            add { add_OnTooltipLinkClicked(value); }
            remove { remove_OnTooltipLinkClicked(value); }
        }

        /// <summary>
        // Disconnects every sink still registered, each with its own cookie, and releases the
        // connection point; the next add starts over with Init.
        /// </summary>
        public void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    int nSinkCount = m_aEventSinkHelpers.Count;
                    for (int nSinkIndex = 0; nSinkIndex < nSinkCount; ++nSinkIndex)
                    {
                        _IStepTest2Events_SinkHelper spSinkHelper = (_IStepTest2Events_SinkHelper)m_aEventSinkHelpers[nSinkIndex];
                        m_ConnectionPoint.Unadvise(spSinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception)
            {
                // The server may already be gone; there is nothing left to disconnect from then.
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
