/*
 * Registers AutoMapper maps in both directions between SoldItemBillingDetails and
 * SoldAddOnBillingDetailDto, with every member ignored, so mapping copies no property values.
 */
using AutoMapper;
using BRARENEX.DAL.Entities;
using BRARENEX.Workflow.Apis.Models.AddOns;

namespace BRARENEX.Workflow.Apis.Transactions.Profiles
{
    public class ServiceCatalogProfile : Profile
    {
        protected override void Configure()
        {
            CreateMap<SoldItemBillingDetails, SoldAddOnBillingDetailDto>()
                .ForAllMembers(se => se.Ignore());

            CreateMap<SoldAddOnBillingDetailDto, SoldItemBillingDetails>()
                .ForAllMembers(se => se.Ignore());
        }
    }
}
