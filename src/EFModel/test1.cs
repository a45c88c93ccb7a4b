/*
 * Holds one print-type record: station, stock number, PrintType, barcode, plan, product name and
 * part number. ProductDate and ClassName are kept as strings, and CreateTime is the only member
 * typed as a date.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class test1
    {
        public string ID { get; set; }
        public string StationID { get; set; }
        public string StockNo { get; set; }
        public Nullable<int> PrintType { get; set; }
        public string OneBarCode { get; set; }
        public string PlanID { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
        public string ProductName { get; set; }
        public string PartNo { get; set; }
        public string ProductDate { get; set; }
        public string ClassName { get; set; }
    }
}
