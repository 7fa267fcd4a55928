using System;
using System.ComponentModel;
using System.Reflection;
using EPO.Framework.Objects;

namespace EPO.General.TreeExtenders
{
    /// <summary>
    /// A preset value by name (from a plugin's settings): read by name, or applied to the property
    /// of that name of a node creator.
    /// </summary>
    [Serializable]
    [ShortTypeName("DefaultProperty")]
    public class DefaultProperty
    {
        [Field]
        public string Name { get; set; }

        [Field]
        public string Value { get; set; }

        /// <summary>
        /// The value of the preset of that name; null when there is none.
        /// </summary>
        public static object GetValue(DefaultProperty[] properties, string name)
        {
            foreach (DefaultProperty p in properties ?? new DefaultProperty[0])
            {
                if (p.Name == name)
                {
                    return p.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Sets each preset on the target's property of its name, converted to the property's type.
        /// </summary>
        public static void Apply(DefaultProperty[] properties, object target)
        {
            foreach (DefaultProperty p in properties ?? new DefaultProperty[0])
            {
                PropertyInfo property = target.GetType().GetProperty(p.Name);
                property.SetValue(target, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(p.Value), null);
            }
        }
    }
}
