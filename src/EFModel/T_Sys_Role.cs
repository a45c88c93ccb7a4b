/*
 * Holds a role with its name, description and OpName/OpTime audit columns; no navigation
 * properties are declared.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class T_Sys_Role
    {
        public System.Guid RoleID { get; set; }
        public string RoleName { get; set; }
        public string Description { get; set; }
        public string OpName { get; set; }
        public Nullable<System.DateTime> OpTime { get; set; }
    }
}
