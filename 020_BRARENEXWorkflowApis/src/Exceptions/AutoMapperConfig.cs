using AutoMapper;
using BRARENEX.Workflow.Apis.Models.CustomMenu;

namespace BRARENEX.Workflow.Apis.Exceptions
{
    /// <summary>
    /// The object maps of the menu actions.
    /// </summary>
    public static class AutoMapperConfig
    {
        public static void CreateMap()
        {
            Mapper.CreateMap<CustomMenuDto, CustomMenuDto>();
        }
    }
}
