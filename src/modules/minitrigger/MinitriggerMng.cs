/*
 * Decodes server trigger packets into minitrigger scripts and runs them, holding them back until
 * the module is activated. Init must run first: it readies the factory and subscribes to
 * srv.TriggerClb.
 */
using System.Collections.Generic;

using Mivotix.Di;

using Brirerix.net.bridge;

namespace Brirerix.modules.minitrigger
{
	public class MinitriggerMng : GameModule
	{
		[Inject] public IInjector injector;
		[Inject] public INetBridge_Utils srv;

		private _MinitriggerFactory _factory = new _MinitriggerFactory();
		private List<_BaseMTScript> _handlers = new List<_BaseMTScript>();

		public MinitriggerMng()
		{
		}

		public override void Init()
		{
			base.Init();
			_factory.init(injector);
			srv.TriggerClb.add(_handle);
			InitComplete();
		}

		private void _handle(ByteArray buffer)
		{
			// A packet is a count byte followed by records, each a short type code plus
			// script-specific bytes; each script must read exactly its own bytes, or the next
			// record is misaligned.
			int len = buffer.ReadByte();
			while (len > 0)
			{
				int type = buffer.ReadShort();
				_BaseMTScript script = _factory.getHandler(type);
				script.readBuffer(buffer);
				if (IsActivated)
				{
					script.handle();
				}
				else
				{
					_handlers.Add(script);
				}
				
				len--;
			}
		}
		
		public override void Activate()
		{
			base.Activate();
			if(_handlers != null && _handlers.Count > 0)
			{
				foreach (_BaseMTScript script in _handlers)
				{
					if(script == null)
						continue;
					script.handle();
				}
					
				_handlers.Clear();
			}
		}
	}
}
