/*
 * Mirrors tb_PackFinish with the same names and types, plus DeleteReason and DelTime, so a pack
 * row can be copied across by property name.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_PackFinishLog
    {
        public int ID { get; set; }
        public Nullable<int> BoxNo { get; set; }
        public string BarCode { get; set; }
        public string ShowBarCode { get; set; }
        public Nullable<int> PartType { get; set; }
        public Nullable<int> WorkClass { get; set; }
        public Nullable<System.DateTime> ProductDate { get; set; }
        public Nullable<int> IsLast { get; set; }
        public Nullable<int> Qty { get; set; }
        /// <summary>
        /// DeleteReason and DelTime further down have no tb_PackFinish counterpart; a copy leaves
        /// both null unless they are set.
        /// </summary>
        public string DeleteReason { get; set; }
        public Nullable<System.DateTime> FinishTime { get; set; }
        public Nullable<System.DateTime> DelTime { get; set; }
        public string StockInCode { get; set; }
    }
}
