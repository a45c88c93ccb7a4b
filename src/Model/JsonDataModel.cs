/*
 * Holds one page of rows and a total kept as a string, both as public fields.
 */
using System.Collections.Generic;

namespace MESClassLibrary.Model
{
    public class JsonDataModel<T> where T : class, new()
    {
        public string total;
        public List<T> rows;
    }
}
