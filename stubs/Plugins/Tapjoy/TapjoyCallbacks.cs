// Stand-in for the Tapjoy Unity SDK's receiving object: the SDK's answers reach the game on a later frame,
// through a hidden object that the frame loop updates.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TapjoyUnity
{
	internal class TapjoyCallbacks : MonoBehaviour
	{
		private static TapjoyCallbacks instance;
		private static readonly Queue<Action> pending = new Queue<Action>();

		internal static void Post(Action answer)
		{
			if (instance == null)
			{
				// A new host means a new run of the engine: answers for the last one are dropped.
				pending.Clear();
				GameObject host = new GameObject("TapjoyUnity");
				DontDestroyOnLoad(host);
				instance = host.AddComponent<TapjoyCallbacks>();
			}
			pending.Enqueue(answer);
		}

		void Update()
		{
			// Answers posted while these run wait for the next frame.
			for (int count = pending.Count; count > 0; count--)
				pending.Dequeue()();
		}
	}
}
