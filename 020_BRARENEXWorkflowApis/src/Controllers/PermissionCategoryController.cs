/*
 * Serves permission categories over HTTP under the "permission-category" route, with every action
 * reached only after the class-level ValidateRights attribute. A GET reads the categories and
 * their permissions through the permission-category transaction, filtered by the query-string
 * search object and scoped to the calling API user. A PUT saves a role's permissions through the
 * same transaction and then reads the categories back, so the caller gets the list as it stands
 * after the change. Both actions run their work inside the base controller's ExecuteFunction and
 * wrap the result in a BaseResponseDto marked as succeeded.
 */
using System.Net.Http;
using System.Web.Http;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.General;
using BRARENEX.Workflow.Apis.Models.PermissionCategory;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    [RoutePrefix("permission-category")]
    [ValidateRights]
    public class PermissionCategoryController : BaseController
    {
        #region Fields
        private readonly IUserPermissionsTransaction _userPermTransaction;
        private readonly IPermissionCategoryTransaction _permissionCategoryTransaction;
        #endregion

        #region Constructors
        #region PermissionCategoryController ...
        /// <summary>
        ///     PermissionCategoryController ...
        /// </summary>
        public PermissionCategoryController(IPermissionCategoryTransaction permissionCategoryTransaction, IUserPermissionsTransaction userPermTransaction)
        {
            _permissionCategoryTransaction = permissionCategoryTransaction;
            _userPermTransaction = userPermTransaction;
        }
        #endregion

        #endregion

        #region Public Methods
        #region GetAllPermisssionCategories ...
        /// <summary>
        /// To get the permission category and its permission list
        /// </summary>
        /// <returns>All the permission  and permission category</returns>
        [Route("")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage GetAllPermisssionCategories([FromUri] PermissionCategorySearchDto searchDto)
        {
            return ExecuteFunction(() =>
            {                
                // The search object is bound from the query string by FromUri and is passed on
                // together with CurrentApiUserId.
                var permissionCategories = _permissionCategoryTransaction.GetAllPermisssionCategories(searchDto, CurrentApiUserId);

                return ReturnOkResponse(new BaseResponseDto
                {
                    HasSucceeded = true,
                    Data = permissionCategories
                });
            });
        }
        #endregion

        #region UpdatePermissions ...
        /// <summary>
        /// This endpoint used to update user role permissions
        /// </summary>
        /// <param name="userRoleId">Id of the role to be modfied</param>
        [Route("")]
        [ValidateModel]
        [Audit(nameof(PermissionCategory), nameof(UpdatePermissions), "userRoleId", "")]
        [Route("{userRoleId:int:min(1)}")]
        [HttpPut]
        public HttpResponseMessage UpdatePermissions(int userRoleId, PermissionCategoryDto input)
        {
            return ExecuteFunction(() =>
            {
                // The update must run before the read below, or the response would show the
                // permissions as they were before this request.
                _permissionCategoryTransaction.UpdatePermissions(userRoleId, input, CurrentApiUserId);
                // This read passes null in place of a search object, so it does not reuse the
                // filter that the GET action takes from the query string.
                var permissionCategory = _permissionCategoryTransaction.GetAllPermisssionCategories(null, CurrentApiUserId);
                return ReturnOkResponse(new BaseResponseDto
                {
                    HasSucceeded = true,
                    Data = permissionCategory
                });
            });
        }
        #endregion
        #endregion
    }
}
