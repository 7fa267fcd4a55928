/*
 * Copies the contents of a WPF ListView into a flat DataTable. GetColumnList pairs each GridView
 * column header with the property path its cells are bound to. GetDataTable turns the headers into
 * table columns, then reads each item's values by reflection using those paths, keying every cell
 * by header text.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace ObmeLix.UI.Dashboard.Util
{
    /// <summary>
    /// 此类用来辅助Linq实现使用反射取值的数据适应ListView的数据要求。
    /// 只能获取表面的属性，主要是DataGridView显示的列一样信息，
    /// 至于属性的子属性和方法不能获取。
    /// </summary>
    public static class ListViewLinqUtil
    {
        /// <summary>
        /// 生成每个属性与列的绑定值
        /// 一个列的信息包括：
        /// GridView.Columns.Header是列头名
        /// GridView.Columns.DisplayMemberBinding.Path.Path是带内嵌对象对象中的绑定对象属性值。比如 : DataItemView.TypeView.MachineName,
        ///     不能像Winform一样绑定到某一行对象的子对象的方法。
        /// 如果这个列没有绑定到对象方法，而是用在像checkbox之类的活动列（active control)上，那么Path.Path为空。
        /// </summary>
        /// <param name="listView"></param>
        /// <returns></returns>
        static List<KeyValuePair<string, string>> GetColumnList(ListView listView)
        {
            var list = new List<KeyValuePair<string, string>>();
            var gridView = listView.View as GridView;
            if (gridView == null)
            {
                return list;
            }
            // Pairs follow GridView column order, so the table columns match the on-screen order.
            // The header is null when it is not a string.
            foreach (var item in gridView.Columns)
            {
                var header = item.Header as string;
                var path = ObmeLix.UIControl.AlterNativeRowColoredListView.GetCellBindingPath(item);
                var pair = new KeyValuePair<string, string>(header, path);
                list.Add(pair);
            }
            return list;
        }

        /// <summary>
        /// 这个方法只能得到一张包含所有数据的表。无法保留数据类型和嵌套子对象的数据。
        /// </summary>
        /// <param name="listView"></param>
        /// <param name="printData"></param>
        public static void GetDataTable(ListView listView, ref DataTable printData)
        {
            if (listView == null)
            {
                return;
            }
            if (printData == null)
            {
                // A null table is replaced by a new one, which the caller receives through the ref
                // parameter. An existing table has its columns appended.
                printData = new DataTable();
            }

            var columns = GetColumnList(listView);
            foreach (var item in columns)
            {
                printData.Columns.Add(item.Key);
            }

            // When the view is not a GridView, GetColumnList returned no pairs, so the table ends
            // with no columns and no rows.
            var gridView = listView.View as GridView;
            if (gridView == null)
            {
                return;
            }


            foreach (var item in listView.Items)
            {
                var row = printData.NewRow();
                foreach (var column in columns)
                {
                    // GetProperty looks up one public property by exact name. A dotted path such
                    // as DataItemView.TypeView.MachineName finds nothing, and that cell keeps
                    // DBNull.
                    var value = item.GetType().GetProperty(column.Value);
                    if (value != null)
                    {
                        row[column.Key] = value.GetValue(item, null);
                    }

                }
                printData.Rows.Add(row);
            }
        }
    }
}
