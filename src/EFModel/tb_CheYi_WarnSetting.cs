/*
 * Holds stock thresholds for one part as nullable decimals. In C#, comparing a stock with a null
 * threshold gives false, so 5 < WarnStock is false when WarnStock is null.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_CheYi_WarnSetting
    {
        public string ID { get; set; }
        public string PartNo { get; set; }
        public Nullable<decimal> SafetyStock { get; set; }
        public Nullable<decimal> WarnStock { get; set; }
    }
}
