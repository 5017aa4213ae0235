/*
 * Mediator for one log entry. It tints the text by the entry's type and switches between the last
 * line and the message plus its stack trace. The print button sends the value and stack trace
 * through the injected log commands.
 */
using Brirerix.gui.comp.debug;
using Brirerix.logSystem.commands;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.debug
{
	public class UIDebugLog : UiMediator<DebugLogData, CompDebugLogItem>
	{
		[Mivotix.Di.Inject]
		public ILogCommands LogCommands;
		
		protected override void enable()
		{
			base.enable();
			View.BtnPrintLog.Click.add(onPrintClick);
			View.BtnLogMode.Click.add(onLogModeClick);
		}
		
        protected override void disable()
		{
			View.BtnPrintLog.Click.remove(onPrintClick);
			View.BtnLogMode.Click.remove(onLogModeClick);
			base.disable();
		}
        
		/// <summary>
		/// Flips Data.Mode between LastLine and StackTrace, then redraws at once, because update
		/// otherwise runs only on a data change.
		/// </summary>
		private void onLogModeClick(PointerEventData obj)
		{
			if (Data == null)
			{
				return;
			}
			
			if (Data.Mode == LogMode.LastLine)
			{
				Data.Mode = LogMode.StackTrace;
			}
			else
			{
				Data.Mode = LogMode.LastLine;
			}
            
			update();
		}
		
		private void onPrintClick(PointerEventData obj)
		{
			LogCommands.SendToSlack(Data.Value, Data.StackTrace);
		}

		public override void dataChanged()
		{
			base.dataChanged();
			update();
		}

		private void update()
		{
			if (Data == null)
			{
				return;
			}
            
			View.Text.color = Data.ColorFromType();

			// LastLine shows Value alone. Any other mode appends the stack trace after a newline,
			// for example "error" plus trace "at X" gives "error\nat X".
			if (Data.Mode == LogMode.LastLine)
			{
				View.Text.text = Data.Value;
			}
			else
			{
				View.Text.text = Data.Value + "\n" + Data.StackTrace;
			}
		}
	}
}
