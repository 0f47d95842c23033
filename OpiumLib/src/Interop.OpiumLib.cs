/*
 * Bridges COM connection-point events from an external document object into .NET delegates and
 * exposes the application object whose members the runtime forwards to COM. For every handler
 * added, the document event provider creates a new sink helper, registers it with the source's
 * connection point through Advise, stores the returned cookie on the helper and adds the helper to
 * a shared list. Removing a handler finds the first helper holding an equal delegate, drops it
 * from the list and calls Unadvise with its cookie. The connection point is looked up lazily on
 * the first add and released when the last helper in the list is removed. All add and remove calls
 * lock on the provider instance because they share that list and connection point.
 */
namespace OpiumLib
{
    /// <summary>
    /// Receives calls from the COM event source through the _IDocumentEvents interface and forwards
    /// each one to a delegate field. The provider creates one helper per subscription and sets only
    /// the single delegate for the event that subscription is for. Every other field stays null, so
    /// when the source calls methods for other events on this helper, those calls fall through
    /// their null checks and do nothing.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IDocumentEvents_SinkHelper : OpiumLib._IDocumentEvents
    {
        /// <summary>
        /// Target of BeforeClose calls. It is null unless this helper was created by
        /// add_BeforeClose.
        /// </summary>
        public OpiumLib._IDocumentEvents_BeforeCloseEventHandler m_BeforeCloseDelegate;

        /// <summary>
        /// Target of Recalculate calls. It is set only on helpers created by add_Recalculate.
        /// </summary>
        public OpiumLib._IDocumentEvents_RecalculateEventHandler m_RecalculateDelegate;

        /// <summary>
        /// Receives only the name argument, so the handler signature must take a single object.
        /// </summary>
        public OpiumLib._IDocumentEvents_SelectedPRMEventHandler m_SelectedPRMDelegate;

        /// <summary>
        /// Receives a name and a depth, forwarded exactly as the source passes them.
        /// </summary>
        public OpiumLib._IDocumentEvents_SelectedPLSEventHandler m_SelectedPLSDelegate;

        public OpiumLib._IDocumentEvents_SelectedGRNEventHandler m_SelectedGRNDelegate;

        public OpiumLib._IDocumentEvents_SelectedCRVEventHandler m_SelectedCRVDelegate;

        /// <summary>
        /// The "Modifyed" fields pair with the add_/remove_ methods of the same spelling. Renaming
        /// one side breaks the link, because the provider assigns these fields by exact name.
        /// </summary>
        public OpiumLib._IDocumentEvents_ModifyedPRMEventHandler m_ModifyedPRMDelegate;

        public OpiumLib._IDocumentEvents_ModifyedCRVEventHandler m_ModifyedCRVDelegate;

        public OpiumLib._IDocumentEvents_ModifyedPLSEventHandler m_ModifyedPLSDelegate;

        public OpiumLib._IDocumentEvents_ModifyedGRNEventHandler m_ModifyedGRNDelegate;

        public OpiumLib._IDocumentEvents_ModifyedACSEventHandler m_ModifyedACSDelegate;

        public OpiumLib._IDocumentEvents_SelectedACSEventHandler m_SelectedACSDelegate;

        /// <summary>
        /// Receives the start depth, stop depth and the int flag of a selection change, with no
        /// conversion between them.
        /// </summary>
        public OpiumLib._IDocumentEvents_ModifyedSelectionEventHandler m_ModifyedSelectionDelegate;

        /// <summary>
        /// Cookie that Advise returned for this helper. remove_* passes it to Unadvise to detach
        /// exactly this helper from the source. It stays 0 until the provider assigns it right
        /// after Advise succeeds.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The COM source calls this method through the connection point, not managed code. The
        /// null check is needed because most helpers carry a delegate for a different event.
        /// </summary>
        public void BeforeClose()
        {
            if ((m_BeforeCloseDelegate != null))
            {
                this.m_BeforeCloseDelegate();
            }
        }

        /// <summary>
        /// Forwards with no arguments. On helpers created for any other event it is a no-op.
        /// </summary>
        public void Recalculate()
        {
            if ((m_RecalculateDelegate != null))
            {
                this.m_RecalculateDelegate();
            }
        }

        /// <summary>
        /// The name arrives as object, typically a marshalled VARIANT, and is passed through
        /// without inspection or conversion.
        /// </summary>
        public void SelectedPRM(object name)
        {
            if ((m_SelectedPRMDelegate != null))
            {
                this.m_SelectedPRMDelegate(name);
            }
        }

        /// <summary>
        /// Forwards both arguments in the order received; the delegate sees the same depth value
        /// the source sent.
        /// </summary>
        public void SelectedPLS(object name, double depth)
        {
            if ((m_SelectedPLSDelegate != null))
            {
                this.m_SelectedPLSDelegate(name, depth);
            }
        }

        /// <summary>
        /// Works the same as SelectedPLS but targets the GRN delegate, so only helpers added
        /// through add_SelectedGRN react.
        /// </summary>
        public void SelectedGRN(object name, double depth)
        {
            if ((m_SelectedGRNDelegate != null))
            {
                this.m_SelectedGRNDelegate(name, depth);
            }
        }

        /// <summary>
        /// Only helpers registered through add_SelectedCRV have a non-null target here.
        /// </summary>
        public void SelectedCRV(object name, double depth)
        {
            if ((m_SelectedCRVDelegate != null))
            {
                this.m_SelectedCRVDelegate(name, depth);
            }
        }

        /// <summary>
        /// Carries only a name, unlike the Selected* calls that also carry a depth.
        /// </summary>
        public void ModifyedPRM(object name)
        {
            if ((m_ModifyedPRMDelegate != null))
            {
                this.m_ModifyedPRMDelegate(name);
            }
        }

        /// <summary>
        /// Forwards the name to the CRV modification delegate when this helper was created for that
        /// event.
        /// </summary>
        public void ModifyedCRV(object name)
        {
            if ((m_ModifyedCRVDelegate != null))
            {
                this.m_ModifyedCRVDelegate(name);
            }
        }

        /// <summary>
        /// Forwards the name to the PLS modification delegate; on other helpers it is a no-op.
        /// </summary>
        public void ModifyedPLS(object name)
        {
            if ((m_ModifyedPLSDelegate != null))
            {
                this.m_ModifyedPLSDelegate(name);
            }
        }

        /// <summary>
        /// Forwards the name to the GRN modification delegate; on other helpers it is a no-op.
        /// </summary>
        public void ModifyedGRN(object name)
        {
            if ((m_ModifyedGRNDelegate != null))
            {
                this.m_ModifyedGRNDelegate(name);
            }
        }

        /// <summary>
        /// Forwards the name to the ACS modification delegate; on other helpers it is a no-op.
        /// </summary>
        public void ModifyedACS(object name)
        {
            if ((m_ModifyedACSDelegate != null))
            {
                this.m_ModifyedACSDelegate(name);
            }
        }

        /// <summary>
        /// Has the widest signature here: it forwards name, depth, depth index, time and time index
        /// in the same positional order, so the handler's parameter order must match.
        /// </summary>
        public void SelectedACS(object name, double depth, int depthindex, double time, int timeindex)
        {
            if ((m_SelectedACSDelegate != null))
            {
                this.m_SelectedACSDelegate(name, depth, depthindex, time, timeindex);
            }
        }

        /// <summary>
        /// The enabled value stays an int when it reaches the delegate. Any meaning given to its
        /// particular values belongs to the handler.
        /// </summary>
        public void ModifyedSelection(double StartDepth, double StopDepth, int enabled)
        {
            if ((m_ModifyedSelectionDelegate != null))
            {
                this.m_ModifyedSelectionDelegate(StartDepth, StopDepth, enabled);
            }
        }

        /// <summary>
        /// Being internal, the constructor lets only this assembly create helpers, which keeps
        /// helpers flowing through the provider's Advise path. The explicit zero and null
        /// assignments match the field defaults, so a fresh helper ignores every event until the
        /// provider assigns a delegate.
        /// </summary>
        internal _IDocumentEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_BeforeCloseDelegate = null;
            this.m_RecalculateDelegate = null;
            this.m_SelectedPRMDelegate = null;
            this.m_SelectedPLSDelegate = null;
            this.m_SelectedGRNDelegate = null;
            this.m_SelectedCRVDelegate = null;
            this.m_ModifyedPRMDelegate = null;
            this.m_ModifyedCRVDelegate = null;
            this.m_ModifyedPLSDelegate = null;
            this.m_ModifyedGRNDelegate = null;
            this.m_ModifyedACSDelegate = null;
            this.m_SelectedACSDelegate = null;
            this.m_ModifyedSelectionDelegate = null;
        }
    }

    internal sealed partial class _IDocumentEvents_EventProvider : OpiumLib._IDocumentEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once in the constructor from the container object. Init queries it for the
        /// connection point of _IDocumentEvents.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Holds every live helper across all thirteen event kinds in one list, in order of
        /// addition. It is null before the first add and again after the last helper is removed, so
        /// every remove path checks it for null first.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means no connection point is currently held. The add_* methods use that null as the
        /// signal to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Must run before any Advise. It finds the connection point whose interface ID matches the
        /// GUID attached to _IDocumentEvents and replaces the helper list with a new empty one. It
        /// is only reached from add_* methods, while the provider's lock is held.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCPOut = null;

            // FindConnectionPoint takes the GUID by ref, so it is copied into a local instead of
            // being passed from the type expression directly.
            System.Guid _uuid_of__IDocumentEvents = typeof(OpiumLib._IDocumentEvents).GUID;

            // The result comes back through an out parameter and is stored in the field only after
            // the call returns. If the call throws, the field stays null, and the next add tries
            // the lookup again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref _uuid_of__IDocumentEvents, out pCPOut);

            this.m_ConnectionPoint = pCPOut;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each call creates a separate COM subscription, even for a handler already added. Adding
        /// the same handler twice gives two helpers, two cookies and two invocations per
        /// BeforeClose event, and it then takes two removes to detach both.
        /// </summary>
        public void add_BeforeClose(OpiumLib._IDocumentEvents_BeforeCloseEventHandler handler)
        {
            // Locking on the provider instance serialises every add and remove of every event
            // kind. They all mutate the same list and the same connection-point field.
            System.Threading.Monitor.Enter(this);
            try
            {
                // The null check makes initialisation lazy: the first add of any event kind
                // triggers Init, and later adds reuse the existing connection point.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = new OpiumLib._IDocumentEvents_SinkHelper();
                int cookie;
                // Advise runs before the delegate is assigned, so an event that arrives in between
                // reaches a helper whose null check skips it. If Advise throws, the finally block
                // still releases the lock, and the helper is never added to the list.
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // A null handler is accepted: a helper is still advised, its BeforeClose calls do
                // nothing, and no remove call with null will match it, because Equals is called on
                // the stored delegate.
                eventSinkHelper.m_BeforeCloseDelegate = handler;
                // The helper must be in the list for remove_BeforeClose to find its cookie again.
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes at most one subscription: the first helper, in order of addition, whose
        /// BeforeClose delegate equals the handler. For a list [A: BeforeClose h1, B: Recalculate
        /// h2, C: BeforeClose h1], removing h1 drops A at index 0, unadvises A's cookie and breaks,
        /// while C stays subscribed.
        /// </summary>
        public void remove_BeforeClose(OpiumLib._IDocumentEvents_BeforeCloseEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null list means nothing was ever added or every helper has been removed, so
                // the call returns without touching COM.
                if ((this.m_aEventSinkHelpers != null))
                {
                    int index = 0;
                    // The count is captured before any removal. Below it means the size of the
                    // whole list across all event kinds, not the number of BeforeClose helpers.
                    int count = this.m_aEventSinkHelpers.Count;
                    if ((0 < count))
                    {
                        do
                        {
                            OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = ((OpiumLib._IDocumentEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Delegate equality compares target and method, so a handler rebuilt
                            // from the same instance method on the same object still matches.
                            if (((eventSinkHelper.m_BeforeCloseDelegate != null)
                                        && eventSinkHelper.m_BeforeCloseDelegate.Equals(handler)))
                            {
                                // The helper leaves the list before Unadvise. If Unadvise throws,
                                // the helper is already gone from the list and its cookie cannot
                                // be reached again through it.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // Other helpers remain when the list held more than one. With
                                // count 3, two helpers are left, so the connection point stays
                                // alive for them.
                                if ((count > 1))
                                {
                                    break;
                                }

                                // Reached only when the removed helper was the only entry in the
                                // whole list (count 1). The connection point's runtime wrapper is
                                // released, and both fields are nulled, so the next add of any
                                // kind runs Init again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }

                            // The index advances only when there is no match. When no helper
                            // matches, the loop visits all count entries and leaves the list and
                            // the connection point unchanged.
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same subscription steps as add_BeforeClose, but the new helper carries only the
        /// Recalculate delegate, so BeforeClose and every other event reach this helper as no-ops.
        /// </summary>
        public void add_Recalculate(OpiumLib._IDocumentEvents_RecalculateEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // The connection point is shared with every other event kind, so the first
                // Recalculate subscription reuses it if a different event was added earlier.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = new OpiumLib._IDocumentEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_RecalculateDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches only on the Recalculate field. A helper holding the same delegate instance under
        /// another event kind is ignored, because each helper stores its handler in the field of
        /// its own kind.
        /// </summary>
        public void remove_Recalculate(OpiumLib._IDocumentEvents_RecalculateEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int index = 0;
                    int count = this.m_aEventSinkHelpers.Count;
                    if ((0 < count))
                    {
                        do
                        {
                            OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = ((OpiumLib._IDocumentEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((eventSinkHelper.m_RecalculateDelegate != null)
                                        && eventSinkHelper.m_RecalculateDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // The count check includes helpers for other events. With one
                                // Recalculate helper and one SelectedPRM helper, count is 2, so
                                // removing the Recalculate helper keeps the connection point for
                                // the other.
                                if ((count > 1))
                                {
                                    break;
                                }

                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }

                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a handler taking a name. Each helper added here forwards SelectedPRM calls
        /// and ignores every other event.
        /// </summary>
        public void add_SelectedPRM(OpiumLib._IDocumentEvents_SelectedPRMEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = new OpiumLib._IDocumentEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_SelectedPRMDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The loop runs as a do/while guarded by the count &gt; 0 test, so an empty but non-null
        /// list, which only Init leaves behind if Advise then failed, performs no iteration.
        /// </summary>
        public void remove_SelectedPRM(OpiumLib._IDocumentEvents_SelectedPRMEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int index = 0;
                    int count = this.m_aEventSinkHelpers.Count;
                    if ((0 < count))
                    {
                        do
                        {
                            OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = ((OpiumLib._IDocumentEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((eventSinkHelper.m_SelectedPRMDelegate != null)
                                        && eventSinkHelper.m_SelectedPRMDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // When count is 1 and the only helper matches, both the list and
                                // the connection point become null here, and later removes exit at
                                // the null-list check.
                                if ((count > 1))
                                {
                                    break;
                                }

                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }

                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a handler that receives a name and a depth for SelectedPLS calls.
        /// </summary>
        public void add_SelectedPLS(OpiumLib._IDocumentEvents_SelectedPLSEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = new OpiumLib._IDocumentEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_SelectedPLSDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Works like the other removes. Only the first matching SelectedPLS helper is detached, so
        /// duplicates of the same handler need one call each.
        /// </summary>
        public void remove_SelectedPLS(OpiumLib._IDocumentEvents_SelectedPLSEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int index = 0;
                    int count = this.m_aEventSinkHelpers.Count;
                    if ((0 < count))
                    {
                        do
                        {
                            OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = ((OpiumLib._IDocumentEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((eventSinkHelper.m_SelectedPLSDelegate != null)
                                        && eventSinkHelper.m_SelectedPLSDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }

                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }

                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a handler that receives a name and a depth for SelectedGRN calls. Helpers
        /// added here ignore every other event.
        /// </summary>
        public void add_SelectedGRN(OpiumLib._IDocumentEvents_SelectedGRNEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = new OpiumLib._IDocumentEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_SelectedGRNDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Finds the helper by its GRN selection delegate and detaches it with the cookie that
        /// Advise assigned to it.
        /// </summary>
        public void remove_SelectedGRN(OpiumLib._IDocumentEvents_SelectedGRNEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int index = 0;
                    int count = this.m_aEventSinkHelpers.Count;
                    if ((0 < count))
                    {
                        do
                        {
                            OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = ((OpiumLib._IDocumentEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((eventSinkHelper.m_SelectedGRNDelegate != null)
                                        && eventSinkHelper.m_SelectedGRNDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvise needs the cookie from the matching Advise call; it is
                                // read from the helper just removed from the list.
                                this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }

                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }

                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a handler that receives a name and a depth for SelectedCRV calls, under the
        /// same lock and lazy initialisation as the other adds.
        /// </summary>
        public void add_SelectedCRV(OpiumLib._IDocumentEvents_SelectedCRVEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = new OpiumLib._IDocumentEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_SelectedCRVDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper holding an equal CRV selection delegate. The rest of the list
        /// keeps its order after RemoveAt shifts the later entries down.
        /// </summary>
        public void remove_SelectedCRV(OpiumLib._IDocumentEvents_SelectedCRVEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int index = 0;
                    int count = this.m_aEventSinkHelpers.Count;
                    if ((0 < count))
                    {
                        do
                        {
                            OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = ((OpiumLib._IDocumentEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((eventSinkHelper.m_SelectedCRVDelegate != null)
                                        && eventSinkHelper.m_SelectedCRVDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }

                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }

                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a name-only handler for ModifyedPRM calls.
        /// </summary>
        public void add_ModifyedPRM(OpiumLib._IDocumentEvents_ModifyedPRMEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = new OpiumLib._IDocumentEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_ModifyedPRMDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches on the PRM modification delegate. A handler added through add_SelectedPRM is not
        /// found here, even when it is the same delegate instance.
        /// </summary>
        public void remove_ModifyedPRM(OpiumLib._IDocumentEvents_ModifyedPRMEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int index = 0;
                    int count = this.m_aEventSinkHelpers.Count;
                    if ((0 < count))
                    {
                        do
                        {
                            OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = ((OpiumLib._IDocumentEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((eventSinkHelper.m_ModifyedPRMDelegate != null)
                                        && eventSinkHelper.m_ModifyedPRMDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }

                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }

                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a name-only handler for ModifyedCRV calls.
        /// </summary>
        public void add_ModifyedCRV(OpiumLib._IDocumentEvents_ModifyedCRVEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = new OpiumLib._IDocumentEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_ModifyedCRVDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose CRV modification delegate equals the handler, then
        /// unadvises its cookie.
        /// </summary>
        public void remove_ModifyedCRV(OpiumLib._IDocumentEvents_ModifyedCRVEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int index = 0;
                    int count = this.m_aEventSinkHelpers.Count;
                    if ((0 < count))
                    {
                        do
                        {
                            OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = ((OpiumLib._IDocumentEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((eventSinkHelper.m_ModifyedCRVDelegate != null)
                                        && eventSinkHelper.m_ModifyedCRVDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }

                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }

                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a name-only handler for ModifyedPLS calls.
        /// </summary>
        public void add_ModifyedPLS(OpiumLib._IDocumentEvents_ModifyedPLSEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = new OpiumLib._IDocumentEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_ModifyedPLSDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches one ModifyedPLS subscription. If the handler was never added, the list and the
        /// connection point stay as they were.
        /// </summary>
        public void remove_ModifyedPLS(OpiumLib._IDocumentEvents_ModifyedPLSEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int index = 0;
                    int count = this.m_aEventSinkHelpers.Count;
                    if ((0 < count))
                    {
                        do
                        {
                            OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = ((OpiumLib._IDocumentEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((eventSinkHelper.m_ModifyedPLSDelegate != null)
                                        && eventSinkHelper.m_ModifyedPLSDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }

                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }

                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a name-only handler for ModifyedGRN calls.
        /// </summary>
        public void add_ModifyedGRN(OpiumLib._IDocumentEvents_ModifyedGRNEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = new OpiumLib._IDocumentEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_ModifyedGRNDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one ModifyedGRN subscription. When that helper was the last entry in the whole
        /// list, the connection point is released as well.
        /// </summary>
        public void remove_ModifyedGRN(OpiumLib._IDocumentEvents_ModifyedGRNEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int index = 0;
                    int count = this.m_aEventSinkHelpers.Count;
                    if ((0 < count))
                    {
                        do
                        {
                            OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = ((OpiumLib._IDocumentEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((eventSinkHelper.m_ModifyedGRNDelegate != null)
                                        && eventSinkHelper.m_ModifyedGRNDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }

                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }

                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a name-only handler for ModifyedACS calls.
        /// </summary>
        public void add_ModifyedACS(OpiumLib._IDocumentEvents_ModifyedACSEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = new OpiumLib._IDocumentEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_ModifyedACSDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Uses the same single-match, break-after-removal loop as the other removes, keyed on the
        /// ACS modification delegate.
        /// </summary>
        public void remove_ModifyedACS(OpiumLib._IDocumentEvents_ModifyedACSEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int index = 0;
                    int count = this.m_aEventSinkHelpers.Count;
                    if ((0 < count))
                    {
                        do
                        {
                            OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = ((OpiumLib._IDocumentEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((eventSinkHelper.m_ModifyedACSDelegate != null)
                                        && eventSinkHelper.m_ModifyedACSDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }

                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }

                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a handler with the five-argument SelectedACS signature. The delegate type
        /// fixes the argument order the helper forwards.
        /// </summary>
        public void add_SelectedACS(OpiumLib._IDocumentEvents_SelectedACSEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = new OpiumLib._IDocumentEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_SelectedACSDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose ACS selection delegate equals the handler.
        /// </summary>
        public void remove_SelectedACS(OpiumLib._IDocumentEvents_SelectedACSEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int index = 0;
                    int count = this.m_aEventSinkHelpers.Count;
                    if ((0 < count))
                    {
                        do
                        {
                            OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = ((OpiumLib._IDocumentEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((eventSinkHelper.m_SelectedACSDelegate != null)
                                        && eventSinkHelper.m_SelectedACSDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }

                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }

                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a handler for selection-range changes; it receives two depths and the int
        /// flag.
        /// </summary>
        public void add_ModifyedSelection(OpiumLib._IDocumentEvents_ModifyedSelectionEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }

                OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = new OpiumLib._IDocumentEvents_SinkHelper();
                int cookie;
                this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_ModifyedSelectionDelegate = handler;
                this.m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one ModifyedSelection subscription. Passing a handler that was never added walks
        /// the whole list and changes nothing.
        /// </summary>
        public void remove_ModifyedSelection(OpiumLib._IDocumentEvents_ModifyedSelectionEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int index = 0;
                    int count = this.m_aEventSinkHelpers.Count;
                    if ((0 < count))
                    {
                        do
                        {
                            OpiumLib._IDocumentEvents_SinkHelper eventSinkHelper = ((OpiumLib._IDocumentEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((eventSinkHelper.m_ModifyedSelectionDelegate != null)
                                        && eventSinkHelper.m_ModifyedSelectionDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                if ((count > 1))
                                {
                                    break;
                                }

                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }

                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only casts and stores the container; no COM lookup happens until the first add. For a
        /// COM object the cast queries the object for IConnectionPointContainer and throws
        /// InvalidCastException if it is not supported.
        /// </summary>
        public _IDocumentEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Runs the class's finalization logic directly, then calls SuppressFinalize so the garbage
        /// collector does not run it a second time for this instance.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Counterpart of the document sink for _IApplicationEvents. It carries only a cookie and no
    /// delegate fields, so it holds no per-event forwarding state.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IApplicationEvents_SinkHelper : OpiumLib._IApplicationEvents
    {
        /// <summary>
        /// Cookie that would come from Advise for this helper. It starts at 0.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Internal, like the document sink's constructor, so only this assembly can create
        /// instances.
        /// </summary>
        internal _IApplicationEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    internal sealed partial class _IApplicationEvents_EventProvider : OpiumLib._IApplicationEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Cast from the container in the constructor; Init queries it for the _IApplicationEvents
        /// connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// List of helpers subscribed to application events. Init replaces it with a new empty
        /// list.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null until Init stores the connection point that FindConnectionPoint returns.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Mirrors the document provider's Init, but looks up the connection point by the GUID
        /// attached to _IApplicationEvents instead of _IDocumentEvents.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCPOut = null;

            System.Guid _uuid_of__IApplicationEvents = typeof(OpiumLib._IApplicationEvents).GUID;

            this.m_ConnectionPointContainer.FindConnectionPoint(ref _uuid_of__IApplicationEvents, out pCPOut);

            this.m_ConnectionPoint = pCPOut;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Stores the cast container and defers the connection-point lookup to Init.
        /// </summary>
        public _IApplicationEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Same disposal sequence as the document provider: Finalize runs directly, then
        /// SuppressFinalize stops the garbage collector from running it again.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Creating this class with new asks COM to instantiate the coclass identified by the Guid
    /// attribute. Calls on the instance go through the runtime's COM interop to that object. The
    /// source-interface string is a null-separated list ending in a double null; it names
    /// _IApplicationEvents as the events this object raises.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("OpiumLib._IApplicationEvents\0\0")]
    [System.Runtime.InteropServices.Guid("8BE6903C-68EF-11D2-9AE7-00A0C9E52DCB")]
    public class ApplicationClass : OpiumLib.IApplication, OpiumLib.Application, OpiumLib._IApplicationEvents_Event
    {
        /// <summary>
        /// The extern InternalCall body means no managed code runs here. The call is routed to the
        /// COM member with dispatch ID 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Beep();

        /// <summary>
        /// Visibility is exposed as an int, not a bool, so callers pass and read whatever integer
        /// values the COM object uses. The getter and setter share dispatch ID 2.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int Visible
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The property has only a getter, so the active document cannot be assigned through this
        /// class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern object ActiveDocument
        {
            // The return is marshalled as IDispatch and typed as object, so callers need a cast to
            // a document interface or late binding to use it.
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
    }
}
