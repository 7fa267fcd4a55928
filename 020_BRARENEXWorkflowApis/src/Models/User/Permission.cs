namespace BRARENEX.Workflow.Apis.Models.User
{
    public static partial class Permission
    {
        public static object EscalationMatrix { get; set; }
        public static object NotesModule { get; set; }
    }
}
