/*
 * Drives CLoopAnimation on the stub Animator, whose clips all last one second, through whole
 * frames and checks the state it plays, its SpeedWaiting float, its test coroutine's log and the
 * time it reports per state.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public partial class ScriptTests
{
	/// <summary>
	/// The Animator is attached first, so it is already on the object when CLoopAnimation receives
	/// Awake and OnEnable; m_State is set after those but before Start, which only the first frame
	/// sends.
	/// </summary>
	static CLoopAnimation Animated()
	{
		var Obj = new GameObject("Animated");
		Obj.AddComponent<Animator>();
		var Loop = Obj.AddComponent<CLoopAnimation>();
		Loop.m_State = "Idle";
		return Loop;
	}


	[Fact]
	public void LoopAnimationRestartsItsStateWhenTheCycleEnds()
	{
		var Loop = Animated();
		// 70 frames of 1/60 s are about 1.17 s: one full one-second clip and roughly 0.17 of the
		// next.
		Play(70);
		Assert.Same(Loop.GetComponent<Animator>(), Loop.m_Animator);
		var State = Loop.m_Animator.GetCurrentAnimatorStateInfo(0);
		Assert.True(State.IsName("Idle"));
		Assert.InRange(State.normalizedTime, 0.1f, 0.2f);
	}


	[Fact]
	public void SpeedWaitingStopsOnlyWithAutoStop()
	{
		var Stopper = Animated();
		Stopper.m_AutoStop = true;
		Stopper.m_StopTime = 0.5f;
		var Looper = Animated();
		Stopper.GetComponent<Animator>().SetFloat("SpeedWaiting", 0.5f);
		Looper.GetComponent<Animator>().SetFloat("SpeedWaiting", 0.5f);
		// 20 frames are 0.33 s, short of the 0.5 s stop time; 40 frames are 0.67 s, past it.
		Play(20);
		Assert.Equal((0.5f, 1f), (Stopper.m_Animator.GetFloat("SpeedWaiting"), Looper.m_Animator.GetFloat("SpeedWaiting")));
		Play(20);
		Assert.Equal(0, Stopper.m_Animator.GetFloat("SpeedWaiting"));
	}


	[Fact]
	public void TestCoroutineLogsItsEightRuns()
	{
		Animated().m_Test = true;
		var Log = Capture(() => Play(100));
		Assert.DoesNotContain("Failed Assert", Log);
		Assert.Equal(Enumerable.Range(0, 8).Select(Run => Run.ToString("00")), Regex.Matches(Log, @"^(\d\d) - ", RegexOptions.Multiline).Select(Run => Run.Groups[1].Value));
		Assert.Equal(8, Regex.Matches(Log, @"Started [^ ]+ - Time = [\d.]+ ; Frame = 21 - \nWaited 1 frame ; Time = [\d.]+ ; Frame = 22 - Waited 1 more frame ; Time = [\d.]+ ; Frame = 23 - ").Count);
	}


	[Fact]
	public void CurrentTimeOfAStateFollowsTransitions()
	{
		var Loop = Animated();
		Play(1);
		Loop.PlayDirect("Forehand", 0.5f);
		Assert.Equal(-1, Loop.GetCurrentTime("Backhand-1H"));
		Loop.Play("Backhand-1H", 0.25f);
		Assert.Equal((0.5f, 0.25f), (Loop.GetCurrentTime("Forehand"), Loop.GetCurrentTime("Backhand-1H")));
		Loop.gameObject.SetActive(false);
		Assert.Equal(0, Loop.GetCurrentTime("Forehand"));
	}
}
