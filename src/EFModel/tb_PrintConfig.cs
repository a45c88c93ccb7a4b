/*
 * Partial class pairing a stock number with a print code under an int ID.
 */
namespace MESClassLibrary.EFModel
{
    public partial class tb_PrintConfig
    {
        public int ID { get; set; }
        public string StockNo { get; set; }
        public string PrintCode { get; set; }
    }
}
