/*
 * Tracks the location currently shown for one owner: the object models, read through
 * LocationsProxy for PlayerGid, and the view mediators for them, keyed by object Uid. Adding or
 * removing objects and mediators raises signals on BrirerixObjectSignals, and the other methods
 * are linear scans over the objects by config id, group, module key, type or predicate. Since one
 * instance serves different owners, every object query follows whatever PlayerGid holds at the
 * moment of the call, while the mediator table stays with the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Glib.pathFinder;
using UnityEngine;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Glib.utils;
using Brirerix.model.provider;
using Mivotix.Di;
namespace Brirerix.locations
{
	public class Location : ILocation
	{
		[ Inject ] public IItemInfoProvider ItemInfoProvider;
		[ Inject ] public BrirerixObjectSignals BrirerixObjectSignals;
		[ Inject ] public LocationsProxy LocationsProxy;
		
		private readonly Dictionary<int, BrirerixObjectMediator> _mediators = new Dictionary<int, BrirerixObjectMediator>();

		public Location () { }
		public AStarPathFinder PathFinder { get; } = new AStarPathFinder();

		
		private Dictionary<int, BrirerixObjectModel> objects
		{
			// Looked up on every access, so changing PlayerGid switches every object query to that
			// owner's dictionary.
			get { return LocationsProxy.GetLocationData(PlayerGid).Objects; }
		}
		public string LocationType { get; set; }

		// we use the same location instance for different locations: diff game area, friend area.
		// PlayerGid needs to distinguish an owner of a location.
		public int PlayerGid { get; set; }

		public GameGrid Grid { get; set; }

		public int ObjectsCount => objects.Count;
		public bool IsUser => LocationType == "USER";
		public bool IsFriend => LocationType == "FRIEND";


		// -------------------------------------------
		// COMMON
		// -------------------------------------------
	
		public bool IsActual (int playerGid, string locationType)
		{
			// Both the owner id and the type must match.
			return PlayerGid == playerGid && locationType == LocationType;
		}
		
		
		// -------------------------------------------
		// MEDIATORS MANAGING
		// -------------------------------------------
		
		public void RegisterMediator (BrirerixObjectMediator mediator)
		{
			if ( mediator == null )
			{
				throw new ArgumentException("mediator is null");
			}
			if ( mediator.ObjectModel == null )
			{
				throw new ArgumentException("mediator.ObjectModel is null");
			}
			
			var objectUid = mediator.ObjectModel.Uid;
			// A second mediator for the same Uid is rejected with an exception rather than
			// replacing the first.
			if ( _mediators.ContainsKey(objectUid) )
			{
				throw new ArgumentException("mapArea already contains mediator for object uid=" + objectUid);
			}
			
			_mediators[objectUid] = mediator;
			if ( mediator.ObjectModel != null )
			{
				// The signal is raised only after the mediator is stored, so handlers can already
				// find it through GetMediator.
				BrirerixObjectSignals.AddMediator.dispatch(mediator.ObjectModel);
			}
		}
		
		/// <summary>
		/// Returns the removed mediator, or null when the Uid has none, in which case no signal is
		/// raised.
		/// </summary>
		public BrirerixObjectMediator RemoveMediator (int objectUid)
		{
			if ( _mediators.ContainsKey(objectUid) )
			{
				var result = _mediators[objectUid];
				_mediators.Remove(objectUid);
				if ( result.ObjectModel != null )
				{
					BrirerixObjectSignals.RemoveMediator.dispatch(result.ObjectModel);
				}
				return result;
			}
			return null;
		}
		
		public BrirerixObjectMediator GetMediator (int objectUid)
		{
			return _mediators.Get(objectUid);
		}
		
		/// <summary>
		/// Matches the config Info.Id, not the Uid; with several matches the one returned depends
		/// on dictionary order.
		/// </summary>
		public BrirerixObjectMediator GetMediatorById(int objectId)
		{
			foreach ( var mediator in _mediators.Values )
			{
				if ( mediator.ObjectModel.Info.Id == objectId )
				{
					return mediator;
				}
			}
			return null;
		}

		/// <summary>
		/// Exposes the dictionary's live value collection, not a copy.
		/// </summary>
		public IEnumerable<BrirerixObjectMediator> Mediators => _mediators.Values;


		// -----------------------------------------
		// WITH CAREFUL! Data may be not actual   |
		// -----------------------------------------

		// CAREFUL: ISO OBJECTS ONLY
		public List<BrirerixObjectModel> Objects => objects.Values.ToList();

		public void AddObject(BrirerixObjectModel obj)
		{
			if (obj == null)
				throw new ArgumentException("ILocation.register null object");

			// A Uid already present is ignored without raising OnRegistry.
			if (objects.ContainsKey(obj.Uid))
				return;

			objects.Add(obj.Uid, obj);
			BrirerixObjectSignals.OnRegistry.dispatch(obj);
		}

		public void RemoveObject(BrirerixObjectModel obj)
		{
			if (obj == null)
				throw new ArgumentException("ILocation.register null object");

			// IsDestroyed and OnUnregistry are applied only when the Uid was actually present.
			if (objects.Remove(obj.Uid))
			{
				obj.IsDestroyed = true;
				BrirerixObjectSignals.OnUnregistry.dispatch(obj);
			}
		}

		public bool ContainsObject(BrirerixObjectModel obj)
		{
			// A null argument throws NullReferenceException when Uid is read.
			return objects.ContainsKey(obj.Uid);
		}

		public BrirerixObjectModel GetObjectById(int id, Func<BrirerixObjectModel, bool> testFunc = null)
		{
			foreach (var model in objects.Values)
			{
				if (model.Info.Id != id)
					continue;

				// A null testFunc accepts the first model with a matching id.
				if (testFunc == null || testFunc(model))
					return model;
			}
			return null;
		}

		public List<BrirerixObjectModel> GetObjectsByGroup(int groupId)
		{
			// Returns null both for an unknown group and for a group with no matching objects,
			// never an empty list.
			if ( ItemInfoProvider.getGroup(groupId) == null )
			{
				return null;
			}
			
			List<BrirerixObjectModel> result = null;
			var objectsId = ItemInfoProvider.getGroup(groupId).toGameObjectList();
			
			foreach ( var itemId in objectsId )
			{
				var objectModels = GetObjectsById(itemId);
				if ( objectModels != null && objectModels.Count > 0 )
				{
					if ( result == null ) result = new List<BrirerixObjectModel>();
					foreach ( var model in objectModels ) result.Add(model);
				}
			}
			return result;
		}

		/// <summary>
		/// Unlike GetObjectsByGroup, always returns a list, empty when nothing matches.
		/// </summary>
		public List<BrirerixObjectModel> GetObjectsById(int id)
		{
			var result = new List<BrirerixObjectModel>();
			foreach (var model in objects.Values)
			{
				if (model.Info.Id != id)
					continue;

				result.Add(model);
			}

			return result;
		}

		public BrirerixObjectModel GetObjectByType(string id)
		{
			foreach ( var model in objects.Values )
			{
				if ( model == null )
				{
					continue;
				}
				
				// Compares the main module's key string, not the numeric config id.
				if ( model.Info.MainModuleInfo.ModuleId.key == id )
				{
					return model;
				}
			}
			return null;
		}

		public List<BrirerixObjectModel> GetObjectsByType(string id)
		{
			var result = new List<BrirerixObjectModel>();
			foreach ( var model in objects.Values )
			{
				if ( model == null )
				{
					continue;
				}
				
				if ( model.Info.MainModuleInfo.ModuleId.key == id )
				{
					result.Add(model);
				}
			}
			return result;
		}

		public int GetObjectCountById(int id)
		{
			// zero garbage
			int result = 0;
			foreach (var model in objects.Values)
				if (model.Info.Id == id)
					++result;
			
			return result;
		}

		public BrirerixObjectModel FindObject(Func<BrirerixObjectModel, bool> testFunc)
		{
			foreach ( var model in objects.Values )
			{
				if ( model == null )
				{
					continue;
				}
				if ( testFunc(model) ) return model;
			}
			return null;
		}

		public List<BrirerixObjectModel> GetObjects(Func<BrirerixObjectModel, bool> testFunc)
		{
			var result = new List<BrirerixObjectModel>();
			foreach ( var model in objects.Values )
			{
				if ( model == null )
				{
					continue;
				}
				
				if ( testFunc(model) )
				{
					result.Add(model);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Results are appended to a caller-supplied list without clearing it, so a list can be
		/// reused across calls.
		/// </summary>
		public List<T> GetObjects<T> (List<T> result = null) where T : BrirerixObjectModel
		{
			if ( result == null )
			{
				result = new List<T>();
			}
			foreach ( var model in objects.Values )
			{
				// The as cast skips both other types and null entries.
				var madelCasted = model as T;
				if ( madelCasted != null )
				{
					result.Add( madelCasted );
				}
			}
			return result;
		}

		public BrirerixObjectModel GetObject(Func<BrirerixObjectModel, bool> testFunc)
		{
			foreach (var model in objects.Values)
				if (model != null && testFunc(model))
					return model;
			return null;
		}

		public int GetObjectsCount(Func<BrirerixObjectModel, bool> testFunc)
		{
			// zero garbage
			int result = 0;
			foreach (var model in objects.Values)
				if (model != null && testFunc(model))
					++result;
			
			return result;
		}

		public BrirerixObjectModel GetObjectByUid(int uid)
		{
			return objects.Get(uid);
		}

		/// <summary>
		/// Clears the dictionary held by LocationsProxy for the current owner without raising
		/// signals or setting IsDestroyed, and leaves mediators in place.
		/// </summary>
		public void RemoveAllObjects()
		{
			objects.Clear();
		}
	}
}
