/*
 * Partial class holding a place's ID, factory ID, name and Des, all as strings.
 */
namespace MESClassLibrary.EFModel
{
    public partial class tb_Place
    {
        public string PlaceID { get; set; }
        public string FactoryID { get; set; }
        public string PlaceName { get; set; }
        public string Des { get; set; }
    }
}
