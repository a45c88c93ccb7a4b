/*
 * Relates a plan and a station to three PLC stock names and three child stock names. The names
 * pair by their number, so the second PLC uses Plc2StockName together with Plc2ChildStockName.
 */
namespace MESClassLibrary.EFModel
{
    public partial class tb_PLC_ChildStockNo_Relevance
    {
        public string ID { get; set; }
        public string PlanID { get; set; }
        public string StationID { get; set; }
        public string Plc1StockName { get; set; }
        public string Plc2StockName { get; set; }
        public string Plc3StockName { get; set; }
        public string Plc1ChildStockName { get; set; }
        public string Plc2ChildStockName { get; set; }
        public string Plc3ChildStockName { get; set; }
    }
}
