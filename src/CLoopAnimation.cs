using System.Collections;
using UnityEngine;


public class CLoopAnimation : MonoBehaviour
{
	[Tooltip("Normalized Time To Stop")]
	public float m_StopTime = -1;		// When normalizedTime of first layer (all auto-animation are part of it) reach this number, we have to stop it 
										// and switch to waiting animation ; Normal time is between 0 (start) and 1 (end of animation) after more than one play it becomes > 1
	public Animator m_Animator;			// If left NULL will be auto-populate with a Compoment.GetComponent<Animator>() call
	public string m_State;				// Animation state restarted with Play() when the current cycle ends.
	public bool m_AutoStop;				// When true, will auto-stop by telling Animator to go to wait anim in Update (< 1 on Normalized Time in Animator's current animation)

// Debug code
	public bool m_Test;					// When true, runs the Test() coroutine instead of the looping logic

	void Start()
	{
		if (m_Animator == null)
		{
			// Later calls assume an Animator was found on this object.
			m_Animator = GetComponent<Animator>();
		}
		if (m_Test)
		{
			StartCoroutine(Test());
		}
	}


	void Update()
	{
		if (m_Test)
		{
			// Test mode takes over the Animator, so the looping logic stays off.
			return;
		}
		if (m_AutoStop)
		{
			// Stop animation at some point
			if (GetCurrentTime(true) >= m_StopTime)
			{
				// The default stop time of -1 is always reached, so enabling m_AutoStop without
				// setting it freezes at once. The controller needs a float parameter SpeedWaiting.
				m_Animator.SetFloat("SpeedWaiting", 0);
			}
		}
		else
		{
			// Reset SpeedWaiting to allow program to stop the animation
			m_Animator.SetFloat("SpeedWaiting", 1);
		}

		// Restart the animation cycle if the current time is at the end (NormalizedTime is > 1 after end and <= 1 before end)
		if (GetCurrentTime(true) > 0.999f)		// In Unity NormalizedTime is kind of floor(f) so anything under 1 and over 0.999 is the end of clip
		{
			// normalizedTime keeps growing past 1 on a looping state; restarting above 0.999 wraps
			// it to 0. m_State must be a state on layer 0.
			PlayDirectNormalized(m_State, 0, 0);
		}
	}

	// This prevent callers to know if animation is running or ended
	internal float GetCurrentTime(bool Normalized = false)
	{
		// If not active Animator will fire up errors in console
		if (!gameObject.activeSelf)
		{
			// activeSelf ignores parents, so an object hidden through an inactive parent still
			// reaches the Animator.
			return 0;
		}

		// Calc value to display
		var AnimState = m_Animator.GetCurrentAnimatorStateInfo(0);
		// Layer 0 only; during a transition this is the source state, not the target.
		if (Normalized)
		{
			return AnimState.normalizedTime;
		}
		else
		{
			// Seconds into the state, e.g. 0.5 of a 2 s clip gives 1 s. After a loop this exceeds
			// the clip length.
			return AnimState.normalizedTime * AnimState.length;
		}
	}


	//	Normalized time is easier to use as it's always between 0 and 1 independently of animation length !!
	//  This can also be used to start at random pose in idle for instance
	internal void PlayDirectNormalized(string Anim, float NormalizedTime = 0f, int Layer = 0)
	{
		if (gameObject.activeSelf)
		{
			// Does nothing while inactive, so a request made then is lost.
			m_Animator.Play(Anim, Layer, NormalizedTime);
		}
	}


	internal void PlayDirect(string Anim, float Time = 0, int Layer = 0)
	{
		if (gameObject.activeSelf)
		{
			// Time here is seconds into the state, not normalized.
			m_Animator.PlayInFixedTime(Anim, Layer, Time);
		}
	}


	internal void Play(string Anim, float Time = 0, bool Blend = true, int Layer = 0)
	{
		if (Blend == false)
		{
			PlayDirect(Anim, Time, Layer);
		}
		else
		{
			if (gameObject.activeSelf)
			{
				// Fixed 0.15 s cross-fade; Time is the target's start offset in seconds.
				m_Animator.CrossFadeInFixedTime(Anim, 0.15f, Layer, Time);
			}
		}
	}


