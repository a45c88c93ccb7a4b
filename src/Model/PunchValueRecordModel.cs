/*
 * Holds one channel reading per instance, the device number, address and value; the value is kept
 * as a string whatever its type.
 */
using System.Web;

namespace MESClassLibrary.Model
{
    /// <summary>
    /// 读取离体实时状态表 model
    /// </summary>
    public class PunchValueRecordModel
    {
        public string ID { get; set; }
        //设备编号
        public string DeviceNo { get; set; }

        //por通道
        public string Address { get; set; }

        //通道值
        public string ItemValue { get; set; }

    }
}
