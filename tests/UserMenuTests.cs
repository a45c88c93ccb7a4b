/*
 * Checks two stored queries through the Entity Framework context: user_menu_sel for the menus a
 * user sees under one parent, and user_department_sel for the user's department. Menu inserts a
 * menu row and links it to each given user before the test runs its queries.
 */
using System;
using System.Linq;
using MESClassLibrary.EFModel;
using Xunit;

namespace MESClassLibrary.Tests
{
    [Collection("Database")]
    public class UserMenuTests
    {
        private static Guid Menu(Guid parent, string name, string enabled, string order, params Guid[] users)
        {
            Guid id = Guid.NewGuid();
            Db.Execute("insert into T_Sys_NavMenu(MenuID,MenuName,ParentMenuID,IsEnabled,OrderNum) values(@id,@n,@p,@e,@o)",
                "@id", id, "@n", name, "@p", parent, "@e", enabled, "@o", order);
            foreach (Guid user in users)
            {
                Db.Execute("insert into T_Sys_Users_NavMenu(UserID,MenuID) values(@u,@m)", "@u", user, "@m", id);
            }
            return id;
        }

        [Fact]
        public void J20_a_users_enabled_menus_in_order_and_department()
        {
            Guid user = Guid.NewGuid(), other = Guid.NewGuid(), parent = Guid.NewGuid();
            Db.Execute("insert into T_Sys_Users(UserID,UserName,Department) values(@u,'zhang',N'涂装车间')", "@u", user);
            // Menus are seeded out of order, with one disabled, one linked only to other, and one
            // under another parent. The expected lists therefore show filtering by enabled flag,
            // user link and parent, and sorting by OrderNum.
            Guid second = Menu(parent, "计划", "1", "2", user, other);
            Guid first = Menu(parent, "产品", "1", "1", user);
            Menu(parent, "停用", "0", "3", user);
            Menu(parent, "别人的", "1", "4", other);
            Menu(Guid.NewGuid(), "别的父级", "1", "1", user);

            using (MESEntities db = new MESEntities())
            {
                Assert.Equal(new[] { first, second }, db.user_menu_sel(user, parent).Select(m => m.MenuID));
                // Other sees 计划 through its shared link and 别人的, ordered 2 then 4.
                Assert.Equal(new[] { "计划", "别人的" }, db.user_menu_sel(other, parent).Select(m => m.MenuName));
                user_department_sel_Result department = db.user_department_sel(user).Single();
                Assert.Equal("涂装车间", department.Text);
                Assert.Equal(1L, department.ID);
            }
        }
    }
}
