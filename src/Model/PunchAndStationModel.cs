/*
 * Groups a station, by ID and number, with two part number and product name pairs and five product
 * ID slots in one flat record. Each slot is its own string property rather than a collection, so
 * an unused slot is simply null.
 */
using System.Web;

namespace MESClassLibrary.Model
{
    /// <summary>
    /// 冲压机 + 加工工站 + 成品编号
    /// </summary>
    public class PunchAndStationModel
    {
        /// <summary>
        /// id
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 工站编号
        /// </summary>
        public string StationNo { get; set; }

        public string PartNo1 { get; set; }

        public string ProductName1 { get; set; }

        public string PartNo2 { get; set; }

        public string ProductName2 { get; set; }

        public string ProductID1 { get; set; }

        public string ProductID2 { get; set; }

        public string ProductID3 { get; set; }

        public string ProductID4 { get; set; }

        public string ProductID5 { get; set; }

        public string StationID { get; set; }
    }
}
