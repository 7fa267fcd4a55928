using System;

namespace BRARENEX.Workflow.Apis.Models
{
    public static partial class Category
    {
        public static object General { get; set; }
        public static object Exception { get; set; }
    }
}
