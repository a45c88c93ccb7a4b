/*
 * Records a work class on a production date, with optional start and end times, under a long ID.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Log
    {
        public long ID { get; set; }
        public Nullable<System.DateTime> ProductDate { get; set; }
        public string WorkClass { get; set; }
        public Nullable<System.DateTime> StartTime { get; set; }
        public Nullable<System.DateTime> EndTime { get; set; }
    }
}
