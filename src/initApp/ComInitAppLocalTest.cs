/*
 * Runs a minimal local test startup. Inside a ComSeqProgress it parses the elements and storage
 * XML, then seeds resources through InitResourceCommand. The sequence's Success signal completes
 * this command.
 */
using Glib.commands;
using Glib.utils.commands;
using Brirerix.confs;
using Brirerix.confs.parsers;
using Brirerix.confs.utils;
using System;
using Mivotix.Di;

namespace Brirerix.initApp
{
	public class ComInitAppLocalTest : AsyncCommand
	{
		[Inject]
		public AppPath path;

		public ComInitAppLocalTest()
		{
		}
		
		public override void execute()
		{
			base.execute();
			ComSeqProgress com = new ComSeqProgress();
			// The sequence is created with new, so it is injected through AppContext.Injector
			// before its children are added.
			AppContext.Injector.InjectInto(com);
			// Success is subscribed before execute, so a sequence that finishes synchronously is
			// not missed.
			com.Success.addOnce(_execute_complete);
			com.Add(new XMLLoadAndParse() { Path = path.XMLElements(), Parser = new ParserElements(), start_log = "XMLLoadAndParse..." });
			com.Add(new XMLLoadAndParse() { Path = path.XMLStorage(), Parser = new StorageInfoParser(), start_log = "XMLLoadAndParse..." });
			com.Add(new InitResourceCommand() { start_log = "InitResourceCommand..." });
			com.execute();
		}
	}
}
