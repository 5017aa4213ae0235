/*
 * Parses one JSON config of object views into a manager through InfoParserOV and reads views back
 * by id. Each test calls Parse afresh, so no parsed state is shared between them.
 */
using Brirerix.confs.parsers;
using Brirerix.ov.info;
using UnityEngine;
using Xunit;

namespace Brirerix.Tests
{
	// The object view config as the map build reads it (job C3).
	public class ObjectsTests
	{
		/// <summary>
		/// The "-" key holds the list of views. "tree" is simple, with a p array, popup points
		/// under pp and animation groups under ag. "house" has a size, nested views under "+" that
		/// become its elements, and zones with point lists.
		/// </summary>
		private const string Config = @"{""-"":[
			{""id"":""tree"",""p"":[2,3,1,2,3,4],""pp"":[{""n"":""top"",""x"":150,""y"":40}],""ag"":{""idle"":[""idle1"",""idle2""]}},
			{""id"":""house"",""size"":[4,5],""bits"":0,""+"":[
				{""id"":""roofArt"",""name"":""roof"",""p"":[1,1],""bits"":1},
				{""id"":""wallArt"",""p"":[2,1],""bits"":1}],
			""zones"":[{""n"":""door"",""p"":[4,5,6]}]}]}";

		private static ObjectViewInfoManager Parse()
		{
			var manager = new ObjectViewInfoManager();
			new InfoParserOV { infoManager = manager }.parse(Config);
			return manager;
		}

		/// <summary>
		/// AssetId and UnityPrefabId default to the id. From p [2,3,1,2,3,4], width is 2, or 3 with
		/// the true flag, and offset x is 1, or -3 with it. Popup point x 150 and y 40 come back as
		/// 1.5 and -0.4. An unknown animation group name comes back as it was given, and an unknown
		/// view id gives null.
		/// </summary>
		[Fact]
		public void SimpleViewTakesDefaultsSizeOffsetsAndPopupPoints()
		{
			IObjectViewInfo tree = Parse().get("tree");

			Assert.False(tree.IsComplex);
			Assert.Equal("tree", tree.AssetId);
			Assert.Equal("tree", tree.UnityPrefabId);
			Assert.Equal(2, tree.GetWidth(false));
			Assert.Equal(3, tree.GetWidth(true));
			Assert.Equal(1f, tree.Offset.GetX(false));
			Assert.Equal(-3f, tree.Offset.GetX(true));
			Assert.Equal(4f, tree.Offset.GetY(true));
			Vector2 top = tree.GetPopupTarget().GetPopupPoint("top");
			Assert.Equal(1.5f, top.x, 3);
			Assert.Equal(-0.4f, top.y, 3);
			Assert.Contains(tree.AnimationGroups.GetRandomAnimationName("idle"), new[] { "idle1", "idle2" });
			Assert.Equal("walk", tree.AnimationGroups.GetRandomAnimationName("walk"));
			Assert.Null(Parse().get("unknown"));
		}

		/// <summary>
		/// Element ids join the parent id with the name when one is given, else with the position:
		/// roof gives house.roof and the unnamed wallArt gives house.1. The elements' bits of 1
		/// still leave them untouchable under the house's bits of 0. Zone "door" yields two points,
		/// (1,1) and (2,1).
		/// </summary>
		[Fact]
		public void ComplexViewNamesItsElementsAndPassesTouchabilityDown()
		{
			IObjectViewInfo house = Parse().get("house");

			Assert.True(house.IsComplex);
			Assert.Equal(4, house.Width);
			Assert.Equal(5, house.Height);
			Assert.Equal(new[] { "house.roof", "house.1" }, house.Elements.ConvertAll(e => e.Id));
			Assert.Equal("roofArt", house.Elements[0].UnityPrefabId);
			Assert.Equal("roof", house.Elements[0].InstanceName);
			Assert.All(house.Elements, e => Assert.False(e.Touchable));
			var door = house.GetZonePoints("door");
			Assert.Equal(new[] { 1, 2 }, door.ConvertAll(p => p.X));
			Assert.Equal(new[] { 1, 1 }, door.ConvertAll(p => p.Y));
		}
	}
}
