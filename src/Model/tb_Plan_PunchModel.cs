/*
 * Adds a PartName string to the tb_Plan_Punch entity, so that a plan row can carry the name of its
 * part.
 */
using System.Web;
using MESClassLibrary.EFModel;

namespace MESClassLibrary.Model
{
    public class tb_Plan_PunchModel : EFModel.tb_Plan_Punch
    {
        //部件名
        public string PartName { get; set; }
    }
}
