using System;
using EPO.Interfaces.StatusTree.Editor;

namespace EPO.Interfaces.StatusTree.Extenders
{
    /// <summary>
    /// What an extender adds to nodes of the status tree.
    /// </summary>
    [Serializable]
    public abstract class StatusTreeExtension
    {
    }

    /// <summary>
    /// A plugin that extends the status tree: its node extensions and its part of the editor.
    /// </summary>
    public interface IStatusTreeExtender
    {
        event EventHandler OnShouldRefresh;

        /// <summary>
        /// The extender's part of the status-tree editor; the editor sets its Editor and calls
        /// CreatedToolBox once the toolbox exists.
        /// </summary>
        StatusTreeEditorExtension CreateEditor();

        StatusTreeExtension[] GetExtensions();

        StatusTreeExtension[] GetExtensions(int[] ids);
    }
}
