using Brirerix.gui.controls;
using Glib.utils;
using Glib.utils.commands;

namespace Brirerix.gui.core
{
	/// <summary>
	/// Builds a root window ahead of time without opening it: the mediator is created and cached by
	/// key, gets its root data and loads its view hidden, so a later Open only plays the animation.
	/// </summary>
	public class CmdRootUIInitiate : CmdRootUIBase, ICommand
	{
		private UIRootData _data;

		public CmdRootUIInitiate Init(UIRootData data)
		{
			_data = data;
			return this;
		}

		public void execute()
		{
			if (_data == null)
			{
				return;
			}
			if (_data.UniKey == null)
			{
				_data.UniKey = _data.AssetLink.Asset;
			}

			IUiRootMediator mediator = UIRootMngProxy.Mediators.Get(_data.UniKey);
			if (mediator == null)
			{
				mediator = ClassUtils.NewInstance(_data.Control) as IUiRootMediator;
				Injector.InjectInto(mediator);
				UIRootMngProxy.Mediators.Add(_data.UniKey, mediator);
			}
			if (mediator.IsInited || mediator.IsIniting)
			{
				return;
			}

			mediator.Root = _data;
			// Opening shows it again (CmdRootOpenProcess calls ChangeActive(true)).
			if (!UIRootMngProxy.IsDataOpen(_data.UniKey))
			{
				mediator.ChangeActive(false);
			}
			ProcessBuilder.StartProcess(ProcessBuilder.GetRootInitProcess(mediator, _data));
		}
	}
}
