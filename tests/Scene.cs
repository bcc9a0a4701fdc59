using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a new engine, offline: requests go to a proxy where nothing listens.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		Offline();
		foreach (System.Reflection.FieldInfo f in typeof(AppInAppGetter).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
			f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
	}

	/// <summary>Requests go to a proxy where nothing listens.</summary>
	protected static void Offline() { System.Net.Http.HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9"); }

	protected static Sprite SpriteOf(int width, int height)
	{
		return Sprite.Create(new Texture2D(width, height, TextureFormat.RGBA32, false), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
	}

	/// <summary>The remote settings reply, its two images served too.</summary>
	protected static void ServeRemote(LocalServer server, string privacy, string policy)
	{
		server.Files["/ac.png"] = Png(64, 32);
		server.Files["/end.png"] = Png(32, 32);
		server.Add("/remote.xml", "<?xml version=\"1.0\"?><remote><privacy>" + privacy + "</privacy><policy>" + policy + "</policy><gifID1>a,b,c,d</gifID1><gifimg1>"
			+ server.Url("/ac.png") + "</gifimg1><gifIDEnd>e,f,g,h</gifIDEnd><gifimgEnd>" + server.Url("/end.png") + "</gifimgEnd></remote>");
	}

	/// <summary>An inactive object with the components, as a scene holds it before the load activates it.</summary>
	protected static GameObject Obj(string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	protected static T Add<T>(string name, params Type[] others) where T : Component
	{
		return Obj(name, others.Append(typeof(T)).ToArray()).GetComponent<T>();
	}

	protected static void Activate(params object[] all)
	{
		foreach (object o in all) (o as GameObject ?? ((Component)o).gameObject).SetActive(true);
	}

	protected static AudioClip Clip(float seconds)
	{
		return AudioClip.Create("clip", (int)(seconds * 1000), 1, 1000, false);
	}

	protected static Collider2D Target(string name)
	{
		return Add<BoxCollider2D>(name);
	}

	/// <summary>Keeps two colliders touching for the frames, as a held drag does.</summary>
	protected static void Rub(Component tool, Component spot, int frames)
	{
		Engine.Touch(tool.gameObject, spot.gameObject);
		for (int i = 0; i < frames; i++) Engine.Frame(0.02f);
	}

	protected static EffDoneAction Effects()
	{
		EffDoneAction eff = Add<EffDoneAction>("Eff");
		eff.Eff = new GameObject("Star");
		Activate(eff);
		return eff;
	}

	protected static SoundEffect Sound()
	{
		SoundEffect sound = Add<SoundEffect>("BGScreen", typeof(AudioSource));
		sound.audioFinishAction = Clip(0.2f);
		Activate(sound);
		return sound;
	}

	/// <summary>An action's finish: the effect made where it should be, the finish sound playing.</summary>
	protected static void AssertFinish(SoundEffect sound, Component at)
	{
		GameObject star = GameObject.Find("Star(Clone)");
		Assert.True(star != null, "no effect");
		Assert.Equal(at.transform.position.ToString(), star.transform.position.ToString());
		Assert.True(sound.audio.isPlaying, "no finish sound");
		UnityEngine.Object.Destroy(star);
	}

	protected static T Place<T>(T c, float x, float y) where T : Component
	{
		c.transform.position = new Vector3(x, y, 0);
		return c;
	}

	protected static byte[] Png(int width, int height)
	{
		return new Texture2D(width, height, TextureFormat.RGBA32, false).EncodeToPNG();
	}
}

/// <summary>An HTTP server on 127.0.0.1 that serves the test's files, also when asked as a proxy.</summary>
public sealed class LocalServer : IDisposable
{
	readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
	public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();

	public LocalServer()
	{
		listener.Start();
		Task.Run(Serve);
		Add("/", "ok");
	}

	public string Url(string path)
	{
		return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + path;
	}

	public void Add(string path, string text) { Files[path] = Encoding.UTF8.GetBytes(text); }

	/// <summary>Sends every request of the game, the connection check's included, to this server.</summary>
	public void Online() { System.Net.Http.HttpClient.DefaultProxy = new WebProxy(Url("")); }

	async Task Serve()
	{
		while (true)
		{
			TcpClient client;
			try { client = await listener.AcceptTcpClientAsync(); } catch (Exception) { return; }
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				StreamReader reader = new StreamReader(stream);
				string target = (await reader.ReadLineAsync()).Split(' ')[1];
				while (!string.IsNullOrEmpty(await reader.ReadLineAsync())) { }
				byte[] body;
				bool found = Files.TryGetValue(target.StartsWith("http") ? new Uri(target).AbsolutePath : target, out body);
				body = body ?? new byte[0];
				byte[] head = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
				await stream.WriteAsync(head);
				await stream.WriteAsync(body);
			}
		}
	}

	public void Dispose() { listener.Stop(); }
}
