/*
 * Receives each row returned by MESEntities.user_menu_sel; MenuID is not nullable, so a null in
 * that column makes the row fail to load.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class user_menu_sel_Result
    {
        public System.Guid MenuID { get; set; }
        public string MenuName { get; set; }
    }
}
