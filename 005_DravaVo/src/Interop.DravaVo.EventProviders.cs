/*
 * Connects .NET delegates to three COM event sources through the standard connection-point
 * protocol, with one provider class per source interface. Each provider wraps the server object as
 * a connection point container. The first add call finds the connection point. Each add call then
 * gives that point a new sink helper and keeps the helper, its cookie and its delegate in a list.
 * A remove call finds the matching helper, unadvises its cookie, and drops the connection point
 * and list when the last sink goes, so a later add looks the point up again.
 */
#pragma warning disable CS1591

namespace DravaVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event provider for IStepModelEvents
    /// </summary>
    internal sealed partial class _IStepModelEvents_EventProvider : _IStepModelEvents_Event, System.IDisposable
    {
        // Reference to the server's connection point container
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        // List to maintain EventSinks
        private System.Collections.ArrayList m_aEventSinkHelpers;
        // Connection point for IStepModelEvents events
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        // Constructs a new instance.
        public _IStepModelEvents_EventProvider(object pContainer)
        {
            // The cast throws InvalidCastException if the object is not a connection point
            // container. A null argument passes the cast and only fails at the first add, when
            // Init dereferences the field.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer;
        }

        /// <summary>
        // Initializes an instance.
        /// </summary>
        private void Init()
        {
            // The 16 bytes build the interface ID of the outgoing event interface that the
            // connection point is looked up by; the byte order is the one the Guid(byte[])
            // constructor expects.
            System.Guid IID = new System.Guid(new byte[] { 0x56, 0xB1, 0xEC, 0xC8, 0x6B, 0xBA, 0x29, 0x4C, 0xBA, 0x98, 0x20, 0xAB, 0x68, 0xDD, 0xCD, 0x19 });
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pPoint = null;
            // If the server has no point for this ID the call throws, m_ConnectionPoint stays null
            // and no list is made, so the next add retries the lookup.
            m_ConnectionPointContainer.FindConnectionPoint(ref IID, out pPoint);
            m_ConnectionPoint = pPoint;
            // A fresh list is created every time Init runs, which happens only while
            // m_ConnectionPoint is null, so no sink from an earlier connection point is carried
            // over.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }//end of Init()

        /// <summary>
        // Adds the specified delegate to the OnOutputText event.
        /// </summary>
        public void add_OnOutputText(_IStepModelEvents_OnOutputTextEventHandler handler)
        {
            _IStepModelEvents_SinkHelper spSinkHelper;
            int nNewCookie;
            // Locking on this serializes add and remove calls on one provider, so Init runs at
            // most once per null state and the list and connection point are never changed by two
            // threads at once.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Lazy setup: the connection point is found on the first subscription, and again
                // after the last sink was removed and the point released.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                spSinkHelper = new _IStepModelEvents_SinkHelper();
                nNewCookie = 0;
                // Advise hands the new helper to the server as the event sink and returns a cookie
                // that identifies this one subscription.
                m_ConnectionPoint.Advise(spSinkHelper, out nNewCookie);
                // The cookie is stored on the helper because Unadvise needs exactly this value
                // later to disconnect that sink.
                spSinkHelper.m_dwCookie = nNewCookie;
                spSinkHelper.m_OnOutputTextDelegate = handler;
                // The helper joins the list only after Advise succeeded; if Advise throws, nothing
                // is recorded and the finally block still releases the lock.
                m_aEventSinkHelpers.Add(spSinkHelper); 
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        // Removes the specified delegate from the OnOutputText event.
        /// </summary>
        public void remove_OnOutputText(_IStepModelEvents_OnOutputTextEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null list means no subscription exists (nothing added yet, or everything
                // already removed), so removing is a no-op.
                if (m_aEventSinkHelpers != null)
                {
                    // The count is read before any RemoveAt, so a value of 1 later means the list
                    // has just become empty.
                    int nSinkCount = m_aEventSinkHelpers.Count;
                    for (int nCookieIndex = 0; nCookieIndex < nSinkCount; ++nCookieIndex)
                    {
                        _IStepModelEvents_SinkHelper spSinkHelper = (_IStepModelEvents_SinkHelper)m_aEventSinkHelpers[nCookieIndex];
                        // Delegates are matched by Equals, so a handler equal to the one passed in
                        // is found even if it is a different delegate instance; an unknown handler
                        // matches nothing and the call does nothing.
                        if (spSinkHelper.m_OnOutputTextDelegate != null && spSinkHelper.m_OnOutputTextDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(nCookieIndex);
                            // The helper is taken off the list before Unadvise; if Unadvise
                            // throws, the local entry is already gone while the server may still
                            // hold the sink.
                            m_ConnectionPoint.Unadvise(spSinkHelper.m_dwCookie);
                            // Example: after two adds the list holds cookies A and B. Removing A
                            // reads nSinkCount 2, so the point is kept. Removing B then reads 1,
                            // so the point is released and both fields become null.
                            if (nSinkCount == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Only the first match is removed, so a handler added twice needs two
                            // remove calls. Stopping here also keeps the loop from indexing past
                            // the list that RemoveAt just shortened.
                            break;
                        }//end if
                    }//end for
                }//end if null
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }//end of remove_OnOutputText()

        #region IDisposable Members

        public void Dispose()
        {
            // Finalize is run directly, then SuppressFinalize stops the garbage collector from
            // calling the finalizer again for this object.
            Finalize();
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }

    /// <summary>
    /// Event provider for _DGardetoIfcEvents
    /// </summary>
    internal sealed partial class _DGardetoIfcEvents_EventProvider : _DGardetoIfcEvents_Event, System.IDisposable
    {
        // Reference to the server's connection point container
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        // List to maintain EventSinks
        private System.Collections.ArrayList m_aEventSinkHelpers;
        // Connection point for _DGardetoIfcEvents events
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        // Constructs a new instance.
        public _DGardetoIfcEvents_EventProvider(object pContainer)
        {
            // Same contract as the other providers: a non-container object throws here, while null
            // is only noticed at the first add.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer;
        }

        /// <summary>
        // Initializes an instance.
        /// </summary>
        private void Init()
        {
            // The 16 bytes form the interface ID by which the connection point for this event
            // interface is found.
            System.Guid IID = new System.Guid(new byte[] { 0x3A, 0x2C, 0x4F, 0x99, 0x71, 0xB2, 0xDB, 0x40, 0x93, 0x1C, 0x69, 0x6C, 0x87, 0x85, 0xE6, 0xA9 });
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pPoint = null;
            m_ConnectionPointContainer.FindConnectionPoint(ref IID, out pPoint);
            m_ConnectionPoint = pPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }//end of Init()

        /// <summary>
        // Adds the specified delegate to the AABBTextChanged event.
        /// </summary>
        public void add_AABBTextChanged(_DGardetoIfcEvents_AABBTextChangedEventHandler handler)
        {
            _DGardetoIfcEvents_SinkHelper spSinkHelper;
            int nNewCookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                // The connection point and list are created on demand, under the lock, on the
                // first subscription or after the last one was removed.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                spSinkHelper = new _DGardetoIfcEvents_SinkHelper();
                nNewCookie = 0;
                // Each handler gets its own sink and cookie, so the server sees one connection per
                // subscribed delegate.
                m_ConnectionPoint.Advise(spSinkHelper, out nNewCookie);
                spSinkHelper.m_dwCookie = nNewCookie;
                spSinkHelper.m_AABBTextChangedDelegate = handler;
                // Reached only when Advise returned normally, so every helper in the list holds a
                // valid cookie.
                m_aEventSinkHelpers.Add(spSinkHelper); 
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        // Removes the specified delegate from the AABBTextChanged event.
        /// </summary>
        public void remove_AABBTextChanged(_DGardetoIfcEvents_AABBTextChangedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int nSinkCount = m_aEventSinkHelpers.Count;
                    for (int nCookieIndex = 0; nCookieIndex < nSinkCount; ++nCookieIndex)
                    {
                        _DGardetoIfcEvents_SinkHelper spSinkHelper = (_DGardetoIfcEvents_SinkHelper)m_aEventSinkHelpers[nCookieIndex];
                        if (spSinkHelper.m_AABBTextChangedDelegate != null && spSinkHelper.m_AABBTextChangedDelegate.Equals(handler))
                        {
                            // The helper leaves the list before its cookie is unadvised.
                            m_aEventSinkHelpers.RemoveAt(nCookieIndex);
                            m_ConnectionPoint.Unadvise(spSinkHelper.m_dwCookie);
                            // nSinkCount holds the size before removal, so 1 means this was the
                            // only sink; the point is then released and both fields reset, and the
                            // next add runs Init again.
                            if (nSinkCount == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Only one subscription ends per call, and the stale nSinkCount is
                            // never used to index the shortened list.
                            break;
                        }//end if
                    }//end for
                }//end if null
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }//end of remove_AABBTextChanged()

        #region IDisposable Members

        /// <summary>
        /// Dispose calls Finalize directly and then suppresses finalization, so the finalizer does
        /// not run a second time.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }

    /// <summary>
    /// Event provider for IStepTest2Events
    /// </summary>
    internal sealed partial class _IStepTest2Events_EventProvider : _IStepTest2Events_Event, System.IDisposable
    {
        // Reference to the server's connection point container
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        // List to maintain EventSinks
        private System.Collections.ArrayList m_aEventSinkHelpers;
        // Connection point for IStepTest2Events events
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        // Constructs a new instance.
        public _IStepTest2Events_EventProvider(object pContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer;
        }

        /// <summary>
        // Initializes an instance.
        /// </summary>
        private void Init()
        {
            System.Guid IID = new System.Guid(new byte[] { 0xEB, 0xB1, 0x4F, 0x74, 0x09, 0xA6, 0xC9, 0x46, 0xA9, 0x75, 0x4A, 0x25, 0x4E, 0xA7, 0xD5, 0x6F });
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pPoint = null;
            m_ConnectionPointContainer.FindConnectionPoint(ref IID, out pPoint);
            m_ConnectionPoint = pPoint;
            // One list holds the sink helpers of all three events of this interface, and each
            // helper has only the delegate of the event it was added for.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }//end of Init()

        /// <summary>
        // Adds the specified delegate to the OnViewSelectedItem event.
        /// </summary>
        public void add_OnViewSelectedItem(_IStepTest2Events_OnViewSelectedItemEventHandler handler)
        {
            _IStepTest2Events_SinkHelper spSinkHelper;
            int nNewCookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                spSinkHelper = new _IStepTest2Events_SinkHelper();
                nNewCookie = 0;
                m_ConnectionPoint.Advise(spSinkHelper, out nNewCookie);
                spSinkHelper.m_dwCookie = nNewCookie;
                // Only the OnViewSelectedItem delegate is set on this helper; the server calls the
                // sink, which dispatches through whichever delegate it holds.
                spSinkHelper.m_OnViewSelectedItemDelegate = handler;
                m_aEventSinkHelpers.Add(spSinkHelper); 
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        // Removes the specified delegate from the OnViewSelectedItem event.
        /// </summary>
        public void remove_OnViewSelectedItem(_IStepTest2Events_OnViewSelectedItemEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int nSinkCount = m_aEventSinkHelpers.Count;
                    for (int nCookieIndex = 0; nCookieIndex < nSinkCount; ++nCookieIndex)
                    {
                        _IStepTest2Events_SinkHelper spSinkHelper = (_IStepTest2Events_SinkHelper)m_aEventSinkHelpers[nCookieIndex];
                        // The null check passes over helpers created by the other two add methods,
                        // which hold no OnViewSelectedItem delegate.
                        if (spSinkHelper.m_OnViewSelectedItemDelegate != null && spSinkHelper.m_OnViewSelectedItemDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(nCookieIndex);
                            m_ConnectionPoint.Unadvise(spSinkHelper.m_dwCookie);
                            // Because the list is shared, the count covers all three events.
                            // Example: one OnViewSelectedItem and one OnShowTooltip subscription
                            // give nSinkCount 2 here, so the point survives until the tooltip
                            // handler is removed as well.
                            if (nSinkCount == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }//end if
                    }//end for
                }//end if null
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }//end of remove_OnViewSelectedItem()

        /// <summary>
        // Adds the specified delegate to the OnShowTooltip event.
        /// </summary>
        public void add_OnShowTooltip(_IStepTest2Events_OnShowTooltipEventHandler handler)
        {
            _IStepTest2Events_SinkHelper spSinkHelper;
            int nNewCookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                spSinkHelper = new _IStepTest2Events_SinkHelper();
                nNewCookie = 0;
                m_ConnectionPoint.Advise(spSinkHelper, out nNewCookie);
                spSinkHelper.m_dwCookie = nNewCookie;
                // This helper carries only the OnShowTooltip delegate, which the remove method
                // below relies on to tell it apart from the other subscriptions in the shared
                // list.
                spSinkHelper.m_OnShowTooltipDelegate = handler;
                m_aEventSinkHelpers.Add(spSinkHelper); 
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        // Removes the specified delegate from the OnShowTooltip event.
        /// </summary>
        public void remove_OnShowTooltip(_IStepTest2Events_OnShowTooltipEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int nSinkCount = m_aEventSinkHelpers.Count;
                    for (int nCookieIndex = 0; nCookieIndex < nSinkCount; ++nCookieIndex)
                    {
                        _IStepTest2Events_SinkHelper spSinkHelper = (_IStepTest2Events_SinkHelper)m_aEventSinkHelpers[nCookieIndex];
                        // Entries for OnViewSelectedItem or OnTooltipLinkClicked have no
                        // OnShowTooltip delegate and fail the null check, so they are never
                        // removed by this method.
                        if (spSinkHelper.m_OnShowTooltipDelegate != null && spSinkHelper.m_OnShowTooltipDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(nCookieIndex);
                            m_ConnectionPoint.Unadvise(spSinkHelper.m_dwCookie);
                            if (nSinkCount == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }//end if
                    }//end for
                }//end if null
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }//end of remove_OnShowTooltip()

        /// <summary>
        // Adds the specified delegate to the OnTooltipLinkClicked event.
        /// </summary>
        public void add_OnTooltipLinkClicked(_IStepTest2Events_OnTooltipLinkClickedEventHandler handler)
        {
            _IStepTest2Events_SinkHelper spSinkHelper;
            int nNewCookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                spSinkHelper = new _IStepTest2Events_SinkHelper();
                nNewCookie = 0;
                m_ConnectionPoint.Advise(spSinkHelper, out nNewCookie);
                spSinkHelper.m_dwCookie = nNewCookie;
                // Same steps as the other adds: lazy Init, Advise, then the cookie and the
                // OnTooltipLinkClicked delegate are stored before the helper joins the shared
                // list.
                spSinkHelper.m_OnTooltipLinkClickedDelegate = handler;
                m_aEventSinkHelpers.Add(spSinkHelper); 
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        // Removes the specified delegate from the OnTooltipLinkClicked event.
        /// </summary>
        public void remove_OnTooltipLinkClicked(_IStepTest2Events_OnTooltipLinkClickedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int nSinkCount = m_aEventSinkHelpers.Count;
                    for (int nCookieIndex = 0; nCookieIndex < nSinkCount; ++nCookieIndex)
                    {
                        _IStepTest2Events_SinkHelper spSinkHelper = (_IStepTest2Events_SinkHelper)m_aEventSinkHelpers[nCookieIndex];
                        // A match needs a set OnTooltipLinkClicked delegate equal to the handler
                        // passed in; helpers of the two other events are skipped.
                        if (spSinkHelper.m_OnTooltipLinkClickedDelegate != null && spSinkHelper.m_OnTooltipLinkClickedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(nCookieIndex);
                            m_ConnectionPoint.Unadvise(spSinkHelper.m_dwCookie);
                            // The point is released only when this was the last sink across all
                            // three events, since nSinkCount counts the whole shared list.
                            if (nSinkCount == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }//end if
                    }//end for
                }//end if null
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }//end of remove_OnTooltipLinkClicked()

        #region IDisposable Members

        public void Dispose()
        {
            // Finalize runs first; SuppressFinalize then keeps the garbage collector from running
            // the finalizer again later.
            Finalize();
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }
}
#pragma warning restore CS1591
