/*
 * Serializable enums for image-effect settings: bloom blending, HDR, antialiasing and lens-flare
 * styles. Their explicit values fix which stored numbers map to which member.
 */
namespace UnityStandardAssets.ImageEffects
{
	[System.Serializable]
	public enum BloomScreenBlendMode {
		Screen = 0,
		Add = 1,
	}
	[System.Serializable]
	public enum HDRBloomMode {
		Auto = 0,
		On = 1,
		Off = 2,
	}
	[System.Serializable]
	public enum AAMode {
		FXAA2 = 0,
		FXAA3Console = 1,
		FXAA1PresetA = 2,
		FXAA1PresetB = 3,
		NFAA = 4,
		SSAA = 5,
		DLAA = 6,
	}
	[System.Serializable]
	public enum LensflareStyle34 {
		Ghosting = 0,
		Anamorphic = 1,
		Combined = 2,
	}
	[System.Serializable]
	public enum TweakMode34 {
		Basic = 0,
		Complex = 1,
	}
}
