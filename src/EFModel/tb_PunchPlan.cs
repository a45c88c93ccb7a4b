/*
 * Partial class holding a plan for one device number and product ID: Nullable plan, complete and
 * bad counts, a Nullable IsFinish value and a creation time.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_PunchPlan
    {
        public string ID { get; set; }
        public string DeviceNo { get; set; }
        public string ProductID { get; set; }
        public Nullable<int> PlanCount { get; set; }
        public Nullable<int> CompleteCount { get; set; }
        public Nullable<int> BadCount { get; set; }
        public Nullable<int> IsFinish { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
    }
}
