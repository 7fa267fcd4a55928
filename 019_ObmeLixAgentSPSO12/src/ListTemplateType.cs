namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// the type of list template
    /// </summary>
    public enum ListTemplateType : int
    {
        /// <summary>
        /// Negative marker for an unknown template, below every real template id.
        /// </summary>
        InvalidType = -1,
        // Default list templates
        GenericList = 100, // Custom list
        DocumentLibrary = 101, // Document library
        Survey = 102, // Survey
        Links = 103, // Links list
        Announcements = 104, // Announcements list
        Contacts = 105, // Contacts list
        Events = 106, // Calendar
        Tasks = 107, // Tasks list
        DiscussionBoard = 108, // Discussion board
        PictureLibrary = 109, // Picture library
        DataSources = 110, // Data sources
        WebTemplateCatalog = 111, // Site template gallery
        UserInformation = 112, // User Information list
        WebPartCatalog = 113, // Web Part gallery
        ListTemplateCatalog = 114, // List Template Gallery
        XMLForm = 115, // XML Form library
        MasterPageCatalog = 116, // Master Page Gallery
        NoCodeWorkflows = 117, // No-Code Workflows
        WorkflowProcess = 118, // Custom Workflow Process
        WebPageLibrary = 119, // Wiki Page library
        CustomGrid = 120, // Custom list in datasheet view
        // Collaboration tools
        DataConnectionLibrary = 130, // Data Connection library
        WorkflowHistory = 140, // Workflow History list
        GanttTasks = 150, // Gantt Tasks list
        // Meetings
        Meetings = 200, // Meeting Series list
        Agenda = 201, // Meeting Agenda list
        MeetingUser = 202, // Meeting Attendees list
        /// <summary>
        /// 203, 205, 206, 208 and 209 are not listed, so a list with those template ids has no
        /// named value here.
        /// </summary>
        Decision = 204, // Meeting Decisions list
        MeetingObjective = 207, // Meeting Objectives list
        TextBox = 210, // Meeting text box
        ThingsToBring = 211, // Meeting things to bring list
        HomePageLibrary = 212, // Meeting Workspace Pages list
        // Posts
        Posts = 301, // Blog Posts list
        Comments = 302, // Blog Comments list
        Categories = 303, // Blog Categories list
        // Administrative tools
        AdminTasks = 1200, // Administrator Tasks list
        IssueTracking = 1100, // Issue Tracking list
    }
}
