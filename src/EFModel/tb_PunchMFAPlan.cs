/*
 * Partial class holding one planned part under an int ID: car model code, production and item
 * numbers, description, assembly date, bill number, part type, color name and code, barcode, Sort,
 * check time, IsFinish, device number and IsHigh.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_PunchMFAPlan
    {
        public int ID { get; set; }
        public string CarModelCode { get; set; }
        public string productionNumber { get; set; }
        public string itemNumber { get; set; }
        public string description { get; set; }
        public Nullable<System.DateTime> assemblyDate { get; set; }
        public string BillNo { get; set; }
        public string partType { get; set; }
        public string ColorName { get; set; }
        public string BarCode { get; set; }
        public Nullable<int> Sort { get; set; }
        public string ColorCode { get; set; }
        public Nullable<System.DateTime> CheckTime { get; set; }
        public Nullable<int> IsFinish { get; set; }
        public string DeviceNo { get; set; }
        public Nullable<int> IsHigh { get; set; }
    }
}
