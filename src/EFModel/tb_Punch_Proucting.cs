/*
 * Partial class pairing a station number with a plan ID under an int ID.
 */
namespace MESClassLibrary.EFModel
{
    public partial class tb_Punch_Proucting
    {
        public int ID { get; set; }
        public string StationNo { get; set; }
        public string PlanID { get; set; }
    }
}
