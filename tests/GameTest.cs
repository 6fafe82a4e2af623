// What every test starts from: a reset engine with the example's scenes, the ads settings as the
// code ships them but read from this machine, and one test at a time.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	static readonly FieldInfo[] settings = typeof(AdIDs).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !f.IsLiteral).ToArray();
	static readonly object[] shipped = settings.Select(f => f.GetValue(null)).ToArray();
	public static readonly string ShippedXml = new Uri(Path.Combine(AppContext.BaseDirectory, "Resources", "allcomman.xml")).AbsoluteUri;
	public const string Nowhere = "http://127.0.0.1:9/none.xml";

	protected GameTest()
	{
		Engine.Reset();
		Scenes.Register();
		for (int i = 0; i < settings.Length; i++) settings[i].SetValue(null, shipped[i]);
		AdIDs.XML_Url = AdIDs.Backup_XML_Url = ShippedXml;
		AdMobAndroid.Requests.Clear();
		AdMobAndroid.Displayed = 0;
	}

	protected static void Load(string level)
	{
		Application.LoadLevel(level);
		Engine.Frame();
		Engine.Frame();
	}

	protected static void Press(KeyCode key) { Engine.Keys.Add(key); Engine.Frame(); Engine.Keys.Clear(); }

	protected static void NoScriptErrors() { Assert.Empty(Engine.Exceptions); }
}

// Serves one XML text on a loopback port ({url} in it becomes its own URL), and a small PNG at any
// path that ends in .png.
public sealed class XmlServer : IDisposable
{
	readonly HttpListener listener = new HttpListener();
	public readonly string Url;

	public XmlServer(string xml)
	{
		int port = 20000 + Environment.ProcessId % 20000;
		Url = "http://127.0.0.1:" + port + "/ads.xml";
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		byte[] body = Encoding.UTF8.GetBytes(xml.Replace("{url}", Url)), png = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Resources", "PlayButton.png"));
		new Thread(() =>
		{
			try
			{
				while (listener.IsListening)
				{
					HttpListenerContext context = listener.GetContext();
					byte[] data = context.Request.Url.AbsolutePath.EndsWith(".png") ? png : body;
					context.Response.OutputStream.Write(data, 0, data.Length);
					context.Response.Close();
				}
			}
			catch (Exception) { }
		}) { IsBackground = true }.Start();
	}

	public void Dispose() { listener.Close(); }
}
