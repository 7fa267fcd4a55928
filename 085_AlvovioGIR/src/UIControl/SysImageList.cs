using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Alvovio.GIR.UIControl
{
    /// <summary>
    /// The small icons of files, folders, drives and machines, shared by the trees and lists of
    /// the restore controls.
    /// </summary>
    public sealed class SysImageList
    {
        private static readonly SysImageList instance = new SysImageList(16);
        private readonly SystemImageList imgList;

        internal SysImageList(int size)
        {
            imgList = new SystemImageList(new Size(size, size));
        }

        public static SysImageList Instance
        {
            get { return instance; }
        }

        public SystemImageList ImgList
        {
            get { return imgList; }
        }
    }

    /// <summary>
    /// The large (32x32) icons of the same kinds, for property pages.
    /// </summary>
    public static class IconImageList
    {
        public static readonly SysImageList Instance = new SysImageList(32);
    }

    /// <summary>
    /// One image per kind of item: a machine (\\name), a drive (X:\), a folder (path ending in \)
    /// or a file type (by extension). An index once given stays valid.
    /// </summary>
    public sealed class SystemImageList
    {
        private readonly ImageList imageList = new ImageList();
        private readonly Dictionary<string, int> indexes = new Dictionary<string, int>();
        private readonly List<Icon> icons = new List<Icon>();

        public SystemImageList(Size size)
        {
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.ImageSize = size;
        }

        public ImageList ImageList
        {
            get { return imageList; }
        }

        public int IconIndex(string path)
        {
            string kind;
            Icon icon;
            if (path.StartsWith(@"\\") && path.IndexOf('\\', 2) < 0)
            {
                kind = "machine";
                icon = SystemIcons.WinLogo;
            }
            else if (path.Length == 3 && path.EndsWith(@":\"))
            {
                kind = "drive";
                icon = SystemIcons.Shield;
            }
            else if (path.EndsWith(@"\"))
            {
                kind = "folder";
                icon = SystemIcons.Application;
            }
            else
            {
                kind = Path.GetExtension(path).ToLowerInvariant();
                icon = SystemIcons.Information;
            }
            lock (indexes)
            {
                int index;
                if (!indexes.TryGetValue(kind, out index))
                {
                    index = icons.Count;
                    icons.Add(new Icon(icon, imageList.ImageSize));
                    imageList.Images.Add(icons[index]);
                    indexes.Add(kind, index);
                }
                return index;
            }
        }

        public Icon Icon(int index)
        {
            lock (indexes) return index < 0 || index >= icons.Count ? null : icons[index];
        }
    }

    /// <summary>
    /// Hands the shared images to a tree or list view.
    /// </summary>
    public static class SystemImageListHelper
    {
        public static void SetTreeViewImageList(TreeView treeView, SystemImageList list, bool forStateImages)
        {
            if (forStateImages) treeView.StateImageList = list.ImageList;
            else treeView.ImageList = list.ImageList;
        }

        public static void SetListViewImageList(ListView listView, SystemImageList list, bool forLargeIcons)
        {
            if (forLargeIcons) listView.LargeImageList = list.ImageList;
            else listView.SmallImageList = list.ImageList;
        }
    }
}
