/*
 * Category reference on an asset, holding its id and name.
 */
namespace SnipeitAPI.SIObjects
{
    public class Category
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
