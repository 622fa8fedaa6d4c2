using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class UnityTests
{
	internal static void Run(float seconds)
	{
		for (float t = 0f; t < seconds - 0.001f; t += 0.05f)
		{
			PlayerLoop.Frame(0.05f);
		}
	}

	[Fact]
	public void ParticleRandomShowsSubEffectsOneByOneFromItsCoroutine()
	{
		GameObject go = new GameObject("rain");
		go.SetActive(false);
		particleRandom effect = go.AddComponent<particleRandom>();
		effect.particleList = new GameObject[] { new GameObject("drop0"), new GameObject("drop1") };
		effect.startDelayTime = 1;
		effect.EveryDelayTime = 0.5f;
		go.SetActive(true);
		Assert.False(effect.particleList[0].activeSelf);
		Run(0.9f);
		Assert.False(effect.particleList[0].activeSelf);
		Run(0.2f);
		Assert.True(effect.particleList[0].activeSelf);
		Assert.False(effect.particleList[1].activeSelf);
		Run(0.5f);
		Assert.True(effect.particleList[1].activeSelf);
		Object.Destroy(go);
	}

	[Fact]
	public void ViewLoadsAsTreeWithBoundFields()
	{
		GameObject view = (GameObject)Resources.Load("UnityTests/rain");
		Assert.Same(view, Resources.Load("UnityTests/rain", typeof(GameObject)));
		Assert.Null(GameObject.Find("rain"));
		particleRandom effect = Object.Instantiate(view).GetComponent<particleRandom>();
		Transform drops = effect.transform.Find("drops");
		Assert.Equal(new[] { drops.GetChild(0).gameObject, drops.GetChild(1).gameObject }, effect.particleList);
		Assert.Equal(2, effect.startDelayTime);
		Assert.Equal(new Vector3(1f, 2f, 3f), effect.particleList[0].GetComponent<BoxCollider>().size);
		Assert.Equal("two words", effect.particleList[1].GetComponent<UILabel>().text);
		Assert.False(view.transform.Find("drops/drop1").gameObject.activeSelf);
		Assert.True(view.transform.Find("drops/drop0").gameObject.activeSelf);
		Assert.False(effect.particleList[0].activeSelf);
		Assert.NotNull(Resources.Load("UnityTests/missing", typeof(Texture2D)));
		Assert.Null(Resources.Load("UnityTests/missing"));
		Object.Destroy(effect.gameObject);
	}

	[Fact]
	public void WwwGetsAndPostsOverHttp()
	{
		HttpListener listener = new HttpListener();
		System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Task server = Task.Run(() =>
		{
			for (int i = 0; i < 3; i++)
			{
				HttpListenerContext ctx = listener.GetContext();
				string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
				ctx.Response.StatusCode = ctx.Request.Url.AbsolutePath == "/missing" ? 404 : 200;
				byte[] reply = Encoding.UTF8.GetBytes(ctx.Request.HttpMethod + " " + body);
				ctx.Response.OutputStream.Write(reply, 0, reply.Length);
				ctx.Response.Close();
			}
		});
		string url = "http://127.0.0.1:" + port + "/";
		WWWForm form = new WWWForm();
		form.AddField("id", "a b");
		WWW[] requests = { new WWW(url + "list"), new WWW(url + "login", form), new WWW(url + "missing") };
		foreach (WWW w in requests)
		{
			Assert.True(SpinWait.SpinUntil(() => w.isDone, 5000));
		}
		listener.Stop();
		Assert.Equal("GET ", requests[0].text);
		Assert.Null(requests[0].error);
		Assert.Equal("POST id=a+b", requests[1].text);
		Assert.StartsWith("404", requests[2].error);
	}

	[Fact]
	public void SelfDestroyRemovesItsTreeAfterTimer()
	{
		GameObject go = new GameObject("effect");
		GameObject child = new GameObject("spark");
		child.transform.parent = go.transform;
		SelfDestroy self = go.AddComponent<SelfDestroy>();
		self.timer = 0.5f;
		self.DestroyObject();
		Run(0.3f);
		Assert.True(go != null && child != null);
		Run(0.3f);
		Assert.True(go == null);
		Assert.True(child == null);
		Assert.Null(GameObject.Find("effect"));
	}

	class Recorder : MonoBehaviour
	{
		public List<string> log = new List<string>();

		void Awake() { log.Add("Awake"); }
		void OnEnable() { log.Add("OnEnable"); }
		IEnumerator Start()
		{
			log.Add("Start");
			yield return new WaitForSeconds(0.2f);
			log.Add("waited");
			yield return StartCoroutine(Inner());
			log.Add("after inner");
		}
		IEnumerator Inner()
		{
			yield return null;
			log.Add("inner");
		}
		void Update() { if (!log.Contains("Update")) log.Add("Update"); }
		void LateUpdate() { if (!log.Contains("LateUpdate")) log.Add("LateUpdate"); }
		void Ping() { log.Add("Ping"); }
		void OnDisable() { log.Add("OnDisable"); }
		void OnDestroy() { log.Add("OnDestroy"); }
	}

	[Fact]
	public void MessagesCoroutinesAndInvokesRunInUnityOrder()
	{
		GameObject go = new GameObject("recorder");
		go.SetActive(false);
		Recorder r = go.AddComponent<Recorder>();
		Assert.Empty(r.log);
		go.SetActive(true);
		r.Invoke("Ping", 0.1f);
		Run(0.5f);
		Object.Destroy(go);
		PlayerLoop.Frame(0.05f);
		Assert.Equal(new[] { "Awake", "OnEnable", "Start", "Update", "LateUpdate", "Ping", "waited", "inner", "after inner", "OnDisable", "OnDestroy" }, r.log);
	}

	class Holder : MonoBehaviour
	{
		public GameObject target;
		public List<int> values = new List<int>();
		[SerializeField]
		Transform hidden;
		int notSerialized;

		public Transform Hidden { get { return hidden; } set { hidden = value; } }
		public int NotSerialized { get { return notSerialized; } set { notSerialized = value; } }
	}

	[Fact]
	public void InstantiateCopiesTreeAndRemapsInnerReferences()
	{
		GameObject original = new GameObject("item");
		GameObject icon = new GameObject("icon");
		icon.transform.parent = original.transform;
		icon.transform.localPosition = new Vector3(1f, 2f, 3f);
		icon.SetActive(false);
		Holder h = original.AddComponent<Holder>();
		h.target = icon;
		h.Hidden = original.transform;
		h.values.Add(7);
		h.NotSerialized = 5;
		Holder copy = Object.Instantiate(h);
		Assert.Equal("item(Clone)", copy.name);
		Assert.NotSame(icon, copy.target);
		Assert.Same(copy.transform.Find("icon").gameObject, copy.target);
		Assert.False(copy.target.activeSelf);
		Assert.Equal(new Vector3(1f, 2f, 3f), copy.target.transform.localPosition);
		Assert.Same(copy.transform, copy.Hidden);
		Assert.NotSame(h.values, copy.values);
		Assert.Equal(new List<int> { 7 }, copy.values);
		Assert.Equal(0, copy.NotSerialized);
		Object.DestroyImmediate(original);
		Object.DestroyImmediate(copy.gameObject);
	}
}
