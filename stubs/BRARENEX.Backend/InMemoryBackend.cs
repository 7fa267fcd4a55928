// Stand-in for the control panel's backend: the server the transaction interfaces of
// BRARENEX.Workflow.Apis reach and its SQL Server database. It keeps in memory what the actions
// hand it and answers from that. One instance serves every interface it implements (the site's
// container registers it once); each area is a partial file.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using BRARENEX.Workflow.Apis.Models.Authentication;
using BRARENEX.Workflow.Apis.Models.User;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using Newtonsoft.Json.Linq;

namespace BRARENEX.Backend
{
    /// <summary>
    /// The backend's records, by kind.
    /// </summary>
    public partial class InMemoryBackend
    {
        public Table<UserRecord> Users { get; } = new Table<UserRecord>();
        private readonly ConcurrentDictionary<string, TokenDetailsDto> _tokens = new ConcurrentDictionary<string, TokenDetailsDto>();

        /// <summary>How long an issued token is valid.</summary>
        public TimeSpan TokenLifetime { get; set; } = TimeSpan.FromHours(8);

        /// <summary>Whether the record is the caller's: 0 (an administrator) owns all, else its own.</summary>
        private static bool Owns(int conditionalApiUserId, int ownerId) => conditionalApiUserId == 0 || ownerId == conditionalApiUserId;

        /// <summary>The items of the page (from 1); all of them when no page size is given.</summary>
        private static List<T> Page<T>(IEnumerable<T> items, int page, int pageSize) =>
            pageSize > 0 ? items.Skip(Math.Max(page - 1, 0) * pageSize).Take(pageSize).ToList() : items.ToList();

        /// <summary>Whether the value holds the part (any case); an empty part is in every value (the searches' filters).</summary>
        private static bool Contains(string value, string part) => string.IsNullOrEmpty(part) || (value ?? "").IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;

        /// <summary>
        /// Adds what the database holds before any request: the JSON file beside the assemblies that
        /// the setting "BackendDataFile" names, rows by table name ({ "Users": [ { ... } ], ... }).
        /// </summary>
        private void Load()
        {
            var name = ConfigurationManager.AppSettings["BackendDataFile"];
            if (string.IsNullOrEmpty(name))
                return;
            foreach (var table in JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name))).Properties())
            {
                var property = GetType().GetProperty(table.Name);
                foreach (var row in table.Value)
                    property.PropertyType.GetMethod("Add").Invoke(property.GetValue(this), new[] { row.ToObject(property.PropertyType.GetGenericArguments()[0]) });
            }
        }
    }

    /// <summary>
    /// A user of the panel and the rights its tokens carry.
    /// </summary>
    public class UserRecord : IRecord
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public int RoleId { get; set; }
        public int? OrganizationId { get; set; }
        public int CustomerId { get; set; }
        public List<string> Scopes { get; set; } = new List<string>();
        public bool IsDefaulter { get; set; }
        public int? ParentId { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Company { get; set; }
        public string Phone { get; set; }
        public string MicrosoftPartnerId { get; set; }
        public string TenantDomain { get; set; }
        /// <summary>"Active" or "Disabled".</summary>
        public string Status { get; set; } = "Active";
        public string Ip { get; set; }
        public int ServerId { get; set; }
        public bool? PlanFilterFlag { get; set; }
        public string ConfirmationHash { get; set; }
        public DateTime ConfirmationHashExpireDate { get; set; }
        public string ResetPassword { get; set; }
        public string Salt { get; set; }
        public DateTime SetupDate { get; set; }
        public string BillingCycleType { get; set; }
        public int? MonthlyBillingDate { get; set; }
        public DateTime? EffectiveDate { get; set; }
        public DateTime? EffectiveFrom { get; set; }
        public DateTime? BillingResumedOn { get; set; }
        public string GeneralToken { get; set; }
        public string UserIPAllowedList { get; set; }
        public string UserIPLockedList { get; set; }
        public bool UseOrgDefaultLimits { get; set; }
        public string PBX { get; set; }
        /// <summary>The site (country code) the user is served from.</summary>
        public string Site { get; set; }
        public UserBillingCreditDto BillingConfig { get; set; }
        public int UserId => Id;
        public string EmailAddress => Email;
        public int? TenantId => OrganizationId;
    }

    public interface IRecord
    {
        int Id { get; set; }
    }

    /// <summary>
    /// Records of one kind by id; an added record without id gets the next one (after the highest given).
    /// </summary>
    public class Table<T> where T : IRecord
    {
        private readonly ConcurrentDictionary<int, T> _rows = new ConcurrentDictionary<int, T>();
        private int _lastId;

        public T Add(T row)
        {
            if (row.Id <= 0)
                row.Id = Interlocked.Increment(ref _lastId);
            for (var last = _lastId; last < row.Id; last = _lastId)
                Interlocked.CompareExchange(ref _lastId, row.Id, last);
            _rows[row.Id] = row;
            return row;
        }

        public T Find(int id) => _rows.TryGetValue(id, out var row) ? row : default(T);

        public bool Remove(int id) => _rows.TryRemove(id, out _);

        public List<T> All() => _rows.Values.OrderBy(r => r.Id).ToList();
    }

    public partial class InMemoryBackend : ITokenTransaction
    {
        public TokenDetailsDto GenerateToken(AuthenticationDto input)
        {
            var user = Users.All().FirstOrDefault(u => string.Equals(u.UserName, input?.UserName, StringComparison.OrdinalIgnoreCase) && u.Password == input.Password);
            if (user == null)
                return null;
            var details = new TokenDetailsDto
            {
                Token = Guid.NewGuid().ToString("N"),
                ApiUserId = user.Id,
                UserName = user.UserName,
                RoleId = user.RoleId,
                OrganizationId = user.OrganizationId,
                CustomerId = user.CustomerId,
                Scopes = user.Scopes.ToList(),
                IsDefaulter = user.IsDefaulter,
                ExpiresOn = DateTime.UtcNow.Add(TokenLifetime)
            };
            _tokens[details.Token] = details;
            return details;
        }

        public TokenDetailsDto GetTokenDetails(string token) => token != null && _tokens.TryGetValue(token, out var details) ? details : null;

        public bool RevokeToken(string token) => token != null && _tokens.TryRemove(token, out _);
    }
}
