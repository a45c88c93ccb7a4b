/*
 * Describes one navigation menu entry with its URL, picture and linked power; ParentMenuID points
 * to another entry and stays null when no parent is set.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class T_Sys_NavMenu
    {
        public System.Guid MenuID { get; set; }
        public string MenuName { get; set; }
        public string URLStr { get; set; }
        public string ItemPic { get; set; }
        public Nullable<System.Guid> PowerID { get; set; }
        public Nullable<System.Guid> ParentMenuID { get; set; }
        public string IsEnabled { get; set; }
        /// <summary>
        /// OrderNum is text, so ordering by it compares text: "10" sorts before "2" unless the
        /// values are padded.
        /// </summary>
        public string OrderNum { get; set; }
    }
}
