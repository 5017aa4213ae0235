/*
 * Chooses the interface language at startup and then loads the preloader's text for it. Execute
 * must run ValidateLocal first, because AddNativeText builds its resource path from the language
 * just set on LanguageProxy.
 */
using Brirerix.confs.parsers;
using Brirerix.model.proxy;
using Brirerix.model.proxy.language;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.preloader
{
	public class CmdConfigurateLocalize
	{
		[Inject]
		public ParserLocalizeText ParserLocalizeText;
		
		[Inject]
		public LanguageProxy LanguageProxy;
		
		public void Execute()
		{
			ValidateLocal();
			AddNativeText();
		}

		private void AddNativeText()
		{
			// The path is "textPreloader_" followed by the language key. If no asset is found,
			// Resources.Load returns null and reading text.text throws.
			string path = string.Format("text{0}_{1}", "Preloader", LanguageUtils.GetKey( LanguageProxy.Type ));
			TextAsset text = (TextAsset)Resources.Load( path, typeof( TextAsset ) );
			switch ( LanguageProxy.Type )
			{
				case LanguageTypes.Ru :
					this.ParserLocalizeText.Parse( LanguageProxy.Type, "Preloader", text.text );
					break;
				default :
					this.ParserLocalizeText.Parse( LanguageProxy.Type, "Preloader", text.text );
					break;
			}
		}
		
		private void ValidateLocal()
		{
			// With no configured language, Belarusian, Russian and Ukrainian system languages map
			// to Ru and every other language maps to En.
			if ( string.IsNullOrEmpty( Settings.LOCAL_LANG ) )
			{
				switch ( Application.systemLanguage )
				{
					case SystemLanguage.Belarusian:
						LanguageProxy.Type = LanguageTypes.Ru;
						break;
					case SystemLanguage.Russian:
						LanguageProxy.Type = LanguageTypes.Ru;
						break;
					case SystemLanguage.Ukrainian:
						LanguageProxy.Type = LanguageTypes.Ru;
						break;
					default:
						LanguageProxy.Type = LanguageTypes.En;
						break;
				}
			}
			else
			{
				// A configured value must be exactly "Ru" or "En"; any other text, including a
				// different case, falls back to En.
				switch(Settings.LOCAL_LANG)
				{
					case "Ru":
						LanguageProxy.Type = LanguageTypes.Ru;
						break;
					case "En":
						LanguageProxy.Type = LanguageTypes.En;
						break;
					default:
						LanguageProxy.Type = LanguageTypes.En;
						break;
				}
			}
		}
	}
}
