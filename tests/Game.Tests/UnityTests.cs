using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class UnityTests
{
	static void Run(float seconds)
	{
		for (float t = 0f; t < seconds - 0.001f; t += 0.05f)
		{
			PlayerLoop.Frame(0.05f);
		}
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
