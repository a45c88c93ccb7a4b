namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Report_FiveScreenLast
    {
        /// <summary>
        /// One row per station, keyed by StationID with its StationNo.
        /// </summary>
        public string ID { get; set; }
        public string StationID { get; set; }
        public string StationNo { get; set; }
        /// <summary>
        /// UseRate and PassRate are stored as strings, so any calculation must parse them first.
        /// </summary>
        public string UseRate { get; set; }
        public string PassRate { get; set; }
        public string Remark1 { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
    }
}
