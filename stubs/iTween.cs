// Small working replacement for the iTween library: MoveTo, PunchScale and AudioTo over game time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string type;
	bool done;
	double start;
	float time;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	/// <summary>Moves to the hash's "x" and "z" in "time" seconds and ends exactly on them.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween t = Launch(target, "move", (float)args["time"]);
		t.from = target.transform.position;
		t.to = new Vector3((float)args["x"], t.from.y, (float)args["z"]);
	}

	/// <summary>Grows the scale by amount and brings it back.</summary>
	public static void PunchScale(GameObject target, Vector3 amount, float time)
	{
		Launch(target, "punch", time).to = amount;
	}

	public static void AudioTo(GameObject target, float volume, float pitch, float time)
	{
		iTween t = Launch(target, "audio", time);
		AudioSource source = target.GetComponent<AudioSource>();
		t.from = new Vector3(source.volume, source.pitch, 0);
		t.to = new Vector3(volume, pitch, 0);
	}

	/// <summary>One running tween of a kind per object: a new call restarts it, and a punch keeps the scale it started from.</summary>
	static iTween Launch(GameObject target, string type, float time)
	{
		iTween t = null;
		foreach (Component c in target.components)
		{
			iTween running = c as iTween;
			if (running != null && running.type == type && !running.done)
			{
				t = running;
			}
		}
		if (t == null)
		{
			t = target.AddComponent<iTween>();
			t.type = type;
			t.from = target.transform.localScale;
		}
		t.start = Engine.time;
		t.time = time;
		return t;
	}

	void Update()
	{
		float k = (float)Math.Min(1, (Engine.time - start) / time + 1e-6);
		if (type == "move")
		{
			transform.position = k < 1 ? from + (to - from) * k : to;
		}
		else if (type == "punch")
		{
			transform.localScale = from + to * (float)Math.Sin(Math.PI * k);
		}
		else
		{
			AudioSource source = GetComponent<AudioSource>();
			Vector3 v = k < 1 ? from + (to - from) * k : to;
			source.volume = v.x;
			source.pitch = v.y;
		}
		if (k >= 1)
		{
			if (type == "punch")
			{
				transform.localScale = from;
			}
			done = true;
			Destroy(this);
		}
	}
}
