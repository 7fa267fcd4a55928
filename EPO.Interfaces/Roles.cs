/*
 * Defines the rights that groups can be granted. Each right is a sealed class that holds no state
 * of its own. Role builds a role's Name from its runtime type. Role<T> gives each role class one
 * shared Instance, so a caller can name a right as, for example, EditNotesRole.Instance.Name.
 */
using System;
using EPO.Framework.Objects;

namespace EPO.Interfaces
{
    /// <summary>
    /// A right that groups are granted (Sec_RolesInGroup.RoleName): its name is its type name in the
    /// "EPO.Interfaces-ShortName" form.
    /// </summary>
    [Serializable]
    public abstract class Role
    {
        /// <summary>
        /// The name is computed from the runtime type on every call, so any two instances of the
        /// same role class give the same name.
        /// </summary>
        public string Name
        {
            get { return TypeSeeker.GetTypeName(GetType()); }
        }
    }

    /// <summary>
    /// The self-referencing constraint makes each role pass its own class as T, so Instance has
    /// that exact type and needs a public parameterless constructor.
    /// </summary>
    [Serializable]
    public abstract class Role<T> : Role where T : Role<T>, new()
    {
        /// <summary>
        /// Every closed generic type has its own static field, so each role class gets exactly one
        /// Instance.
        /// </summary>
        public static readonly T Instance = new T();
    }
}

namespace EPO.Interfaces.Security
{
    /// <summary>
    /// Each role pairs an empty sealed class with a ShortTypeName equal to its class name; because
    /// Name depends only on the type, changing either changes the granted name.
    /// </summary>
    [Serializable, ShortTypeName("ManageUsersRole")]
    public sealed class ManageUsersRole : Role<ManageUsersRole> { }

    [Serializable, ShortTypeName("ViewUsersRole")]
    public sealed class ViewUsersRole : Role<ViewUsersRole> { }
}

namespace EPO.Interfaces.SettingsManager
{
    [Serializable, ShortTypeName("EditConfigurationRole")]
    public sealed class EditConfigurationRole : Role<EditConfigurationRole> { }
}

namespace EPO.Interfaces.StatusTree
{
    /// <summary>
    /// The Edit and View roles are unrelated types here; nothing makes an Edit role include its
    /// View role.
    /// </summary>
    [Serializable, ShortTypeName("EditStatusTreeRole")]
    public sealed class EditStatusTreeRole : Role<EditStatusTreeRole> { }

    [Serializable, ShortTypeName("ViewStatusTreeRole")]
    public sealed class ViewStatusTreeRole : Role<ViewStatusTreeRole> { }

    [Serializable, ShortTypeName("EditBusinessViewsRole")]
    public sealed class EditBusinessViewsRole : Role<EditBusinessViewsRole> { }

    [Serializable, ShortTypeName("EditDisabledGroupsRole")]
    public sealed class EditDisabledGroupsRole : Role<EditDisabledGroupsRole> { }

    [Serializable, ShortTypeName("ViewDisabledGroupsRole")]
    public sealed class ViewDisabledGroupsRole : Role<ViewDisabledGroupsRole> { }

    [Serializable, ShortTypeName("EditServiceWindowsRole")]
    public sealed class EditServiceWindowsRole : Role<EditServiceWindowsRole> { }

    [Serializable, ShortTypeName("ViewServiceWindowsRole")]
    public sealed class ViewServiceWindowsRole : Role<ViewServiceWindowsRole> { }

    [Serializable, ShortTypeName("EditNotesRole")]
    public sealed class EditNotesRole : Role<EditNotesRole> { }

    [Serializable, ShortTypeName("ViewNotesRole")]
    public sealed class ViewNotesRole : Role<ViewNotesRole> { }

    [Serializable, ShortTypeName("SetNewStatusRole")]
    public sealed class SetNewStatusRole : Role<SetNewStatusRole> { }
}

namespace EPO.Interfaces.Escalations
{
    /// <summary>
    /// The All and Own escalation roles are separate types as well; neither one implies the other
    /// in this code.
    /// </summary>
    [Serializable, ShortTypeName("EditAllEscalationsRole")]
    public sealed class EditAllEscalationsRole : Role<EditAllEscalationsRole> { }

    [Serializable, ShortTypeName("EditOwnEscalationsRole")]
    public sealed class EditOwnEscalationsRole : Role<EditOwnEscalationsRole> { }

    [Serializable, ShortTypeName("ViewAllEscalationsRole")]
    public sealed class ViewAllEscalationsRole : Role<ViewAllEscalationsRole> { }

    [Serializable, ShortTypeName("ViewOwnEscalationsRole")]
    public sealed class ViewOwnEscalationsRole : Role<ViewOwnEscalationsRole> { }
}

namespace EPO.Interfaces.Measurements
{
    [Serializable, ShortTypeName("MeasurementDatabaseManagerRole")]
    public sealed class MeasurementDatabaseManagerRole : Role<MeasurementDatabaseManagerRole> { }

    [Serializable, ShortTypeName("MeasurementViewerRole")]
    public sealed class MeasurementViewerRole : Role<MeasurementViewerRole> { }
}

namespace EPO.Interfaces.Notifications
{
    [Serializable, ShortTypeName("ViewNotificationsRole")]
    public sealed class ViewNotificationsRole : Role<ViewNotificationsRole> { }
}

namespace EPO.Interfaces.EPointManager
{
    [Serializable, ShortTypeName("ManageLicensesRole")]
    public sealed class ManageLicensesRole : Role<ManageLicensesRole> { }

    [Serializable, ShortTypeName("ViewLicensesRole")]
    public sealed class ViewLicensesRole : Role<ViewLicensesRole> { }
}
