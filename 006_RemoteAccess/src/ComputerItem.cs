/*
 * Plain data holder with settable name, id and permFlags properties.
 */
namespace RemoteAccess
{
   public class ComputerItem
    {
        public string name { get; set; }
        public int id { get; set; }
        public int permFlags { get; set; }

    }
}
