/*
 * Mirrors tb_PackFinishDetail with the same names and types, plus DelTime, so a detail row can be
 * copied across by property name.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_PackFinishDetailLog
    {
        public int ID { get; set; }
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
        /// <summary>
        /// This is the only column with no counterpart in tb_PackFinishDetail; a copy leaves it
        /// null unless it is set.
        /// </summary>
        public Nullable<System.DateTime> DelTime { get; set; }
    }
}
