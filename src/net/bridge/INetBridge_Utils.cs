/*
 * General bridge for startup data loads, leveling, buying and selling items, timers, options,
 * events and Google account linking. Loads return promises and notices return nothing.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.locations;
using Brirerix.model.proxy.recipes;
using Brirerix.model.proxy.timers;
using Brirerix.modules.profileOptions;
using Brirerix.net.bridge;
using Brirerix.net.sock;
using Brirerix.net.sock.requests;
using Brirerix.net.sock.requests.data_request;

using org.osflash.signals;

namespace Brirerix.net.bridge 
{
	public interface INetBridge_Utils : INetBridge
	{
		
		/// <summary>
		/// Signal that carries raw bytes for triggers.
		/// </summary>
		Signal<ByteArray> TriggerClb { get; }
		
		/// <summary>
		/// Startup loaders; each promise carries one subsystem's data, and MapInit adds an int.
		/// </summary>
		Promise<MapData,int> MapInit();
		Promise<int, List<ItemPoint>, List<ItemPoint>> ResourceInit();
		Promise<ByteArray> ProfileOptionsInit();
		Promise<Dictionary<int,int>> StorageInit();
		Promise<List<RecipeModel>> RecipesInit();
		
		Promise<int> LevelUp( int level );
		
		/// <summary>
		/// Buying promises items plus an int, while selling one item promises a list of items.
		/// </summary>
		Promise<List<ItemPoint>, int> BuyItems( int moduleId, List<ItemPoint> items );
		Promise<List<ItemPoint>> SellElements( ItemPoint item );
		
		Promise<List<TimerModel>, int> TimersInit();
		
		/// <summary>
		/// One-way notices that get no reply.
		/// </summary>
		void InitAppComplete();
		void AuthComplete( int api_session_key, int api_session_date );
		
		void ChangeOption( Opt_Base opt );
		void UpgradeStorage( int storageId );
		
		void ClientsEvent( string eventKey );
		
		void ChangeActivity( ChangeActivityInfo info );
		
		/// <summary>
		/// GoogleIdLink promises two ints and a bool; GoogleIdLinkConfirm takes a bool and promises
		/// an int and a string.
		/// </summary>
		Promise<int,int,bool> GoogleIdLink(string aGoogleId, string aGoogleToken);
		Promise<int, string> GoogleIdLinkConfirm(bool aConfirm); 
	}
}
