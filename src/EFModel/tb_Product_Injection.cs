/*
 * Partial class holding output for a plan, station, product date and ClassName, with stock and
 * part numbers and Nullable product and bad counts. ProductDate is a string, not a DateTime.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Product_Injection
    {
        public string ID { get; set; }
        public string PlanID { get; set; }
        public string StationID { get; set; }
        public string ProductDate { get; set; }
        public string ClassName { get; set; }
        public string StockNo { get; set; }
        public string PartNo { get; set; }
        public Nullable<int> ProductCount { get; set; }
        public Nullable<int> BadCount { get; set; }
    }
}
