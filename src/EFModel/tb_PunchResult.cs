/*
 * Partial class holding one result under a long ID: barcode, station number, punchResult,
 * damnPosition, reason, productInfo and Responsibility as strings, plus a Nullable creation time.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_PunchResult
    {
        public long ID { get; set; }
        public string barcode { get; set; }
        public string stationNo { get; set; }
        public string punchResult { get; set; }
        public string damnPosition { get; set; }
        public string reason { get; set; }
        public string productInfo { get; set; }
        public Nullable<System.DateTime> createTime { get; set; }
        public string Responsibility { get; set; }
    }
}
