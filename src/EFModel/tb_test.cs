/*
 * Holds a reason string with a string ID and an optional creation time.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_test
    {
        public string ID { get; set; }
        public string Reason { get; set; }
        public Nullable<System.DateTime> createTime { get; set; }
    }
}
