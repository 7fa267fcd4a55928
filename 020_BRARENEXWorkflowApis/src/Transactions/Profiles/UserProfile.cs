/*
 * An AutoMapper profile whose Configure registers no maps.
 */
using AutoMapper;

namespace BRARENEX.Workflow.Apis.Transactions.Profiles
{
    public class UserProfile : Profile
    {
        protected override void Configure()
        {
        }
    }
}
