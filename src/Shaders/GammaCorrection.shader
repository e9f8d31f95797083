// Image effect for CGammaCorrection: each colour to Pow(X, 1/Gamma), masked to 0 and 1
Shader "Hidden/GammaCorrection"
{
	Properties
	{
		_MainTex ("Texture", 2D) = "white" {}
		_Gamma ("Gamma", Float) = 1
	}
	SubShader
	{
		Cull Off ZWrite Off ZTest Always
		Pass
		{
			CGPROGRAM
			#pragma vertex vert_img
			#pragma fragment frag
			#include "UnityCG.cginc"

			sampler2D _MainTex;
			float _Gamma;

			float4 frag(v2f_img i) : SV_Target
			{
				return pow(saturate(tex2D(_MainTex, i.uv)), 1 / _Gamma);
			}
			ENDCG
		}
	}
}
