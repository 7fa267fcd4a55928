/*
 * COM-visible IUnknown contract for running LINQ over tabular data, which crosses COM as a flat
 * row-major object array whose column count is passed separately and returned through the out
 * parameter.
 */
using System;
using System.Runtime.InteropServices;

namespace Quest.Spotlight.LinqDelegate
{
    [Guid("463D4A61-2E42-4ed1-82F7-4E6B6DFE0CBA"),
    ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILinqDelegateDatasetProcessor
    {
        /// <summary>
        /// Empties the processor's cache of loaded precompiled LINQ classes; call it before
        /// releasing the object.
        /// </summary>
        void Dispose();
        object[] DynamicLinq2D(object[] twoDDataset, string[] columnNames, string linq,
            string[] referencedAssemblies , out int outputTwoDDatasetColumnCount);
        object[] StaticLinq2D(string assemblyFile, string tableName, object[] TwoDDataset, int inputTwoDDatasetColumnCount, out int outputTwoDDatasetColumnCount);
        object[] StaticLinq2DWithParameters(string assemblyFile, string tableName,
            object[] TwoDDataset, int inputTwoDDatasetColumnCount, out int outputTwoDDatasetColumnCount, string[] parameterNames, object[] parameterValues);
    }
}
