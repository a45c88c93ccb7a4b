/*
 * Partial class with the first eight properties of tb_Punch_Code_Record, ending at PlanID, without
 * serial number, ToVisual, finish and print times or IsCheck.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Punch_Code_Record_20200907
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
