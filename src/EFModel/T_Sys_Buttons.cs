/*
 * Describes one button record with its name, picture, code and enabled value, tied to a power and
 * a menu through nullable Guids.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class T_Sys_Buttons
    {
        public System.Guid BtnID { get; set; }
        public string BtnName { get; set; }
        public string ItemPic { get; set; }
        public Nullable<System.Guid> PowerID { get; set; }
        public Nullable<System.Guid> MenuID { get; set; }
        /// <summary>
        /// MenuName is stored next to MenuID; nothing here keeps it in step with the name on the
        /// menu itself.
        /// </summary>
        public string MenuName { get; set; }
        public string IsEnabled { get; set; }
        public string BtnCode { get; set; }
    }
}
