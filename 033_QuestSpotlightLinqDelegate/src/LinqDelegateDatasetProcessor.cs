using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Diagnostics;

namespace Quest.Spotlight.LinqDelegate
{
    /// <summary>
    /// Runs LINQ over flat datasets in one of two ways. The dynamic path compiles the text in a
    /// throwaway AppDomain. The precompiled path reflects into an assembly file and caches one
    /// instance per file and class.
    /// </summary>
    public class LinqDelegateDatasetProcessor : ILinqDelegateDatasetProcessor
    {
        /// <summary>
        /// Keyed by the assembly path exactly as given, so a different spelling of the same file
        /// gets its own entry. Guarded by locking on the dictionary itself.
        /// </summary>
        private Dictionary<string, PrecompiledLinqAssemblyInfo> PrecompiledLinqAssemblies;

        public LinqDelegateDatasetProcessor()
        {
            PrecompiledLinqAssemblies = new Dictionary<string,PrecompiledLinqAssemblyInfo>();
        }

        ~LinqDelegateDatasetProcessor()
        {
            // The finalizer only reports. Dispose suppresses it, so the message appears only when
            // Dispose was never called and entries remain.
            if (PrecompiledLinqAssemblies.Count > 0)//The Dipose() method must be called before this instance is destroyed.
                Debug.WriteLine("The Dispose() method of LinqDelegateDatasetProcessor must be called before it is destroyed.");
        }

 		void ILinqDelegateDatasetProcessor.Dispose() //Method is private, so use qualification LinqDelegateDatasetProcessor.Dispose()
        {
            PrecompiledLinqAssemblies.Clear();
            GC.SuppressFinalize(this);
        }

        private object[][] OneDDatasetToTwoDDataset(object[] dataset, int TwoDDatasetColumnCount)
        {
            // Integer division drops a trailing partial row: 7 items with 3 columns give 2 rows
            // and the 7th item is lost. A column count of 0 throws.
            int rows = dataset.Length / TwoDDatasetColumnCount;
            object[][] myResult = new object[rows][];
            for (int i = 0; i < rows; i++)
            {
                myResult[i] = new object[TwoDDatasetColumnCount];
                Array.Copy(dataset, i * TwoDDatasetColumnCount, myResult[i], 0, TwoDDatasetColumnCount);
            }
            return myResult;
        }

        private object[] TwoDDatasetToOneDDataset(object[][] dataset, out int twoDDatasetColumnCount)
        {
            twoDDatasetColumnCount = 0;
            object[] result = null;
            if(dataset != null && dataset.Length > 0)
            {
                // Width comes from the first row, so every row must be at least that long.
                // Example: 2 rows of 3 become 6 items, with row 1 starting at offset 3. Null or
                // empty input yields null and a count of 0.
                twoDDatasetColumnCount = dataset[0].Length;
                result = new object[dataset.Length * twoDDatasetColumnCount];
                for (int i = 0; i < dataset.Length; i++)
                    Array.Copy(dataset[i], 0, result, i * twoDDatasetColumnCount, twoDDatasetColumnCount);
            }
            return result;
        }

        /// <summary>
        /// Within a two D dataset, column field name references are enclosed within double curly brackets.
        /// Column and field names are not case sensitive, say
        /// Microsoft.  This function changes the function to all lower case so that it can be regardless of case when we
        /// start character position replacing its value with another
        /// </summary>
        /// <param name="linq">The Linq function ini which to convert all column names to lower case</param>
        /// <returns>string with all column names converted to lower case</returns>
        public static string LowerCaseColumnNameReferences(string linq)
        {
            string myLinq = linq;
            int i = 0;
            while (i < myLinq.Length)
            {
                // Only the text from {{ to the first following }} is lowered, e.g. {{Name}}
                // becomes {{name}}. An unclosed {{ ends the scan.
                int j = myLinq.IndexOf("{{", i);
                if (j > -1)
                {
                    int k = myLinq.IndexOf("}}", j);
                    if (k > -1)
                    {
                        string s = myLinq.Substring(j, (k - j) + 2);
                        // Replace lowers every occurrence of this reference at once, and the scan
                        // resumes after its closing braces.
                        myLinq = myLinq.Replace(s, s.ToLowerInvariant());
                        i = k + 2;
                    }
                    else
                        i = myLinq.Length;
                }
                else
                    i = myLinq.Length;
            }
            return myLinq;
        }

