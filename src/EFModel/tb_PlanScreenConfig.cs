/*
 * Partial class pairing an IP string with a station number, plus its own ID and Des.
 */
namespace MESClassLibrary.EFModel
{
    public partial class tb_PlanScreenConfig
    {
        public string ID { get; set; }
        public string IP { get; set; }
        public string StationNo { get; set; }
        public string Des { get; set; }
    }
}
