/*
 * Holds one plan row: a device number, a product ID and an int PlanCount, which reads 0 when not
 * set.
 */
namespace MESClassLibrary.Model
{
    /// <summary>
    /// 冲压计划【P_】对应数据库【Plan_Punch】
    /// </summary>
    public class PunchPlanModel
    {
        public string ID { get; set; }
        public string DeviceNo { get; set; }
        public string ProductID { get; set; }
        public int PlanCount { get; set; }
    }
}
