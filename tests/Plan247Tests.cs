/*
 * Plans are stored straight into tb_Plan_247 and part pairings into tb_Mistake_247, with fresh
 * order and part codes. The tests then check the lists, counts and lookups of Plan247BLL and
 * Plan247DAL. A plan picks up PartName2 from the pairing whose PartNo2 is its part. The parent
 * part, PartNo1, ties a pairing to IsHavePlan and SearchOrderNoByPart1.
 */
using System;
using System.Data;
using System.Linq;
using MESClassLibrary.BLL.Mistake247;
using MESClassLibrary.DAL.Mistake247;
using Xunit;

namespace MESClassLibrary.Tests
{
    [Collection("Database")]
    public class Plan247Tests
    {
        private readonly Plan247BLL bll = new Plan247BLL();

        private static string Plan(string orderNo, int item, string partNo, DateTime created, int isFinish = 0)
        {
            string id = Db.Id();
            // Every plan starts with OrderCount 10 and CompleteCount 0, so the tests can look for
            // 10 and for a step to 1.
            Db.Execute("insert into tb_Plan_247(ID,OrderNo,Item,PartNo,OrderCount,CompleteCount,CreateTime,IsFinish) values(@id,@o,@i,@p,10,0,@t,@f)",
                "@id", id, "@o", orderNo, "@i", item, "@p", partNo, "@t", created, "@f", isFinish);
            return id;
        }

        private static void Pair(string partNo1, string partNo2, string partName2)
        {
            Db.Execute("insert into tb_Mistake_247(ID,PartNo1,PartNo2,PartName2) values(@id,@p1,@p2,@n2)", "@id", Db.Id(), "@p1", partNo1, "@p2", partNo2, "@n2", partName2);
        }

        [Fact]
        public void J11_an_orders_plans_are_listed_counted_and_found()
        {
            string order = Db.Code("O"), parent = Db.Code("M"), part1 = Db.Code("P"), part2 = Db.Code("P");
            DateTime t = DateTime.Now.AddHours(-1);
            Pair(parent, part1, "左轮眉");
            Pair(parent, part2, "右轮眉");
            // Item 2 goes in first but at the later time, so the expected part1-then-part2 order
            // comes from the query's sort, not from insertion.
            Plan(order, 2, part2, t.AddMinutes(5));
            string id1 = Plan(order, 1, part1, t);

            DataTable plans = bll.SearhByOrderNo(order);
            Assert.Equal(new[] { part1, part2 }, plans.Rows.Cast<DataRow>().Select(r => (string)r["PartNo"]));
            Assert.Equal(new[] { "左轮眉", "右轮眉" }, plans.Rows.Cast<DataRow>().Select(r => (string)r["PartName2"]));
            Assert.Equal(new[] { 1, 2 }, bll.DetailOrderNo(order).Rows.Cast<DataRow>().Select(r => (int)r["Item"]));
            Assert.Equal(10, bll.SearhCountByOrderNo(order, part2).Rows.Cast<DataRow>().Single()["OrderCount"]);
            Assert.Equal(id1, bll.SearchPlanIDByOrderNo(part1, order).Rows.Cast<DataRow>().Single()["ID"]);

            // UpdateCount raises part1's CompleteCount from 0 to 1. Rows[0] is that plan, by the
            // order checked above.
            Assert.True(bll.UpdateCount(part1, order));
            Assert.Equal(1, bll.SearhByOrderNo(order).Rows[0]["CompleteCount"]);
        }

        [Fact]
        public void J11_IsHavePlan_and_SearchOrderNoByPart1_take_the_oldest_unfinished_plan()
        {
            string parent = Db.Code("M"), part1 = Db.Code("P"), part2 = Db.Code("P"), older = Db.Code("O"), newer = Db.Code("O");
            DateTime t = DateTime.Now.AddHours(-2);
            Pair(parent, part1, "a");
            Pair(parent, part2, "b");
            // The older order has a finished plan for part1 and an unfinished one for part2. The
            // newer order has an unfinished plan for part1.
            Plan(older, 1, part1, t, 1);
            Plan(older, 2, part2, t.AddMinutes(1));
            Plan(newer, 1, part1, t.AddMinutes(2));

            // Only the unfinished part2 plan of the older order is returned for the parent.
            Assert.Equal(part2, bll.IsHavePlan(parent, older).Rows.Cast<DataRow>().Single()["PartNo"]);
            // Both orders have unfinished plans under the parent, yet one row is expected: the
            // older order's.
            Assert.Equal(older, new Plan247DAL().SearchOrderNoByPart1(parent).Rows.Cast<DataRow>().Single()["OrderNo"]);

            string finished = Db.Code("O");
            Plan(finished, 1, part1, t, 1);
            // An order whose only plan is finished gives no rows.
            Assert.Equal(0, bll.IsHavePlan(parent, finished).Rows.Count);
        }
    }
}
