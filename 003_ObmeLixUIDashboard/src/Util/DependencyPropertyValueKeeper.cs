/*
 * Remembers, for each object and dependency-property pair, either its MultiBinding or its current
 * value, so RestoreValue can put it back later. BackupValue must run for a pair before
 * RestoreValue, which otherwise does nothing. Entries are kept in a list searched linearly by
 * reference equality of object and property.
 */
namespace ObmeLix.UI.Dashboard.Util
{
    using System.Windows;
    using System.Windows.Data;
    using System.Collections.Generic;

    internal class DependencyPropertyValueKeeper
    {
        private class PropertyValue
        {
            public DependencyObject targetObject;
            public DependencyProperty property;
            public object simpleValue = null;
            public BindingBase binding = null;
        }

        List<PropertyValue> valueList = new List<PropertyValue>();
        private PropertyValue FindValue(DependencyObject targetObject, DependencyProperty property)
        {
            foreach (PropertyValue pv in valueList)
            {
                if ((pv.targetObject == targetObject) && (pv.property == property))
                    return pv;
            }
            return null;
        }
        public void BackupValue(DependencyObject targetObject, DependencyProperty property)
        {
            bool isNew = false;
            // Backing up the same pair again overwrites the existing entry in place instead of
            // adding a duplicate.
            PropertyValue pv = FindValue(targetObject, property);
            if (pv == null)
                isNew = true;
            if (isNew)
            {
                pv = new PropertyValue();
            }

            pv.targetObject = targetObject;
            pv.property = property;
            // GetMultiBinding returns null for a plain Binding, so such a property is restored as
            // the value it had at backup time rather than rebound.
            pv.binding = BindingOperations.GetMultiBinding(targetObject, property);
            pv.simpleValue = targetObject.GetValue(property);
            
            if (isNew)
            {
                valueList.Add(pv);
            }
        }
        public void RestoreValue(DependencyObject targetObject, DependencyProperty property)
        {
            PropertyValue pv = FindValue(targetObject, property);
            if (pv == null)
                return;
            // A stored binding takes precedence, and simpleValue is then ignored.
            if (pv.binding != null)
            {
                BindingOperations.SetBinding(targetObject, property, pv.binding);
                return;
            }
            targetObject.SetValue(property, pv.simpleValue);
        }
        
    }
}
