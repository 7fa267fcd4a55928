namespace EPO.Interfaces.Snipeit
{
    /// <summary>
    /// The server's Snipe-IT plugin: the assets of the asset server that no status-tree node is
    /// labelled with yet.
    /// </summary>
    public interface ISnipeitAPIPlugin
    {
        /// <summary>
        /// "Label/Category/Name/Id" of each such asset.
        /// </summary>
        string[] GetAssetsNotInTree();
    }
}
