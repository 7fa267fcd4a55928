using System;
using System.Reflection;

namespace EPO.Framework.Objects
{
    /// <summary>
    /// Names types as "Assembly-ShortOrLongName" (for example "EPOReportingSvc-EPOReportingSvc")
    /// and finds them again by such a name.
    /// </summary>
    public static class TypeSeeker
    {
        public static string GetTypeName(Type type)
        {
            return type.Assembly.GetName().Name + "-" + ShortTypeNameAttribute.GetShortOrLongNameFor(type);
        }

        /// <summary>
        /// The type named by <see cref="GetTypeName"/>; the assembly is loaded when needed.
        /// Without an assembly part the name is taken as a full type name.
        /// </summary>
        public static Type FindType(string typeName)
        {
            int dash = typeName.IndexOf('-');
            if (dash < 0)
            {
                return Type.GetType(typeName, true);
            }
            string assemblyName = typeName.Substring(0, dash);
            string name = typeName.Substring(dash + 1);
            Assembly assembly = Assembly.Load(assemblyName);
            // Arrays and constructed generics are found by their full name only.
            Type exact = assembly.GetType(name);
            if (exact != null && ShortTypeNameAttribute.GetShortOrLongNameFor(exact) == name)
            {
                return exact;
            }
            foreach (Type t in assembly.GetTypes())
            {
                if (ShortTypeNameAttribute.GetShortOrLongNameFor(t) == name)
                {
                    return t;
                }
            }
            throw new TypeLoadException(string.Format("Type {0} not found in assembly {1}", name, assemblyName));
        }
    }
}
