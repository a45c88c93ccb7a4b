/*
 * Records one item in a finished pack with its barcodes, production date, work class, line,
 * station, plan, product name, serial and finish time.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_PackFinishDetail
    {
        public int ID { get; set; }
        /// <summary>
        /// BoxNo is text, while the line, station, plan and serial below are nullable ints.
        /// </summary>
        public string BoxNo { get; set; }
        public string BarCode { get; set; }
        public string OneBarCode { get; set; }
        public Nullable<System.DateTime> ProductDate { get; set; }
        public Nullable<int> WorkClass { get; set; }
        public Nullable<int> LineCode { get; set; }
        public Nullable<int> StationNo { get; set; }
        public Nullable<int> PlanID { get; set; }
        public string ProductName { get; set; }
        public Nullable<int> Serial { get; set; }
        public Nullable<System.DateTime> FinishTime { get; set; }
    }
}
