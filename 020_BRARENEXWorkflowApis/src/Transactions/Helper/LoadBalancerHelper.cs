/*
 * Picks a server for a new order from one provider's servers, filtered by role, active state and
 * status, and saves a recomputed workload percentage on the servers it touches. The website and
 * database pickers take the least-loaded candidate, choosing by owner according to the customer's
 * load-balancing choice, and return its ServerId, or 0 when nothing qualifies. The virtualization
 * picker recomputes and saves workload for every candidate and keeps the least-loaded ones, or
 * under manual balancing the customer's own. It then reserves disk space on the first datastore
 * that fits and returns that datastore's template server id. All reads and writes go through the
 * two injected transaction objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARENEX.DAL.Core;
using BRARENEX.DAL.Entities;
using BRARENEX.Workflow.Apis.Models.Servers;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using BRARENEX.Workflow.Apis.Utils.DataTypes;

namespace BRARENEX.Workflow.Apis.Transactions.Helper
{
    public class LoadBalancerHelper
    {
        /// <summary>
        /// Supplies the provider triggers and their servers, and receives the workload and
        /// datastore updates.
        /// </summary>
        private readonly IServersTransaction _serversTransaction;
        /// <summary>
        /// Read per user for DisAllowNewSignup and the load-balancing choice.
        /// </summary>
        private readonly ICustomerSettingTransaction _customerSettingTransaction;

        public LoadBalancerHelper(IServersTransaction serversTransaction, ICustomerSettingTransaction customerSettingTransaction)
        {
            _serversTransaction = serversTransaction;
            _customerSettingTransaction = customerSettingTransaction;
        }

        /// <summary>
        /// GET SERVER ROLE ID
        /// </summary>
        public int GetSeverRoleId(int userId, int serverRoleId, string serverRole, string providerName, bool assumeAuto = false)
        {
            // Returns the ServerId of the chosen website server, or 0. A userId of -1 skips the
            // settings read for the signup flag and lets a server of any owner win.
            bool disAllowNewSignup;

            if (userId == -1)
            {
                disAllowNewSignup = false;
            }
            else
            {
                disAllowNewSignup = _customerSettingTransaction.GetSingleOrDefault(x => x.UserId == userId).DisAllowNewSignup;
            }

            // With signups allowed, status equals Enabled, so only Enabled servers qualify. With
            // DisAllowNewSignup set, servers whose StatusId is Skip qualify as well.
            var status = !disAllowNewSignup ? StatusTypes.Enabled : StatusTypes.Skip;

            // Only triggers that are successful, active, not deleted and tied to the named
            // provider contribute service providers.
            var serviceProvidersTriggers =
                _serversTransaction.GetServiceProvidersTriggers(
                    x => x.StatusLookup.Value == StatusTypes.StatusSuccessful &&
                         x.IsActive && x.IsDeleted == false &&
                         x.ProviderProductsPrices.Provider.Name == providerName);

            // Distinct drops providers repeated across triggers, as judged by their equality, so
            // that their servers are not listed twice.
            var serviceProviders = serviceProvidersTriggers.Select(x => x.ServiceProviders).Distinct();

            // Sorting by ServerId, then putting servers owned by userId first (false sorts before
            // true), fixes the tie order that the later stable sort by WorkloadPercentage keeps.
            var sortedServers = serviceProviders.SelectMany(x => x.Servers.Where(server =>
                           server.IsActive && (server.IsDeleted == false) &&
                           server.ServerRoleLookup.Value == serverRoleId &&
                           (server.StatusId == StatusTypes.Enabled
                           ||
                           server.StatusId == status)))
                       .OrderBy(x => x.ServerId)
                       .ThenBy(x => x.UserId != userId).ToList();

            var sortedServerCount = sortedServers.Count();

            if (sortedServerCount == 0)
            {
                return 0;
            }

            // With assumeAuto true, the settings read is skipped and the choice counts as Auto.
            var isAuto = true;

            if (assumeAuto == false)
            {
                isAuto =
                    _customerSettingTransaction.GetSingleOrDefault(x => x.UserId == userId).LoadBalancingChoiceLookup
                        .Value == (int)LoadBalancingChoiceTypes.Auto;
            }

            ServerDto selectedServer;

            if (userId == -1)
            {
                // With no customer, the least-loaded candidate wins whoever owns it. Ties keep
                // ServerId order.
                selectedServer = sortedServers.OrderBy(x => x.WorkloadPercentage).FirstOrDefault();
            }
            else
            {
                // The choice uses the WorkloadPercentage stored before this call. Auto takes the
                // least-loaded server not owned by the user, and manual takes the least-loaded one
                // the user owns. Either can find nothing, which gives 0.
                selectedServer = isAuto
                    ? sortedServers.OrderBy(x => x.WorkloadPercentage).FirstOrDefault(server => server.UserId != userId)
                    : sortedServers.OrderBy(x => x.WorkloadPercentage).FirstOrDefault(server => server.UserId == userId);
            }

            if (selectedServer != null)
            {
                // Example: Hdd 1000, Ram 500 and CpuCores 4 give 1504 units. Orders summing 300
                // HDD, 200 RAM and 2 cores give a workload of 502, so the ratio is about 33.38.
                // Convert.ToInt32 stores 33; it rounds to nearest, with halves going to even.
                var allUnits = selectedServer.Hdd + selectedServer.Ram + selectedServer.CpuCores;

                int hddWorkload = 0, ramWorkload = 0, cpuWorkload = 0;

                if (selectedServer.WebsiteHostingProductOrders2 != null)
                {
                    // Orders with null sizes count as 0.
                    hddWorkload = selectedServer.WebsiteHostingProductOrders2.Sum(x => x.HardDriveSizeMb ?? 0);
                    ramWorkload = selectedServer.WebsiteHostingProductOrders2.Sum(x => x.RamSizeMb ?? 0);
                    cpuWorkload = selectedServer.WebsiteHostingProductOrders2.Sum(x => x.CpuCores ?? 0);
                }

                var totalWorkload = hddWorkload + ramWorkload + cpuWorkload;

                var newWorkLoadRatio = (totalWorkload / (double)allUnits) * 100;

                // Only the selected server gets a fresh percentage. The other candidates keep
                // their stored values.
                selectedServer.WorkloadPercentage = Convert.ToInt32(newWorkLoadRatio);

                // Only WorkloadPercentage is passed as the field to update.
                _serversTransaction.UpdateByKeys(selectedServer.ToEntity(), new[] { "WorkloadPercentage" });
            }

            return selectedServer != null ? selectedServer.ServerId : 0;
        }

        /// <summary>
        /// GET SERVER ROLE ID FOR DATABASES
        /// </summary>
        public int GetSeverRoleIdForDatabase(int userId, int serverRoleId, string serverRole, string providerName,
            int websiteServerId = 0, bool assumeAuto = false)
        {
            // As in GetSeverRoleId, a userId of -1 skips the customer setting lookup here.
            var disAllowNewSignup = userId != -1 && _customerSettingTransaction.GetSingleOrDefault(x => x.UserId == userId)
                .DisAllowNewSignup;

            // Same status rule as in GetSeverRoleId.
            var status = !disAllowNewSignup ? StatusTypes.Enabled : StatusTypes.Skip;

            var serviceProvidersTriggers =
                _serversTransaction.GetServiceProvidersTriggers(
                    x => x.StatusLookup.Value == StatusTypes.StatusSuccessful &&
                         x.IsActive && x.IsDeleted == false &&
                         x.ProviderProductsPrices.Provider.Name == providerName);

            var serviceProviders = serviceProvidersTriggers.Select(x => x.ServiceProviders).Distinct();

            var servers = serviceProviders.SelectMany(x => x.Servers.Where(server =>
                           server.IsActive && (server.IsDeleted == false) &&
                           server.ServerRoleLookup.Value == serverRoleId &&
                           (server.StatusId == StatusTypes.Enabled
                           ||
                           server.StatusId == status)))
                       .OrderBy(x => x.ServerId)
                       .ThenBy(x => x.UserId != userId).ToList();

            ICollection<BRARENEX.Workflow.Apis.Models.Servers.ServerDto> sortedServers;

            // A positive websiteServerId narrows the candidates to the server with that id. If
            // that server failed the filters, the method returns 0.
            if (websiteServerId > 0)
            {
                sortedServers = servers.Where(server => server.ServerId == websiteServerId).ToList();
            }
            else
            {
                sortedServers = servers;
            }

            var sortedServerCount = sortedServers.Count();

            if (sortedServerCount == 0)
            {
                return 0;
            }

            var isAuto = true;

            if (assumeAuto == false)
            {
                isAuto =
                    _customerSettingTransaction.GetSingleOrDefault(x => x.UserId == userId).LoadBalancingChoiceLookup
                        .Value == (int)LoadBalancingChoiceTypes.Auto;
            }

            ServerDto selectedServer;

            if (userId == -1)
            {
                selectedServer = sortedServers.OrderBy(x => x.WorkloadPercentage).FirstOrDefault();
            }
            else
            {
                // Same owner rule as in GetSeverRoleId, applied to the candidates left after the
                // websiteServerId filter.
                selectedServer = isAuto
                    ? sortedServers.OrderBy(x => x.WorkloadPercentage).FirstOrDefault(server => server.UserId != userId)
                    : sortedServers.OrderBy(x => x.WorkloadPercentage).FirstOrDefault(server => server.UserId == userId);
            }

            if (selectedServer != null)
            {
                var allUnits = selectedServer.Hdd + selectedServer.Ram + selectedServer.CpuCores;

                int hddWorkload = 0, ramWorkload = 0, cpuWorkload = 0;

                // Workload here counts DatabaseHostingProductOrders instead of the website orders.
                if (selectedServer.DatabaseHostingProductOrders != null)
                {
                    hddWorkload = selectedServer.DatabaseHostingProductOrders.Sum(x => x.HardDriveSizeMb ?? 0);
                    ramWorkload = selectedServer.DatabaseHostingProductOrders.Sum(x => x.RamSizeMb ?? 0);
                    cpuWorkload = selectedServer.DatabaseHostingProductOrders.Sum(x => x.CpuCores ?? 0);
                }

                var totalWorkload = hddWorkload + ramWorkload + cpuWorkload;

                var newWorkLoadRatio = (totalWorkload / (double)allUnits) * 100;

                selectedServer.WorkloadPercentage = Convert.ToInt32(newWorkLoadRatio);

                _serversTransaction.UpdateByKeys(selectedServer.ToEntity(), new[] { "WorkloadPercentage" });
            }

            return selectedServer != null ? selectedServer.ServerId : 0;
        }

        /// <summary>
        /// GET SERVER ROLE ID FOR VIRTUALIZATION
        /// </summary>
        public int GetSeverRoleIdForVirtualization(int userId, int serverRoleId, string providerName,
            int reqHardDriveSize, int reqRamSize, int reqCpuCores, int baseOsTypeId, ref int templateId, ref string errorCode)
        {
            // Returns the HostingTemplateServerId of the datastore chosen for the new machine, not
            // a ServerId, or 0. templateId is assigned only when a template matching baseOsTypeId
            // is found.
            var manualLoadBalancing = false;
            var sortedServers = new List<BRARENEX.Workflow.Apis.Models.Servers.ServerDto>();
            int? selectedTemplateServerId = null;
            int? selectedTemplateDataStoreId = null;
            var satisfactoryTemplateFound = false;

            // READ -> LOAD_BALANCING_CHOICE_LOOKUP_ID
            var loadBalancingChoiceLookupId =
                _customerSettingTransaction.GetSingleOrDefault(x => x.UserId == userId).LoadBalancingChoiceLookupId;

            // With manual balancing, the workload comparison is skipped and only the customer's
            // own servers become candidates.
            if (loadBalancingChoiceLookupId == (int)LoadBalancingChoiceTypes.Manual)
            {
                manualLoadBalancing = true;
            }

            bool disAllowNewSignup =
                _customerSettingTransaction.GetSingleOrDefault(x => x.UserId == userId).DisAllowNewSignup;

            // Same status rule as in the other two pickers: Skip servers join only when the
            // customer has DisAllowNewSignup set.
            int status = !disAllowNewSignup ? StatusTypes.Enabled : StatusTypes.Skip;

            var serviceProvidersTriggers =
                _serversTransaction.GetServiceProvidersTriggers(
                    x => x.StatusLookup.Value == StatusTypes.StatusSuccessful &&
                         x.IsActive && x.IsDeleted == false &&
                         x.ProviderProductsPrices.Provider.Name == providerName);

            var serviceProviders = serviceProvidersTriggers.Select(x => x.ServiceProviders).Distinct();

            List<BRARENEX.Workflow.Apis.Models.Servers.ServerDto> filteredServers;

            // When a customer is given, servers they own sort ahead of others within equal
            // ServerId. With -1, the order is by ServerId alone.
            if (userId != -1)
            {
                filteredServers = serviceProviders.SelectMany(x => x.Servers.Where(server =>
                                      server.IsActive && (server.IsDeleted == false) &&
                                      server.ServerRoleLookup.Value == serverRoleId &&
                                      (server.StatusId == StatusTypes.Enabled
                                      ||
                                      server.StatusId == status))
                                  ).OrderBy(x => x.ServerId)
                                  .ThenBy(x => x.UserId != userId).ToList();
            }
            else
            {
                filteredServers = serviceProviders.SelectMany(x => x.Servers.Where(server =>
                                      server.IsActive && (server.IsDeleted == false) &&
                                      server.ServerRoleLookup.Value == serverRoleId &&
                                      (server.StatusId == StatusTypes.Enabled
                                      ||
                                      server.StatusId == status))
                                  ).OrderBy(x => x.ServerId).ToList();
            }

            // Every candidate's workload is recomputed and saved, whether or not it is chosen
            // later.
            foreach (var filteredServer in filteredServers)
            {
                // Same ratio as the other pickers, but the load counts hostings, virtual private
                // servers and dedicated servers together.
                var allUnits = filteredServer.Hdd + filteredServer.Ram + filteredServer.CpuCores;

                int hddWorkload = 0, ramWorkload = 0, cpuWorkload = 0;

                if (filteredServer.Hostings != null)
                {
                    hddWorkload = filteredServer.Hostings.Sum(x => x.HardDriveSizeMb ?? 0);
                    ramWorkload = filteredServer.Hostings.Sum(x => x.RamSizeMb ?? 0);
                    cpuWorkload = filteredServer.Hostings.Sum(x => x.CpuCores ?? 0);
                }

                // The sums of every non-null collection among Hostings, VirtualPrivateServers and
                // DedicatedServers are added together to give the workload.
                if (filteredServer.VirtualPrivateServers != null)
                {
                    hddWorkload += filteredServer.VirtualPrivateServers.Sum(x => x.HardDriveSizeMb ?? 0);
                    ramWorkload += filteredServer.VirtualPrivateServers.Sum(x => x.RamSizeMb ?? 0);
                    cpuWorkload += filteredServer.VirtualPrivateServers.Sum(x => x.CpuCores ?? 0);
                }

                if (filteredServer.DedicatedServers != null)
                {
                    hddWorkload += filteredServer.DedicatedServers.Sum(x => x.HardDriveSizeMb ?? 0);
                    ramWorkload += filteredServer.DedicatedServers.Sum(x => x.RamSizeMb ?? 0);
                    cpuWorkload += filteredServer.DedicatedServers.Sum(x => x.CpuCores ?? 0);
                }

                var totalWorkload = hddWorkload + ramWorkload + cpuWorkload;

                var newWorkLoadRatio = (totalWorkload / (double)allUnits) * 100;

                filteredServer.WorkloadPercentage = Convert.ToInt32(newWorkLoadRatio);

                _serversTransaction.UpdateByKeys(filteredServer.ToEntity(), new[] { "WorkloadPercentage" });

                // In auto mode, sortedServers holds only servers tied at the lowest workload seen
                // so far. A server with a higher workload never joins.
                if (manualLoadBalancing == false)
                {
                    // The first candidate always starts the list.
                    if (sortedServers.Count == 0)
                    {
                        sortedServers.Add(filteredServer);

                        continue;
                    }

                    // A strictly lower workload replaces the whole list. Example: list at 40, next
                    // server at 25, so the list becomes just that server.
                    if (filteredServer.WorkloadPercentage < sortedServers[0].WorkloadPercentage)
                    {
                        sortedServers.Clear();

                        sortedServers.Add(filteredServer);

                        continue;
                    }

                    if (filteredServer.WorkloadPercentage == sortedServers[0].WorkloadPercentage)
                    {
                        // An equal workload joins only when RngRandomNoCrypto(0, 3) returns 0, so
                        // tied servers are kept or dropped at random.
                        if (HCUtility.RngRandomNoCrypto(0, 3) == 0)
                        {
                            sortedServers.Add(filteredServer);

                            continue;
                        }
                    }
                }
                else
                {
                    // With a customer given, manual mode keeps only servers they own. With -1,
                    // every filtered server is kept.
                    if (userId != -1 && filteredServer.UserId != userId)
                    {
                        continue;
                    }

                    sortedServers.Add(filteredServer);
                }
            }

            //——————————————————————————————————————————————————————
            // USING TEMPLATE
            //——————————————————————————————————————————————————————

            // LIST -> SORTED SERVERS
            foreach (var sortedServer in sortedServers)
            {
                //——————————————————————————————————————————————————————
                // USING TEMPLATE
                //——————————————————————————————————————————————————————

                if (baseOsTypeId > 0)
                {
                    // With a base OS set, a server counts only if one of its templates supports
                    // that OS and has a datastore linked to it with room for the requested disk.
                    var serverTemplates = sortedServer.HostingTemplateServers;

                    // A server with no templates cannot satisfy an OS request and is skipped.
                    if (!serverTemplates.Any())
                    {
                        continue;
                    }

                    foreach (var serverTemplate in serverTemplates)
                    {
                        // The template must list the requested operating system id.
                        var sourceTemplate =
                            serverTemplate.HostingTemplate.HostingTemplateOperatingSystems.FirstOrDefault(x =>
                                x.OperatingSystemId == baseOsTypeId);

                        if (sourceTemplate == null)
                        {
                            continue;
                        }

                        // The datastore must belong to this template server and have room.
                        // Example: TotalSize 500 and UsedSize 450 accept a request of 40 (490 ≤
                        // 500) but reject 60 (510).
                        var dataStore = sortedServer.HostingTemplateServerDataStores
                            .FirstOrDefault(x => x.HostingTemplateServerId == serverTemplate.HostingTemplateServerId &&
                                                 (x.UsedSize + reqHardDriveSize) <= x.TotalSize);


                        if (dataStore == null)
                        {
                            continue;
                        }

                        // The first matching template ends the search for this server.
                        selectedTemplateServerId = serverTemplate.HostingTemplateServerId;

                        selectedTemplateDataStoreId = dataStore.HostingTemplateServerDataStoreId;

                        // The value passed back to the caller through the ref parameter.
                        templateId = sourceTemplate.HostingTemplateId;

                        satisfactoryTemplateFound = true;
                        break;
                    }

                    // Without a match, the loop moves on to the next candidate in list order.
                    if (satisfactoryTemplateFound)
                    {
                        //——————————————————————————————————————————————————————
                        // REDUCE -> used store amount in DB
                        //——————————————————————————————————————————————————————
                        var baseStore =
                            sortedServer.HostingTemplateServerDataStores.FirstOrDefault(
                                serverDataStore =>
                                    serverDataStore.HostingTemplateServerDataStoreId ==
                                    selectedTemplateDataStoreId);

                        // Reserves the requested disk space on the chosen datastore before
                        // returning, so later calls see less free room.
                        baseStore.UsedSize += reqHardDriveSize;

                        // Only UsedSize is passed as the field to update.
                        _serversTransaction.UpdateByKeys(baseStore.ToEntity(), new[] { "UsedSize" });

                        break;
                    }
                }
                else
                {
                    // With no OS requested, any of the server's datastores with room will do, and
                    // templateId stays unchanged.
                    var datastores = sortedServer.HostingTemplateServerDataStores;

                    if (!datastores.Any())
                    {
                        continue;
                    }

                    foreach (var dataStore in datastores)
                    {
                        // Skips datastores where the request would push UsedSize past TotalSize.
                        if ((dataStore.UsedSize + reqHardDriveSize) > dataStore.TotalSize)
                        {
                            continue;
                        }

                        selectedTemplateServerId = dataStore.HostingTemplateServerId;

                        selectedTemplateDataStoreId = dataStore.HostingTemplateServerDataStoreId;

                        satisfactoryTemplateFound = true;
                        break;
                    }

                    if (satisfactoryTemplateFound)
                    {
                        //——————————————————————————————————————————————————————
                        // REDUCE -> used store amount in DB
                        //——————————————————————————————————————————————————————
                        var baseStore =
                            sortedServer.HostingTemplateServerDataStores.FirstOrDefault(
                                serverDataStore =>
                                    serverDataStore.HostingTemplateServerDataStoreId ==
                                    selectedTemplateDataStoreId);

                        // Same reservation as in the OS branch.
                        baseStore.UsedSize += reqHardDriveSize;

                        _serversTransaction.UpdateByKeys(baseStore.ToEntity(), new[] { "UsedSize" });

                        // The first server with a fitting datastore is the only one changed.
                        break;
                    }
                }
            }

            // Null when no candidate had a datastore with room, which returns 0.
            return selectedTemplateServerId ?? 0;
        }
    }
}
