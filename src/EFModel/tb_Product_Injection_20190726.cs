/*
 * Partial class like tb_Product_Injection without PlanID: station, string product date, ClassName,
 * stock and part numbers, and Nullable product and bad counts.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Product_Injection_20190726
    {
        public string ID { get; set; }
        public string StationID { get; set; }
        public string ProductDate { get; set; }
        public string ClassName { get; set; }
        public string StockNo { get; set; }
        public string PartNo { get; set; }
        public Nullable<int> ProductCount { get; set; }
        public Nullable<int> BadCount { get; set; }
    }
}
