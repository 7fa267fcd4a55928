using System;
using System.Collections.Generic;
using System.Linq;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;

namespace Quest.Spotlight.LinqDelegate
{
    /// <summary>
    /// This is a factory class where new CodeDOM compiler artifacts can be (re)created in order to
    /// prevent the problem of not being able to recompile an assembly thats been CodeDOM-generated
    /// until the AppDomain is restarted.
    /// </summary>
    public class AssemblyFactory:System.MarshalByRefObject
    {
        /// <summary>
        /// This is a working method that only needs to be called from the application container dll,
        /// which performs the splicing together of our LINQ and the CSharp on-the-fly template.
        /// </summary>
        /// <param name="cSharpCode">The cSharp code that should be CodeDOM-generated, using other method parameters and the reference assemblies in order to locate dependent classes.</param>
        /// <param name="methodNameToExecute">The method to be invoked once the CodeDOM has been generated.</param>
        /// <param name="methodParameterTypes">The method parameters type. A typeless way of acheiving this is just to cast all objects as System.Object</param>
        /// <param name="methodParameters">The method parameters to be passed to methodNameToExecute</param>
        /// <param name="referencedAssemblyNames">All referenced dependant class's parent assemblies</param>
        /// <param name="instanceTypeToCreate">The type of the class instance that has the method of methodNameToExecute.</param>
        /// <returns>the value returned from methodNameToExecute converted from only and object into the known type</returns>
        public static object[][] ExecuteCSharp(string cSharpCode, string methodNameToExecute, Type[] methodParameterTypes, object[] methodParameters,
                                      string[] referencedAssemblyNames, string instanceTypeToCreate, string applicationBasePath, string privateBinPath)
        {
            AppDomain appDomain = null;
            // The factory is created inside a fresh AppDomain and returned as a proxy. Compiling
            // and running therefore happen there, and the compiled assembly goes away when that
            // domain is unloaded.
            AssemblyFactory assemblyFactory = AssemblyFactory.CreateAssemblyFactoryInNewAppDomain(applicationBasePath, privateBinPath, out appDomain);

            object[][] result = null;
            try
            {
                // The returned jagged array crosses the domain boundary, so everything in it must
                // be serializable or marshal-by-reference.
                result = assemblyFactory._ExecuteCSharp<object[][]>(cSharpCode, methodNameToExecute, methodParameterTypes, methodParameters, referencedAssemblyNames, instanceTypeToCreate);
                // Callers never get null here: a null result becomes an empty array.
                if (result == null)
                    result = new object[0][];
            }
            finally
            {
                // Runs even when compilation or the call throws, so the child domain is unloaded
                // on every path.
                AssemblyFactory.ReleaseAssemblyFactoryInNewAppDomain(ref appDomain, ref assemblyFactory);
            }

            return result;
        }

        private T _ExecuteCSharp<T>(string cSharpCode, string methodNameToExecute, Type[] methodParameterTypes, object[] methodParameters,
                                                   string[] referencedAssemblyNames, string instanceTypeToCreate)
        {
            CompilerResults crCSharpGenCompiled = CompileCSharp(AssemblyFactory.CSharpCompilationType.CompileCSharpText, new string[] { cSharpCode }, referencedAssemblyNames);

            // With an empty type name the source is still compiled, but nothing is invoked and
            // default(T) is returned.
            if (crCSharpGenCompiled.CompiledAssembly != null && instanceTypeToCreate != String.Empty)
            {
                object dynamicLinkProvider = crCSharpGenCompiled.CompiledAssembly.CreateInstance(instanceTypeToCreate);
                MethodInfo mi = dynamicLinkProvider.GetType().GetMethod(methodNameToExecute, methodParameterTypes);
                try
                {
                    // Exceptions from the invoked method arrive wrapped in
                    // TargetInvocationException and are wrapped again with the method and type
                    // names.
                    object res = mi.Invoke(dynamicLinkProvider, methodParameters);
                    return (T)res;
                }
                catch (Exception e)
                {
                    throw new ApplicationException(string.Format("An error occurred during the \"{0}\" method of {1}",
                        methodNameToExecute, instanceTypeToCreate), e);
                }
            }
            else
            {
                return default(T);
            }

        }

