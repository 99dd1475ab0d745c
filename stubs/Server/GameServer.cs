// Stand-in for the game's server: answers each POST with its form fields as a JSON object, and
// keeps and prints a line a request, its path and fields.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json;
using System.Web;

namespace Server
{
	public class GameServer
	{
		public readonly List<string> lines = new List<string> ();
		readonly HttpListener listener = new HttpListener ();

		public GameServer (string prefix)
		{
			listener.Prefixes.Add (prefix);
			listener.Start ();
			listener.BeginGetContext (Answer, null);
		}

		void Answer (IAsyncResult result)
		{
			HttpListenerContext context = listener.EndGetContext (result);
			listener.BeginGetContext (Answer, null);
			var form = HttpUtility.ParseQueryString (new StreamReader (context.Request.InputStream).ReadToEnd ());
			string line = context.Request.Url.AbsolutePath + string.Concat (form.AllKeys.Select (key => " " + key + "=" + form [key]));
			lock(lines){
				lines.Add (line);
			}
			Console.WriteLine ("Server: " + line);
			context.Response.Close (JsonSerializer.SerializeToUtf8Bytes (form.AllKeys.ToDictionary (key => key, key => form [key])), false);
		}
	}
}
