/*
 * Records one send event for a station and a plan. The box identifiers and their flags are each
 * packed into a single string, in a format left to the code that writes them.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_BoxsSendBoom
    {
        public string ID { get; set; }
        public string StationID { get; set; }
        public string StationNo { get; set; }
        public string PlanID { get; set; }
        public string PlanNo { get; set; }
        public string BoxIDList { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
        public string FlagList { get; set; }
        public Nullable<System.DateTime> FlagTime { get; set; }
    }
}
