/*
 * Records a part number with an optional ToVisual value and creation and finish times, under a
 * long ID.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_ToVisual_WheelBrow_243
    {
        public long ID { get; set; }
        public string PartNo { get; set; }
        public Nullable<int> ToVisual { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
        public Nullable<System.DateTime> FinishTime { get; set; }
    }
}
