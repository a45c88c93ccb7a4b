/*
 * Partial class tying a barcode to BcpID, ZcID, order number, WorkClass, plan ID and serial
 * number, with creation, finish and print times. ToVisual and IsCheck are Nullable ints, so null
 * stays distinct from zero.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Punch_Code_Record
    {
        public string ID { get; set; }
        public string barcode { get; set; }
        public string BcpID { get; set; }
        public string ZcID { get; set; }
        public string OrderNo { get; set; }
        public string WorkClass { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
        public string PlanID { get; set; }
        public string SerialNo { get; set; }
        public Nullable<int> ToVisual { get; set; }
        public Nullable<System.DateTime> FinishTime { get; set; }
        public Nullable<System.DateTime> PrintTime { get; set; }
        public Nullable<int> IsCheck { get; set; }
    }
}
