using System.Web;

namespace MESClassLibrary.Model
{
    /// <summary>
    /// 用于select控件的model
    /// </summary>
    public class SelectModel
    {
        //value值
        public string valueField { get; set; }

        //显示的值
        public string textField { get; set; }
    }
}