        private object[][] DoDynamicLinq2D(object[][] data, string linq, string[] referencedAssemblies)
        {
            try
            {
                string myPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                DirectoryInfo di = new DirectoryInfo(myPath);

                // The application base is three directories above this dll, so the dll must sit at
                // least that deep.
                DirectoryInfo diBase = di.Parent.Parent.Parent;

                // The dll directory relative to that base, e.g. base X with the dll in X\a\b\c
                // gives a\b\c. It becomes the private bin path from which the child domain loads
                // this dll.
                string relativePath = di.FullName.Remove(0, diBase.FullName.Length + 1);

                string cSharp = LinqDelegateConstants.Linq2DTo2D;
                // The LINQ text goes in before the class name is set. The class name must equal
                // the type name passed below.
                cSharp = cSharp.Replace(LinqDelegateConstants.Linq2DTo2D_Linq, linq);
                cSharp = cSharp.Replace(LinqDelegateConstants.Linq2DTo2D_Class, "Class1");

                // The Type array matches the template's Execute signature.
                object[][] result = AssemblyFactory.ExecuteCSharp(cSharp, LinqDelegateConstants.Linq2DTo2D_MethodName, new Type[] { data.GetType(), typeof(Dictionary<string, object>) },
                    new object[] { data, null }, referencedAssemblies, "Quest.Spotlight.LinqDelegate.Class1", diBase.FullName, relativePath);
                return result;
            }
            catch (Exception e)
            {
                // Messages from the whole inner-exception chain are flattened into one text,
                // together with the stack trace.
                string message = string.Format("{0} :\r\n", e.GetType().Name);
                for (Exception currEx = e; currEx != null; currEx = currEx.InnerException)
                    message += currEx.Message + "\r\n";

                message += "\r\nStack Trace:\r\n" + e.StackTrace;
                throw new ApplicationException(message);
            }
        }

        /// <summary>
        /// If AssemblyFactory.CreateAssemblyFactoryInNewAppDomain created a new AppDomain with an Private bin folder
        /// the LinqDelegate assembly itself could find all required dependencies through an AppDomain.CurrentDomain.AssemblyResolve
        /// event handler.
        /// 
        /// Sadly however this will cause an error:  ActivationContext.IsActivated in LinqDelegate Dll from Excel.exe 
        /// due to the InterOp.Excel.LinkData class having the following attribute:  [ComVisible(false)]
        /// 
        /// Therefore does not work.
        /// 
        /// However all the required assemblies need to be located and marshalled to this process.  Only the C# template is included directly. The calling process (Excel.exe) has already loaded the Spotlight and client addin so is able to locate
        /// all the required dependencies
        /// </summary>
        public object[] DynamicLinq2D(object[] TwoDDataset, string[] columnNames, string linq,
            string[] referencedAssemblies, out int outputTwoDDatasetColumnCount)
        {
            // Both the references and the column names are lowered, so matching ignores case.
            // Example: with columns Name, Age, {{AGE}} becomes 1. Unknown references stay in
            // braces and reach the compiler.
            linq = LowerCaseColumnNameReferences(linq);
		
            // Replace the column names in the Linq function with their numerical index
            // e.g. {{Name}} will be replaced by 0
            for (int i = 0; i < columnNames.Length; i++)
                linq = linq.Replace(("{{" + columnNames[i] + "}}").ToLowerInvariant(), i.ToString());

            object[][] dataset = OneDDatasetToTwoDDataset(TwoDDataset, columnNames.Length);
            object[][] result = DoDynamicLinq2D(dataset, linq, referencedAssemblies);
            return TwoDDatasetToOneDDataset(result, out outputTwoDDatasetColumnCount);
        }

