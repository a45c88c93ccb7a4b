/*
 * Describes one packed box: its barcodes, product and series data, quantities, batch, plan and
 * station references, line, start and end numbers, and several send flags and times. No property
 * has a non-null default, so any value a caller leaves unset stays null, and every count is a
 * nullable int.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Boxs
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
        /// <summary>
        /// BZNum and XNum are nullable ints here, but BZNum is a string on tb_BoxsDetail, so
        /// copying it between the two needs a conversion, for example 12 to "12".
        /// </summary>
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
        public string FaliaoSendFlag { get; set; }
        public string ProductType { get; set; }
    }
}
