// Stand-in for DOTween (DG.Tweening): a tween ends at the next engine frame, with the target's scale
// as it was, then calls back. Not DOTween's code.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public class Tweener
	{
		internal Action m_OnComplete;

		public Tweener OnComplete(Action action)
		{
			m_OnComplete = action;
			return this;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato)
		{
			Tweener tween = new Tweener();
			Vector3 scale = target.localScale;
			Engine.tweens.Add(() =>
			{
				target.localScale = scale;
				tween.m_OnComplete?.Invoke();
			});
			return tween;
		}
	}
}
