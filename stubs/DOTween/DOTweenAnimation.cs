// Stand-in for DOTween's DOTweenAnimation: no animation is drawn here (a renderer is not rebuilt);
// it keeps which way it last played.
using UnityEngine;

namespace DG.Tweening
{
	public class DOTweenAnimation : Component
	{
		public bool playedForward;

		public void DOPlayForward ()
		{
			playedForward = true;
		}

		public void DOPlayBackwards ()
		{
			playedForward = false;
		}

		public void DORestart (bool fromHere = false)
		{
			playedForward = true;
		}

		public void DORestartById (string id)
		{
			playedForward = true;
		}
	}
}
