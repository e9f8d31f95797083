// The start: one object per script, two seconds of frames through the stand-in engine (stubs/UnityEngine), and what each script did.
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		// Check is called once with a true condition and once with a false one, each with its own
		// message string.
		CAssert.Check(true, "never logged");
		CAssert.Check(1 + 1 == 3, "1 + 1 == 3");

		var Sb = new CStringBuilder();
		// The result of the + chain and * 3 is assigned back to Sb, so CStringBuilder's operators
		// must yield a CStringBuilder.
		Sb = (Sb + "ab" + 1 + '-') * 3;
		Console.WriteLine("CStringBuilder: " + Sb + " (Length " + Sb.Length + ")");

		var Smooth = new SSmoothFps();
		Smooth.Init(4);
		// Four delta times totalling 0.08 s are fed after Init(4).
		foreach (var DeltaTime in new[] { 0.01f, 0.02f, 0.02f, 0.03f })
		{
			Smooth.Update(DeltaTime);
		}
		Console.WriteLine("SSmoothFps: " + Smooth.Get() + " fps over 4 frames");

		// Each GameObject joins PlayerLoop.m_Scene active, so AddComponent runs Awake and OnEnable
		// at once, while Start waits for the first Frame.
		var Intro = new GameObject("Intro");
		Intro.AddComponent<CDeactivateOnStart>();
		var Singleton = new GameObject("Singleton");
		Singleton.AddComponent<CDontDestroyOnLoad>();
		new GameObject("Hud").AddComponent<CDrawFps>();
		var Visible = new GameObject("Visible").AddComponent<CIsVisible>();
		var Locked = new GameObject("Locked").AddComponent<CLockScale>();
		// The scale is set after Awake and OnEnable saw (1, 1, 1), but before Start runs in the
		// first Frame.
		Locked.transform.localScale = new Vector3(2, 3, 4);

		// The menu camera is set up inactive, so that its OnEnable sees the fields
		var Camera = new GameObject("MenuCamera");
		Camera.SetActive(false);
		var Menu = Camera.AddComponent<CMenuObject3d>();
		Camera.AddComponent<CGammaCorrection>().m_Gamma = 2.2f;
		var MenuCamera = Camera.AddComponent<CMenuCamera>();
		MenuCamera.m_SkyboxMaterial = new Material(null) { name = "MenuSky" };
		MenuCamera.m_SunSource = new GameObject("MenuSun").AddComponent<Light>();
		MenuCamera.m_AmbientIntensity = 0.5f;
		MenuCamera.m_ReflectionIntensity = 0.25f;
		// Activating wakes the components in the order they were added: CMenuObject3d,
		// CGammaCorrection, then CMenuCamera.
		Camera.SetActive(true);
		var Box = new GameObject("Box");
		// The stub collider is a box centred on the object's position (0, 0, 0) and sized by its
		// scale, so here it spans -1 to 1 on each axis, and clamping (3, 0.5, -4) gives (1, 0.5,
		// -1).
		Box.AddComponent<Collider>();
		Box.transform.localScale = new Vector3(2, 2, 2);
		var Closest = Box.AddComponent<CShowClosestPoint>();
		Closest.m_Location = new Vector3(3, 0.5f, -4);

		var Rotor = new GameObject("Rotor").AddComponent<CRotateY>();
		Rotor.m_DegreePerSecond = 45;
		var Cube = new GameObject("Cube");
		// Instantiate gives each copy the original's active state, so copies of this inactive Cube
		// stay inactive, yet they still join m_Scene and are found by name below.
		Cube.SetActive(false);
		var Spawner = new GameObject("Spawner").AddComponent<CSpawnMany>();
		Spawner.m_ObjectToSpawn = Cube;
		Spawner.m_NbSpawn = 6;
		var Upmix = new GameObject("Audio").AddComponent<CDspStereoUpmix>();
		// Animator clips default to 1 s, and only Dancer's are shortened to 0.75 s.
		var Dancer = Animated("Dancer");
		Dancer.GetComponent<Animator>().m_ClipLength = 0.75f;
		var Stopper = Animated("Stopper");
		Stopper.m_AutoStop = true;
		Stopper.m_StopTime = 0.5f;
		Animated("Tester").m_Test = true;

		// The menu is asked to show for the first second only
		for (int Frame = 0; Frame < 120; Frame++)
		{
			// At 1/60 s a frame, the first 60 frames make one second and all 120 make two.
			if (Frame < 60)
			{
				Menu.SetVisible();
			}
			PlayerLoop.Frame(1f / 60);
			if (Frame == 59)
			{
				Console.WriteLine("CMenuCamera: render settings while the menu shows: " + Settings());
			}
		}
		Console.WriteLine("CMenuCamera: render settings after it hid: " + Settings());
		var Screen = PlayerLoop.m_Screen;
		// These fields are filled only by Graphics.Blit, which copies the material's floats at
		// that moment.
		Console.WriteLine("CGammaCorrection: " + Screen.name + " blitted from " + Screen.m_DrawnFrom.name + " through material " + Screen.m_Material.name
			+ ", shader " + Screen.m_Shader + ", _Gamma " + Screen.m_Floats["_Gamma"]);

		var Dance = Dancer.m_Animator.GetCurrentAnimatorStateInfo(0);
		// normalizedTime is time in the state over clip length, unwrapped: a state played from 0
		// for all 2 s of 0.75 s clips would read 2.67.
		Console.WriteLine("CLoopAnimation: Dancer's 0.75 s clips, after 2 s: Idle playing " + Dance.IsName("Idle") + ", normalized time " + Dance.normalizedTime.ToString("0.00"));
		// GetFloat gives 0 for a name never set.
		Console.WriteLine("CLoopAnimation: Stopper's SpeedWaiting " + Stopper.m_Animator.GetFloat("SpeedWaiting") + " past normalized time " + Stopper.m_StopTime);
		Console.WriteLine("CDeactivateOnStart: Intro active = " + Intro.activeSelf);
		Console.WriteLine("CDontDestroyOnLoad: Singleton kept on load = " + Singleton.m_DontDestroyOnLoad);
		Console.WriteLine("CDrawFps: box " + GUI.m_Drawn[0].Rect + " reads " + GUI.m_Drawn[0].Text);
		Console.WriteLine("CLockScale: Locked scale " + Locked.transform.localScale);
		// The operands are evaluated left to right, so activeSelf and enabled are read before this
		// SetVisible call.
		Console.WriteLine("CMenuObject3d: hidden after 1 s, active = " + Menu.gameObject.activeSelf + ", enabled = " + Menu.enabled + "; SetVisible() re-enabled it = " + Menu.SetVisible());
		Console.WriteLine("CRotateY: Rotor at " + Rotor.transform.localEulerAngles + " after 2 s at 45 degrees per second");
		Console.Write("CSpawnMany: copies of Cube at");
		foreach (var Obj in PlayerLoop.m_Scene)
		{
			if (Obj.name == "Cube(Clone)")
			{
				Console.Write(" " + Obj.transform.position);
			}
		}
		Console.WriteLine();

		// SendMessage reaches every component regardless of active or enabled state, and
		// components lacking the method are skipped.
		Visible.gameObject.SendMessage("OnBecameVisible");
		Console.Write("CIsVisible: visible " + Visible.m_Visible);
		Visible.gameObject.SendMessage("OnBecameInvisible");
		Console.WriteLine(", then " + Visible.m_Visible);

		// Frame never sends OnDrawGizmos, so it is sent here by hand.
		Box.SendMessage("OnDrawGizmos");
		Console.WriteLine("CShowClosestPoint: closest point of Box to " + Closest.m_Location + " is " + Closest.m_ClosestPoint + "; gizmos " + string.Join(", ", Gizmos.m_Drawn));

		var Data = new float[] { 1, 0.5f, 0, 0, 0, 0 };
		// The method works on the array in place, so Data shows its output.
		Upmix.gameObject.SendMessage("OnAudioFilterRead", Data, 6);
		Console.WriteLine("CDspStereoUpmix: L 1, R 0.5 upmixed to 6 channels: " + string.Join(", ", Data));
	}


	/// <summary>
	/// The Animator is added first, so it is already there when CLoopAnimation's Awake and OnEnable
	/// run.
	/// </summary>
	static CLoopAnimation Animated(string Name)
	{
		var Obj = new GameObject(Name);
		Obj.AddComponent<Animator>();
		var Loop = Obj.AddComponent<CLoopAnimation>();
		Loop.m_State = "Idle";
		return Loop;
	}


	static string Settings()
	{
		return string.Format("skybox {0}, sun {1}, ambient {2} ({3}), reflection {4} ({5}), DynamicGI updates {6}", RenderSettings.skybox?.name ?? "none", RenderSettings.sun?.gameObject.name ?? "none",
			RenderSettings.ambientIntensity, RenderSettings.ambientMode, RenderSettings.reflectionIntensity, RenderSettings.defaultReflectionMode, DynamicGI.m_NbUpdateEnvironment);
	}
}
