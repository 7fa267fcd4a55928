using Omu.ValueInjecter;

namespace BRARENEX.Core.Constants
{
    /// <summary>
    /// Copies the properties of the same name and type, a nullable value into its plain type too.
    /// </summary>
    public class CoreInjection : LoopInjection
    {
        protected override bool MatchTypes(System.Type source, System.Type target) =>
            source == target || System.Nullable.GetUnderlyingType(source) == target || System.Nullable.GetUnderlyingType(target) == source;
    }
}
