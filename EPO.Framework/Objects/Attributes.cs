using System;

namespace EPO.Framework.Objects
{
    /// <summary>
    /// Marks a property (or field) that is part of the object's configuration: it is read by
    /// <see cref="XmlBuilder"/> and written by <see cref="XmlExporter"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class FieldAttribute : Attribute
    {
        public FieldAttribute()
        {
        }

        /// <summary>
        /// The form generated database records use, describing the column (name, type, size,
        /// nullable, key, ...); only the marking counts here.
        /// </summary>
        public FieldAttribute(string name, Type type, int size, int precision, bool nullable, bool key, bool readOnly, int order, string comment)
        {
        }
    }

    /// <summary>
    /// Gives a type the short name by which configuration files and type names refer to it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Enum, Inherited = false)]
    public class ShortTypeNameAttribute : Attribute
    {
        private readonly string name;

        public ShortTypeNameAttribute(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// The type's short name when it has one, else its full name.
        /// </summary>
        public static string GetShortOrLongNameFor(Type type)
        {
            foreach (ShortTypeNameAttribute a in type.GetCustomAttributes(typeof(ShortTypeNameAttribute), false))
            {
                return a.Name;
            }
            return type.FullName;
        }
    }
}