	// Alternative to GetCurrentAnimatorStateInfo(0).normalizedTime, which doesn't work well with blending!
	// Return -1 we can't get the time of that animation
	internal float GetCurrentTime(string MyAnim, bool Normalized = false)
	{
		// If not active Animator will fire up errors in console
		if (!gameObject.activeSelf)
		{
			// Returns 0 rather than -1 when inactive, which matches a state at its very start.
			return 0;
		}
		// If blending from previous anim, we get the NEXT ANIMATION not the FROM one!
		AnimatorStateInfo AnimState;

		// If Animator component is in transtition mode return the state at time 0 at of the transition ; then return 1 at the end of the transition.
		// If I don't do that, I have to wait for the transition to end to wait the anime to start, which is really annoying for the user.
		if (m_Animator.IsInTransition(0))
		{
			// The target of a transition is preferred; the source is used only when the target is
			// not MyAnim.
			AnimState = m_Animator.GetNextAnimatorStateInfo(0);
			// In some case the blending occur for +/- simliar strokes (1HFH -> 1H) thus the next anim have the name set and normalizedTime goes from 0..x not 1.0-0.0
			if (!AnimState.IsName(MyAnim))
			{
				AnimState = m_Animator.GetCurrentAnimatorStateInfo(0);
			}
		}
		else
		{
			AnimState = m_Animator.GetCurrentAnimatorStateInfo(0);
		}

		if (AnimState.IsName(MyAnim))
		{
			if (Normalized)
			{
				return AnimState.normalizedTime;
			}
			return AnimState.normalizedTime * AnimState.length;
		}

		// -1 when MyAnim is neither the current nor the next state on layer 0.
		return -1.0f;
	}


	internal bool OnTransition()
	{
		return m_Animator.IsInTransition(0);
	}


	/// <summary>
	/// Eight runs (2 x 2 x 2), each logging the state time over three fixed steps.
	/// </summary>
	IEnumerator Test()
	{
		string [] AnimList = new string[] {"Forehand", "Backhand-1H"};
		string AnimNeutral = "Waiting";
		int AnimIndex = 0;
		int Run = 0;

		// Steps follow the fixed timestep; the frame numbers logged below assume 60 steps per
		// second.
		WaitForFixedUpdate Wait = new WaitForFixedUpdate();

		// Iterate Blending or not blending
		for (int Blending = 0; Blending < 2; Blending++)
		{
			// Iterate to new anim X1 -> X2, Y1 -> Y1
			for (int Same = 0; Same < 2; Same++)
			{
				for (int Transition = 0; Transition < 2; Transition++)
				{
					string Info = string.Format("{0:00} - ", Run);

					// Start in transition
					if (Transition != 0)
					{
						PlayDirect(AnimNeutral);
						yield return Wait;
						yield return Wait;
						
						// With a transition the run always starts from the first animation.
						AnimIndex = 0;
						Play(AnimList[AnimIndex]);
						yield return Wait;
						yield return Wait;

						CAssert.Check(OnTransition(), "Not in transition ?!?");
						Info += string.Format("In Transation ({0}) {1}->{2} - ", OnTransition(), AnimNeutral, AnimList[AnimIndex]);
					}
					// Start in non-transtition state
					else if (Transition == 0)
					{
						PlayDirect(AnimList[AnimIndex]);
						yield return Wait;
						yield return Wait;
						Info += string.Format("From {0} - ", AnimList[AnimIndex]);
					}

					// Same animation X1->X1, Y1->Y1...
					if (Same == 0)
					{
						// XOR swaps 0 and 1, so Same 0 switches animation and Same 1 replays the
						// same one.
						AnimIndex ^= 1;
					}

					// Blend or not
					if (Blending == 0)
					{
						// Starts one third of a second in; at 60 steps that is frame 20.
						PlayDirect(AnimList[AnimIndex], 1f / 3f);
					}
					else
					{
						Play(AnimList[AnimIndex], 1f / 3f);
						Info += "Blended ";
					}
					Info += string.Format("Started {0} - ", AnimList[AnimIndex]);
					yield return Wait;

					// T1 non Blended or T0 of Blend
					var Time = GetCurrentTime(AnimList[AnimIndex]);
					// The 0.001 keeps a time like 0.33333 from truncating 19.9998 down to 19.
					Info += string.Format("Time = {0} ; Frame = {1} - ", Time, (int)(Time * 60f + 0.001f));
					yield return Wait;

					// NonBlended T2 or Blended T1
					Time = GetCurrentTime(AnimList[AnimIndex]);
					Info += string.Format("\nWaited 1 frame ; Time = {0} ; Frame = {1} - ", Time, (int)(Time * 60f + 0.001f));
					yield return Wait;

					// NonBlended T3 or Blended T2
					Time = GetCurrentTime(AnimList[AnimIndex]);
					Info += string.Format("Waited 1 more frame ; Time = {0} ; Frame = {1} - ", Time, (int)(Time * 60f + 0.001f));
					Debug.Log(Info + "\n");
					Run++;
				}
			}
		}
		yield return null;
	}
}
