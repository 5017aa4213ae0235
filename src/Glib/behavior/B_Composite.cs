/*
 * Groups child behaviors under one parent and passes its lifecycle on to them. On init each child
 * is injected and, if its state is still created, initialized. On start each child is played
 * between the beforeChildrenStart and afterChildrenStart hooks. Stop and destroy reach every child
 * before the parent's own step. A child added after init is brought into the parent's current
 * phase at once.
 */
using System;
using System.Collections.Generic;
using org.osflash.signals;

namespace Glib.behavior
{
	public class B_Composite : Behavior
	{
		
		//- _behaviors ----------------------------------------//
	    protected List<Behavior> _behaviors;
		
		
		public B_Composite(List<Behavior> behaviors=null)
		{
			_behaviors = behaviors ?? new List<Behavior>();
		}
		
	    /// <summary>
	    /// Matches the exact runtime type only, so a subclass of cls does not match. Returns the
	    /// first match in list order, or null when none matches.
	    /// </summary>
	    public virtual Behavior getByClass(Type cls)
	    {
	        if(_behaviors != null)
	        {
		        for(var i=0;i<_behaviors.Count;i++)
		        {
		            var b=_behaviors[i];
		            if (b.GetType().Equals(cls))
		                return b;
	         	}
	        }
	        
	        return null;
	    }
		
		//- _init ---------------------------------------------//
		protected override void _init()
		{
			base._init();

			for(var i=0;i<_behaviors.Count;i++)
			{
			    var b=_behaviors[i];
			    injector.InjectInto(b);
			    if(b.state=="created")
			    {
				    b.init();
			    }
		    }
		}
		
		//- addBehavior ---------------------------------------//
		public virtual void add(Behavior behavior)
		{
		    if(behavior == null)
		    {
			    throw new ArgumentException("behavior==null");
		    }
			
			_behaviors.Add(behavior);
			
			// Before init the child is only stored and _init handles it later. After init it is
			// injected, initialized if still created, and played if the parent is playing.
			if(state!="created")
			{
				injector.InjectInto(behavior);
                if(behavior.state=="created")
					behavior.init();
                
                if(state == "play")
					behavior.play();
			}
		}

		//- removeBehavior ------------------------------------//
		public virtual void remove(Behavior behavior)
		{
		    if(behavior == null)
		    {
			    return;
		    }

		    var i = _behaviors.IndexOf (behavior);
		    if(i==-1)
				return;

		    // The child is stopped and removed from the list but not destroyed.
		    behavior.stop();
		    _behaviors.RemoveAt (i);
		}

		//- beforeChildrenStart -------------------------------//
		protected virtual void beforeChildrenStart()
		{
		}

		//- alterChildrenStart --------------------------------//
		protected virtual void afterChildrenStart()
		{
		}

		//- _start --------------------------------------------//
		protected override void _start()
		{
			base._start();
			beforeChildrenStart();

			for(var i=0;i<_behaviors.Count;i++)
			{
			    var b=_behaviors[i];
			    b.play();
		    }

			afterChildrenStart();
		}

		//- _stop ---------------------------------------------//
		protected override void _stop()
		{
		    // Children stop first, in list order, before the parent's own stop step.
		    for(var i=0;i<_behaviors.Count;i++)
		    {
		        var b=_behaviors[i];
		        b.stop();
		    }
			
			base._stop();
		}
		
		//- _destroy ------------------------------------------//
		protected override void _destroy()
		{
		    for(var i=0;i<_behaviors.Count;i++)
		    {
		        var b=_behaviors[i];
		        b.destroy();
		    }
			
			_behaviors = null;
			
			base._destroy();
		}
	}
}
