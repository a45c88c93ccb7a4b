/*
 * Carries one barcode record as settable properties with no behavior; its DateTime properties are
 * value types, so an unset time reads as DateTime.MinValue rather than null.
 */
using System;
using System.Web;
using MESClassLibrary.BLL;
using MESClassLibrary.BLL.Log;

namespace MESClassLibrary.Model
{
    public class BarCodeModel
    {
        public string ID { get; set; }
        public string OneBarCode { get; set; }
        public string BarCode { get; set; }
        public string StockNo { get; set; }
        public int PrintType { get; set; }
        public string StationID { get; set; }
        public DateTime PrintTime { get; set; }
        public DateTime CreateTime { get; set; }
        public string Import { get; set; }

        public string StationID2 { get; set; }
        public string PlanID { get; set; }
    }
}
