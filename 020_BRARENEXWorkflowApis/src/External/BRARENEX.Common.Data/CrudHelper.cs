namespace BRARENEX.Common.Data
{
    /// <summary>
    /// A record checked before it is written: its id and name, and 1 in Duplicate when an equal
    /// one exists.
    /// </summary>
    public class CrudHelper
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int? Duplicate { get; set; }
    }
}
