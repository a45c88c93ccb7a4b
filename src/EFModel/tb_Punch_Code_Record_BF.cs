/*
 * Partial class with the first eight properties of tb_Punch_Code_Record: ID, barcode, BcpID, ZcID,
 * order number, WorkClass, Nullable creation time and plan ID.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Punch_Code_Record_BF
    {
        public string ID { get; set; }
        public string barcode { get; set; }
        public string BcpID { get; set; }
        public string ZcID { get; set; }
        public string OrderNo { get; set; }
        public string WorkClass { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
        public string PlanID { get; set; }
    }
}
