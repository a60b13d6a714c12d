// Stand-in for Unity's Standard Assets image effects: plain camera components that are switched
// on and off and draw nothing.
namespace UnityStandardAssets.ImageEffects
{
    public class PostEffectsBase : UnityEngine.MonoBehaviour { }
    public class Bloom : PostEffectsBase { }
    public class GlobalFog : PostEffectsBase { }
    public class EdgeDetection : PostEffectsBase { }
    public class ColorCorrectionCurves : PostEffectsBase { }
    public class ScreenSpaceAmbientObscurance : PostEffectsBase { }
    public class VignetteAndChromaticAberration : PostEffectsBase { }
}