        object[] ILinqDelegateDatasetProcessor.StaticLinq2D(string assemblyFile, string tableName, 
            object[] TwoDDataset, int inputTwoDDatasetColumnCount, out int outputTwoDDatasetColumnCount)
        {
            // Passes null parameter arrays, so Execute receives an empty dictionary.
            return ((ILinqDelegateDatasetProcessor)this).StaticLinq2DWithParameters(
                assemblyFile, tableName, TwoDDataset, inputTwoDDatasetColumnCount, out outputTwoDDatasetColumnCount, null, null);
        }

        object[] ILinqDelegateDatasetProcessor.StaticLinq2DWithParameters(string assemblyFile, string tableName,
            object[] TwoDDataset, int inputTwoDDatasetColumnCount, out int outputTwoDDatasetColumnCount, string[] parameterNames, object[] parameterValues)
        {
            object[][] dataset = OneDDatasetToTwoDDataset(TwoDDataset, inputTwoDDatasetColumnCount);
            object[][] result = DoStaticLinq2D(assemblyFile, tableName, dataset, parameterNames, parameterValues);
            return TwoDDatasetToOneDDataset(result, out outputTwoDDatasetColumnCount);
        }

        //Access to the PrecompiledLinqAssemblies Dictionary of LinqDelegateDatasetProcessor must be thread-safe with locking
        private struct LinqObjectMethod
        {
            internal object LinqTable;
            internal MethodInfo ExecuteMethod;
        }

        private struct PrecompiledLinqAssemblyInfo
        {
            internal string AssemblyFileName;
            internal Dictionary<string,LinqObjectMethod> LinqClass;
        }

