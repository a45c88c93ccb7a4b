/*
 * Records one request row that ties a BodyNo to a request number, date and sequence, with area,
 * class, a status flag, and creation and finish times.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_BeiFang_BodyNoRelation
    {
        public string ID { get; set; }
        public string ReqNum { get; set; }
        public string ProductArea { get; set; }
        public string ProductClass { get; set; }
        public string BodyNo { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
        /// <summary>
        /// ReqDate is stored as text, unlike CreateTime and FinishTime, which are nullable DateTime
        /// values.
        /// </summary>
        public string ReqDate { get; set; }
        public string StatusFlag { get; set; }
        public Nullable<System.DateTime> FinishTime { get; set; }
        public string ReqSeq { get; set; }
    }
}
