/*
 * Performs one-time application setup: it fixes the frame rate and sleep timeout, installs a
 * culture whose decimal separator is ".", then overwrites fields of Settings from an XML text
 * asset named "settings". Configurate sets its flag before the resource is loaded, so later calls
 * do nothing even when the asset is missing. Each child element's name selects a field, and its
 * "type" and "value" attributes are converted by getPropValue.
 */
using System;
using System.Reflection;
using System.Globalization;
using System.Threading;
using Glib.xml;
using Glib.utils;
using UnityEngine;
using System.Xml;

namespace Brirerix
{
public static class SettingsConfiguration
{
	private static bool _isConfigurated;

	public static void Configurate()
	{
		if (_isConfigurated) return;
		
		Application.targetFrameRate = 60;
		Screen.sleepTimeout = 60;
		_isConfigurated = true;

		// This runs before parsing because Single.Parse uses the current culture, so a value such
		// as "0.5" then reads as one half.
		configurateCulture();

		TextAsset data = (TextAsset)Resources.Load("settings", typeof(TextAsset));
		
		if (!data) return;
		
		XmlDocument document = new XmlDocument();
		document.LoadXml(data.text);
		
		global::Glib.xml.XML xml = new global::Glib.xml.XML(document.DocumentElement);
		parseConfigurationXML(xml);
	}
	
	private static void parseConfigurationXML(global::Glib.xml.XML xml)
	{
		foreach(global::Glib.xml.XML savedProp in xml.Children())
		{
			Type settingsType = typeof(Settings);
			// The value is converted before the field lookup, so an unsupported type throws even
			// for an element whose name matches no field.
			object propValue = getPropValue(savedProp.GetAttribute("type", null), savedProp.GetAttribute("value", null));
			
			FieldInfo field = settingsType.GetField(savedProp.Name());
			if (field == null)
			{
				continue;
			}
			
			// For a static field, reflection ignores the target argument.
			field.SetValue(settingsType, propValue);
		}
	}
	
	private static object getPropValue(string type, string value)
	{
		switch (type) 
		{
			case "bool":
			{
				// Only the exact lowercase "true" yields true, so "True" or "1" gives false.
				return value == "true";
			}
			case "int":
			{
				return Int32.Parse(value);
			}
			case "long":
			{
				return Int64.Parse(value);
			}
			case "string":
			{
				return value;
			}
			case "float":
			{
				return Single.Parse(value);
			}
			default:
				throw new Exception(string.Format("Unsupported prop type {0}", type));
		}
	}
	
	private static void configurateCulture()
	{
		/**
		 * Only NumberDecimalSeparator has been checked. 
		 */
		CultureInfo customCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
		customCulture.NumberFormat.NumberDecimalSeparator = ".";
		Thread.CurrentThread.CurrentCulture = customCulture;
	}
}
}
