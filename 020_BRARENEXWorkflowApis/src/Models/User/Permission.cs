namespace BRARENEX.Workflow.Apis.Models.User
{
    /// <summary>
    /// User permissions by id.
    /// </summary>
    public enum Permission
    {
        EscalationMatrix = 1,
        NotesModule = 2
    }
}
