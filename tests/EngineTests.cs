/*
 * Checks that a DOTween move and the Points pop-up progress only as simulated frames run, and that
 * the pop-up object is gone by about 3.1 s.
 */
using DG.Tweening;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EngineTests {
	[Fact]
	public void TweenAndInvokeTakeEffectOverFrames() {
		Engine.Reset();
		GameObject go = new GameObject("Points");
		go.AddComponent<Animator>();
		Points points = go.AddComponent<Points>();
		points.transform.DOLocalMoveY(2f, 1f).SetEase(Ease.Linear);
		points.Show();
		SceneBuilder.Wait(0.5f);
		// The move is linear over one second from y 0 to 2, so it sits near 1 at 0.5 s.
		Assert.InRange(go.transform.localPosition.y, 0.9f, 1.1f);
		Assert.True(go.GetComponent<Animator>().GetBool("ShowBonus"));
		SceneBuilder.Wait(2.6f);
		Assert.Equal(2f, go.transform.localPosition.y, 3);
		Assert.True(go == null);
	}
}
