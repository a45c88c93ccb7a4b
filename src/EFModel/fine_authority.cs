/*
 * Holds one fine_authority row as plain values; the ints save as 0 and the strings as null when
 * left unset.
 */
namespace MESClassLibrary.EFModel {
    
    public partial class fine_authority
    {
        public string id { get; set; }
        public int authority { get; set; }
        public string authorityEntityId { get; set; }
        public int authorityEntityType { get; set; }
        public int authorityType { get; set; }
        public string roleId { get; set; }
        public int roleType { get; set; }
    }
}
