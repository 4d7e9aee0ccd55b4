/*
 * Turns user-entered text into strings ready to display as HTML. StrEncode swaps ASCII single
 * quotes for a full-width quote and trims the end. HtmlEncode turns line breaks into <br> and
 * pairs of spaces into full-width spaces. UbbCode runs HtmlEncode, then applies a fixed series of
 * regex rewrites that turn bracket tags such as [b]...[/b] into HTML, and appends the _copyright
 * footer, as HtmlEncode2 also does. NoUbb instead strips bracket tag pairs and keeps their inner
 * text.
 */
using System;
using System.Text.RegularExpressions;

namespace Talradex.Encode   
{
	public sealed class Encode
	{
		//免费版本标记
		public static readonly string UserID="示例新闻.Net免费版";
		/// <summary>
		/// Footer markup appended by HtmlEncode2 and UbbCode; it is not readonly, but no method in
		/// this class assigns it.
		/// </summary>
		static string _copyright=" <div style=\"width:98%;text-align:right;font-size:9pt\"><a href=http://www.news-sample.example/ title=示例科技Asp.Net新闻系统><font class=gray>（示例新闻.Net）</font></a></div>";
		public static string Copyright
		{
			get{return _copyright;}
		}
		//转换字符串中的单引号
		public static string StrEncode(string str)
		{
			// After this Replace the result holds no ASCII single quote; TrimEnd then drops
			// trailing whitespace, so "it's  " becomes "it’s". A null argument throws
			// NullReferenceException.
			str=str.Replace("'","’");
			str=str.TrimEnd();
			return str;
		}
		//转换输入的文本使其在页面正常显示
		public static string HtmlEncode(string str)
		{
			// Char 10 is LF and char 13 is CR.
			char newline=Convert.ToChar(10);
			char enter=Convert.ToChar(13);
			// CR is removed before LF is converted, so a "\r\n" line end leaves a single LF and
			// yields exactly one <br>.
			str=str.Replace(Convert.ToString(enter),"");
			// Replace scans left to right without overlap, so three spaces become one full-width
			// space plus one ordinary space.
			str=str.Replace("  ","　");
			str=str.Replace(Convert.ToString(newline),"<br>");
			return str;
		}
		//还原html中的尖括号
		public static string HtmlEncode2(string str)
		{
			// Only these two entities are reversed; others such as &amp; are left as they are.
			str=str.Replace("&gt;",">");
			str=str.Replace("&lt;","<");
			return(str+_copyright);
		}
		//替换UbbCode（编辑器中的方法）
		public static string UbbCode(string str)
		{
			// HtmlEncode runs first, so line breaks are already <br>. Because "." does not match
			// "\n", this lets the .+? groups below span text that was typed on several lines.
			// Multiline changes only ^ and $, and no pattern here uses them.
			str=HtmlEncode(str);
			// Lazy groups pair each opening tag with the nearest closing tag. "[b]a[b]c[/b]d[/b]"
			// becomes "<b>a[b]c</b>d[/b]".
			str=Regex.Replace(str,Regex.Escape("[url]")+"(?<url>.+?)"+Regex.Escape("[/url]"),"<a href='${url}' target=_blank>${url}</a>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			// The literal "[url]" above cannot match "[url=", so named links reach this pattern
			// unchanged.
			str=Regex.Replace(str,Regex.Escape("[url")+"=(?<url>.+?)](?<name>.+?)"+Regex.Escape("[/url]"),"<a href='${url}' target=_blank>${name}</a>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			str=Regex.Replace(str,Regex.Escape("[email]")+"(?<email>.+?)"+Regex.Escape("[/email]"),"<a href='mailto:${email}' target=_blank>${email}</a>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			str=Regex.Replace(str,Regex.Escape("[email")+"=(?<email>.+?)](?<name>.+?)"+Regex.Escape("[/email]"),"<a href='mailto:${email}' target=_blank>${name}</a>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			str=Regex.Replace(str,Regex.Escape("[flash]")+"(?<flash>.+?)"+Regex.Escape("[/flash]"),"<OBJECT codeBase=http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=4,0,2,0 classid=clsid:D27CDB6E-AE6D-11cf-96B8-444553540000 width=500 height=400><PARAM NAME=movie VALUE='${flash}'><PARAM NAME=quality VALUE=high><embed src='${flash}' quality=high pluginspage='http://www.macromedia.com/shockwave/download/index.cgi?P1_Prod_Version=ShockwaveFlash' type='application/x-shockwave-flash' width=500 height=400></embed>${flash}</OBJECT>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			// Width and height accept digits only, so "[dir=300,200]x[/dir]" gives width=300
			// height=200, while a non-numeric size leaves the tag as plain text.
			str=Regex.Replace(str,Regex.Escape("[dir")+"=(?<width>[0-9]+?),(?<height>[0-9]+?)](?<url>.+?)"+Regex.Escape("[/dir]"),"<object classid=clsid:166B1BCA-3F9C-11CF-8075-444553540000 codebase=http://download.macromedia.com/pub/shockwave/cabs/director/sw.cab#version=7,0,2,0 width=${width} height=${height}><param name=src value=${url}><embed src=${url} pluginspage=http://www.macromedia.com/shockwave/download/ width=${width} height=${height}></embed></object>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			str=Regex.Replace(str,Regex.Escape("[rm")+"=(?<width>[0-9]+?),(?<height>[0-9]+?)](?<url>.+?)"+Regex.Escape("[/rm]"),"<OBJECT classid=clsid:CFCDAA03-8BE4-11cf-B84B-0020AFBBCCFA class=OBJECT id=RAOCX width=${width} height=${height}><PARAM NAME=SRC VALUE=${url}><PARAM NAME=CONSOLE VALUE=Clip1><PARAM NAME=CONTROLS VALUE=imagewindow><PARAM NAME=AUTOSTART VALUE=true></OBJECT><br><OBJECT classid=CLSID:CFCDAA03-8BE4-11CF-B84B-0020AFBBCCFA height=32 id=video2 width=${width}><PARAM NAME=SRC VALUE=${url}><PARAM NAME=AUTOSTART VALUE=-1><PARAM NAME=CONTROLS VALUE=controlpanel><PARAM NAME=CONSOLE VALUE=Clip1></OBJECT>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			str=Regex.Replace(str,Regex.Escape("[mp")+"=(?<width>[0-9]+?),(?<height>[0-9]+?)](?<url>.+?)"+Regex.Escape("[/mp]"),"<object align=middle classid=CLSID:22d6f312-b0f6-11d0-94ab-0080c74c7e95 class=OBJECT id=MediaPlayer width=${width} height=${height} ><param name=ShowStatusBar value=-1><param name=Filename value=${url}><embed type=application/x-oleobject codebase=http://activex.microsoft.com/activex/controls/mplayer/en/nsmp2inf.cab#Version=5,1,52,701 flename=mp src=${url}  width=${width} height=${height}></embed></object>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			str=Regex.Replace(str,Regex.Escape("[qt")+"=(?<width>[0-9]+?),(?<height>[0-9]+?)](?<url>.+?)"+Regex.Escape("[/qt]"),"<embed src=${url} width=${width} height=${height} autoplay=true loop=false controller=true playeveryframe=false cache=false scale=TOFIT bgcolor=#000000 kioskmode=false targetcache=false pluginspage=http://www.apple.com/quicktime/>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			str=Regex.Replace(str,Regex.Escape("[img]")+"(?<img>.+?)"+Regex.Escape("[/img]"),"<img src='${img}' border=0>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			str=Regex.Replace(str,Regex.Escape("[color")+"=(?<color>.+?)](?<text>.+?)"+Regex.Escape("[/color]"),"<font color='${color}'>${text}</font>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			str=Regex.Replace(str,Regex.Escape("[face")+"=(?<face>.+?)](?<text>.+?)"+Regex.Escape("[/face]"),"<font face='${face}'>${text}</font>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			// Adds a fixed icon path before the link text.
			str=Regex.Replace(str,Regex.Escape("[down")+"=(?<file>.+?)](?<text>.+?)"+Regex.Escape("[/down]"),"<img src='pic/down.gif'> <a href='${file}' target='_blank'>${text}</a>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			str=Regex.Replace(str,Regex.Escape("[align")+"=(?<align>.+?)](?<text>.+?)"+Regex.Escape("[/align]"),"<div align='${align}'>${text}</div>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			str=Regex.Replace(str,Regex.Escape("[quote]")+"(?<text>.+?)"+Regex.Escape("[/quote]"),"<blockquote>${text}</blockquote>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			str=Regex.Replace(str,Regex.Escape("[fly]")+"(?<text>.+?)"+Regex.Escape("[/fly]"), "<marquee width=90% behavior=alternate scrollamount=3>${text}</marquee>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			str=Regex.Replace(str,Regex.Escape("[move]")+"(?<text>.+?)"+Regex.Escape("[/move]"), "<marquee scrollamount=3>${text}</marquee>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			// The lazy groups split at the first two commas. "[glow=255,red,2]hi[/glow]" gives
			// width 255, color red and strength 2.
			str=Regex.Replace(str,Regex.Escape("[glow=")+"(?<width>.+?),(?<color>.+?),(?<strength>.+?)](?<text>.+?)"+Regex.Escape("[/glow]"), "<table width=${width} style='filter:glow(color=${color}, strength=${strength})'>${text}</table>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			str=Regex.Replace(str,Regex.Escape("[shadow=")+"(?<width>.+?),(?<color>.+?),(?<direction>.+?)](?<text>.+?)"+Regex.Escape("[/shadow]"), "<table width=${width} style='filter:shadow(color=${color}, direction=${direction})'>${text}</table>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			str=Regex.Replace(str,Regex.Escape("[i]")+"(?<text>.+?)"+Regex.Escape("[/i]"),"<i>${text}</i>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			str=Regex.Replace(str,Regex.Escape("[u]")+"(?<text>.+?)"+Regex.Escape("[/u]"),"<u>${text}</u>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			str=Regex.Replace(str,Regex.Escape("[b]")+"(?<text>.+?)"+Regex.Escape("[/b]"),"<b>${text}</b>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			// The text group here is greedy, unlike the others. With "[size=2]a[/size]
			// [size=3]b[/size]" it runs to the last [/size] and yields "<font size='2'>a[/size]
			// [size=3]b</font>".
			str=Regex.Replace(str,Regex.Escape("[size")+"=(?<size>.+?)](?<text>.+)"+Regex.Escape("[/size]"),"<font size='${size}'>${text}</font>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			// [*] items are rewritten before the list patterns, so list bodies already hold <li>
			// elements when they are wrapped.
			str=Regex.Replace(str,Regex.Escape("[*]")+"(?<text>.+?)"+Regex.Escape("[/*]"),"<li>${text}</li>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			str=Regex.Replace(str,Regex.Escape("[list]")+"(?<text>.+?)"+Regex.Escape("[/list]"),"<ul>${text}</ul>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			// The literal "[list]" above cannot match "[list=", so numbered lists reach this
			// pattern.
			str=Regex.Replace(str,Regex.Escape("[list=")+"(?<type>.+?)](?<text>.+?)"+Regex.Escape("[/list]"),"<ol type=${type}>${text}</ol id=${type}>",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			return(str+_copyright);
		}
		//去除UBB标记
		public static string NoUbb(string str)
		{
			// The opening and closing names need not agree, since both are matched by ".+?]". For
			// example, "[url=x]site[/url]" becomes "site". Only one level is removed per match:
			// "[b][i]x[/i][/b]" becomes "[i]x[/b]". A "[" with no matching closing tag stays.
			str=Regex.Replace(str,Regex.Escape("[")+".+?](?<text>.+?)"+Regex.Escape("[/")+".+?]","${text}",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			return(str);
		}
	}
}
