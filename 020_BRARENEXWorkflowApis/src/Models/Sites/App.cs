namespace BRARENEX.Workflow.Apis.Models.Sites
{
    /// <summary>
    /// Names of the applications that log through the APIs.
    /// </summary>
    public static class App
    {
        public static class Enums
        {
            public enum Applications
            {
                Dashboard,
                Apis
            }
        }
    }
}
