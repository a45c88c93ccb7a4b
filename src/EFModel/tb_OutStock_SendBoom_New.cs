/*
 * Records one send event for a line, work class, production date, station, route and out-stock
 * type. The box barcodes and their send flags are each packed into a single string, in a format
 * set by the writer.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_OutStock_SendBoom_New
    {
        public string ID { get; set; }
        public string LineCode { get; set; }
        public string WorkClass { get; set; }
        public Nullable<System.DateTime> ProductDate { get; set; }
        public string StationNo { get; set; }
        public string RouteNo { get; set; }
        public string BoxBarCodeList { get; set; }
        public string SendBoomFlagList { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
        public string OutStockType { get; set; }
    }
}
