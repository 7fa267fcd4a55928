using BRARENEX.Provisioning.Endpoints;

namespace BRARENEX.Workflow.Apis.Mappers
{
    /// <summary>
    /// A provisioned object's resources as they are sent with it (ApiResource).
    /// </summary>
    public abstract class ResourceMapping
    {
        public ApiResource ApiResource { get; private set; } = new ApiResource();

        public void AssignApiResource(ApiResource apiResource) => ApiResource = apiResource ?? new ApiResource();
    }

    public class ApplicationResource : ResourceMapping
    {
    }
}
