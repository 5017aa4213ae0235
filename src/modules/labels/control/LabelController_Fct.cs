/*
 * Builds label controllers and friend-label handlers for a label type. It injects their
 * dependencies with the injector given to init, then initialises them. Only BALANCER and PARTY are
 * mapped; any other type throws ArgumentException. init must run first, because both getters use
 * _injector.
 */
using System;
using Mivotix.Di;
using Brirerix.modules.labels;
using Brirerix.modules.labels.data;
using Brirerix.confs.labels;
namespace Brirerix.modules.labels.control
{
	public class LabelController_Fct
	{
		private IInjector _injector;
		
		public LabelController_Fct()
		{
			
		}
		
		public virtual void init(IInjector injector)
		{
			this._injector = injector;
		}
		
		public virtual LabelController_Base getController_User(LabelControllerStateInfo stateInfo,LabelInfo_Base data)
		{
			// Both arguments are required; a null in either throws before any controller is built.
			if(stateInfo == null)
				throw new ArgumentException("stateInfo==null");
			
			if(data == null)
				throw new ArgumentException("data==null");
			
			LabelController_Base outController =null;
			switch(stateInfo.type)
			{
				case LabelTypes.BALANCER:
					outController = new LabelController_Balancer();
					break;
				case LabelTypes.PARTY:
					outController = new LabelController_Party();
					break;
					
			}
			
			// Reached when stateInfo.type matched no case, for example a type that is neither
			// BALANCER nor PARTY.
			if(outController == null)
				throw new ArgumentException("Unknown type! type="+stateInfo.type);
			
			
			// Injection precedes init, so the returned controller already has its dependencies and
			// state.
			_injector.InjectInto(outController);
			outController.init(stateInfo,data);
			
			return outController;
		}
		
		/// <summary>
		/// No state object is needed here; the handler only stores the type through init.
		/// </summary>
		public virtual LabelFriends_Base getController_Friends(int type)
		{
			LabelFriends_Base outController =null;
			switch(type)
			{
				case LabelTypes.BALANCER:
					outController = new LabelFriends_Balancer();
					break;
				case LabelTypes.PARTY:
					outController = new LabelFriends_Party();
					break;
					
			}
			
			if(outController == null)
				throw new ArgumentException("Unknown type! type="+type);
			
			
			_injector.InjectInto(outController);
			outController.init(type);
			
			return outController;
		}
	}
}
