/*
 * Mirrors tb_BoxsDetail member for member, with the same names and types, so a detail row can be
 * copied into it property by property. Unlike tb_BoxsLog it adds no deletion time, so nothing in
 * this class records when a copy was made unless a copied value such as CreateTime is overwritten.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_BoxsDetailLog
    {
        public string ID { get; set; }
        public string BoxID { get; set; }
        public string BarCode { get; set; }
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
        public string UnPackType { get; set; }
        public Nullable<System.DateTime> UnPackDate { get; set; }
        public string LineCode { get; set; }
        public string LineName { get; set; }
        public string LeZaiKaNumber { get; set; }
        public string Remark { get; set; }
        public string Operator { get; set; }
        public string PlanID { get; set; }
        public string PlanNo { get; set; }
        public string StationID { get; set; }
        public string StationNo { get; set; }
        /// <summary>
        /// BZNum is a string here, matching tb_BoxsDetail but not the int BZNum on the box classes.
        /// </summary>
        public string BZNum { get; set; }
        public string Pass { get; set; }
    }
}
