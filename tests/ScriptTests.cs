/*
 * Shared fixture and tests for the other scripts on the stub engine. The scene, console and render
 * settings are static, so the constructor unloads the last test's objects, Capture redirects the
 * console to read warnings, and Play steps the loop at 1/60 s.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene, the console and the render settings are the engine's: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public partial class ScriptTests
{
	public ScriptTests()
	{
		// xUnit builds a new instance for each test, so each test starts from a scene emptied of
		// all but DontDestroyOnLoad objects.
		PlayerLoop.LoadScene();
	}


	internal static string Capture(Action Act)
	{
		var Out = new StringWriter();
		var Old = Console.Out;
		Console.SetOut(Out);
		try
		{
			Act();
		}
		finally
		{
			Console.SetOut(Old);
		}
		return Out.ToString();
	}


	internal static void Play(int NbFrame)
	{
		for (int i = 0; i < NbFrame; i++)
		{
			PlayerLoop.Frame(1f / 60);
		}
	}


	[Fact]
	public void AssertWarnsOnceWithItsCaller()
	{
		int Line = 0;
		// Line is read on the same source line as the failing Check, the caller's line the warning
		// must report; the passing Check must print nothing, as the pattern is anchored at both
		// ends.
		var Log = Capture(() => { CAssert.Check(true, "quiet"); CAssert.Check(false, "loud"); Line = new StackFrame(true).GetFileLineNumber(); });
		Assert.Matches(@"^Warning: Failed Assert: loud\n/.*ScriptTests\.cs -> .*AssertWarnsOnceWithItsCaller.* @ Line # " + Line + "\n$", Log);
	}


	[Fact]
	public void DeactivatesAtStart()
	{
		var Obj = new GameObject("Intro");
		Obj.AddComponent<CDeactivateOnStart>();
		// Still active here: Start, and so the deactivation, waits for the first frame.
		Assert.True(Obj.activeSelf);
		Play(1);
		Assert.False(Obj.activeSelf);
	}


	[Fact]
	public void DontDestroyOnLoadOutlivesALoad()
	{
		var Kept = new GameObject("Kept");
		Kept.AddComponent<CDontDestroyOnLoad>();
		var Other = new GameObject("Other");
		// No frame runs, so the marking has to happen on Awake or OnEnable, which AddComponent
		// sends at once.
		PlayerLoop.LoadScene();
		Assert.Contains(Kept, PlayerLoop.m_Scene);
		Assert.DoesNotContain(Other, PlayerLoop.m_Scene);
	}


	[Fact]
	public void FpsIsFramesOverTimeOncePerInterval()
	{
		var Fps = new SFps(1f);
		// With a 1 s interval, 0.5 s in there is no reading yet; the third update brings the total
		// to 1 s, giving 3 frames / 1 s = 3.
		Assert.False(Fps.Update(0.25f));
		Assert.False(Fps.Update(0.25f));
		Assert.Equal(0, Fps.Get());
		Assert.True(Fps.Update(0.5f));
		Assert.Equal(3, Fps.Get());

		new GameObject("Hud").AddComponent<CDrawFps>();
		Play(90);
		// GUI.m_Drawn is cleared before each OnGUI, so only the last frame's box remains; 90
		// frames of exactly 1/60 s read 60.
		Assert.Equal((new Rect(8, 8, 96, 32), "60.0Fps"), Assert.Single(GUI.m_Drawn));
	}


	[Fact]
	public void SmoothFpsAveragesTheLastFrames()
	{
		var Fps = new SSmoothFps();
		Fps.Init(4);
		foreach (var DeltaTime in new[] { 0.1f, 0.1f, 0.2f, 0.2f, 0.6f })
		{
			Fps.Update(DeltaTime);
		}
		// The window of 4 drops the first 0.1: 0.1 + 0.2 + 0.2 + 0.6 = 1.1 s over 4 frames.
		Assert.Equal(4 / 1.1f, Fps.Get(), 4);
	}


	/// <summary>
	/// Two identical interleaved frames; the expected fronts are 1 and 0.5 times 0.9, 0.675 is
	/// their mean, and 0.81 and 0.405 are the fronts times 0.9 again; the six-channel fourth slot
	/// keeps 9, and stereo passes unchanged.
	/// </summary>
	[Theory]
	[InlineData(6, new[] { 0.9f, 0.45f, 0.675f, 9f, 0.81f, 0.405f })]
	[InlineData(5, new[] { 0.9f, 0.45f, 0.675f, 0.81f, 0.405f })]
	[InlineData(4, new[] { 0.9f, 0.45f, 0.81f, 0.405f })]
	[InlineData(2, new[] { 1f, 0.5f })]
	public void UpmixesStereo(int NbChannel, float[] Expected)
	{
		var Upmix = new GameObject("Audio").AddComponent<CDspStereoUpmix>();
		var Sample = new float[NbChannel];
		Array.Fill(Sample, 9);
		Sample[0] = 1;
		Sample[1] = 0.5f;
		var Data = Sample.Concat(Sample).ToArray();
		Upmix.gameObject.SendMessage("OnAudioFilterRead", Data, NbChannel);
		Assert.Equal(Expected.Concat(Expected), Data, (A, B) => Math.Abs(A - B) < 1e-5f);
	}


	[Fact]
	public void VisibilityFollowsCulling()
	{
		var Visible = new GameObject("Visible").AddComponent<CIsVisible>();
		Visible.gameObject.SendMessage("OnBecameVisible");
		Assert.True(Visible.m_Visible);
		Visible.gameObject.SendMessage("OnBecameInvisible");
		Assert.False(Visible.m_Visible);
	}


	[Fact]
	public void ScaleIsLockedToOne()
	{
		var Locked = new GameObject("Locked").AddComponent<CLockScale>();
		Locked.transform.localScale = new Vector3(2, 3, 4);
		Play(1);
		Assert.Equal(Vector3.one, Locked.transform.localScale);
	}


	[Fact]
	public void MenuObjectHidesTheFirstFrameNobodyShowsIt()
	{
		var Menu = new GameObject("Menu").AddComponent<CMenuObject3d>();
		Assert.False(Menu.SetVisible());
		Play(1);
		Assert.True(Menu.gameObject.activeSelf);
		Play(1);
		Assert.False(Menu.gameObject.activeSelf);
		Assert.False(Menu.enabled);
		Assert.True(Menu.SetVisible());
		Assert.True(Menu.gameObject.activeSelf && Menu.enabled);
	}


	[Fact]
	public void RotatesAroundLocalY()
	{
		var Rotor = new GameObject("Rotor").AddComponent<CRotateY>();
		Rotor.m_DegreePerSecond = 90;
		Play(30);
		Assert.Equal(45, Rotor.transform.localEulerAngles.y, 3);
	}


	[Fact]
	public void SpawnsRowsOfCopiesAhead()
	{
		var Cube = new GameObject("Cube");
		Cube.AddComponent<CRotateY>().m_DegreePerSecond = 30;
		var Spawner = new GameObject("Spawner").AddComponent<CSpawnMany>();
		Spawner.transform.position = new Vector3(10, 0, 0);
		Spawner.m_ObjectToSpawn = Cube;
		Spawner.m_NbSpawn = 6;
		Play(1);
		var Copies = PlayerLoop.m_Scene.Where(Obj => Obj.name == "Cube(Clone)").ToArray();
		// Rows of 1, 2 and 3 copies at z = 3, 4, 5, one unit apart and centred on x = 9.5.
		var Expected = new[] { new Vector3(9.5f, 0, 3), new Vector3(9, 0, 4), new Vector3(10, 0, 4), new Vector3(8.5f, 0, 5), new Vector3(9.5f, 0, 5), new Vector3(10.5f, 0, 5) };
		Assert.Equal(Expected, Copies.Select(Obj => Obj.transform.position));
		// Each clone keeps the copied field but points to its own object, since Instantiate
		// reattaches it.
		Assert.All(Copies, Obj => Assert.Equal((30f, Obj), (Obj.GetComponent<CRotateY>().m_DegreePerSecond, Obj.GetComponent<CRotateY>().gameObject)));
	}


	[Fact]
	public void SpawnWarnsWithoutAnotherObject()
	{
		var Empty = new GameObject("Empty").AddComponent<CSpawnMany>();
		Empty.m_NbSpawn = 3;
		var Own = new GameObject("Own").AddComponent<CSpawnMany>();
		Own.m_NbSpawn = 3;
		Own.m_ObjectToSpawn = Own.gameObject;
		var Log = Capture(() => Play(1));
		Assert.Equal("Warning: No object to spawn (from 'Empty (UnityEngine.GameObject)')\n\n"
			+ "Warning: Can't spawn object 'Own (UnityEngine.GameObject)' as this script is attached to it and thus it'll recursive !\n\n", Log);
		Assert.DoesNotContain(PlayerLoop.m_Scene, Obj => Obj.name.EndsWith("(Clone)"));
	}


	[Fact]
	public void StringBuilderAppendsCutsAndRepeats()
	{
		var Other = new CStringBuilder();
		Other += "xy";
		var Sb = new CStringBuilder(4) + "ab" + 1 + 'c' + Other;
		Assert.Equal("ab1cxy", Sb.ToString());
		Sb.Length = 3;
		// Length 3 cuts the text to ab1, and * 3 repeats it.
		Assert.Equal("ab1ab1ab1", (Sb * 3).ToString());
	}
}
