/*
 * Formats a timestamp for display: times from today or yesterday get a prefix plus hour and
 * minute, and older ones get the short date.
 */
using System;

namespace Talradex.Time
{
	public class Time
	{
		public static readonly string UserID = "新闻发布系统.Net免费版";
		
		public static string FormatTime(DateTime theTime)
		{
			DateTime yesterday = DateTime.Today.AddDays(-1);
			
			// Future times also land here.
			if (theTime >= DateTime.Today)
			{
				return "今 " + theTime.Hour + ":" + theTime.Minute;
			}
			else if (theTime >= yesterday)
			{
				return "昨 " + theTime.Hour + ":" + theTime.Minute;
			}
			else
			{
				return theTime.ToShortDateString();
			}
		}
	}
}
