using System.Web.Script.Serialization;

namespace MESClassLibrary.BLL
{
    public static class JSONTools
    {
        /// <summary>
        /// JSON text of obj from the framework's JavaScriptSerializer.
        /// </summary>
        public static string ScriptSerialize<T>(T obj)
        {
            return new JavaScriptSerializer().Serialize(obj);
        }
    }
}
