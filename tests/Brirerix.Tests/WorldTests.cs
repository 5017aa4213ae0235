/*
 * Drives the map through typed drags, wheel steps, presses and taps on the main screen. It reads
 * results back from the screen's world-centre and object lines, from the engine's world transform,
 * and from the player state the server records. Helpers parse the centre line and find objects in
 * that state by uid or by id. Tests that pan, zoom, move objects or load another player put the
 * world position, zoom or default player back, because every later test shares the same program.
 */
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using Xunit;

namespace Brirerix.Tests
{
	// The map and the world (C1-C6), driven by typed commands on the program's main screen.
	[Collection("Program")]
	public class WorldTests
	{
		readonly ProgramFixture _p;
		public WorldTests(ProgramFixture program) { _p = program; }

		/// <summary>
		/// Returns the matched centre, camera and mode text, or an empty string when the line is
		/// absent. Comparisons therefore only mean something while the line is on screen.
		/// </summary>
		string Centre() => Regex.Match(_p.Screen(), @"world centre cell (\S+) camera at (\(.*?\)) mode (\w+)").Value;
		/// <summary>
		/// FirstOrDefault yields a default JsonElement, whose ValueKind is Undefined, when no
		/// object has the uid; tests use this to check that an object left the map.
		/// </summary>
		JsonElement Obj(int uid) => _p.State().GetProperty("objects").EnumerateArray().FirstOrDefault(o => o.GetProperty("uid").GetInt32() == uid);
		/// <summary>
		/// Throws when no object has id 5060. The uid changes when the scarecrow is redeployed, so
		/// C5 reads it again afterwards.
		/// </summary>
		int ScarecrowUid() => _p.State().GetProperty("objects").EnumerateArray().First(o => o.GetProperty("id").GetInt32() == 5060).GetProperty("uid").GetInt32();
		void Close(string window) { _p.Run("click " + window + "/BtnClose"); _p.Run("wait 0.5"); }

		[Fact]
		public void C1_ADragPansTheWorldWithinItsLimitsAndTheWheelZoomsWithinItsRange()
		{
			// The world's position is saved so the test can put it back, because later tests
			// compare centres.
			var world = Host.Scenes.WorldLayer.transform;
			UnityEngine.Vector3 at = world.position;
			string start = Centre();
			_p.Run("drag cell 140,130 cell 143,130");
			_p.Run("wait 1");
			string panned = Centre();
			Assert.NotEqual(start, panned);
			// A drag far past the map edge clamps the centre: a second identical drag must leave
			// it unchanged.
			_p.Run("drag cell 140,130 cell 400,130");
			_p.Run("wait 1");
			string edge = Centre();
			_p.Run("drag cell 140,130 cell 400,130");
			_p.Run("wait 1");
			Assert.Equal(edge, Centre());
			// Two drags the other way move the centre off the edge again.
			_p.Run("drag cell 140,130 cell 0,130");
			_p.Run("drag cell 140,130 cell 0,130");
			_p.Run("wait 1");
			Assert.NotEqual(edge, Centre());

			// One step in, then ten steps out reach the minimum zoom. A further step out changes
			// nothing, which shows the clamp.
			_p.Run("wheel 0.1");
			string zoomedIn = Centre();
			for (int i = 0; i < 10; i++) _p.Run("wheel -0.1");
			string zoomedOut = Centre();
			_p.Run("wheel -0.1");
			Assert.Equal(zoomedOut, Centre());
			Assert.NotEqual(zoomedIn, zoomedOut);
			Assert.EndsWith("mode Main", zoomedOut);
			// the zoom (ZoomMin -9) is the profile option 2 (a float's bits) that the server gives back at the next start
			Assert.Equal("C1100000", _p.State().GetProperty("options").GetProperty("2").GetString());

			// The zoom is reset in both the camera and the profile options, and the position is
			// restored, so the centre matches the one read at the start.
			Brirerix.AppContext.Injector.GetInstance<Brirerix.inputs.IGameWorldInteractive>().SetCameraZoom(-5f);
			Brirerix.AppContext.Injector.GetInstance<Brirerix.modules.profileOptions.ProfileOptions>().Zoom.Zoom = -5f;
			world.position = at;
			Assert.Equal(start, Centre());
		}

