/*
 * Checks scripts that touch rendering: the gamma image effect's blit, the menu camera's swap of
 * render settings, and the gizmos drawn toward a collider.
 */
using UnityEngine;
using UnityEngine.Rendering;
using Xunit;

public partial class ScriptTests
{
	[Fact]
	public void GammaBlitsThroughTheShippedMaterialAndShader()
	{
		var Gamma = new GameObject("Camera").AddComponent<CGammaCorrection>();
		// The first frame sends Start; the gamma is set afterwards, and only the second frame's
		// OnRenderImage blit is checked.
		Play(1);
		Gamma.Set(1.8f);
		Play(1);
		var Screen = PlayerLoop.m_Screen;
		Assert.Equal((PlayerLoop.m_Camera, "GammaCorrection", "Hidden/GammaCorrection", 1.8f), (Screen.m_DrawnFrom, Screen.m_Material.name, Screen.m_Shader, Screen.m_Floats["_Gamma"]));
	}


	static object Settings()
	{
		return (RenderSettings.skybox, RenderSettings.sun, RenderSettings.ambientIntensity, RenderSettings.reflectionIntensity, RenderSettings.defaultReflectionMode);
	}


	[Fact]
	public void MenuCameraSwapsRenderSettingsWhileEnabled()
	{
		// Non-default starting values, so that restoring them on disable can be told apart from
		// falling back to the defaults.
		RenderSettings.defaultReflectionMode = DefaultReflectionMode.Custom;
		RenderSettings.reflectionIntensity = 0.7f;
		var Saved = Settings();
		int NbUpdate = DynamicGI.m_NbUpdateEnvironment;
		var Camera = new GameObject("Camera");
		// While inactive, the object holds back Awake and OnEnable until SetActive(true), so the
		// fields below are in place when those run.
		Camera.SetActive(false);
		var Menu = Camera.AddComponent<CMenuCamera>();
		Menu.m_SkyboxMaterial = new Material(null);
		Menu.m_SunSource = new GameObject("Sun").AddComponent<Light>();
		Menu.m_AmbientIntensity = 0.5f;
		Camera.SetActive(true);
		RenderSettings.ambientIntensity = 0.9f;
		Play(1);
		Assert.Equal((Menu.m_SkyboxMaterial, Menu.m_SunSource, 0.5f, 0.7f, DefaultReflectionMode.Skybox), Settings());
		Menu.enabled = false;
		Assert.Equal(Saved, Settings());
		Assert.Equal(NbUpdate + 2, DynamicGI.m_NbUpdateEnvironment);
	}


	[Fact]
	public void ClosestPointOnTheColliderOnly()
	{
		var Bare = new GameObject("Bare").AddComponent<CShowClosestPoint>();
		var Box = new GameObject("Box");
		Box.AddComponent<Collider>();
		Box.transform.position = new Vector3(1, 0, 0);
		// The box spans 0..2 in x and -1..1 in y and z, so (3, 0.5, -4) clamps to (2, 0.5, -1).
		Box.transform.localScale = new Vector3(2, 2, 2);
		Box.AddComponent<CShowClosestPoint>().m_Location = new Vector3(3, 0.5f, -4);
		Gizmos.m_Drawn.Clear();
		Bare.gameObject.SendMessage("OnDrawGizmos");
		Assert.Empty(Gizmos.m_Drawn);
		Box.SendMessage("OnDrawGizmos");
		Assert.Equal(new[] { ("Sphere", new Vector3(3, 0.5f, -4), 0.1f), ("WireSphere", new Vector3(2, 0.5f, -1), 0.1f) }, Gizmos.m_Drawn);
	}
}
