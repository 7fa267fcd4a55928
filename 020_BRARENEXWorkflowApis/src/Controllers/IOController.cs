/*
 * Serves file-storage endpoints: listing a server's drives, and testing whether a UNC share or an
 * FTP server can be reached with given credentials. Each connectivity check looks up the server,
 * logs a drive-server record for the calling identity, resolves the server's configuration, and
 * runs the check through the IO transaction. On success it echoes the connection details back with
 * the password decrypted by ChannelProtector. On failure it answers 400 with the UNC connectivity
 * message.
 */
using System.Net;
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using HC.Common;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Ftp;
using BRARENEX.Workflow.Apis.Models.IO;
using BRARENEX.Workflow.Apis.Models.Virtualization;
using BRARENEX.Workflow.Apis.Attributes.Controllers;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    ///<summary>
    ///To provide File Storage Management Endpoints
    ///</summary>
    [RoutePrefix("io")]
    [ValidateRights]
    public class IOController : ApiController
    {
        private readonly IIOTransaction _ioTransaction;
        /// <summary>
        /// Resolves virtual-machine servers and their proxy configurations for the UNC and FTP
        /// checks.
        /// </summary>
        private readonly IVirtualizationServerTransaction _virtualizationServerTransaction;
        private readonly IServersTransaction _serversTransaction;

        public IOController(IIOTransaction ioTransaction, IVirtualizationServerTransaction virtualizationServerTransaction, 
            IServersTransaction serversTransaction)
        {
            _ioTransaction = ioTransaction;
            _virtualizationServerTransaction = virtualizationServerTransaction;
            _serversTransaction = serversTransaction;
        }

        ///<summary>
        /// Gets all Files And Folders In The Specified Directory.
        ///</summary>
        ///<param name="fileFolder">The File Folder Search Model.</param>
        ///<returns></returns>
        [HttpGet]
        [Route("")]
        public HttpResponseMessage GetAllFilesAndFolders([FromUri]FileFolderSearchDto fileFolder)
        {
            return new HttpResponseMessage(HttpStatusCode.OK);
        }

        ///<summary>
        /// Gets All The System Drives Available In The Request Context Computer.
        ///</summary>
        ///<returns></returns>
        [Route("drives")]
        [HttpGet]
        public HttpResponseMessage GetAllSystemDrives([FromUri]FileFolderSearchDto fileFolder)
        {
            // A request with no query parameters binds to null. The default DTO replaces it, so
            // ServerId reads 0.
            fileFolder = fileFolder ?? new FileFolderSearchDto();
            // A log entry is written only when a specific server is named. With ServerId 0 the
            // drive query still runs, but nothing is logged.
            if (fileFolder.ServerId != 0)
                Log.AddNewLog(this.GetNameIdentityId(), _ioTransaction.GetDriveServer(fileFolder.ServerId));
            var output = _ioTransaction.GetSystemDrivesStatus(fileFolder.SearchByLabel, null, fileFolder.ServerId);
            return this.Negotiate(HttpStatusCode.OK, output);
        }

        ///<summary>
        /// Connects To UNC Folder To Check Availability Of The UNC Server With The Provided Username And Password.
        ///</summary>
        ///<param name="serverId">Id of the Server where command will be be executed</param>
        ///<param name="input">UncConnectivityInputDto</param>
        ///<returns></returns> 
        [Route("unc/{serverId:int:min(1)}/Connect", Name = "CheckUncConnectivity")]
        [HttpPut]
        public HttpResponseMessage CheckUncConnectivity(int serverId, UncConnectivityDto input)
        {
            var isVmUncPath = false;
            VirtualizationServerDb virtualizationServerDb = null;
            // When the caller says the target is a virtual machine and a virtualization server
            // exists for that id, that record supplies the configuration directly.
            if (input.RoleId == VirtualizationServerRole.VirtualMachine && _virtualizationServerTransaction.FirstOrDefaultById(serverId) != null)
            {
                virtualizationServerDb = _virtualizationServerTransaction.FirstOrDefaultById(serverId);
            }
            else
            {
                var server = _serversTransaction.GetServerById(serverId);
                // Otherwise the stored role decides. A server stored as a virtual machine uses its
                // proxy configuration, and any other server uses its config for the requested
                // role.
                isVmUncPath = server.RoleId == VirtualizationServerRole.VirtualMachine;
                virtualizationServerDb = isVmUncPath ? _virtualizationServerTransaction.GetVirtualizationProxyConfig(serverId) :
                    _serversTransaction.GetServerConfig(serverId, input.RoleId);

            }

            // Logged before any credential handling, so every attempt is recorded whatever the
            // outcome.
            Log.AddNewLog(this.GetNameIdentityId(), _ioTransaction.GetDriveServerForUncTest(serverId, input.RoleId));

            // Default credentials replace the posted ones only when requested and the target is
            // not flagged IsZpCore. In that case the stored username and password are used.
            if (input.UseDefZpCoreCredentials && !input.IsZpCore)
            {
                input.UserName = virtualizationServerDb.DefZpCoreUsername;
                input.Password = virtualizationServerDb.DefZpCorePassword;
            }


            // Mapping twice gives two separate objects: one is passed to the check with the
            // password as it stands on input, and the other is returned to the caller.
            var mappedInputWithoutPassword = Mapper.Map<UncConnectivityInputDto>(input);
            var mappedInputWithPassword = Mapper.Map<UncConnectivityInputDto>(input);
            // In the returned copy, the password is null when default credentials were
            // substituted. Otherwise it is the decrypted form of the posted value.
            mappedInputWithPassword.Password = input.UseDefZpCoreCredentials && !input.IsZpCore
                ? null
                : ChannelProtector.Decrypt(mappedInputWithPassword.Password);
            var output = _ioTransaction.CheckUncConnectivity(mappedInputWithoutPassword);
            // The check result only chooses the response: 200 with the copy when true, 400 with
            // the validation message when false.
            var responseMessage = output
                ? this.Negotiate(HttpStatusCode.OK, mappedInputWithPassword)
                : this.Negotiate(HttpStatusCode.BadRequest, ValidationMessages.UncConnectivityIssue);

            return responseMessage;
        }

        ///<summary>
        /// Connects To Ftp Server To Check Availability With The Provided Username And Password.
        ///</summary>
        ///<param name="serverId">Id of the Server where command will be be executed</param>
        ///<param name="input">Ftp connection info</param>
        ///<returns></returns>
        [HttpPut]
        [Route("ftp/{serverId:int:min(1)}/Connect", Name = "CheckFtpConnectivity")]
        public HttpResponseMessage CheckFtpConnectivity(int serverId, FtpConnectivityDto input)
        {
            // Looks up the server first so its stored role can be read.
            var server = _serversTransaction.GetServerById(serverId);
            Log.AddNewLog(this.GetNameIdentityId(), _ioTransaction.GetDriveServerForUncTest(serverId, input.RoleId));
            var isVmFtpPath = server.RoleId == VirtualizationServerRole.VirtualMachine;
            var virtualizationServerDb = isVmFtpPath ? _virtualizationServerTransaction.GetVirtualizationProxyConfig(serverId) :
                _serversTransaction.GetServerConfig(serverId, input.RoleId);


            // A separate copy is made so the decrypted password can go into the response without
            // altering input.
            var mappedInputWithPassword = Mapper.Map<FtpConnectivityDto>(input);
            mappedInputWithPassword.Password = ChannelProtector.Decrypt(mappedInputWithPassword.Password);
            // The check receives input itself, with the password as posted, not the decrypted
            // copy.
            var output = _ioTransaction.CheckFtpConnectivity(input);
            // A failed FTP check reuses the UNC connectivity message in its 400 response.
            var responseMessage = output
                ? this.Negotiate(HttpStatusCode.OK, mappedInputWithPassword)
                : this.Negotiate(HttpStatusCode.BadRequest, ValidationMessages.UncConnectivityIssue);

            return responseMessage;
        }
    }
}
