/*
 * Asynchronous command that loads one localized JSON text file and passes it to the parser.
 * execute builds a JsonLoader whose path comes from FileKey and the key for languageType, and
 * injects into the loader when an injector is present. On finish the result is parsed and
 * completion is signalled.
 */
using System;
using Glib.utils.commands;
using Glib.utils.loader;
using Brirerix.confs.parsers;
using Brirerix.model.proxy.language;
using Mivotix.Di;
using Brirerix.confs.utils;
using UnityEngine;

using LanguageUtils=Brirerix.model.proxy.language.LanguageUtils;

namespace Brirerix.initApp {
	public class ComLoadTextSource : AsyncCommand {
		
		[Inject]
		public IInjector Injector;

		[Inject]
		public AppPath AppPath;

		[Inject]
		public ParserLocalizeText ParserLocalizeText;
		
		JsonLoader _loader;
		/// <summary>
		/// FileKey and languageType must be set before execute, because they build the path and are
		/// handed to the parser.
		/// </summary>
		public String FileKey;
		
		public LanguageTypes languageType;

		public ComLoadTextSource() {
		}

		public override void execute() {
			base.execute();

			_loader = new JsonLoader() {
				Path = AppPath.JsonText(FileKey, LanguageUtils.GetKey(languageType))
			};
			
			if (Injector != null) {
				Injector.InjectInto(_loader);
			}

			_loader.finish.addOnce(OnLoadComplete);
			_loader.execute();
		}
		
		
		void OnLoadComplete() {
			ParserLocalizeText.Parse(languageType, FileKey, _loader.Result);
			_execute_complete();
		}

		/// <summary>
		/// Resets and drops the loader before the base reset.
		/// </summary>
		public override void reset() {
			if (_loader != null) {
				_loader.reset();
			}

			_loader = null;
			
			base.reset();
		}
	}
}
