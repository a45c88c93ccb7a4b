/*
 * Pairs a record ID with one barcode string and has no other members.
 */
using System.Web;

namespace MESClassLibrary.Model
{
    /// <summary>
    /// 冲压记录实体
    /// </summary>
    public class PunchRecordModel
    {
        public string ID { get; set; }

        public string BarCode { get; set; }
    }
}
