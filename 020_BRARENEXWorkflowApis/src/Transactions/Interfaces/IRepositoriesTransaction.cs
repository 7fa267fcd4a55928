/*
 * Declares repositories: listing them with or without a search DTO, reading one, checking for a
 * name, adding and deleting.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IRepositoriesTransaction
    {
        List<BRARENEX.Workflow.Apis.Models.Queues.RepositoryDto> GetAllRepositories(BRARENEX.Workflow.Apis.Models.Queues.RepositorySearchDto searchDto);
        List<BRARENEX.Workflow.Apis.Models.Queues.RepositoryDto> GetAllRepositories();
        BRARENEX.Workflow.Apis.Models.Queues.RepositoryDto GetRepositoryDetails(int repositoryId);
        /// <summary>
        /// Checks by name together with localSystemName, not by id.
        /// </summary>
        bool CheckIfRepositoryExists(string name, string localSystemName);
        BRARENEX.Workflow.Apis.Models.Queues.RepositoryDto AddRepository(BRARENEX.Workflow.Apis.Models.Queues.RepositoryDto input);
        bool DeleteRepository(int repositoryId);
    }
}
