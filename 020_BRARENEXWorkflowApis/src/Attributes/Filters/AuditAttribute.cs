/*
 * Writes one line to the "Audit" NLog logger after an action succeeds, naming the module, the
 * action, the caller, and the object id and name read from the action's arguments. Every
 * constructor overload funnels into the five-argument one, which sets those locations.
 */
using System;
using System.Linq;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using BRARENEX.Common.Helpers.Log;
using NLog;

namespace BRARENEX.Workflow.Apis.Attributes.Filters
{
    /// <summary>
    /// Records who ran an action and on which object once the action has answered successfully.
    /// The object id and name are read from the action's arguments by path ("userId",
    /// "input.UserName"); a path that names nothing is recorded as given.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class AuditAttribute : ActionFilterAttribute
    {
        private static readonly Logger AuditLog = LogManager.GetLogger("Audit");

        public string ModuleName { get; }
        public string ActionName { get; }
        public string ObjectIdLocation { get; }
        public string ObjectNameLocation { get; }
        public string Description { get; }
        public bool Metadata { get; }

        /// <summary>
        /// The four-string form chains to the main constructor with Metadata false, and Description
        /// stays null.
        /// </summary>
        public AuditAttribute(string controllerName, string actionName, string keyName, string keyValue)
            : this(controllerName, actionName, keyName, keyValue, false)
        {
        }

        public AuditAttribute(string controllerName, string actionName, string objectIdLocation, string objectNameLocation, bool metadata = false)
        {
            ModuleName = controllerName;
            ActionName = actionName;
            ObjectIdLocation = objectIdLocation;
            ObjectNameLocation = objectNameLocation;
            Metadata = metadata;
        }

        /// <summary>
        /// The object id location is newValue, or oldValue when newValue is null; no name location
        /// is set.
        /// </summary>
        public AuditAttribute(string moduleName, string actionName, string description, string newValue = null, string oldValue = null)
            : this(moduleName, actionName, newValue ?? oldValue, null)
        {
            Description = description;
        }

        public AuditAttribute(string controllerName, string actionName, string modelParamName = null)
            : this(controllerName, actionName, modelParamName, null)
        {
        }

        /// <summary>
        /// The enum members' names become the module and action text.
        /// </summary>
        public AuditAttribute(UserActionCategories category, UserActionTypes actionType, string keyName = null, bool metadata = false)
            : this(category.ToString(), actionType.ToString(), keyName, null, metadata)
        {
        }

        public override void OnActionExecuted(HttpActionExecutedContext context)
        {
            // Failed actions, missing responses and non-2xx statuses are not audited.
            if (context.Exception != null || context.Response == null || !context.Response.IsSuccessStatusCode)
                return;
            var actionContext = context.ActionContext;
            var user = actionContext.RequestContext.Principal?.Identity?.Name;
            // Fields are pipe-separated; when Metadata is set, the argument names follow another
            // pipe, comma-separated.
            AuditLog.Info("{0}|{1}|user={2}|id={3}|name={4}|{5}{6}", ModuleName, ActionName, user,
                Resolve(actionContext, ObjectIdLocation), Resolve(actionContext, ObjectNameLocation), Description,
                Metadata ? "|" + string.Join(",", actionContext.ActionArguments.Keys) : "");
        }

        private static object Resolve(HttpActionContext actionContext, string location)
        {
            if (string.IsNullOrEmpty(location))
                return null;
            var parts = location.Split('.');
            object value;
            // The first path segment matches an argument name ignoring case, so "UserId" finds
            // userId.
            var key = actionContext.ActionArguments.Keys.FirstOrDefault(k => string.Equals(k, parts[0], StringComparison.OrdinalIgnoreCase));
            // A path whose first segment names no argument is logged as the path text itself.
            if (key == null)
                return location;
            value = actionContext.ActionArguments[key];
            foreach (var part in parts.Skip(1))
            {
                // Later segments must be case-sensitive public property names; a missing property
                // or a null value makes the result null, so "input.UserName" with input null gives
                // null.
                var property = value?.GetType().GetProperty(part);
                value = property?.GetValue(value, null);
            }
            return value;
        }
    }
}
