/*
 * Partial class like tb_ReportF1, but with an int ID instead of a long and with remark2 placed
 * right after remark1: Location, Project, barcode, side, inspectResult, reason, creation time,
 * inspectTimes, weizhi, station and damnPosition.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_ReportG1
    {
        public int ID { get; set; }
        public string Location { get; set; }
        public string Project { get; set; }
        public string barCode { get; set; }
        public string side { get; set; }
        public string inspectResult { get; set; }
        public string reason { get; set; }
        public Nullable<System.DateTime> createTime { get; set; }
        public string inspectTimes { get; set; }
        public string remark1 { get; set; }
        public string remark2 { get; set; }
        public string weizhi { get; set; }
        public string station { get; set; }
        public string damnPosition { get; set; }
    }
}
