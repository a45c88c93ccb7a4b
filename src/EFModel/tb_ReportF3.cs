/*
 * Partial class holding a Nullable count num for a reason within a Location and Project, under an
 * int ID.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_ReportF3
    {
        public int ID { get; set; }
        public string Location { get; set; }
        public string Project { get; set; }
        public string reason { get; set; }
        public Nullable<int> num { get; set; }
    }
}
