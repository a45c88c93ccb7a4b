/*
 * Holds one error-log entry, its text, source and time, with no behavior.
 */
using System;
using System.Web;

namespace MESClassLibrary.Model
{
    public class LogErrModel
    {
        public string ID { get; set; }
        public string ErrContent { get; set; }
        public DateTime ErrTime { get; set; }
        public string ErrSource { get; set; }
    }
}
