/*
 * Walks a control tree depth first and replaces Text, plus any string property registered for the
 * control's type, with its string-table entry. Two static registries shape the walk: property
 * names by type, and types whose whole subtree is skipped. Both registries match subclasses as
 * well as the registered type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Alvovio.Resources;

namespace Alvovio.UI.Localization
{
    /// <summary>
    /// Replaces the string-table ids that the designers leave in Text (and in the properties
    /// registered here) by their localized strings. Text that is no id stays as it is.
    /// </summary>
    public static class ControlLocalizer
    {
        private static readonly Dictionary<Type, List<string>> localizableProperties = new Dictionary<Type, List<string>>();
        private static readonly List<Type> excludedTypes = new List<Type>();

        /// <summary>
        /// Registering the same name for a type twice leaves a single entry.
        /// </summary>
        public static void AddLocalizablePropertyName(Type type, string propertyName)
        {
            List<string> names;
            if (!localizableProperties.TryGetValue(type, out names))
            {
                localizableProperties[type] = names = new List<string>();
            }
            if (!names.Contains(propertyName))
            {
                names.Add(propertyName);
            }
        }

        /// <summary>Controls of this type (and everything inside them) are never localized.</summary>
        public static void ExcludeControlFromLocalization(Type controlType)
        {
            if (!excludedTypes.Contains(controlType))
            {
                excludedTypes.Add(controlType);
            }
        }

        public static void Localize(Control control, ICollection<Control> excludedControls)
        {
            // Returning here also skips every child, whether the control is excluded as an
            // instance or by its type.
            if (excludedControls.Contains(control) || excludedTypes.Exists(t => t.IsInstanceOfType(control)))
            {
                return;
            }
            control.Text = Translate(control.Text);
            foreach (KeyValuePair<Type, List<string>> entry in localizableProperties)
            {
                if (!entry.Key.IsInstanceOfType(control))
                {
                    continue;
                }
                foreach (string name in entry.Value)
                {
                    // The lookup finds only a public property of type string with this name on the
                    // control's runtime type; any other property is ignored.
                    PropertyInfo property = control.GetType().GetProperty(name, typeof(string));
                    if (property != null && property.CanRead && property.CanWrite)
                    {
                        property.SetValue(control, Translate((string)property.GetValue(control, null)), null);
                    }
                }
            }
            // Each child's own subtree is finished before the next sibling is visited.
            foreach (Control child in control.Controls)
            {
                Localize(child, excludedControls);
            }
        }

        private static string Translate(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            // A null from the string table means the text is not an id, so it stays unchanged;
            // null or empty text is never looked up.
            return StringTable.GetString(text) ?? text;
        }
    }
}