		[Fact]
		public void C1_APanStopsWhereTheScreensEdgesReachTheLimits()
		{
			var world = Host.Scenes.WorldLayer.transform;
			UnityEngine.Vector3 at = world.position;
			var context = Brirerix.AppContext.Injector.GetInstance<Brirerix.AppContext>();
			var zoom = context.ZoomSettings;
			// This casts a ray from a screen point onto the touch plane. If nothing is hit,
			// hit.point stays the zero vector.
			UnityEngine.Vector3 Hit(float x, float y)
			{
				context.TouchPlainCollider.Raycast(Host.Scenes.WorldCamera.ScreenPointToRay(new UnityEngine.Vector3(x, y)), out UnityEngine.RaycastHit hit, 100000f);
				return hit.point;
			}
			float w = UnityEngine.Screen.width, h = UnityEngine.Screen.height;
			// Each reach is half the world span visible on screen. For example, edge hits at x=10
			// and x=30 give reachX 10, so the world x must stay within LimitMinX+10 and
			// LimitMaxX-10, with a 0.01 tolerance.
			float reachX = (Hit(w - 1, h / 2).x - Hit(0, h / 2).x) / 2, reachZ = (Hit(w / 2, h - 1).z - Hit(w / 2, 0).z) / 2;
			// Each drag heads far past a different side of the map, so all four limits get
			// checked.
			foreach (string to in new[] { "cell 140,400", "cell 140,0", "cell 400,130", "cell 0,130" })
			{
				_p.Run("drag cell 140,130 " + to);
				_p.Run("wait 1");
				UnityEngine.Vector3 p = world.position;
				Assert.InRange(p.z, zoom.LimitMinZ + reachZ - 0.01f, zoom.LimitMaxZ - reachZ + 0.01f);
				Assert.InRange(p.x, zoom.LimitMinX + reachX - 0.01f, zoom.LimitMaxX - reachX + 0.01f);
			}
			world.position = at;
		}

		[Fact]
		public void C2_ALongPressOnAMovableObjectEntersMoveAndCancelEndsInMain()
		{
			// Every mode change is recorded. The listener is removed in finally so it does not
			// outlive the test.
			var modes = new System.Collections.Generic.List<Brirerix.gameModes.GameModeId>();
			var signal = Brirerix.AppContext.Injector.GetInstance<Brirerix.gameModes.GameModeSignals>().GameModeChange;
			System.Action<Brirerix.gameModes.GameModeId> add = modes.Add;
			signal.add(add);
			try
			{
				_p.Run("press obj_scarecrow(Clone) 1");
				_p.Run("click CancelButton");
				_p.Run("press cell 124,128 1");    // the locked stump does not move: the press is a tap
				Assert.Contains("WindowBanner(Clone)/TxtInfo", _p.WaitFor("WindowBanner", 2));
				Close("WindowBanner(Clone)");
			}
			finally { signal.remove(add); }
			// The press gives Move and the cancel gives Main. The press on the stump must add no
			// mode change.
			Assert.Equal("Move Main", string.Join(" ", modes));
			Assert.EndsWith("mode Main", Centre());
		}

		[Fact]
		public void C3_TheMapObjectsStandAtTheirCellsWithTheirKindsMediators()
		{
			string screen = _p.Screen();
			// Each line pins an object's cell and its mediator type; for the stump, the model's id
			// 7102 is checked too.
			foreach (string line in new[] { "map obj_barn(Clone) cell 138,137 BrirerixObjectMediator", "map obj_tent(Clone) cell 130,136 BalancerMediator",
				"map obj_cow_farm(Clone) cell 144,136 FarmMediator", "map obj_apple_tree(Clone) cell 137,129 TreeMediator",
				"map obj_juice_press(Clone) cell 155,134 ParalCraftMediator", "map obj_feedmill(Clone) cell 150,134 SerialCraftingMediator",
				"map obj_order_desk(Clone) cell 142,128 OrdersMediator", "map obj_stump(Clone) cell 124,128 BrirerixObjectMediator BrirerixObjectModel[id:7102" })
				Assert.Contains(line, screen);
		}

		[Fact]
		public void C4_ATapReachesTheObjectsCommandAndALockedObjectShowsItsAnnouncement()
		{
			_p.Run("tap cell 132,140");    // the stump (trash): its popup asks for the axe
			Assert.Contains("PopupTrash(Clone)/ItemPoint/TxtCount: 1", _p.WaitFor("PopupTrash", 2));
			Close("PopupTrash(Clone)");

			_p.Run("tap cell 124,128");
			string screen = _p.WaitFor("WindowBanner", 2);
			Assert.Contains("WindowBanner(Clone)/TxtInfo: This old stump can be cleared later", screen);
			// The banner shows the stump's condition value alongside its text.
			Assert.Contains("WindowBanner(Clone)/ConditionsValue: 3", screen);
			Close("WindowBanner(Clone)");
			Assert.DoesNotContain("WindowBanner", _p.Screen());
		}

