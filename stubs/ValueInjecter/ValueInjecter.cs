// Stand-in for ValueInjecter (Omu.ValueInjecter): InjectFrom<T> copies the values of the source's
// public properties into the target's properties of the same name and type, through the injection T.
using System;
using System.Linq;
using System.Reflection;

namespace Omu.ValueInjecter
{
    public interface IValueInjection
    {
        object Map(object source, object target);
    }

    public class LoopInjection : IValueInjection
    {
        public object Map(object source, object target)
        {
            foreach (var to in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                var from = source.GetType().GetProperty(to.Name, BindingFlags.Public | BindingFlags.Instance);
                if (from != null && from.CanRead && from.GetIndexParameters().Length == 0 && MatchTypes(from.PropertyType, to.PropertyType))
                    to.SetValue(target, from.GetValue(source, null), null);
            }
            return target;
        }

        protected virtual bool MatchTypes(Type source, Type target)
        {
            return source == target;
        }
    }

    public static class StaticValueInjecter
    {
        public static object InjectFrom<T>(this object target, params object[] source) where T : IValueInjection, new()
        {
            foreach (var item in source) new T().Map(item, target);
            return target;
        }
    }
}
