/*
 * Holds the C# source template that the dynamic LINQ path compiles on the fly, the placeholder
 * tokens spliced into it and the method name later found by reflection, plus a format string for
 * assembly attributes. DoDynamicLinq2D replaces Linq2DTo2D_Linq with the caller's statement and
 * Linq2DTo2D_Class with Class1. AssemblyFactory then compiles the text and creates
 * Quest.Spotlight.LinqDelegate.Class1, so the namespace in the template must stay in step with
 * that name. The static path reuses Linq2DTo2D_MethodName and the same parameter types to find
 * Execute on precompiled classes.
 */
using System;

namespace Quest.Spotlight.LinqDelegate
{
    public class LinqDelegateConstants
    {
        /// <summary>
        /// The token appears twice in the template, in the class header and in the constructor;
        /// string.Replace swaps every occurrence, so both get the same name and the constructor
        /// still compiles.
        /// </summary>
        public static string Linq2DTo2D_Class = "{{ClassName}}";
        /// <summary>
        /// The caller's statement is pasted here verbatim inside Execute; by then DynamicLinq2D has
        /// already turned column references into indexes, e.g. {{Name}} with Name as the first
        /// column becomes the literal 0.
        /// </summary>
        public static string Linq2DTo2D_Linq = "{{linq}}";
        /// <summary>
        /// Used both to build the Execute signature in the template and as the name handed to
        /// GetMethod, so changing it renames both at once. It must stay declared above Linq2DTo2D:
        /// static field initializers run in textual order, and if it were still null when the
        /// template is concatenated the method would have no name and every dynamic compile would
        /// fail.
        /// </summary>
        public static string Linq2DTo2D_MethodName = "Execute";

        public static string Linq2DTo2D =
       "   using System;                                                                                             \r\n" +
       "   using System.Collections.Generic;                                                                         \r\n" +
       "   using System.Linq;                                                                                        \r\n" +
       "   using System.Reflection;                                                                                  \r\n" +
       "   using System.Text;                                                                                        \r\n" +
       "   using System.Windows.Forms;                                                                               \r\n" +
       "                                                                                                             \r\n" +
       "   namespace Quest.Spotlight.LinqDelegate                                                                    \r\n" +
       "   {                                                                                                         \r\n" +
       "                                                                                                             \r\n" +
        "       //=====================================                                                               \r\n" +
        "       // NOTE: THIS CODE MUST BE THREAD-SAFE                                                                \r\n" +
        "       //=====================================                                                               \r\n" +
       "                                                                                                             \r\n" +
       "       public class {{ClassName}} : MarshalByRefObject                                                       \r\n" +
       "       {                                                                                                     \r\n" +
       "           public {{ClassName}}()                                                                            \r\n" +
       "           {                                                                                                 \r\n" +
       "           }                                                                                                 \r\n" +
       "                                                                                                             \r\n" +
       "           private double ToDouble(object obj)                                                               \r\n" +
       "           {                                                                                                 \r\n" +
       "               double result = 0.0;                                                                          \r\n" +
       "               try                                                                                           \r\n" +
       "               {                                                                                             \r\n" +
       "                  if(obj != null &&                                                                          \r\n" +
       "                     !DBNull.Value.Equals(obj))                                                              \r\n" +
       "                     result = Convert.ToDouble(obj);                                                         \r\n" +
       "               }                                                                                             \r\n" +
       "               catch{}                                                                                       \r\n" +
       "               return result;                                                                                \r\n" +
       "           }                                                                                                 \r\n" +
       "                                                                                                             \r\n" +
       "           private string ToString(object obj)                                                               \r\n" +
       "           {                                                                                                 \r\n" +
       "               string result = \"\";                                                                         \r\n" +
       "               try                                                                                           \r\n" +
       "               {                                                                                             \r\n" +
       "                  if(obj != null &&                                                                          \r\n" +
       "                     !DBNull.Value.Equals(obj))                                                              \r\n" +
       "                     result = Convert.ToString(obj);                                                         \r\n" +
       "               }                                                                                             \r\n" +
       "               catch{}                                                                                       \r\n" +
       "               return result;                                                                                \r\n" +
       "           }                                                                                                 \r\n" +
       "                                                                                                             \r\n" +
       "           public object[][] " + Linq2DTo2D_MethodName + "(object[][] data, Dictionary<string, object> parameters)                 \r\n" +
       "           {                                                                                                 \r\n" +
       "               object[][] result = null;                                                                     \r\n" +
		"\t\t                                                                                                        \r\n" +
        "\t              {{linq}}                                                                                      \r\n" +
       "                                                                                                             \r\n" +
       "                                                                                                             \r\n" +
       "               return result;                                                                                \r\n" +
       "           }                                                                                                 \r\n" +
       "                                                                                                             \r\n" +
       "       }                                                                                                     \r\n" +
       "   }                                                                                                         \r\n";

        public static string GetAssemblyInfo(string assemblyTitle, string assemblyProduct, string version)
        {
            // A null argument is formatted as empty text inside the quotes rather than raising an
            // error.
            return string.Format(AssemblyInfo, assemblyTitle, assemblyProduct, version);
        }

       /// <summary>
       /// This is a composite format string, so any literal brace added to it must be doubled as {{
       /// or }}, or string.Format throws FormatException. The empty attribute values are escaped
       /// quote pairs, not placeholders. ComVisible(false) hides the generated assembly's types
       /// from COM.
       /// </summary>
       private static string AssemblyInfo = 
       "  using System.Reflection;                                             \r\n"+
       "  using System.Runtime.CompilerServices;                                 \r\n"+
       "  using System.Runtime.InteropServices;                                  \r\n"+
       "                                                                         \r\n"+
       "  [assembly: AssemblyTitle(\"{0}\")]                                     \r\n"+
       "  [assembly: AssemblyDescription(\"\")]                                  \r\n"+
       "  [assembly: AssemblyConfiguration(\"\")]                                \r\n"+
       "  [assembly: AssemblyCompany(\"Quest Software\")]                        \r\n"+
       "  [assembly: AssemblyProduct(\"{1}\")]                                   \r\n"+
       "  [assembly: AssemblyCopyright(\"Copyright © Quest Software 2009\")]     \r\n"+
       "  [assembly: AssemblyTrademark(\"\")]                                    \r\n"+
       "  [assembly: AssemblyCulture(\"\")]                                      \r\n"+
       "                                                                         \r\n"+
       "  [assembly: ComVisible(false)]                                          \r\n"+
       "                                                                         \r\n"+
       "                                                                         \r\n"+
       "  [assembly: AssemblyVersion(\"{2}\")]                                   \r\n"+
       "  [assembly: AssemblyFileVersion(\"{2}\")]                               \r\n";
    }

}
