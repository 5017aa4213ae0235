using System.Collections.Generic;
using Brirerix.conditions;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.shop;
using Brirerix.net;
using Brirerix.userData;
using Xunit;

namespace Brirerix.Tests
{
	// Requirement strings become trees of conditions that decide from the player's state; the shop
	// picks goods by their filters and targets.
	public class ModelTests
	{
		private static SimpleConditionStruct Leaf(string source, UserProxy user)
		{
			ConditionStruct info = ConditionStruct.fromString(source);
			var handler = new _Cond_GidGroup { UserProxy = user, key = info.key };
			handler.parse(info.Params);
			return new SimpleConditionStruct(info, handler);
		}

		[Fact]
		public void GidGroupDecidesByGidAndTheMinusMarkerInvertsIt()
		{
			var user = new UserProxy { Gid = 4 };
			SimpleConditionStruct even = Leaf("+/gidGroup/2/0", user);
			SimpleConditionStruct notEven = Leaf("-/gidGroup/2/0", user);

			Assert.True(even.isTrue);
			Assert.False(notEven.isTrue);
			user.Gid = 5;
			Assert.False(even.isTrue);
			Assert.True(notEven.isTrue);
		}

		[Fact]
		public void AndBindsTighterThanOrAndFailedLeavesAreDeclined()
		{
			var user = new UserProxy { Gid = 4 };
			SimpleConditionStruct pass = Leaf("+/gidGroup/2/0", user), fail = Leaf("+/gidGroup/2/1", user);
			// pass || pass && fail is pass || (pass && fail), which holds.
			var group = new ConditionsGroup(new GroupConditionStruct(
				new List<BaseConditionStruct> { pass, pass, fail }, new List<string> { OperatorKeys.OR, OperatorKeys.AND }));

			Assert.True(group.isTrue);
			List<BaseCondition> declined = group.declineConditions;
			Assert.Single(declined);
			Assert.Single(group.conditionsByType(declined, "gidGroup"));
			Assert.Null(group.conditionsByType(declined, "level"));
		}

		[Fact]
		public void BorderTimeHoldsOnlyInsideItsWindow()
		{
			var time = new ServerTime();
			time.Init(1000);
			var border = new _Cond_BorderTime { ServerTime = time };

			border.parse(new[] { "900", "2000" });
			Assert.True(border.isTrue);
			border.parse(new[] { "1500", "0" });
			Assert.False(border.isTrue);
		}

		[Fact]
		public void ShopFiltersGoodsAndFindsThemByTarget()
		{
			var shop = new ShopProxy();
			shop.goods[1] = new GoodInfo { id = 1, filters = new List<int> { 7 }, targets = { new ItemPoint(ItemTypes.STRUCT, 50, 1) } };
			shop.goods[2] = new GoodInfo { id = 2, targets = { new ItemPoint(ItemTypes.ELEMENTS, 50, 1) } };

			Assert.Equal(new List<int> { 1 }, shop.FilterGoods(new List<int> { 1, 2, 3 }, 7));
			Assert.Same(shop.goods[2], shop.GetGoodByTarget(new ItemPoint(ItemTypes.ELEMENTS, 50, 3)));
			Assert.True(shop.goods[1].IsStruct());
			Assert.False(shop.goods[2].IsStruct());
		}
	}
}
