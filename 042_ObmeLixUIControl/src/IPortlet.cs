namespace ObmeLix.UIControl
{
    /// <summary>
    /// Portlet object. 
    /// A portlet can refresh itself, you can call Refresh method or just wait program to call it.
    /// A portlet knows whether it's deleted or updated.
    /// A portlet knows whether it's visible or invisible.
    /// A portlet is only cared about row(s) in its displaying range. the range are decided by row sorting, deletion or expand.
    /// </summary>
    public interface IPortlet
    {
        /// <summary>
        /// <para>The portlet need to do refreshing, including get new data and update UI. This method is called by program.</para>
        /// </summary>
        void Refresh();

        /// <summary>
        /// Is UpdateView is disabled.
        /// </summary>
        bool IsUpdateViewDisabled { get; set;}
    }

    /// <summary>
    /// The extended IPortlet used for the portlet, which can add custom action to its footer.
    /// </summary>
    public interface IPortletEx : IPortlet
    {
        /// <summary>
        /// Reset all action.
        /// </summary>
        void ResetAll();
    }
}
