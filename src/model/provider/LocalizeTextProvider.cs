/*
 * Resolves localized strings for the current language through LocalizeTextProxy, with optional
 * attributes, and fills named placeholders. The GetText and GetUIText overloads build a full key
 * from bundle and link, with GetUIText fixing the bundle to "UI". GetTextByFullKey then fetches
 * the value for LanguageProxy.Type, and textValueToString substitutes the parameters. A parameter
 * that carries a link is itself rendered through GetTextByFullKey, so nested texts resolve with
 * their own parameters. GetText(TextData) chooses an overload according to which of its fields are
 * set.
 */
namespace Brirerix.model.provider
{
	using global::Glib.utils;
	using Brirerix.model.proxy;
	using Brirerix.model.proxy.localizeText;
	using System;
	using System.Collections.Generic;
	using Mivotix.Di;

	public class LocalizeTextProvider
	{
		public LocalizeTextProvider()
		{
		}

		[Inject]
		public LanguageProxy LanguageProxy;
		[Inject]
		public LocalizeTextProxy LocalizeTextProxy;

		private string textValueToString(LocalizeTextValue? textValue, Dictionary<string, LocalizeTextInParams?> inParams = null)
		{
			if (textValue.HasValue)
			{
				// Substitution runs only when the text declares InParams and the caller passed
				// parameters; each passed parameter is then applied in turn to the string built so
				// far.
				if (textValue.Value.InParams != null && inParams != null)
				{
					var resultValue = textValue.Value.Value;
					foreach (var inParam in inParams.Values)
					{
						resultValue = setParams(resultValue, textValue, inParam);
					}

					return resultValue;
				}
			}

			// A missing text value gives an empty string, not null.
			return textValue.HasValue ? textValue.Value.Value : string.Empty;
		}

		private string setParams(string source, LocalizeTextValue? textValue, LocalizeTextInParams? inParamsValue)
		{
			// The source is returned unchanged when it is empty, when the parameter is absent or
			// has neither a simple value nor a link, when there is no text value, or when the text
			// does not declare the parameter's key.
			if (String.IsNullOrEmpty(source))
			{
				return source;
			}

			if (!inParamsValue.HasValue ||
				(inParamsValue.Value.SimpleValue == null && inParamsValue.Value.Link == null))
			{
				return source;
			}

			if (!textValue.HasValue)
			{
				return source;
			}

			if (textValue.Value.InParams == null || !textValue.Value.InParams.ContainsKey(inParamsValue.Value.Key))
			{
				return source;
			}

			string renderedInParam = null;
			// SimpleValue takes precedence when both SimpleValue and Link are set.
			if (inParamsValue.Value.SimpleValue != null)
			{
				renderedInParam = inParamsValue.Value.SimpleValue;
			}
			else
			{
				// param for localization object can contain 2 type of attributes sets: first from text value and from param
				var currentInParam = textValue.Value.InParams != null
					? textValue.Value.InParams.Get(inParamsValue.Value.Key) : null;
				var currentLinkAttributes = inParamsValue.Value.LinkAttributes;
				// The linked text is rendered recursively, with attributes merged from the text's
				// declared parameter and the parameter's own link attributes.
				renderedInParam = this.GetTextByFullKey(
					inParamsValue.Value.Link,
					LocalizeTextUtils.ConcatTextAttributes(currentInParam, currentLinkAttributes),
					inParamsValue.Value.LinkParams);
			}
			
			if (renderedInParam != null)
			{
				// Replaces every "{Key}" occurrence; for example, key "count" with SimpleValue "5"
				// turns "x{count}" into "x5".
				return source.Replace("{" + inParamsValue.Value.Key + "}", renderedInParam);
			}

			return source;
		}

		public string GetText(string textLink, string bundleKey, Dictionary<string, LocalizeTextInParams?> inParams = null)
		{
			return GetTextByFullKey(LocalizeTextUtils.GetFullKey(bundleKey, textLink), inParams);
		}

		public string GetText(string textLink, string bundleKey, LocalizeTextAttributes? attributes, Dictionary<string, LocalizeTextInParams?> inParams = null)
		{
			return GetTextByFullKey(LocalizeTextUtils.GetFullKey(bundleKey, textLink), attributes, inParams);
		}

		public string GetText(string textLink, string bundleKey, MultiLocalizeTextAttributes attributes, Dictionary<string, LocalizeTextInParams?> inParams = null)
		{
			return GetTextByFullKey(LocalizeTextUtils.GetFullKey(bundleKey, textLink), attributes, inParams);
		}

		public string GetUIText(string textLink, Dictionary<string, LocalizeTextInParams?> inParams = null)
		{
			return GetText(textLink, "UI", inParams);
		}

		public string GetUIText(string textLink, LocalizeTextAttributes? attributes, Dictionary<string, LocalizeTextInParams?> inParams = null)
		{
			return GetText(textLink, "UI", attributes, inParams);
		}

		public string GetUIText(string textLink, MultiLocalizeTextAttributes attributes, Dictionary<string, LocalizeTextInParams?> inParams = null)
		{
			return GetText(textLink, "UI", attributes, inParams);
		}

		public string GetTextByFullKey(string fullkey, Dictionary<string, LocalizeTextInParams?> inParams = null)
		{
			return textValueToString(LocalizeTextProxy.GetText(LanguageProxy.Type, fullkey), inParams);
		}

		public string GetTextByFullKey(string fullkey, LocalizeTextAttributes? attributes, Dictionary<string, LocalizeTextInParams?> inParams = null)
		{
			return textValueToString(LocalizeTextProxy.GetText(LanguageProxy.Type, fullkey, attributes), inParams);
		}

		public string GetTextByFullKey(string fullkey, MultiLocalizeTextAttributes attributes, Dictionary<string, LocalizeTextInParams?> inParams = null)
		{
			return textValueToString(LocalizeTextProxy.GetText(LanguageProxy.Type, fullkey, attributes), inParams);
		}

		public string GetText(TextData textData)
		{
			if (textData == null)
			{
				return string.Empty;
			}

			// Order of precedence: a literal Value, then MultiAttributes, then Attributes, then a
			// plain lookup; a null TextData gives an empty string.
			if (textData.Value != null)
			{
				return textData.Value;
			}

			if (textData.MultiAttributes != null)
			{
				return GetText(textData.TextLink, textData.BundleKey, textData.MultiAttributes, textData.InParams);
			}
			if (textData.Attributes.HasValue)
			{
				return GetText(textData.TextLink, textData.BundleKey, textData.Attributes, textData.InParams);
			}

			return GetText(textData.TextLink, textData.BundleKey, textData.InParams);
		}
	}
}
