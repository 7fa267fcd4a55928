namespace BRARENEX.Workflow.Apis.Exceptions
{
    public static partial class AutoMapperConfig
    {
        public static void CreateMap() { throw new System.NotImplementedException(); }
    }
}