        /// <summary>
        /// Loads and caches one instance of the named class per assembly file, then calls its
        /// Execute. The call runs outside the lock, so cached instances are used concurrently.
        /// </summary>
        private object[][] DoStaticLinq2D(string assemblyFile, string tableName, object[][] data, string[] parameterNames, object[] parameterValues)
        {
            try
            {
                LinqObjectMethod selectedLinqObject = new LinqObjectMethod();
                PrecompiledLinqAssemblyInfo assemInfo;
                lock (PrecompiledLinqAssemblies)
                {
                    if (!PrecompiledLinqAssemblies.ContainsKey(assemblyFile))
                    {
                        assemInfo.AssemblyFileName = assemblyFile;
                        assemInfo.LinqClass = new Dictionary<string, LinqObjectMethod>();
                        PrecompiledLinqAssemblies.Add(assemblyFile, assemInfo);
                    }
                    else 
                        assemInfo = PrecompiledLinqAssemblies[assemblyFile];
                }

                //Must be in the correct namespace to create an instance of the relavent LINQ
                string className = "Quest.Spotlight.LinqDelegate." + tableName;

                Dictionary<string, object> parametersToPass = new Dictionary<string, object>();

                // The whole load runs under the lock, so only one thread at a time sets the
                // resolve field and attaches the handler.
                lock (PrecompiledLinqAssemblies)
                {
                    if (assemInfo.LinqClass.Keys.Contains(className))
                    {
                        selectedLinqObject = assemInfo.LinqClass[className];
                    }
                    else
                    {
                        // The handler is attached to the whole domain only for this load and is
                        // detached in finally. Removing a new delegate works because delegates
                        // compare by target and method.
                        AppDomain.CurrentDomain.AssemblyResolve += new System.ResolveEventHandler(CurrentDomain_AssemblyResolve);
                        try
                        {
                            assemblyFileNameBeingResolved = assemblyFile;
                            // Loads into the current domain; unlike the dynamic path, this
                            // assembly stays loaded.
                            selectedLinqObject.LinqTable = AppDomain.CurrentDomain.CreateInstanceFromAndUnwrap(assemInfo.AssemblyFileName,
                                className);

                            if (selectedLinqObject.LinqTable == null)
                                throw new ApplicationException(string.Format("Unable to create an instance of class \"{0}\" from the assembly \"{1}\". ",
                                    className, assemInfo.AssemblyFileName));
                        
                            selectedLinqObject.ExecuteMethod = selectedLinqObject.LinqTable.GetType().GetMethod(LinqDelegateConstants.Linq2DTo2D_MethodName, 
                                                                    new Type[] { data.GetType(), parametersToPass.GetType() });

                            if (selectedLinqObject.ExecuteMethod == null)
                                throw new ApplicationException(string.Format("Unable to find the method (with appropriate parameters) named \"{0}\" in the class \"{1}\" of the assembly \"{2}\". ",
                                    LinqDelegateConstants.Linq2DTo2D_MethodName, className, assemInfo.AssemblyFileName));
                       
                            // assemInfo is a struct copy, but LinqClass is a shared dictionary, so
                            // the entry is visible through the cache.
                            assemInfo.LinqClass[className] = selectedLinqObject;
                        }
                        finally
                        {
                            assemblyFileNameBeingResolved = "";
                            AppDomain.CurrentDomain.AssemblyResolve -= new System.ResolveEventHandler(CurrentDomain_AssemblyResolve);
                        }
                    }
                }
                   
                try
                {
                    if (parameterNames != null)
                    {
                        // Names and values pair by position. The counts must match, and a
                        // duplicate name makes Add throw.
                        if(parameterNames.Length != parameterValues.Length)
                            throw new ArgumentException("The arguments parameterNames and parameterValues must contain the same number of elements.");
                        for (int i = 0; i < parameterNames.Length; i++)
                            parametersToPass.Add(parameterNames[i], parameterValues[i]);
                    }
                    object res = selectedLinqObject.ExecuteMethod.Invoke(selectedLinqObject.LinqTable, new object[] { data, parametersToPass });
                    return (object[][])res;
                }
                catch (System.Reflection.TargetInvocationException)
                {
                    // A failure inside Execute evicts the cached instance, so the next attempt
                    // creates a fresh one.
                    lock (PrecompiledLinqAssemblies) assemInfo.LinqClass.Remove(className);
                    StackTrace st = new StackTrace(true);
                    // Frame 1 is the caller. Only a call that did not come from this method
                    // retries, so a failing Execute is retried once and then rethrown.
                    if (!(st.GetFrame(1).GetMethod().Equals(System.Reflection.MethodBase.GetCurrentMethod())))
                    {
                        return DoStaticLinq2D(assemblyFile, tableName, data, parameterNames, parameterValues);
                    }
                    else
                    {
                        throw;
                    }
                }
                catch (Exception e)
                {
                    throw new ApplicationException(string.Format("An error occurred during the \"{0}\" method of {1}",
                        LinqDelegateConstants.Linq2DTo2D_MethodName, className), e);
                }
            }
            catch(Exception e)
            {
                // Every failure leaves as one ApplicationException whose message holds the
                // flattened chain and the stack trace.
                string message = string.Format("{0} :\r\n", e.GetType().Name);
                for (Exception currEx = e; currEx != null; currEx = currEx.InnerException)
                    message += currEx.Message + "\r\n";

                message += "\r\nStack Trace:\r\n" + e.StackTrace;
                throw new ApplicationException(message);
            }

        }

        private string assemblyFileNameBeingResolved;
        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            //This is a solution to the mentioned [ComVisible(false)] Excel QueryTable attribute.

            //Cannot just use AssemblyInfo's and Assembly.Load because version of GAC'ed dependent assemblies may differ from that
            //which were referenced.

            Assembly result;
            string assemName = args.Name;
            string shortName = assemName.Split(',')[0];
            
            //*** Load it if in the BIN folder
            string folder = Path.GetDirectoryName(assemblyFileNameBeingResolved);
            string fileName = Path.Combine(folder, shortName + ".dll");

            result = Assembly.LoadFrom(fileName);

            return result;
        }


    }

}
