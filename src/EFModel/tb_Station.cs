/*
 * Describes a station by StationID, its line, number and description, all as strings.
 */
namespace MESClassLibrary.EFModel
{
    public partial class tb_Station
    {
        public string StationID { get; set; }
        public string LineID { get; set; }
        public string StationNo { get; set; }
        public string Des { get; set; }
    }
}
