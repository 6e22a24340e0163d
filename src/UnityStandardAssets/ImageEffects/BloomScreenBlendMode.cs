/*
 * Names the two ways bloom combines with the image: screen or additive blending.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum BloomScreenBlendMode 
    {
        Screen = 0,
        Add = 1,
    } 
}
