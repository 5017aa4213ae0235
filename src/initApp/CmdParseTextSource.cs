/*
 * Loads eight text sources in the current language: UI, Str, Box, DropItem, Element, Bubbles,
 * PrivacyPolicy and UserAgreement. It queues one injector-built ComLoadTextSource per key in a
 * ComSeq. Each finished child raises a counter that drives this command's progress, and the
 * sequence's finish signal completes the command.
 */
using Glib.commands;
using Glib.utils.commands;
using Brirerix.confs.utils;
using Brirerix.model.proxy;
using System;
using Mivotix.Di;

namespace Brirerix.initApp
{
	public class CmdParseTextSource : ProgressCommand
	{
		[Inject]
		public IInjector Injector;
		[Inject]
		public LanguageProxy LanguageProxy;

		/// <summary>
		/// Holds the child sequence; it is rebuilt on each execute.
		/// </summary>
		private ComSeq<ComLoadTextSource> _com;
		/// <summary>
		/// Counts the finished children, to scale progress.
		/// </summary>
		private int _count;

		public CmdParseTextSource() : base()
		{
		}

		public override void execute()
		{
			base.execute();

			_com = new ComSeq<ComLoadTextSource>();
			// The sequence is created with new, so it is injected by hand before any child is
			// added.
			Injector.InjectInto(_com);

			ComLoadTextSource command;

			command = Injector.GetInstance<ComLoadTextSource>();
			command.FileKey = "UI";
			command.languageType = this.LanguageProxy.Type;
			_com.Add(command);
            
			command = Injector.GetInstance<ComLoadTextSource>();
			command.FileKey = "Str";
			command.languageType = this.LanguageProxy.Type;
			_com.Add(command);

			command = Injector.GetInstance<ComLoadTextSource>();
			command.FileKey = "Box";
			command.languageType = this.LanguageProxy.Type;
			_com.Add(command);

			command = Injector.GetInstance<ComLoadTextSource>();
			command.FileKey = "DropItem";
			command.languageType = this.LanguageProxy.Type;
			_com.Add(command);

			command = Injector.GetInstance<ComLoadTextSource>();
			command.FileKey = "Element";
			command.languageType = this.LanguageProxy.Type;
			_com.Add(command);
			command = Injector.GetInstance<ComLoadTextSource>();
			command.FileKey = "Bubbles";
			command.languageType = this.LanguageProxy.Type;
			_com.Add(command);
			command = Injector.GetInstance<ComLoadTextSource>();

			command.FileKey = "PrivacyPolicy";
			command.languageType = this.LanguageProxy.Type;
			_com.Add(command);

			command = Injector.GetInstance<ComLoadTextSource>();
			command.FileKey = "UserAgreement";
			command.languageType = this.LanguageProxy.Type;
			_com.Add(command);

			// FinishCommand fires once per child to report progress; finish is taken once to end
			// this command.
			_com.FinishCommand.add(finishedCommand);
			_com.finish.addOnce(finished);
			_com.execute();
		}

		private void finishedCommand(AsyncCommand obj)
		{
			_count++;
			// Scales progress to Total by the share of children done. With Total 100 and eight
			// children, the third finish reports 100 * 3 / 8. The Count check keeps an empty
			// sequence from dividing by zero.
			_progress(_com.Count > 0 ? (Total * _count / _com.Count) : 0, Total);
		}

		private void finished()
		{
			_execute_complete();
		}
	}
}
