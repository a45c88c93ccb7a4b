using MESClassLibrary.BLL;
using MESClassLibrary.EFModel;
using Xunit;

namespace MESClassLibrary.Tests
{
    public class BasicBLLTests
    {
        [Fact]
        public void SearchInfoByKey_on_a_property_the_entity_lacks_gives_an_empty_list()
        {
            Assert.Empty(new BasicBLL<tb_Product>().SearchInfoByKey("NoSuchProperty", "x"));
        }
    }
}
