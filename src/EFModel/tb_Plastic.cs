/*
 * Partial class holding a stock number with a station ID and with Nullable integer values for
 * cycle time, IsBackup, weight and OpenDebugTime.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_Plastic
    {
        public string StockNo { get; set; }
        public Nullable<int> CycleTime { get; set; }
        public string StationID { get; set; }
        public Nullable<int> IsBackup { get; set; }
        public Nullable<int> Weight { get; set; }
        public Nullable<int> OpenDebugTime { get; set; }
    }
}
