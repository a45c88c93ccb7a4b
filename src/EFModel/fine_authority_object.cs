/*
 * Carries one fine_authority_object row as scalar values with no navigation properties, so related
 * data takes separate queries. expandType, deviceType and sortIndex are nullable and save as null
 * when unset, as do the strings.
 */
using System;

namespace MESClassLibrary.EFModel {
    
    public partial class fine_authority_object
    {
        public string id { get; set; }
        public string expandId { get; set; }
        public Nullable<int> expandType { get; set; }
        public string fullPath { get; set; }
        public string parentId { get; set; }
        public string coverId { get; set; }
        public string description { get; set; }
        public Nullable<int> deviceType { get; set; }
        public string displayName { get; set; }
        public string icon { get; set; }
        public string mobileIcon { get; set; }
        public string path { get; set; }
        public Nullable<long> sortIndex { get; set; }
    }
}
