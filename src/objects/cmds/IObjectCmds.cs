/*
 * Entry points for object lifecycle and input: create a view at a location, init, remove or
 * modify, destroy, click by mediator or by model, move, start from store by id, and show decline
 * info.
 */
using Brirerix.locations;

using Brirerix.objects.brirerixObject.view;

namespace Brirerix.objects.cmds {

	public interface IObjectCmds {
		
		void CreateObjectView( BrirerixObjectModel objectModel, ILocation location );
		
		void InitObject( BrirerixObjectModel objectModel );
		void RemoveOrModify( BrirerixObjectModel objectModel );
		void Destroy ( BrirerixObjectModel objectModel );
		
		void Click( BrirerixObjectMediator mediator );
		void Click( BrirerixObjectModel objectModel );
		void MoveObject( BrirerixObjectMediator mediator );
		
		void StartFromStore( int objectId );
		void ShowDeclineInfo( BrirerixObjectModel objectModel );
	}
}
