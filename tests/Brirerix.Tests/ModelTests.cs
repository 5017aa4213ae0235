/*
 * Builds condition objects from requirement strings and checks their verdicts against a UserProxy
 * or ServerTime, then fills config objects from XML through their parsers. Leaf wires a gidGroup
 * handler by hand, without the factory. The factory test gets its UserProxy from an injector as a
 * singleton, so the Gid set on that one instance is what its conditions read. The resource test
 * works on RealStore and reads ViewStore only to see that it stays empty.
 */
using System.Collections.Generic;
using System.Xml;
using Brirerix.conditions;
using Brirerix.confs.parsers;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.saleBeh;
using Brirerix.modules.clan.emblems;
using Brirerix.net;
using Brirerix.userData;
using Glib.xml;
using Mivotix.Di;
using Xunit;

namespace Brirerix.Tests
{
	// Requirement strings become trees of conditions that decide from the player's state; configs
	// fill the model from XML.
	public class ModelTests
	{
		/// <summary>
		/// Splits the string into sign, key and parameters, passes the parameters to a gidGroup
		/// handler bound to the given user, and pairs the two. The handler keeps the user
		/// reference, so a later change to user.Gid changes the leaf's verdict.
		/// </summary>
		private static SimpleConditionStruct Leaf(string source, UserProxy user)
		{
			ConditionStruct info = ConditionStruct.fromString(source);
			var handler = new _Cond_GidGroup { UserProxy = user, key = info.key };
			handler.parse(info.Params);
			return new SimpleConditionStruct(info, handler);
		}

		/// <summary>
		/// With parameters 2 and 0 the leaf holds for Gid 4 and fails for Gid 5, matching Gid mod 2
		/// against 0. The "-" sign gives the opposite verdict on the same user.
		/// </summary>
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

		/// <summary>
		/// Operators sit between neighbours, so three leaves need two. Applying AND first gives
		/// pass || (pass &amp;&amp; fail), which is true; left to right it would be (pass || pass)
		/// &amp;&amp; fail, which is false, so the true result shows the precedence. Only the
		/// failed leaf is declined, and conditionsByType returns null, not an empty list, when no
		/// declined condition has that key.
		/// </summary>
		[Fact]
		public void AndBindsTighterThanOrAndFailedLeavesAreDeclined()
		{
			var user = new UserProxy { Gid = 4 };
			// The same pass object fills two positions in the list.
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

		/// <summary>
		/// After Init(1000) the server time reads 1000. The window 900 to 2000 holds; a start of
		/// 1500 lies after 1000, so that window fails. Parsing again on the same handler replaces
		/// the earlier window.
		/// </summary>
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

		/// <summary>
		/// Each child element becomes a list of its item ids, in document order, under its type
		/// key. getDefault takes the first id of each list, giving arms 3 and textures 7.
		/// </summary>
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

		/// <summary>
		/// A key with no handler raises no error. The second string differs only in spaces and
		/// returns the same object, so results are cached by a form that ignores spaces.
		/// Parentheses group a sub-expression, and pass $$ (fail || noSuchKey) is false.
		/// </summary>
		[Fact]
		public void FactoryParsesNestedRequirementsCachesThemAndFailsUnknownKeys()
		{
			var injector = new Injector(false);
			injector.Map(typeof(UserProxy)).setSingleton();
			injector.GetInstance<UserProxy>().Gid = 4;
			var factory = new ConditionsFactory { injector = injector };

			ConditionsGroup passes = factory.fromString("+/gidGroup/2/0 || +/noSuchKey");
			Assert.True(passes.isTrue);
			Assert.Same(passes, factory.fromString("+/gidGroup/2/0||+/noSuchKey"));
			Assert.False(factory.fromString("+/gidGroup/2/0$$(+/gidGroup/2/1||+/noSuchKey)").isTrue);
		}

		/// <summary>
		/// Needs for the same item are summed before comparing. Item 2 has 30+20=50 against
		/// 30+25=55, so check fails, and GetMissing reports a single point: item 2, short by 5.
		/// Item 9 has 4 against 3, which is enough, so the first two needs alone pass. Coins reads
		/// the 50 units of item 2 in RealStore, while ViewStore stays at 0.
		/// </summary>
		[Fact]
		public void ResourceChecksSumRepeatedNeedsAndListWhatIsMissing()
		{
			var resources = new ResourceProxy();
			resources.RealStore.AppendCount(ItemTypes.ELEMENTS, 2, 30);
			// Both forms of AppendCount add to the count rather than replace it; SetItemCount sets
			// item 9 outright.
			resources.RealStore.AppendCount(new ItemPoint(ItemTypes.ELEMENTS, 2, 20));
			resources.RealStore.SetItemCount(new ItemPoint(ItemTypes.ELEMENTS, 9), 4);
			var needs = new List<ItemPoint> { ItemPoint.NewElement(2, 30), ItemPoint.NewElement(9, 3), ItemPoint.NewElement(2, 25) };

			Assert.Equal(50, resources.RealStore.Coins);
			Assert.Equal(0, resources.ViewStore.Coins);
			Assert.False(resources.RealStore.check(needs));
			ItemPoint missing = Assert.Single(resources.RealStore.GetMissing(needs));
			Assert.True(missing.itemEquals(ItemPoint.NewElement(2, 5), true));
			Assert.True(resources.RealStore.check(needs.GetRange(0, 2)));
			Assert.True(resources.RealStore.Has(ItemPoint.NewElement(9, 3)));
			// With the extra argument 2, Has fails where the plain call passes for the same point.
			Assert.False(resources.RealStore.Has(ItemPoint.NewElement(9, 3), 2));
		}

		/// <summary>
		/// The key attribute picks the info type. displace_group keeps its groups in document
		/// order, with priority 0 where the attribute is absent; lifetime reads its time attribute;
		/// an unlisted key falls back to the base type and keeps its Type. A null node throws
		/// ArgumentNullException.
		/// </summary>
		[Fact]
		public void SaleBehaviourParserBuildsByKeyAndKeepsGroupOrder()
		{
			var doc = new XmlDocument();
			doc.LoadXml("<beh key='displace_group'><group group='b' priority='2'/><group group='a'/></beh>");
			var parser = new ParserSaleBeh();

			var groups = Assert.IsType<SaleBehInfoGroup>(parser.Parse(new XML(doc.DocumentElement)));
			Assert.Equal("displace_group", groups.Type);
			Assert.Equal(new[] { "b", "a" }, groups.Groups.ConvertAll(g => g.Group));
			Assert.Equal(new[] { 2, 0 }, groups.Groups.ConvertAll(g => g.Priority));
			doc.LoadXml("<beh key='lifetime' time='60'/>");
			Assert.Equal(60, Assert.IsType<SaleBehInfoLifetime>(parser.Parse(new XML(doc.DocumentElement))).Lifetime);
			doc.LoadXml("<beh key='other'/>");
			Assert.Equal("other", Assert.IsType<SaleBehInfoBase>(parser.Parse(new XML(doc.DocumentElement))).Type);
			Assert.Throws<System.ArgumentNullException>(() => parser.Parse(null));
		}
	}
}
