/*
 * Partial class linking a station ID to up to five product IDs, ProductID1 through ProductID5,
 * each a string that may be null, with a Nullable CreateTine.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_PunchAndStation
    {
        public string ID { get; set; }
        public string StationID { get; set; }
        public string ProductID1 { get; set; }
        public string ProductID2 { get; set; }
        public string ProductID3 { get; set; }
        public string ProductID4 { get; set; }
        public string ProductID5 { get; set; }
        public Nullable<System.DateTime> CreateTine { get; set; }
    }
}
