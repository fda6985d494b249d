// Not a stand-in for any library: the helper that the SDK stand-ins here (Tapjoy, the account SDK) share. An SDK's
// answers reach the game on a later frame, as the real SDKs' do, through a hidden object of the SDK's name that
// the frame loop updates.
using System;
using System.Collections.Generic;
using UnityEngine;

public sealed class SdkAnswers
{
	private readonly string hostName;
	private readonly Queue<Action> pending = new Queue<Action>();
	private Host host;

	public SdkAnswers(string hostName)
	{
		this.hostName = hostName;
	}

	public void Post(Action answer)
	{
		if (host == null)
		{
			// A new host means a new run of the engine: answers for the last one are dropped.
			pending.Clear();
			GameObject owner = new GameObject(hostName);
			UnityEngine.Object.DontDestroyOnLoad(owner);
			host = owner.AddComponent<Host>();
			host.answers = this;
		}
		pending.Enqueue(answer);
	}

	private sealed class Host : MonoBehaviour
	{
		internal SdkAnswers answers;

		void Update()
		{
			// Answers posted while these run wait for the next frame.
			for (int count = answers.pending.Count; count > 0; count--)
				answers.pending.Dequeue()();
		}
	}
}
