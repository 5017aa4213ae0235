using Brirerix.model.proxy.payment ;
using Brirerix.model.saleBeh ;
using System;
using System.Collections.Generic ;
using Mivotix.Di ;

namespace Brirerix.controller.saleBeh {
	/// <summary>
	/// Keeps one list of running behaviours per payment uid; Start adds a list and End destroys and
	/// drops it, so each offer's behaviours live between those two calls.
	/// </summary>
	public class SaleBehaviorsManager {
		[Inject]
		public IInjector Injector ;
		public void Start( PayShopInfo info ) {
			// An offer with no behaviours is never registered, so a later End for its uid does
			// nothing.
			if ( info == null || info.Behaviors == null || info.Behaviors.Count == 0 ) return ;
			// A second Start for the same uid is ignored, so behaviours are never doubled.
			if ( this._behaviors.ContainsKey( info.Uid ) ) return ;
			var behList = new List< SaleBehaviorBase >();
			foreach ( SaleBehInfoBase infoBehavior in info.Behaviors ) {
				var behavior = this.initBehaviors( info.Uid, infoBehavior ) ;
				if ( behavior != null ) behList.Add( behavior ) ;
			}
			// The list is stored before any play() runs, so a behaviour that calls End for its own
			// uid during play finds it registered.
			this._behaviors[ info.Uid ] = behList ;
			foreach ( var beh in behList ) beh.play() ;
		}
		public void End( int paymentUid ) {
			if ( !this._behaviors.ContainsKey( paymentUid ) ) return ;
			List< SaleBehaviorBase > behList = this._behaviors[ paymentUid ] ;
			foreach ( var beh in behList ) beh.destroy() ;
			this._behaviors.Remove( paymentUid ) ;
		}
		private Dictionary< int, List< SaleBehaviorBase > > _behaviors = new Dictionary< int, List< SaleBehaviorBase > >() ;
		/// <summary>
		/// Unknown type strings give null and are skipped by Start; a null entry throws instead.
		/// </summary>
		private SaleBehaviorBase initBehaviors( int paymentUid, SaleBehInfoBase infoBehavior ) {
			if ( infoBehavior == null ) throw new System.ArgumentNullException( "infoBehavior==null" );
			SaleBehaviorBase beh = null ;
			switch ( infoBehavior.Type ) {
				case "all_bought" :
					beh = new SaleBehaviorAllBought( paymentUid, infoBehavior ) ;
					break ;
				case "displace_group" :
					beh = new SaleBehaviorDisplaceGroup( paymentUid, infoBehavior ) ;
					break ;
				case "just_one" :
					beh = new SaleBehaviorJustOne( paymentUid, infoBehavior ) ;
					break ;
				case "lifetime" :
					beh = new SaleBehaviorLifetime( paymentUid, infoBehavior ) ;
					break ;
				case "timestamp" :
					beh = new SaleBehaviorTimestamp( paymentUid, infoBehavior ) ;
					break ;
			}
			if ( beh != null ) {
				// Injection comes before init() so init can use injected members.
				this.Injector.InjectInto( beh ) ;
				beh.init() ;
			}
			return beh ;
		}
	}
}
