/*
 * Static helpers that turn compact coordinate strings into points, rectangles and map cell
 * indices. Points use "x/y". Rectangles use "x/y" or "x/y/w/h". Lists join entries with commas.
 */
using System;
using System.Collections.Generic;
using Glib.utils;

namespace Brirerix.confs.parsers
{
	public class InfoParserUtils
	{
		public InfoParserUtils()
		{
		}

		/// <summary>
		/// Only the first two parts are read. "3/5" and "3/5/7" both give (3,5). Fewer than two
		/// parts throws ArgumentException, and a non-numeric part makes int.Parse throw.
		/// </summary>
		public static IntPoint parsePoint(string s, char delimiter)
		{
			string[] ss = s.Split(new char[]{delimiter});
			if(ss.Length < 2)
				throw new ArgumentException("invalid point string : " + s);
			return new IntPoint(int.Parse(ss[0]), int.Parse(ss[1]));
		}

		public static IntPoint parsePoint(string s)
		{
			return parsePoint(s, '/');
		}

		/// <summary>
		/// Appends to the caller's list instead of returning a new one. For example "1/2,3/4" adds
		/// (1,2) and (3,4). A null or empty string leaves the list unchanged.
		/// </summary>
		public static void parsePoints(string s, List<IntPoint> array)
		{
			if(s == null || s.Length == 0)
				return;

			string[] points = s.Split(new char[]{','});
			for(int i = 0; i < points.Length; i++)
			{
				array.Add(parsePoint(points[i], '/'));
			}
		}

		//парсинг rect из строки с разделителем '/'
		static public List<IntRectangle> parseRects(string s)
		{
			// An empty string gives an empty list, but s must not be null here.
			if(s.Length == 0)
				return new List<IntRectangle>();

			string[] ss = s.Split(new char[]{','});
			List<IntRectangle> ret = new List<IntRectangle>();

			foreach(string str in ss)
			{
				IntRectangle r = parseRect(str);
				// Entries whose parsed width is 0 are left out of the result.
				if(r.width != 0)
					ret.Add(r);
			}

			return ret;
		}

		/// <summary>
		/// Two parts give a 1x1 rectangle, so "4/7" is x=4, y=7, width 1, height 1. Four parts fill
		/// all fields. Any other count returns IntRectangle.empty unchanged.
		/// </summary>
		static public IntRectangle parseRect(string s)
		{
			IntRectangle r = IntRectangle.empty;

			string[] ss = s.Split(new char[]{'/'});

			switch(ss.Length)
			{
				case 2:
					r.x = int.Parse(ss[0]);
					r.y = int.Parse(ss[1]);
					r.width = r.height = 1;
					break;
				case 4:
					r.x = int.Parse(ss[0]);
					r.y = int.Parse(ss[1]);
					r.width = int.Parse(ss[2]);
					r.height = int.Parse(ss[3]);
						break;
				default:
					break;
			}

			return r;
		}

		/// <summary>
		/// Expands each "x/y/w/h" rectangle into map cell indices using the global map width. Rows
		/// are the outer loop and columns the inner. For example "2/3/2/1" yields the indices for
		/// (2,3) and then (3,3). Entries with fewer than four parts are skipped. Overlapping
		/// rectangles add the same index more than once.
		/// </summary>
		static public List<int> parseRectsToCells(string s)
		{
			if(s == null || s.Length == 0)
				return new List<int>();

			int width = Settings.GLOBAL_MAP_WIDTH;

			string[] ss = s.Split(new char[]{','});
			List<int> ret = new List<int>();

			foreach(string str in ss)
			{
				string[] xywh = str.Split(new char[]{'/'});

				if(xywh.Length < 4)
					continue;

				int x = int.Parse(xywh[0]);
				int y = int.Parse(xywh[1]);
				int w = int.Parse(xywh[2]);
				int h = int.Parse(xywh[3]);

				for(int i = y, n1 = y + h; i < n1; i++)
					for(int j = x, n2 = x + w; j < n2; j++)
					{
						ret.Add(Mat.coorsToIndex(j,i,width));
					}
			}
			return ret;
		}
	}
}
