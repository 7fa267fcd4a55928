using Omu.ValueInjecter;

namespace BRARENEX.Core.Constants
{
    public static class InjectionExtensions
    {
        /// <summary>Copies the source's values into the target through the injection T; the target.</summary>
        public static object InjectFrom<T>(this object target, object source) where T : IValueInjection, new() =>
            StaticValueInjecter.InjectFrom<T>(target, source);
    }
}
