/*
 * Has the same members and types as tb_ToVisual_WheelBrow_243; the two differ only in the set each
 * one maps to.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_ToVisual_WheelBrow_247
    {
        public long ID { get; set; }
        public string PartNo { get; set; }
        public Nullable<int> ToVisual { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
        public Nullable<System.DateTime> FinishTime { get; set; }
    }
}
