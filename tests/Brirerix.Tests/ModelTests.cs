using System.Collections.Generic;
using System.Xml;
using Brirerix.conditions;
using Brirerix.confs.parsers;
using Brirerix.modules.clan.emblems;
using Brirerix.net;
using Brirerix.userData;
using Glib.xml;
using Xunit;

namespace Brirerix.Tests
{
	// Requirement strings become trees of conditions that decide from the player's state; configs
	// fill the model from XML.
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
		public void EmblemsConfigListsPartsByTypeWithTheFirstAsDefault()
		{
			var doc = new XmlDocument();
			doc.LoadXml("<emblems><arms><item id='3'/><item id='5'/></arms><textures><item id='7'/></textures></emblems>");
			var info = new EmblemsInfo();

			new EmblemsParser { info = info }.parse(new XML(doc.DocumentElement), "emblems");

			Assert.Equal(new List<int> { 3, 5 }, info.items[EmblemsInfo.ARMS]);
			EmblemItem item = info.getDefault();
			Assert.Equal(3, item.arms);
			Assert.Equal(7, item.textures);
		}
	}
}
