/*
 * Describes one outbound box: barcode, station, route and out-stock type, inbound and production
 * times, line, the product with its first, second and JIT parts and their names, three extra
 * second-part routes, and a packing quantity and sequence. InBoundTime, ProductDate, CreateTime,
 * BZQty and Sequence are the only typed members; the rest are strings.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_OutStock_New
    {
        public string ID { get; set; }
        public string BoxBarCode { get; set; }
        public string StationNo { get; set; }
        public string RouteNo { get; set; }
        public string OutStockType { get; set; }
        public Nullable<System.DateTime> InBoundTime { get; set; }
        public Nullable<System.DateTime> ProductDate { get; set; }
        public string ClassName { get; set; }
        public string LineCode { get; set; }
        public string LineName { get; set; }
        public string ProductPartNo { get; set; }
        public string ProductDesc { get; set; }
        public string FirstPartNo { get; set; }
        public string FirstPartName { get; set; }
        public string SecondPartNo { get; set; }
        public string SecondPartName { get; set; }
        public string JITPartNo { get; set; }
        public string JITPartName { get; set; }
        public string SecondPartRoute2 { get; set; }
        public string SecondPartRoute3 { get; set; }
        public string SecondPartRoute4 { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
        public string SJPartNo { get; set; }
        public string StockNo { get; set; }
        public Nullable<int> BZQty { get; set; }
        /// <summary>
        /// Sequence is a nullable int, so an ascending order by it puts the rows that have no value
        /// first.
        /// </summary>
        public Nullable<int> Sequence { get; set; }
    }
}
