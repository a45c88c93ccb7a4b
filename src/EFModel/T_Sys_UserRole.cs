/*
 * Links one user to one role through their Guids, with OpTime and OpName audit columns; it
 * declares no navigation properties.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class T_Sys_UserRole
    {
        public System.Guid UserID { get; set; }
        public System.Guid RoleID { get; set; }
        public Nullable<System.DateTime> OpTime { get; set; }
        public string OpName { get; set; }
    }
}
