using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IRepositoriesTransaction
    {
        List<object> GetAllRepositories(BRARENEX.Workflow.Apis.Models.Queues.RepositorySearchDto searchDto);
        List<object> GetAllRepositories();
        object GetRepositoryDetails(int repositoryId);
        bool CheckIfRepositoryExists(object name, object localSystemName);
        object AddRepository(BRARENEX.Workflow.Apis.Models.Queues.RepositoryDto input);
        bool DeleteRepository(int repositoryId);
    }
}
