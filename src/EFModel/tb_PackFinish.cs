/*
 * Records one finished pack: box number, barcode and ShowBarCode, part type, work class,
 * production date, IsLast, quantity, finish time and stock-in code.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_PackFinish
    {
        public int ID { get; set; }
        /// <summary>
        /// BoxNo is an int here but a string on tb_PackFinishDetail, so matching the two needs a
        /// conversion, for example 7 to "7".
        /// </summary>
        public Nullable<int> BoxNo { get; set; }
        public string BarCode { get; set; }
        public string ShowBarCode { get; set; }
        public Nullable<int> PartType { get; set; }
        public Nullable<int> WorkClass { get; set; }
        public Nullable<System.DateTime> ProductDate { get; set; }
        public Nullable<int> IsLast { get; set; }
        public Nullable<int> Qty { get; set; }
        public Nullable<System.DateTime> FinishTime { get; set; }
        public string StockInCode { get; set; }
    }
}
