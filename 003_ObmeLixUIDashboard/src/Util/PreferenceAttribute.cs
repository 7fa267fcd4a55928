using System;
namespace ObmeLix.UI.Dashboard.Util
{
    /// <summary>
    /// Marks a dependency property as a preference, meaning it should be stored/loaded 
    /// when the application is shutdown/opened.
    /// 
    /// This should only be used to mark properties of class DependencyObject.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple=false, Inherited=false)]
    public class PreferenceAttribute:Attribute
    {
        /// <summary>
        /// Takes no arguments; the attribute only marks a property, and AllowMultiple=false allows
        /// at most one per property.
        /// </summary>
        public PreferenceAttribute()
        {

        }
    }
}
