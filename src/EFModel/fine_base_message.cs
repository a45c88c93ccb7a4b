/*
 * Holds one fine_base_message row. readed, toasted, type, urlType and both DateTime fields are
 * nullable, so an instance saved without setting them writes nulls, and reads must test HasValue
 * first.
 */
using System;

namespace MESClassLibrary.EFModel {
    
    public partial class fine_base_message
    {
        public string id { get; set; }
        public Nullable<System.DateTime> createTime { get; set; }
        public Nullable<System.DateTime> datetime { get; set; }
        public string message { get; set; }
        public Nullable<bool> readed { get; set; }
        public Nullable<bool> toasted { get; set; }
        public Nullable<int> type { get; set; }
        public string url { get; set; }
        public Nullable<int> urlType { get; set; }
        public string userId { get; set; }
        public string username { get; set; }
    }
}
