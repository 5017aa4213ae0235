/*
 * Checks two services without the running program: localised texts parsed by ParserLocalizeText
 * and read back through LocalizeTextProvider, and log entries sent through CmdLogInvoker to a
 * shared LogSignals and LogProxy. The localisation objects come from one Injector, so the parser
 * and the provider share the proxies it holds as singletons. The log test reads the proxy from
 * inside a signal listener, so it sees the proxy's state at the moment listeners are told.
 */
using System.Collections.Generic;
using Brirerix.confs.parsers;
using Brirerix.logSystem;
using Brirerix.logSystem.commands;
using Brirerix.logSystem.data;
using Brirerix.model.proxy;
using Brirerix.model.proxy.language;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.provider;
using Brirerix.statistic.core.data;
using Mivotix.Di;
using Xunit;

namespace Brirerix.Tests
{
	// Logs: each entry is stored by code before listeners hear of it; localisation: the text files are parsed into the proxy, and windows read them with their parameters filled in.
	public class AppTests
	{
		[Fact]
		public void ParsedTextsAreReadWithTheirParametersAndAMissingKeyGivesEmpty()
		{
			var injector = new Injector(false);
			// Both proxies are singletons, so the parser and the provider built below receive the
			// same instances; the texts the parser writes are the ones the provider reads.
			injector.Map(typeof(LocalizeTextProxy)).setSingleton();
			injector.Map(typeof(LanguageProxy)).setSingleton();
			var parser = injector.InstantiateUnmapped<ParserLocalizeText>();
			var provider = injector.InstantiateUnmapped<LocalizeTextProvider>();

			// The texts go in as English under the "UI" group, which is the group GetUIText reads
			// in this test.
			parser.Parse(LanguageTypes.En, "UI", "{\"hello\": \"Hello, {name}!\", \"plain\": \"No params\"}");

			var inParams = new Dictionary<string, LocalizeTextInParams?>
			{
				{"name", new LocalizeTextInParams {Key = "name", SimpleValue = "Ann"}}
			};
			// With a parameter, {name} becomes its SimpleValue ("Ann"). Without parameters the
			// placeholder stays as written. A text with no placeholder ignores extra parameters.
			// An unknown key yields an empty string.
			Assert.Equal("Hello, Ann!", provider.GetUIText("hello", inParams));
			Assert.Equal("Hello, {name}!", provider.GetUIText("hello"));
			Assert.Equal("No params", provider.GetUIText("plain", inParams));
			Assert.Equal(string.Empty, provider.GetUIText("absent"));
		}

		[Fact]
		public void LoggedErrorsAreStoredByCodeBeforeListenersAndGiveTheLastOtherTime()
		{
			var signals = new LogSignals();
			var proxy = new LogProxy();
			int storedTime = -1;
			// The listener runs while the entry is being logged, so it records what LastLogTime
			// gives at that moment.
			signals.LogInvoked.add(info => storedTime = proxy.LastLogTime(info));
			var first = new StatLogInfo {LogCode = ErrorCode.LoadBundleError, Prefix = BrirerixLogPrefix.AppError, Timestamp = 100};
			var second = new StatLogInfo {LogCode = ErrorCode.LoadBundleError, Prefix = BrirerixLogPrefix.AppError, Timestamp = 160};

			new CmdLogInvoker().Init(first, signals, proxy).execute();
			// After the first entry (time 100) the listener sees 0. After the second (time 160) it
			// sees 100, the earlier entry of the same code rather than the one being logged.
			Assert.Equal(0, storedTime);
			new CmdLogInvoker().Init(second, signals, proxy).execute();

			Assert.Equal(100, storedTime);
			Assert.True(second.IsError());
			Assert.Equal("AE0012", second.LogCodeString);
		}
	}
}