		[Fact]
		public void C5_AMovedFlippedStoredAndRedeployedObjectIsRecordedByTheServer()
		{
			// The uid is read before the move because the scarecrow is found by it in the server
			// state afterwards.
			int uid = ScarecrowUid();
			_p.Run("press obj_scarecrow(Clone) 1");
			Assert.Contains("WindowMapEditor(Clone)/DoneButton", _p.Screen());
			Assert.Contains("mode Move", Centre());
			_p.Run("tap cell 138,137");    // the barn's cell: the cell checkers refuse it
			// While the cell checkers refuse the placement, Done cannot be pressed.
			Assert.Contains("DoneButton (not interactable)", _p.Screen());
			// On an allowed cell, the rotation sets the flip. Done sends the move, and the server
			// state must hold both the new cell and the flip.
			_p.Run("tap cell 127,125");
			_p.Run("click RotateButton");
			_p.Run("click DoneButton");
			_p.Run("wait 0.5");
			Assert.Contains("mode Main", Centre());
			JsonElement o = Obj(uid);
			Assert.Equal(127, o.GetProperty("x").GetInt32());
			Assert.Equal(125, o.GetProperty("y").GetInt32());
			Assert.True(o.GetProperty("flip").GetBoolean());

			_p.Run("press obj_scarecrow(Clone) 1");
			// Storing removes the object from the server's object list, so Obj returns an
			// Undefined element.
			_p.Run("click ToStorageButton");
			_p.Run("wait 0.5");
			Assert.Equal(JsonValueKind.Undefined, Obj(uid).ValueKind);
			Assert.DoesNotContain("obj_scarecrow", _p.Screen());

			_p.Run("click BtnShop");
			_p.Run("wait 1");
			_p.Run("click Content/defaultItem(Clone)=Goods");
			_p.Run("wait 0.5");
			_p.Run("click Content/defaultItem(Clone)=Scarecrow");
			_p.Run("wait 0.5");
			// The shop places a new scarecrow, with a new uid, which is why ScarecrowUid is called
			// again below.
			_p.Run("tap cell 126,132");
			_p.Run("click DoneButton");
			_p.Run("wait 0.5");
			Assert.Contains("map obj_scarecrow(Clone) cell 126,132", _p.Screen());
			o = Obj(ScarecrowUid());
			Assert.Equal(126, o.GetProperty("x").GetInt32());
			Assert.Equal(132, o.GetProperty("y").GetInt32());

			// the app reloads (debug window, Utils, ReloadApp) and builds the map from what the server recorded
			_p.Run("key F1");
			_p.Run("wait 0.5");
			_p.Run("click defaultItem(Clone)=Utils");
			_p.Run("click StateButton(Clone)=ReloadApp");
			_p.Run("wait 2");
			// After the reload, the map is built from the server's record, so the scarecrow must
			// stand at its redeployed cell.
			Assert.Contains("map obj_scarecrow(Clone) cell 126,132", _p.WaitFor("MenuMain2", 15));
		}

		// C5: an object moved, another one selected and the first selected again goes to storage with no move request
		// after it (the server knows the stored object no more: an error window).
		[Fact]
		public void C5_AnObjectMovedReselectedAndStoredSendsNoMoveForIt()
		{
			// The finally block restarts on the default player because storing the scarecrow
			// changes the server's state for later tests.
			try
			{
				_p.Run("press obj_scarecrow(Clone) 1");
				_p.Run("tap cell 127,125");
				// Selecting a field and then the scarecrow again must not replay the earlier move
				// once the object is stored.
				_p.Run("tap obj_field(Clone)#1");
				_p.Run("tap obj_scarecrow(Clone)");
				_p.Run("click ToStorageButton");
				_p.Run("wait 0.5");
				// An error window here would mean a move request reached the server for an object
				// it no longer holds.
				Assert.DoesNotContain("WindowError", _p.Screen());
				Assert.Equal(JsonValueKind.Undefined, Obj(19).ValueKind);
			}
			finally { _p.Restart("player"); }
		}

		[Fact]
		public void C6_ATapOnALockedAreaShowsItsConditionHint()
		{
			// Cell 165,130 lies in an area that is closed on the default player; the next test
			// opens it by loading another player.
			_p.Run("tap cell 165,130");
			Assert.Contains("FlyMessage(Clone)/Text: Not available yet", _p.WaitFor("FlyMessage", 2));
		}

		[Fact]
		public void C6_AnOpenAreaTakesADragOfTheMapAndAMovedObject()
		{
			// The client restarts on the player the server takes from this file, and the finally
			// block returns to the default player.
			_p.Restart("player tests/Brirerix.Tests/player_area2_open.json");
			try
			{
				string start = Centre();
				// The drag starts inside the open area, and the centre must move.
				_p.Run("drag cell 165,130 cell 168,130");
				_p.Run("wait 1");
				Assert.NotEqual(start, Centre());
				_p.Run("press obj_scarecrow(Clone) 1");
				_p.Run("tap cell 165,130");
				_p.Run("click DoneButton");
				_p.Run("wait 0.5");
				// The server must record the moved object at the open area's cell.
				Assert.Equal(165, Obj(19).GetProperty("x").GetInt32());
			}
			finally { _p.Restart("player"); }
		}
	}
}
