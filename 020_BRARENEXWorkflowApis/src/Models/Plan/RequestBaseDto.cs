/*
 * Wraps an entity of type T with a request's user id, conditional API user id and scopes.
 */
namespace BRARENEX.Workflow.Apis.Models.Plan
{
    public partial class RequestBaseDto<T>
    {
        public int ConditionalApiUserId { get; set; }
        public System.Collections.Generic.List<string> UserScopes { get; set; }
        public int UserId { get; set; }
        public T EntityModel { get; set; }
    }
}
