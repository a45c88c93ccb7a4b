/*
 * Mirrors tb_Boxs: every tb_Boxs property appears here with the same name and type, plus DelTime,
 * so a box row can be copied member by member and then stamped with a time. The member order
 * differs, with FaliaoSendFlag moved up next to WGKSendFlag. That matters only to code that copies
 * by position instead of by name.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_BoxsLog
    {
        public string ID { get; set; }
        public string BarCode { get; set; }
        public string OneBarCode { get; set; }
        public Nullable<System.DateTime> ProductDate { get; set; }
        public string ClassName { get; set; }
        public string ProductSeriesCode { get; set; }
        public string ProductSeriesName { get; set; }
        public Nullable<int> Qty { get; set; }
        public string StockNo { get; set; }
        public string ProductName { get; set; }
        public string BigStockNo { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
        public string BatchNo { get; set; }
        public Nullable<System.DateTime> StopTime { get; set; }
        public string IsFinish { get; set; }
        public Nullable<System.DateTime> FinishTime { get; set; }
        public string WGKCode { get; set; }
        public string PackageNo { get; set; }
        public string WGKNo { get; set; }
        public string WGKSendFlag { get; set; }
        public string FaliaoSendFlag { get; set; }
        public Nullable<int> BZNum { get; set; }
        public Nullable<int> XNum { get; set; }
        public string IP { get; set; }
        public string PlanID { get; set; }
        public string StationID { get; set; }
        public string StationNo { get; set; }
        public string StockNoReason { get; set; }
        public string StopQtyFlag { get; set; }
        public string LineCode { get; set; }
        public string StartNo { get; set; }
        public string EndNo { get; set; }
        public Nullable<int> BackQty { get; set; }
        public string FWDaV { get; set; }
        public Nullable<System.DateTime> FW6Time { get; set; }
        /// <summary>
        /// DelTime is the only column with no tb_Boxs counterpart; a copy leaves it null unless the
        /// caller sets it.
        /// </summary>
        public Nullable<System.DateTime> DelTime { get; set; }
        public string ProductType { get; set; }
    }
}
