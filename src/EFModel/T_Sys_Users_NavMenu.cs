/*
 * Assigns one menu to one user through nullable Guids, with an int ID.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class T_Sys_Users_NavMenu
    {
        public int ID { get; set; }
        public Nullable<System.Guid> UserID { get; set; }
        public Nullable<System.Guid> MenuID { get; set; }
    }
}
