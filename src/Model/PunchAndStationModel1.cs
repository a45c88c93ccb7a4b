/*
 * Has the same flat shape as PunchAndStationModel, but with five numbered part number and product
 * name pairs and no product ID or station ID properties.
 */
using System.Web;

namespace MESClassLibrary.Model
{
    public class PunchAndStationModel1
    {
        public string ID { get; set; }

        public string StationNo { get; set; }

        public string PartNo1 { get; set; }

        public string ProductName1 { get; set; }

        public string PartNo2 { get; set; }

        public string ProductName2 { get; set; }

        public string PartNo3 { get; set; }

        public string ProductName3 { get; set; }

        public string PartNo4 { get; set; }

        public string ProductName4 { get; set; }

        public string PartNo5 { get; set; }

        public string ProductName5 { get; set; }
    }
}