        public CompilerResults CompileCSharp(CSharpCompilationType compilationType, string[] cSharp, string[] referencedAssemblyNames)
        {
            // The output assembly is named DynamicAssembly and is generated in memory.
            CompilerParameters cp = new CompilerParameters(referencedAssemblyNames, "DynamicAssembly");
            cp.GenerateInMemory = true;
            // Temporary source files are kept so the error report below can read the failing line
            // back from disk.
            cp.TempFiles.KeepFiles = true;
            cp.CompilerOptions = "/optimize";

            return CompileCSharp(compilationType, cSharp, cp);
        }

        public CompilerResults CompileCSharp(CSharpCompilationType compilationType, string[] cSharp, CompilerParameters compilerParameters)
        {
            CompilerResults cr = null;
            Dictionary<string, string> settings = new Dictionary<string, string>();
            settings.Add("CompilerVersion", "v4.0");
            using (Microsoft.CSharp.CSharpCodeProvider provider = new Microsoft.CSharp.CSharpCodeProvider(settings))
            {
                switch (compilationType)
                {
                    case CSharpCompilationType.CompileCSharpText:
                        // Text mode compiles only the first string; any further entries are
                        // ignored.
                        cr = provider.CompileAssemblyFromSource(compilerParameters, new string[] { cSharp[0] }); //Compile the string we've been passed
                        break;
                    case CSharpCompilationType.CompileCSharpFiles:
                        cr = provider.CompileAssemblyFromFile(compilerParameters, cSharp); //Compile the files we've been passed
                        break;
                    default:
                        throw new NotImplementedException(string.Format("compilationType \"{0}\" not supported in {1}.{2}", compilationType.ToString(),
                                MethodBase.GetCurrentMethod().DeclaringType.FullName, MethodBase.GetCurrentMethod().Name));
                }
            }

            // Warnings count like errors: any warning fails the whole compilation.
            if (cr.Errors.HasErrors || cr.Errors.HasWarnings)
            {
                string s = "Unable to compile dynamic C#:\r\n";
                foreach (CompilerError er in cr.Errors)
                {
                    s += er.ToString() + "\r\n";
                    // When the source file exists on disk, the offending source line is appended
                    // after each message.
                    if (File.Exists(er.FileName))
                    {
                        string[] lines = File.ReadAllLines(er.FileName);

                        s += lines[er.Line - 1] + "\r\n";
                    }
                }
                throw new ApplicationException(s);
            }
            else
            {
                return cr;
            }
        }

        public string GetAppdomainFriendlyName()
        {
	        return System.AppDomain.CurrentDomain.FriendlyName;
        }

        public static AssemblyFactory CreateAssemblyFactoryInNewAppDomain(string applicationBasePath, string privateBinPath, out AppDomain appDomain)
        {
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = applicationBasePath;
            setup.PrivateBinPath = privateBinPath;
            // The child domain resolves assemblies only from the base path and the private bin
            // path set here.
            appDomain = System.AppDomain.CreateDomain("NewAppDomain", null, setup);

            // The dll holding this type must sit in base path plus private bin path, otherwise a
            // FileNotFoundException is thrown.
            string linqDelegateDll = Path.Combine(Path.Combine(applicationBasePath, privateBinPath), "LinqDelegate.dll");
            if (!File.Exists(linqDelegateDll))
                throw new FileNotFoundException(linqDelegateDll);

            object obj = appDomain.CreateInstanceFromAndUnwrap(linqDelegateDll, "Quest.Spotlight.LinqDelegate.AssemblyFactory");
            // Null when the unwrapped object is not this type.
            return (obj is AssemblyFactory) ? (AssemblyFactory)obj : null;
        }

	    public static void ReleaseAssemblyFactoryInNewAppDomain(ref AppDomain appDomain, ref AssemblyFactory assemblyFactory)
        {
            // Both caller references are cleared through ref, so the proxy and the domain handle
            // are not used after unloading.
            assemblyFactory = null;
            AppDomain.Unload(appDomain);
            appDomain = null;
            // Forces a collection and waits for finalizers, so objects tied to the unloaded domain
            // are finalized before returning.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }

        public enum CSharpCompilationType
        {
            CompileCSharpText,
            CompileCSharpFiles
        }
    }
}
