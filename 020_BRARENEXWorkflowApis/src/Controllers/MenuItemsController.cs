/*
 * Exposes HTTP endpoints for a menu-item catalogue and for owner-scoped custom menus under the
 * panel-conf/menu-items prefix; the "~/" route sends the catalogue list to the site root instead.
 * Each action authenticates the caller through AuthorizeUser and resolves that caller's owner via
 * the permissions transaction. It then hands those ids to the menu transaction, which does the
 * actual work. Only the full catalogue list requires the caller to be their own owner; custom-menu
 * actions pass the owner id along instead. Failures become responses rather than thrown errors: a
 * QueryException with a non-zero Code gives 400 with its message and code, anything else gives
 * 500, and every caught exception is logged.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Exceptions;
using BRARENEX.Workflow.Apis.Models.CustomMenu;
using BRARENEX.Workflow.Apis.Models.User;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using NLog;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Menu items controller
    /// </summary>
    [ValidateRights]
    [RoutePrefix("panel-conf/menu-items")]
    public class MenuItemsController : BaseController
    {
        #region Constructor

        /// <summary>
        /// Performs the menu and custom-menu queries and changes; each action below calls it only
        /// after the caller's id and owner id are known.
        /// </summary>
        private readonly IMenuTransaction _menuTransaction;
        /// <summary>
        /// Maps an authenticated user id to an owner id; GetAllMenuItems treats equality of the two
        /// as the sign that the caller is the owner.
        /// </summary>
        private readonly IUserPermissionsTransaction _userPermTransaction;

        /// <summary>
        /// Constructor method
        /// </summary>
        public MenuItemsController(IMenuTransaction menuTransaction, IUserPermissionsTransaction userPermTransaction)
        {
            _menuTransaction = menuTransaction;
            _userPermTransaction = userPermTransaction;
        }

        #endregion

        #region Menu Items Methods

        /// <summary>
        /// Gets all menu items
        /// </summary>
        /// <param name="input">Search object containing filter parameters</param>
        [ValidateModel]
        [HttpGet]
        [Route("~/menu-items")]
        public HttpResponseMessage GetAllMenuItems([FromUri] MenuItemSearchDto input)
        {
            // Query-string binding can leave the DTO null; substituting an empty one lets the
            // paging and filter fields be read below without a null check.
            input = input ?? new MenuItemSearchDto();
            HttpResponseMessage response;
            try
            {
                // Mapping configuration is set up on each request before the transaction is
                // called; DeleteCustomMenu is the only action in this controller that skips it.
                AutoMapperConfig.CreateMap();
                // Any exception thrown while resolving the caller lands in the catch blocks below
                // like any other failure.
                var apiUserId = AuthorizeUser();

                var ownerId = _userPermTransaction.GetOwner(apiUserId);

                // Only a caller whose owner is themselves may list the full catalogue: with
                // apiUserId 7, GetOwner returning 7 proceeds, while GetOwner returning 2 yields
                // 403 with no body.
                if (ownerId == apiUserId)
                {
                    var menuItems = _menuTransaction.GetAllMenuItems(input.perPage, input.pageNo, input.displayName, input.uri);

                    // A null result is not treated as an error; the caller gets 200 with an empty
                    // body rather than an empty list.
                    if (menuItems != null)
                    {
                        response = Request.CreateResponse(HttpStatusCode.OK, menuItems);
                    }
                    else
                    {
                        response = Request.CreateResponse(HttpStatusCode.OK);
                    }
                }
                else
                {
                    response = Request.CreateResponse(HttpStatusCode.Forbidden);
                }
            }
            catch (QueryException exception)
            {
                // QueryException is caught first so its Code can drive the status: Code 0 maps to
                // a bare 500, while for example Code 3 yields 400 with a body holding the
                // exception message and code 3.
                LogManager.GetCurrentClassLogger().Error(exception);
                response = exception.Code == 0
                    ? Request.CreateResponse(HttpStatusCode.InternalServerError)
                    : Request.CreateResponse(HttpStatusCode.BadRequest, new
                    {
                        message = exception.Message,
                        code = exception.Code
                    });
            }
            catch (Exception exception)
            {
                // Any other exception is logged and reported as a bare 500; the response carries
                // no exception details.
                LogManager.GetCurrentClassLogger().Error(exception);
                response = Request.CreateResponse(HttpStatusCode.InternalServerError);
            }
            return response;
        }

        #endregion

        #region Custom Menu Methods

        /// <summary>
        /// Gets all custom menus added by owner
        /// </summary>
        /// <param name="input">Search object containing filter parameters</param>
        [ValidateModel]
        [HttpGet]
        [Route("custom")]
        public HttpResponseMessage GetAllCustomMenus([FromUri] CustomMenuSearchDto input)
        {
            // Same null guard as in GetAllMenuItems.
            input = input ?? new CustomMenuSearchDto();
            HttpResponseMessage response;
            try
            {
                AutoMapperConfig.CreateMap();
                var apiUserId = AuthorizeUser();

                // Unlike GetAllMenuItems there is no owner-equality check here: any authorized
                // caller may list, and the resolved owner id rather than the caller's id is what
                // the query receives.
                var ownerId = _userPermTransaction.GetOwner(apiUserId);

                var customMenus = _menuTransaction.GetAllCustomMenus(ownerId, input.perPage, input.pageNo, input.displayName, input.uri);

                response = Request.CreateResponse(HttpStatusCode.OK, customMenus);
            }
            catch (Exception exception)
            {
                // A single catch inspects the type and gives the same mapping as the separate
                // catch clauses elsewhere: QueryException with Code 0 gives 500, a non-zero Code
                // gives 400 with message and code, and other exceptions give 500. Logging happens
                // after the response is built.
                if (exception is QueryException)
                {
                    response = (((QueryException)exception).Code == 0)
                        ? Request.CreateResponse(HttpStatusCode.InternalServerError)
                        : Request.CreateResponse(HttpStatusCode.BadRequest, new { message = exception.Message, code = ((QueryException)exception).Code });
                }
                else
                {
                    response = Request.CreateResponse(HttpStatusCode.InternalServerError);
                }
                LogManager.GetCurrentClassLogger().Error(exception);
            }
            return response;
        }


        /// <summary>
        /// Adds a new Custom Menu for owner
        /// </summary>
        /// <param name="input">CustomMenu object</param>
        [Route("custom")]
        [HttpPost]
        [Audit("CustomMenu", "AddCustomMenu", "", "input.DisplayName")]
        [ValidateModel]
        public HttpResponseMessage AddCustomMenu(CustomMenuDto input)
        {
            HttpResponseMessage response;
            try
            {
                AutoMapperConfig.CreateMap();
                var apiUserId = AuthorizeUser();

                var ownerId = _userPermTransaction.GetOwner(apiUserId);

                // The transaction receives both the owner id the new menu is created under and the
                // acting user's id; only the new menu's Id goes back to the client, under the key
                // id.
                var menuItem = _menuTransaction.AddCustomMenu(input, ownerId, apiUserId);

                response = Request.CreateResponse(HttpStatusCode.OK, new { id = menuItem.Id });
            }
            catch (Exception exception)
            {
                if (exception is QueryException)
                {
                    response = (((QueryException)exception).Code == 0)
                        ? Request.CreateResponse(HttpStatusCode.InternalServerError)
                        : Request.CreateResponse(HttpStatusCode.BadRequest, new { message = exception.Message, code = ((QueryException)exception).Code });
                }
                else
                {
                    response = Request.CreateResponse(HttpStatusCode.InternalServerError);
                }
                LogManager.GetCurrentClassLogger().Error(exception);
            }
            return response;

        }

        /// <summary>
        /// Updates existing custom menu item
        /// </summary>
        /// <param name="menuItemId">Menu Item Id</param>
        /// <param name="input">CustomMenu object</param>
        [ValidateModel]
        [HttpPut]
        [Audit("CustomMenu", "UpdateCustomMenuItem", "menuItemId", "")]
        [Route("custom/{menuItemId:int:min(1)}")]
        public HttpResponseMessage UpdateCustomMenuItem(int menuItemId, CustomMenuDto input)
        {
            HttpResponseMessage response;
            try
            {
                AutoMapperConfig.CreateMap();
                var apiUserId = AuthorizeUser();

                var ownerId = _userPermTransaction.GetOwner(apiUserId);

                // The controller does no existence or ownership check of its own; menuItemId,
                // ownerId and apiUserId all go to the transaction, and any QueryException it
                // throws is mapped below.
                _menuTransaction.UpdateCustomMenu(menuItemId, input, ownerId, apiUserId);

                // Success returns 200 with no body.
                response = Request.CreateResponse(HttpStatusCode.OK);
            }
            catch (Exception exception)
            {
                if (exception is QueryException)
                {
                    response = (((QueryException)exception).Code == 0)
                        ? Request.CreateResponse(HttpStatusCode.InternalServerError)
                        : Request.CreateResponse(HttpStatusCode.BadRequest, new { message = exception.Message, code = ((QueryException)exception).Code });
                }
                else
                {
                    response = Request.CreateResponse(HttpStatusCode.InternalServerError);
                }
                LogManager.GetCurrentClassLogger().Error(exception);
            }
            return response;
        }


        /// <summary>
        /// Gets custom menu Details
        /// </summary>
        /// <param name="menuItemId">Menu Item Id</param>
        [HttpGet]
        [Route("custom/{menuItemId:int:min(1)}", Name = "GetCustomMenuDetails")]
        public HttpResponseMessage GetCustomMenuDetails(int menuItemId)
        {
            HttpResponseMessage response;
            try
            {
                AutoMapperConfig.CreateMap();
                var apiUserId = AuthorizeUser();

                var ownerId = _userPermTransaction.GetOwner(apiUserId);

                // The route is named GetCustomMenuDetails so links to it can be generated by name;
                // whatever menu the transaction returns is serialized as the 200 body.
                var menu = _menuTransaction.GetCustomMenuDetails(menuItemId, ownerId, apiUserId);

                response = Request.CreateResponse(HttpStatusCode.OK, menu);
            }
            catch (Exception exception)
            {
                if (exception is QueryException)
                {
                    response = (((QueryException)exception).Code == 0)
                        ? Request.CreateResponse(HttpStatusCode.InternalServerError)
                        : Request.CreateResponse(HttpStatusCode.BadRequest, new { message = exception.Message, code = ((QueryException)exception).Code });
                }
                else
                {
                    response = Request.CreateResponse(HttpStatusCode.InternalServerError);
                }
                LogManager.GetCurrentClassLogger().Error(exception);
            }
            return response;
        }

        /// <summary>
        /// Deletes custom menu Details
        /// </summary>
        /// <param name="menuItemId">Menu Item Id</param>
        [Audit("CustomMenu", "DeleteCustomMenu", "menuItemId", "")]
        [HttpDelete]
        [Route("custom/{menuItemId:int:min(1)}")]
        public HttpResponseMessage DeleteCustomMenu(int menuItemId)
        {
            HttpResponseMessage response;
            try
            {
                // Deletion sends back no data, only a status: 200 on success, 400 or 500 from the
                // catch clauses.
                var apiUserId = AuthorizeUser();

                var ownerId = _userPermTransaction.GetOwner(apiUserId);
                _menuTransaction.DeleteCustomMenu(menuItemId, ownerId, apiUserId);


                response = Request.CreateResponse(HttpStatusCode.OK);
            }
            catch (QueryException exception)
            {
                LogManager.GetCurrentClassLogger().Error(exception);
                response = exception.Code == 0
                    ? Request.CreateResponse(HttpStatusCode.InternalServerError)
                    : Request.CreateResponse(HttpStatusCode.BadRequest, new
                    {
                        message = exception.Message,
                        code = exception.Code
                    });
            }
            catch (Exception exception)
            {
                LogManager.GetCurrentClassLogger().Error(exception);
                response = Request.CreateResponse(HttpStatusCode.InternalServerError);
            }
            return response;
        }

        #endregion
    }

}
