// Stand-in for the AnySDK Unity plugin's AnySDKUtil (anysdk namespace): the message helper.
// The stand-in's callback messages are a plain JSON object of strings, e.g. {"code":"0","msg":"init success"}.
using System.Collections.Generic;
using System.Text.Json;

namespace anysdk
{
	public class AnySDKUtil
	{
		/// <summary>The members of a callback message, each value as its text; an empty or unreadable message gives an empty dictionary.</summary>
		public static Dictionary<string, string> stringToDictionary(string msg)
		{
			var dict = new Dictionary<string, string>();
			if (string.IsNullOrEmpty(msg))
				return dict;
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(msg))
				{
					if (doc.RootElement.ValueKind != JsonValueKind.Object)
						return dict;
					foreach (JsonProperty p in doc.RootElement.EnumerateObject())
						dict[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.GetRawText();
				}
			}
			catch (JsonException e)
			{
				UnityEngine.Debug.LogWarning("[AnySDK] unreadable message " + msg + ": " + e.Message);
			}
			return dict;
		}

		// The stand-in's own message format, as its listeners receive it.
		internal static string Message(int code, string msg)
		{
			return JsonSerializer.Serialize(new Dictionary<string, string> { { "code", code.ToString() }, { "msg", msg } });
		}

		// Reports a message to a listener (behaviour, method) kept by setListener; a missing or destroyed listener gets nothing.
		internal static void Report(UnityEngine.MonoBehaviour behaviour, string method, int code, string msg)
		{
			if (behaviour == null || string.IsNullOrEmpty(method))
				return;
			behaviour.gameObject.SendMessage(method, Message(code, msg));
		}
	}
}
