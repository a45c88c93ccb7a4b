/*
 * Relates a part at a station to two box part numbers, with an optional ZBoxSafePoint and
 * XBoxShowQty.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_MiddlePartRelevance
    {
        public string ID { get; set; }
        public string StationID { get; set; }
        public string PartNo { get; set; }
        public string ZBoxPartNo { get; set; }
        public string XBoxPartNo { get; set; }
        public Nullable<int> ZBoxSafePoint { get; set; }
        public Nullable<int> XBoxShowQty { get; set; }
    }
}
